/*
 * Runs a one-block inspection dialogue on the PNJDialogue component of the same object. While the
 * box is displayed, Update calls Dialogue each frame, which rebuilds the block's text and single
 * choice in the selected language. When Enter validates choice 0, it adds the tombeMageValara
 * quest to the player's Switches and ends the dialogue. Player components and the language are
 * cached in Start when displayRightAway is set, or when the player enters the trigger. Block 2000
 * and any unknown block number show a fixed message whose two choices both close the dialogue. The
 * other public methods change the NPC's hostility flag, faction or name, or disable the component
 * by player class.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/tombeMageValara")]
public class tombeMageValara : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start (when displayRightAway is set) or in OnTriggerEnter; the AddQuest
    /// call in block 0 needs one of them to have run first.
    /// </summary>
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// Lines shown when language is 1; the En arrays are shown for any other value.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

    private int choixFait;

    /// <summary>
    /// Size of the string arrays that ClearArrays puts into choices and choicesEn.
    /// </summary>
    public int numberOfChoicesMax = 4;

    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

    private int language;

    private string playerName;

    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    public virtual void Start()
    {
        // Update reads scriptPNJDial every frame, so PNJDialogue must be on the same GameObject.
        scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
        scriptPNJ = (PNJ) GetComponent("PNJ");
        // Player data is fetched here only for dialogues that open at once; otherwise
        // OnTriggerEnter fills these fields.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            object playerNameValue = ((StatsPlayer) player.GetComponent("StatsPlayer")).playerName;
            // The name is read as object and, if it is not already a string, converted by the Boo
            // runtime so that the cast succeeds.
            if (!(playerNameValue is string)) playerNameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(playerNameValue, typeof (string));
            playerName = (string) playerNameValue;
            Switches = (Switches) player.GetComponent("Switches");
            Inventaire = (Inventory) player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
            // The default of 0 applies when the key was never saved, and it selects the En arrays.
            language = PlayerPrefs.GetInt("Language",0);
        }
    }

    public virtual void Update()
    {
        // Dialogue runs on every frame while the box is open, so its content is rebuilt each
        // frame.
        if (scriptPNJDial.displayed) Dialogue();
    }

    public virtual void Dialogue()
    {
        // Block 0 is the only content block. It fills both language versions, and its one choice
        // records the quest and sets the next opening back to block 0.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push ("* La tombe ne porte aucune inscription et toute la végétation est morte autour d\'elle *");
            textLine.Push ("* Le sol semble avoir brûlé *");
            choices.Push ("Voilà un mystère bien mystérieux...");
            textLineEn.Push ("* The grave has no inscription and all the vegetation is dead around it *");
            textLineEn.Push ("* The ground seems to have burned *");
            choicesEn.Push ("Here is a mysterious mystery...");
            // The pair just handed over is replaced with new arrays, so the next frame's pushes do
            // not add the same lines a second time.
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
            // GetKeyDown is true only on the press frame, so one Enter press validates once.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // AddQuest runs before End, which then resets the block to 0 and calls Save.
                    Switches.AddQuest("tombeMageValara");
                    End(0);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 shows a fixed message; both of its choices call End(0), and choice 1 also
            // prints a console hint.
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
            // This warning is logged on every frame the block is shown.
            Debug.LogWarning(this.name + ".js | Un choix n\'est pas assigné");
        }
        else
        {
            // Any block number other than 0 and 2000 shows the same message as block 2000.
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
            // The warning includes the block number that has no matching branch.
            Debug.LogWarning(((this.name + ".js | Le bloc de texte ") + scriptPNJDial.blocDisplayed) + " n\'existe pas");
        }
    }

    public virtual void ClearArrays()
    {
        // Resets choices and choicesEn to numberOfChoicesMax empty-string slots (the En array is
        // not filled) and both line arrays to new empty arrays.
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
        // Changes only blocDisplayed; the new block is built on the next Dialogue call.
        scriptPNJDial.blocDisplayed = nextHop;
    }

    public virtual void End(int nextHop)
    {
        // The closing coroutine is started without waiting for it. The block is reset to nextHop
        // at once, then the arrays are cleared and Save is called.
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    public virtual void AttackPlayer()
    {
        // Only sets PNJ.hatePlayer; this method makes no enemy-list call.
        scriptPNJ.hatePlayer = true;
    }

    public virtual void ChangeFaction(string faction)
    {
        // All flags are cleared before at most one is set; an unmatched string leaves all five
        // false. No faction here disables PNJDialogue.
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

    public virtual void ChangeName(string newName)
    {
        // Only when the name differs, ChangeNamePosition runs first and the new name is then
        // written to PNJDialogue itself; PNJ's names are left unchanged.
        if (scriptPNJDial.nameOf != newName)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // The root's tag is compared, so colliders on the player's child objects also count.
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = ((StatsPlayer) col.transform.root.GetComponent("StatsPlayer")).playerName;
            if (!(playerNameValue is string)) playerNameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(playerNameValue, typeof (string));
            playerName = (string) playerNameValue;
            Switches = (Switches) col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language",0);
        }
    }

    public virtual void VerifyClass(int classeJoueur)
    {
        // Disabling this component stops its Update and therefore the dialogue; unlike the other
        // dialogue script, no class number is stored here.
        if ((classeJoueur == 0) && disableIfMage) enabled = false;
        else if ((classeJoueur == 1) && disableIfArcher) enabled = false;
        else if ((classeJoueur == 2) && disableIfKnight) enabled = false;
    }
}
