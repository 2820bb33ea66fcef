/// <summary>
/// Runs one NPC's branching conversation as a state machine driven each frame and keyed on the
/// blocDisplayed number held by the sibling PNJDialogue component. Start and OnTriggerEnter cache
/// the player's components and the language setting. Update then calls Dialogue while the window is
/// displayed. Dialogue rebuilds the current block's French and English lines and choices, passes
/// one language's arrays to PNJDialogue, and when Enter is pressed reads the validated choice. Jump
/// moves to another block inside the same conversation, while End hides the window, sets the block
/// the next conversation opens on, and saves. A first talk goes from block 0 to block 2, passing
/// through blocks 6 and 7 on one branch, and pays gold; End(3) makes later talks open at block 3.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/AlanTyluri")]
public class AlanTyluri : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Cached from the player object in Start or OnTriggerEnter, together with Inventaire and
    /// scriptStatsPlayer, so dialogue blocks can reach player state without searching for it each
    /// frame.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// The dialogue window component on this same object; its blocDisplayed field is the shared
    /// state that selects which block Dialogue builds.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    /// <summary>
    /// Used by block 2 to give gold. It stays null until Start finds the player (when
    /// displayRightAway is set) or the player enters the trigger.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// Lines for the current block. The textLine/choices pair holds French text, the
    /// textLineEn/choicesEn pair holds English, and each block pushes into all four every frame.
    /// </summary>
    private UnityScript.Lang.Array textLine;

    private UnityScript.Lang.Array textLineEn;

    /// <summary>
    /// Index returned by ValidateChoice on the last Enter press; each block compares it with 0 and
    /// 1 to pick its next block.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Slot count ClearArrays gives both choice arrays. Unity serializes this public field, so the
    /// 4 set in the constructor is only a default that an Inspector value overrides.
    /// </summary>
    public int numberOfChoicesMax;

    private UnityScript.Lang.Array choices;

    private UnityScript.Lang.Array choicesEn;

    /// <summary>
    /// Read from the "Language" PlayerPrefs key with default 0. Dialogue treats 1 as French and
    /// every other value, 0 included, as English.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// Checked by VerifyClass, which matches class numbers 0, 1 and 2 to these three flags in that
    /// order.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Builds empty arrays so the first Dialogue call can push into them before any ClearArrays has
    /// run.
    /// </summary>
    public AlanTyluri()
    {
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        this.numberOfChoicesMax = 4;
        this.choices = new UnityScript.Lang.Array();
        this.choicesEn = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
        // Both components are looked up by type name on this same GameObject; Update reads
        // scriptPNJDial every frame, so it must be present.
        this.scriptPNJDial = ((PNJDialogue)this.GetComponent("PNJDialogue"));
        this.scriptPNJ = ((PNJ)this.GetComponent("PNJ"));
        // With displayRightAway the conversation can open without the player entering the trigger,
        // so the player data that OnTriggerEnter would otherwise collect is fetched here first.
        if (this.scriptPNJDial.displayRightAway)
        {
            UnityEngine.GameObject player;
            player = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read through a late-bound property lookup that returns object, so it
            // is coerced to string when it is not already one.
            object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string))
            {
                nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
            }
            this.playerName = ((string)nameValue);
            this.Switches = ((Switches)(player.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(player.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(player.GetComponent("StatsPlayer")));
            // Re-read here and in OnTriggerEnter, so a language change applies the next time
            // either of them runs.
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update()
    {
        // Dialogue runs only while PNJDialogue reports the window as shown.
        if (this.scriptPNJDial.displayed)
        {
            this.Dialogue();
        }
    }

    /// <summary>
    /// Runs once per displayed frame and rebuilds the current block from scratch each time. Every
    /// block pushes its texts, sends the chosen language's arrays to PNJDialogue, and swaps fresh
    /// arrays in for the ones it sent. If Enter was pressed on that frame it validates the choice,
    /// clears the arrays and either jumps to another block or ends the talk. Blocks 0 to 7 form the
    /// story, 2000 and any other number show an error block, and each next block number is written
    /// back into scriptPNJDial.blocDisplayed.
    /// </summary>
    public virtual void Dialogue()
    {
        // Block 0 is the opening of a first talk. Both of its choices lead to block 1, so the
        // answer changes only the player's reply text.
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("Pfiouuu...");
            this.textLine.Push("Je ne pensais pas pouvoir sortir vivant de cette grotte.");
            this.choices.Push("C\'était assez éprouvant en effet");
            this.choices.Push("Je n\'aurais jamais crû non plus que tu y arriverais");
            this.textLineEn.Push("Pfiouuu...");
            this.textLineEn.Push("I didn\'t think I could survive this cave.");
            this.choicesEn.Push("It was quite challenging indeed");
            this.choicesEn.Push("I didn\'t think you could do it either");
            // Value 1 sends the French arrays, anything else sends the English ones. The arrays
            // just sent are replaced with new empty ones, so the next frame's pushes start from
            // zero instead of adding to the lines already shown.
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
            // GetKeyDown is true only on the frame the key goes down, so holding Enter validates a
            // choice once and does not skip through several blocks.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // Cleared before the jump so the next block, drawn on the next frame, starts from
                // empty arrays in both languages.
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.Jump(1);
                }

                if (this.choixFait == 1)
                {
                    this.Jump(1);
                }
            }
        }
        else
        {
            // Worked branch: choice 0 goes straight to the reward in block 2, while choice 1 goes
            // through blocks 6 and 7, and block 7 also jumps to 2, so both answers end with the
            // same gold reward.
            if (this.scriptPNJDial.blocDisplayed == 1)
            {
                this.textLine.Push("En tout cas merci !");
                this.textLine.Push("Je ne sais pas ce que j\'aurais fais sans toi.");
                this.choices.Push("Héhé, merci");
                this.choices.Push("Mourir ?");
                this.textLineEn.Push("Anyway, thank you !");
                this.textLineEn.Push("I don\'t know what I would have done without you.");
                this.choicesEn.Push("Thanks");
                this.choicesEn.Push("Perish ?");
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
                    {
                        this.Jump(2);
                    }

                    if (this.choixFait == 1)
                    {
                        this.Jump(6);
                    }
                }
            }
            else
            {
                // Block 2 has a single choice. Index 0 gives 4 gold through StatsPlayer.GetGold
                // and then ends with next block 3, so the reward is paid once per pass through
                // this block.
                if (this.scriptPNJDial.blocDisplayed == 2)
                {
                    this.textLine.Push("Voilà quelques pièces pour te remercier. Ce n\'est pas grand chose...");
                    this.textLine.Push(" Mais je suis sûr que mes frères te donneront un petit quelque chose eux-aussi !");
                    this.choices.Push("Merci !");
                    this.textLineEn.Push("Here\'s some coins to thank you. It\'s not much...");
                    this.textLineEn.Push("But I\'m sure my brothers will give you a little something too!");
                    this.choicesEn.Push("Thanks !");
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
                        {
                            // Gold is granted before End hides the window and saves, so the
                            // payment happens before End's Save call.
                            this.scriptStatsPlayer.GetGold(4);
                            this.End(3);
                        }
                    }
                }
                else
                {
                    // Block 3 is where every End(3) sends later conversations. Choice 0 opens the
                    // short story in blocks 4 and 5, and choice 1 closes the talk at once while
                    // keeping 3 as the opening block.
                    if (this.scriptPNJDial.blocDisplayed == 3)
                    {
                        this.textLine.Push("Hey ! ");
                        this.textLine.Push("Salut !");
                        this.choices.Push("Qu\'est-ce que tu faisais dans cette prison?");
                        this.choices.Push("Je ne fais que passer");
                        this.textLineEn.Push("Hey !");
                        this.textLineEn.Push("Hello !");
                        this.choicesEn.Push("How did you put yourself into that situation ?");
                        this.choicesEn.Push("I\'m just passing through");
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
                            {
                                this.Jump(4);
                            }

                            if (this.choixFait == 1)
                            {
                                this.End(3);
                            }
                        }
                    }
                    else
                    {
                        // Block 4 has one choice, which always leads to block 5.
                        if (this.scriptPNJDial.blocDisplayed == 4)
                        {
                            this.textLine.Push("Je ne sais pas trop, j\'étais parti combattre l\'ours...");
                            this.textLine.Push("La dernière chose dont je me souviens c\'est d\'être entré dans la grotte.");
                            this.choices.Push("...");
                            this.textLineEn.Push("I don\'t know, I left to fight the bear...");
                            this.textLineEn.Push("The last thing I remember is me entering this cave.");
                            this.choicesEn.Push("...");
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
                                {
                                    this.Jump(5);
                                }
                            }
                        }
                        else
                        {
                            // Block 5 ends with next block 3 again, so asking the question any
                            // number of times still brings the player back to the same greeting.
                            if (this.scriptPNJDial.blocDisplayed == 5)
                            {
                                this.textLine.Push("J\'ai l\'air d\'avoir pris un sale coup sur la tête.");
                                this.textLine.Push("J\'imagine qu\'on a dû m\'assomer...");
                                this.choices.Push("D\'accord");
                                this.textLineEn.Push("I seem to have taken a nasty blow to the head.");
                                this.textLineEn.Push("Somebody probably stunt me...");
                                this.choicesEn.Push("Ok");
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
                                    {
                                        this.End(3);
                                    }
                                }
                            }
                            else
                            {
                                // Block 6 is reached only from choice 1 of block 1, and it leads
                                // to block 7.
                                if (this.scriptPNJDial.blocDisplayed == 6)
                                {
                                    this.textLine.Push("Heu... oui...");
                                    this.textLine.Push("Probablement...");
                                    this.choices.Push("...");
                                    this.textLineEn.Push("Y... yeah...");
                                    this.textLineEn.Push("Probably.");
                                    this.choicesEn.Push("...");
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
                                        {
                                            this.Jump(7);
                                        }
                                    }
                                }
                                else
                                {
                                    // Block 7 joins back into the main path by jumping to block 2,
                                    // where the reward is given.
                                    if (this.scriptPNJDial.blocDisplayed == 7)
                                    {
                                        this.textLine.Push("Enfin, l\'important c\'est qu\'on s\'en soit tous les deux sortis vivants.");
                                        this.textLine.Push("Merci encore !");
                                        this.choices.Push("...");
                                        this.textLineEn.Push("Well, the important thing is that we both made it alive.");
                                        this.textLineEn.Push("Thanks again !");
                                        this.choicesEn.Push("...");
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
                                            {
                                                this.Jump(2);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Block number 2000 shows the error message. ClearArrays
                                        // runs first so the two choice arrays have
                                        // numberOfChoicesMax slots before the texts are written by
                                        // index.
                                        if (this.scriptPNJDial.blocDisplayed == 2000)
                                        {
                                            this.ClearArrays();
                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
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
                                            // Only textLine is reset here. Whichever choice is
                                            // picked, the block ends with next block 0, so the
                                            // next talk begins at the normal opening.
                                            this.textLine = new UnityScript.Lang.Array();
                                            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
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
                                                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                        this.End(0);
                                                    }
                                                }
                                            }
                                            // This warning sits outside the Enter check, so it is
                                            // logged on every frame this block is displayed. The
                                            // message names this GameObject.
                                            UnityEngine.Debug.LogWarning(this.name + (".js | Un choix n\'est pas assigné"));
                                        }
                                        else
                                        {
                                            // Any block number not matched above falls through to
                                            // here and shows the same error message. Picking a
                                            // choice resets the conversation to block 0.
                                            this.ClearArrays();
                                            this.textLine[0] = "### Erreur dans le dialogue ###";
                                            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
                                            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                            this.textLineEn[0] = "### Error in the dialogue ###";
                                            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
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
                                                {
                                                    this.End(0);
                                                }
                                                else
                                                {
                                                    if (this.choixFait == 1)
                                                    {
                                                        UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                        this.End(0);
                                                    }
                                                }
                                            }
                                            // Logged on every displayed frame, and includes the
                                            // unmatched blocDisplayed value so the bad block
                                            // number can be traced.
                                            UnityEngine.Debug.LogWarning(this.name + (".js | Le bloc de texte " + this.scriptPNJDial.blocDisplayed + " n\'existe pas"));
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
    /// Resets all four arrays. Both choice arrays become numberOfChoicesMax slots long (4 by
    /// default); the French choice slots are then filled with empty strings, while the English
    /// slots keep whatever the new string array holds. The line arrays become empty, so the second
    /// loop runs zero times.
    /// </summary>
    public virtual void ClearArrays()
    {
        System.String[] dimension;
        this.choices = ((UnityScript.Lang.Array)new System.String[this.numberOfChoicesMax]);
        dimension = new System.String[this.numberOfChoicesMax];
        this.choicesEn = ((UnityScript.Lang.Array)dimension);
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        for (int i = 0; i < this.choices.length; i++)
        {
            this.choices[i] = string.Empty;
        }
        for (int j = 0; j < this.textLine.length; j++)
        {
            this.textLine[j] = string.Empty;
        }
    }

    /// <summary>
    /// Changes only the block number and leaves the window open; the next Update call builds the
    /// new block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// The order is: start the Display(false) coroutine on this component, store the block the next
    /// talk will open on, clear the arrays, then call Save. Because Save runs last, the dialogue
    /// object already holds the new block number when Save is called.
    /// </summary>
    public virtual void End(int nextHop)
    {
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Only sets the hatePlayer flag on the PNJ component.
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five faction flags are cleared first, so at most one is true afterwards. A string that
    /// matches none of the five names, null included, leaves the NPC with every flag false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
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
    /// ChangeNamePosition is called before the new name is stored, and only when the name actually
    /// differs, so calling this again with the current name changes nothing.
    /// </summary>
    public virtual void ChangeName(string newName)
    {
        if (this.scriptPNJDial.nameOf != newName)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        // Collider hierarchies are compared by their root object's tag, so a hit from any child
        // collider of the player still counts.
        if (col.transform.root.tag == "Player")
        {
            // Caches the same player data as Start does with displayRightAway, here taken from the
            // object that entered the trigger instead of a search by tag.
            object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(nameValue is string))
            {
                nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
            }
            this.playerName = ((string)nameValue);
            this.Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            this.Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            this.scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Class 0, 1 and 2 are checked against the mage, archer and knight flags. A disabled component
    /// gets no more Update calls, which stops the Dialogue calls too; any other class number leaves
    /// the component as it is.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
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
    }

    public virtual void Main()
    {
    }
}
