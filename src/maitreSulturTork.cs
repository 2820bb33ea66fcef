/*
 * Runs a branching, two-language conversation with one NPC as a state machine whose current state
 * is the block number stored in the shared PNJDialogue component. Update calls Dialogue every
 * frame while that component reports the dialogue as displayed. Dialogue picks the branch for
 * blocDisplayed, pushes that block's lines and choices, and hands the French or the English pair
 * to PNJDialogue. When Enter is pressed, it reads the selected index and moves on with Jump, or
 * closes with End. Player references and the language must first be gathered by Start or
 * OnTriggerEnter. Progress lives in the player's Switches: "adepteTork", set on joining, sends
 * later conversations from block 0 to block 1 instead of block 2.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Component listed under the "Scripts/- Dialogues" menu. It must share its GameObject with a
/// PNJDialogue and a PNJ component, because Start casts GetComponent results for both by name and
/// Update reads PNJDialogue from the first frame on. The helper methods after Dialogue change the
/// NPC's hostility, faction, name or enabled state outside the conversation itself.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/maitreSulturTork")]
public class maitreSulturTork : MonoBehaviour {
    /// <summary>
    /// The player's switch set. It is read for "adepteTork" and "pasSurLaTete" and written when the
    /// player answers at block 19 or joins at block 23. It stays null until Start or OnTriggerEnter
    /// assigns it, so Dialogue relies on one of those two having run before the window is
    /// displayed.
    /// </summary>
    private Switches Switches;
    
    /// <summary>
    /// PNJDialogue on this same GameObject. Its blocDisplayed field is the only state that selects
    /// a branch in Dialogue. Its displayed flag gates Update. It draws the lines and choices handed
    /// to Text and Choice, and ValidateChoice returns the highlighted option's index.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    
    /// <summary>
    /// PNJ on this same GameObject. Only AttackPlayer, ChangeFaction and ChangeName change it; the
    /// conversation blocks do not touch it.
    /// </summary>
    private PNJ scriptPNJ;
    
    /// <summary>
    /// The player's StatsPlayer component, assigned together with Switches in Start or
    /// OnTriggerEnter.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    
    /// <summary>
    /// The player's Inventory component, assigned together with the other player references.
    /// </summary>
    private Inventory Inventaire;
    
    /// <summary>
    /// French text lines for the block being shown. A block pushes two entries each frame and, when
    /// French is the shown language, replaces this field with a new empty Array right after handing
    /// it to PNJDialogue. Because Push appends, that replacement keeps one frame's lines from
    /// piling onto the next frame's.
    /// </summary>
    private Array textLine = new Array();
    
    /// <summary>
    /// English counterpart of textLine. Blocks push into it in step with the French lines, and it
    /// is replaced after display when English is the shown language.
    /// </summary>
    private Array textLineEn = new Array();
    
    /// <summary>
    /// Index of the option picked in the frame where Enter went down. 0 is the first choice the
    /// block pushed, 1 the second, and so on, so reordering the Push calls in a block changes where
    /// each option leads.
    /// </summary>
    private int choixFait;
    
    /// <summary>
    /// Length ClearArrays gives the two choice arrays. The default of 4 is above the three options
    /// that the largest block here offers. It is public, so the Inspector value overrides it.
    /// </summary>
    public int numberOfChoicesMax = 4;
    
    /// <summary>
    /// French choice labels for the block being shown, in the order choixFait indexes them.
    /// </summary>
    private Array choices = new Array();
    
    /// <summary>
    /// English choice labels, matched to choices by position.
    /// </summary>
    private Array choicesEn = new Array();
    
    /// <summary>
    /// Value of the PlayerPrefs key "Language", with 0 when the key is missing. Only 1 makes the
    /// blocks show the French arrays; 0 or any other value shows the English arrays.
    /// </summary>
    private int language;
    
    /// <summary>
    /// Player name read from StatsPlayer's "playerName" property. Block 1 inserts it into its
    /// greeting.
    /// </summary>
    private string playerName;
    
    /// <summary>
    /// When true, VerifyClass disables this component for class value 0.
    /// </summary>
    public bool disableIfMage;
    
    /// <summary>
    /// When true, VerifyClass disables this component for class value 1.
    /// </summary>
    public bool disableIfArcher;
    
    /// <summary>
    /// When true, VerifyClass disables this component for class value 2.
    /// </summary>
    public bool disableIfKnight;
    
    /// <summary>
    /// Last class value passed to VerifyClass. It is stored even when that same call disables the
    /// component.
    /// </summary>
    private int playerClass;
    
    /// <summary>
    /// Caches the two dialogue components from this GameObject by type name. Player references are
    /// fetched here only when PNJDialogue is set to display right away, because in that case
    /// Dialogue can run before the player ever enters the trigger. Otherwise OnTriggerEnter fills
    /// the same fields later.
    /// </summary>
    public virtual void Start() {
        this.scriptPNJDial = ((PNJDialogue)(this.GetComponent("PNJDialogue")));
        this.scriptPNJ = ((PNJ)(this.GetComponent("PNJ")));
        if (this.scriptPNJDial.displayRightAway) {
            // FindWithTag returns null when no active object carries the "Player" tag. The
            // GetComponent calls that follow would then throw, so this path requires the player to
            // exist when the NPC starts.
            GameObject findWithTag = GameObject.FindWithTag("Player");
            // The name is fetched through a late-bound property lookup on the StatsPlayer
            // component and converted to a string. StatsPlayer must therefore expose a member
            // called playerName for this line to succeed.
            this.playerName = System.Convert.ToString(UnityRuntimeServices.GetProperty(findWithTag.GetComponent("StatsPlayer"), "playerName"));
            this.Switches = ((Switches)(findWithTag.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(findWithTag.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(findWithTag.GetComponent("StatsPlayer")));
            // The language is read once here and then refreshed on mouse clicks and trigger
            // entries. A settings change made in between is not seen until one of those events
            // happens.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Runs Dialogue once per frame for as long as PNJDialogue's displayed flag is true. Each block
    /// therefore rebuilds and resends its content every frame and reacts to Enter only in the
    /// single frame where the key goes down.
    /// </summary>
    public virtual void Update() {
        if ((this.scriptPNJDial.displayed == true)) {
            this.Dialogue();
        }
    }
    
    /// <summary>
    /// Chooses a block by comparing blocDisplayed against each number in a nested else-if chain.
    /// Every block except 0 follows the same order: push French lines and choices, push English
    /// lines, show one language, replace the shown arrays, then on Enter read the index, call
    /// ClearArrays and finish with Jump or End. A new blocDisplayed takes effect on the next frame.
    /// Numbers with no block fall through to the error display at the end.
    /// </summary>
    public virtual void Dialogue() {
        // Block 0 is a router that does not wait for Enter. In one frame it shows placeholders,
        // reads a choice, clears the arrays and jumps according to whether "adepteTork" is set.
        // Conversations closed with End(0) return here, so this test is repeated at the start of
        // each of those conversations.
        if ((this.scriptPNJDial.blocDisplayed == 0)) {
            // Both text lines are single spaces, so the frame in which this block is on screen
            // shows only blank content.
            this.textLine.Push(" ");
            this.textLine.Push(" ");
            // Both branches of this test push the same one-space entry, and so do the next test
            // and the English pushes. The choice arrays therefore hold two entries whatever the
            // switch state.
            if (this.Switches.HasSwitch("adepteTork")) {
                this.choices.Push(" ");
            }
            else {
                this.choices.Push(" ");
            }
            if ((this.Switches.HasSwitch("adepteTork") == false)) {
                this.choices.Push(" ");
            }
            else {
                this.choices.Push(" ");
            }
            this.textLineEn.Push(" ");
            this.textLineEn.Push(" ");
            if (this.Switches.HasSwitch("adepteTork")) {
                this.choicesEn.Push(" ");
            }
            else {
                this.choicesEn.Push(" ");
            }
            if ((this.Switches.HasSwitch("adepteTork") == false)) {
                this.choicesEn.Push(" ");
            }
            else {
                this.choicesEn.Push(" ");
            }
            // Only language 1 shows the French arrays. After PNJDialogue receives them, the shown
            // pair is swapped for new empty Arrays so the next frame's pushes start from nothing.
            // Every block after this one repeats the same pattern.
            if ((this.language == 1)) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new Array();
                this.choices = new Array();
            }
            else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            // The index is read without any key test because this block hands over at once. The
            // routing below depends on the switch, not on this value.
            this.choixFait = this.scriptPNJDial.ValidateChoice();
            // Clearing before the jump leaves freshly sized arrays for the block that runs on the
            // next frame.
            this.ClearArrays();
            // Example: a player who confirmed at block 23 carries "adepteTork" and jumps to block
            // 1, the member greeting. A player without it jumps to block 2, the join offer.
            if (this.Switches.HasSwitch("adepteTork")) {
                this.Jump(1);
            }
            else {
                if ((this.Switches.HasSwitch("adepteTork") == false)) {
                    this.Jump(2);
                }
            }
        }
        else {
            // Block 1 greets a player who has already joined. Choice 0 closes with End(1), so the
            // next conversation opens directly on this greeting without passing through block 0.
            // Choice 1 goes to block 27.
            if ((this.scriptPNJDial.blocDisplayed == 1)) {
                // The greeting is built by joining "Ah, c'est vous ", playerName and "." with the
                // runtime's string addition. An empty name leaves just a space before the full
                // stop.
                this.textLine.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Ah, c\'est vous ", this.playerName), "."));
                this.textLine.Push("Qu\'est-ce que je peux faire pour vous ?");
                this.choices.Push("Rien, je passais c\'est tout");
                this.choices.Push("Vous auriez du boulot pour moi ?");
                this.textLineEn.Push("");
                this.textLineEn.Push("");
                if ((this.language == 1)) {
                    this.scriptPNJDial.Text(this.textLine);
                    this.scriptPNJDial.Choice(this.choices);
                    this.textLine = new Array();
                    this.choices = new Array();
                }
                else {
                    this.scriptPNJDial.Text(this.textLineEn);
                    this.scriptPNJDial.Choice(this.choicesEn);
                    this.textLineEn = new Array();
                    this.choicesEn = new Array();
                }
                // GetKeyDown is true only in the frame the key goes down, so holding Enter does
                // not pick repeatedly. The keypad test goes through a runtime equality helper
                // against true, which has the same effect as testing the boolean directly.
                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                    // The returned index follows the push order above: 0 for "Rien, je passais
                    // c'est tout", 1 for "Vous auriez du boulot pour moi ?".
                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                    // ClearArrays runs after ValidateChoice but before the branch tests, so
                    // PNJDialogue has read the current choices before they are rebuilt.
                    this.ClearArrays();
                    if ((this.choixFait == 0)) {
                        this.End(1);
                    }
                    if ((this.choixFait == 1)) {
                        this.Jump(27);
                    }
                }
            }
            else {
                // Block 2 is the join offer for non-members, reached from block 0. Choice 0 goes
                // to the information menu at block 4, choice 1 straight to the signing at block
                // 13, and choice 2 to the refusal at block 3.
                if ((this.scriptPNJDial.blocDisplayed == 2)) {
                    this.textLine.Push("Oui ?");
                    this.textLine.Push("Vous souhaitez rejoindre notre temple ?");
                    this.choices.Push("J\'aimerais plus d\'informations d\'abord");
                    this.choices.Push("Oui");
                    this.choices.Push("Non");
                    this.textLineEn.Push("");
                    this.textLineEn.Push("");
                    // English choice labels are pushed in the same order as the French ones, so a
                    // given index leads to the same block in either language.
                    this.choicesEn.Push("I\'d like more information first");
                    this.choicesEn.Push("Yes");
                    this.choicesEn.Push("No");
                    if ((this.language == 1)) {
                        this.scriptPNJDial.Text(this.textLine);
                        this.scriptPNJDial.Choice(this.choices);
                        this.textLine = new Array();
                        this.choices = new Array();
                    }
                    else {
                        this.scriptPNJDial.Text(this.textLineEn);
                        this.scriptPNJDial.Choice(this.choicesEn);
                        this.textLineEn = new Array();
                        this.choicesEn = new Array();
                    }
                    // Example: picking "Oui", index 1, jumps to block 13 and skips the information
                    // blocks 4 to 12 entirely.
                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                        this.ClearArrays();
                        if ((this.choixFait == 0)) {
                            this.Jump(4);
                        }
                        if ((this.choixFait == 1)) {
                            this.Jump(13);
                        }
                        // "Non" has index 2 only because three options are pushed. If one were
                        // removed, this branch could no longer be selected.
                        if ((this.choixFait == 2)) {
                            this.Jump(3);
                        }
                    }
                }
                else {
                    // Block 3 is the refusal reply, reached from blocks 2, 12, 15 and 19. Its
                    // single choice closes with End(0). With "adepteTork" still unset, the next
                    // conversation goes through block 0 back to the offer at block 2.
                    if ((this.scriptPNJDial.blocDisplayed == 3)) {
                        this.textLine.Push("Oh, d\'accord...");
                        this.textLine.Push("Si vous changez d\'avis un jour, n\'hésitez pas a revenir.");
                        this.choices.Push("D\'accord");
                        this.textLineEn.Push("");
                        this.textLineEn.Push("");
                        if ((this.language == 1)) {
                            this.scriptPNJDial.Text(this.textLine);
                            this.scriptPNJDial.Choice(this.choices);
                            this.textLine = new Array();
                            this.choices = new Array();
                        }
                        else {
                            this.scriptPNJDial.Text(this.textLineEn);
                            this.scriptPNJDial.Choice(this.choicesEn);
                            this.textLineEn = new Array();
                            this.choicesEn = new Array();
                        }
                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                            this.ClearArrays();
                            if ((this.choixFait == 0)) {
                                this.End(0);
                            }
                        }
                    }
                    else {
                        // Block 4 is the information menu and the hub for blocks 5 to 11. Choice 0
                        // goes to block 5 (Tork), choice 1 to block 10 (the temple) and choice 2
                        // to block 12 (the renewed offer). Blocks 5, 7, 9 and 11 each offer a way
                        // back here.
                        if ((this.scriptPNJDial.blocDisplayed == 4)) {
                            this.textLine.Push("Dites moi tout.");
                            this.textLine.Push("Qu\'est-ce que vous voulez savoir ?");
                            this.choices.Push("Parlez-moi de Tork");
                            this.choices.Push("Parlez-moi de ce temple");
                            this.choices.Push("Merci, j\'en sais suffisament.");
                            this.textLineEn.Push("");
                            this.textLineEn.Push("");
                            if ((this.language == 1)) {
                                this.scriptPNJDial.Text(this.textLine);
                                this.scriptPNJDial.Choice(this.choices);
                                this.textLine = new Array();
                                this.choices = new Array();
                            }
                            else {
                                this.scriptPNJDial.Text(this.textLineEn);
                                this.scriptPNJDial.Choice(this.choicesEn);
                                this.textLineEn = new Array();
                                this.choicesEn = new Array();
                            }
                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                                if ((this.choixFait == 0)) {
                                    this.Jump(5);
                                }
                                if ((this.choixFait == 1)) {
                                    this.Jump(10);
                                }
                                if ((this.choixFait == 2)) {
                                    this.Jump(12);
                                }
                            }
                        }
                        else {
                            // Block 5 describes Tork. Choice 0 returns to the menu at block 4,
                            // choice 1 goes to block 6 (the bananas) and choice 2 to block 8 (the
                            // god's intent).
                            if ((this.scriptPNJDial.blocDisplayed == 5)) {
                                this.textLine.Push("Il n\'y a pas grand chose a en dire.");
                                this.textLine.Push("C\'est le Dieu du Mal et des Bananes.");
                                this.choices.Push("D\'accord, autre question");
                                this.choices.Push("C\'est quoi cette histoire de bananes ?");
                                this.choices.Push("Ce n\'est pas un dieu bienveillant ?");
                                this.textLineEn.Push("");
                                this.textLineEn.Push("");
                                if ((this.language == 1)) {
                                    this.scriptPNJDial.Text(this.textLine);
                                    this.scriptPNJDial.Choice(this.choices);
                                    this.textLine = new Array();
                                    this.choices = new Array();
                                }
                                else {
                                    this.scriptPNJDial.Text(this.textLineEn);
                                    this.scriptPNJDial.Choice(this.choicesEn);
                                    this.textLineEn = new Array();
                                    this.choicesEn = new Array();
                                }
                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                    this.ClearArrays();
                                    if ((this.choixFait == 0)) {
                                        this.Jump(4);
                                    }
                                    if ((this.choixFait == 1)) {
                                        this.Jump(6);
                                    }
                                    if ((this.choixFait == 2)) {
                                        this.Jump(8);
                                    }
                                }
                            }
                            else {
                                // Block 6 has one option, which leads to block 7. Together, blocks
                                // 6 and 7 continue the banana explanation across two screens.
                                if ((this.scriptPNJDial.blocDisplayed == 6)) {
                                    this.textLine.Push("Je ne sais pas trop. Quand le Temple a été érigé et que les prières vers Tork ont commencé,");
                                    this.textLine.Push("les premiers adeptes ont commencé a retrouver des bananes un peu partout...");
                                    this.choices.Push("...");
                                    this.textLineEn.Push("");
                                    this.textLineEn.Push("");
                                    if ((this.language == 1)) {
                                        this.scriptPNJDial.Text(this.textLine);
                                        this.scriptPNJDial.Choice(this.choices);
                                        this.textLine = new Array();
                                        this.choices = new Array();
                                    }
                                    else {
                                        this.scriptPNJDial.Text(this.textLineEn);
                                        this.scriptPNJDial.Choice(this.choicesEn);
                                        this.textLineEn = new Array();
                                        this.choicesEn = new Array();
                                    }
                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                        this.ClearArrays();
                                        if ((this.choixFait == 0)) {
                                            this.Jump(7);
                                        }
                                    }
                                }
                                else {
                                    // Block 7: choice 0 returns to block 4 and choice 1 goes to
                                    // block 8. With block 8 leading to 9 and block 9 able to
                                    // return to 6, the player can cycle through blocks 6, 7, 8 and
                                    // 9 until choosing the menu.
                                    if ((this.scriptPNJDial.blocDisplayed == 7)) {
                                        this.textLine.Push("On raconte qu\'à chaque fois qu\'on en mange une, le lien qui relie Tork et le Myrmidion se renforce.");
                                        this.textLine.Push("Si on en mange assez, Tork reviendra d\'Obscuria et foulera à nouveau cette terre.");
                                        this.choices.Push("D\'accord");
                                        this.choices.Push("Et si j\'ai bien compris il ne nous veux pas que du bien, c\'est ça ?");
                                        this.textLineEn.Push("");
                                        this.textLineEn.Push("");
                                        if ((this.language == 1)) {
                                            this.scriptPNJDial.Text(this.textLine);
                                            this.scriptPNJDial.Choice(this.choices);
                                            this.textLine = new Array();
                                            this.choices = new Array();
                                        }
                                        else {
                                            this.scriptPNJDial.Text(this.textLineEn);
                                            this.scriptPNJDial.Choice(this.choicesEn);
                                            this.textLineEn = new Array();
                                            this.choicesEn = new Array();
                                        }
                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                            this.ClearArrays();
                                            if ((this.choixFait == 0)) {
                                                this.Jump(4);
                                            }
                                            if ((this.choixFait == 1)) {
                                                this.Jump(8);
                                            }
                                        }
                                    }
                                    else {
                                        // Block 8 has one option and leads only to block 9. It is
                                        // reached from block 5 choice 2 and from block 7 choice 1.
                                        if ((this.scriptPNJDial.blocDisplayed == 8)) {
                                            this.textLine.Push("C\'est même plutot le contraire.");
                                            this.textLine.Push("Tork est né, il y a bien longtemps, de la volonté de certains hommes d\'en finir avec ce monde.");
                                            this.choices.Push("Vous cherchez donc a l\'invoquer pour qu\'il détruise le Myrmidion ?");
                                            this.textLineEn.Push("");
                                            this.textLineEn.Push("");
                                            if ((this.language == 1)) {
                                                this.scriptPNJDial.Text(this.textLine);
                                                this.scriptPNJDial.Choice(this.choices);
                                                this.textLine = new Array();
                                                this.choices = new Array();
                                            }
                                            else {
                                                this.scriptPNJDial.Text(this.textLineEn);
                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                this.textLineEn = new Array();
                                                this.choicesEn = new Array();
                                            }
                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                this.ClearArrays();
                                                if ((this.choixFait == 0)) {
                                                    this.Jump(9);
                                                }
                                            }
                                        }
                                        else {
                                            // Block 9: choice 0 returns to the menu at block 4,
                                            // and choice 1 goes back to the banana story at block
                                            // 6.
                                            if ((this.scriptPNJDial.blocDisplayed == 9)) {
                                                this.textLine.Push("Exactement !");
                                                this.textLine.Push("On mangera plein de bananes pour fêter ça !");
                                                this.choices.Push("J\'ai encore des questions");
                                                this.choices.Push("C\'est quoi cette histoire de bananes ?");
                                                this.textLineEn.Push("");
                                                this.textLineEn.Push("");
                                                if ((this.language == 1)) {
                                                    this.scriptPNJDial.Text(this.textLine);
                                                    this.scriptPNJDial.Choice(this.choices);
                                                    this.textLine = new Array();
                                                    this.choices = new Array();
                                                }
                                                else {
                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                    this.textLineEn = new Array();
                                                    this.choicesEn = new Array();
                                                }
                                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                    this.ClearArrays();
                                                    if ((this.choixFait == 0)) {
                                                        this.Jump(4);
                                                    }
                                                    if ((this.choixFait == 1)) {
                                                        this.Jump(6);
                                                    }
                                                }
                                            }
                                            else {
                                                // Block 10 starts the temple explanation. Its one
                                                // option moves on to block 11.
                                                if ((this.scriptPNJDial.blocDisplayed == 10)) {
                                                    this.textLine.Push("Ce temple a été érigé il n\'y a pas si longtemps, quelques siècles seulement.");
                                                    this.textLine.Push("Notre but et de réunifier tous les adeptes de Tork sous une même bannière.");
                                                    this.choices.Push("...");
                                                    this.textLineEn.Push("");
                                                    this.textLineEn.Push("");
                                                    if ((this.language == 1)) {
                                                        this.scriptPNJDial.Text(this.textLine);
                                                        this.scriptPNJDial.Choice(this.choices);
                                                        this.textLine = new Array();
                                                        this.choices = new Array();
                                                    }
                                                    else {
                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                        this.textLineEn = new Array();
                                                        this.choicesEn = new Array();
                                                    }
                                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                        this.ClearArrays();
                                                        if ((this.choixFait == 0)) {
                                                            this.Jump(11);
                                                        }
                                                    }
                                                }
                                                else {
                                                    // Block 11 ends the temple explanation. Its one
                                                    // option returns to the menu at block 4.
                                                    if ((this.scriptPNJDial.blocDisplayed == 11)) {
                                                        this.textLine.Push("Il n\'y a que comme ça qu\'on arrivera a invoquer Tork.");
                                                        this.textLine.Push("Tout le monde est naturelement le bienvenu.");
                                                        this.choices.Push("D\'accord");
                                                        this.textLineEn.Push("");
                                                        this.textLineEn.Push("");
                                                        if ((this.language == 1)) {
                                                            this.scriptPNJDial.Text(this.textLine);
                                                            this.scriptPNJDial.Choice(this.choices);
                                                            this.textLine = new Array();
                                                            this.choices = new Array();
                                                        }
                                                        else {
                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                            this.textLineEn = new Array();
                                                            this.choicesEn = new Array();
                                                        }
                                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                            this.ClearArrays();
                                                            if ((this.choixFait == 0)) {
                                                                this.Jump(4);
                                                            }
                                                        }
                                                    }
                                                    else {
                                                        // Block 12 repeats the offer after the menu. Choice
                                                        // 0 goes to block 13, the same target as "Oui" in
                                                        // block 2; choice 1 goes to the refusal at block 3.
                                                        if ((this.scriptPNJDial.blocDisplayed == 12)) {
                                                            this.textLine.Push("Parfait !");
                                                            this.textLine.Push("Alors, vous voulez nous rejoindre ?");
                                                            this.choices.Push("Oui ! La fin du monde, les bananes... Ca a l\'air super !");
                                                            this.choices.Push("Non, j\'aime assez bien cette planète...");
                                                            this.textLineEn.Push("");
                                                            this.textLineEn.Push("");
                                                            if ((this.language == 1)) {
                                                                this.scriptPNJDial.Text(this.textLine);
                                                                this.scriptPNJDial.Choice(this.choices);
                                                                this.textLine = new Array();
                                                                this.choices = new Array();
                                                            }
                                                            else {
                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                this.textLineEn = new Array();
                                                                this.choicesEn = new Array();
                                                            }
                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                this.ClearArrays();
                                                                if ((this.choixFait == 0)) {
                                                                    this.Jump(13);
                                                                }
                                                                if ((this.choixFait == 1)) {
                                                                    this.Jump(3);
                                                                }
                                                            }
                                                        }
                                                        else {
                                                            // Block 13 starts the signing. Choice 0, "[Signer]",
                                                            // goes straight to block 16. Choice 1 asks what is
                                                            // being signed and goes to block 14.
                                                            if ((this.scriptPNJDial.blocDisplayed == 13)) {
                                                                this.textLine.Push("Parfait !");
                                                                this.textLine.Push("Je vais vous demander de signer ici, là, ici, là, là et encore ici.");
                                                                this.choices.Push("[Signer]");
                                                                this.choices.Push("Qu\'est-ce que j\'accepte là, exactement ?");
                                                                this.textLineEn.Push("");
                                                                this.textLineEn.Push("");
                                                                if ((this.language == 1)) {
                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                    this.textLine = new Array();
                                                                    this.choices = new Array();
                                                                }
                                                                else {
                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                    this.textLineEn = new Array();
                                                                    this.choicesEn = new Array();
                                                                }
                                                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                    this.ClearArrays();
                                                                    if ((this.choixFait == 0)) {
                                                                        this.Jump(16);
                                                                    }
                                                                    if ((this.choixFait == 1)) {
                                                                        this.Jump(14);
                                                                    }
                                                                }
                                                            }
                                                            else {
                                                                // Block 14 explains the terms. Choice 0 signs and
                                                                // goes to block 16; choice 1 objects and goes to
                                                                // block 15.
                                                                if ((this.scriptPNJDial.blocDisplayed == 14)) {
                                                                    this.textLine.Push("Oh, la routine. Vous léguez tous vos bien au Temple lors de votre mort.");
                                                                    this.textLine.Push("Et vous acceptez le fait qu\'on décline toute responsabilité en cas de fin du monde.");
                                                                    this.choices.Push("D\'accord. [Signer]");
                                                                    this.choices.Push("Mais ? C\'est pas ce qu\'on cherche, la fin du monde ?");
                                                                    this.textLineEn.Push("");
                                                                    this.textLineEn.Push("");
                                                                    if ((this.language == 1)) {
                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                        this.textLine = new Array();
                                                                        this.choices = new Array();
                                                                    }
                                                                    else {
                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                        this.textLineEn = new Array();
                                                                        this.choicesEn = new Array();
                                                                    }
                                                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                        this.ClearArrays();
                                                                        if ((this.choixFait == 0)) {
                                                                            this.Jump(16);
                                                                        }
                                                                        if ((this.choixFait == 1)) {
                                                                            this.Jump(15);
                                                                        }
                                                                    }
                                                                }
                                                                else {
                                                                    // Block 15: choice 0 signs and goes to block 16;
                                                                    // choice 1 refuses and goes to block 3. Blocks 13,
                                                                    // 14 and 15 all offer signing, and each leads to the
                                                                    // same block 16.
                                                                    if ((this.scriptPNJDial.blocDisplayed == 15)) {
                                                                        this.textLine.Push("Oui mais bon, vous savez ces papiers, c\'est surtout pour les officiels.");
                                                                        this.textLine.Push("C\'est déja difficile d\'obtenir du crédit pour financer une religion, alors si on leur parle de fin du monde en plus...");
                                                                        this.choices.Push("D\'accord. [Signer]");
                                                                        this.choices.Push("Je refuse de signer ça !");
                                                                        this.textLineEn.Push("");
                                                                        this.textLineEn.Push("");
                                                                        if ((this.language == 1)) {
                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                            this.textLine = new Array();
                                                                            this.choices = new Array();
                                                                        }
                                                                        else {
                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                            this.textLineEn = new Array();
                                                                            this.choicesEn = new Array();
                                                                        }
                                                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                            this.ClearArrays();
                                                                            if ((this.choixFait == 0)) {
                                                                                this.Jump(16);
                                                                            }
                                                                            if ((this.choixFait == 1)) {
                                                                                this.Jump(3);
                                                                            }
                                                                        }
                                                                    }
                                                                    else {
                                                                        // Block 16 has one option and leads to block 17. It
                                                                        // is the common point after signing from any of
                                                                        // blocks 13 to 15.
                                                                        if ((this.scriptPNJDial.blocDisplayed == 16)) {
                                                                            this.textLine.Push("Bien ! Parfait même !");
                                                                            this.textLine.Push("Il ne reste plus qu\'un petit détail à régler...");
                                                                            this.choices.Push("...");
                                                                            this.textLineEn.Push("");
                                                                            this.textLineEn.Push("");
                                                                            if ((this.language == 1)) {
                                                                                this.scriptPNJDial.Text(this.textLine);
                                                                                this.scriptPNJDial.Choice(this.choices);
                                                                                this.textLine = new Array();
                                                                                this.choices = new Array();
                                                                            }
                                                                            else {
                                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                                this.textLineEn = new Array();
                                                                                this.choicesEn = new Array();
                                                                            }
                                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                this.ClearArrays();
                                                                                if ((this.choixFait == 0)) {
                                                                                    this.Jump(17);
                                                                                }
                                                                            }
                                                                        }
                                                                        else {
                                                                            // Block 17 presents the device, and its one option
                                                                            // leads to block 18. Besides the empty first entry,
                                                                            // this block sets the second English line.
                                                                            if ((this.scriptPNJDial.blocDisplayed == 17)) {
                                                                                this.textLine.Push("* Il sort de sous son bureau une énorme machine pleine d\'aiguilles *");
                                                                                this.textLine.Push("Ceci est un Explorateur de Foi 3000 !");
                                                                                this.choices.Push("Heu...");
                                                                                this.textLineEn.Push("");
                                                                                this.textLineEn.Push("Behold the Faith Seeker 3000 !");
                                                                                if ((this.language == 1)) {
                                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                                    this.textLine = new Array();
                                                                                    this.choices = new Array();
                                                                                }
                                                                                else {
                                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                                    this.textLineEn = new Array();
                                                                                    this.choicesEn = new Array();
                                                                                }
                                                                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                    this.ClearArrays();
                                                                                    if ((this.choixFait == 0)) {
                                                                                        this.Jump(18);
                                                                                    }
                                                                                }
                                                                            }
                                                                            else {
                                                                                // Block 18: choice 0 goes to block 19, and choice 1
                                                                                // goes straight to block 20 without setting
                                                                                // "pasSurLaTete".
                                                                                if ((this.scriptPNJDial.blocDisplayed == 18)) {
                                                                                    this.textLine.Push("Ca va permettre de vérifier votre foi envers Tork et le Temple.");
                                                                                    this.textLine.Push("Prêt ?");
                                                                                    this.choices.Push("Houla la la la, non ! Je ne mettrai pas ça sur ma tête !");
                                                                                    this.choices.Push("Heu... Je crois... oui...");
                                                                                    this.textLineEn.Push("");
                                                                                    this.textLineEn.Push("");
                                                                                    if ((this.language == 1)) {
                                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                                        this.textLine = new Array();
                                                                                        this.choices = new Array();
                                                                                    }
                                                                                    else {
                                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                                        this.textLineEn = new Array();
                                                                                        this.choicesEn = new Array();
                                                                                    }
                                                                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                        this.ClearArrays();
                                                                                        if ((this.choixFait == 0)) {
                                                                                            this.Jump(19);
                                                                                        }
                                                                                        if ((this.choixFait == 1)) {
                                                                                            this.Jump(20);
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    // Block 19: both options add "pasSurLaTete" before
                                                                                    // jumping. Choice 0 goes to the refusal at block 3,
                                                                                    // and choice 1 goes on to block 20. AddSwitch runs
                                                                                    // each time an option is picked here; how a repeated
                                                                                    // name is stored is up to Switches.
                                                                                    if ((this.scriptPNJDial.blocDisplayed == 19)) {
                                                                                        this.textLine.Push("Hein ?! Mais pas du tout, ça ne se met pas sur la tête...");
                                                                                        this.textLine.Push("Je ne suis pas sûr que vous aller aimer la suite en fait...");
                                                                                        this.choices.Push("Ok, laissez tombez ! Je vais me trouver une autre religion !");
                                                                                        this.choices.Push("Bon, bon... d\'accord, s\'il le faut vraiment");
                                                                                        this.textLineEn.Push("");
                                                                                        this.textLineEn.Push("");
                                                                                        if ((this.language == 1)) {
                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                            this.textLine = new Array();
                                                                                            this.choices = new Array();
                                                                                        }
                                                                                        else {
                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                            this.textLineEn = new Array();
                                                                                            this.choicesEn = new Array();
                                                                                        }
                                                                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                            this.ClearArrays();
                                                                                            if ((this.choixFait == 0)) {
                                                                                                // The switch is added before the jump because block
                                                                                                // 20 reads it in the very next frame to decide its
                                                                                                // second option. It also stays in the player's
                                                                                                // Switches after a refusal.
                                                                                                this.Switches.AddSwitch("pasSurLaTete");
                                                                                                this.Jump(3);
                                                                                            }
                                                                                            if ((this.choixFait == 1)) {
                                                                                                this.Switches.AddSwitch("pasSurLaTete");
                                                                                                this.Jump(20);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        // Block 20's second option depends on
                                                                                        // "pasSurLaTete". Example: reached from block 18
                                                                                        // without the switch, the second option asks about
                                                                                        // the head and choosing it goes to block 19. After
                                                                                        // block 19 the switch is set, the second entry is a
                                                                                        // single space, and index 1 jumps back to block 20,
                                                                                        // leaving the screen unchanged. Choice 0 goes on to
                                                                                        // block 21.
                                                                                        if ((this.scriptPNJDial.blocDisplayed == 20)) {
                                                                                            this.textLine.Push("Bien, baissez votre pantalon.");
                                                                                            this.textLine.Push("C\'est parti !");
                                                                                            this.choices.Push("[Baisser votre pantalon]");
                                                                                            // In both cases exactly one second entry is pushed,
                                                                                            // so the option count stays at two whatever the
                                                                                            // switch state.
                                                                                            if ((this.Switches.HasSwitch("pasSurLaTete") == false)) {
                                                                                                this.choices.Push("Je croyais que ça se mettrais sur la tête ?");
                                                                                            }
                                                                                            else {
                                                                                                this.choices.Push(" ");
                                                                                            }
                                                                                            this.textLineEn.Push("");
                                                                                            this.textLineEn.Push("");
                                                                                            if ((this.language == 1)) {
                                                                                                this.scriptPNJDial.Text(this.textLine);
                                                                                                this.scriptPNJDial.Choice(this.choices);
                                                                                                this.textLine = new Array();
                                                                                                this.choices = new Array();
                                                                                            }
                                                                                            else {
                                                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                this.textLineEn = new Array();
                                                                                                this.choicesEn = new Array();
                                                                                            }
                                                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                this.ClearArrays();
                                                                                                if ((this.choixFait == 0)) {
                                                                                                    this.Jump(21);
                                                                                                }
                                                                                                // Both conditions read the same switch state in the
                                                                                                // same frame, so exactly one of them applies when
                                                                                                // choixFait is 1. Index 0 was already handled above.
                                                                                                if (((this.choixFait == 1) 
                                                                                                            && (this.Switches.HasSwitch("pasSurLaTete") == false))) {
                                                                                                    this.Jump(19);
                                                                                                }
                                                                                                else {
                                                                                                    if (((this.choixFait == 1) 
                                                                                                                && this.Switches.HasSwitch("pasSurLaTete"))) {
                                                                                                        this.Jump(20);
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            // Block 21 asks for a truthful answer. Choice 0,
                                                                                            // "[Vérité] Oui", goes to the joining at block 23;
                                                                                            // choice 1, "[Vérité] Non", goes to the rejection at
                                                                                            // block 22. Only the picked index decides; nothing
                                                                                            // else about the player is checked.
                                                                                            if ((this.scriptPNJDial.blocDisplayed == 21)) {
                                                                                                this.textLine.Push("Croyez-vous vraiment en Tork, en la toute puissance des Bananes et en la mission de ce Temple ?");
                                                                                                this.textLine.Push("Êtes-vous prêt a rejoindre le Temple de Tork ?");
                                                                                                this.choices.Push("[Vérité] Oui");
                                                                                                this.choices.Push("[Vérité] Non");
                                                                                                this.textLineEn.Push("");
                                                                                                this.textLineEn.Push("");
                                                                                                if ((this.language == 1)) {
                                                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                                                    this.textLine = new Array();
                                                                                                    this.choices = new Array();
                                                                                                }
                                                                                                else {
                                                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                    this.textLineEn = new Array();
                                                                                                    this.choicesEn = new Array();
                                                                                                }
                                                                                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                    this.ClearArrays();
                                                                                                    if ((this.choixFait == 0)) {
                                                                                                        this.Jump(23);
                                                                                                    }
                                                                                                    if ((this.choixFait == 1)) {
                                                                                                        this.Jump(22);
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                // Block 22 is the rejection after the test. It
                                                                                                // closes with End(0) and sets no switch, so the next
                                                                                                // conversation passes block 0 and offers membership
                                                                                                // again at block 2.
                                                                                                if ((this.scriptPNJDial.blocDisplayed == 22)) {
                                                                                                    this.textLine.Push("Oh... Hé bien l\'Explorateur de Foi 3000 a encore fait ses preuves.");
                                                                                                    this.textLine.Push("Revenez, si un jour vous trouvez la foi.");
                                                                                                    this.choices.Push("D\'accord...");
                                                                                                    this.textLineEn.Push("");
                                                                                                    this.textLineEn.Push("");
                                                                                                    if ((this.language == 1)) {
                                                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                                                        this.textLine = new Array();
                                                                                                        this.choices = new Array();
                                                                                                    }
                                                                                                    else {
                                                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                        this.textLineEn = new Array();
                                                                                                        this.choicesEn = new Array();
                                                                                                    }
                                                                                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                        this.ClearArrays();
                                                                                                        if ((this.choixFait == 0)) {
                                                                                                            this.End(0);
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                else {
                                                                                                    // Block 23 is the joining. Confirming its one option
                                                                                                    // adds "adepteTork" and then moves on to block 24.
                                                                                                    if ((this.scriptPNJDial.blocDisplayed == 23)) {
                                                                                                        this.textLine.Push("* L\'Explorateur de Foi 3000 s\'agite un peu et vous sentez qu\'il vous fait des injections avant de s\'éjecter *");
                                                                                                        this.textLine.Push("Bienvenue ! Bienvenue jeune adepte !");
                                                                                                        this.choices.Push("Je... Merci... Gloire à Tork !");
                                                                                                        this.textLineEn.Push("");
                                                                                                        this.textLineEn.Push("");
                                                                                                        if ((this.language == 1)) {
                                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                                            this.textLine = new Array();
                                                                                                            this.choices = new Array();
                                                                                                        }
                                                                                                        else {
                                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                            this.textLineEn = new Array();
                                                                                                            this.choicesEn = new Array();
                                                                                                        }
                                                                                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                            this.ClearArrays();
                                                                                                            if ((this.choixFait == 0)) {
                                                                                                                // Adding the switch here is what makes block 0 route
                                                                                                                // later conversations to the member greeting at
                                                                                                                // block 1 instead of the offer at block 2.
                                                                                                                this.Switches.AddSwitch("adepteTork");
                                                                                                                this.Jump(24);
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    else {
                                                                                                        // Block 24 starts a fixed three-step briefing,
                                                                                                        // blocks 24, 25 and 26, each with a single option.
                                                                                                        if ((this.scriptPNJDial.blocDisplayed == 24)) {
                                                                                                            this.textLine.Push("En tant que jeune recrue, vous n\'avez accès qu\'au rez-de-chaussée.");
                                                                                                            this.textLine.Push("Votre chambre se trouve au fond à gauche du bâtiment.");
                                                                                                            this.choices.Push("D\'accord");
                                                                                                            this.textLineEn.Push("");
                                                                                                            this.textLineEn.Push("");
                                                                                                            if ((this.language == 1)) {
                                                                                                                this.scriptPNJDial.Text(this.textLine);
                                                                                                                this.scriptPNJDial.Choice(this.choices);
                                                                                                                this.textLine = new Array();
                                                                                                                this.choices = new Array();
                                                                                                            }
                                                                                                            else {
                                                                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                                this.textLineEn = new Array();
                                                                                                                this.choicesEn = new Array();
                                                                                                            }
                                                                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                this.ClearArrays();
                                                                                                                if ((this.choixFait == 0)) {
                                                                                                                    this.Jump(25);
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                        else {
                                                                                                            // Block 25, the second briefing step, leads to block
                                                                                                            // 26.
                                                                                                            if ((this.scriptPNJDial.blocDisplayed == 25)) {
                                                                                                                this.textLine.Push("Vous y trouverez de quoi vous changer et de quoi dormir.");
                                                                                                                this.textLine.Push("On aura peut-être quelques services a vous demander.");
                                                                                                                this.choices.Push("Hmm hmmm...");
                                                                                                                this.textLineEn.Push("");
                                                                                                                this.textLineEn.Push("");
                                                                                                                if ((this.language == 1)) {
                                                                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                                                                    this.textLine = new Array();
                                                                                                                    this.choices = new Array();
                                                                                                                }
                                                                                                                else {
                                                                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                                    this.textLineEn = new Array();
                                                                                                                    this.choicesEn = new Array();
                                                                                                                }
                                                                                                                if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                    this.ClearArrays();
                                                                                                                    if ((this.choixFait == 0)) {
                                                                                                                        this.Jump(26);
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                            else {
                                                                                                                // Block 26 closes the briefing with End(0). Because
                                                                                                                // "adepteTork" is now set, the next conversation
                                                                                                                // goes from block 0 to block 1.
                                                                                                                if ((this.scriptPNJDial.blocDisplayed == 26)) {
                                                                                                                    this.textLine.Push("Aidez le Temple dès que possible et vous gravirez sans doute els échelons du Temple.");
                                                                                                                    this.textLine.Push("Vous pouvez disposer.");
                                                                                                                    this.choices.Push("Merci");
                                                                                                                    this.textLineEn.Push("");
                                                                                                                    this.textLineEn.Push("");
                                                                                                                    if ((this.language == 1)) {
                                                                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                                                                        this.textLine = new Array();
                                                                                                                        this.choices = new Array();
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                                        this.textLineEn = new Array();
                                                                                                                        this.choicesEn = new Array();
                                                                                                                    }
                                                                                                                    if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                        this.ClearArrays();
                                                                                                                        if ((this.choixFait == 0)) {
                                                                                                                            this.End(0);
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                else {
                                                                                                                    // Block 27 is reached only from block 1's second
                                                                                                                    // option. It closes with End(0); for a member, the
                                                                                                                    // next conversation is routed through block 0 back
                                                                                                                    // to block 1.
                                                                                                                    if ((this.scriptPNJDial.blocDisplayed == 27)) {
                                                                                                                        this.textLine.Push("C\'est encore un peu tôt.");
                                                                                                                        this.textLine.Push("Montrez-vous utile auprès des autres membres et revenez me voir quand vous aurez fait vos preuves.");
                                                                                                                        this.choices.Push("D\'accord");
                                                                                                                        this.textLineEn.Push("");
                                                                                                                        this.textLineEn.Push("");
                                                                                                                        if ((this.language == 1)) {
                                                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                                                            this.textLine = new Array();
                                                                                                                            this.choices = new Array();
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                                            this.textLineEn = new Array();
                                                                                                                            this.choicesEn = new Array();
                                                                                                                        }
                                                                                                                        if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                            this.ClearArrays();
                                                                                                                            if ((this.choixFait == 0)) {
                                                                                                                                this.End(0);
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        // Block 2000 shows an error screen for an unassigned
                                                                                                                        // choice. Each frame it clears the arrays, writes
                                                                                                                        // the messages by index in both languages and shows
                                                                                                                        // one pair. Either option closes with End(0); option
                                                                                                                        // 1 also prints a console hint first.
                                                                                                                        if ((this.scriptPNJDial.blocDisplayed == 2000)) {
                                                                                                                            // Clearing at the start of every frame gives the
                                                                                                                            // indexed writes below a fresh set of arrays. The
                                                                                                                            // choice slots come from new arrays sized
                                                                                                                            // numberOfChoicesMax.
                                                                                                                            this.ClearArrays();
                                                                                                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
                                                                                                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                                                                                                            this.textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
                                                                                                                            // Only textLine is replaced after display here. The
                                                                                                                            // other arrays are rebuilt by ClearArrays at the top
                                                                                                                            // of the next frame anyway.
                                                                                                                            this.textLine = new Array();
                                                                                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                                this.ClearArrays();
                                                                                                                                if ((this.choixFait == 0)) {
                                                                                                                                    this.End(0);
                                                                                                                                }
                                                                                                                                else {
                                                                                                                                    if ((this.choixFait == 1)) {
                                                                                                                                        // The printed hint says that blocks after block 0
                                                                                                                                        // probably begin with if where else if is expected,
                                                                                                                                        // a pattern that would let a number fall through the
                                                                                                                                        // chain.
                                                                                                                                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                                                        this.End(0);
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                            // This warning sits outside the Enter test, so it is
                                                                                                                            // logged in every frame the error screen stays
                                                                                                                            // displayed. It is prefixed with this GameObject's
                                                                                                                            // name.
                                                                                                                            Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            // This branch handles any block number not matched
                                                                                                                            // above, including negative ones. It shows the same
                                                                                                                            // error screen with the same two options and the
                                                                                                                            // same End(0) outcome as block 2000.
                                                                                                                            this.ClearArrays();
                                                                                                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
                                                                                                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                                                                                                            this.textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
                                                                                                                            this.textLine = new Array();
                                                                                                                            if ((Input.GetKeyDown(KeyCode.Return) || UnityRuntimeServices.Equals(Input.GetKeyDown(KeyCode.KeypadEnter), true))) {
                                                                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                                                this.ClearArrays();
                                                                                                                                if ((this.choixFait == 0)) {
                                                                                                                                    this.End(0);
                                                                                                                                }
                                                                                                                                else {
                                                                                                                                    if ((this.choixFait == 1)) {
                                                                                                                                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                                                        this.End(0);
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                            // The warning includes the block number. Example:
                                                                                                                            // with blocDisplayed at 28, the number 28 appears
                                                                                                                            // between "Le bloc de texte " and " n'existe pas"
                                                                                                                            // after the object's name. Like the warning above,
                                                                                                                            // it repeats every frame while the screen stays
                                                                                                                            // displayed.
                                                                                                                            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"));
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
    /// Rebuilds all four arrays. The French and English choice arrays get numberOfChoicesMax slots
    /// and the text arrays start empty. It runs after every validated choice, at the start of each
    /// error-screen frame and inside End.
    /// </summary>
    public virtual void ClearArrays() {
        this.choices = new Array(new string[this.numberOfChoicesMax]);
        this.choicesEn = new Array(new string[this.numberOfChoicesMax]);
        this.textLine = new Array();
        this.textLineEn = new Array();
        {
            // Writes an empty string into every French choice slot, four with the default setting,
            // so those slots hold strings instead of nulls.
            for (int i = 0; i < this.choices.length; i++) {
                this.choices[i] = "";
            }
        }
        {
            for (int j = 0; j < this.textLine.length; j++) {
                this.textLine[j] = "";
            }
        }
    }
    
    /// <summary>
    /// Only stores the next block number. Dialogue reads it on the following frame, and the window
    /// stays open because nothing is hidden or saved here.
    /// </summary>
    public virtual void Jump(int nextHop) {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }
    
    /// <summary>
    /// Closes the conversation and chooses where the next one opens. Example: End(1) from block 1
    /// reopens on the member greeting; End(0) sends the next conversation through the router at
    /// block 0.
    /// </summary>
    public virtual void End(int nextHop) {
        // Display(false) is run as a coroutine on this component, so any steps it spreads across
        // frames continue after End returns.
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        // Setting the number after starting the hide leaves the stored block ready for the next
        // time the window is displayed.
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        // Save is called last, after blocDisplayed holds the new value.
        this.scriptPNJDial.Save();
    }
    
    /// <summary>
    /// Makes this NPC hostile. It sets hatePlayer on PNJ and starts PNJ.AddToEnemies as a coroutine
    /// with the object found by the "Player" tag.
    /// </summary>
    public virtual void AttackPlayer() {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }
    
    /// <summary>
    /// All five faction flags are cleared first, so at most one is true afterwards. Matching is
    /// exact and case-sensitive against "NPC", "madNPC", "evilNPC", "monster" and "passiveMonster".
    /// Any other string, including null, leaves all five false.
    /// </summary>
    public virtual void ChangeFaction(System.String faction) {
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
                    // The "evilNPC" and "monster" cases also disable the PNJDialogue component.
                    // The other three leave it as it was.
                    this.scriptPNJDial.enabled = false;
                }
                else {
                    if ((faction == "monster")) {
                        this.scriptPNJ.monsterFaction = true;
                        this.scriptPNJDial.enabled = false;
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
    /// Stores both names on PNJ. The name shown by PNJDialogue is refreshed only when its current
    /// nameOf equals neither new name. Example: if nameOf already equals newName or newNameEn,
    /// nothing more happens; otherwise ChangeNamePosition runs, followed by GetName.
    /// </summary>
    public virtual void ChangeName(System.String newName, System.String newNameEn) {
        this.scriptPNJ.nameOf = newName;
        this.scriptPNJ.nameOfEn = newNameEn;
        if (((this.scriptPNJDial.nameOf == newName) 
                    == false)) {
            if (((this.scriptPNJDial.nameOf == newNameEn) 
                        == false)) {
                this.scriptPNJDial.ChangeNamePosition();
                this.scriptPNJDial.GetName();
            }
        }
    }
    
    /// <summary>
    /// Clicking the NPC rereads the language, so a setting changed since Start or the last trigger
    /// entry applies to the next frames of Dialogue.
    /// </summary>
    public virtual void OnMouseDown() {
        this.language = PlayerPrefs.GetInt("Language", 0);
    }
    
    /// <summary>
    /// The tag is tested on the root of the entering collider, so colliders on the player's child
    /// objects also count. All references are then fetched from that root, the same way Start does
    /// it.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col) {
        if ((col.transform.root.tag == "Player")) {
            this.playerName = System.Convert.ToString(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"));
            this.Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Compares the class value with the three flags: 0 with disableIfMage, 1 with disableIfArcher,
    /// 2 with disableIfKnight. A match disables this component, which stops its Update and so stops
    /// Dialogue from running. Any other value leaves it enabled, and the value is stored in
    /// playerClass in every case.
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
        this.playerClass = classeJoueur;
    }
}
