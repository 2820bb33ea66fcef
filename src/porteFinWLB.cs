/*
 * Runs an end-of-game dialogue and rebuilds it every frame while the attached PNJDialogue reports
 * it as displayed. Update calls Dialogue, which treats PNJDialogue.blocDisplayed as the current
 * block index. Each block fills French and English text and choice arrays, passes the set that
 * matches the stored language to PNJDialogue, and, when Enter is pressed, reads the selected
 * choice to jump to another block or end the conversation. Player references and the language come
 * from Start when the dialogue opens at once, or from OnTriggerEnter when the player walks in, and
 * Dialogue needs Switches to be set by one of them first. Picking the first option of block 2
 * records a GameWon preference and returns to the main menu.
 */
using UnityEngine;

[AddComponentMenu("Scripts/- Dialogues/porteFinWLB")]
[System.Serializable]
public class porteFinWLB : MonoBehaviour
{
    /// <summary>
    /// The player's switch store, which Dialogue queries for three reading flags. It stays null
    /// until Start or OnTriggerEnter assigns it.
    /// </summary>
    private Switches Switches;
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// French lines gathered for the current block. The En field holds the English lines. After
    /// showing a set, each branch replaces it with a new empty array so the next frame does not add
    /// onto the previous frame's lines.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    private int choixFait;
    /// <summary>
    /// Number of empty slots ClearArrays gives each choice array. It is public so it can be set in
    /// the inspector.
    /// </summary>
    public int numberOfChoicesMax = 4;
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// 1 selects the French arrays. Any other value selects the English arrays, including the 0
    /// that PlayerPrefs.GetInt returns when the key has never been saved.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// VerifyClass uses these three flags to disable this component for the matching player class
    /// index.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    private int playerClass;

    void Start()
    {
        // Both components are looked up on this same GameObject. Update reads scriptPNJDial every
        // frame, so the object needs a PNJDialogue component.
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");

        // Player references are fetched here only when the dialogue opens without waiting for the
        // player. Otherwise OnTriggerEnter fills them in.
        if (scriptPNJDial.displayRightAway)
        {
            // Finds the object tagged Player, even though the local variable is called npc.
            GameObject npc = GameObject.FindWithTag("Player");
            playerName = npc.GetComponent<StatsPlayer>().playerName;
            Switches = (Switches)npc.GetComponent("Switches");
            Inventaire = (Inventory)npc.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)npc.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language");
        }
    }

    void Update()
    {

        // Dialogue runs once per frame for as long as the dialogue is shown, so each block's
        // arrays are rebuilt on every frame.
        if (scriptPNJDial.displayed)
        {
            Dialogue();
        }
    }

    /// <summary>
    /// Picks the branch for the current block. In each branch it fills the arrays for both
    /// languages, shows one set, and then reacts to the choice, either immediately (block 0) or on
    /// the frame Return or keypad Enter goes down (every other block).
    /// </summary>
    public void Dialogue()
    {
        // Dialogue
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // *************** Français ***************
            textLine.Add(" ");
            // Block 0 only routes. Its blank text and placeholder choices are shown for a single
            // frame before the jump at the end of this branch moves to a real block.
            textLine.Add(" ");

            // The first placeholder choice depends on the same three-switch test that decides the
            // route below.
            if (Switches.HasSwitch("grimoireWLBLu") && Switches.HasSwitch("journalFinWLBLu") && Switches.HasSwitch("lettreFinWLBLue"))
            {
                choices.Add(".");
            }
            else
            {
                choices.Add(" ");
            }

            choices.Add(".");

            // *************** English ***************
            textLineEn.Add(" ");
            textLineEn.Add(" ");

            if (Switches.HasSwitch("grimoireWLBLu") && Switches.HasSwitch("journalFinWLBLu") && Switches.HasSwitch("lettreFinWLBLue"))
            {
                choicesEn.Add(".");
            }
            else
            {
                choicesEn.Add(" ");
            }

            choicesEn.Add(".");

            // *************** Affichage ***************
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

            // The selection is read here without waiting for a key press. The result does not
            // decide the next block, because only the switches do.
            choixFait = scriptPNJDial.ValidateChoice();
            ClearArrays();

            // Choix
            if (Switches.HasSwitch("grimoireWLBLu") && Switches.HasSwitch("journalFinWLBLu") && Switches.HasSwitch("lettreFinWLBLue"))
            {
                // Block 2 offers the ending only when all three reading switches exist. For
                // example, with just the grimoire and journal switches set the test fails and
                // Jump(1) is used.
                Jump(2);
            }
            else
            {
                Jump(1);
            }
        }

        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // *************** Français ***************
            textLine.Add("Quelque chose ne va pas...");
            // Block 1 tells the player something is still missing. Its single choice closes the
            // dialogue.
            textLine.Add("J'ai l'impression de passer à côté de quelque chose.");
            choices.Add("Je devrais peut-être fouiller un peu mieux les alentours");

            // *************** English ***************
            textLineEn.Add("Something's wrong...");
            textLineEn.Add("I have the strong feeling I'm missing something...");
            choicesEn.Add("I should maybe search a little better the surroundings");

            // *************** Affichage ***************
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

            // *************** Choix ***************
            // Bouton pour valider le choix
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The selection is read only on the frame Return or keypad Enter is pressed, so
                // the dialogue stays open until then.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();

                if (choixFait == 0)
                {
                    // End(0) closes the dialogue and stores block 0, so the next conversation
                    // checks the switches again.
                    End(0);
                }
            }
        }

        else if (scriptPNJDial.blocDisplayed == 2)
        {
            // *************** Français ***************
            textLine.Add("L'escalier mène à la grotte marécageuse, un étage plus haut.");
            textLine.Add("Je pourrai sans doute rejoindre la surface par-là.");
            // Choice index 0 ends the game and index 1 keeps playing. The order here must match
            // the index tests below.
            choices.Add("Prendre l'escalier <Fin du jeu>");
            choices.Add("Rester encore un peu");

            // *************** English ***************
            textLineEn.Add("The staircase leads to the swamp cave, one floor above.");
            textLineEn.Add("I should be able to get back to the surface from there.");
            choicesEn.Add("Follow the stairs <End of the game>");
            choicesEn.Add("Stay a little more");

            // *************** Affichage ***************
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

            // *************** Choix ***************
            // Bouton pour valider le choix
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();

                if (choixFait == 0)
                {
                    // Envoi le joueur vers l'écran final
                    PlayerPrefs.SetInt("GameWon", 1);
                    ((MainMenu)GameObject.FindWithTag("Player").GetComponent(typeof(MainMenu))).BackToMainMenu();

                    // After the menu call, the dialogue closes with block 2000 stored as the block
                    // to resume at.
                    End(2000);
                }

                if (choixFait == 1)
                {
                    // Staying stores block 2 again, so reopening goes straight back to the ending
                    // offer without checking the switches.
                    End(2);
                }

            }
        }
        // Bogue
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // ClearArrays first pads the choice arrays to numberOfChoicesMax entries, so indexes 0
            // and 1 exist for the assignments below.
            ClearArrays();

            // *************** Français ***************
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

            // *************** English ***************
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // *************** Affichage ***************
            if (language == 1)
            {
                // The error text is handed over in the selected language. Both choices below lead
                // to End(0), so block 0 runs next time.
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
            }

            textLine = new UnityScript.Lang.Array();

            // *************** Choix ***************
            // Bouton pour valider le choix
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();

                if (choixFait == 0)
                {
                    End(0);
                }
                else if (choixFait == 1)
                {
                    // This console message is shown only for the second choice. The dialogue still
                    // closes at block 0.
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }

            // This warning is logged on every frame this block is displayed, not only when Enter
            // is pressed.
            Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
        }
        // Bogue
        else
        {
            // The fallback for any block number not handled above reuses the block 2000 error
            // screen.
            ClearArrays();

            // *************** Français ***************
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

            // *************** English ***************
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // *************** Affichage ***************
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

            // *************** Choix ***************
            // Bouton pour valider le choix
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();

                if (choixFait == 0)
                {
                    End(0);
                }
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }

            // The warning includes the unknown block number, for example 7, to help find which
            // jump produced it.
            Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
        }
    }

    /// <summary>
    /// Rebuilds the choice arrays with numberOfChoicesMax empty-string slots; with the default of
    /// 4, each gets four "" entries. The text arrays are left with length 0, so the text loop does
    /// not run.
    /// </summary>
    public void ClearArrays()
    {
        // Réinitialise le total des choix affichés par un PNJ
        choices = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
        choicesEn = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);

        // Réinitialise les textes à afficher
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();

        // Vide les éventuels choix de la liste des choix
        for (int b = 0; b < choices.length; b++) choices[b] = string.Empty;

        // Vide les éventuels textes de la liste des textes
        for (int b = 0; b < textLine.length; b++) textLine[b] = string.Empty;
    }

    /// <summary>
    /// Changes the block without closing the dialogue. The next frame's Dialogue call shows the new
    /// block.
    /// </summary>
    public void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Hides the dialogue through a PNJDialogue coroutine and stores the block to resume at. It
    /// then clears the arrays and has PNJDialogue save its state.
    /// </summary>
    public void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();

        // Sauvegarde certaines variables importantes
        scriptPNJDial.Save();
    }

    public void AttackPlayer()
    {
        // Marks the NPC as hostile and then starts its coroutine that adds the object tagged
        // Player to its enemies.
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Clears all five faction flags first, so at most one is set afterwards. An unrecognised name
    /// leaves all five false.
    /// </summary>
    public void ChangeFaction(string faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;

        if (faction == "NPC")
        {
            scriptPNJ.npcFaction = true;
        }

        else if (faction == "madNPC")
        {
            scriptPNJ.madNPCFaction = true;
        }

        else if (faction == "evilNPC")
        {
            scriptPNJ.evilNPCFaction = true;
            // An evil faction also turns off the dialogue component, so this NPC can no longer be
            // talked to.
            scriptPNJDial.enabled = false;
        }

        else if (faction == "monster")
        {
            scriptPNJ.monsterFaction = true;
            // Monsters lose their dialogue the same way.
            scriptPNJDial.enabled = false;
        }

        else if (faction == "passiveMonster")
        {
            scriptPNJ.passiveMonsterFaction = true;
        }
    }


    // Change le nom du PNJ.
    public void ChangeName(string newName, string newNameEn)
    {
        // Met à jour le nom du PNJ
        scriptPNJ.nameOf = newName;
        // Both language versions of the name are stored on PNJ.
        scriptPNJ.nameOfEn = newNameEn;

        // Si le nom du PNJ du script dialogue n'est pas le même que celui qui vient d'être renseigné, alors on met à jour son libellé
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
        {
            // The label is refreshed only when the dialogue's current name matches neither new
            // name, so setting the same name again does nothing here.
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    void OnMouseDown()
    {
        // Reads the language again on click, so a language changed in settings applies to the next
        // conversation.
        language = PlayerPrefs.GetInt("Language");
    }

    void OnTriggerEnter(Collider col)
    {
        // Compares the root object's tag, so a collider on any child of the player counts.
        if (col.transform.root.tag == "Player")
        {
            // These are the same references Start fetches, here taken from the player who entered
            // the trigger.
            playerName = col.transform.root.GetComponent<StatsPlayer>().playerName;
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language");
        }
    }

    /// <summary>
    /// Disables this component when the player's class index matches a set flag. For example,
    /// classeJoueur 1 with disableIfArcher true disables it, while 1 with only disableIfMage set
    /// does not.
    /// </summary>
    public void VerifyClass(int classeJoueur)
    {
        // Désactive le dialogue si le PNJ est sélectionné dans l'inspecteur
        if (classeJoueur == 0 && disableIfMage == true)
        {
            this.enabled = false;
        }

        else if (classeJoueur == 1 && disableIfArcher == true)
        {
            this.enabled = false;
        }

        else if (classeJoueur == 2 && disableIfKnight == true)
        {
            this.enabled = false;
        }

        // Sauvegarde la classe du joueur
        playerClass = classeJoueur;
    }
}
