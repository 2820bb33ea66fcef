/// <summary>
/// Runs a villager's branching conversation by drawing, each frame, the block named by the shared
/// PNJDialogue.blocDisplayed counter. Block 0 is a hub with four questions, each routed to its own
/// block. Blocks 1, 3 and 4 can send the player back to the hub, and block 2 only closes the
/// conversation. Block 3 also records a note through the player's Switches component. Update calls
/// Dialogue while PNJDialogue shows the dialogue. On Return or keypad Enter, the selected answer
/// moves to another block with Jump, or closes and saves with End.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/alcooliqueWLB")]
public class alcooliqueWLB : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Player component references filled by Start when the dialogue opens at once, or by
    /// OnTriggerEnter; block 3 calls AddNote on Switches, so one of those must have run before that
    /// answer is validated.
    /// </summary>
    private Switches Switches;
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// One frame's line buffers: textLine holds the French lines and textLineEn the English ones,
    /// filled by Push and passed to PNJDialogue.Text.
    /// </summary>
    private UnityScript.Lang.Array textLine;
    private UnityScript.Lang.Array textLineEn;
    /// <summary>
    /// Result of PNJDialogue.ValidateChoice, compared against the zero-based position of each
    /// answer in push order.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots ClearArrays gives the answer arrays; the hub pushes four answers, which
    /// matches the default of 4.
    /// </summary>
    public int numberOfChoicesMax;
    /// <summary>
    /// Answer buffers matching the line buffers, passed to PNJDialogue.Choice.
    /// </summary>
    private UnityScript.Lang.Array choices;
    private UnityScript.Lang.Array choicesEn;
    /// <summary>
    /// Read from the "Language" PlayerPrefs key with default 0; only 1 selects the French buffers,
    /// and every other value shows English.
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
    public alcooliqueWLB() {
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
        // When the dialogue opens without the player entering the trigger, OnTriggerEnter may not
        // have run, so the player is found by its tag here instead.
        if (this.scriptPNJDial.displayRightAway) {
            UnityEngine.GameObject player = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read through the UnityScript runtime by property name and coerced to
            // string when another type comes back.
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
    /// The current block is rebuilt and handed over again every frame the dialogue is shown.
    /// </summary>
    public virtual void Update() {
        if (this.scriptPNJDial.displayed) this.Dialogue();
    }

    /// <summary>
    /// Branches are keyed on blocDisplayed. Example: at the hub the third answer calls Jump(3);
    /// block 3's second answer adds the note and calls Jump(0), so the hub reappears without
    /// closing the dialogue.
    /// </summary>
    public virtual void Dialogue() {
        // The hub's answer order does not follow block numbers: answer 0 goes to block 2, answer 1
        // to block 1, answer 2 to block 3 and answer 3 to block 4.
        if (this.scriptPNJDial.blocDisplayed == 0) {
            this.textLine.Push("...Hips !");
            this.textLine.Push("T\'cherche des g\'onzeils ?");
            this.choices.Push("Non, vous m\'avez l\'air un peu trop chargé pour m\'être utile");
            this.choices.Push("Pourquoi l\'eau du village est jaune ?");
            this.choices.Push("Je cherche le meurtrier de ma... femme... Flufinette !");
            this.choices.Push("Vous savez où je pourrais trouver des timbres ?");
            this.textLineEn.Push("...Hips !");
            this.textLineEn.Push("Lookin\' for abvice?");
            this.choicesEn.Push("No, you\'re looking a little bit too wasted to be useful");
            this.choicesEn.Push("Why is the village\'s water yellow ?");
            this.choicesEn.Push("I\'m looking for the murderer of my... wife... Flufinette");
            this.choicesEn.Push("I\'m looking for some stamps");
            // After handing over the buffers, the shown language's pair is replaced by fresh
            // arrays so next frame's Push calls do not repeat the lines.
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
                // block's four answers.
                this.ClearArrays();
                // Separate if statements; choixFait holds one value, so at most one Jump fires.
                if (this.choixFait == 0) this.Jump(2);
                if (this.choixFait == 1) this.Jump(1);
                if (this.choixFait == 2) this.Jump(3);
                if (this.choixFait == 3) this.Jump(4);
            }
        } else if (this.scriptPNJDial.blocDisplayed == 1) {
            this.textLine.Push("Ahhh... za... S\'t\'à cause d\'la malédiction... Hips !");
            this.textLine.Push("L\'responsable s\'est planqué au fond du donjon, au Nord-Est.");
            this.choices.Push("D\'accord, au revoir");
            this.choices.Push("J\'ai d\'autres questions");
            this.textLineEn.Push("Ahh... that... that\'s bicause \'f the curse ! ...Hips !");
            this.textLineEn.Push("The responzible hid in the keeep, Nord\' East of here  ");
            this.choicesEn.Push("Okay, bye ");
            this.choicesEn.Push("I\'ve got other questions");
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
                // End(0) closes the dialogue and makes the hub the starting block next time;
                // Jump(0) keeps it open.
                if (this.choixFait == 0) this.End(0);
                if (this.choixFait == 1) this.Jump(0);
            }
        } else if (this.scriptPNJDial.blocDisplayed == 2) {
            this.textLine.Push("Gom\' du veux !");
            this.textLine.Push("A la revoyure ! ...hips !");
            this.choices.Push("C\'est ça...");
            this.textLineEn.Push("Aas you want m\'lord !");
            this.textLineEn.Push("Zee you ! hips !");
            this.choicesEn.Push("Yeah... Sure...");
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
        } else if (this.scriptPNJDial.blocDisplayed == 3) {
            this.textLine.Push("L\'est dans le donjon ! ...hips !");
            this.textLine.Push("S\'la cause de tout not\' malheur !");
            this.choices.Push("Hum... oui d\'accord... Au revoir");
            this.choices.Push("Hum... oui d\'accord... J\'ai d\'autres questions");
            this.textLineEn.Push("He\'s in the dungeon !");
            this.textLineEn.Push("\'s cause of aaaaall our troubles !");
            this.choicesEn.Push("Err.. yeah... goodbye !");
            this.choicesEn.Push("Err... yeah... I got other questions");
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
                if (this.choixFait == 0) {
                    // The note is stored under the key "mainWLB" with a French and an English
                    // text, and is added before End calls PNJDialogue.Save. Asking this question
                    // again repeats the call; what a repeated key does is left to Switches.
                    this.Switches.AddNote("mainWLB", "Un vieil alcoolique m\'a parlé d\'un donjon dans les environs, il m\'a dit que le tueur de Flufinette s\'y trouvait.\nIl racontait probablement n\'importe quoi. Mais c\'est ma seule piste...", "An old alcoholic told me of a dungeon in the area, he told me that the murerer of Flufinette was there.\nHe was probably talking nonsense. But this is my only lead...");
                    this.End(0);
                }
                // Same note as answer 0, but Jump(0) keeps the dialogue open at the hub.
                if (this.choixFait == 1) {
                    this.Switches.AddNote("mainWLB", "Un vieil alcoolique m\'a parlé d\'un donjon dans les environs, il m\'a dit que le tueur de Flufinette s\'y trouvait.\nIl racontait probablement n\'importe quoi. Mais c\'est ma seule piste...", "An old alcoholic told me of a dungeon in the area, he told me that the murerer of Flufinette was there.\nHe was probably talking nonsense. But this is my only lead...");
                    this.Jump(0);
                }
            }
        } else if (this.scriptPNJDial.blocDisplayed == 4) {
            this.textLine.Push("Ah ça ouais mon p\'tit gars !");
            this.textLine.Push("C\'est dans l\'donjon ! Tout est dans l\'donjon. Allez, va dans l\'donjon... hips !");
            this.choices.Push("Heu... C\'est ça, je m\'y rend...");
            this.choices.Push("Mais... Je peux vous demander autre chose ?");
            this.textLineEn.Push("Ah ! That\'s for sure buddy !");
            this.textLineEn.Push("It\'s in the dungeon ! Everything is in the dungeon ! Go in the dungeon... hips !");
            this.choicesEn.Push("Errr.. sure... I\'m going there !");
            this.choicesEn.Push("But... Can I ask you something else ?");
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
                if (this.choixFait == 1) this.Jump(0);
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
            // X stuck on block 5 logs "X.js | Le bloc de texte 5 n'existe pas".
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
    /// and calls PNJDialogue.Save; every call in this class passes 0, so the next conversation
    /// opens at the hub.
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
    /// equals neither new name; if it already shows either new name, the refresh is skipped.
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
    /// counts; this is also where Switches is set when displayRightAway is off.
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
    /// conversation; e.g. VerifyClass(2) with disableIfKnight set disables it, while VerifyClass(3)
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
