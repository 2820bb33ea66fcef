using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Dialogue for the market trader. Bloc 0 greets the player and bloc 1 hands over to the inventory
/// in sell mode. Bloc 2000 and any unknown bloc show the error text.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/vendeurMarche")]
public class vendeurMarche : MonoBehaviour
{
    private Switches Switches;
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    private global::UnityScript.Lang.Array textLine = new global::UnityScript.Lang.Array();
    private global::UnityScript.Lang.Array textLineEn = new global::UnityScript.Lang.Array();
    private int choixFait;
    public int numberOfChoicesMax = 4;
    private global::UnityScript.Lang.Array choices = new global::UnityScript.Lang.Array();
    private global::UnityScript.Lang.Array choicesEn = new global::UnityScript.Lang.Array();
    private int language;
    private string playerName;
    public bool disableIfMage = false;
    public bool disableIfArcher = false;
    public bool disableIfKnight = false;
    private int playerClass;

    public virtual void Start () 
    {
        scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
        scriptPNJ = (PNJ) GetComponent("PNJ");

        // With displayRightAway the box can open before any trigger is entered, so the player
        // references are fetched here. Otherwise OnTriggerEnter fills them.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject playerObj = GameObject.FindWithTag("Player");
            playerName = (System.String) RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(playerObj.GetComponent("StatsPlayer"), "playerName"), typeof(System.String));
            Switches = (Switches) playerObj.GetComponent("Switches");
            Inventaire = (Inventory) playerObj.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) playerObj.GetComponent("StatsPlayer");
            // Language is a variable set in the Options menu and to be found
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update () 
    {
        // Dialogue runs every frame while displayed is true. Each bloc rebuilds its arrays every
        // frame and empties them once they have been passed to PNJDialogue.
        if (scriptPNJDial.displayed)
        {
            Dialogue();
        }
    }

    public virtual void Dialogue () 
    {
        // Premier bloc le rendu de texte (voir le script "PNJ" pour plus d'informations sur la notation des blocs)
        if (scriptPNJDial.blocDisplayed == 0) 
        {
            textLine.Push("Bonjour ! Je n'ai malheureusement plus rien à vendre.");
            textLine.Push("Mais j'achete volontier.");
            choices.Push("J'ai justement des choses à vendre");
            choices.Push("Je n'ai rien à vous vendre");

            textLineEn.Push("Hello ! Sadly I don't have any goods to sell.");
            textLineEn.Push("But I'll be happy to buy your stuff.");
            choicesEn.Push("Nice. I got things to sell.");
            choicesEn.Push("I don't have anything to sell");

            // Displays the above for the PNJ box, with the name of the PNJ and choice side box, with the question in the PNJ box.
            if (language == 1) {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                // Resetting it to empty
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            } else {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                // Resetting it to empty
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }

            // The choice index is read before ClearArrays so that it matches the list just shown.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
            {
                // Saving the choice made
                choixFait = scriptPNJDial.ValidateChoice();
                // Resetting it to empty
                ClearArrays();

                // End(Hop) defines where you want to go at the end of the dialogue. For example if I asked a choice and the player's answer was wrong I would write End(1) or End(3) for example to make him jump back to the question
                // Jump() either jumps to the lines below or to the next bloc of text (choixFait==x). Jump() doesn't stop the script like End().
                if (choixFait == 0) 
                {
                    // Jump keeps the box open, so bloc 1 is shown on the next frame without
                    // closing or saving.
                    Jump(1);
                }
                else if(choixFait == 1)
                {
                    // Declining closes the box and saves bloc 0, so the next visit starts with the
                    // greeting again.
                    End(0);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            textLine.Push("D'accord !");
            textLine.Push("Que souhaitez-vous me vendre ?");
            choices.Push("[Faites votre choix dans l'inventaire]");
            textLineEn.Push("Good !");
            textLineEn.Push("What do you have to sell ?");
            choicesEn.Push("[Make your choice in your inventory]");

            // Displays the above for the PNJ box, with the name of the PNJ and choice side box, with the question in the PNJ box.
            if (language == 1) {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                // Resetting it to empty
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            } else {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                // Resetting it to empty
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
            {
                // Saving the choice made
                choixFait = scriptPNJDial.ValidateChoice();
                // Resetting it to empty
                ClearArrays();

                // End(Hop) defines where you want to go at the end of the dialogue. For example if I asked a choice and the player's answer was wrong I would write End(1) or End(3) for example to make him jump back to the question
                // Jump() either jumps to the lines below or to the next bloc of text (choixFait==x). Jump() doesn't stop the script like End().
                if (choixFait == 0) 
                {
                    // The dialogue is closed and saved at bloc 0 before the inventory opens, so
                    // after selling, the next talk starts from the greeting.
                    End(0);
                    // StartCoroutine runs OpenInventory up to its first yield before returning.
                    // Everything that step does happens before modeSell is set.
                    StartCoroutine(Inventaire.OpenInventory());
                    Inventaire.modeSell = true;
                    End(0);
                }
            }
        }
        // Here's the dialogue for any errors in labeling the dialogue scripts. For example, if you label a bloc doesn't start with if like "if (scriptPNJDial.blocDisplayed == 3)" and instead you labeled it as "if (scriptPNJDial.blocDisplayed == 3)" for example. The error message doesn't explain
        // exactly why there is an error, but it gets you at least part way to finding the error and allows you to test this PNJ to open the right bloc. Ideally that would not be an error and this is just a safety measure. Messages in the console let me know the error also
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // The choice arrays start with numberOfChoicesMax empty slots, so indices 0 and 1
            // exist while numberOfChoicesMax is at least 2.
            ClearArrays();
            // Warning for missing choice

            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // Displays the above for the PNJ box, with the name of the PNJ and choice side box, with the question in the PNJ box.
            if (language == 1) {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
            } else {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
            }

            // Resetting it to empty
            textLine = new global::UnityScript.Lang.Array();

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
            {
                // Saving the choice made
                choixFait = scriptPNJDial.ValidateChoice();
                // Resetting it to empty
                ClearArrays();

                // End(Hop) defines where you want to go at the end of the dialogue. For example if I asked a choice and the player's answer was wrong I would write End(1) or End(3) for example to make him jump back to the question
                // Jump() either jumps to the lines below or to the next bloc of text (choixFait==x). Jump() doesn't stop the script like End().
                if (choixFait == 0) 
                {
                    End(0);
                }
                else if (choixFait == 1) 
                {
                    // Both choices close at bloc 0. Only choice 1 also prints the hint to the
                    // console.
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // This line is outside the key check, so the warning is logged on every frame while
            // bloc 2000 is shown.
            Debug.LogWarning(gameObject.name + ".js | Un choix n'est pas assigné");
        }
        else
        {
            ClearArrays();
            // Warning for block not found

            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

            // Displays the above for the PNJ box, with the name of the PNJ and choice side box, with the question in the PNJ box.
            if (language == 1) {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
            } else {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
            }

            // Resetting it to empty
            textLine = new global::UnityScript.Lang.Array();

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
                // Saving the choice made
                choixFait = scriptPNJDial.ValidateChoice();
                // Resetting it to empty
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
            // Reached for any bloc number other than 0, 1 and 2000. The number is logged every
            // frame so the wrong label can be traced.
            Debug.LogWarning(gameObject.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
        }
    }

    // Clears the arrays Text and Choice to look like the below.
    public virtual void ClearArrays() 
    {
        // Choice arrays get numberOfChoicesMax slots set to empty strings, e.g. 4 gives four ""
        // entries. Text arrays start empty, so the second loop runs zero times.
        choices = (global::UnityScript.Lang.Array)(new string[numberOfChoicesMax]);
        choicesEn = (global::UnityScript.Lang.Array)(new string[numberOfChoicesMax]);
        textLine = new global::UnityScript.Lang.Array();
        textLineEn = new global::UnityScript.Lang.Array();
        for (int i = 0; i < choices.length; i++)
        {
            choices[i] = string.Empty;
        }

        for (int i = 0; i < textLine.length; i++)
        {
            textLine[i] = string.Empty;
        }
    }

    // Makes the script jump to a certain bloc of text. Useful to jump from the last bloc for example back to the first when there are multiple text lines in the first bloc.
    public virtual void Jump(int nextHop) 
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    // Ends the dialogue and jumps to a bloc number (hop). Displays false to make sure the text doesn't continue to appear. Clears arrays and saves the dialogue state.
    public virtual void End(int nextHop) 
    {
        // Hiding runs as a coroutine and may finish later. The bloc number and the save take
        // effect at once.
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    // Makes the PNJ hostile and hate the player.
    public virtual void AttackPlayer() 
    {
        scriptPNJ.hatePlayer = true;
        // Besides setting the hate flag, this adds the Player-tagged object to the enemies through
        // a coroutine.
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    // Changes the faction of the PNJ to the one specified and makes the others falses (basically, you can't be in multiple factions.
    public virtual void ChangeFaction(string faction) 
    {
        // Dans ce cas on reset
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;

        // Puis si le Debug veut changer:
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
        }
        else if (faction == "monster")
        {
            scriptPNJ.monsterFaction = true;
        }
        else if (faction == "passiveMonster")
        {
            scriptPNJ.passiveMonsterFaction = true;
        }
    }

    // Changes the name the Name Box of Dialogue Box (PNJDialogue) will display. If it was on the Left side, then it changes it to the right etc.
    public virtual void ChangeName(string newName) 
    {
        // The side flips only when the name actually changes. Setting the same name again keeps
        // the current side.
        if (scriptPNJDial.nameOf != newName) 
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    public virtual void OnTriggerEnter(Collider col) 
    {
        // Pour trouver les scripts utiules (les mêmes que dans Dialogue) sur le joueur
        if (col.transform.root.tag == "Player") 
        {
            playerName = (System.String) RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(System.String));
            Switches = (Switches) col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
            // Language is a variable set in the Options menu and to be found
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// The class is stored even when the component is disabled. Disabling stops Update, so this
    /// trader's dialogue no longer runs.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur) 
    {
        // Remmber : 0 mage. 1 archer. 2 chevalier.
        if ((classeJoueur == 0)&&(disableIfMage))
        {
            enabled = false;
        }
        else if ((classeJoueur == 1)&&(disableIfArcher))
        {
            enabled = false;
        }
        else if ((classeJoueur == 2)&&(disableIfKnight))
        {
            enabled = false;
        }
        playerClass = classeJoueur;
    }

    public virtual void Main() {}
}
