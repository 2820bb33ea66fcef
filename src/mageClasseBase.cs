/*
 * Runs one NPC's branching conversation in French and English, passing lines and answer choices to
 * the PNJDialogue component on the same GameObject. While that component reports itself displayed,
 * Update calls Dialogue on every frame, and Dialogue builds the block whose number is
 * blocDisplayed. Each block fills French and English arrays and hands one language to Text and
 * Choice. When Enter is pressed it reads the chosen index, then either Jump moves to another block
 * with the window still open, or End hides the window and stores the block to resume from. Player
 * references and the language setting are cached by Start when the dialogue shows right away,
 * otherwise by OnTriggerEnter, and quest progress is kept in the player's Switches.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Expects PNJDialogue and PNJ components on the same GameObject: Start fetches both by name and
/// reads displayRightAway at once, and nearly every method here goes through one of them.
/// </summary>
[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/mageClasseBase")]
public class mageClasseBase : MonoBehaviour
    {
    /// <summary>
    /// Player's switch and quest store. It stays null until Start (with displayRightAway) or
    /// OnTriggerEnter fills it, and blocks 4 to 7 and 15 depend on one of those having run.
    /// </summary>
    Switches Switches;

    /// <summary>
    /// Dialogue component that owns the current block index (blocDisplayed), the displayed flag and
    /// the on-screen text; this script only supplies strings and moves the index.
    /// </summary>
    PNJDialogue scriptPNJDial;
    /// <summary>
    /// NPC behaviour component, touched here only by AttackPlayer and ChangeFaction.
    /// </summary>
    PNJ scriptPNJ;
    /// <summary>
    /// Player stats, used by block 5 to hand over the 9-coin reward.
    /// </summary>
    StatsPlayer scriptStatsPlayer;
    Inventory Inventaire;
    
    /// <summary>
    /// French speech lines of the block being built. Every displayed frame pushes them again, so
    /// they must be emptied once Text has received them.
    /// </summary>
    Array textLine = new Array();
    /// <summary>
    /// English speech lines, filled alongside the French ones in blocks 0 to 20.
    /// </summary>
    Array textLineEn = new Array();

    /// <summary>
    /// Answer index returned by ValidateChoice. It follows Push order, so 0 is the first choice
    /// pushed in the block, 1 the second, and so on.
    /// </summary>
    int choixFait;
    /// <summary>
    /// Slot count ClearArrays gives to choices and choicesEn. The default is 4; the largest block
    /// here, block 7, uses 3 answers.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// French answer labels for the current block, in the order ValidateChoice indexes them.
    /// </summary>
    Array choices = new Array();
    /// <summary>
    /// English answer labels, pushed in the same order as the French ones so an index means the
    /// same answer in both languages.
    /// </summary>
    Array choicesEn = new Array();

    /// <summary>
    /// Language setting: 1 selects the French arrays, and any other value, including the default 0,
    /// selects the English ones.
    /// </summary>
    int language;

    /// <summary>
    /// Player's display name, copied from StatsPlayer whenever the player components are cached.
    /// </summary>
    string playerName;

    /// <summary>
    /// Class filters read by VerifyClass. When the player's class code matches a set flag, this
    /// component disables itself and its dialogue no longer runs.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;

    /// <summary>
    /// Caches the two sibling components. Only if the dialogue is shown as soon as the scene starts
    /// does it also find the player and cache its components, because Dialogue may then run before
    /// any trigger contact has filled them.
    /// </summary>
    public void Start()
        {
        scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)this.GetComponent("PNJ");

        if (scriptPNJDial.displayRightAway)
            {
            // FindWithTag returns an active object tagged Player; the lookups below all come from
            // that one object.
            GameObject joueur = GameObject.FindWithTag("Player");

            // The name is copied once here; a later change on StatsPlayer is not seen until
            // OnTriggerEnter copies it again.
            playerName = ((StatsPlayer)joueur.GetComponent("StatsPlayer")).playerName;

            Switches = (Switches)joueur.GetComponent("Switches");
            Inventaire = (Inventory)joueur.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)joueur.GetComponent("StatsPlayer");

            // Reads the saved language with 0 as fallback, so a missing key gives English.
            language = PlayerPrefs.GetInt("Language", 0);
            }
        }

    /// <summary>
    /// Runs the current block once per frame while the window is shown. Because of this, each
    /// block's pushes repeat every frame and the Enter check is polled every frame.
    /// </summary>
    public void Update()
        {
        if (scriptPNJDial.displayed) Dialogue();
        }

    /// <summary>
    /// Re-reads the language when the NPC is clicked, so a setting changed since the last cache
    /// applies from this click on.
    /// </summary>
    public void OnMouseDown()
        {
        language = PlayerPrefs.GetInt("Language", 0);
        }

    /// <summary>
    /// Builds and shows the block whose number is blocDisplayed, then routes the answer on the
    /// frame Enter or keypad Enter goes down. Blocks 0 to 20 are the conversation, and 2000 or any
    /// other number shows an error screen. A block reached by Jump is built on the next frame,
    /// because nothing reruns in this one.
    /// </summary>
    public void Dialogue()
        {
        //============================================================
        //										   BLOCK: 0 |
        //============================================================
        if (scriptPNJDial.blocDisplayed == 0)
            {
            // DEBUT DU BLOC 0
            textLine.Push("Laisse-moi tranquille !");
            textLine.Push("Je ne suis pas un mage !");
            choices.Push("Ok ok, si tu le dis");
            choices.Push("Heu, la barbe, le bâton, la robe...");
            // -------- EN --------
            textLineEn.Push("Leave me alone !");
            textLineEn.Push("I'm not a mage !");
            choicesEn.Push("Ok, ok, if you say so");
            choicesEn.Push("Hum. The beard... the staff... the robe...");

            // =============================================
            if (language == 1)
                {
                // French branch: Text takes the speech lines and Choice the answers for this
                // frame.
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                // Emptying the two arrays after the hand-off keeps the next frame's pushes from
                // stacking a second copy of every line.
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                // The same reset applies to the English arrays when English is shown.
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                // GetKeyDown is true on one frame only, so ValidateChoice runs once per key press
                // and returns the index of the highlighted answer.
                choixFait = scriptPNJDial.ValidateChoice();

                // ClearArrays runs before the jump, so the next block starts from arrays rebuilt
                // by ClearArrays rather than this block's leftovers.
                ClearArrays();
                // The first answer (accepting the denial) goes to block 1, the request for help.
                // The second (pointing at beard, staff and robe) goes to block 13, where the NPC
                // admits to being a mage.
                if (choixFait == 0) Jump(1);
                if (choixFait == 1) Jump(13);
                }
            }// FIN DU BLOC 0
        //============================================================
        //										   BLOCK: 1 |
        //============================================================
        else if (scriptPNJDial.blocDisplayed == 1)
            {
            // DEBUT DU BLOC 1
            textLine.Push("T'es un aventurier toi aussi, non?");
            textLine.Push("J'ai un petit problème...");
            choices.Push("Pourquoi tout le monde me dit toujours ça ?");
            // -------- EN --------
            textLineEn.Push("You're an adventurer too, right ?");
            textLineEn.Push("I got a little problem...");
            choicesEn.Push("Why does everyone always told me this ?");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                // Only one answer exists here, so only index 0 is routed; any other index leaves
                // blocDisplayed unchanged and this block shows again.
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Continues to block 2, the mayor's order to kill the bear.
                if (choixFait == 0) Jump(2);
                }
            }// FIN DU BLOC 1
        else if (scriptPNJDial.blocDisplayed == 2)
            {
            // Blocks 1, 14 and 20 all jump here, so both the direct path and the mage-history path
            // reach the same quest request.
            textLine.Push("Ce cinglé de maire a totalement fermé le village tant qu'un ours rôde dans les parrages.");
            textLine.Push("Il m'a chargé de le tuer mais j'ai tout fouillé et...");
            choices.Push("Et tu ne l'as pas trouvé");
            // -------- EN --------
            textLineEn.Push("This crazy mayor has completely closed the village as long as a bear is roaming around.");
            textLineEn.Push("He asked me to kill it but I have searched everywhere and ...");
            choicesEn.Push("And you didn't find it");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Leads to block 3, where the NPC names the cave and the player picks a tone.
                if (choixFait == 0) Jump(3);
                }
            }// FIN DU BLOC 2
        else if (scriptPNJDial.blocDisplayed == 3)
            {
            textLine.Push("Si, si ! Je suis presque certain que l'ours se trouve dans la grotte là-bas.");
            textLine.Push("...mais j'ai peur des chauves-souris...");
            choices.Push("[Se moquer]");
            choices.Push("Et donc je dois encore faire tout le boulot, c'est ça ?");
            // -------- EN --------
            textLineEn.Push("No, no ! I am almost certain that the bear is in the cave nearby.");
            textLineEn.Push("...but I'm afraid of bats...");
            choicesEn.Push("[Make fun of him]");
            choicesEn.Push("So I have yet to do all the work, right?");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Mocking (index 0) goes to block 15, a plain request made out of shame.
                // Complaining about doing all the work (index 1) goes to block 4.
                if (choixFait == 0) Jump(15);
                if (choixFait == 1) Jump(4);
                }
            }// FIN DU BLOC 3
        else if (scriptPNJDial.blocDisplayed == 4)
            {
            textLine.Push("Voila, c'est exactement ça !");
            textLine.Push("De toute façon on est bloqués ici tant que l'ours rôde...");
            choices.Push("Bon, d'accord alors");
            choices.Push("Hey ! C'est ton travail mon vieux !");
            // -------- EN --------
            textLineEn.Push("Exactly !");
            textLineEn.Push("Anyway we're stuck here as long as the bear is still alive...");
            choicesEn.Push("Well, alright then. I'll do it");
            choicesEn.Push("Hey ! It's your task old man !");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Accepting records the quest and closes the window with block 7 as the stored
                // start, so the next talk asks whether the bear is dead.
                if (choixFait == 0)
                    {
                    Switches.AddQuest("oursToujours");

                    // GO END BLOC 7
                    End(7);
                    }
                // Refusing leads to block 5, where coins are offered.
                if (choixFait == 1) Jump(5);
                }
            }// FIN DU BLOC 4
        else if (scriptPNJDial.blocDisplayed == 5)
            {
            textLine.Push("Bon, d'accord. Et si je te donnes un peu d'argent ?");
            textLine.Push("Tu le fera ?");
            choices.Push("C'est d'accord !");
            choices.Push("Non");
            // -------- EN --------
            textLineEn.Push("Hmmmff... And what if I give you some coins ?");
            textLineEn.Push("Will you do it ?");
            choicesEn.Push("I'll do it !");
            choicesEn.Push("No");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Accepting the paid offer gives the player 9 gold through StatsPlayer, adds the
                // same quest as block 4 and ends at block 7.
                if (choixFait == 0)
                    {
                    // set quest ours + 9 or
                    scriptStatsPlayer.GetGold(9);
                    Switches.AddQuest("oursToujours");
                    End(7);
                    }
                // Refusing closes the window and stores block 6, so the next talk opens with the
                // NPC asking whether the player changed their mind.
                if (choixFait == 1) End(6);
                }
            }// FIN DU BLOC 5
        else if (scriptPNJDial.blocDisplayed == 6)
            {
            // Reached only as a stored start, through End(6) in blocks 5, 6 and 15.
            textLine.Push("Ah, te revoila. Alors, tu as changé d'avis?");
            textLine.Push("Envie de sortir de ce village de fou?");
            choices.Push("C'est d'accord, je vais tuer l'ours");
            choices.Push("Non, je me plais bien ici");
            // -------- EN --------
            textLineEn.Push("Ah ! Here you are again.");
            textLineEn.Push("So, did you change your mind?");
            choicesEn.Push("Yes. I'll kill that bear");
            choicesEn.Push("No, I'm fine here");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Accepting here gives no gold, unlike block 5: only the quest is added before
                // ending at block 7.
                if (choixFait == 0)
                    {
                    Switches.AddQuest("oursToujours");
                    End(7);
                    }
                // Refusing again stores block 6 once more, so this offer repeats on every talk
                // until it is accepted.
                if (choixFait == 1) End(6);
                }
            }// FIN DU BLOC 6
        else if (scriptPNJDial.blocDisplayed == 7)
            {
            // Reached through End(7) in blocks 4, 5, 6 and 15, and re-entered from its own
            // answers.
            textLine.Push("Te revoila !");
            textLine.Push("Tu as tué l'ours?");
            choices.Push("Pas encore");
            // The answer count stays at three, because a missing switch pushes a blank label
            // instead of skipping a slot. For example, with bearKilled unset and sanglionKilled
            // set, the English list is Not yet, blank, It wasn't a bear..., and picking the third
            // answer still yields 2.
            if (Switches.HasSwitch("bearKilled")) choices.Push("Oui");
            else choices.Push(" ");
            if (Switches.HasSwitch("sanglionKilled")) choices.Push("C'était pas un ours...");
            else choices.Push(" ");
            // -------- EN --------
            textLineEn.Push("Still alive !");
            textLineEn.Push("Did you killed the bear ?");
            choicesEn.Push("Not yet");
            // English labels use the same switch tests and blanks, keeping their indexes aligned
            // with the French list.
            if (Switches.HasSwitch("bearKilled")) choicesEn.Push("Yes");
            else choicesEn.Push(" ");
            if (Switches.HasSwitch("sanglionKilled")) choicesEn.Push("It wasn't a bear...");
            else choicesEn.Push(" ");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Not yet ends the talk with block 7 stored, so the question returns next time.
                if (choixFait == 0) End(7);
                // Index 1 counts only when bearKilled is set, and then goes to block 16. Picking
                // the blank slot without the switch jumps to 7, which redraws this block with the
                // window still open.
                if (choixFait == 1 && Switches.HasSwitch("bearKilled")) Jump(16);
                else if (choixFait == 1 && !Switches.HasSwitch("bearKilled")) Jump(7);
                // Index 2 likewise needs sanglionKilled and leads to block 8; without it, the
                // blank slot loops back to block 7.
                if (choixFait == 2 && Switches.HasSwitch("sanglionKilled")) Jump(8);
                else if (choixFait == 2 && !Switches.HasSwitch("sanglionKilled")) Jump(7);
                }
            }// FIN DU BLOC 7
        else if (scriptPNJDial.blocDisplayed == 8)
            {
            textLine.Push("Comment ça, pas un ours?");
            textLine.Push("Oh non ! C'était pas un genre de gros sanglion par hasard?");
            choices.Push("Ah oui, oui ! C'était ça ! Une sale bête...");
            // -------- EN --------
            textLineEn.Push("What ? Not a bear ?");
            textLineEn.Push("Oh nooo ! Was it a kind of big boarlion by any chance ?");
            choicesEn.Push("Yep, that's exaclty what I killed. What a nasty beast...");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Leads to block 9, where the NPC reveals what was actually killed.
                if (choixFait == 0) Jump(9);
                }
            }// FIN DU BLOC 8
        else if (scriptPNJDial.blocDisplayed == 9)
            {
            textLine.Push("Oh non, c'est pas vrai ! J'ai oublié de te prévenir... Ohlalalala...");
            textLine.Push("Tu as massacré Dudule !");
            choices.Push("Gné ?");
            // -------- EN --------
            textLineEn.Push("Oh no, that's a nightmare ! I forgot to tell you... Ohlalalala...");
            textLineEn.Push("You massacred Dudule !");
            choicesEn.Push("Gné ?");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Continues the reveal in block 10.
                if (choixFait == 0) Jump(10);
                }
            }// FIN DU BLOC 9
        else if (scriptPNJDial.blocDisplayed == 10)
            {
            textLine.Push("Dudule, la mascotte du village !");
            textLine.Push("Oh la vache... Le maire va me tuer et il va encore blâmer les mages !! OIalalala...");
            choices.Push("...Oups...");
            // -------- EN --------
            textLineEn.Push("Dudule, the village's mascot !");
            textLineEn.Push("Oh dear... The mayor's gonna kill me and he'll blame the mages again ! OhIalalala ...");
            choicesEn.Push("...Oops...");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Goes to block 11, the instruction to report to the mayor.
                if (choixFait == 0) Jump(11);
                }
            }// FIN DU BLOC 10
        else if (scriptPNJDial.blocDisplayed == 11)
            {
            textLine.Push("Bon, va dire au maire que l'ours est mort... Il réouvrira le village.");
            textLine.Push("Mais ne lui parle pas de Dudule !!");
            choices.Push("Ok");
            // -------- EN --------
            textLineEn.Push("Well, go tell the mayor that the bear is dead... He will reopen the village.");
            textLineEn.Push("Don't tell him about Dudule !!");
            choicesEn.Push("Ok");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Ends rather than jumps: the window closes and block 12 becomes the stored start
                // for later talks.
                if (choixFait == 0) End(12);
                }
            }// FIN DU BLOC 11
        else if (scriptPNJDial.blocDisplayed == 12)
            {
            textLine.Push("Oh lalalalala....");
            textLine.Push("Il va me tuer...");
            choices.Push("Encore désolé");
            // -------- EN --------
            textLineEn.Push("Oh lalalalala....");
            textLineEn.Push("He's gonna kill me...");
            choicesEn.Push("I'm so sorry");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Last block of the boar path: its only answer ends at 12 again, so the same
                // lament repeats on each later talk.
                if (choixFait == 0) End(12);
                }
            }// FIN DU BLOC 12
        else if (scriptPNJDial.blocDisplayed == 13)
            {
            // Admission branch, entered from block 0's second answer.
            textLine.Push("Oui bon, oui je suis un mage, et alors !?");
            textLine.Push("Tout le monde déteste les mages sans raison ici...");
            choices.Push("Ca ne m'étonnes pas...");
            choices.Push("Je n'ai rien contre les mages");
            // -------- EN --------
            textLineEn.Push("Yes, yes I am a mage, so what ?!");
            textLineEn.Push("Everyone hates mages without any reason here...");
            choicesEn.Push("I'm not surprised...");
            choicesEn.Push("I don't have any issues with mages");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Agreeing with the hostility (index 0) opens the history chain 18, 19, 20, while
                // saying there is no problem with mages (index 1) goes to block 14. Both paths
                // come back to block 2.
                if (choixFait == 0) Jump(18);
                if (choixFait == 1) Jump(14);
                }
            }// FIN DU BLOC 13
        else if (scriptPNJDial.blocDisplayed == 14)
            {
            textLine.Push("Tu es bien la seule personne ici !");
            textLine.Push("Même cette petite fille... Bon.");
            choices.Push("...");
            // -------- EN --------
            textLineEn.Push("You are indeed the only one here !");
            textLineEn.Push("Even that little girl... Well.");
            choicesEn.Push("...");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Rejoins the main quest request at block 2.
                if (choixFait == 0) Jump(2);
                }
            }// FIN DU BLOC 14
        else if (scriptPNJDial.blocDisplayed == 15)
            {
            // Entered from block 3's mocking answer. Its outcomes match block 6: accepting adds
            // the quest and ends at 7, and refusing ends at 6.
            textLine.Push("Ouais, c'est bon. Pas la peine d'en rajouter.");
            textLine.Push("J'ai assez honte comme ça... Tu veux bien tuer l'ours à ma place?");
            choices.Push("D'accord !");
            choices.Push("Non merci");
            // -------- EN --------
            textLineEn.Push("Yeah, that's good. No need to insist.");
            textLineEn.Push("I'm ashamed enough. Will you kill the bear for me ?");
            choicesEn.Push("Deal !");
            choicesEn.Push("No, thanks");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                if (choixFait == 0)
                    {
                    Switches.AddQuest("oursToujours");

                    // GO END BLOC 7
                    End(7);
                    }
                if (choixFait == 1) End(6);
                }
            }// FIN DU BLOC 15
        else if (scriptPNJDial.blocDisplayed == 16)
            {
            // Reached from block 7 only when bearKilled is set.
            textLine.Push("Super !");
            textLine.Push("Va parler au maire, sur la place du village, il réouvrira sans doute le village.");
            choices.Push("Ok");
            // -------- EN --------
            textLineEn.Push("Great !");
            textLineEn.Push("Go talk to the mayor in Tyluri, he will probably reopen the village.");
            choicesEn.Push("Ok");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Closes the window and stores block 17, the thank-you greeting.
                if (choixFait == 0) End(17);
                }
            }// FIN DU BLOC 16
        else if (scriptPNJDial.blocDisplayed == 17)
            {
            textLine.Push("Salut !");
            textLine.Push("Encore merci pour ton aide.");
            choices.Push("De rien");
            // -------- EN --------
            textLineEn.Push("Hi !");
            textLineEn.Push("Thanks again for your help.");
            choicesEn.Push("You're welcome");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Ends at 17 again, so the thank-you greeting repeats on every later talk.
                if (choixFait == 0) End(17);
                }
            }// FIN DU BLOC 17
        else if (scriptPNJDial.blocDisplayed == 18)
            {
            textLine.Push("Mais pourquoi tant de haine ?!");
            textLine.Push("C'est à cause de l'incident en 2820? On a rendu forme humaine à ces loutr~ ces gens !");
            choices.Push("Aussi à cause de ce que vous avez fait en Rork");
            // -------- EN --------
            textLineEn.Push("Why so much hate ?!");
            textLineEn.Push("Is this because of the incident in 2820 ? We gave back their original forms to these oter~ people !");
            choicesEn.Push("Also because of what you did in Rork");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Blocks 18, 19 and 20 form a straight chain with one answer each.
                if (choixFait == 0) Jump(19);
                }
            }// FIN DU BLOC 18
        else if (scriptPNJDial.blocDisplayed == 19)
            {
            textLine.Push("La nouvelle cuvée de bière était trop forte !");
            textLine.Push("De toute façon je n'étais pas là, donc ça ne devrais pas me retomber dessus.");
            choices.Push("Ouais, ouais...");
            // -------- EN --------
            textLineEn.Push("The new batch of beer was too strong !");
            textLineEn.Push("Anyway, I wasn't there so it shouldn't fall back on me.");
            choicesEn.Push("Yeah, yeah...");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Continues to block 20.
                if (choixFait == 0) Jump(20);
                }
            }// FIN DU BLOC 19
        else if (scriptPNJDial.blocDisplayed == 20)
            {
            textLine.Push("Enfin bon...");
            textLine.Push("Ca ne sert à rien de remuer le passé, il y a des problèmes plus importants ici.");
            choices.Push("Ah ?");
            // -------- EN --------
            textLineEn.Push("Well...");
            textLineEn.Push("It does no good to dwell on the past, there are bigger problems here.");
            choicesEn.Push("Uh ?");

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                // --------------------------------------
                textLine = new Array();
                choices = new Array();
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
                }
            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Returns to block 2, so the history detour ends at the same quest request as
                // block 1.
                if (choixFait == 0) Jump(2);
                }
            }// FIN DU BLOC 20
        else if (scriptPNJDial.blocDisplayed == 2000)
            {
            // Error screen: ClearArrays runs first, then slots 0 and 1 are written by index
            // instead of pushed. Because this happens every frame, the lines do not pile up across
            // frames.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            // -------- EN --------
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                }
            // Only the French speech array is reset here; the next frame's ClearArrays resets the
            // rest.
            textLine = new Array();

            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // Both answers close the window and store block 0, so the next talk restarts the
                // conversation from its beginning.
                if (choixFait == 0) End(0);
                else if (choixFait == 1) {
                    // The second answer also prints a developer hint to the console before ending.
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                    }
                }
            // This sits outside the Enter check, so the warning is logged on every frame the block
            // is shown.
            Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");
            } // FIN DU BLOC 2000
        else
            {
            // Any block number with no branch above lands here and gets the same error screen as
            // block 2000.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            // -------- EN --------
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // =============================================
            if (language == 1)
                {
                scriptPNJDial.Text(textLine);
                // --------------------------------------
                scriptPNJDial.Choice(choices);
                }
            else
                {
                // --------------------------------------
                scriptPNJDial.Text(textLineEn);
                // --------------------------------------
                scriptPNJDial.Choice(choicesEn);
                }
            textLine = new Array();

            // --------- Validation
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                choixFait = scriptPNJDial.ValidateChoice();

                ClearArrays();
                // As in block 2000, both answers end at 0 and reset the conversation to its start.
                if (choixFait == 0) End(0);
                else if (choixFait == 1) {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                    }
                }
            // The warning names the missing block number and, being outside the Enter check,
            // repeats every frame.
            Debug.LogWarning(this.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
            }
        }// FIN DES DIALOGUES
    /// <summary>
    /// Replaces both answer collections with numberOfChoicesMax slots and both speech collections
    /// with empty ones. It is called after every validated answer, by End, and at the top of each
    /// error-screen frame.
    /// </summary>
    public void ClearArrays()
        {
        // ON VIDE LES TABLEAUX NOIR
        choices = new string[numberOfChoicesMax];
        choicesEn = new string[numberOfChoicesMax];

        textLine = new Array();
        textLineEn = new Array();

        // Each French answer slot starts as an empty string; with the default 4 that is indexes 0
        // to 3.
        for (int i = 0; i < choices.length; i++) choices[i] = string.Empty;
        for (int i = 0; i < textLine.length; i++) textLine[i] = string.Empty;
        }
    /// <summary>
    /// Moves to another block without closing the window or saving. The new block is built on the
    /// next frame through Update and Dialogue.
    /// </summary>
    public void Jump(int nextHop)
        {
        // ON DEMANDE D'ALLER AU BLOC SUIVANT DU DIALOGUE
        scriptPNJDial.blocDisplayed = nextHop;
        }
    /// <summary>
    /// Closes the conversation and fixes where the next one starts: hides the window through the
    /// Display coroutine, stores nextHop as the block, clears the arrays and calls Save on the
    /// dialogue component.
    /// </summary>
    public void End(int nextHop)
        {
        // ON DEMANDE D'ALLER AU BLOC SUIVANT DU DIALOGUE
        StartCoroutine(scriptPNJDial.Display(false));
        // StartCoroutine runs Display up to its first yield before returning, so any part of
        // Display before that yield still sees the old block number.
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        // Save comes last, after the new block index has been set.
        scriptPNJDial.Save();
        }
    /// <summary>
    /// Sets the hatePlayer flag on the sibling PNJ component.
    /// </summary>
    public void AttackPlayer()
        {
        scriptPNJ.hatePlayer = true;
        }
    /// <summary>
    /// Leaves at most one faction flag true: all five are cleared first, then the one matching the
    /// string is set. A string that matches none, including a different letter case, leaves every
    /// faction flag false.
    /// </summary>
    public void ChangeFaction(string faction)
        {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;

        if (faction == "NPC") scriptPNJ.npcFaction = true;
        else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC") scriptPNJ.evilNPCFaction = true;
        else if (faction == "monster") scriptPNJ.monsterFaction = true;
        else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
        }

    /// <summary>
    /// Changes the displayed name only when it differs. ChangeNamePosition is called first, while
    /// nameOf still holds the old name.
    /// </summary>
    public void ChangeName(string newName)
        {
        if (scriptPNJDial.nameOf != newName)
            {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
            }
        }
    /// <summary>
    /// Caches the player's components when the player enters this NPC's trigger. This is how they
    /// get filled when Start skipped the lookup because displayRightAway is off.
    /// </summary>
    public void OnTriggerEnter(Collider col)
        {
        // Checks the root's tag, so a collider on any child of the player object also counts.
        if (col.transform.root.tag == "Player")
            {
            playerName = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer"))).playerName;

            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");

            // The language is re-read on every entry, so a setting changed in between is picked
            // up.
            language = PlayerPrefs.GetInt("Language", 0);
            }
        }

    /// <summary>
    /// Checks codes 0, 1 and 2 against the mage, archer and knight flags. A match disables this
    /// component, which stops Update and therefore the whole dialogue. Other codes, or an unset
    /// flag, leave it enabled, and nothing here re-enables it.
    /// </summary>
    public void VerifyClass(int classeJoueur)
        {
        if (classeJoueur == 0 && disableIfMage) this.enabled = false;
        else if (classeJoueur == 1 && disableIfArcher) this.enabled = false;
        else if (classeJoueur == 2 && disableIfKnight) this.enabled = false;
        }
    }
