/*
 * Runs one scripted conversation for a non-player character as a state machine over the block
 * number held in the sibling PNJDialogue component. While that component reports displayed, Update
 * calls Dialogue every frame. The active block pushes its French and English lines and options,
 * hands the set for the current language to PNJDialogue.Text and Choice, and on Return or keypad
 * Enter reads the picked index with ValidateChoice, clears the arrays and either Jumps to another
 * block or Ends the conversation. The main route is 0, 1, 2, 3, 17 to 22, 15, 16, then 11 or an
 * immediate fight; each fight makes the character hostile, sends the object named "- BabyMage" off
 * screen, adds the player as an enemy and Ends at block 5. Player references and the language are
 * cached by Start when the dialogue opens at once, or by OnTriggerEnter when the player's collider
 * arrives, and VerifyClass can disable the whole component for a given player class.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Serializable and the menu attribute let Unity store the public fields below and list this
/// component under the given path in the Add Component menu.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/instructeurMageDebutArcher")]
public class instructeurMageDebutArcher : MonoBehaviour
{
    /// <summary>
    /// References to the player's components, taken from the object tagged Player in Start, or from
    /// the root of the entering collider in OnTriggerEnter.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// Sibling dialogue component that owns the current block number (blocDisplayed), the displayed
    /// flag polled by Update, the display calls Text and Choice, and ValidateChoice, Display and
    /// Save. Update reads it from the first frame, so it must be on this GameObject.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    /// <summary>
    /// Sibling NPC component whose faction flags, hatePlayer flag and AddToEnemies coroutine are
    /// used when the conversation turns to combat.
    /// </summary>
    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block. Each frame the active block pushes onto it, and the
    /// French branch then assigns a new empty Array, so the next frame's pushes start from nothing
    /// instead of adding a second copy of the same lines.
    /// </summary>
    private Array textLine;

    /// <summary>
    /// English counterpart of textLine, filled in the same frames and handed to PNJDialogue
    /// whenever language is anything other than 1.
    /// </summary>
    private Array textLineEn;

    /// <summary>
    /// Index of the option the player confirmed, as returned by PNJDialogue.ValidateChoice on the
    /// last Return press; each block compares it with 0 or 1 to choose the next block.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Number of slots ClearArrays allocates for each choice array. It is public, so a value saved
    /// in the Inspector replaces the default of 4 set in the constructor.
    /// </summary>
    public int numberOfChoicesMax;

    /// <summary>
    /// French option labels for the current block, pushed in display order. The blocks treat push
    /// order as the index ValidateChoice reports: in block 16 the talk option is pushed first and
    /// handled as 0, the attack option second and handled as 1.
    /// </summary>
    private Array choices;

    /// <summary>
    /// English option labels, pushed in the same order as choices so an index means the same option
    /// in both languages.
    /// </summary>
    private Array choicesEn;

    /// <summary>
    /// Language selector read from the PlayerPrefs key "Language" with default 0. Only the value 1
    /// selects the French arrays; every other value, including the default 0, selects English.
    /// </summary>
    private int language;

    /// <summary>
    /// Player name read from StatsPlayer through late-bound property access and coerced to string.
    /// </summary>
    private string playerName;

    /// <summary>
    /// Inspector flags tested by VerifyClass: when the player's class number is 0, 1 or 2 and the
    /// matching flag is set, this component disables itself.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Class number last passed to VerifyClass; 0, 1 and 2 are the values that method tests.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Gives the four arrays initial objects before Start, so the very first Dialogue frame can
    /// Push into them before ClearArrays has ever run. Unity builds components through this
    /// constructor and then applies serialized Inspector values, so numberOfChoicesMax only stays 4
    /// when no other value was saved.
    /// </summary>
    public instructeurMageDebutArcher()
    {
        this.textLine = new Array();
        this.textLineEn = new Array();
        this.numberOfChoicesMax = 4;
        this.choices = new Array();
        this.choicesEn = new Array();
    }

    /// <summary>
    /// Looks up the two sibling components by type name. Player data is fetched here only when
    /// PNJDialogue.displayRightAway is set, because such a dialogue can open before the player's
    /// collider has triggered OnTriggerEnter; otherwise the player fields stay unset and language
    /// keeps its default 0 until that trigger or a mouse click.
    /// </summary>
    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
        if (this.scriptPNJDial.displayRightAway)
        {
            GameObject player = null;
            // Needs an object tagged Player in the scene; FindWithTag returns null when there is
            // none, and the next line would then throw on player.GetComponent.
            player = GameObject.FindWithTag("Player");
            // playerName is read through UnityRuntimeServices.GetProperty, a late-bound lookup by
            // name on whatever GetComponent returned, and converted with RuntimeServices.Coerce
            // when it is not already a string, so the cast that follows succeeds.
            object nameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string))
                nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
            this.playerName = (string)nameValue;
            this.Switches = (Switches)player.GetComponent("Switches");
            this.Inventaire = (Inventory)player.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            // The language is re-read here, in OnTriggerEnter and in OnMouseDown, so a changed
            // preference takes effect at the next of those events rather than in the middle of a
            // block.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Runs the dialogue only while PNJDialogue reports it as displayed. Dialogue has to run every
    /// frame: the lines are rebuilt and re-sent each frame, and the Enter check relies on
    /// GetKeyDown, which is true only in the frame the key goes down.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed)
            this.Dialogue();
    }

    /// <summary>
    /// Dispatches on scriptPNJDial.blocDisplayed through a chain of if/else tests, so exactly one
    /// block runs per frame. Each block follows the same sequence: push French and English lines
    /// and options, pass the pair for the current language to Text and Choice, assign new arrays in
    /// place of those two, then, only in a frame where Return or keypad Enter went down, call
    /// ValidateChoice, ClearArrays, and Jump or End according to the index. A block number with no
    /// branch falls to the error branch at the end.
    /// </summary>
    public virtual void Dialogue()
    {
        // Opening block, shown when blocDisplayed is 0: two lines and one option, so index 0 moves
        // on to block 1.
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            // Each block pushes its French and English lines in the same order, so the two sets
            // line up when the language changes.
            this.textLine.Push("Qu\'est-ce que?!");
            this.textLine.Push("Qui êtes-vous !? Vous n\'êtes pas censée être ici !");
            // Options go into separate arrays after the lines; Text receives only lines and Choice
            // only options.
            this.choices.Push("Vous ! Vous êtes responsable de tout ça?!");
            this.textLineEn.Push("What the... ?!");
            this.textLineEn.Push("Who are you ? You\'re not meant to be here !");
            this.choicesEn.Push("You! You are responsible for all this?");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                // New Array objects are assigned instead of emptying the ones just passed, so the
                // object handed to PNJDialogue is left untouched while the next frame's pushes go
                // into a fresh array.
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                // English branch, taken for language 0 or any value other than 1.
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }

            // GetKeyDown is true for a single frame per press, so holding the key confirms one
            // option only; testing both key codes makes the main Return key and the keypad Enter
            // equivalent.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ValidateChoice is called after this frame's Text and Choice calls, so it runs
                // with the options just sent.
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // ClearArrays runs before Jump, so both languages' arrays are reset before the
                // next block starts pushing on the following frame.
                this.ClearArrays();
                // Block 0 offers a single option, so index 0 is the only one acted on; any other
                // index leaves blocDisplayed at 0 and the same block is shown again.
                if (this.choixFait == 0)
                    this.Jump(1);
            }
        }
        else
            if (this.scriptPNJDial.blocDisplayed == 1)
            {
                this.textLine.Push("Quoi ? Ce village en feu ? Oui...");
                this.textLine.Push("Mais rassurez-vous ce sera bientot terminé, j\'ai trouvé ce que je cherchais.");
                this.choices.Push("Ce que vous cherchiez ?");
                this.choices.Push("Pourquoi avoir fait ça ?!");
                this.textLineEn.Push("What ? This village on fire? Yes...");
                this.textLineEn.Push("But rest assured it will be finished soon, I found what I was looking for.");
                this.choicesEn.Push("What you were looking for?");
                this.choicesEn.Push("Why did you do this ?!");
                if (this.language == 1)
                {
                    this.scriptPNJDial.Text(this.textLine);
                    this.scriptPNJDial.Choice(this.choices);
                    this.textLine = new Array();
                    this.choices = new Array();
                }
                else
                {
                    this.scriptPNJDial.Text(this.textLineEn);
                    this.scriptPNJDial.Choice(this.choicesEn);
                    this.textLineEn = new Array();
                    this.choicesEn = new Array();
                }

                // Both branches below call Jump(2), so either option gives the same next block.
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                    this.ClearArrays();
                    if (this.choixFait == 0)
                        this.Jump(2);
                    if (this.choixFait == 1)
                        this.Jump(2);
                }
            }
            else
                if (this.scriptPNJDial.blocDisplayed == 2)
                {
                    this.textLine.Push("Vous êtes bien curieuse.");
                    this.textLine.Push("Mais je ne suis pas un méchant de seconde zone...");
                    this.choices.Push("...");
                    this.textLineEn.Push("You are very curious.");
                    this.textLineEn.Push("But I\'m not a second-class villain...");
                    this.choicesEn.Push("...");
                    if (this.language == 1)
                    {
                        this.scriptPNJDial.Text(this.textLine);
                        this.scriptPNJDial.Choice(this.choices);
                        this.textLine = new Array();
                        this.choices = new Array();
                    }
                    else
                    {
                        this.scriptPNJDial.Text(this.textLineEn);
                        this.scriptPNJDial.Choice(this.choicesEn);
                        this.textLineEn = new Array();
                        this.choicesEn = new Array();
                    }

                    // As in block 0, only index 0 advances; any other index keeps block 2 on
                    // screen.
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                    {
                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                        this.ClearArrays();
                        if (this.choixFait == 0)
                            this.Jump(3);
                    }
                }
                else
                    if (this.scriptPNJDial.blocDisplayed == 3)
                    {
                        // Two lines and one option; index 0 is the only way forward from here.
                        this.textLine.Push("Je ne vais pas vous expliquer tout mon plan durant 30 minutes.");
                        this.textLine.Push("...");
                        this.choices.Push("...");
                        this.textLineEn.Push("I\'m not going to explain all my plan for 30 minutes.");
                        this.textLineEn.Push("...");
                        this.choicesEn.Push("...");
                        if (this.language == 1)
                        {
                            this.scriptPNJDial.Text(this.textLine);
                            this.scriptPNJDial.Choice(this.choices);
                            this.textLine = new Array();
                            this.choices = new Array();
                        }
                        else
                        {
                            this.scriptPNJDial.Text(this.textLineEn);
                            this.scriptPNJDial.Choice(this.choicesEn);
                            this.textLineEn = new Array();
                            this.choicesEn = new Array();
                        }

                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                        {
                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                            this.ClearArrays();
                            if (this.choixFait == 0)
                                this.Jump(17);
                        }
                    }
                    else
                        if (this.scriptPNJDial.blocDisplayed == 4)
                        {
                            this.textLine.Push(string.Empty);
                            this.textLine.Push(string.Empty);
                            this.textLineEn.Push(string.Empty);
                            this.textLineEn.Push(string.Empty);
                            if (this.language == 1)
                            {
                                this.scriptPNJDial.Text(this.textLine);
                                this.scriptPNJDial.Choice(this.choices);
                                this.textLine = new Array();
                                this.choices = new Array();
                            }
                            else
                            {
                                this.scriptPNJDial.Text(this.textLineEn);
                                this.scriptPNJDial.Choice(this.choicesEn);
                                this.textLineEn = new Array();
                                this.choicesEn = new Array();
                            }

                            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                            {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                            }
                        }
                        else
                            if (this.scriptPNJDial.blocDisplayed == 5)
                            {
                                // The character refuses to talk further; the lines are the same
                                // whichever way the fight was reached.
                                this.textLine.Push("Arrêtez donc de jacasser !");
                                this.textLine.Push("Mourrez plutôt...");
                                this.choices.Push("...");
                                this.textLineEn.Push("Stop chattering !");
                                this.textLineEn.Push("Why won\'t you die instead ?");
                                this.choicesEn.Push("...");
                                if (this.language == 1)
                                {
                                    this.scriptPNJDial.Text(this.textLine);
                                    this.scriptPNJDial.Choice(this.choices);
                                    this.textLine = new Array();
                                    this.choices = new Array();
                                }
                                else
                                {
                                    this.scriptPNJDial.Text(this.textLineEn);
                                    this.scriptPNJDial.Choice(this.choicesEn);
                                    this.textLineEn = new Array();
                                    this.choicesEn = new Array();
                                }

                                // No ChangeFaction or AddToEnemies call here: choosing only closes
                                // the window through End and saves block 5 again.
                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                {
                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                    this.ClearArrays();
                                    if (this.choixFait == 0)
                                        this.End(5);
                                }
                            }
                            else
                                if (this.scriptPNJDial.blocDisplayed == 6)
                                {
                                    this.textLine.Push(string.Empty);
                                    this.textLine.Push(string.Empty);
                                    this.textLineEn.Push(string.Empty);
                                    this.textLineEn.Push(string.Empty);
                                    if (this.language == 1)
                                    {
                                        this.scriptPNJDial.Text(this.textLine);
                                        this.scriptPNJDial.Choice(this.choices);
                                        this.textLine = new Array();
                                        this.choices = new Array();
                                    }
                                    else
                                    {
                                        this.scriptPNJDial.Text(this.textLineEn);
                                        this.scriptPNJDial.Choice(this.choicesEn);
                                        this.textLineEn = new Array();
                                        this.choicesEn = new Array();
                                    }

                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                    {
                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                        this.ClearArrays();
                                    }
                                }
                                else
                                    if (this.scriptPNJDial.blocDisplayed == 7)
                                    {
                                        this.textLine.Push(string.Empty);
                                        this.textLine.Push(string.Empty);
                                        this.textLineEn.Push(string.Empty);
                                        this.textLineEn.Push(string.Empty);
                                        if (this.language == 1)
                                        {
                                            this.scriptPNJDial.Text(this.textLine);
                                            this.scriptPNJDial.Choice(this.choices);
                                            this.textLine = new Array();
                                            this.choices = new Array();
                                        }
                                        else
                                        {
                                            this.scriptPNJDial.Text(this.textLineEn);
                                            this.scriptPNJDial.Choice(this.choicesEn);
                                            this.textLineEn = new Array();
                                            this.choicesEn = new Array();
                                        }

                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                        {
                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                            this.ClearArrays();
                                        }
                                    }
                                    else
                                        if (this.scriptPNJDial.blocDisplayed == 8)
                                        {
                                            this.textLine.Push(string.Empty);
                                            this.textLine.Push(string.Empty);
                                            this.textLineEn.Push(string.Empty);
                                            this.textLineEn.Push(string.Empty);
                                            if (this.language == 1)
                                            {
                                                this.scriptPNJDial.Text(this.textLine);
                                                this.scriptPNJDial.Choice(this.choices);
                                                this.textLine = new Array();
                                                this.choices = new Array();
                                            }
                                            else
                                            {
                                                this.scriptPNJDial.Text(this.textLineEn);
                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                this.textLineEn = new Array();
                                                this.choicesEn = new Array();
                                            }

                                            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                            {
                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                this.ClearArrays();
                                            }
                                        }
                                        else
                                            if (this.scriptPNJDial.blocDisplayed == 9)
                                            {
                                                this.textLine.Push(string.Empty);
                                                this.textLine.Push(string.Empty);
                                                this.textLineEn.Push(string.Empty);
                                                this.textLineEn.Push(string.Empty);
                                                if (this.language == 1)
                                                {
                                                    this.scriptPNJDial.Text(this.textLine);
                                                    this.scriptPNJDial.Choice(this.choices);
                                                    this.textLine = new Array();
                                                    this.choices = new Array();
                                                }
                                                else
                                                {
                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                    this.textLineEn = new Array();
                                                    this.choicesEn = new Array();
                                                }

                                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                {
                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                    this.ClearArrays();
                                                }
                                            }
                                            else
                                                if (this.scriptPNJDial.blocDisplayed == 10)
                                                {
                                                    this.textLine.Push(string.Empty);
                                                    this.textLine.Push(string.Empty);
                                                    this.textLineEn.Push(string.Empty);
                                                    this.textLineEn.Push(string.Empty);
                                                    if (this.language == 1)
                                                    {
                                                        this.scriptPNJDial.Text(this.textLine);
                                                        this.scriptPNJDial.Choice(this.choices);
                                                        this.textLine = new Array();
                                                        this.choices = new Array();
                                                    }
                                                    else
                                                    {
                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                        this.textLineEn = new Array();
                                                        this.choicesEn = new Array();
                                                    }

                                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                    {
                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                        this.ClearArrays();
                                                    }
                                                }
                                                else
                                                    if (this.scriptPNJDial.blocDisplayed == 11)
                                                    {
                                                        this.textLine.Push("Ah ah ah !");
                                                        this.textLine.Push("...Non.");
                                                        // The option label is bracketed to mark it as an
                                                        // action; the combat sequence below runs on index 0.
                                                        this.choices.Push("[Attaquer]");
                                                        this.textLineEn.Push("Ah ah ah !");
                                                        this.textLineEn.Push("... No !");
                                                        this.choicesEn.Push("[Attack]");
                                                        if (this.language == 1)
                                                        {
                                                            this.scriptPNJDial.Text(this.textLine);
                                                            this.scriptPNJDial.Choice(this.choices);
                                                            this.textLine = new Array();
                                                            this.choices = new Array();
                                                        }
                                                        else
                                                        {
                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                            this.textLineEn = new Array();
                                                            this.choicesEn = new Array();
                                                        }

                                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                        {
                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                            this.ClearArrays();
                                                            if (this.choixFait == 0)
                                                            {
                                                                // The faction switch comes first:
                                                                // ChangeFaction("evilNPC") clears the other faction
                                                                // flags and disables PNJDialogue. LeaveScreen is
                                                                // then called on the PNJ of the object named "-
                                                                // BabyMage", which must exist, since GameObject.Find
                                                                // returns null when it does not and the result is
                                                                // used straight away.
                                                                this.ChangeFaction("evilNPC");
                                                                ((PNJ)GameObject.Find("- BabyMage").GetComponent(typeof(PNJ))).LeaveScreen();
                                                                // AddToEnemies is a coroutine on PNJ, started from
                                                                // this component with the object tagged Player;
                                                                // End(5) then starts PNJDialogue.Display(false),
                                                                // stores block 5 and saves.
                                                                this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
                                                                this.End(5);
                                                            }
                                                        }
                                                    }
                                                    else
                                                        if (this.scriptPNJDial.blocDisplayed == 12)
                                                        {
                                                            this.textLine.Push(string.Empty);
                                                            this.textLine.Push(string.Empty);
                                                            this.textLineEn.Push(string.Empty);
                                                            this.textLineEn.Push(string.Empty);
                                                            if (this.language == 1)
                                                            {
                                                                this.scriptPNJDial.Text(this.textLine);
                                                                this.scriptPNJDial.Choice(this.choices);
                                                                this.textLine = new Array();
                                                                this.choices = new Array();
                                                            }
                                                            else
                                                            {
                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                this.textLineEn = new Array();
                                                                this.choicesEn = new Array();
                                                            }

                                                            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                            {
                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                this.ClearArrays();
                                                            }
                                                        }
                                                        else
                                                            if (this.scriptPNJDial.blocDisplayed == 13)
                                                            {
                                                                this.textLine.Push(string.Empty);
                                                                this.textLine.Push(string.Empty);
                                                                this.textLineEn.Push(string.Empty);
                                                                this.textLineEn.Push(string.Empty);
                                                                if (this.language == 1)
                                                                {
                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                    this.textLine = new Array();
                                                                    this.choices = new Array();
                                                                }
                                                                else
                                                                {
                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                    this.textLineEn = new Array();
                                                                    this.choicesEn = new Array();
                                                                }

                                                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                {
                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                    this.ClearArrays();
                                                                }
                                                            }
                                                            else
                                                                if (this.scriptPNJDial.blocDisplayed == 14)
                                                                {
                                                                    this.textLine.Push(string.Empty);
                                                                    this.textLine.Push(string.Empty);
                                                                    this.textLineEn.Push(string.Empty);
                                                                    this.textLineEn.Push(string.Empty);
                                                                    if (this.language == 1)
                                                                    {
                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                        this.textLine = new Array();
                                                                        this.choices = new Array();
                                                                    }
                                                                    else
                                                                    {
                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                        this.textLineEn = new Array();
                                                                        this.choicesEn = new Array();
                                                                    }

                                                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                    {
                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                        this.ClearArrays();
                                                                    }
                                                                }
                                                                else
                                                                    if (this.scriptPNJDial.blocDisplayed == 15)
                                                                    {
                                                                        // Two lines in each language, both shown in this one
                                                                        // block; the option answers them together.
                                                                        this.textLine.Push("Hum... Oui, pas bête... Oui, j\'aurais sans doute dû réfléchir un peu plus...");
                                                                        this.textLine.Push("Et je n\'aurais pas brûlé mon chapeau favoris... et mon oeil ! Hmm... J\'imagine que c\'est trop tard maintenant...");
                                                                        this.choices.Push("Réfléchir ?! Vous avez tué tout le monde... Mes parents !");
                                                                        this.textLineEn.Push("Hem... Yes, clever... Yeah, I should probably have think a little more...");
                                                                        this.textLineEn.Push("And it wouldn\'t have burnt my favorite hat... and my eye ! Hmmm... I guess it\'s too late now...");
                                                                        this.choicesEn.Push("Think a little more ?! You killed everyone... You killed my parents !");
                                                                        if (this.language == 1)
                                                                        {
                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                            this.textLine = new Array();
                                                                            this.choices = new Array();
                                                                        }
                                                                        else
                                                                        {
                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                            this.textLineEn = new Array();
                                                                            this.choicesEn = new Array();
                                                                        }

                                                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                        {
                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                            this.ClearArrays();
                                                                            // Index 0 moves on to 16, where the player picks
                                                                            // between talking and attacking.
                                                                            if (this.choixFait == 0)
                                                                                this.Jump(16);
                                                                        }
                                                                    }
                                                                    else
                                                                        if (this.scriptPNJDial.blocDisplayed == 16)
                                                                        {
                                                                            this.textLine.Push("Oui... C\'est exact.");
                                                                            this.textLine.Push("Je crois que le mieux ce soit que je vous tue aussi en fait...");
                                                                            // Pushed first, so ValidateChoice reporting 0
                                                                            // selects it.
                                                                            this.choices.Push("Heu... On peut en discuter?");
                                                                            // Pushed second, so it is handled as index 1.
                                                                            this.choices.Push("[Attaquer]");
                                                                            this.textLineEn.Push("Yeah. You\'re right.");
                                                                            this.textLineEn.Push("I should probably kill you too...");
                                                                            this.choicesEn.Push("Hum... Can we discuss?");
                                                                            this.choicesEn.Push("[Attack]");
                                                                            if (this.language == 1)
                                                                            {
                                                                                this.scriptPNJDial.Text(this.textLine);
                                                                                this.scriptPNJDial.Choice(this.choices);
                                                                                this.textLine = new Array();
                                                                                this.choices = new Array();
                                                                            }
                                                                            else
                                                                            {
                                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                                this.textLineEn = new Array();
                                                                                this.choicesEn = new Array();
                                                                            }

                                                                            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                            {
                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                this.ClearArrays();
                                                                                // Index 0 does not avoid combat: block 11 offers
                                                                                // only the attack option, so both indexes reach the
                                                                                // same hostile outcome, one block apart.
                                                                                if (this.choixFait == 0)
                                                                                    this.Jump(11);
                                                                                // The same combat sequence as block 11, run at once:
                                                                                // faction change, the other character leaves, the
                                                                                // player is added as an enemy, and the conversation
                                                                                // ends at 5.
                                                                                if (this.choixFait == 1)
                                                                                {
                                                                                    this.ChangeFaction("evilNPC");
                                                                                    ((PNJ)GameObject.Find("- BabyMage").GetComponent(typeof(PNJ))).LeaveScreen();
                                                                                    this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
                                                                                    this.End(5);
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                            if (this.scriptPNJDial.blocDisplayed == 17)
                                                                            {
                                                                                this.textLine.Push("...........enfin, si vous insistez :");
                                                                                this.textLine.Push("Tout a commencé il y a quelques années...");
                                                                                this.choices.Push("Mais, je n\'ai pas insis~");
                                                                                this.textLineEn.Push("..............but if you insist :");
                                                                                this.textLineEn.Push("It all started a few years ago...");
                                                                                this.choicesEn.Push("But, I didn\'t insi~");
                                                                                if (this.language == 1)
                                                                                {
                                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                                    this.textLine = new Array();
                                                                                    this.choices = new Array();
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                                    this.textLineEn = new Array();
                                                                                    this.choicesEn = new Array();
                                                                                }

                                                                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                {
                                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                    this.ClearArrays();
                                                                                    // Only index 0 is tested; with one option there is
                                                                                    // no other branch.
                                                                                    if (this.choixFait == 0)
                                                                                        this.Jump(18);
                                                                                }
                                                                            }
                                                                            else
                                                                                if (this.scriptPNJDial.blocDisplayed == 18)
                                                                                {
                                                                                    this.textLine.Push("Je travaillais à mon bureau quand soudain, j\'ai senti quelque chose de bizarre.");
                                                                                    this.textLine.Push("Les autres mages ne l\'ont pas senti, mais moi si. Quelque chose venait de se passer...");
                                                                                    this.choices.Push("Quoi ?");
                                                                                    this.textLineEn.Push("I was working at my desk when suddenly, I felt something weird.");
                                                                                    this.textLineEn.Push("Other mages did not sensed it, but I did. Something happened...");
                                                                                    this.choicesEn.Push("What ?");
                                                                                    if (this.language == 1)
                                                                                    {
                                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                                        this.textLine = new Array();
                                                                                        this.choices = new Array();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                                        this.textLineEn = new Array();
                                                                                        this.choicesEn = new Array();
                                                                                    }

                                                                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                    {
                                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                        this.ClearArrays();
                                                                                        if (this.choixFait == 0)
                                                                                            this.Jump(19);
                                                                                    }
                                                                                }
                                                                                else
                                                                                    if (this.scriptPNJDial.blocDisplayed == 19)
                                                                                    {
                                                                                        this.textLine.Push("Ca m\'a pris des années pour le découvrir mais aujourd\'hui j\'ai trouvé la source de ce trouble.");
                                                                                        this.textLine.Push("Ce bébé... Il possède un tel Don du Myrne !");
                                                                                        this.choices.Push("Un quoi ?");
                                                                                        this.textLineEn.Push("It took me years to figure it out but now I have found the source of the disorder.");
                                                                                        this.textLineEn.Push("That baby... He got such a Gift of Myrne !");
                                                                                        this.choicesEn.Push("A what ?");
                                                                                        if (this.language == 1)
                                                                                        {
                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                            this.textLine = new Array();
                                                                                            this.choices = new Array();
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                            this.textLineEn = new Array();
                                                                                            this.choicesEn = new Array();
                                                                                        }

                                                                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                        {
                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                            this.ClearArrays();
                                                                                            if (this.choixFait == 0)
                                                                                                this.Jump(20);
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                        if (this.scriptPNJDial.blocDisplayed == 20)
                                                                                        {
                                                                                            this.textLine.Push("Le Don du Myrne.");
                                                                                            // The quotation marks inside this line are escaped
                                                                                            // so they appear as part of the displayed text.
                                                                                            this.textLine.Push("Les gens qui n\'y comprennent rien, comme vous, l\'appellent généralement \"magie\".");
                                                                                            this.choices.Push("Ohh...");
                                                                                            this.textLineEn.Push("Gift of Myrne.");
                                                                                            this.textLineEn.Push("People who don\'t understand it, like you, usually call that \"magic\".");
                                                                                            this.choicesEn.Push("Ohh...");
                                                                                            if (this.language == 1)
                                                                                            {
                                                                                                this.scriptPNJDial.Text(this.textLine);
                                                                                                this.scriptPNJDial.Choice(this.choices);
                                                                                                this.textLine = new Array();
                                                                                                this.choices = new Array();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.scriptPNJDial.Text(this.textLineEn);
                                                                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                this.textLineEn = new Array();
                                                                                                this.choicesEn = new Array();
                                                                                            }

                                                                                            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                            {
                                                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                this.ClearArrays();
                                                                                                if (this.choixFait == 0)
                                                                                                    this.Jump(21);
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            if (this.scriptPNJDial.blocDisplayed == 21)
                                                                                            {
                                                                                                this.textLine.Push("Quoiqu\'il en soit je dois emmener ce bébé et l\'aider a développer son Don.");
                                                                                                this.textLine.Push("Mais ses parents n\'étaient pas d\'accord.");
                                                                                                this.choices.Push("Alors vous avez tué tout le monde, juste pour ça ?!");
                                                                                                this.textLineEn.Push("Anyway I have to take this baby and help him develop his gift.");
                                                                                                this.textLineEn.Push("But his parents did not agree.");
                                                                                                this.choicesEn.Push("So you killed everyone, just for that ?!");
                                                                                                if (this.language == 1)
                                                                                                {
                                                                                                    this.scriptPNJDial.Text(this.textLine);
                                                                                                    this.scriptPNJDial.Choice(this.choices);
                                                                                                    this.textLine = new Array();
                                                                                                    this.choices = new Array();
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                    this.textLineEn = new Array();
                                                                                                    this.choicesEn = new Array();
                                                                                                }

                                                                                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                                {
                                                                                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                    this.ClearArrays();
                                                                                                    if (this.choixFait == 0)
                                                                                                        this.Jump(22);
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                                if (this.scriptPNJDial.blocDisplayed == 22)
                                                                                                {
                                                                                                    this.textLine.Push("Heu... Ben... oui... Dis comme ça, ça semble un peu extrême.");
                                                                                                    this.textLine.Push("Mais quel autre choix est-ce que j\'avais ?");
                                                                                                    this.choices.Push("Heu... le kidnapping?");
                                                                                                    this.textLineEn.Push("Well, yes... Put in that way, it seems a little bit extreme.");
                                                                                                    this.textLineEn.Push("But what other choice did I have?");
                                                                                                    this.choicesEn.Push("Er... kidnapping?");
                                                                                                    if (this.language == 1)
                                                                                                    {
                                                                                                        this.scriptPNJDial.Text(this.textLine);
                                                                                                        this.scriptPNJDial.Choice(this.choices);
                                                                                                        this.textLine = new Array();
                                                                                                        this.choices = new Array();
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                        this.textLineEn = new Array();
                                                                                                        this.choicesEn = new Array();
                                                                                                    }

                                                                                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                                    {
                                                                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                        this.ClearArrays();
                                                                                                        // After this jump the route runs 15, 16, and from
                                                                                                        // there to 11 or straight to combat.
                                                                                                        if (this.choixFait == 0)
                                                                                                            this.Jump(15);
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                    if (this.scriptPNJDial.blocDisplayed == 2000)
                                                                                                    {
                                                                                                        // ClearArrays runs at the start of every frame here,
                                                                                                        // before the assignments by index below write slots
                                                                                                        // 0 and 1.
                                                                                                        this.ClearArrays();
                                                                                                        // Slots are written directly instead of pushed:
                                                                                                        // textLine and choices get the French error texts,
                                                                                                        // textLineEn and choicesEn the English ones.
                                                                                                        this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                        this.textLine[1] = "### Merci de le signaler au développeur du jeu: lantanor@gmail.com ###";
                                                                                                        this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                        this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                        this.textLineEn[0] = "### Error in the dialogue ###";
                                                                                                        this.textLineEn[1] = "### Thanks to feed back to the dev: lantanor@gmail.com ###";
                                                                                                        this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                                                        this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                                                        // The language test still picks which set is shown,
                                                                                                        // but neither branch here assigns new arrays to the
                                                                                                        // ones it passed.
                                                                                                        if (this.language == 1)
                                                                                                        {
                                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                        }

                                                                                                        // Only textLine is given a new Array after display;
                                                                                                        // the other arrays are rebuilt by the ClearArrays
                                                                                                        // call at the start of the next frame of this block.
                                                                                                        this.textLine = new Array();
                                                                                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                                        {
                                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                            this.ClearArrays();
                                                                                                            // Both options end the conversation with End(0),
                                                                                                            // which stores block 0, so the next opening restarts
                                                                                                            // from the first block; option 1 also prints a
                                                                                                            // console hint about how the block chain is written.
                                                                                                            if (this.choixFait == 0)
                                                                                                                this.End(0);
                                                                                                            else
                                                                                                                if (this.choixFait == 1)
                                                                                                                {
                                                                                                                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                                    this.End(0);
                                                                                                                }
                                                                                                        }

                                                                                                        // Logged on every frame block 2000 is shown,
                                                                                                        // prefixed with this object's name.
                                                                                                        Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Fallback for any block number without a branch,
                                                                                                        // for example a Jump or a saved value naming a
                                                                                                        // number not listed above: it shows the same error
                                                                                                        // screen as block 2000 and handles Enter the same
                                                                                                        // way.
                                                                                                        this.ClearArrays();
                                                                                                        this.textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                        this.textLine[1] = "### Merci de le signaler au développeur du jeu: lantanor@gmail.com ###";
                                                                                                        this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                        this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                        this.textLineEn[0] = "### Error in the dialogue ###";
                                                                                                        this.textLineEn[1] = "### Thanks to feed back to the dev: lantanor@gmail.com ###";
                                                                                                        this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                                                                                        this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
                                                                                                        if (this.language == 1)
                                                                                                        {
                                                                                                            this.scriptPNJDial.Text(this.textLine);
                                                                                                            this.scriptPNJDial.Choice(this.choices);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                                                                        }

                                                                                                        this.textLine = new Array();
                                                                                                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                                                        {
                                                                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                                                            this.ClearArrays();
                                                                                                            // As in block 2000, both options reset the
                                                                                                            // conversation to block 0 through End(0), so the
                                                                                                            // unknown block number is replaced when the window
                                                                                                            // closes.
                                                                                                            if (this.choixFait == 0)
                                                                                                                this.End(0);
                                                                                                            else
                                                                                                                if (this.choixFait == 1)
                                                                                                                {
                                                                                                                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                                                    this.End(0);
                                                                                                                }
                                                                                                        }

                                                                                                        // The warning includes the unknown block number;
                                                                                                        // RuntimeServices.op_Addition joins the name, the
                                                                                                        // text and the integer late-bound, turning the
                                                                                                        // number into text.
                                                                                                        Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"));
                                                                                                    }
        }

    /// <summary>
    /// Resets all four arrays between blocks: the choice arrays are rebuilt with numberOfChoicesMax
    /// slots each and the text arrays become empty Arrays. With the default 4, choices ends up as
    /// four empty strings after the loop.
    /// </summary>
    public virtual void ClearArrays()
    {
        // A new string array is converted to a UnityScript Array, so each call gives the field a
        // new object instead of clearing the one previously handed to PNJDialogue.
        this.choices = (Array)new string[this.numberOfChoicesMax];
        this.choicesEn = (Array)new string[this.numberOfChoicesMax];
        this.textLine = new Array();
        this.textLineEn = new Array();
        // choiceCount equals numberOfChoicesMax, so the loop sets every slot of choices to the
        // empty string.
        int choiceCount = this.choices.length;
        int i = 0;
        while (i < choiceCount)
        {
            this.choices[i] = string.Empty;
            i++;
        }

        int lineCount = this.textLine.length;
        int j = 0;
        while (j < lineCount)
        {
            this.textLine[j] = string.Empty;
            j++;
        }
    }

    /// <summary>
    /// Moves the conversation to another block by writing PNJDialogue.blocDisplayed. The new block
    /// is pushed and shown from the next Update, since Dialogue has already chosen its branch for
    /// this frame; the dialogue stays open and nothing is saved.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the conversation and sets the block the next opening starts from. For example End(5)
    /// after a fight leaves blocDisplayed at 5, so talking again shows block 5, while End(0) from
    /// the error screen restarts at block 0.
    /// </summary>
    public virtual void End(int nextHop)
    {
        // Display(false) is a coroutine on PNJDialogue started from this component; the following
        // steps run in the same frame without waiting for it to finish.
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        // blocDisplayed is set before Save is called, so Save runs with the new block number
        // already in place.
        this.scriptPNJDial.blocDisplayed = nextHop;
        // Arrays are cleared here as well, so lines pushed before closing are not carried into the
        // next opening.
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Makes the character hostile without touching its faction flags: sets PNJ.hatePlayer, then
    /// starts AddToEnemies with the object found by the Player tag, which must exist.
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Puts the character in a single faction by first clearing all five PNJ faction flags and then
    /// setting the one whose name matches. The comparison is exact and case-sensitive, so "EvilNPC"
    /// matches nothing; a name that matches none of the five, including null, leaves every flag
    /// false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        // All five flags are cleared before the match, so this method never leaves two of its
        // faction flags set at once.
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC")
            this.scriptPNJ.npcFaction = true;
        else
            if (faction == "madNPC")
                this.scriptPNJ.madNPCFaction = true;
            else
                if (faction == "evilNPC")
                {
                    this.scriptPNJ.evilNPCFaction = true;
                    // Only "evilNPC" and "monster" also disable PNJDialogue; "NPC", "madNPC" and
                    // "passiveMonster" leave the dialogue component enabled.
                    this.scriptPNJDial.enabled = false;
                }
                else
                    if (faction == "monster")
                    {
                        this.scriptPNJ.monsterFaction = true;
                        this.scriptPNJDial.enabled = false;
                    }
                    else
                        if (faction == "passiveMonster")
                            this.scriptPNJ.passiveMonsterFaction = true;
    }

    /// <summary>
    /// Sets both the French and English names on PNJ. PNJDialogue is asked to reposition and
    /// re-read its name only when its current nameOf differs from both new names, so calling with
    /// the name already shown changes nothing further.
    /// </summary>
    public virtual void ChangeName(string newName, string newNameEn)
    {
        this.scriptPNJ.nameOf = newName;
        this.scriptPNJ.nameOfEn = newNameEn;
        if (this.scriptPNJDial.nameOf != newName && this.scriptPNJDial.nameOf != newNameEn)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.GetName();
        }
    }

    /// <summary>
    /// Unity calls this when the mouse button is pressed over this object's collider; it re-reads
    /// the language preference so a click picks up a language changed since Start or the last
    /// trigger.
    /// </summary>
    public virtual void OnMouseDown()
    {
        this.language = PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// Caches the same player data as Start, but from the collider entering this object's trigger.
    /// The root transform's tag is tested, so a collider on any child of the player hierarchy
    /// counts as long as the root is tagged Player; every other collider is ignored.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            // The components are read from the root, so StatsPlayer, Switches and Inventory must
            // be on the root object, not on the child that touched the trigger.
            object nameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string))
                nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
            this.playerName = (string)nameValue;
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // Language is refreshed on every player entry, so walking back into the trigger picks
            // up a preference changed in between.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Turns this dialogue off for one player class: class 0 is checked against disableIfMage, 1
    /// against disableIfArcher and 2 against disableIfKnight. Setting enabled to false stops Unity
    /// calling Update, so Dialogue no longer runs. For example VerifyClass(1) with disableIfArcher
    /// set disables the component, while VerifyClass(1) with only disableIfMage set leaves it
    /// enabled. Other class numbers disable nothing, and the method never re-enables the component.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage)
            this.enabled = false;
        else
            if (classeJoueur == 1 && this.disableIfArcher)
                this.enabled = false;
            else
                if (classeJoueur == 2 && this.disableIfKnight)
                    this.enabled = false;
        // Stored after the checks, so it records the latest class even when the component has just
        // been disabled.
        this.playerClass = classeJoueur;
    }

    public virtual void Main()
    {
    }
}
