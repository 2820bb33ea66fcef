/*
 * Runs one NPC conversation as a per-frame state machine on top of the PNJDialogue component on
 * the same object. While PNJDialogue reports the box as displayed, Update calls Dialogue every
 * frame. Dialogue reads blocDisplayed, rebuilds that block's lines and choices, hands them to
 * PNJDialogue, and on Enter reads the validated choice and either jumps to another block or ends.
 * Player components and the language setting are cached in Start (only when displayRightAway is
 * set) or when the player enters the trigger, and the last block relies on the cached Switches.
 * The other public methods change the NPC's hostility, faction and name, or disable the component
 * by player class.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/squatteurMoulinTork")]
public class squatteurMoulinTork : MonoBehaviour
{
    /// <summary>
    /// Player's Switches component, assigned only in Start when displayRightAway is set or in
    /// OnTriggerEnter. Block 5 of Dialogue calls AddSwitch on it, so one of those must have run
    /// before that block is validated.
    /// </summary>
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// Lines for the current block, shown when language is 1. The array is rebuilt from empty on
    /// every frame that Dialogue runs.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

    /// <summary>
    /// Counterpart lines, shown when language is any value other than 1, including the PlayerPrefs
    /// default of 0.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

    /// <summary>
    /// Index returned by PNJDialogue.ValidateChoice on the last Enter press; 0 is the first choice
    /// pushed in the block.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Length of the fixed string arrays that ClearArrays puts into choices and choicesEn; with the
    /// default of 4, indices 0 to 3 exist after a clear.
    /// </summary>
    public int numberOfChoicesMax = 4;

    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

    /// <summary>
    /// Read from the Language key in PlayerPrefs; 1 selects textLine and choices, and every other
    /// value selects the En arrays.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// Checked by VerifyClass against class number 0; the next two flags go with class numbers 1
    /// and 2.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;

    public virtual void Start()
    {
        // GetComponent by name gives null when the component is missing, and Update reads
        // scriptPNJDial every frame, so PNJDialogue must be on the same GameObject.
        scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
        scriptPNJ = (PNJ) GetComponent("PNJ");
        // Player data is fetched up front only for dialogues that open immediately; other
        // dialogues wait for OnTriggerEnter to fill the same fields.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            object playerNameValue = ((StatsPlayer) player.GetComponent("StatsPlayer")).playerName;
            // The name is read as object and, if it is not already a string, converted by the Boo
            // runtime so that the cast on the next line succeeds.
            if (!(playerNameValue is string)) playerNameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(playerNameValue, typeof (string));
            playerName = (string) playerNameValue;
            Switches = (Switches) player.GetComponent("Switches");
            Inventaire = (Inventory) player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
            // The second argument makes the setting 0 when the key was never saved, which selects
            // the En arrays.
            language = PlayerPrefs.GetInt("Language",0);
        }
    }

    public virtual void Update()
    {
        // Dialogue runs again on each frame while the box is open, so every block rebuilds its
        // content each frame and reacts to Enter on the frame the key goes down.
        if (scriptPNJDial.displayed) Dialogue();
    }

    public virtual void Dialogue()
    {
        // Block 0 offers two choices: choice 0 jumps to block 1 and choice 1 jumps to block 2.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("Heu... Hey !");
            textLine.Push("Comment ça va ?");
            choices.Push("Hum... bien...");
            choices.Push("Hey... Hum... Il faut que tu partes...");
            textLineEn.Push("");
            textLineEn.Push("");
            // Only the pair just handed to PNJDialogue is replaced with new arrays, so the next
            // frame's pushes to that pair start from empty instead of adding the same lines again.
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
            // GetKeyDown is true only on the frame the key is pressed, so one press validates once
            // even though Dialogue runs every frame.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                // Arrays are cleared before Jump or End so that the next block's pushes start from
                // empty.
                ClearArrays();
                if (choixFait == 0) Jump(1);
                // Jump only changes blocDisplayed, so the new block's content is built on the next
                // frame's Dialogue call.
                if (choixFait == 1) Jump(2);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // Block 1 has a single choice, which ends the conversation and sets the next opening
            // back to block 0.
            textLine.Push("Cool...");
            textLine.Push("...cool...");
            choices.Push("Bon ben... Salut !");
            textLineEn.Push("");
            textLineEn.Push("");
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Any other index leaves blocDisplayed unchanged, so the same block is rebuilt on
                // the next frame.
                if (choixFait == 0) End(0);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            // Blocks 2 to 4 form a chain: each offers one choice, and choosing it moves to the
            // next block number.
            textLine.Push("Hein ?!");
            textLine.Push("Pourquoi est-ce que je partirais ?! C\'est chez moi ici !");
            choices.Push("Non... Pas vraiment non... Allez, psssht !");
            textLineEn.Push("");
            textLineEn.Push("");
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) Jump(3);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            textLine.Push("D\'accord ! Alors toi... toi tu veux qu\'on se la donne !");
            textLine.Push("Alors c\'est parti ! Rejoins moi tu sais où à minuit ! On va régler ça !");
            choices.Push("Hein ? Où ça ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) Jump(4);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            textLine.Push("Shhht ! Shhht !");
            textLine.Push("T\'as oublié la première règle ou quoi ?");
            choices.Push("Je...");
            textLineEn.Push("");
            textLineEn.Push("");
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) Jump(5);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            // Block 5 ends the 2, 3, 4, 5 branch and is the only block here that changes state
            // outside the dialogue.
            textLine.Push("Bon, j\'y vais !");
            textLine.Push("Ce soir minuit ! Sinon tu n\'es qu\'un sanglion mouillé !");
            choices.Push("Mais... !");
            textLineEn.Push("");
            textLineEn.Push("");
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // The switch is added first, then PNJ.LeaveScreen runs, and then End closes
                    // the box, resets the block to 0 and calls Save.
                    Switches.AddSwitch("squatteurViré");
                    scriptPNJ.LeaveScreen();
                    End(0);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 shows a fixed two-line message with two choices, both of which end the
            // dialogue; choice 1 also prints a hint to the console.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // This warning is logged on every frame the block is displayed, not only when a choice
            // is validated.
            Debug.LogWarning(this.name + ".js | Un choix n\'est pas assigné");
        }
        else
        {
            // Any blocDisplayed value not handled above shows the same message and choices as
            // block 2000.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // The warning includes the block number that was requested, which identifies the Jump
            // or End target with no matching block.
            Debug.LogWarning(((this.name + ".js | Le bloc de texte ") + scriptPNJDial.blocDisplayed) + " n\'existe pas");
        }
    }

    public virtual void ClearArrays()
    {
        // choices and choicesEn become fixed-length string arrays of numberOfChoicesMax entries,
        // choices is filled with empty strings, and both line arrays become new empty arrays.
        choices = new string[numberOfChoicesMax];
        choicesEn = new string[numberOfChoicesMax];
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        for (var i = 0; i < choices.length; i++)
            choices[i] = "";
        for (var j = 0; j < textLine.length; j++)
            textLine[j] = "";
    }

    public virtual void Jump(int nextHop)
    {
        // Takes effect on the next Dialogue call, which reads blocDisplayed at its start.
        scriptPNJDial.blocDisplayed = nextHop;
    }

    public virtual void End(int nextHop)
    {
        // Display(false) is started as a coroutine on this component rather than awaited.
        // blocDisplayed is then set to nextHop at once (0 in every call here), so the next opening
        // begins at that block before the arrays are cleared and Save is called.
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    public virtual void AttackPlayer()
    {
        // Marks the NPC as hostile and starts PNJ.AddToEnemies with the object tagged Player,
        // which is looked up at call time.
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    public virtual void ChangeFaction(string faction)
    {
        // All five faction flags are cleared first, so at most one is true afterward; a string
        // that matches no branch leaves every flag false.
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC") scriptPNJ.npcFaction = true;
        else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC")
        {
            scriptPNJ.evilNPCFaction = true;
            // The evilNPC and monster factions also disable the PNJDialogue component.
            scriptPNJDial.enabled = false;
        }
        else if (faction == "monster")
        {
            scriptPNJ.monsterFaction = true;
            scriptPNJDial.enabled = false;
        }
        else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
    }

    public virtual void ChangeName(string newName, string newNameEn)
    {
        // Both names are stored on PNJ without any condition.
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        // The dialogue's name display is refreshed through ChangeNamePosition and GetName only
        // when its current name matches neither of the new names.
        if ((scriptPNJDial.nameOf != newName) && (scriptPNJDial.nameOf != newNameEn))
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    public virtual void OnMouseDown()
    {
        // Clicking the NPC reads the language again, so a change made since Start or the trigger
        // is picked up.
        language = PlayerPrefs.GetInt("Language",0);
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // The root's tag is compared, so a collider on any child of the player object counts.
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = ((StatsPlayer) col.transform.root.GetComponent("StatsPlayer")).playerName;
            if (!(playerNameValue is string)) playerNameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(playerNameValue, typeof (string));
            playerName = (string) playerNameValue;
            // These are the same fields that Start fills, taken here from the entering player's
            // root object.
            Switches = (Switches) col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language",0);
        }
    }

    public virtual void VerifyClass(int classeJoueur)
    {
        // Setting enabled to false stops this component's Update, so Dialogue no longer runs. The
        // else chain checks at most one flag for a given class number.
        if ((classeJoueur == 0) && disableIfMage) enabled = false;
        else if ((classeJoueur == 1) && disableIfArcher) enabled = false;
        else if ((classeJoueur == 2) && disableIfKnight) enabled = false;
        playerClass = classeJoueur;
    }
}
