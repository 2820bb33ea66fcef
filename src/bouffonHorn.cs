/*
 * Drives a branching conversation in two languages for one NPC by rebuilding the current dialogue
 * block on every frame while the PNJDialogue component reports that it is displayed. Update calls
 * Dialogue, which reads scriptPNJDial.blocDisplayed, pushes that block's lines and choices into
 * arrays, and hands the set for the selected language to PNJDialogue. When Enter is pressed,
 * Dialogue maps the validated choice index to Jump or End. Jump only changes the block number, so
 * the new block is built on the next frame; End also closes the window, stores the block to resume
 * at and calls Save. Player references and the language setting come from Start when the dialogue
 * opens right away, or from OnTriggerEnter when the player touches this object, and the player's
 * "reineHorn" switch decides which branches are offered.
 */
using System;
using UnityEngine;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

/// <summary>
/// Serializable lets Unity serialize the public fields below. AddComponentMenu lists the component
/// under the given path in the editor's Add Component menu.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/bouffonHorn")]
public class bouffonHorn : MonoBehaviour
{
    /// <summary>
    /// The player's Switches component, set in Start or OnTriggerEnter. Every
    /// HasSwitch("reineHorn") test in Dialogue reads it, so it must be assigned before any block
    /// that tests the switch is built.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// The sibling PNJDialogue component on the same GameObject. It owns the displayed flag, the
    /// current block number blocDisplayed, the choice selection and the window itself; this class
    /// only fills it and reads it.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// The sibling PNJ component, whose hostility and faction flags are changed by AttackPlayer and
    /// ChangeFaction.
    /// </summary>
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// Dialogue lines for the current block in the language selected when language is 1. They are
    /// pushed each frame and handed to scriptPNJDial.Text.
    /// </summary>
    private UnityScript.Lang.Array textLine;
    /// <summary>
    /// English counterpart of textLine, used when language is anything other than 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn;
    /// <summary>
    /// The index last returned by scriptPNJDial.ValidateChoice. Each block compares it with the
    /// positions its choices were pushed in, so 0 is the first pushed choice.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots ClearArrays allocates for each choice array. It defaults to 4, which matches
    /// block 0, the block with the most options, and the inspector can override it.
    /// </summary>
    public int numberOfChoicesMax;
    /// <summary>
    /// Choice texts for the current block in the language used when language is 1. Their order
    /// defines which index ValidateChoice returns for each option.
    /// </summary>
    private UnityScript.Lang.Array choices;
    /// <summary>
    /// English counterpart of choices, kept in the same order so that one index means the same
    /// option in both languages.
    /// </summary>
    private UnityScript.Lang.Array choicesEn;
    /// <summary>
    /// Language preference read from PlayerPrefs key "Language", defaulting to 0. Only the value 1
    /// selects textLine/choices; every other value selects the English arrays.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// Read by VerifyClass: when the class number passed in is 0 and this is true, the component
    /// disables itself.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;

    /// <summary>
    /// Field initializers run here. numberOfChoicesMax gets 4 only as a starting value, because
    /// Unity applies serialized inspector values after construction.
    /// </summary>
    public bouffonHorn() {
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        // Default number of choice slots, matching the four options that block 0 can present.
        numberOfChoicesMax = 4;
        choices = new UnityScript.Lang.Array();
        choicesEn = new UnityScript.Lang.Array();
    }

    /// <summary>
    /// Caches the sibling dialogue and NPC components. Player-side references are fetched here only
    /// when the dialogue opens immediately; otherwise they wait for OnTriggerEnter, which reads the
    /// same components.
    /// </summary>
    public virtual void Start() {
        // Components are looked up by type name string; the cast throws if the component found is
        // of another type.
        scriptPNJDial = ((PNJDialogue)(GetComponent("PNJDialogue")));
        scriptPNJ = ((PNJ)(GetComponent("PNJ")));
        // Only a dialogue that opens right away needs the player data before any trigger contact,
        // because Dialogue may run on the very first displayed frame and test Switches.
        if (scriptPNJDial.displayRightAway) {
            GameObject player = GameObject.FindWithTag("Player");
            // playerName is read through UnityRuntimeServices.GetProperty, which resolves the
            // "playerName" property by name at runtime on the StatsPlayer component instead of
            // through a typed field access.
            playerName = ((string)(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName")));
            Switches = ((Switches)(player.GetComponent("Switches")));
            Inventaire = ((Inventory)(player.GetComponent("Inventory")));
            scriptStatsPlayer = ((StatsPlayer)(player.GetComponent("StatsPlayer")));
            // The language is read once here; OnTriggerEnter reads it again on each contact, so a
            // changed preference applies from the next contact onward.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Runs every frame; the dialogue only advances while PNJDialogue says its window is shown.
    /// </summary>
    public virtual void Update() {
        // While displayed is false, no block is built and no Enter press is handled, so
        // blocDisplayed stays where Jump or End last left it.
        if (scriptPNJDial.displayed) {
            Dialogue();
        }
    }

    /// <summary>
    /// One large chain picks exactly one block per frame from scriptPNJDial.blocDisplayed. Each
    /// block pushes both language variants, shows one of them, and on Enter validates the choice,
    /// calls ClearArrays and routes with Jump (stay open, show another block) or End (close and
    /// remember where to restart). The blocks form a graph: 0 is the greeting, 1 to 8 are the
    /// magic-trick loop, 9 routes on the "reineHorn" switch, 10 to 14 are the queen branch with the
    /// switch, 15 to 17 are the branch without it, and 2000 and any other number show an error
    /// panel.
    /// </summary>
    public virtual void Dialogue() {
        // Block 0, the greeting. It is also where the conversation restarts after End(0).
        if (scriptPNJDial.blocDisplayed == 0) {
            // Lines are pushed in display order. Because the arrays are replaced after being
            // handed over, each frame starts this block from empty arrays again.
            textLine.Push("*L\'air déprimé* Hey hey !");
            textLine.Push("Envie d\'un tour de magie?");
            choices.Push("Ouiii !");
            choices.Push("Vous n\'avez pas l\'air bien");
            choices.Push("Je ne faisais que passer");
            // The fourth option is real only when the player holds the "reineHorn" switch. Without
            // it a single space is pushed so that slot 3 still exists and the option count stays
            // at four.
            if (Switches.HasSwitch("reineHorn")) {
                choices.Push("Qu\'est-ce que vous pouvez me dire sur la disparition de la reine?");
            }
            else {
                // Placeholder for slot 3. Choosing it leads to the Jump(0) below, which simply
                // rebuilds this same block.
                choices.Push(" ");
            }
            textLineEn.Push("*Looking depressive* Hey Hey ! ");
            textLineEn.Push("Wanna see some magic tricks ?");
            choicesEn.Push("Yesss !");
            choicesEn.Push("You don't seems to go well");
            choicesEn.Push("I was just passing through");
            if (Switches.HasSwitch("reineHorn")) {
                choicesEn.Push("What can you tell me about the Queen\'s disparition ?");
            }
            else {
                choicesEn.Push(" ");
            }
            // Only the arrays of the selected language are sent to PNJDialogue. The other
            // language's arrays are filled too but not shown this frame.
            if (language == 1) {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                // New arrays replace the ones just handed over, so the next frame's Push calls
                // start from zero entries. Without this, after three frames textLine would hold
                // the two greeting lines three times, six entries in all.
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }
            // GetKeyDown is true only on the frame the key goes down, so holding Enter validates
            // one choice rather than one per frame. Both the main Return key and the keypad Enter
            // key are accepted.
            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                // ValidateChoice returns the index of the selected option, and the tests below
                // route on it. A block that checks no index for the returned value leaves
                // blocDisplayed unchanged, so the same block is shown again.
                choixFait = scriptPNJDial.ValidateChoice();
                // All four arrays are reset right after validation and before routing, so the
                // block chosen next begins from freshly allocated arrays.
                ClearArrays();
                // Choice 0 (wants a trick) goes to block 1; the following tests are still
                // evaluated but cannot match the same index.
                if (choixFait == 0) {
                    Jump(1);
                }
                if (choixFait == 1) {
                    Jump(9);
                }
                // Choice 2 (just passing) closes the window with End(0), so the next conversation
                // starts again at this greeting.
                if (choixFait == 2) {
                    End(0);
                }
                // Choice 3 has two outcomes. With the switch it opens the queen question directly
                // at block 11, skipping 9 and 10; without the switch, slot 3 is the blank
                // placeholder and Jump(0) keeps the player on this block.
                if ((choixFait == 3 && Switches.HasSwitch("reineHorn"))) {
                    Jump(11);
                }
                else {
                    if ((choixFait == 3 && !Switches.HasSwitch("reineHorn"))) {
                        Jump(0);
                    }
                }
            }
        }
        else {
            // Block 1 starts the card trick and is the hub that blocks 3, 4, 6, 7 and 8 return to.
            if (scriptPNJDial.blocDisplayed == 1) {
                textLine.Push("Allez-y, tirez une carte.");
                textLine.Push("Ne me dites pas ce que c\'est !");
                choices.Push("[Tirer une carte]");
                choices.Push("Vous n\'avez pas d\'autre tour que des cartes?");
                textLineEn.Push("Go ahead, draw a card.");
                textLineEn.Push("Don't tell which one it is !");
                choicesEn.Push("[Draw a card]");
                choicesEn.Push("Don't you have other tricks than cards ?");
                if (language == 1) {
                    scriptPNJDial.Text(textLine);
                    scriptPNJDial.Choice(choices);
                    textLine = new UnityScript.Lang.Array();
                    choices = new UnityScript.Lang.Array();
                }
                else {
                    scriptPNJDial.Text(textLineEn);
                    scriptPNJDial.Choice(choicesEn);
                    textLineEn = new UnityScript.Lang.Array();
                    choicesEn = new UnityScript.Lang.Array();
                }
                if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                    choixFait = scriptPNJDial.ValidateChoice();
                    ClearArrays();
                    if (choixFait == 0) {
                        // The trick's outcome is random. The int overload of Random.Range excludes
                        // the upper bound, so Range(2, 5) yields 2, 3 or 4. Result 3 is the
                        // correct card; 2 and 4 lead to the failed-trick blocks.
                        Jump(UnityEngine.Random.Range(2, 5));
                    }
                    if (choixFait == 1) {
                        // Choice 1 asks for another kind of trick and leads to the juggling block
                        // 7.
                        Jump(7);
                    }
                }
            }
            else {
                // Block 2, a wrong card. Its only option continues to block 5, the second wrong
                // guess.
                if (scriptPNJDial.blocDisplayed == 2) {
                    textLine.Push("Vous avez tiré un 3 de Myrne !");
                    textLine.Push("Tadaaaaa !");
                    choices.Push("...Heu, non, c\'est pas ma carte...");
                    textLineEn.Push("You\'ve drawn a 3 of Myrne !");
                    textLineEn.Push("Tadaaa !");
                    choicesEn.Push("... Err, No, That's not my card... ");
                    if (language == 1) {
                        scriptPNJDial.Text(textLine);
                        scriptPNJDial.Choice(choices);
                        textLine = new UnityScript.Lang.Array();
                        choices = new UnityScript.Lang.Array();
                    }
                    else {
                        scriptPNJDial.Text(textLineEn);
                        scriptPNJDial.Choice(choicesEn);
                        textLineEn = new UnityScript.Lang.Array();
                        choicesEn = new UnityScript.Lang.Array();
                    }
                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                        choixFait = scriptPNJDial.ValidateChoice();
                        ClearArrays();
                        if (choixFait == 0) {
                            // With a single option, only index 0 is routed; block 5 follows.
                            Jump(5);
                        }
                    }
                }
                else {
                    // Block 3, the correct card. Choice 0 replays the trick through block 1;
                    // choice 1 returns to the greeting.
                    if (scriptPNJDial.blocDisplayed == 3) {
                        textLine.Push("Vous avez tiré un 7 de Pic à Glace !");
                        textLine.Push("Tadaaa !");
                        choices.Push("Ouiii ! Un autre tour !");
                        choices.Push("C\'est exact. Bon, parlons d\'autre chose...");
                        textLineEn.Push("You drawn the 7 of Ice Pick !");
                        textLineEn.Push("Tadaaa !");
                        choicesEn.Push("Yeesss ! Another trick !");
                        choicesEn.Push("That's true. Let's talk about something else...");
                        if (language == 1) {
                            scriptPNJDial.Text(textLine);
                            scriptPNJDial.Choice(choices);
                            textLine = new UnityScript.Lang.Array();
                            choices = new UnityScript.Lang.Array();
                        }
                        else {
                            scriptPNJDial.Text(textLineEn);
                            scriptPNJDial.Choice(choicesEn);
                            textLineEn = new UnityScript.Lang.Array();
                            choicesEn = new UnityScript.Lang.Array();
                        }
                        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                            choixFait = scriptPNJDial.ValidateChoice();
                            ClearArrays();
                            if (choixFait == 0) {
                                Jump(1);
                            }
                            if (choixFait == 1) {
                                Jump(0);
                            }
                        }
                    }
                    else {
                        // Block 4, the trick falls apart. Choice 0 returns to the greeting and
                        // choice 1 retries the trick at block 1.
                        if (scriptPNJDial.blocDisplayed == 4) {
                            textLine.Push("C\'est... heu... C\'est...");
                            textLine.Push("Ah zut je me suis trompé heu... on peux recommencer ?");
                            choices.Push("Heu... Et si on faisait autre chose?");
                            choices.Push("D\'accord d\'accord...");
                            textLineEn.Push("That's... Err... That's...");
                            textLineEn.Push("Oh, snap, I made a mistake... Can we do that again ?");
                            choicesEn.Push("Errr.. What about doing something else ?");
                            choicesEn.Push("Alright, Alright...");
                            if (language == 1) {
                                scriptPNJDial.Text(textLine);
                                scriptPNJDial.Choice(choices);
                                textLine = new UnityScript.Lang.Array();
                                choices = new UnityScript.Lang.Array();
                            }
                            else {
                                scriptPNJDial.Text(textLineEn);
                                scriptPNJDial.Choice(choicesEn);
                                textLineEn = new UnityScript.Lang.Array();
                                choicesEn = new UnityScript.Lang.Array();
                            }
                            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                choixFait = scriptPNJDial.ValidateChoice();
                                ClearArrays();
                                if (choixFait == 0) {
                                    Jump(0);
                                }
                                if (choixFait == 1) {
                                    Jump(1);
                                }
                            }
                        }
                        else {
                            // Block 5, reached only from block 2. Its single option leads on to
                            // block 6.
                            if (scriptPNJDial.blocDisplayed == 5) {
                                textLine.Push("Oh... C\'est un Sanglion de Feu !");
                                textLine.Push("TADAAAA !");
                                choices.Push("Ben... non... C\'est un 28 de Glace");
                                textLineEn.Push("Oh, ... That's a Fire Boarlion !");
                                textLineEn.Push("TADAAAA !");
                                choicesEn.Push("Well... No... That's a 28 of Ice");
                                if (language == 1) {
                                    scriptPNJDial.Text(textLine);
                                    scriptPNJDial.Choice(choices);
                                    textLine = new UnityScript.Lang.Array();
                                    choices = new UnityScript.Lang.Array();
                                }
                                else {
                                    scriptPNJDial.Text(textLineEn);
                                    scriptPNJDial.Choice(choicesEn);
                                    textLineEn = new UnityScript.Lang.Array();
                                    choicesEn = new UnityScript.Lang.Array();
                                }
                                if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                    choixFait = scriptPNJDial.ValidateChoice();
                                    ClearArrays();
                                    if (choixFait == 0) {
                                        Jump(6);
                                    }
                                }
                            }
                            else {
                                // Block 6 closes the wrong-card path. Choice 0 returns to the
                                // greeting and choice 1 goes back to the trick at block 1.
                                if (scriptPNJDial.blocDisplayed == 6) {
                                    textLine.Push("Ah, je le savais ! C\'était ma prochaine réponse !");
                                    textLine.Push("...Je le jure !");
                                    choices.Push("Ok, heu, parlons d\'autre chose...");
                                    choices.Push("Encore un tour de magie !!");
                                    textLineEn.Push("Ah ! I knew it, it was my next answer !");
                                    textLineEn.Push("...I swear !");
                                    choicesEn.Push("Ok, hem, let's talk about someting else");
                                    choicesEn.Push("Another magic trick !!");
                                    if (language == 1) {
                                        scriptPNJDial.Text(textLine);
                                        scriptPNJDial.Choice(choices);
                                        textLine = new UnityScript.Lang.Array();
                                        choices = new UnityScript.Lang.Array();
                                    }
                                    else {
                                        scriptPNJDial.Text(textLineEn);
                                        scriptPNJDial.Choice(choicesEn);
                                        textLineEn = new UnityScript.Lang.Array();
                                        choicesEn = new UnityScript.Lang.Array();
                                    }
                                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                        choixFait = scriptPNJDial.ValidateChoice();
                                        ClearArrays();
                                        if (choixFait == 0) {
                                            Jump(0);
                                        }
                                        if (choixFait == 1) {
                                            Jump(1);
                                        }
                                    }
                                }
                                else {
                                    // Block 7, juggling, with three options: 0 returns to the
                                    // greeting, 1 goes to the cards at block 1, and 2 goes to
                                    // block 8.
                                    if (scriptPNJDial.blocDisplayed == 7) {
                                        textLine.Push("Si si ! Je peux aussi jongler !");
                                        textLine.Push("Hop hop hop... *pof*... Ohhh... Je manque un peu d\'entrainement...");
                                        choices.Push("Ok, parlons d\'autre chose...");
                                        choices.Push("Je préfèrais les cartes...");
                                        choices.Push("Heu, rien d\'autre?");
                                        textLineEn.Push("Yes, yes ! I can juggle !");
                                        textLineEn.Push("Hop, hop hop... *pof*... Ohhh... I still miss some practice...");
                                        choicesEn.Push("Ok, let\'s talk about something else...");
                                        choicesEn.Push("I preffered the cards");
                                        choicesEn.Push("Err, nothing else ?");
                                        if (language == 1) {
                                            scriptPNJDial.Text(textLine);
                                            scriptPNJDial.Choice(choices);
                                            textLine = new UnityScript.Lang.Array();
                                            choices = new UnityScript.Lang.Array();
                                        }
                                        else {
                                            scriptPNJDial.Text(textLineEn);
                                            scriptPNJDial.Choice(choicesEn);
                                            textLineEn = new UnityScript.Lang.Array();
                                            choicesEn = new UnityScript.Lang.Array();
                                        }
                                        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                            choixFait = scriptPNJDial.ValidateChoice();
                                            ClearArrays();
                                            if (choixFait == 0) {
                                                Jump(0);
                                            }
                                            if (choixFait == 1) {
                                                Jump(1);
                                            }
                                            // Index 2 is the only route into block 8, the
                                            // burning-torch lines.
                                            if (choixFait == 2) {
                                                Jump(8);
                                            }
                                        }
                                    }
                                    else {
                                        // Block 8 returns either to the card trick (choice 0,
                                        // block 1) or to the greeting (choice 1, block 0).
                                        if (scriptPNJDial.blocDisplayed == 8) {
                                            textLine.Push("Si si, je peux jongler avec des torches emflammées aussi !");
                                            textLine.Push("...Ah... oui mais... le roi n\'est pas loin et il m\'a interdit de recommencer en fait...");
                                            choices.Push("Ok... Va pour les cartes alors");
                                            choices.Push("Ok, parlons d\'autre chose");
                                            textLineEn.Push("Yes, yes, I can juggle with fire torchs");
                                            textLineEn.Push("...Er... but, actually,  the king forbided me to do that again...");
                                            choicesEn.Push("Ok... Let\'s go for cards then");
                                            choicesEn.Push("Ok, let\'s talk about something else");
                                            if (language == 1) {
                                                scriptPNJDial.Text(textLine);
                                                scriptPNJDial.Choice(choices);
                                                textLine = new UnityScript.Lang.Array();
                                                choices = new UnityScript.Lang.Array();
                                            }
                                            else {
                                                scriptPNJDial.Text(textLineEn);
                                                scriptPNJDial.Choice(choicesEn);
                                                textLineEn = new UnityScript.Lang.Array();
                                                choicesEn = new UnityScript.Lang.Array();
                                            }
                                            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                choixFait = scriptPNJDial.ValidateChoice();
                                                ClearArrays();
                                                if (choixFait == 0) {
                                                    Jump(1);
                                                }
                                                if (choixFait == 1) {
                                                    Jump(0);
                                                }
                                            }
                                        }
                                        else {
                                            // Block 9 is a router, reached from choice 1 of the
                                            // greeting. It pushes only dot and space entries, then
                                            // validates and jumps in the same frame without
                                            // waiting for Enter, so its content is handed to
                                            // PNJDialogue for a single frame at most.
                                            if (scriptPNJDial.blocDisplayed == 9) {
                                                textLine.Push(".");
                                                textLine.Push(".");
                                                // Slot 0 mirrors the greeting's switch test, holding
                                                // a dot with the switch and a space without it, so
                                                // the entry count is the same either way.
                                                if (Switches.HasSwitch("reineHorn")) {
                                                    choices.Push(".");
                                                }
                                                else {
                                                    choices.Push(" ");
                                                }
                                                choices.Push(".");
                                                textLineEn.Push(".");
                                                textLineEn.Push(".");
                                                if (Switches.HasSwitch("reineHorn")) {
                                                    choicesEn.Push(".");
                                                }
                                                else {
                                                    choicesEn.Push(" ");
                                                }
                                                choicesEn.Push(".");
                                                if (language == 1) {
                                                    scriptPNJDial.Text(textLine);
                                                    scriptPNJDial.Choice(choices);
                                                    textLine = new UnityScript.Lang.Array();
                                                    choices = new UnityScript.Lang.Array();
                                                }
                                                else {
                                                    scriptPNJDial.Text(textLineEn);
                                                    scriptPNJDial.Choice(choicesEn);
                                                    textLineEn = new UnityScript.Lang.Array();
                                                    choicesEn = new UnityScript.Lang.Array();
                                                }
                                                // ValidateChoice is called even though no key was
                                                // pressed; its result is stored but not used for
                                                // routing here, because the next jump depends only
                                                // on the switch.
                                                choixFait = scriptPNJDial.ValidateChoice();
                                                ClearArrays();
                                                // With "reineHorn" the player is sent into the queen
                                                // branch at block 10. Without it, block 15 first
                                                // reveals that the queen has disappeared.
                                                if (Switches.HasSwitch("reineHorn")) {
                                                    Jump(10);
                                                }
                                                else {
                                                    Jump(15);
                                                }
                                            }
                                            else {
                                                // Block 10 opens the queen branch for players who
                                                // already hold "reineHorn"; its single option
                                                // continues to block 11.
                                                if (scriptPNJDial.blocDisplayed == 10) {
                                                    textLine.Push("Non.");
                                                    textLine.Push("Je suis déprimé depuis la disparition de la reine...");
                                                    choices.Push("Qu\'est-ce que vous pouvez me dire sur sa disparition?");
                                                    textLineEn.Push("No.");
                                                    textLineEn.Push("I\'m depressed since the Queen\'s disparition...");
                                                    choicesEn.Push("What can you tell me about her disparition?");
                                                    if (language == 1) {
                                                        scriptPNJDial.Text(textLine);
                                                        scriptPNJDial.Choice(choices);
                                                        textLine = new UnityScript.Lang.Array();
                                                        choices = new UnityScript.Lang.Array();
                                                    }
                                                    else {
                                                        scriptPNJDial.Text(textLineEn);
                                                        scriptPNJDial.Choice(choicesEn);
                                                        textLineEn = new UnityScript.Lang.Array();
                                                        choicesEn = new UnityScript.Lang.Array();
                                                    }
                                                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                        choixFait = scriptPNJDial.ValidateChoice();
                                                        ClearArrays();
                                                        if (choixFait == 0) {
                                                            Jump(11);
                                                        }
                                                    }
                                                }
                                                else {
                                                    // Block 11 is reached from block 10 or directly from
                                                    // choice 3 of the greeting, and always continues to
                                                    // block 12.
                                                    if (scriptPNJDial.blocDisplayed == 11) {
                                                        textLine.Push("Pas grand chose... C\'était il y a plus d\'un an !");
                                                        textLine.Push("Je ne me rappelle de presque rien !");
                                                        choices.Push("Dites moi ce dont vous vous rappellez");
                                                        textLineEn.Push("Not much... That was more than a year ago !");
                                                        textLineEn.Push("I barelly remember anything !");
                                                        choicesEn.Push("Tell me what you remember");
                                                        if (language == 1) {
                                                            scriptPNJDial.Text(textLine);
                                                            scriptPNJDial.Choice(choices);
                                                            textLine = new UnityScript.Lang.Array();
                                                            choices = new UnityScript.Lang.Array();
                                                        }
                                                        else {
                                                            scriptPNJDial.Text(textLineEn);
                                                            scriptPNJDial.Choice(choicesEn);
                                                            textLineEn = new UnityScript.Lang.Array();
                                                            choicesEn = new UnityScript.Lang.Array();
                                                        }
                                                        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                            choixFait = scriptPNJDial.ValidateChoice();
                                                            ClearArrays();
                                                            if (choixFait == 0) {
                                                                Jump(12);
                                                            }
                                                        }
                                                    }
                                                    else {
                                                        // Block 12 delivers the lead about the queen leaving
                                                        // and the bedroom key, then moves to block 13 for
                                                        // the key's location.
                                                        if (scriptPNJDial.blocDisplayed == 12) {
                                                            textLine.Push("Hum... Bon, écoutez, je sais que la reine comptait quitter l\'île, voilà !");
                                                            textLine.Push("Vous devriez essayer de vous procurer une clé de la chambre du roi, vous en apprendriez sans doute un peu plus.");
                                                            choices.Push("Où est-ce que je peux trouver cette clé?");
                                                            textLineEn.Push("Hem... Well, listen, I know the Queen wanted to quit the island, that's it !");
                                                            textLineEn.Push("You should try to get a key of the king\'s bedroom. I think you\'ll discover a little bit more.");
                                                            choicesEn.Push("Where can I find that key ?");
                                                            if (language == 1) {
                                                                scriptPNJDial.Text(textLine);
                                                                scriptPNJDial.Choice(choices);
                                                                textLine = new UnityScript.Lang.Array();
                                                                choices = new UnityScript.Lang.Array();
                                                            }
                                                            else {
                                                                scriptPNJDial.Text(textLineEn);
                                                                scriptPNJDial.Choice(choicesEn);
                                                                textLineEn = new UnityScript.Lang.Array();
                                                                choicesEn = new UnityScript.Lang.Array();
                                                            }
                                                            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                choixFait = scriptPNJDial.ValidateChoice();
                                                                ClearArrays();
                                                                if (choixFait == 0) {
                                                                    Jump(13);
                                                                }
                                                            }
                                                        }
                                                        else {
                                                            // Block 13 ends the queen branch. Its option calls
                                                            // End(14) instead of End(0), so every later
                                                            // conversation reopens at block 14 rather than at
                                                            // the greeting.
                                                            if (scriptPNJDial.blocDisplayed == 13) {
                                                                textLine.Push("Il y a un serrurier qui habite sur cette île, au Nord.");
                                                                textLine.Push("Vous pourriez peut-être le... \"convaincre\" de vous donner la clé...");
                                                                choices.Push("D\'accord ! Et merci.");
                                                                textLineEn.Push("There\'s a locksmith on that island, North of it.");
                                                                textLineEn.Push("You could maybe... \"convince\" him to give you the key...");
                                                                choicesEn.Push("Alright ! Thanks");
                                                                if (language == 1) {
                                                                    scriptPNJDial.Text(textLine);
                                                                    scriptPNJDial.Choice(choices);
                                                                    textLine = new UnityScript.Lang.Array();
                                                                    choices = new UnityScript.Lang.Array();
                                                                }
                                                                else {
                                                                    scriptPNJDial.Text(textLineEn);
                                                                    scriptPNJDial.Choice(choicesEn);
                                                                    textLineEn = new UnityScript.Lang.Array();
                                                                    choicesEn = new UnityScript.Lang.Array();
                                                                }
                                                                if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                    choixFait = scriptPNJDial.ValidateChoice();
                                                                    ClearArrays();
                                                                    if (choixFait == 0) {
                                                                        // Closing with 14 stores the follow-up block as the
                                                                        // starting point of the next conversation.
                                                                        End(14);
                                                                    }
                                                                }
                                                            }
                                                            else {
                                                                // Block 14 is a holding state: its only option calls
                                                                // End(14) again, so the NPC keeps opening with this
                                                                // question on each later visit.
                                                                if (scriptPNJDial.blocDisplayed == 14) {
                                                                    textLine.Push("Alors ?");
                                                                    textLine.Push("vous en avez appris un peu plus?");
                                                                    choices.Push("Pas encore");
                                                                    textLineEn.Push("And ?");
                                                                    textLineEn.Push("Did you find out  more ?");
                                                                    choicesEn.Push("Not yet");
                                                                    if (language == 1) {
                                                                        scriptPNJDial.Text(textLine);
                                                                        scriptPNJDial.Choice(choices);
                                                                        textLine = new UnityScript.Lang.Array();
                                                                        choices = new UnityScript.Lang.Array();
                                                                    }
                                                                    else {
                                                                        scriptPNJDial.Text(textLineEn);
                                                                        scriptPNJDial.Choice(choicesEn);
                                                                        textLineEn = new UnityScript.Lang.Array();
                                                                        choicesEn = new UnityScript.Lang.Array();
                                                                    }
                                                                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                        choixFait = scriptPNJDial.ValidateChoice();
                                                                        ClearArrays();
                                                                        if (choixFait == 0) {
                                                                            End(14);
                                                                        }
                                                                    }
                                                                }
                                                                else {
                                                                    // Block 15 is the branch for players without
                                                                    // "reineHorn", reached through router block 9. It
                                                                    // leads to block 16 and then 17.
                                                                    if (scriptPNJDial.blocDisplayed == 15) {
                                                                        textLine.Push("C\'est vrai.");
                                                                        textLine.Push("Je suis un peu déprimé depuis la disparition de la reine.");
                                                                        choices.Push("La reine a disparu ?!");
                                                                        textLineEn.Push("That\'s true");
                                                                        textLineEn.Push("I\'m a little bit depressed since the Queen\'s disparition.");
                                                                        choicesEn.Push("The Queen has disapeared ?!");
                                                                        if (language == 1) {
                                                                            scriptPNJDial.Text(textLine);
                                                                            scriptPNJDial.Choice(choices);
                                                                            textLine = new UnityScript.Lang.Array();
                                                                            choices = new UnityScript.Lang.Array();
                                                                        }
                                                                        else {
                                                                            scriptPNJDial.Text(textLineEn);
                                                                            scriptPNJDial.Choice(choicesEn);
                                                                            textLineEn = new UnityScript.Lang.Array();
                                                                            choicesEn = new UnityScript.Lang.Array();
                                                                        }
                                                                        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                            choixFait = scriptPNJDial.ValidateChoice();
                                                                            ClearArrays();
                                                                            if (choixFait == 0) {
                                                                                Jump(16);
                                                                            }
                                                                        }
                                                                    }
                                                                    else {
                                                                        // Block 16 has one option, which continues to block
                                                                        // 17.
                                                                        if (scriptPNJDial.blocDisplayed == 16) {
                                                                            textLine.Push("Oui, c\'était il y a longtemps mais...");
                                                                            textLine.Push("Hum... il se passe des choses bizarres dans ce chateau... Peu de gens vous parleront de la reine.");
                                                                            choices.Push("Pourquoi?");
                                                                            textLineEn.Push("Yes, it was a long time ago, but...");
                                                                            textLineEn.Push("Hem... weird things happens in that castle... Only a few people will talk about the Queen.");
                                                                            choicesEn.Push("Why ?");
                                                                            if (language == 1) {
                                                                                scriptPNJDial.Text(textLine);
                                                                                scriptPNJDial.Choice(choices);
                                                                                textLine = new UnityScript.Lang.Array();
                                                                                choices = new UnityScript.Lang.Array();
                                                                            }
                                                                            else {
                                                                                scriptPNJDial.Text(textLineEn);
                                                                                scriptPNJDial.Choice(choicesEn);
                                                                                textLineEn = new UnityScript.Lang.Array();
                                                                                choicesEn = new UnityScript.Lang.Array();
                                                                            }
                                                                            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                                choixFait = scriptPNJDial.ValidateChoice();
                                                                                ClearArrays();
                                                                                if (choixFait == 0) {
                                                                                    Jump(17);
                                                                                }
                                                                            }
                                                                        }
                                                                        else {
                                                                            // Block 17 ends this branch with End(0), so unlike
                                                                            // block 13 the next conversation starts again at the
                                                                            // greeting.
                                                                            if (scriptPNJDial.blocDisplayed == 17) {
                                                                                textLine.Push("Je ne sais pas trop, à l\'époque j\'ai posé beaucoups de questions...");
                                                                                textLine.Push("Ca m\'a vallu des ennuis... Vous devriez peut-être demander directement au roi...");
                                                                                choices.Push("D\'accord.");
                                                                                textLineEn.Push("I don\'t know. At the time, I asked too much questions...");
                                                                                textLineEn.Push("It got me in trouble... You should maybe directly ask the King...");
                                                                                choicesEn.Push("Alright.");
                                                                                if (language == 1) {
                                                                                    scriptPNJDial.Text(textLine);
                                                                                    scriptPNJDial.Choice(choices);
                                                                                    textLine = new UnityScript.Lang.Array();
                                                                                    choices = new UnityScript.Lang.Array();
                                                                                }
                                                                                else {
                                                                                    scriptPNJDial.Text(textLineEn);
                                                                                    scriptPNJDial.Choice(choicesEn);
                                                                                    textLineEn = new UnityScript.Lang.Array();
                                                                                    choicesEn = new UnityScript.Lang.Array();
                                                                                }
                                                                                if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                                    choixFait = scriptPNJDial.ValidateChoice();
                                                                                    ClearArrays();
                                                                                    if (choixFait == 0) {
                                                                                        End(0);
                                                                                    }
                                                                                }
                                                                            }
                                                                            else {
                                                                                // Block 2000 is an error panel. It replaces the
                                                                                // dialogue with error text and two acknowledgement
                                                                                // options, both of which close with End(0).
                                                                                if (scriptPNJDial.blocDisplayed == 2000) {
                                                                                    ClearArrays();
                                                                                    // Entries are set by index on the arrays that
                                                                                    // ClearArrays has just rebuilt, so the panel always
                                                                                    // shows these two lines and two options whatever was
                                                                                    // pushed before.
                                                                                    textLine[0] = "### Erreur dans le dialogue ###";
                                                                                    textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
                                                                                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                    choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                    textLineEn[0] = "### Error in the dialogue ###";
                                                                                    textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
                                                                                    choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                                    choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                                    if (language == 1) {
                                                                                        scriptPNJDial.Text(textLine);
                                                                                        scriptPNJDial.Choice(choices);
                                                                                    }
                                                                                    else {
                                                                                        scriptPNJDial.Text(textLineEn);
                                                                                        scriptPNJDial.Choice(choicesEn);
                                                                                    }
                                                                                    textLine = new UnityScript.Lang.Array();
                                                                                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                                        choixFait = scriptPNJDial.ValidateChoice();
                                                                                        ClearArrays();
                                                                                        if (choixFait == 0) {
                                                                                            End(0);
                                                                                        }
                                                                                        else {
                                                                                            if (choixFait == 1) {
                                                                                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                End(0);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    // This warning sits outside the Enter test, so it is
                                                                                    // logged on every frame while block 2000 is
                                                                                    // displayed, not once. The message reports that a
                                                                                    // choice is not assigned.
                                                                                    Debug.LogWarning(((name) + ".js | Un choix n\'est pas assigné"));
                                                                                }
                                                                                else {
                                                                                    // Any block number that no branch above matches,
                                                                                    // such as 18 or a negative value, falls through to
                                                                                    // this generic error panel.
                                                                                    ClearArrays();
                                                                                    textLine[0] = "### Erreur dans le dialogue ###";
                                                                                    textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
                                                                                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                    choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                    textLineEn[0] = "### Error in the dialogue ###";
                                                                                    textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
                                                                                    choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                                    choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                                    if (language == 1) {
                                                                                        scriptPNJDial.Text(textLine);
                                                                                        scriptPNJDial.Choice(choices);
                                                                                    }
                                                                                    else {
                                                                                        scriptPNJDial.Text(textLineEn);
                                                                                        scriptPNJDial.Choice(choicesEn);
                                                                                    }
                                                                                    textLine = new UnityScript.Lang.Array();
                                                                                    if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
                                                                                        choixFait = scriptPNJDial.ValidateChoice();
                                                                                        ClearArrays();
                                                                                        if (choixFait == 0) {
                                                                                            End(0);
                                                                                        }
                                                                                        else {
                                                                                            if (choixFait == 1) {
                                                                                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                End(0);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    // The warning includes the unknown block number read
                                                                                    // from scriptPNJDial.blocDisplayed and, like the one
                                                                                    // for block 2000, is logged on every displayed
                                                                                    // frame.
                                                                                    Debug.LogWarning((((name) + ".js | Le bloc de texte ") + scriptPNJDial.blocDisplayed + " n\'existe pas"));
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
    /// Resets all four dialogue arrays. The choice arrays are rebuilt with numberOfChoicesMax slots
    /// and the text arrays are rebuilt empty; Dialogue calls this after each validation and End
    /// calls it when the window closes.
    /// </summary>
    public virtual void ClearArrays() {
        // A string array of numberOfChoicesMax slots is converted to a UnityScript Array, so with
        // the default value each choice array starts with 4 slots rather than 0.
        choices = ((UnityScript.Lang.Array)(new string[numberOfChoicesMax]));
        choicesEn = ((UnityScript.Lang.Array)(new string[numberOfChoicesMax]));
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        // The French choice slots are filled with string.Empty, so reading them yields an empty
        // string rather than null.
        for (int i = 0; i < choices.length; i++) {
            choices[i] = string.Empty;
        }
        for (int j = 0; j < textLine.length; j++) {
            textLine[j] = string.Empty;
        }
    }

    /// <summary>
    /// Moves the conversation without closing it. The new block number takes effect the next time
    /// Update calls Dialogue, because the current frame's chain has already chosen its branch.
    /// </summary>
    public virtual void Jump(int nextHop) {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the dialogue and fixes where it will resume. nextHop is the block shown when the
    /// conversation is next displayed; for example, End(14) from block 13 makes block 14 the
    /// opening block.
    /// </summary>
    public virtual void End(int nextHop) {
        // Display(false) runs as a coroutine, so any part of it after its first yield continues on
        // later frames, while the remaining lines of End run immediately in this frame.
        StartCoroutine(scriptPNJDial.Display(false));
        // The resume block is assigned before Save is called, so Save runs with the new block
        // number already set.
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        // Save is called only from End, never from Jump; block changes made by Jump alone go
        // through no Save call here.
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets the NPC's hatePlayer flag; nothing in this class ever sets it back to false.
    /// </summary>
    public virtual void AttackPlayer() {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// Puts the NPC in at most one faction. All five flags are cleared first, then the one matching
    /// the string is set, so switching from "monster" to "NPC" leaves only npcFaction true.
    /// </summary>
    public virtual void ChangeFaction(string faction) {
        // Clearing first keeps the flags mutually exclusive. An unrecognized string, including a
        // different case such as "Monster" (string equality is case-sensitive), leaves all five
        // false.
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC") {
            scriptPNJ.npcFaction = true;
        }
        else {
            if (faction == "madNPC") {
                scriptPNJ.madNPCFaction = true;
            }
            else {
                if (faction == "evilNPC") {
                    scriptPNJ.evilNPCFaction = true;
                }
                else {
                    if (faction == "monster") {
                        scriptPNJ.monsterFaction = true;
                    }
                    else {
                        if (faction == "passiveMonster") {
                            scriptPNJ.passiveMonsterFaction = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames the speaker shown by PNJDialogue, doing nothing when the new name equals the current
    /// one.
    /// </summary>
    public virtual void ChangeName(string newName) {
        if (scriptPNJDial.nameOf != newName) {
            // ChangeNamePosition is called while nameOf still holds the old name, before the
            // assignment below, and is skipped entirely when the name is unchanged.
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Alternative to the setup in Start: loads the player references and language when a collider
    /// enters this object's trigger. It runs on every entry, so the references and language are
    /// refreshed each time.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col) {
        // The tag is checked on the root transform, so a collider on any child object of the
        // player counts as the player.
        if ((col.transform.root.tag == "Player")) {
            playerName = ((string)(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName")));
            Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            // Reading the preference on each contact lets a language change made between visits
            // apply to the next conversation.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Disables this component for one player class. 0 is paired with disableIfMage, 1 with
    /// disableIfArcher and 2 with disableIfKnight; for example, VerifyClass(1) with disableIfArcher
    /// set turns the component off, while any other class number leaves it enabled.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur) {
        if ((classeJoueur == 0 && disableIfMage)) {
            // Setting enabled to false stops Unity from calling Update, so Dialogue no longer runs
            // from this component until it is enabled again.
            enabled = false;
        }
        else {
            if ((classeJoueur == 1 && disableIfArcher)) {
                enabled = false;
            }
            else {
                if ((classeJoueur == 2 && disableIfKnight)) {
                    enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect.
    /// </summary>
    public virtual void Main() {
    }
}
