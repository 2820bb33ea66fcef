/// <summary>
/// Runs a branching shopkeeper conversation on top of the PNJDialogue component on the same object.
/// On every frame the window is displayed, Dialogue reads the current block number from
/// PNJDialogue.blocDisplayed and pushes that block's French and English lines and choices. It hands
/// one language pair to PNJDialogue, and when Return or keypad Enter goes down it asks PNJDialogue
/// which choice was validated. Jump changes the block while the window stays open; End closes the
/// window, stores the block the next conversation opens on, and calls Save. The player-side
/// Switches, Inventory and StatsPlayer references come from Start or from the trigger, and Dialogue
/// needs them before it runs. Branches test the reineHorn switch and a 1,000,000 gold balance, hand
/// over an inventory item, take gold and add the serrurierHorn quest.
/// </summary>
[System.Serializable()]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/serrurierHorn")]
public class serrurierHorn : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Player's switch and quest store. HasSwitch reads it for the reineHorn gate and AddQuest
    /// writes to it when the deal is accepted. It is set in Start or OnTriggerEnter from the object
    /// tagged Player, never from this object.
    /// </summary>
    private Switches Switches;
    
    /// <summary>
    /// Dialogue window on this same GameObject. Its blocDisplayed value is the only state of the
    /// conversation, and its displayed flag decides whether Update runs Dialogue at all.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    
    /// <summary>
    /// Sibling PNJ component, used only by the hostility, faction and renaming helpers, not by the
    /// conversation blocks.
    /// </summary>
    private PNJ scriptPNJ;
    
    /// <summary>
    /// Player stats taken from the player object. HasGold gates the paying option, and
    /// GetGold(-1000000) takes the price when the key is handed over.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    
    /// <summary>
    /// Player inventory that receives the key item in block 2.
    /// </summary>
    private Inventory Inventaire;
    
    /// <summary>
    /// French lines for the current block. They are rebuilt with Push on each frame, sent to
    /// PNJDialogue.Text when language is 1, and then replaced by a new empty array.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    
    /// <summary>
    /// English counterpart of textLine, sent when language is anything other than 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    
    /// <summary>
    /// Index returned by ValidateChoice on the frame Enter is pressed. 0 is the first pushed choice
    /// and 1 the second, matching the push order in each block.
    /// </summary>
    private int choixFait;
    
    /// <summary>
    /// Size of the string arrays that ClearArrays builds for choices and choicesEn. With the
    /// default 4, choices holds four empty strings after each validation.
    /// </summary>
    public int numberOfChoicesMax = 4;
    
    /// <summary>
    /// French choice labels in display order. Their positions are the indices compared against
    /// choixFait, which is why an unavailable option is pushed as a single space instead of being
    /// left out.
    /// </summary>
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    
    /// <summary>
    /// English choice labels, kept index for index with choices so that one choixFait branch serves
    /// both languages.
    /// </summary>
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    
    /// <summary>
    /// Language read from the PlayerPrefs key Language, with default 0. The code only tells 1
    /// (French arrays) apart from every other value (English arrays).
    /// </summary>
    private int language;
    
    /// <summary>
    /// Player name read through a runtime property lookup on StatsPlayer, captured at the same time
    /// as the other player references.
    /// </summary>
    private string playerName;
    
    /// <summary>
    /// VerifyClass sets enabled to false when the class number is 0 and this is true.
    /// </summary>
    public bool disableIfMage;
    
    /// <summary>
    /// VerifyClass sets enabled to false when the class number is 1 and this is true.
    /// </summary>
    public bool disableIfArcher;
    
    /// <summary>
    /// VerifyClass sets enabled to false when the class number is 2 and this is true.
    /// </summary>
    public bool disableIfKnight;
    
    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;
    
    /// <summary>
    /// Unity calls this once before the first Update. Player references are fetched here only when
    /// PNJDialogue.displayRightAway is set, because then the window can open before the player has
    /// entered the trigger; otherwise OnTriggerEnter supplies them.
    /// </summary>
    public virtual void Start() {
        // The dialogue component is fetched first because its displayRightAway flag is read a few
        // lines below.
        this.scriptPNJDial = ((PNJDialogue)(this.GetComponent("PNJDialogue")));
        this.scriptPNJ = ((PNJ)(this.GetComponent("PNJ")));
        if (this.scriptPNJDial.displayRightAway) {
            UnityEngine.GameObject tempGameObject = null;
            // FindWithTag returns a single active object tagged Player. All four player-side
            // references are read from that one object, so they belong to the same player.
            tempGameObject = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read by a runtime property lookup rather than a typed field access.
            // The result is whatever StatsPlayer exposes under that name, cast to string.
            this.playerName = ((string)(UnityScript.Lang.UnityRuntimeServices.GetProperty(tempGameObject.GetComponent("StatsPlayer"), "playerName")));
            this.Switches = ((Switches)(tempGameObject.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(tempGameObject.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(tempGameObject.GetComponent("StatsPlayer")));
            // Language is read at the same moment as the player references. A later change to the
            // PlayerPrefs value has no effect here until Start or OnTriggerEnter runs again.
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Runs every frame, but Dialogue is called only while PNJDialogue reports the window as
    /// displayed. The block bodies and their key checks therefore execute once per frame for as
    /// long as the window stays open.
    /// </summary>
    public virtual void Update() {
        bool tempPNJDialdisplayedIsEqualToTrue = false;
        tempPNJDialdisplayedIsEqualToTrue = (this.scriptPNJDial.displayed == true);
        if (tempPNJDialdisplayedIsEqualToTrue) {
            this.Dialogue();
        }
    }
    
    /// <summary>
    /// State machine keyed on scriptPNJDial.blocDisplayed. Each block pushes two lines and its
    /// choices in both languages, sends one pair to PNJDialogue, and, if Enter went down this
    /// frame, reads the chosen index, clears the arrays and moves on with Jump or End. Because it
    /// is called every frame, the current block's text is rebuilt and re-sent on each frame it is
    /// shown. Handled blocks are 0 to 14 and 2000, with a final fallback for any other number.
    /// </summary>
    public virtual void Dialogue() {
        // Block 0 is the greeting and the opening block after End(0). The second option is offered
        // only once the player holds the reineHorn switch.
        if ((this.scriptPNJDial.blocDisplayed == 0)) {
            this.textLine.Push("Bienvenue dans ma boutique !");
            this.textLine.Push("Qu\'est-ce que je peux faire pour vous?");
            this.choices.Push("Rien, je ne faisais que passer");
            // Without reineHorn a single space is pushed, so the slot still exists at index 1 and
            // the first option stays at index 0.
            if (this.Switches.HasSwitch("reineHorn")) {
                this.choices.Push("J\'aimerais un double de la clé de la chambre du roi");
            }
            else {
                this.choices.Push(" ");
            }
            this.textLineEn.Push("Welcome in my shop !");
            this.textLineEn.Push("What can I do for you ?");
            this.choicesEn.Push("Nothing, I was just passing");
            if (this.Switches.HasSwitch("reineHorn")) {
                this.choicesEn.Push("I want a duplicate key of the king\'s chamber");
            }
            else {
                this.choicesEn.Push(" ");
            }
            // Only the French pair is sent when language is 1. The sent arrays are then replaced
            // with new ones, so the next frame's Push calls start from an empty list instead of
            // adding to this frame's text.
            if ((this.language == 1)) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else {
                // Any language value other than 1, including the default 0, uses the English pair.
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            // GetKeyDown is true only on the frame the key goes down, so holding Enter validates
            // once. Both the main Enter key and the keypad Enter key count.
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                // The selected index is read only after the key press. ClearArrays runs before the
                // branch so that the next block starts from fresh arrays.
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Choice 0 closes the window and keeps 0 as the opening block. The following if is
                // not an else branch, but it cannot also match because choixFait is 0 here.
                if ((this.choixFait == 0)) {
                    this.End(0);
                }
                // Choice 1 leads to the price block only when reineHorn is set. Picking the blank
                // slot without the switch jumps back to 0, which leaves the greeting on screen.
                if (((this.choixFait == 1) 
                            && this.Switches.HasSwitch("reineHorn"))) {
                    this.Jump(1);
                }
                else {
                    if (((this.choixFait == 1) 
                                && !this.Switches.HasSwitch("reineHorn"))) {
                        this.Jump(0);
                    }
                }
            }
        }
        else {
            // Block 1: the shopkeeper names a price of 1,000,000 gold. HasGold(1000000) decides
            // whether the paying option is offered or replaced by a blank slot.
            if ((this.scriptPNJDial.blocDisplayed == 1)) {
                this.textLine.Push("Et moi j\'aimerais gagner 1 000 000 de pièces d\'or...");
                this.textLine.Push("Vous avez 1 000 000 de pièces d\'or?");
                this.choices.Push("Heu, non mais...");
                // HasGold is evaluated once for each language while the arrays are built, and
                // again when the choice is validated.
                if (this.scriptStatsPlayer.HasGold(1000000)) {
                    this.choices.Push("Bien-sûr, voici");
                }
                else {
                    this.choices.Push(" ");
                }
                this.textLineEn.Push("And I\'d like to win one million gold coins...");
                this.textLineEn.Push("Do you have one million gold coins ?");
                this.choicesEn.Push("Herr... No... but...");
                if (this.scriptStatsPlayer.HasGold(1000000)) {
                    this.choicesEn.Push("Of course, here it is");
                }
                else {
                    this.choicesEn.Push(" ");
                }
                if ((this.language == 1)) {
                    this.scriptPNJDial.Text(this.textLine);
                    this.scriptPNJDial.Choice(this.choices);
                    this.textLine = new UnityScript.Lang.Array();
                    this.choices = new UnityScript.Lang.Array();
                }
                else {
                    this.scriptPNJDial.Text(this.textLineEn);
                    this.scriptPNJDial.Choice(this.choicesEn);
                    this.textLineEn = new UnityScript.Lang.Array();
                    this.choicesEn = new UnityScript.Lang.Array();
                }
                if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                    this.ClearArrays();
                    // Choice 0, having no money, goes to block 3, where the threat and favour
                    // branches start.
                    if ((this.choixFait == 0)) {
                        this.Jump(3);
                    }
                    // Paying needs the gold check to pass again at validation. With enough gold,
                    // choice 1 moves to block 2; with less, the blank slot returns to block 1 and
                    // the same question stays up.
                    if (((this.choixFait == 1) 
                                && this.scriptStatsPlayer.HasGold(1000000))) {
                        this.Jump(2);
                    }
                    else {
                        if (((this.choixFait == 1) 
                                    && !this.scriptStatsPlayer.HasGold(1000000))) {
                            this.Jump(1);
                        }
                    }
                }
            }
            else {
                // Block 2 is reached only through the gold check in block 1. Its single choice
                // completes the purchase.
                if ((this.scriptPNJDial.blocDisplayed == 2)) {
                    this.textLine.Push("...");
                    this.textLine.Push("Vous êtes un fameux tricheur vous... pas vrai?");
                    this.choices.Push("...Je suis tellement désolé :\'(");
                    this.textLineEn.Push("...");
                    this.textLineEn.Push("You are a big cheater, you... right ?");
                    this.choicesEn.Push("...I\'m so sorry :\'(");
                    if ((this.language == 1)) {
                        this.scriptPNJDial.Text(this.textLine);
                        this.scriptPNJDial.Choice(this.choices);
                        this.textLine = new UnityScript.Lang.Array();
                        this.choices = new UnityScript.Lang.Array();
                    }
                    else {
                        this.scriptPNJDial.Text(this.textLineEn);
                        this.scriptPNJDial.Choice(this.choicesEn);
                        this.textLineEn = new UnityScript.Lang.Array();
                        this.choicesEn = new UnityScript.Lang.Array();
                    }
                    if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                        this.ClearArrays();
                        if ((this.choixFait == 0)) {
                            // The key item is added before the gold is taken. End(0) then closes
                            // the window with block 0 stored, so a later conversation opens at the
                            // greeting again.
                            this.Inventaire.AjouterObjet("cleChambreRoiHorn");
                            // GetGold is given a negative amount to subtract the price: exactly
                            // the 1,000,000 checked in block 1.
                            this.scriptStatsPlayer.GetGold(-1000000);
                            this.End(0);
                        }
                    }
                }
                else {
                    // Block 3, the refusal. Choice 0 asks for a favour and goes to block 11;
                    // choice 1, the threat, goes to block 4.
                    if ((this.scriptPNJDial.blocDisplayed == 3)) {
                        this.textLine.Push("Mais quoi ?!");
                        this.textLine.Push("Si je commence a donner les clés de tous mes clients à n\'importe qui je vais vite fermer boutique !");
                        this.choices.Push("Il n\'y a rien que je pourrais faire pour vous ?");
                        this.choices.Push("[Menacer] Les morts ne tiennent pas de boutique");
                        this.textLineEn.Push("But what ?!");
                        this.textLineEn.Push("If I start to give away the keys of all my customers to anyone, I will soon close up shop !");
                        this.choicesEn.Push("Is there nothing I could do for you ?");
                        this.choicesEn.Push("[Threatening] The dead do not own shops");
                        if ((this.language == 1)) {
                            this.scriptPNJDial.Text(this.textLine);
                            this.scriptPNJDial.Choice(this.choices);
                            this.textLine = new UnityScript.Lang.Array();
                            this.choices = new UnityScript.Lang.Array();
                        }
                        else {
                            this.scriptPNJDial.Text(this.textLineEn);
                            this.scriptPNJDial.Choice(this.choicesEn);
                            this.textLineEn = new UnityScript.Lang.Array();
                            this.choicesEn = new UnityScript.Lang.Array();
                        }
                        // Index 0 or 1 leaves block 3; any other validated index keeps block 3 on
                        // screen.
                        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                            this.ClearArrays();
                            if ((this.choixFait == 0)) {
                                this.Jump(11);
                            }
                            if ((this.choixFait == 1)) {
                                this.Jump(4);
                            }
                        }
                    }
                    else {
                        // Block 4, the first step of the threat branch, has one choice leading to
                        // block 5.
                        if ((this.scriptPNJDial.blocDisplayed == 4)) {
                            this.textLine.Push("Quoi ?!");
                            this.textLine.Push("Vous êtes cinglé ?!");
                            this.choices.Push("[Le regarder d\'un air menacant]");
                            this.textLineEn.Push("What ?!");
                            this.textLineEn.Push("Are you nuts ?!");
                            this.choicesEn.Push("[Give him a threatening look]");
                            if ((this.language == 1)) {
                                this.scriptPNJDial.Text(this.textLine);
                                this.scriptPNJDial.Choice(this.choices);
                                this.textLine = new UnityScript.Lang.Array();
                                this.choices = new UnityScript.Lang.Array();
                            }
                            else {
                                this.scriptPNJDial.Text(this.textLineEn);
                                this.scriptPNJDial.Choice(this.choicesEn);
                                this.textLineEn = new UnityScript.Lang.Array();
                                this.choicesEn = new UnityScript.Lang.Array();
                            }
                            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                                if ((this.choixFait == 0)) {
                                    this.Jump(5);
                                }
                            }
                        }
                        else {
                            // Block 5: the shopkeeper gives way. Its single choice moves to block
                            // 6, the same block the favour branch reaches from block 11.
                            if ((this.scriptPNJDial.blocDisplayed == 5)) {
                                this.textLine.Push("Ok, ok, du calme !");
                                this.textLine.Push("Bon, on peut sans doute s\'arranger :");
                                this.choices.Push("J\'écoute...");
                                this.textLineEn.Push("Ok, ok ! Calm down !");
                                this.textLineEn.Push("Well, we can probably find an arrangement :");
                                this.choicesEn.Push("I\'m listening...");
                                if ((this.language == 1)) {
                                    this.scriptPNJDial.Text(this.textLine);
                                    this.scriptPNJDial.Choice(this.choices);
                                    this.textLine = new UnityScript.Lang.Array();
                                    this.choices = new UnityScript.Lang.Array();
                                }
                                else {
                                    this.scriptPNJDial.Text(this.textLineEn);
                                    this.scriptPNJDial.Choice(this.choicesEn);
                                    this.textLineEn = new UnityScript.Lang.Array();
                                    this.choicesEn = new UnityScript.Lang.Array();
                                }
                                if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                    this.ClearArrays();
                                    if ((this.choixFait == 0)) {
                                        this.Jump(6);
                                    }
                                }
                            }
                            else {
                                // Block 6 is shared by the threat path (from block 5) and the
                                // favour path (from block 11). Choice 0 continues to block 7;
                                // choice 1 asks about the place name and detours through block 14.
                                if ((this.scriptPNJDial.blocDisplayed == 6)) {
                                    this.textLine.Push("Il y a un serrurier, installé près du Temple de Tork.");
                                    this.textLine.Push("Cet homme produit les plus belles clés de tout Tantor.");
                                    this.choices.Push("...");
                                    this.choices.Push("De Tantor ?");
                                    this.textLineEn.Push("There is another locksmith, located near the Temple of Tork.");
                                    this.textLineEn.Push("This man produces the finest keys of all Tantor.");
                                    this.choicesEn.Push("...");
                                    this.choicesEn.Push("Tantor ?");
                                    if ((this.language == 1)) {
                                        this.scriptPNJDial.Text(this.textLine);
                                        this.scriptPNJDial.Choice(this.choices);
                                        this.textLine = new UnityScript.Lang.Array();
                                        this.choices = new UnityScript.Lang.Array();
                                    }
                                    else {
                                        this.scriptPNJDial.Text(this.textLineEn);
                                        this.scriptPNJDial.Choice(this.choicesEn);
                                        this.textLineEn = new UnityScript.Lang.Array();
                                        this.choicesEn = new UnityScript.Lang.Array();
                                    }
                                    if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                        this.ClearArrays();
                                        if ((this.choixFait == 0)) {
                                            this.Jump(7);
                                        }
                                        // Choice 1 detours through block 14, which returns to
                                        // block 7, so both options end up on the same main line.
                                        if ((this.choixFait == 1)) {
                                            this.Jump(14);
                                        }
                                    }
                                }
                                else {
                                    // Block 7 describes the rival locksmith's hold on customers.
                                    // It is reached from block 6 directly or from block 14 after
                                    // the detour, and leads on to block 8.
                                    if ((this.scriptPNJDial.blocDisplayed == 7)) {
                                        this.textLine.Push("Les clés de ce serrurier sont tellement belles qu\'il me vole des clients ! Vous imaginez ?");
                                        this.textLine.Push("Les gens préfèrent parcourir des kilomètres juste pour ses clés... alors qu\'il y a les miennes, ici...");
                                        this.choices.Push("Embêtant");
                                        this.textLineEn.Push("The keys he makes are so beautiful that it robs me all my customers ! Can you imagine it ?");
                                        this.textLineEn.Push("People prefer to travel miles just for his keys... while there are mine, here...");
                                        this.choicesEn.Push("Annoying");
                                        if ((this.language == 1)) {
                                            this.scriptPNJDial.Text(this.textLine);
                                            this.scriptPNJDial.Choice(this.choices);
                                            this.textLine = new UnityScript.Lang.Array();
                                            this.choices = new UnityScript.Lang.Array();
                                        }
                                        else {
                                            this.scriptPNJDial.Text(this.textLineEn);
                                            this.scriptPNJDial.Choice(this.choicesEn);
                                            this.textLineEn = new UnityScript.Lang.Array();
                                            this.choicesEn = new UnityScript.Lang.Array();
                                        }
                                        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                            this.ClearArrays();
                                            if ((this.choixFait == 0)) {
                                                this.Jump(8);
                                            }
                                        }
                                    }
                                    else {
                                        // Block 8 states what the shopkeeper wants in exchange and
                                        // leads to block 9.
                                        if ((this.scriptPNJDial.blocDisplayed == 8)) {
                                            this.textLine.Push("Vous avez l\'air prêt à tout pour ce double...");
                                            this.textLine.Push("Et moi je veux que ce serrurier ferme boutique.");
                                            this.choices.Push("En effet");
                                            this.textLineEn.Push("You look ready for anything to get that key.");
                                            this.textLineEn.Push("And I want this locksmith to close his shop.");
                                            this.choicesEn.Push("Indeed");
                                            if ((this.language == 1)) {
                                                this.scriptPNJDial.Text(this.textLine);
                                                this.scriptPNJDial.Choice(this.choices);
                                                this.textLine = new UnityScript.Lang.Array();
                                                this.choices = new UnityScript.Lang.Array();
                                            }
                                            else {
                                                this.scriptPNJDial.Text(this.textLineEn);
                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                this.textLineEn = new UnityScript.Lang.Array();
                                                this.choicesEn = new UnityScript.Lang.Array();
                                            }
                                            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                this.ClearArrays();
                                                if ((this.choixFait == 0)) {
                                                    this.Jump(9);
                                                }
                                            }
                                        }
                                        else {
                                            // Block 9 closes the negotiation with a single
                                            // acceptance choice.
                                            if ((this.scriptPNJDial.blocDisplayed == 9)) {
                                                this.textLine.Push("Revenez quand vous vous serez chargé de lui.");
                                                this.textLine.Push("Alors je vous donnerai ce double.");
                                                this.choices.Push("Marché conclu !");
                                                this.textLineEn.Push("Come back when it\'s done.");
                                                this.textLineEn.Push("Then, I\'ll give you the key.");
                                                this.choicesEn.Push("I like your style !");
                                                if ((this.language == 1)) {
                                                    this.scriptPNJDial.Text(this.textLine);
                                                    this.scriptPNJDial.Choice(this.choices);
                                                    this.textLine = new UnityScript.Lang.Array();
                                                    this.choices = new UnityScript.Lang.Array();
                                                }
                                                else {
                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                    this.textLineEn = new UnityScript.Lang.Array();
                                                    this.choicesEn = new UnityScript.Lang.Array();
                                                }
                                                if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                    this.ClearArrays();
                                                    if ((this.choixFait == 0)) {
                                                        // The quest is registered before End. End(10) stores
                                                        // block 10, so every later conversation opens on the
                                                        // reminder instead of the greeting.
                                                        this.Switches.AddQuest("serrurierHorn");
                                                        this.End(10);
                                                    }
                                                }
                                            }
                                            else {
                                                // Block 10 is the reminder shown on each return
                                                // after the quest was given. Choice 0 closes and
                                                // keeps block 10; choice 1 restates the task in
                                                // block 12.
                                                if ((this.scriptPNJDial.blocDisplayed == 10)) {
                                                    this.textLine.Push("Alors ?");
                                                    this.textLine.Push("Vous avez réglé mon petit problème ?");
                                                    this.choices.Push("Pas encore");
                                                    this.choices.Push("Je dois faire quoi déjà ?");
                                                    this.textLineEn.Push("So ?");
                                                    this.textLineEn.Push("Did you take care of my little issue ?");
                                                    this.choicesEn.Push("Not yet");
                                                    this.choicesEn.Push("What are you talking about ?");
                                                    if ((this.language == 1)) {
                                                        this.scriptPNJDial.Text(this.textLine);
                                                        this.scriptPNJDial.Choice(this.choices);
                                                        this.textLine = new UnityScript.Lang.Array();
                                                        this.choices = new UnityScript.Lang.Array();
                                                    }
                                                    else {
                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                        this.textLineEn = new UnityScript.Lang.Array();
                                                        this.choicesEn = new UnityScript.Lang.Array();
                                                    }
                                                    // Neither choice changes Switches, so the quest
                                                    // stays registered and block 10 stays the opening
                                                    // block.
                                                    if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                        this.ClearArrays();
                                                        if ((this.choixFait == 0)) {
                                                            this.End(10);
                                                        }
                                                        if ((this.choixFait == 1)) {
                                                            this.Jump(12);
                                                        }
                                                    }
                                                }
                                                else {
                                                    // Block 11, the favour path from block 3. Its one
                                                    // choice joins the threat path at block 6, so both
                                                    // approaches lead to the same offer.
                                                    if ((this.scriptPNJDial.blocDisplayed == 11)) {
                                                        this.textLine.Push("Mais non !");
                                                        this.textLine.Push("Enfin... Hum...");
                                                        this.choices.Push("Allez-y, je suis sûr que vous pouvez bénéficier de mon aide");
                                                        this.textLineEn.Push("No !");
                                                        this.textLineEn.Push("...Well... hum...");
                                                        this.choicesEn.Push("Go ahead, I\'m sure you can use my help");
                                                        if ((this.language == 1)) {
                                                            this.scriptPNJDial.Text(this.textLine);
                                                            this.scriptPNJDial.Choice(this.choices);
                                                            this.textLine = new UnityScript.Lang.Array();
                                                            this.choices = new UnityScript.Lang.Array();
                                                        }
                                                        else {
                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                            this.textLineEn = new UnityScript.Lang.Array();
                                                            this.choicesEn = new UnityScript.Lang.Array();
                                                        }
                                                        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                            this.ClearArrays();
                                                            if ((this.choixFait == 0)) {
                                                                this.Jump(6);
                                                            }
                                                        }
                                                    }
                                                    else {
                                                        // Block 12 restates the task. Choice 0 asks for
                                                        // directions in block 13; choice 1 closes with block
                                                        // 10 kept as the opening block.
                                                        if ((this.scriptPNJDial.blocDisplayed == 12)) {
                                                            this.textLine.Push("Faire fermer boutique à un de mes concurrents.");
                                                            this.textLine.Push("Sa boutique se trouve près du Temple de Tork, sur le continent.");
                                                            this.choices.Push("...J\'ai toujours été nulle en géo...");
                                                            this.choices.Push("Ok");
                                                            this.textLineEn.Push("You need to force a competitor to close his shop.");
                                                            this.textLineEn.Push("His shop is located near the Tork\'s Temple, on the continent.");
                                                            this.choicesEn.Push("I\'m not good in geography...");
                                                            this.choicesEn.Push("Ok");
                                                            if ((this.language == 1)) {
                                                                this.scriptPNJDial.Text(this.textLine);
                                                                this.scriptPNJDial.Choice(this.choices);
                                                                this.textLine = new UnityScript.Lang.Array();
                                                                this.choices = new UnityScript.Lang.Array();
                                                            }
                                                            else {
                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                this.textLineEn = new UnityScript.Lang.Array();
                                                                this.choicesEn = new UnityScript.Lang.Array();
                                                            }
                                                            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                this.ClearArrays();
                                                                if ((this.choixFait == 0)) {
                                                                    this.Jump(13);
                                                                }
                                                                // Choice 1 closes with block 10 stored, the same
                                                                // outcome as choice 0 of block 10.
                                                                if ((this.choixFait == 1)) {
                                                                    this.End(10);
                                                                }
                                                            }
                                                        }
                                                        else {
                                                            // Block 13 gives directions. Afterwards End(10)
                                                            // closes the window and keeps the reminder as the
                                                            // opening block.
                                                            if ((this.scriptPNJDial.blocDisplayed == 13)) {
                                                                this.textLine.Push("C\'est simple, vous prenez le bateau d\'ici vers Tyluri.");
                                                                this.textLine.Push("Puis vous vous rendez au Sud pour arriver à Valara. Juste à l\'Est vous trouverez le Temple.");
                                                                this.choices.Push("Ok !");
                                                                this.textLineEn.Push("It\'s simple, you take a boat from here to Tyluri.");
                                                                this.textLineEn.Push("Then you go to the South to reach Valara. Just east you will find the Temple.");
                                                                this.choicesEn.Push("Ok !");
                                                                if ((this.language == 1)) {
                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                    this.textLine = new UnityScript.Lang.Array();
                                                                    this.choices = new UnityScript.Lang.Array();
                                                                }
                                                                else {
                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                    this.textLineEn = new UnityScript.Lang.Array();
                                                                    this.choicesEn = new UnityScript.Lang.Array();
                                                                }
                                                                if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                    this.ClearArrays();
                                                                    if ((this.choixFait == 0)) {
                                                                        this.End(10);
                                                                    }
                                                                }
                                                            }
                                                            else {
                                                                // Block 14 is a side remark reached from choice 1 of
                                                                // block 6. It returns to block 7, so the negotiation
                                                                // resumes where choice 0 of block 6 would have taken
                                                                // it.
                                                                if ((this.scriptPNJDial.blocDisplayed == 14)) {
                                                                    this.textLine.Push("Oui, je sais bien que nous ne vivons pas directement sur le continent...");
                                                                    this.textLine.Push("Mais ce serrurier est tellement réputé que même les gens d\'ici vont se fournir chez lui !");
                                                                    this.choices.Push("C\'est vrai que Syl n\'est qu\'à cinq heures de bateau après tout...");
                                                                    this.textLineEn.Push("Yes, I know we\'re not living directly on the continent...");
                                                                    this.textLineEn.Push("But this locksmith is so famous that even the locals are commercing with him !");
                                                                    this.choicesEn.Push("True. Syl is only five hours away by boat, after all");
                                                                    if ((this.language == 1)) {
                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                        this.textLine = new UnityScript.Lang.Array();
                                                                        this.choices = new UnityScript.Lang.Array();
                                                                    }
                                                                    else {
                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                        this.textLineEn = new UnityScript.Lang.Array();
                                                                        this.choicesEn = new UnityScript.Lang.Array();
                                                                    }
                                                                    if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                        this.ClearArrays();
                                                                        if ((this.choixFait == 0)) {
                                                                            this.Jump(7);
                                                                        }
                                                                    }
                                                                }
                                                                else {
                                                                    // Block 2000 shows an error screen with two
                                                                    // acknowledgement choices. Its strings are written
                                                                    // by index into the arrays that ClearArrays has just
                                                                    // rebuilt, instead of being pushed.
                                                                    if ((this.scriptPNJDial.blocDisplayed == 2000)) {
                                                                        this.ClearArrays();
                                                                        this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                        this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
                                                                        this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                        this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                        this.textLineEn[0] = "### Error in the dialogue ###";
                                                                        this.textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
                                                                        this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                        this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                        if ((this.language == 1)) {
                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                        }
                                                                        else {
                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                        }
                                                                        this.textLine = new UnityScript.Lang.Array();
                                                                        // Either acknowledgement closes the window with
                                                                        // block 0 as the next opening block.
                                                                        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                            // ClearArrays runs here before End, and End calls it
                                                                            // again.
                                                                            this.ClearArrays();
                                                                            if ((this.choixFait == 0)) {
                                                                                this.End(0);
                                                                            }
                                                                            else {
                                                                                // Only index 1 prints to the console; an index other
                                                                                // than 0 or 1 leaves the error screen up.
                                                                                if ((this.choixFait == 1)) {
                                                                                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                    this.End(0);
                                                                                }
                                                                            }
                                                                        }
                                                                        // This warning is logged on every frame the block is
                                                                        // displayed, not only when Enter is pressed.
                                                                        UnityEngine.Debug.LogWarning((this.name + ".js | Un choix n\'est pas assigné"));
                                                                    }
                                                                    else {
                                                                        // Fallback for any block number not handled above,
                                                                        // for example a stored 15 or -1. The same error
                                                                        // screen is shown, and closing it resets the opening
                                                                        // block to 0.
                                                                        this.ClearArrays();
                                                                        this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                        this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
                                                                        this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                        this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                        this.textLineEn[0] = "### Error in the dialogue ###";
                                                                        this.textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
                                                                        this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                        this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                        if ((this.language == 1)) {
                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                        }
                                                                        else {
                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                        }
                                                                        this.textLine = new UnityScript.Lang.Array();
                                                                        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))) {
                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                            this.ClearArrays();
                                                                            if ((this.choixFait == 0)) {
                                                                                this.End(0);
                                                                            }
                                                                            else {
                                                                                if ((this.choixFait == 1)) {
                                                                                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                    this.End(0);
                                                                                }
                                                                            }
                                                                        }
                                                                        // The warning includes the unhandled block number.
                                                                        // It repeats on every frame until the window closes.
                                                                        UnityEngine.Debug.LogWarning((((this.name + ".js | Le bloc de texte ") + this.scriptPNJDial.blocDisplayed) 
                                                                                        + " n\'existe pas"));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Rebuilds the choice arrays from string arrays of numberOfChoicesMax entries and starts both
    /// line arrays empty. Every block calls it after a validated choice, and End calls it too, so
    /// no block's text carries over into the next.
    /// </summary>
    public virtual void ClearArrays() {
        // With numberOfChoicesMax at 4, choices.length becomes 4, and the loop below sets indices
        // 0 to 3.
        this.choices = ((UnityScript.Lang.Array)(new string[this.numberOfChoicesMax]));
        this.choicesEn = ((UnityScript.Lang.Array)(new string[this.numberOfChoicesMax]));
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        // Fills each slot of choices with an empty string.
        for (int iChoice = 0; (iChoice < this.choices.length); iChoice = (iChoice + 1)) {
            this.choices[iChoice] = string.Empty;
        }
        for (int i = 0; (i < this.textLine.length); i = (i + 1)) {
            this.textLine[i] = string.Empty;
        }
    }
    
    /// <summary>
    /// Changes the current block without closing the window. The next frame's Update renders the
    /// new block, because Dialogue reads blocDisplayed again on every call.
    /// </summary>
    public virtual void Jump(int nextHop) {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }
    
    /// <summary>
    /// Closes the conversation. It starts PNJDialogue's Display(false) coroutine, stores nextHop as
    /// the block the next opening will show, clears the arrays and calls Save. The block is set
    /// before Save, so Save sees the new value.
    /// </summary>
    public virtual void End(int nextHop) {
        // StartCoroutine runs Display(false) right away up to its first yield, and Unity continues
        // it on later frames.
        this.StartCoroutine(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }
    
    /// <summary>
    /// Turns the NPC hostile: it sets hatePlayer, then runs PNJ.AddToEnemies as a coroutine with
    /// the object tagged Player.
    /// </summary>
    public virtual void AttackPlayer() {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine(this.scriptPNJ.AddToEnemies(UnityEngine.GameObject.FindWithTag("Player")));
    }
    
    /// <summary>
    /// Clears all five faction flags, then sets the one named by the string: NPC, madNPC, evilNPC,
    /// monster or passiveMonster. Matching is exact and case-sensitive, so an unmatched string such
    /// as npc, or null, leaves the NPC with every flag false.
    /// </summary>
    public virtual void ChangeFaction(string faction) {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if ((faction == "NPC")) {
            this.scriptPNJ.npcFaction = true;
        }
        else {
            if ((faction == "madNPC")) {
                this.scriptPNJ.madNPCFaction = true;
            }
            else {
                if ((faction == "evilNPC")) {
                    this.scriptPNJ.evilNPCFaction = true;
                }
                else {
                    if ((faction == "monster")) {
                        this.scriptPNJ.monsterFaction = true;
                    }
                    else {
                        if ((faction == "passiveMonster")) {
                            this.scriptPNJ.passiveMonsterFaction = true;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Sets both language names on PNJ. The dialogue's shown name is refreshed only when
    /// PNJDialogue.nameOf equals neither new name: renaming to a name whose two forms both differ
    /// from the current title calls ChangeNamePosition and then GetName, while passing the current
    /// name skips both.
    /// </summary>
    public virtual void ChangeName(string newName, string newNameEn) {
        this.scriptPNJ.nameOf = newName;
        this.scriptPNJ.nameOfEn = newNameEn;
        if (((this.scriptPNJDial.nameOf != newName) 
                    && (this.scriptPNJDial.nameOf != newNameEn))) {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.GetName();
        }
    }
    
    /// <summary>
    /// Runs when anything whose root object is tagged Player enters the trigger. It refreshes all
    /// player references and the language; a collider on a child of the player also counts, because
    /// the check uses transform.root.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col) {
        if ((col.transform.root.tag == "Player")) {
            // Components are read from the root object, not from the collider's own GameObject.
            this.playerName = ((string)(UnityScript.Lang.UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName")));
            this.Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Class numbers 0, 1 and 2 are checked against disableIfMage, disableIfArcher and
    /// disableIfKnight. A match sets enabled to false, which stops Unity calling Update and
    /// therefore stops this conversation from running; other numbers disable nothing.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur) {
        if (((classeJoueur == 0) 
                    && this.disableIfMage)) {
            this.enabled = false;
        }
        else {
            if (((classeJoueur == 1) 
                        && this.disableIfArcher)) {
                this.enabled = false;
            }
            else {
                if (((classeJoueur == 2) 
                            && this.disableIfKnight)) {
                    this.enabled = false;
                }
            }
        }
        // Recorded after the checks for every value, including values that disabled the component.
        this.playerClass = classeJoueur;
    }
}
