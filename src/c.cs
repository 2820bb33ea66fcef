/// <summary>
/// Runs one branching conversation with a non-player character as a state machine keyed on the
/// block number that PNJDialogue keeps in blocDisplayed. While PNJDialogue reports itself
/// displayed, Update calls Dialogue every frame. The branch for the current block rebuilds two text
/// lines and a list of options, hands them to PNJDialogue to draw, and on Enter reads the chosen
/// index and picks the next block. Jump only changes the block, so the next frame draws it. End
/// closes the window, stores the block the next conversation will open on, and saves. The player
/// references must be filled by Start or OnTriggerEnter before any block that checks switches, gold
/// or items.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/Marcus (bandit)")]
public class c : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The player's switch and quest store. It is read for the "passeSylBanditsWest" and
    /// "adepteTork" gates and written through AddQuest and EndOfQuest. It stays null until Start
    /// (with displayRightAway) or OnTriggerEnter assigns it.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// The dialogue component on this object. It owns blocDisplayed (the current block), the
    /// displayed flag, drawing, choice validation and saving. Every branch of Dialogue reads and
    /// writes the conversation state through it.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// The PNJ component on this object, changed by the attack branch of block 35 and by
    /// AttackPlayer and ChangeFaction.
    /// </summary>
    private PNJ scriptPNJ;
    /// <summary>
    /// The player's StatsPlayer. Its GetGold is called with -150 for purchases and with 150 when
    /// the belt is sold.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// The player's inventory. It is used for the 150-gold checks and to add or remove the crypt
    /// key, the belt and the pass items.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// The French lines for the current block. They are refilled by pushes on every frame, then
    /// handed to scriptPNJDial.Text when language is 1.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// The lines sent when language is anything but 1. The story blocks push string.Empty here, so
    /// each still holds two entries, matching the two French lines.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// The index returned by ValidateChoice on the last Enter press. Branches compare it with the
    /// order in which options were pushed, so 0 is the first pushed option, 1 the second, and so
    /// on.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// The number of slots ClearArrays gives each choice array. The error branches write choices[0]
    /// and choices[1] right after ClearArrays, so this value needs to stay at 2 or more.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// The French options for the current block, pushed in the order that choixFait indexes.
    /// </summary>
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Read from the PlayerPrefs key "Language", with 0 when the key is absent. Only the value 1
    /// selects the French arrays, so the default of 0 selects textLineEn and choicesEn.
    /// </summary>
    private int language;
    /// <summary>
    /// Taken from StatsPlayer when the player references are fetched, and concatenated into the
    /// greeting of block 37.
    /// </summary>
    private string playerName;
    /// <summary>
    /// One of three Inspector flags checked by VerifyClass. Each switches this component off for
    /// one class number.
    /// </summary>
    public System.Boolean disableIfMage;
    public System.Boolean disableIfArcher;
    public System.Boolean disableIfKnight;
    /// <summary>
    /// The last value passed to VerifyClass. It is stored whether or not that call disabled the
    /// component.
    /// </summary>
    private int playerClass;
    /// <summary>
    /// Finds the two components on this object on every start. The player lookups run here only
    /// when displayRightAway is set. Otherwise they wait for OnTriggerEnter, so a dialogue that
    /// opens before the player touches the trigger needs that flag, or the first switch or gold
    /// check meets a null reference.
    /// </summary>
    public virtual void Start()
    {
        // The lookups are by type name string and are cast back to the concrete types. A missing
        // component gives null, and Update would then fail on scriptPNJDial.displayed.
        scriptPNJDial = ((PNJDialogue)(this.GetComponent("PNJDialogue")));
        scriptPNJ = ((PNJ)(this.GetComponent("PNJ")));
        if (scriptPNJDial.displayRightAway)
        {
            // FindWithTag returns the first active object tagged Player, or null when there is
            // none, in which case the GetComponent call on the next line throws.
            UnityEngine.GameObject go = UnityEngine.GameObject.FindWithTag("Player");
            // StatsPlayer is fetched twice, once for the name and once kept as scriptStatsPlayer.
            // Both lookups return the same component on the same object.
            this.playerName = ((StatsPlayer)(go.GetComponent("StatsPlayer"))).playerName;
            this.Switches = ((Switches)(go.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(go.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(go.GetComponent("StatsPlayer")));
            // The language is read once per fetch. A preference changed later only takes effect
            // after the next Start or trigger entry reads it again.
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Dialogue only runs while the panel is displayed. Because it runs on every such frame, each
    /// block rebuilds its arrays per frame. The key check uses GetKeyDown, which is true only on
    /// the frame the key goes down, so one press advances by one block.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed)
            this.Dialogue();
    }
    
    /// <summary>
    /// One if/else-if chain over blocDisplayed, so exactly one branch runs per frame. A number with
    /// no branch falls to the final else. Most blocks wait for Enter, but the routing blocks 20, 23
    /// and 27 have no key check and pick their next block on the first frame they run.
    /// </summary>
    public virtual void Dialogue()
    {
        //Dialogues
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Block 0 is where a fresh conversation opens, and where End(0) from the error
            // branches returns it. It has a single option, so Enter with choice 0 moves to block
            // 1.
            textLine.Push("Hein ?!");
            textLine.Push("Qu\'est-ce que tu fais là toi ?!"
            );
            choices.Push("Le garde m\'a laissé passer parceque~"
            );
            // The English array gets two empty entries, keeping it the same length as textLine in
            // case the other language is selected.
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            // Only one language pair is sent to PNJDialogue. The pair just sent is then replaced
            // with new arrays, so the next frame's pushes start from empty instead of appending to
            // what was already drawn.
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                // ValidateChoice is called before ClearArrays, so the arrays are reset only once
                // the index is known. The Jump below then takes effect on the next frame, when the
                // chain picks the new branch.
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (choixFait == 0)
                    this.Jump(1);
                //Bloc 1 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // Block 1. The second option is real text only when the player holds the
            // "passeSylBanditsWest" switch.
            textLine.Push("Mais c\'est pas possible ça !"
            );
            textLine.Push("On entre dans ce camp comme dans un moulin !"
            );
            choices.Push("Moui..."
            );
            // When the switch is absent, a single space is pushed instead, keeping the option at
            // index 1. The chooser still has two slots, and nothing shifts into that position.
            if (Switches.HasSwitch("passeSylBanditsWest"))
                choices.Push("En fait je cherche a me procurer un laissez-passer pour Syl"
                );
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Choice 0 goes to block 2. For choice 1, the switch is tested again at the moment
                // Enter is pressed.
                if (choixFait == 0)
                    this.Jump(2);
                //Bloc 2
                // "Je cherche un passe pour Syl"
                if (choixFait == 1 && Switches.HasSwitch("passeSylBanditsWest"))
                    this.Jump(3);
                else
                    if (choixFait == 1 && !Switches.HasSwitch("passeSylBanditsWest"))
                        this.Jump(1);
                //Bloc 1 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            // Block 2 offers three options. The first two both lead to block 2000, and the third,
            // gated on the switch, leads to the pass offer in block 3.
            textLine.Push("Mais dis moi, qu\'est-ce qui t\'ammènes ici ?"
            );
            textLine.Push("Tu veux te lancer dans une folle vie de brigandage ?!"
            );
            choices.Push("Pas vraiment, non..."
            );
            choices.Push("Oui !"
            );
            // The same padding as block 1, at index 2. Without the switch, index 2 shows " ", and
            // picking it runs Jump(2), which redraws this block.
            if (Switches.HasSwitch("passeSylBanditsWest"))
                choices.Push("Pas vraiment, je cherche un laissez-passer pour Syl"
                );
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Pas vraiment, non..."
                if (choixFait == 0)
                    this.Jump(2000);
                //End
                if (choixFait == 1)
                    this.Jump(2000);
                //End
                if (choixFait == 2 && Switches.HasSwitch("passeSylBanditsWest"))
                    this.Jump(3);
                else
                    if (choixFait == 2 && !Switches.HasSwitch("passeSylBanditsWest"))
                        this.Jump(2);
                //Bloc 2 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            // Block 3 is reached from blocks 1 and 2 only when the switch was present. It splits
            // into paying (block 4) or bartering (block 8).
            textLine.Push("Ah... Un passe... Il se trouve que j'en ai un !"
            );
            textLine.Push("C\'est ton jour de chancé, héhé... Si t\'as de quoi payer bien-sûr..."
            );
            choices.Push("Probablement, c\'est combien ?"
            );
            choices.Push("A vrai dire j\'espèrais qu\'on pourrait s\'arranger autrement"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Probablement, c'est combien ?"
                if (choixFait == 0)
                    this.Jump(4);
                //Bloc 4
                // "A vrai dire j'espèrais qu'on pourrait s'arranger autrement"
                if (choixFait == 1)
                    this.Jump(8);
                //Bloc 8
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            // Block 4 states the price of 150 gold. The paying option appears at index 1 only if
            // Inventaire.HasGold(150) is true on this frame.
            textLine.Push("Bah, c\'est pas donné. Ces passes sont difficiles a avoir."
            );
            textLine.Push("Et les gardes de plus en plus difficiles a soudoyer... Donc ça te fera 150 pièces d\'or."
            );
            choices.Push("...Vous acceptez les chèques repas ?"
            );
            // The gold test is made while the options are built, so the visible text follows the
            // current gold amount from frame to frame.
            if (Inventaire.HasGold(150))
                choices.Push("C\'est cher ! Mais les voilà"
                );
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "...Vous acceptez les chèques repas ?"
                if (choixFait == 0)
                    this.Jump(5);
                //Bloc 5
                // "C\'est cher ! Mais les voilà"
                if (choixFait == 1 && Inventaire.HasGold(150))
                {
                    // The price is taken by calling GetGold with -150. The conversation then jumps
                    // to block 2000.
                    scriptStatsPlayer.GetGold(-150);
                    this.Jump(2000);
                }
                else
                    if (choixFait == 1 && !Inventaire.HasGold(150))
                        this.Jump(4);
                //Bloc 4 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            // Block 5 has three options. The gold-gated one sits at index 1, so "Tant pis" stays
            // at index 2 whether or not the player can pay.
            textLine.Push("*Il rit de bon coeur* AH AH AH AH AH !"
            );
            textLine.Push("Non !"
            );
            choices.Push("On doit pouvoir s\'arranger autrement, non ?"
            );
            // A worked case: with 100 gold the options are [counter-offer, " ", come back later].
            // Pressing Enter on index 2 still reaches End(6), because the blank keeps the slot
            // filled.
            if (Inventaire.HasGold(150))
                choices.Push("Bon, voilà vos 150 pièces"
                );
            else
                choices.Push(" ");
            choices.Push("Tant pis, je reviendra plus tard"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "On doit pouvoir s'arranger autrement, non ?"
                if (choixFait == 0)
                    this.Jump(2000);
                //End
                // "Bon, voilà vos 150 pièces"
                if (choixFait == 1 && Inventaire.HasGold(150))
                {
                    // This is the same 150-gold deduction as in block 4, guarded again by HasGold
                    // on the Enter frame.
                    scriptStatsPlayer.GetGold(-150);
                    this.Jump(2000);
                }
                else
                    if (choixFait == 1 && !Inventaire.HasGold(150))
                        this.Jump(5);
                //Bloc 5 Transition
                // "Tant pis, je reviendra plus tard"
                if (choixFait == 2)
                    this.End(6);
                //Bloc 6
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            // Block 6 is the opening for later visits after the player left the price talk. Option
            // 1 only has text with the pass switch.
            textLine.Push("Ah, c\'est encore toi. Alors, ta petite visite touristique du camp te plait ? "
            );
            textLine.Push("Quel imbécile ce garde..."
            );
            choices.Push("Je repasserai plus tard"
            );
            if (Switches.HasSwitch("passeSylBanditsWest"))
                choices.Push("J'aimerais reparler de cette histoire de laissez-passer"
                );
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Je repasserai plus tard"
                if (choixFait == 0)
                    this.End(6);
                //Bloc 6
                // "J'aimerais reparler de cette histoire de laissez-passer"
                if (choixFait == 1 && Switches.HasSwitch("passeSylBanditsWest"))
                    this.Jump(7);
                else
                    if (choixFait == 1 && !Switches.HasSwitch("passeSylBanditsWest"))
                        this.Jump(6);
                //Bloc 6 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            // Block 7 repeats the price. It offers barter (index 0), leaving (index 1) or paying
            // (index 2, gold-gated).
            textLine.Push("Mon prix n\'a pas changé."
            );
            textLine.Push("Pour 150 pièces tu pourras gambader dans les rues de Syl."
            );
            choices.Push("Est-ce qu\'on ne peux pas s\'arranger autrement ?"
            );
            choices.Push("Peux-être plus tard"
            );
            if (Inventaire.HasGold(150))
                choices.Push("D\'accord, voilà vos pièces"
                );
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Est-ce qu'on ne peux pas s'arranger autrement ?"
                if (choixFait == 0)
                    this.Jump(2000);
                //End
                // "Peux-être plus tard"
                if (choixFait == 1)
                    this.End(6);
                //Bloc 6
                // "D'accord, voilà vos pièces"
                if (choixFait == 2 && Inventaire.HasGold(150))
                {
                    // This is the third 150-gold payment path. It has the same HasGold recheck and
                    // then jumps to 2000.
                    scriptStatsPlayer.GetGold(-150);
                    this.Jump(2000);
                }
                else
                    if (choixFait == 2 && !Inventaire.HasGold(150))
                        this.Jump(7);
                //Bloc 7 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            // Block 8 is where the barter chain starts. Either answer leads on: index 0 to block 9
            // and index 1 to block 10.
            textLine.Push("AH AH AH ! J\'t\'aime bien toi !"
            );
            textLine.Push("Tu rentres dans un camp infesté de bandits, comme ça, tu viens trouver leur chef tranquillement..."
            );
            choices.Push("..."
            );
            choices.Push("Vous êtes le chef du camp ?"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "..."
                if (choixFait == 0)
                    this.Jump(9);
                //Bloc 9
                // "Vous êtes le chef du camp ?"
                if (choixFait == 1)
                    this.Jump(10);
                //Bloc 10
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            // Block 9 is reached from block 8 directly or through block 10. Its single option
            // continues to block 11.
            textLine.Push("...puis tu commences a marchander avant de proposer tes services."
            );
            textLine.Push("Tu penses vraiment pouvoir m\'aider pour quoi que ce soit ?"
            );
            choices.Push("Dites toujours..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Dites toujours..."
                if (choixFait == 0)
                    this.Jump(11);
                //Bloc 11
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            // Block 10 answers the question from block 8, then jumps to block 9. Both answers of
            // block 8 therefore meet at block 9.
            textLine.Push("Lui-même !"
            );
            textLine.Push("Enfin bref, tu sors de nulle part..."
            );
            choices.Push("..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "..."
                if (choixFait == 0)
                    this.Jump(9);
                //Bloc 9 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 11)
        {
            // Block 11 has a single option and leads to block 12.
            textLine.Push("Ok."
            );
            textLine.Push("Alors pour commencer, tu vas m\'appeller Marcus et me tutoyer, comme tout le monde ici !"
            );
            choices.Push("Oui, m's\'ieur... Hum... ...Marcus !"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Oui, m's'ieur... Hum... ...Marcus !"
                if (choixFait == 0)
                    this.Jump(12);
                //Bloc 12
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 12)
        {
            // Block 12 offers two paths. Index 0 jumps to block 2000, and index 1 continues the
            // belt story at block 13.
            textLine.Push("Ensuite on va voir ce qu\'on peux faire de toi. Si tu veux pas acheter ce passe avec de l\'argent, "
            );
            textLine.Push("va falloir que tu le payes avec un truc de même valeur."
            );
            choices.Push("Genre quoi ?"
            );
            choices.Push("Oui, j\'ai bien quelques objets dans mon sac..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Genre quoi ?"
                if (choixFait == 0)
                    this.Jump(2000);
                //End
                // "Oui, j'ai bien quelques objets dans mon sac..."
                if (choixFait == 1)
                    this.Jump(13);
                //Bloc 13
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 13)
        {
            // Blocks 13 to 19 form a linear chain. Each has one option at index 0 that jumps to
            // the next block number, so only Enter presses are needed to get through them.
            textLine.Push("C\'est pas de ça que je veux parler !"
            );
            textLine.Push("Je parle d\'une belle ceinture de garde..."
            );
            choices.Push("Huh ?!"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Huh ?!"
                if (choixFait == 0)
                    this.Jump(14);
                //Bloc 14
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 14)
        {
            // Block 14 continues the chain to block 15.
            textLine.Push("Les gardes de Syl sont tous assez fier de leur ceinture."
            );
            textLine.Push("C\'est là-dessus qu\'ils accrochent leurs insignes de mérite."
            );
            choices.Push("D\'accord"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "D'accord"
                if (choixFait == 0)
                    this.Jump(15);
                //Bloc 15
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 15)
        {
            // Block 15 continues to block 16.
            textLine.Push("Mais je connais un garde qui ne mérite pas grand chose."
            );
            textLine.Push("J\'ai beau être une canaille, j\'ai le sens de l\'honneur..."
            );
            choices.Push("..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "..."
                if (choixFait == 0)
                    this.Jump(16);
                //Bloc 16
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 16)
        {
            // Block 16 continues to block 17, the plan question.
            textLine.Push("Et attaquer un ennemi par derrière, c\'est pas honorable... Pas honorable du tout !"
            );
            textLine.Push("* Il caresse la ballafre qu\'il a sous l\'oeil *"
            );
            choices.Push("C\'est quoi le plan ? Je le tue et je prend sa ceinture ?"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "C'est quoi le plan ? Je le tue et je prend sa ceinture ?"
                if (choixFait == 0)
                    this.Jump(17);
                //Bloc 17
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 17)
        {
            // Block 17 continues to block 18.
            textLine.Push("Le tuer ?! Ah ah ah, non !"
            );
            textLine.Push("Ca ne sera pas nécessaire. Moi je veux juste sa ceinture."
            );
            choices.Push("Et comment je la lui vole si je ne peux pas entrer en ville ?"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Et comment je la lui vole si je ne peux pas entrer en ville ?"
                if (choixFait == 0)
                    this.Jump(18);
                //Bloc 18
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 18)
        {
            // Block 18 continues to block 19.
            textLine.Push("Petit, le garde dont j\'te parle n\'est plus en ville."
            );
            textLine.Push("Tu le trouveras au cimetière de Syl..."
            );
            choices.Push("Ohw... Je vois..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Ohw... Je vois..."
                if (choixFait == 0)
                    this.Jump(19);
                //Bloc 19
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 19)
        {
            // Block 19 continues to block 20, the first routing block.
            textLine.Push("La mission est simple comme tout, tu entres dans la crypte du cimetière,"
            );
            textLine.Push("tu trouves son tombeau, et tu me ramènes sa ceinture !"
            );
            choices.Push("Heu..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Heu..."
                if (choixFait == 0)
                    this.Jump(20);
                //Bloc 20
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 20)
        {
            // Block 20 is a routing block. Its text is blank, and its two options mirror the
            // "adepteTork" switch, with "." on the side that matches and " " on the other, in both
            // languages.
            textLine.Push(" ");
            textLine.Push(" ");
            if (Switches.HasSwitch("adepteTork"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            if (! Switches.HasSwitch("adepteTork"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            textLineEn.Push(" ");
            textLineEn.Push(" ");
            if (Switches.HasSwitch("adepteTork"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (! Switches.HasSwitch("adepteTork"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            {
                // This brace block has no key condition, so it runs on the first frame block 20 is
                // drawn. The jump depends only on the switch, not on the index ValidateChoice
                // returned.
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // The second test is the negation of the first, so exactly one of the two jumps
                // runs: to block 21 with the switch, or to block 25 without it.
                if (Switches.HasSwitch("adepteTork"))
                    this.Jump(21);
                else
                    if (! Switches.HasSwitch("adepteTork"))
                        this.Jump(25);
                //Bloc 25
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 21)
        {
            // Block 21 is the path for a player with the "adepteTork" switch. Its single labelled
            // option leads to block 22.
            textLine.Push("Ca va ?"
            );
            textLine.Push("Tu tires une drôle de tête tout à coup..."
            );
            choices.Push("[Adepte de Tork] Ma religion m\'interdit de voler les morts"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "[Adepte de Tork] Ma religion m'interdit de voler les morts"
                if (choixFait == 0)
                    this.Jump(22);
                //Bloc 22
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 22)
        {
            // Block 22 has one option. It ends the talk instead of jumping.
            textLine.Push("Boarf, je t\'imaginais pas religieux !"
            );
            textLine.Push("Moi y\'a que l\'argent que j\'vénère."
            );
            choices.Push("Vous me dégoutez !"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Vous me dégoutez !"
                if (choixFait == 0)
                    this.End(23);
                //End
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 23)
        {
            // Block 23 is a routing block like block 20. It is blank, its options mirror
            // "adepteTork", and it has no key check, so it picks its next block on the first
            // frame.
            textLine.Push(" ");
            textLine.Push(" ");
            if (Switches.HasSwitch("adepteTork"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            if (! Switches.HasSwitch("adepteTork"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            textLineEn.Push(" ");
            textLineEn.Push(" ");
            if (Switches.HasSwitch("adepteTork"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (! Switches.HasSwitch("adepteTork"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // With the switch, the conversation goes to the refusal text in block 24. Without
                // it, it jumps to block 2000.
                if (Switches.HasSwitch("adepteTork"))
                    this.Jump(24);
                else
                    if (! Switches.HasSwitch("adepteTork"))
                        this.Jump(2000);
                //End
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 24)
        {
            // Block 24 shows only the refusal narration and a "..." option.
            textLine.Push("* Adepte de Tork *"
            );
            textLine.Push("[Vous vous refusez a parler à ce personnage] "
            );
            choices.Push("..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "..."
                if (choixFait == 0)
                    this.End(23);
                //Bloc 23
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 25)
        {
            // Block 25 is the path without "adepteTork". Refusing jumps to block 2000, and
            // accepting continues to block 26.
            textLine.Push("Alors ?"
            );
            textLine.Push("Qu\'est-ce que t\'en dis ?"
            );
            choices.Push("Je ne touche pas aux morts"
            );
            choices.Push("C\'est d\'accord. Il s\'appelle comment ce garde ?"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Je ne touche pas aux morts"
                if (choixFait == 0)
                    this.Jump(2000);
                //End
                // "C'est d'accord. Il s'appelle comment ce garde ?"
                if (choixFait == 1)
                    this.Jump(26);
                //Bloc 26
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 26)
        {
            // Block 26 hands over the crypt key and starts the belt quest.
            textLine.Push("Cubert !"
            );
            textLine.Push("Les gardes ont leur propre aile de la crypte, dont voici la clé."
            );
            choices.Push("D\'accord"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "D'accord"
                if (choixFait == 0)
                {
                    // The key item and the quest are added only on the Enter frame with choice 0,
                    // before End. End(27) then makes the next conversation open on the belt-check
                    // router.
                    Inventaire.AjouterObjet("cleCrypteGardes");
                    this.Switches.AddQuest("ceintureCubert");
                    this.End(27);
                }
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 27)
        {
            // Block 27 is a routing block keyed on whether the inventory holds "ceintureCubert".
            // It has no key check, so it decides on the first frame.
            textLine.Push(" ");
            textLine.Push(" ");
            if (Inventaire.Possede("ceintureCubert"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            if (! Inventaire.Possede("ceintureCubert"))
                choices.Push("."
                );
            else
                choices.Push(" ");
            textLineEn.Push(" ");
            textLineEn.Push(" ");
            if (Inventaire.Possede("ceintureCubert"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (! Inventaire.Possede("ceintureCubert"))
                choicesEn.Push("."
                );
            else
                choicesEn.Push(" ");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // With the belt the conversation goes to block 29, which takes the hand-over.
                // Without it, it goes to block 28, which asks about progress.
                if (Inventaire.Possede("ceintureCubert"))
                    this.Jump(29);
                else
                    if (! Inventaire.Possede("ceintureCubert"))
                        this.Jump(28);
                //Bloc 28
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 28)
        {
            // Block 28 is for a player without the belt. Index 0 ends back at block 27, so the
            // next visit checks the inventory again. Index 1 jumps to the reminder in block 30.
            textLine.Push("Alors ?"
            );
            textLine.Push("Tu as trouvé la ceinture de Cubert ?"
            );
            choices.Push("Pas encore, j\'y travaille"
            );
            choices.Push("Je dois chercher où déjà ?"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Pas encore, j'y travaille"
                if (choixFait == 0)
                    this.End(27);
                //Bloc 27
                // "Je dois chercher où déjà ?"
                if (choixFait == 1)
                    this.Jump(30);
                //Bloc 30
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 29)
        {
            // Block 29 is reached only through router 27 when the belt is held. Handing it over
            // leads to block 31, and refusing leads to the confrontation in block 34.
            textLine.Push("Super, tu es revenu !"
            );
            textLine.Push("Alors, fais voir cette ceinture... *Il se frotte les mains*"
            );
            choices.Push("La voilà"
            );
            choices.Push("J\'ai la ceinture... Mais tu ne l\'auras pas, crapule !"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "La voilà"
                if (choixFait == 0)
                    this.Jump(31);
                //Bloc 31
                // "J'ai la ceinture... Mais tu ne l'auras pas, crapule !"
                if (choixFait == 1)
                    this.Jump(34);
                //Bloc 34
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 30)
        {
            // Block 30 repeats where to search, then ends at block 27, so the next visit re-runs
            // the belt check.
            textLine.Push("Au cimetière de Syl."
            );
            textLine.Push("Il y a une aile réservée aux gardes dans la crypte. Ce maudit Cubert doit s\'y trouver."
            );
            choices.Push("D\'accord"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "D'accord"
                if (choixFait == 0)
                    this.End(27);
                //Bloc 27 Transition
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 31)
        {
            // Block 31 is where the belt is traded. Index 0 takes the pass and goes to block 33,
            // and index 1 takes gold and goes to block 32.
            textLine.Push("*Ses yeux brillent d\'un éclat mauvais* Ah, parfait, parfait..."
            );
            textLine.Push("Tu veux toujours ce laissez-passer pour Syl ?"
            );
            choices.Push("Bien entendu !"
            );
            choices.Push("Tout compte fait je préfère de l\'argent"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Bien entendu !"
                if (choixFait == 0)
                {
                    // On the pass deal, "passSylFaux" is added before the belt is removed, on the
                    // same Enter frame.
                    Inventaire.AjouterObjet("passSylFaux");
                    Inventaire.RetirerObjet("ceintureCubert");
                    this.Jump(33);
                }
                // "Tout compte fait je préfère de l'argent"
                if (choixFait == 1)
                {
                    // On the gold deal, the belt is removed and GetGold is called with 150, the
                    // same amount the direct purchase in blocks 4, 5 and 7 charges.
                    Inventaire.RetirerObjet("ceintureCubert");
                    scriptStatsPlayer.GetGold(150);
                    this.Jump(32);
                }
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 32)
        {
            // Block 32 is the closing line after the belt was sold for gold.
            textLine.Push("Comme tu veux, voilà tes pièces."
            );
            textLine.Push("Ahhh... Cubert ! J\'espère que tu rotis en enfer !"
            );
            choices.Push("[Le laisser]"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "[Le laisser]"
                if (choixFait == 0)
                {
                    // EndOfQuest is a coroutine. Calling it only builds an iterator, so it has to
                    // go through StartCoroutine_Auto to run. End(2000) then stores block 2000 as
                    // the next starting point.
                    this.StartCoroutine_Auto(this.Switches.EndOfQuest("ceintureCubert"));
                    this.End(2000);
                }
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 33)
        {
            // Block 33 is the closing line after the pass deal. Its single option ends with block
            // 2000 stored as the next start.
            textLine.Push("Et voilà ! Heureux d\'avoir pu faire affaire."
            );
            textLine.Push("*Regardant la ceinture* Ahhh... Cubert ! J\'espère que tu rotis en enfer !"
            );
            choices.Push("[Le laisser]"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "[Le laisser]"
                if (choixFait == 0)
                    this.End(2000);
                //End
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 34)
        {
            // Block 34 follows the refusal in block 29. Its single option escalates to block 35.
            textLine.Push("Hein ?!"
            );
            textLine.Push("De quoi est-ce que tu parles ?! Donnes moi tout de suite cette ceinture !"
            );
            choices.Push("Je refuse de salir la mémoire de ce garde !"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Je refuse de salir la mémoire de ce garde !"
                if (choixFait == 0)
                    this.Jump(35);
                //Bloc 35
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 35)
        {
            // Block 35 lets the player fight (index 0) or give in and hand over the belt (index
            // 1).
            textLine.Push("Est-ce que... EST-CE QUE JE DOIS VENIR LA PRENDRE PAR LA FORCE ?!!!"
            );
            textLine.Push("POUR QUI EST-CE QUE TU TE PRENDS ?!!"
            );
            choices.Push("[Attaquer] Je n\'ai pas peur de toi, Marcus !"
            );
            choices.Push("Je... désolé... voilà la ceinture..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "[Attaquer] Je n'ai pas peur de toi, Marcus !"
                if (choixFait == 0)
                {
                    // The fight path clears npcFaction on the PNJ and disables the PNJDialogue
                    // component. End then starts Display(false) on this component, not on the
                    // disabled one, so the close coroutine is still started.
                    scriptPNJ.npcFaction = false;
                    scriptPNJDial.enabled = false;
                    this.End(2000);
                }
                // "Je... désolé... voilà la ceinture..."
                if (choixFait == 1)
                {
                    // Giving in removes the belt here. The pass itself is only given in block 36,
                    // on the next Enter press.
                    Inventaire.RetirerObjet("ceintureCubert");
                    this.Jump(36);
                }
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 36)
        {
            // Block 36 gives "passSylFaux" on its single option and ends at block 37, the
            // follow-up greeting.
            textLine.Push("Bien... Bien... J\'aime mieux ça..."
            );
            textLine.Push("Allez, prend ton laissez-passez et fiche le camp !"
            );
            choices.Push("..."
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "..."
                if (choixFait == 0)
                {
                    Inventaire.AjouterObjet("passSylFaux");
                    this.End(37);
                }
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 37)
        {
            // The player's name is concatenated into the line. If playerName is null, C#
            // concatenation treats it as an empty string.
            textLine.Push("Ah, tiens, " + playerName + "."
            );
            textLine.Push("J\'ai un peu perdu mon sang-froid tout à l\'heure. Sans rancune hein !"
            );
            choices.Push("Pas de problème"
            );
            choices.Push("[Ne pas répondre]"
            );
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // "Pas de problème"
                if (choixFait == 0)
                    this.End(37);
                //End
                // "[Ne pas répondre]"
                if (choixFait == 1)
                    this.End(37);
                //End
            }
            //EndOfCentralize
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 is the target of every Jump(2000) and End(2000). It draws fixed error
            // text instead of story lines.
            this.ClearArrays();
            // The texts are assigned by index into the arrays ClearArrays has just reset, rather
            // than pushed like the story blocks do.
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
            choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
            }
            // The key handling below matches the other blocks. The LogWarning after it sits
            // outside the key check, so it is written on every frame this block is shown.
            textLine = new UnityScript.Lang.Array();
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Either answer ends at block 0, so the next conversation restarts from the
                // opening. Index 1 first prints a hint to the console.
                if (choixFait == 0)
                    this.End(0);
                else
                    if (choixFait == 1)
                    {
                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
            }
            //EndOfCentralize
            UnityEngine.Debug.LogWarning(this.name + ".js | Un choix n\'est pas assigné");
        }
        else
        {
            // Any blocDisplayed value with no branch lands here. A stored 38, for example, shows
            // the same error panel and logs the object name followed by ".js | Le bloc de texte 38
            // n'existe pas".
            this.ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
            choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
            }
            textLine = new UnityScript.Lang.Array();
            //Centralize keyReturn
            if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // As in block 2000, both answers store block 0 through End. Only index 1 prints
                // the extra console line first.
                if (choixFait == 0)
                    this.End(0);
                else
                    if (choixFait == 1)
                    {
                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
            }
            //EndOfCentralize
            UnityEngine.Debug.LogWarning(((((this.name + ".js | Le bloc de texte ") 
            + scriptPNJDial.blocDisplayed)
             + " n\'existe pas")));
        }
    }
    
    /// <summary>
    /// Called after each validated choice, by End, and at the top of the error branches. It gives
    /// each choice array numberOfChoicesMax slots and starts both text arrays empty.
    /// </summary>
    public virtual void ClearArrays()
    {
        // A string array of numberOfChoicesMax entries is cast to a UnityScript Array, so the
        // choice arrays start with that many slots. The default of 4 gives indexes 0 to 3.
        choices = ((UnityScript.Lang.Array)new string[numberOfChoicesMax]);
        this.choicesEn = ((UnityScript.Lang.Array)new string[numberOfChoicesMax]);
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        //Clear arrays
        for (int i = 0; (i < choices.length); i++)
            choices[i] = string.Empty;
        // textLine was replaced with a new empty Array two lines above, so this loop's bound is
        // its current length.
        for (int i = 0; (i < this.textLine.length); i++)
            this.textLine[i] = string.Empty;
        //EndOfClear
    }
    
    /// <summary>
    /// This only moves the state. It doesn't close the window or save, so the conversation carries
    /// on with the new block on the next frame.
    /// </summary>
    public virtual void Jump(System.Int32 nextHop)
    {
        //Jump
        scriptPNJDial.blocDisplayed = nextHop;
    }
    
    /// <summary>
    /// The close is started as a coroutine on this component. blocDisplayed is then set to the
    /// block the next conversation opens on. Save runs last, after that number is set.
    /// </summary>
    public virtual void End(System.Int32 nextHop)
    {
        //End
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }
    
    /// <summary>
    /// Marks the PNJ as hating the player and starts AddToEnemies with the object tagged Player, as
    /// a coroutine hosted by this component.
    /// </summary>
    public virtual void AttackPlayer()
    {
        //Attack player
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(UnityEngine.GameObject.FindWithTag("Player")));
    }
    
    /// <summary>
    /// All five faction flags are cleared first so that at most one is set afterwards. A string
    /// that matches none of the five names, such as "Monster" with a capital letter, leaves every
    /// flag false.
    /// </summary>
    public virtual void ChangeFaction(System.String faction)
    {
        //Change faction
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        //Décoche tous les autres noms
        if (faction == "NPC")
            this.scriptPNJ.npcFaction = true;
        else
            if (faction == "madNPC")
                this.scriptPNJ.madNPCFaction = true;
            else
                if (faction == "evilNPC")
                    this.scriptPNJ.evilNPCFaction = true;
                else
                    if (faction == "monster")
                        this.scriptPNJ.monsterFaction = true;
                    else
                        if (faction == "passiveMonster")
                            this.scriptPNJ.passiveMonsterFaction = true;
        //Coche le nom choisi
    }
    
    /// <summary>
    /// The name is only updated when it differs. ChangeNamePosition runs before the new name is
    /// stored, so it still sees the old nameOf value.
    /// </summary>
    public virtual void ChangeName(System.String newName)
    {
        //Change name
        if (scriptPNJDial.nameOf != newName)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        // The tag is checked on the transform root, so a collider on any child of the player
        // object also matches.
        if ((col.transform.root.tag == "Player"))
        {
            // The same references as in Start are fetched again on every entry. This also re-reads
            // the language preference, so a changed setting takes effect the next time the player
            // walks in.
            this.playerName = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer"))).playerName;
            this.Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Each class number disables this component only when its matching flag is set. A value other
    /// than 0, 1 or 2 never disables it. Once disabled, Update stops, and with it the whole
    /// dialogue script.
    /// </summary>
    public virtual void VerifyClass(System.Int32 classeJoueur)
    {
        //VerifyClass
        if (classeJoueur == 0 && disableIfMage)
            this.enabled = false;
        else
            if (classeJoueur == 1 && disableIfArcher)
                this.enabled = false;
            else
                if (classeJoueur == 2 && disableIfKnight)
                    this.enabled = false;
        // The class is recorded after the checks whether or not the component was turned off.
        this.playerClass = classeJoueur;
        //EndOfVerifyClass
    }
}
