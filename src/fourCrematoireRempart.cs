/*
 * Runs a four-step branching interaction with an object, driven each frame by the PNJDialogue
 * component on the same GameObject. Update calls Dialogue while the dialogue is shown, and
 * Dialogue picks its text by the block number PNJDialogue holds. Jump and End are the only ways it
 * moves that number: Jump switches block within the same conversation, while End hides the
 * dialogue, stores the block to resume from and calls Save. The player's Switches, Inventory and
 * stats references are taken either in Start or when the player enters the trigger, and block 1
 * needs Switches to be set by then.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/fourCrematoireRempart")]
public class fourCrematoireRempart : UnityEngine.MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines of the current block. Refilled and handed to PNJDialogue on every frame the
    /// block is shown, then replaced with a fresh array so lines do not pile up across frames.
    /// </summary>
    private UnityScript.Lang.Array textLine;

    /// <summary>
    /// English counterpart of textLine, sent instead of it whenever language is not 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn;

    /// <summary>
    /// Index returned by ValidateChoice. 0 is the first choice pushed for the block, 1 the second.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Slot count ClearArrays gives both choice arrays. Being public and serialized, an Inspector
    /// value replaces the default 4 set in the constructor.
    /// </summary>
    public int numberOfChoicesMax;

    private UnityScript.Lang.Array choices;

    private UnityScript.Lang.Array choicesEn;

    /// <summary>
    /// Read from the "Language" PlayerPrefs key. The value 1 selects the French arrays; any other
    /// value, including the default 0, selects the En arrays.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// The three disable flags are checked only by VerifyClass, against player class 0, 1 and 2
    /// respectively.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    private int playerClass;

    public fourCrematoireRempart()
    {
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        this.numberOfChoicesMax = 4;
        this.choices = new UnityScript.Lang.Array();
        this.choicesEn = new UnityScript.Lang.Array();
    }

    /// <summary>
    /// The player references are fetched here only for dialogues that open at once. Otherwise
    /// OnTriggerEnter fills them in when the player arrives.
    /// </summary>
    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
        if (this.scriptPNJDial.displayRightAway)
        {
            UnityEngine.GameObject gameObject = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read by property name through the UnityScript runtime and coerced to
            // string, not through a typed field.
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(gameObject.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)gameObject.GetComponent("Switches");
            this.Inventaire = (Inventory)gameObject.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)gameObject.GetComponent("StatsPlayer");
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update()
    {
        // The dialogue is only processed on frames when PNJDialogue reports that it is shown.
        if (this.scriptPNJDial.displayed)
        {
            this.Dialogue();
        }
    }

    /// <summary>
    /// Each branch pushes its lines and choices and hands the selected language's pair to
    /// PNJDialogue. It then reacts only in the frame Enter is pressed, so the block is rebuilt
    /// every frame until the player confirms.
    /// </summary>
    public virtual void Dialogue()
    {
        // Block 0: choice 0 moves to block 1 in the same conversation, and choice 1 closes it with
        // block 0 kept, so the next talk starts over.
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("* Ce four n'est pas utilisé pour cuire du pain, ça semble clair... *");
            this.textLine.Push("* Des tuyaux sortent du four et semblent alimenter tout le bâtiment en chaleur *");
            this.choices.Push("C\'est ignoble ! Je dois mettre un terme à tout ça !");
            this.choices.Push("[Ne rien faire]");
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
            // GetKeyDown is true only in the frame the key goes down, so one press confirms
            // exactly one choice. Either Return or the keypad Enter key counts.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // ClearArrays runs before Jump or End, so the next block starts from empty line
                // arrays. It resets both language pairs, including the one not just replaced
                // above.
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(1);
                if (this.choixFait == 1)
                    this.End(0);
            }
        }
        else
        {
            // Block 1: choice 1 closes with block 1 kept, so reopening skips the intro and asks
            // again.
            if (this.scriptPNJDial.blocDisplayed == 1)
            {
                this.textLine.Push("* En jetant un oeil aux tuyaux, vous vous rendez-compte que le système a été mal conçu *");
                this.textLine.Push("* En poussant le four jusqu\'à sa limite, vous devriez pouvoir déclencher une surchauffe de tous les tuyaux *");
                this.choices.Push("[Charger un maximum de charbon dans le four]");
                this.choices.Push("[Ne rien faire]");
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
                if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
                {
                    this.choixFait = this.scriptPNJDial.ValidateChoice();
                    this.ClearArrays();
                    // Choice 0 has lasting effects: it deactivates the PNJ found by the object
                    // name shown, records a switch, then moves to block 2.
                    if (this.choixFait == 0)
                    {
                        ((ae)this.GetComponent(typeof(ae))).CycleThrough();
                        ((PNJ)UnityEngine.GameObject.Find("- DirecteurPrisonRempart").GetComponent(typeof(PNJ))).Desactive();
                        // Switches is the player's component taken in Start or OnTriggerEnter. If
                        // neither has run, this call has no object to use.
                        if (this.Switches.HasSwitch("JiubLibéré"))
                            this.Switches.AddSwitch("JiubFeu");
                        else
                        {
                            ((PNJ)UnityEngine.GameObject.Find("- Jiub").GetComponent(typeof(PNJ))).Desactive();
                            this.Switches.AddSwitch("JiubMortIncendie");
                        }
                        this.Jump(2);
                    }
                    if (this.choixFait == 1)
                        this.End(1);
                }
            }
            else
            {
                // Block 2 offers a single choice, so only index 0 is handled.
                if (this.scriptPNJDial.blocDisplayed == 2)
                {
                    this.textLine.Push("* Des sifflements aigus se font entendre de partout et les tuyaux commencent a trembler *");
                    this.textLine.Push("*POP* *POP* *POP* * Partout dans le sous-sol, les tuyaux commencent a sauter *");
                    this.choices.Push("Ok, je ferais mieux de me tirer !");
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
                    if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
                    {
                        this.choixFait = this.scriptPNJDial.ValidateChoice();
                        this.ClearArrays();
                        // Toggles the objects listed on ActiveDesactiveObjects, then unlocks each
                        // named door before opening it. It ends with block 3, so every later
                        // interaction lands on the closing block.
                        if (this.choixFait == 0)
                        {
                            ((ActiveDesactiveObjects)this.GetComponent(typeof(ActiveDesactiveObjects))).ActiveDesactive();
                            ((Door)UnityEngine.GameObject.Find("Porte_Verticale_AccueilPrison0").GetComponent(typeof(Door))).locked = false;
                            ((Door)UnityEngine.GameObject.Find("Porte_Verticale_AccueilPrison0").GetComponent(typeof(Door))).Open();
                            ((Door)UnityEngine.GameObject.Find("Porte_Verticale_AccueilPrison1").GetComponent(typeof(Door))).locked = false;
                            ((Door)UnityEngine.GameObject.Find("Porte_Verticale_AccueilPrison1").GetComponent(typeof(Door))).Open();
                            this.End(3);
                        }
                    }
                }
                else
                {
                    // Block 3 is the final state. Confirming closes the dialogue and keeps block
                    // 3, so it repeats on every visit.
                    if (this.scriptPNJDial.blocDisplayed == 3)
                    {
                        this.textLine.Push("* Le four semble prêt a exploser d\'une minute à l\'autre *");
                        this.textLine.Push(" ");
                        this.choices.Push("Mieux vaut ne pas y toucher");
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
                        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
                        {
                            this.choixFait = this.scriptPNJDial.ValidateChoice();
                            this.ClearArrays();
                            if (this.choixFait == 0)
                                this.End(3);
                        }
                    }
                    else
                    {
                        // Block 2000 shows the error screen. The warning below is logged on every
                        // frame the block is displayed, not only when Enter is pressed.
                        if (this.scriptPNJDial.blocDisplayed == 2000)
                        {
                            this.ClearArrays();
                            // These lines write by index into the arrays ClearArrays just rebuilt.
                            // textLine is empty at that point, while the choice arrays have
                            // numberOfChoicesMax slots.
                            this.textLine[0] = "### Erreur dans le dialogue ###";
                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                            this.textLineEn[0] = "### Error in the dialogue ###";
                            this.textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
                            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
                            {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                                // Both answers close the dialogue with block 0. Choice 1 also
                                // prints a note to the console first.
                                if (this.choixFait == 0)
                                    this.End(0);
                                else
                                {
                                    if (this.choixFait == 1)
                                    {
                                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                        this.End(0);
                                    }
                                }
                            }
                            UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
                        }
                        else
                        {
                            // Any block number not handled above shows the same error screen. The
                            // warning names this object and the unknown block number; for example,
                            // block 5 logs the object's name followed by ".js | Le bloc de texte 5
                            // n'existe pas".
                            this.ClearArrays();
                            this.textLine[0] = "### Erreur dans le dialogue ###";
                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                            this.textLineEn[0] = "### Error in the dialogue ###";
                            this.textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
                            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
                            {
                                this.choixFait = this.scriptPNJDial.ValidateChoice();
                                this.ClearArrays();
                                if (this.choixFait == 0)
                                    this.End(0);
                                else
                                {
                                    if (this.choixFait == 1)
                                    {
                                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                        this.End(0);
                                    }
                                }
                            }
                            UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets the four arrays between blocks. Each choice array gets numberOfChoicesMax slots: with
    /// the default 4, choices holds four empty strings, while choicesEn keeps the default values of
    /// a new string array.
    /// </summary>
    public virtual void ClearArrays()
    {
        // The string arrays are turned into UnityScript Arrays by an explicit cast, so indexed
        // writes like choices[0] have slots to fill.
        this.choices = (UnityScript.Lang.Array)new string[this.numberOfChoicesMax];
        this.choicesEn = (UnityScript.Lang.Array)new string[this.numberOfChoicesMax];
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        {
            for (int i = 0; i < this.choices.length; i++)
            {
                this.choices[i] = string.Empty;
            }
        }
        int j = 0;
        // textLine was replaced by an empty Array just above, so this loop runs zero times.
        for (; j < this.textLine.length; j++)
        {
            this.textLine[j] = string.Empty;
        }
    }

    /// <summary>
    /// Changes only the block number. Dialogue reads it on the next frame and draws the new block,
    /// with the dialogue still open.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the Display(false) coroutine to close the dialogue and sets the block to resume from.
    /// blocDisplayed is assigned before Save, so Save sees the new block number.
    /// </summary>
    public virtual void End(int nextHop)
    {
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Marks the NPC hostile and starts the AddToEnemies coroutine with the object tagged "Player".
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(UnityEngine.GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// All five faction flags are cleared first, so at most one is set afterwards. An unrecognised
    /// string leaves the NPC in no faction.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC")
            this.scriptPNJ.npcFaction = true;
        else
        {
            if (faction == "madNPC")
                this.scriptPNJ.madNPCFaction = true;
            else
            {
                // The evilNPC and monster factions also disable the PNJDialogue component, so
                // Update's dialogue check no longer runs there.
                if (faction == "evilNPC")
                {
                    this.scriptPNJ.evilNPCFaction = true;
                    this.scriptPNJDial.enabled = false;
                }
                else
                {
                    if (faction == "monster")
                    {
                        this.scriptPNJ.monsterFaction = true;
                        this.scriptPNJDial.enabled = false;
                    }
                    else
                    {
                        if (faction == "passiveMonster")
                            this.scriptPNJ.passiveMonsterFaction = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both language names are always stored on PNJ. The dialogue's displayed name is refreshed
    /// only when it matches neither new name; if it already equals newName, nothing is redrawn.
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
    /// Clicking the object rereads the language setting, so a change made since the trigger was
    /// entered applies to the next text.
    /// </summary>
    public virtual void OnMouseDown()
    {
        this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// The tag is checked on the root transform, so a collider on any child of the player counts.
    /// The player's components are then fetched from that root.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Player class 0, 1 or 2 disables this component only when the matching flag is set, which
    /// stops Update from driving the dialogue. playerClass is stored in every case, even after
    /// disabling.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage)
            this.enabled = false;
        else
        {
            if (classeJoueur == 1 && this.disableIfArcher)
                this.enabled = false;
            else
            {
                if (classeJoueur == 2 && this.disableIfKnight)
                    this.enabled = false;
            }
        }
        this.playerClass = classeJoueur;
    }
}
