/// <summary>
/// Runs one NPC's branching conversation by drawing, each frame, the block named by the shared
/// PNJDialogue.blocDisplayed counter. Update calls Dialogue only while PNJDialogue reports the
/// dialogue as displayed. The current block pushes its lines and answers into buffers and hands the
/// pair for the chosen language to PNJDialogue. On Return or keypad Enter it reads the selected
/// answer and either moves to another block with Jump or closes and saves with End. Player
/// components are cached in Start when the dialogue opens at once, otherwise when the player enters
/// the trigger.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/alchimisteWLB")]
public class alchimisteWLB : UnityEngine.MonoBehaviour {
    /// <summary>
    /// References to the player's components, filled by Start when the dialogue opens at once or by
    /// OnTriggerEnter when the player arrives; until one of those runs they stay null.
    /// </summary>
    private Switches Switches;
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// One frame's line buffers: textLine holds the French lines and textLineEn the English ones,
    /// filled by Push in the current block and passed to PNJDialogue.Text.
    /// </summary>
    private UnityScript.Lang.Array textLine;
    private UnityScript.Lang.Array textLineEn;
    /// <summary>
    /// Result of PNJDialogue.ValidateChoice, compared against the zero-based position of each
    /// answer in the order it was pushed.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots ClearArrays gives the answer arrays; 4 unless a different value is saved on
    /// the component in the Inspector.
    /// </summary>
    public int numberOfChoicesMax;
    /// <summary>
    /// Answer buffers matching textLine and textLineEn, passed to PNJDialogue.Choice.
    /// </summary>
    private UnityScript.Lang.Array choices;
    private UnityScript.Lang.Array choicesEn;
    /// <summary>
    /// Read from the "Language" PlayerPrefs key with default 0; only the value 1 selects the French
    /// buffers, and every other value shows English.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// VerifyClass checks these against player class codes 0, 1 and 2 in that order; a set flag
    /// disables this component for that class.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    /// <summary>
    /// Last class code passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;
    /// <summary>
    /// Field defaults; a public serialized field such as numberOfChoicesMax can be replaced by the
    /// value saved with the component in the scene.
    /// </summary>
    public alchimisteWLB() {
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        this.numberOfChoicesMax = 4;
        this.choices = new UnityScript.Lang.Array();
        this.choicesEn = new UnityScript.Lang.Array();
    }
    /// <summary>
    /// Finds the sibling PNJDialogue and PNJ by type name; Update dereferences scriptPNJDial, so
    /// the GameObject needs a PNJDialogue or every Update throws.
    /// </summary>
    public virtual void Start() {
        this.scriptPNJDial = ((PNJDialogue)this.GetComponent("PNJDialogue"));
        this.scriptPNJ = ((PNJ)this.GetComponent("PNJ"));
        // When the dialogue opens without the player walking into the trigger, OnTriggerEnter may
        // not have run, so the player is found by its tag here instead.
        if (this.scriptPNJDial.displayRightAway) {
            UnityEngine.GameObject player = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read through the UnityScript runtime by property name and coerced to
            // string when it comes back as another type.
            object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string)) nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
            this.playerName = ((string)nameValue);
            this.Switches = ((Switches)player.GetComponent("Switches"));
            this.Inventaire = ((Inventory)player.GetComponent("Inventory"));
            this.scriptStatsPlayer = ((StatsPlayer)player.GetComponent("StatsPlayer"));
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// The whole current block is rebuilt and handed over again every frame the dialogue is shown.
    /// </summary>
    public virtual void Update() {
        if (this.scriptPNJDial.displayed) this.Dialogue();
    }

    /// <summary>
    /// Branches are keyed on blocDisplayed. Example: at block 0 the second answer calls Jump(1), so
    /// the next frame draws block 1; its only answer jumps to 2, whose answer calls End(0).
    /// </summary>
    public virtual void Dialogue() {
        if (this.scriptPNJDial.blocDisplayed == 0) {
            this.textLine.Push("C\'est une chance que la fontaine au centre du village soit resté pure !");
            this.textLine.Push("Sans ça, on ne pourrais plus l\'utiliser pour préparer des potions.");
            this.choices.Push("Oui, quelle chance !");
            this.choices.Push("Pourquoi l\'eau est jaune ?");
            this.textLineEn.Push("What a luck ! The fountain at the village\'s center remained pure !");
            this.textLineEn.Push("Without that, we could\'nt use it to make potions.");
            this.choicesEn.Push("Yes, what a luck !");
            this.choicesEn.Push("Why is the water yellow ?");
            // After handing over the buffers, the shown language's pair is replaced by fresh
            // arrays so next frame's Push calls start from zero entries instead of repeating the
            // lines.
            if (this.language == 1) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            } else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            // GetKeyDown is true only in the frame the key goes down, so holding Enter validates
            // once.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)) {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // Buffers are reset before branching so the next block does not start from this
                // block's text.
                this.ClearArrays();
                // Separate if statements; choixFait holds one value, so at most one fires. End(0)
                // closes the dialogue and makes block 0 the starting block next time.
                if (this.choixFait == 0) this.End(0);
                if (this.choixFait == 1) this.Jump(1);
            }
        } else if (this.scriptPNJDial.blocDisplayed == 1) {
            this.textLine.Push("L\'eau...");
            this.textLine.Push("Il faut le dire vite !");
            this.choices.Push("Nooon... Ne me dites pas que c\'est devenu de...");
            this.textLineEn.Push("The water...");
            this.textLineEn.Push("That\'s not really water anymore...");
            this.choicesEn.Push("Nooo... Don\'t tell me that it turned into...");
            if (this.language == 1) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            } else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)) {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0) this.Jump(2);
            }
        } else if (this.scriptPNJDial.blocDisplayed == 2) {
            this.textLine.Push("Et si !");
            this.textLine.Push("Ca me donne la nausée !");
            this.choices.Push("Beurk !");
            this.textLineEn.Push("Oh yes, it did !");
            this.textLineEn.Push("It makes me sick !");
            this.choicesEn.Push("Yuck !");
            if (this.language == 1) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            } else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)) {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0) this.End(0);
            }
        } else if (this.scriptPNJDial.blocDisplayed == 2000) {
            // ClearArrays runs first so choices and choicesEn have numberOfChoicesMax slots to be
            // written by index.
            this.ClearArrays();
            this.textLine[0] = ("### Erreur dans le dialogue ###");
            this.textLine[1] = ("### Merci de le signaler au développeur du jeu: dev@game.example ###");
            this.choices[0] = ("Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)");
            this.choices[1] = ("Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)");
            this.textLineEn[0] = ("### Error in the dialogue ###");
            this.textLineEn[1] = ("### Thanks to feed back to the dev: dev@game.example ###");
            this.choicesEn[0] = ("Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)");
            this.choicesEn[1] = ("But, I\'m the dev ! Give me the infos in the console please ;)");
            if (this.language == 1) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
            } else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
            }
            this.textLine = new UnityScript.Lang.Array();
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)) {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Both answers close the dialogue at block 0; the second also prints a console
                // hint first.
                if (this.choixFait == 0) {
                    this.End(0);
                } else if (this.choixFait == 1) {
                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }
            // Logged on every frame this block is shown, not only when Enter is pressed.
            UnityEngine.Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
        } else {
            this.ClearArrays();
            this.textLine[0] = ("### Erreur dans le dialogue ###");
            this.textLine[1] = ("### Merci de le signaler au développeur du jeu: dev@game.example ###");
            this.choices[0] = ("Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)");
            this.choices[1] = ("Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)");
            this.textLineEn[0] = ("### Error in the dialogue ###");
            this.textLineEn[1] = ("### Thanks to feed back to the dev: dev@game.example ###");
            this.choicesEn[0] = ("Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)");
            this.choicesEn[1] = ("But, I\'m the dev ! Give me the infos in the console please ;)");
            if (this.language == 1) {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
            } else {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
            }
            this.textLine = new UnityScript.Lang.Array();
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter)) {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0) {
                    this.End(0);
                } else if (this.choixFait == 1) {
                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }
            // The warning joins the GameObject name and the block number, e.g. a GameObject named
            // X stuck on block 3 logs "X.js | Le bloc de texte 3 n'existe pas".
            UnityEngine.Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"));
        }
    }

    /// <summary>
    /// Gives choices and choicesEn numberOfChoicesMax slots (4 by default), sets each slot of
    /// choices to an empty string, and leaves both line buffers as new arrays.
    /// </summary>
    public virtual void ClearArrays() {
        this.choices = ((UnityScript.Lang.Array)new string[this.numberOfChoicesMax]);
        this.choicesEn = ((UnityScript.Lang.Array)new string[this.numberOfChoicesMax]);
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        System.Int32 startChoices = 0;
        System.Int32 i = startChoices;
        // The bound is the converted array's length, so it equals numberOfChoicesMax; a value of 0
        // gives no slots and no iterations.
        while (i < this.choices.length) {
            this.choices[i] = System.String.Empty;
            i++;
        }
        System.Int32 startLines = 0;
        System.Int32 j = startLines;
        while (j < this.textLine.length) {
            this.textLine[j] = System.String.Empty;
            j++;
        }
    }

    /// <summary>
    /// Only changes the block number; the dialogue stays open and the next Update draws the new
    /// block.
    /// </summary>
    public virtual void Jump(int nextHop) {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the Display(false) coroutine, sets where the conversation resumes, resets the buffers
    /// and calls PNJDialogue.Save; every call in this class passes 0.
    /// </summary>
    public virtual void End(int nextHop) {
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Flags the NPC as hating the player and starts PNJ.AddToEnemies with the object tagged
    /// Player.
    /// </summary>
    public virtual void AttackPlayer() {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(UnityEngine.GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// All five faction flags are cleared first, so exactly one ends up set for a recognised name;
    /// an unrecognised string leaves all five false.
    /// </summary>
    public virtual void ChangeFaction(string faction) {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        // The evilNPC and monster factions also disable the PNJDialogue component; NPC, madNPC and
        // passiveMonster leave it enabled.
        if (faction == "NPC") this.scriptPNJ.npcFaction = true; else if (faction == "madNPC") this.scriptPNJ.madNPCFaction = true; else if (faction == "evilNPC") {
            this.scriptPNJ.evilNPCFaction = true;
            scriptPNJDial.enabled = false;
        } else if (faction == "monster") {
            this.scriptPNJ.monsterFaction = true;
            scriptPNJDial.enabled = false;
        } else if (faction == "passiveMonster") this.scriptPNJ.passiveMonsterFaction = true;
    }

    /// <summary>
    /// Stores both names on PNJ, then refreshes PNJDialogue's name only when its current nameOf
    /// equals neither new name; if it already shows the new French or English name, the refresh is
    /// skipped.
    /// </summary>
    public virtual void ChangeName(string newName, string newNameEn) {
        this.scriptPNJ.nameOf = newName;
        this.scriptPNJ.nameOfEn = newNameEn;
        if (this.scriptPNJDial.nameOf != newName && this.scriptPNJDial.nameOf != newNameEn) {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.GetName();
        }
    }

    /// <summary>
    /// Re-reads the language on click, so a change saved in PlayerPrefs since the last read is
    /// picked up.
    /// </summary>
    public virtual void OnMouseDown() {
        this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// The lookups go through transform.root, so a child collider of the object tagged Player also
    /// counts and the components come from the root.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col) {
        if (col.transform.root.tag == "Player") {
            object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string)) nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
            this.playerName = ((string)nameValue);
            this.Switches = ((Switches)col.transform.root.GetComponent("Switches"));
            this.Inventaire = ((Inventory)col.transform.root.GetComponent("Inventory"));
            this.scriptStatsPlayer = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer"));
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// A matching flag disables this component, which stops Unity calling Update and so the
    /// conversation; e.g. VerifyClass(1) with disableIfArcher set disables it, while VerifyClass(3)
    /// matches no flag.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur) {
        if (classeJoueur == 0 && this.disableIfMage) {
            this.enabled = false;
        } else if (classeJoueur == 1 && this.disableIfArcher) {
            this.enabled = false;
        } else if (classeJoueur == 2 && this.disableIfKnight) {
            this.enabled = false;
        }
        this.playerClass = classeJoueur;
    }

    public virtual void Main() {
    }
}
