/*
 * Runs a branching conversation for one NPC, using the PNJDialogue and PNJ components on the same
 * GameObject. While PNJDialogue reports the dialogue as displayed, Update calls Dialogue on every
 * frame. Dialogue builds the lines and choices for the current bloc (PNJDialogue.blocDisplayed),
 * hands them over, and on Enter reads the chosen index and moves to another bloc. Jump only
 * changes the bloc, and the next frame renders it. End closes the dialogue, stores the bloc the
 * next conversation opens on, and calls Save. The player's Switches, Inventory and StatsPlayer and
 * the language setting are cached in Start or OnTriggerEnter, and the blocs that check gold or
 * switches need one of these to have run.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[System.SerializableAttribute()]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/gardeBanditEntreeCampW")]
public class gardeBanditEntreeCampW : MonoBehaviour
{
    /// <summary>
    /// Player's Switches component, cached in Start or OnTriggerEnter. Blocs 3 read it through
    /// HasSwitch("passeSylBanditsWest"), so it must be set before the conversation reaches that
    /// bloc.
    /// </summary>
    private Switches Switches;
    
    /// <summary>
    /// Dialogue display component on this GameObject. It owns blocDisplayed, the displayed flag,
    /// ValidateChoice, Save and the Display coroutine, and all bloc changes go through it.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    
    /// <summary>
    /// NPC component on this GameObject. Used for the hostile outcome (hatePlayer, AddToEnemies,
    /// PlusImmobile) and by ChangeFaction to rewrite its faction flags.
    /// </summary>
    private PNJ scriptPNJ;
    
    /// <summary>
    /// Player's StatsPlayer, used only to pass negative gold amounts to GetGold when the player
    /// accepts a paid passage.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    
    /// <summary>
    /// Player's Inventory. Blocs 4, 8 and 11 query HasGold both to pick which choice text appears
    /// and to decide what a validated choice does.
    /// </summary>
    private Inventory Inventaire;
    
    /// <summary>
    /// French text lines for the current bloc. A bloc pushes its lines here, and the array is
    /// replaced with a new one right after it is handed to PNJDialogue, so each frame starts from
    /// an empty list.
    /// </summary>
    private UnityScript.Lang.Array textLine;
    
    /// <summary>
    /// English text lines. Every bloc pushes only empty strings here, so a player whose language is
    /// not 1 is shown empty lines.
    /// </summary>
    private UnityScript.Lang.Array textLineEn;
    
    /// <summary>
    /// Index returned by the most recent ValidateChoice. It is compared against small constants
    /// right after it is read, and only one of a bloc's tests can match because the constants
    /// differ.
    /// </summary>
    private int choixFait;
    
    /// <summary>
    /// Size of the choice arrays that ClearArrays rebuilds. It defaults to 4, which is the largest
    /// number of choices any bloc pushes (blocs 0 and 4 push 4 each, counting blank placeholders).
    /// </summary>
    public int numberOfChoicesMax;
    
    /// <summary>
    /// French choice texts for the current bloc. Position matters: the index the player validates
    /// is the position here, which is why blocs push " " placeholders to keep later choices at
    /// fixed indexes.
    /// </summary>
    private UnityScript.Lang.Array choices;
    
    /// <summary>
    /// English choice texts. No bloc pushes into it, so it holds only what ClearArrays or the
    /// constructor left in it.
    /// </summary>
    private UnityScript.Lang.Array choicesEn;
    
    /// <summary>
    /// Read from PlayerPrefs key "Language" with default 0. Exactly 1 selects the French arrays,
    /// and any other value selects the English ones.
    /// </summary>
    private int language;
    
    /// <summary>
    /// Cached player name, read through a runtime property lookup. It is stored but not used in any
    /// dialogue line.
    /// </summary>
    private string playerName;
    
    /// <summary>
    /// Checked by VerifyClass: when the class index passed in is 0 and this is set, the component
    /// disables itself.
    /// </summary>
    public bool disableIfMage;
    
    public bool disableIfArcher;
    
    public bool disableIfKnight;
    
    /// <summary>
    /// Last class index passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;
    
    /// <summary>
    /// Starts with empty arrays so the first Dialogue frame can push into them before ClearArrays
    /// has ever run. numberOfChoicesMax is set here, but a value saved on the component in the
    /// inspector replaces it.
    /// </summary>
    public gardeBanditEntreeCampW()
    {
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        this.numberOfChoicesMax = 4;
        this.choices = new UnityScript.Lang.Array();
        this.choicesEn = new UnityScript.Lang.Array();
    }
    
    /// <summary>
    /// Caches the two components on this GameObject unconditionally, but caches player data only
    /// for NPCs whose dialogue opens immediately. Other NPCs get the player data from
    /// OnTriggerEnter instead.
    /// </summary>
    public virtual void Start()
    {
        // Both lookups are by type name string. If either component is missing, the later member
        // accesses on it fail.
        this.scriptPNJDial = ((PNJDialogue)this.GetComponent("PNJDialogue"));
        this.scriptPNJ = ((PNJ)this.GetComponent("PNJ"));
        // With displayRightAway the dialogue can show before any trigger contact, so the player
        // references must be ready at start-up.
        if (this.scriptPNJDial.displayRightAway)
        {
            // Finds the first object tagged "Player". The components below are read from that
            // object itself, not from its children.
            GameObject player = GameObject.FindWithTag("Player");
            object temp_Object = (player.GetComponent("StatsPlayer"));
            // playerName is read as an untyped property and coerced to string when it is not
            // already one. The cast on the next step then succeeds for any value the coercion
            // accepts.
            object temp_Object2 = UnityRuntimeServices.GetProperty(temp_Object, "playerName");
            if (false == temp_Object2 is string)
            {
                temp_Object2 = RuntimeServices.Coerce(temp_Object2, typeof(string));
            }
            this.playerName = (string)temp_Object2;
            object temp_Object3 = (player.GetComponent("Switches"));
            this.Switches = (Switches)(temp_Object3);
            object temp_Object4 = (player.GetComponent("Inventory"));
            this.Inventaire = (Inventory)(temp_Object4);
            object temp_Object5 = (player.GetComponent("StatsPlayer"));
            this.scriptStatsPlayer = (StatsPlayer)(temp_Object5);
            // Read once here. A change to the "Language" preference is only picked up by the next
            // Start or OnTriggerEnter.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// The dialogue is rebuilt and re-sent on every frame it is shown, and input is polled in the
    /// same pass. Nothing happens while displayed is false.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed)
        {
            this.Dialogue();
        }
    }
    
    /// <summary>
    /// Renders the bloc named by scriptPNJDial.blocDisplayed and handles Enter. Each bloc follows
    /// the same steps: push lines and choices, send the chosen language's arrays to Text and
    /// Choice, replace the sent arrays with fresh ones, then on Enter read ValidateChoice, call
    /// ClearArrays and branch. Blocs that are not listed (and bloc 2000) show a fallback error
    /// dialogue.
    /// </summary>
    public virtual void Dialogue()
    {
        // Bloc 0 is the opening bloc. Choices map as 0 to bloc 1, 1 to bloc 2 (fight), 2 to
        // End(0), and 3 to bloc 3 (bargain).
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("Grrr...");
            this.textLine.Push("Dégage !");
            this.choices.Push("Hey ! Mais je veux tout visiter moi !");
            this.choices.Push("[Se jeter sur lui et l\'attaquer !]");
            this.choices.Push("Très bien, je m\'en vais");
            this.choices.Push("On peux peut-être s\'arranger...");
            // Two empty English lines keep the English text array the same length as the French
            // one.
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);
            // The send happens every frame, so PNJDialogue always holds the current bloc's content
            // even on frames without input.
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                // New arrays are needed because Push appends. Without the reset, the next frame
                // would push the same lines again onto the old arrays and the bloc would show
                // duplicates.
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            // Either Enter key validates. GetKeyDown is true only on the frame the key goes down,
            // so one press validates one choice.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ValidateChoice returns the selected index. ClearArrays follows at once so that
                // whatever bloc comes next starts from empty buffers.
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // These tests run one after another rather than as an else chain. That is harmless
                // here because each compares choixFait with a different constant.
                if (this.choixFait == 0)
                {
                    this.Jump(1);
                }
                if (this.choixFait == 1)
                {
                    this.Jump(2);
                }
                if (this.choixFait == 2)
                {
                    // End(0) closes the dialogue and makes bloc 0 the start of the next
                    // conversation. Declining here just resets the guard.
                    this.End(0);
                }
                if (this.choixFait == 3)
                {
                    this.Jump(3);
                }
            }
        }
        else
        {
            // Bloc 1: the guard explains the refusal. Choice 0 ends back at bloc 0, choice 1 goes
            // to the fight bloc 2, and choice 2 goes to the bargaining bloc 3.
            if (this.scriptPNJDial.blocDisplayed == 1)
            {
                this.textLine.Push("On aime pas trop que des gens viennent fouiner partout ici.");
                this.textLine.Push("Si tu veux visiter, faudra me passer sur le corps !");
                this.choices.Push("Bon bon, je m\'en vais");
                this.choices.Push("C\'est exactement ce que je vais faire [Dégainer votre arme]");
                this.choices.Push("On peux peut-être s\'arranger...");
                this.textLineEn.Push(string.Empty);
                this.textLineEn.Push(string.Empty);
                if (this.language == 1)
                {
                    this.scriptPNJDial.Text(this.textLine);
                    this.scriptPNJDial.Choice(this.choices);
                    this.textLine = new UnityScript.Lang.Array();
                    this.choices = new UnityScript.Lang.Array();
                }
                else
                {
                    this.scriptPNJDial.Text(this.textLineEn);
                    this.scriptPNJDial.Choice(this.choicesEn);
                    this.textLineEn = new UnityScript.Lang.Array();
                    this.choicesEn = new UnityScript.Lang.Array();
                }
                if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                    this.ClearArrays();
                    if (this.choixFait == 0)
                    {
                        this.End(0);
                    }
                    if (this.choixFait == 1)
                    {
                        this.Jump(2);
                    }
                    if (this.choixFait == 2)
                    {
                        this.Jump(3);
                    }
                }
            }
            else
            {
                // Bloc 2 is the fight outcome. It has a single choice, and validating it makes the
                // NPC hostile and closes the dialogue.
                if (this.scriptPNJDial.blocDisplayed == 2)
                {
                    this.textLine.Push("Pauvre imbécile !");
                    this.textLine.Push("ALERTE ! ON EST ATTAQUÉS !!");
                    this.choices.Push("[Attaquer]");
                    this.textLineEn.Push(string.Empty);
                    this.textLineEn.Push(string.Empty);
                    if (this.language == 1)
                    {
                        this.scriptPNJDial.Text(this.textLine);
                        this.scriptPNJDial.Choice(this.choices);
                        this.textLine = new UnityScript.Lang.Array();
                        this.choices = new UnityScript.Lang.Array();
                    }
                    else
                    {
                        this.scriptPNJDial.Text(this.textLineEn);
                        this.scriptPNJDial.Choice(this.choicesEn);
                        this.textLineEn = new UnityScript.Lang.Array();
                        this.choicesEn = new UnityScript.Lang.Array();
                    }
                    if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                    {
                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                        this.ClearArrays();
                        // Order of effects: the sibling PNJComplexBehavior runs SetCreaturesTo,
                        // then AttackPlayer marks the player as hated and starts the enemy
                        // registration, then PlusImmobile is called on PNJ, and finally End(0).
                        if (this.choixFait == 0)
                        {
                            // PNJComplexBehavior is looked up by type. If it is absent the cast
                            // yields null and the SetCreaturesTo call fails before the attack is
                            // set up.
                            object temp_Object71 = ((PNJComplexBehavior)this.GetComponent(typeof(PNJComplexBehavior)));
                            ((PNJComplexBehavior)temp_Object71).SetCreaturesTo();
                            this.AttackPlayer();
                            this.scriptPNJ.PlusImmobile();
                            // The dialogue is reset to bloc 0, so if it is displayed again it
                            // opens on the guard's first lines.
                            this.End(0);
                        }
                    }
                }
                else
                {
                    // Bloc 3 is bargaining. Choice 0 leads to the 100-gold entry offer in bloc 4.
                    // Choice 1 exists only when the player has the "passeSylBanditsWest" switch
                    // and leads to the pass talk in bloc 10.
                    if (this.scriptPNJDial.blocDisplayed == 3)
                    {
                        this.textLine.Push("Hein ?!");
                        this.textLine.Push("Tu veux faire affaire ?");
                        this.choices.Push("Je pourrais payer un droit de passage");
                        // Without the switch, slot 1 is filled with " " so the list keeps the same
                        // index layout; the switch is tested again when the choice is validated.
                        if (!(this.Switches.HasSwitch("passeSylBanditsWest")))
                        {
                            this.choices.Push(" ");
                        }
                        else
                        {
                            this.choices.Push("Je cherche a me procurer un passe pour entrer à Syl");
                        }
                        this.textLineEn.Push(string.Empty);
                        this.textLineEn.Push(string.Empty);
                        if (this.language == 1)
                        {
                            this.scriptPNJDial.Text(this.textLine);
                            this.scriptPNJDial.Choice(this.choices);
                            this.textLine = new UnityScript.Lang.Array();
                            this.choices = new UnityScript.Lang.Array();
                        }
                        else
                        {
                            this.scriptPNJDial.Text(this.textLineEn);
                            this.scriptPNJDial.Choice(this.choicesEn);
                            this.textLineEn = new UnityScript.Lang.Array();
                            this.choicesEn = new UnityScript.Lang.Array();
                        }
                        if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                        {
                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                            this.ClearArrays();
                            if (this.choixFait == 0)
                            {
                                this.Jump(4);
                            }
                            // The switch is read again at validation time rather than remembered
                            // from display. With the switch, choice 1 goes to bloc 10; without it,
                            // picking the blank slot re-selects bloc 3, which is the bloc already
                            // shown.
                            if (this.choixFait == 1 && this.Switches.HasSwitch("passeSylBanditsWest"))
                            {
                                this.Jump(10);
                            }
                            else
                            {
                                if (this.choixFait == 1 && !(this.Switches.HasSwitch("passeSylBanditsWest")))
                                {
                                    this.Jump(3);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Bloc 4 is the 100-gold entry offer. Slot 0 always declines. Slot 1 holds
                        // the accept text only when HasGold(100) is true, and slot 2 holds the
                        // "not enough" text only when it is false, so exactly one of slots 1 and 2
                        // is blank.
                        if (this.scriptPNJDial.blocDisplayed == 4)
                        {
                            this.textLine.Push("Ah ah ! T\'es culloté toi !");
                            this.textLine.Push("Hmm... Hé bien disons que pour 100 pièces d\'or, je te laisse circuler dans le camps.");
                            this.choices.Push("Hmmmm, une autre fois peut-être");
                            // HasGold is queried separately for each slot. The text shown and the
                            // branch taken are computed at different moments but from the same
                            // inventory state within this frame.
                            if (this.Inventaire.HasGold(100))
                            {
                                this.choices.Push("C\'est d\'accord !");
                            }
                            else
                            {
                                this.choices.Push(" ");
                            }
                            // Example with 60 gold: choices are decline, blank, "not enough".
                            // Validating index 2 leads to bloc 5. With 150 gold the list is
                            // decline, accept, blank.
                            if (!(this.Inventaire.HasGold(100)))
                            {
                                this.choices.Push("Je n\'ai pas cette somme");
                            }
                            else
                            {
                                this.choices.Push(" ");
                            }
                            this.textLineEn.Push(string.Empty);
                            this.textLineEn.Push(string.Empty);
                            if (this.language == 1)
                            {
                                this.scriptPNJDial.Text(this.textLine);
                                this.scriptPNJDial.Choice(this.choices);
                                this.textLine = new UnityScript.Lang.Array();
                                this.choices = new UnityScript.Lang.Array();
                            }
                            else
                            {
                                this.scriptPNJDial.Text(this.textLineEn);
                                this.scriptPNJDial.Choice(this.choicesEn);
                                this.textLineEn = new UnityScript.Lang.Array();
                                this.choicesEn = new UnityScript.Lang.Array();
                            }
                            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                            {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                                // Declining with choice 0 goes to bloc 5, where the guard sends
                                // the player away.
                                if (this.choixFait == 0)
                                {
                                    this.Jump(5);
                                }
                                // Example with 150 gold and choice 1: GetGold is called with -100,
                                // then Jump(9), and bloc 9 moves the player on the next frame.
                                if (this.choixFait == 1 && this.Inventaire.HasGold(100))
                                {
                                    this.scriptStatsPlayer.GetGold(-100);
                                    this.Jump(9);
                                }
                                else
                                {
                                    // Picking the blank slot 1 while short of gold re-selects bloc
                                    // 4 and just shows the same offer again.
                                    if (this.choixFait == 1 && !(this.Inventaire.HasGold(100)))
                                    {
                                        this.Jump(4);
                                    }
                                }
                                // This test runs after a possible payment above, but it cannot
                                // change the outcome because choixFait is 1 in that case and 2
                                // here.
                                if (this.choixFait == 2 && !(this.Inventaire.HasGold(100)))
                                {
                                    this.Jump(5);
                                }
                                else
                                {
                                    // Picking the blank slot 2 while able to pay also stays on
                                    // bloc 4.
                                    if (this.choixFait == 2 && this.Inventaire.HasGold(100))
                                    {
                                        this.Jump(4);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Bloc 5 is a dismissal with one choice. Validating it ends the
                            // dialogue at bloc 0, so the next talk restarts from the beginning.
                            if (this.scriptPNJDial.blocDisplayed == 5)
                            {
                                this.textLine.Push("Bon...");
                                this.textLine.Push("Ben si tu n\'es pas là pour affaires... Déguerpis !");
                                this.choices.Push("A plus tard !");
                                this.textLineEn.Push(string.Empty);
                                this.textLineEn.Push(string.Empty);
                                if (this.language == 1)
                                {
                                    this.scriptPNJDial.Text(this.textLine);
                                    this.scriptPNJDial.Choice(this.choices);
                                    this.textLine = new UnityScript.Lang.Array();
                                    this.choices = new UnityScript.Lang.Array();
                                }
                                else
                                {
                                    this.scriptPNJDial.Text(this.textLineEn);
                                    this.scriptPNJDial.Choice(this.choicesEn);
                                    this.textLineEn = new UnityScript.Lang.Array();
                                    this.choicesEn = new UnityScript.Lang.Array();
                                }
                                if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                {
                                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                                    this.ClearArrays();
                                    if (this.choixFait == 0)
                                    {
                                        this.End(0);
                                    }
                                }
                            }
                            else
                            {
                                // Bloc 6 follows the passage: bloc 9 jumps here after moving the
                                // player. Validating ends the dialogue and sets bloc 7 as the
                                // start of the next conversation.
                                if (this.scriptPNJDial.blocDisplayed == 6)
                                {
                                    this.textLine.Push("Et voilà...");
                                    this.textLine.Push("Pas de blague hein !");
                                    this.choices.Push("Non, non, pas de soucis");
                                    this.textLineEn.Push(string.Empty);
                                    this.textLineEn.Push(string.Empty);
                                    if (this.language == 1)
                                    {
                                        this.scriptPNJDial.Text(this.textLine);
                                        this.scriptPNJDial.Choice(this.choices);
                                        this.textLine = new UnityScript.Lang.Array();
                                        this.choices = new UnityScript.Lang.Array();
                                    }
                                    else
                                    {
                                        this.scriptPNJDial.Text(this.textLineEn);
                                        this.scriptPNJDial.Choice(this.choicesEn);
                                        this.textLineEn = new UnityScript.Lang.Array();
                                        this.choicesEn = new UnityScript.Lang.Array();
                                    }
                                    if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                    {
                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                        this.ClearArrays();
                                        if (this.choixFait == 0)
                                        {
                                            // End(7) switches this NPC's next conversation to the
                                            // "back again" lines of bloc 7 instead of the opening
                                            // bloc 0.
                                            this.End(7);
                                        }
                                    }
                                }
                                else
                                {
                                    // Bloc 7 is the guard's talk once the player has paid. Choice
                                    // 0 moves the player and makes bloc 8 the next opening. Choice
                                    // 1 closes the dialogue and keeps bloc 7.
                                    if (this.scriptPNJDial.blocDisplayed == 7)
                                    {
                                        this.textLine.Push("Tiens, te revoilà !");
                                        this.textLine.Push("Tu pars déjà ?");
                                        this.choices.Push("Oui");
                                        this.choices.Push("Non, j\'ai encore quelques trucs a faire ici");
                                        this.textLineEn.Push(string.Empty);
                                        this.textLineEn.Push(string.Empty);
                                        if (this.language == 1)
                                        {
                                            this.scriptPNJDial.Text(this.textLine);
                                            this.scriptPNJDial.Choice(this.choices);
                                            this.textLine = new UnityScript.Lang.Array();
                                            this.choices = new UnityScript.Lang.Array();
                                        }
                                        else
                                        {
                                            this.scriptPNJDial.Text(this.textLineEn);
                                            this.scriptPNJDial.Choice(this.choicesEn);
                                            this.textLineEn = new UnityScript.Lang.Array();
                                            this.choicesEn = new UnityScript.Lang.Array();
                                        }
                                        if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                        {
                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                            this.ClearArrays();
                                            if (this.choixFait == 0)
                                            {
                                                // The player is looked up by tag four times. The x
                                                // coordinate is set first and then z, each by
                                                // copying position, editing one component and
                                                // writing it back, because Vector3 is a struct. The
                                                // y coordinate is left as it was.
                                                int temp_Int = 830;
                                                UnityEngine.Vector3 temp_Vector = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position;
                                                temp_Vector.x = temp_Int;
                                                UnityEngine.Vector3 temp_Vector1 = temp_Vector;
                                                UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position = temp_Vector1;
                                                int temp_Int2 = -711;
                                                UnityEngine.Vector3 temp_Vector2 = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position;
                                                temp_Vector2.z = temp_Int2;
                                                UnityEngine.Vector3 temp_Vector3 = temp_Vector2;
                                                UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position = temp_Vector3;
                                                // Ending at bloc 8 means the next conversation
                                                // offers the 20-gold passage instead of the "back
                                                // again" lines.
                                                this.End(8);
                                            }
                                            if (this.choixFait == 1)
                                            {
                                                this.End(7);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Bloc 8 offers the passage for 20 gold. Slot 1 is the
                                        // accept text only if HasGold(20) is true and " "
                                        // otherwise. There is no third choice.
                                        if (this.scriptPNJDial.blocDisplayed == 8)
                                        {
                                            this.textLine.Push("Salut ! Tu veux passer ? ");
                                            this.textLine.Push("Comme c\'est toi et qu\'on te connais, tu peux passer pour seulement 20 pièces.");
                                            this.choices.Push("Une autre fois peut-être");
                                            // Example: with 15 gold the list is "another time" and
                                            // blank, and validating the blank slot re-selects bloc
                                            // 8.
                                            if (this.Inventaire.HasGold(20))
                                            {
                                                this.choices.Push("D\'accord !");
                                            }
                                            else
                                            {
                                                this.choices.Push(" ");
                                            }
                                            this.textLineEn.Push(string.Empty);
                                            this.textLineEn.Push(string.Empty);
                                            if (this.language == 1)
                                            {
                                                this.scriptPNJDial.Text(this.textLine);
                                                this.scriptPNJDial.Choice(this.choices);
                                                this.textLine = new UnityScript.Lang.Array();
                                                this.choices = new UnityScript.Lang.Array();
                                            }
                                            else
                                            {
                                                this.scriptPNJDial.Text(this.textLineEn);
                                                this.scriptPNJDial.Choice(this.choicesEn);
                                                this.textLineEn = new UnityScript.Lang.Array();
                                                this.choicesEn = new UnityScript.Lang.Array();
                                            }
                                            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                            {
                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                this.ClearArrays();
                                                if (this.choixFait == 0)
                                                {
                                                    // Declining closes the dialogue and keeps bloc 8 as
                                                    // the next opening, so the 20-gold offer repeats
                                                    // every time.
                                                    this.End(8);
                                                }
                                                // Example with 25 gold: GetGold(-20) is called, then
                                                // bloc 9 runs on the next frame and moves the
                                                // player.
                                                if (this.choixFait == 1 && this.Inventaire.HasGold(20))
                                                {
                                                    this.scriptStatsPlayer.GetGold(-20);
                                                    this.Jump(9);
                                                }
                                                else
                                                {
                                                    if (this.choixFait == 1 && !(this.Inventaire.HasGold(20)))
                                                    {
                                                        this.Jump(8);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Bloc 9 is an action bloc with no real content. It
                                            // sends placeholder texts, then on the same frame,
                                            // without waiting for Enter, calls ValidateChoice,
                                            // moves the player and jumps to bloc 6.
                                            if (this.scriptPNJDial.blocDisplayed == 9)
                                            {
                                                this.textLine.Push(" ");
                                                this.textLine.Push(" ");
                                                this.choices.Push(string.Empty);
                                                this.textLineEn.Push(string.Empty);
                                                this.textLineEn.Push(string.Empty);
                                                if (this.language == 1)
                                                {
                                                    this.scriptPNJDial.Text(this.textLine);
                                                    this.scriptPNJDial.Choice(this.choices);
                                                    this.textLine = new UnityScript.Lang.Array();
                                                    this.choices = new UnityScript.Lang.Array();
                                                }
                                                else
                                                {
                                                    this.scriptPNJDial.Text(this.textLineEn);
                                                    this.scriptPNJDial.Choice(this.choicesEn);
                                                    this.textLineEn = new UnityScript.Lang.Array();
                                                    this.choicesEn = new UnityScript.Lang.Array();
                                                }
                                                // The ValidateChoice result is stored but not
                                                // branched on. Calling it and ClearArrays keeps the
                                                // buffers in the same state the other blocs leave
                                                // them in.
                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                this.ClearArrays();
                                                // Sets x to 860 and then z to -707 on the player's
                                                // position, each through a copy written back to the
                                                // transform. The y coordinate is kept.
                                                int temp_Int3 = 860;
                                                UnityEngine.Vector3 temp_Vector4 = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position;
                                                temp_Vector4.x = temp_Int3;
                                                UnityEngine.Vector3 temp_Vector5 = temp_Vector4;
                                                UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position = temp_Vector5;
                                                int temp_Int4 = -707;
                                                UnityEngine.Vector3 temp_Vector6 = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position;
                                                temp_Vector6.z = temp_Int4;
                                                UnityEngine.Vector3 temp_Vector7 = temp_Vector6;
                                                UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position = temp_Vector7;
                                                // Bloc 6 is then rendered on the next frame, since
                                                // displayed is still true and Update calls Dialogue
                                                // again.
                                                this.Jump(6);
                                            }
                                            else
                                            {
                                                // Bloc 10 is reached only from bloc 3 when the
                                                // player has the "passeSylBanditsWest" switch. It
                                                // has one choice, which leads to bloc 11.
                                                if (this.scriptPNJDial.blocDisplayed == 10)
                                                {
                                                    this.textLine.Push("Ah... M\'oui... On a peut-être ça en stock.");
                                                    this.textLine.Push("Je sais pas trop...");
                                                    this.choices.Push("...");
                                                    this.textLineEn.Push(string.Empty);
                                                    this.textLineEn.Push(string.Empty);
                                                    if (this.language == 1)
                                                    {
                                                        this.scriptPNJDial.Text(this.textLine);
                                                        this.scriptPNJDial.Choice(this.choices);
                                                        this.textLine = new UnityScript.Lang.Array();
                                                        this.choices = new UnityScript.Lang.Array();
                                                    }
                                                    else
                                                    {
                                                        this.scriptPNJDial.Text(this.textLineEn);
                                                        this.scriptPNJDial.Choice(this.choicesEn);
                                                        this.textLineEn = new UnityScript.Lang.Array();
                                                        this.choicesEn = new UnityScript.Lang.Array();
                                                    }
                                                    if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                                    {
                                                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                        this.ClearArrays();
                                                        if (this.choixFait == 0)
                                                        {
                                                            this.Jump(11);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Bloc 11 offers the passage for 20 gold together
                                                    // with a hint about a pass inside. Its branches
                                                    // mirror bloc 8: decline ends at bloc 8, paying
                                                    // jumps to bloc 9, and the blank slot re-selects
                                                    // bloc 11.
                                                    if (this.scriptPNJDial.blocDisplayed == 11)
                                                    {
                                                        this.textLine.Push("Bon, voilà ce qu\'on va faire : Je te laisse passer pour 20 pièces d\'or.");
                                                        this.textLine.Push(" Une fois dans le camp tu trouvera peut-être quelqu\'un avec un passe.");
                                                        this.choices.Push("Peut-être plus tard");
                                                        if (this.Inventaire.HasGold(20))
                                                        {
                                                            this.choices.Push("C\'est d\'accord !");
                                                        }
                                                        else
                                                        {
                                                            this.choices.Push(" ");
                                                        }
                                                        this.textLineEn.Push(string.Empty);
                                                        this.textLineEn.Push(string.Empty);
                                                        if (this.language == 1)
                                                        {
                                                            this.scriptPNJDial.Text(this.textLine);
                                                            this.scriptPNJDial.Choice(this.choices);
                                                            this.textLine = new UnityScript.Lang.Array();
                                                            this.choices = new UnityScript.Lang.Array();
                                                        }
                                                        else
                                                        {
                                                            this.scriptPNJDial.Text(this.textLineEn);
                                                            this.scriptPNJDial.Choice(this.choicesEn);
                                                            this.textLineEn = new UnityScript.Lang.Array();
                                                            this.choicesEn = new UnityScript.Lang.Array();
                                                        }
                                                        if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                                        {
                                                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                            this.ClearArrays();
                                                            if (this.choixFait == 0)
                                                            {
                                                                // Declining here still sets bloc 8 as the next
                                                                // opening, so the next conversation starts from the
                                                                // plain 20-gold offer, not from the pass talk.
                                                                this.End(8);
                                                            }
                                                            // Example with 40 gold and choice 1: GetGold(-20) is
                                                            // called and bloc 9 moves the player, the same as
                                                            // the payment path in bloc 8.
                                                            if (this.choixFait == 1 && this.Inventaire.HasGold(20))
                                                            {
                                                                this.scriptStatsPlayer.GetGold(-20);
                                                                this.Jump(9);
                                                            }
                                                            else
                                                            {
                                                                if (this.choixFait == 1 && !(this.Inventaire.HasGold(20)))
                                                                {
                                                                    this.Jump(11);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Bloc 2000 shows a fixed error dialogue in both
                                                        // languages. It writes the entries by index into the
                                                        // freshly cleared arrays instead of pushing them.
                                                        if (this.scriptPNJDial.blocDisplayed == 2000)
                                                        {
                                                            this.ClearArrays();
                                                            // The error texts are assigned to indexes 0 and 1
                                                            // after ClearArrays, overwriting whatever those
                                                            // positions hold.
                                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@gamestudio.example ###";
                                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                                            this.textLineEn[1] = "### Thanks to feed back to the dev: contact@gamestudio.example ###";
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
                                                            // Only the French text array is replaced after
                                                            // sending. The other arrays keep the indexed error
                                                            // entries, and the next frame writes them again
                                                            // anyway.
                                                            this.textLine = new UnityScript.Lang.Array();
                                                            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                                            {
                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                this.ClearArrays();
                                                                if (this.choixFait == 0)
                                                                {
                                                                    this.End(0);
                                                                }
                                                                else
                                                                {
                                                                    if (this.choixFait == 1)
                                                                    {
                                                                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                        this.End(0);
                                                                    }
                                                                }
                                                            }
                                                            // This warning sits outside the Enter check, so it
                                                            // is logged on every frame the bloc is displayed.
                                                            Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
                                                        }
                                                        else
                                                        {
                                                            // Any bloc number not handled above ends up here and
                                                            // shows the same error dialogue as bloc 2000. Both
                                                            // choices close the dialogue at bloc 0.
                                                            this.ClearArrays();
                                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@gamestudio.example ###";
                                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                                            this.textLineEn[1] = "### Thanks to feed back to the dev: contact@gamestudio.example ###";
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
                                                            this.textLine = new UnityScript.Lang.Array();
                                                            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                                                            {
                                                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                                                this.ClearArrays();
                                                                if (this.choixFait == 0)
                                                                {
                                                                    this.End(0);
                                                                }
                                                                else
                                                                {
                                                                    if (this.choixFait == 1)
                                                                    {
                                                                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                        this.End(0);
                                                                    }
                                                                }
                                                            }
                                                            // The warning names this GameObject and the missing
                                                            // bloc number, built by runtime string
                                                            // concatenation. For example, bloc 12 logs that bloc
                                                            // 12 does not exist. It is logged on every frame the
                                                            // dialogue stays displayed.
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
    
    /// <summary>
    /// Resets the four buffers after a validated choice or an End. The choice arrays are rebuilt
    /// with numberOfChoicesMax entries, and the text arrays are rebuilt empty.
    /// </summary>
    public virtual void ClearArrays()
    {
        // The French and English choice arrays are both created from a string array of
        // numberOfChoicesMax elements, which is 4 by default.
        this.choices = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
        this.choicesEn = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        // Only the French choice array is filled with empty strings. The English choice array
        // keeps whatever elements the constructor gave it.
        int choicesCounter = 0;
        while (choicesCounter < this.choices.length)
        {
            this.choices[choicesCounter] = string.Empty;
            choicesCounter = choicesCounter + 1;
        }
        int textLineCounter = 0;
        while (textLineCounter < this.textLine.length)
        {
            this.textLine[textLineCounter] = string.Empty;
            textLineCounter = textLineCounter + 1;
        }
    }
    
    /// <summary>
    /// Changes only the bloc number. The dialogue stays open, and the next Update renders the new
    /// bloc because displayed is unchanged.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }
    
    /// <summary>
    /// Closes the conversation and records where the next one starts. Called with 0 to restart,
    /// with 7 or 8 to resume later parts, or from the error blocs.
    /// </summary>
    public virtual void End(int nextHop)
    {
        // Display(false) runs as a coroutine on this component. The rest of End runs in the same
        // frame without waiting for it to finish.
        this.StartCoroutine(this.scriptPNJDial.Display(false));
        // Setting the bloc here is what makes End(n) choose the opening bloc of the next
        // conversation.
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        // Save runs last, after blocDisplayed already holds the new value and the buffers are
        // cleared.
        this.scriptPNJDial.Save();
    }
    
    /// <summary>
    /// Makes the NPC hostile: it sets hatePlayer and starts AddToEnemies as a coroutine on this
    /// component, passing the object tagged "Player".
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }
    
    /// <summary>
    /// Sets the NPC's faction from a name. All five flags are cleared first, so at most one is true
    /// afterwards. An unrecognised name, including null, leaves all five false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        // Names are matched exactly and case-sensitively: "NPC", "madNPC", "evilNPC", "monster"
        // and "passiveMonster".
        if (faction == "NPC")
        {
            this.scriptPNJ.npcFaction = true;
        }
        else
        {
            if (faction == "madNPC")
            {
                this.scriptPNJ.madNPCFaction = true;
            }
            else
            {
                if (faction == "evilNPC")
                {
                    this.scriptPNJ.evilNPCFaction = true;
                }
                else
                {
                    if (faction == "monster")
                    {
                        this.scriptPNJ.monsterFaction = true;
                    }
                    else
                    {
                        if (faction == "passiveMonster")
                        {
                            this.scriptPNJ.passiveMonsterFaction = true;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Renames the dialogue speaker. Nothing happens when the name is unchanged, so repeated calls
    /// with the same name trigger no repositioning.
    /// </summary>
    public virtual void ChangeName(string newName)
    {
        if (this.scriptPNJDial.nameOf != newName)
        {
            // ChangeNamePosition is called before the new name is assigned, so at that moment
            // nameOf still holds the old name.
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }
    
    /// <summary>
    /// Caches the player's data when any collider whose root object is tagged "Player" enters this
    /// trigger. This is the path that fills the references for NPCs without displayRightAway.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        // The check uses the root transform, so a collider on a child of the player counts, and
        // the components are then read from that root object.
        if (col.transform.root.tag == "Player")
        {
            object temp_Object3 = (col.transform.root.GetComponent("StatsPlayer"));
            object temp_Object4 = UnityRuntimeServices.GetProperty(temp_Object3, "playerName");
            if (false == temp_Object4 is string)
            {
                temp_Object4 = RuntimeServices.Coerce(temp_Object4, typeof(string));
            }
            this.playerName = (string)temp_Object4;
            object temp_Object5 = (col.transform.root.GetComponent("Switches"));
            this.Switches = (Switches)(temp_Object5);
            object temp_Object6 = (col.transform.root.GetComponent("Inventory"));
            this.Inventaire = (Inventory)(temp_Object6);
            object temp_Object7 = (col.transform.root.GetComponent("StatsPlayer"));
            this.scriptStatsPlayer = (StatsPlayer)(temp_Object7);
            // The language is re-read on every trigger entry, so a changed preference is picked up
            // the next time the player walks in.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    
    /// <summary>
    /// Disables this component, which stops Update from driving the dialogue, when the class index
    /// matches a set disable flag: 0 for disableIfMage, 1 for disableIfArcher, 2 for
    /// disableIfKnight. Other indexes never disable it.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        // Example: VerifyClass(1) with disableIfArcher set disables the component. With only
        // disableIfMage set, it leaves the component enabled.
        if (classeJoueur == 0 && this.disableIfMage)
        {
            this.enabled = false;
        }
        else
        {
            if (classeJoueur == 1 && this.disableIfArcher)
            {
                this.enabled = false;
            }
            else
            {
                if (classeJoueur == 2 && this.disableIfKnight)
                {
                    this.enabled = false;
                }
            }
        }
        // Recorded even when the component was just disabled. A disabled component is never
        // re-enabled here.
        this.playerClass = classeJoueur;
    }
    
    /// <summary>
    /// Empty entry method. Unity does not call a method named Main, and nothing here calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
