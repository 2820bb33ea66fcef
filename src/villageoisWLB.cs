/*
 * Runs a villager's short two-language conversation, structured like the other dialogue scripts.
 * Each frame that the PNJDialogue box is displayed, Update calls Dialogue. Dialogue builds the
 * block chosen by blocDisplayed, shows the French or English arrays according to language, and
 * resets the arrays it showed. Enter confirms a choice through ValidateChoice. The conversation
 * either moves on with Jump or closes with End, and every path in this file closes at block 0, so
 * the conversation restarts from the greeting. Player references come from Start when
 * displayRightAway is set, or from OnTriggerEnter.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/villageoisWLB")]
public class villageoisWLB : MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    /// <summary>
    /// The player's Inventory, cached alongside the other player references in Start or
    /// OnTriggerEnter.
    /// </summary>
    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block. They are pushed every frame and replaced with an empty
    /// Array once passed to Text.
    /// </summary>
    private Array textLine = new Array();

    /// <summary>
    /// English lines, built and reset the same way as textLine.
    /// </summary>
    private Array textLineEn = new Array();

    /// <summary>
    /// The selected index from ValidateChoice, in the order choices were pushed.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Length of the choice arrays created by ClearArrays. The error blocks assign indices 0 and 1
    /// of those arrays.
    /// </summary>
    public int numberOfChoicesMax = 4;

    private Array choices = new Array();

    private Array choicesEn = new Array();

    /// <summary>
    /// A value of 1 shows the French arrays; 0 (the PlayerPrefs default) or any other value shows
    /// English.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// VerifyClass compares this flag and the next two with class codes 0, 1 and 2.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    private int playerClass;

    /// <summary>
    /// Player references are only looked up here when displayRightAway is true; otherwise the
    /// trigger callback supplies them.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        if (scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            // The name is fetched through a runtime property lookup and coerced to string if the
            // value is of another type.
            object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string)playerNameValue;
            Switches = (Switches)player.GetComponent("Switches");
            Inventaire = (Inventory)player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update()
    {
        // Runs every frame while the box is open, which is why each block has to empty its arrays
        // after showing them.
        if (scriptPNJDial.displayed)
            Dialogue();
    }

    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Push appends to the array. Without the reset after display, these lines would pile
            // up again on each frame.
            textLine.Push("Grmbll...");
            textLine.Push("Je suis sûr que c'est ce mage qui a corrompu l'eau !");
            choices.Push("[Le laisser tranquille]");
            choices.Push("Qu'est-ce qui vous fait dire ça ?");
            textLineEn.Push("Hummmfff...");
            textLineEn.Push("I'm sure this mage is the one who tainted the water !");
            choicesEn.Push("[Leave him alone]");
            choicesEn.Push("Why are you thinking that ?");
            // Only the pair of arrays that was shown is replaced here; the other language's pair
            // is reset by ClearArrays on Enter.
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new Array();
                choices = new Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
            }
            // GetKeyDown fires only on the frame of the press, so a single press confirms once.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Choice 0 ("[Leave him alone]") closes at block 0, and choice 1 asks why and
                // jumps to block 1.
                choixFait = scriptPNJDial.ValidateChoice();
                // Arrays are emptied before branching, so the next frame's block starts from
                // nothing.
                ClearArrays();
                {
                    // Two independent ifs on the same index. At most one of them can match.
                    if (choixFait == 0)
                        End(0);
                }
                {
                    if (choixFait == 1)
                        Jump(1);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            textLine.Push("Depuis l'incident, on ne le voit plus du tout.");
            textLine.Push("Il reste caché dans sa tour a faire le Myrne sait quoi...");
            choices.Push("...");
            textLineEn.Push("Since then, we don't see him at all.");
            textLineEn.Push("He hides in his tower, doing the Myrne knows what...");
            choicesEn.Push("...");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new Array();
                choices = new Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new Array();
                choicesEn = new Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Block 1 has a single choice, so index 0 continues to block 2 with the box still
                // open.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                {
                    if (choixFait == 0)
                        Jump(2);
                }
            }
        }
        else
        {
            if (scriptPNJDial.blocDisplayed == 2)
            {
                textLine.Push("...Ou bien il se cache parce qu'on lui lance des pierres lorsqu'il sort ?");
                textLine.Push("...Naaaon... C'est juste qu'il se sait coupable, j'en suis sûr.");
                choices.Push("Je vous laisse");
                textLineEn.Push("...Or is he hiding because we throw rocks at him ?");
                textLineEn.Push("...Nooooo... It's just that he knows he's guilty, that's why.");
                choicesEn.Push("I have to go");
                if (language == 1)
                {
                    scriptPNJDial.Text(textLine);
                    scriptPNJDial.Choice(choices);
                    textLine = new Array();
                    choices = new Array();
                }
                else
                {
                    scriptPNJDial.Text(textLineEn);
                    scriptPNJDial.Choice(choicesEn);
                    textLineEn = new Array();
                    choicesEn = new Array();
                }
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    choixFait = scriptPNJDial.ValidateChoice();
                    ClearArrays();
                    {
                        // Closing with 0 as the resume block means the next conversation replays
                        // the greeting.
                        if (choixFait == 0)
                            End(0);
                    }
                }
            }
            else
            {
                // Block 2000 and the fallback show the same error text and choices, and both
                // choices end at block 0. Only the logged warning differs.
                if (scriptPNJDial.blocDisplayed == 2000)
                {
                    // ClearArrays gives choices and choicesEn fixed-length string arrays so that
                    // the indexed assignments below have slots.
                    ClearArrays();
                    textLine[0] = "### Erreur dans le dialogue ###";
                    textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                    choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
                    textLineEn[0] = "### Error in the dialogue ###";
                    textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
                    // Only textLine is renewed after display here. The other arrays keep their
                    // entries until the next ClearArrays.
                    textLine = new Array();
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                    {
                        choixFait = scriptPNJDial.ValidateChoice();
                        ClearArrays();
                        {
                            if (choixFait == 0)
                                End(0);
                        }
                        {
                            if (choixFait == 1)
                            {
                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                End(0);
                            }
                        }
                    }
                    // Logged once per displayed frame, prefixed with this GameObject's name.
                    Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
                }
                else
                {
                    ClearArrays();
                    textLine[0] = "### Erreur dans le dialogue ###";
                    textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                    choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
                    textLineEn[0] = "### Error in the dialogue ###";
                    textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
                    textLine = new Array();
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                    {
                        choixFait = scriptPNJDial.ValidateChoice();
                        ClearArrays();
                        {
                            if (choixFait == 0)
                                End(0);
                        }
                        {
                            if (choixFait == 1)
                            {
                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                End(0);
                            }
                        }
                    }
                    // For example, blocDisplayed 5 logs "<name>.js | Le bloc de texte 5 n'existe
                    // pas".
                    Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
                }
            }
        }
    }

    /// <summary>
    /// Resets all four arrays. The choice arrays get numberOfChoicesMax empty strings, 4 by
    /// default, and the text arrays start empty. It is used after each confirmed choice and by End.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = new string[numberOfChoicesMax];
        choicesEn = new string[numberOfChoicesMax];
        textLine = new Array();
        textLineEn = new Array();
        for (var i = 0; i < choices.length; i++)
        {
            choices[i] = string.Empty;
        }
        for (var i = 0; i < textLine.length; i++)
        {
            textLine[i] = string.Empty;
        }
    }

    /// <summary>
    /// Sets the next block and leaves the box open, so the following Update renders that block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts hiding the box, stores nextHop as the resume block, clears the arrays and saves
    /// through PNJDialogue.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets hatePlayer on this NPC and starts AddToEnemies with the Player-tagged object.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// All five faction flags are cleared before one is set, so at most one ends up true and an
    /// unrecognised name leaves none set. The evil and monster factions also turn off the dialogue
    /// component.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC")
            scriptPNJ.npcFaction = true;
        else
        {
            if (faction == "madNPC")
                scriptPNJ.madNPCFaction = true;
            else
            {
                if (faction == "evilNPC")
                {
                    scriptPNJ.evilNPCFaction = true;
                    scriptPNJDial.enabled = false;
                }
                else
                {
                    if (faction == "monster")
                    {
                        scriptPNJ.monsterFaction = true;
                        scriptPNJDial.enabled = false;
                    }
                    else
                    {
                        if (faction == "passiveMonster")
                            scriptPNJ.passiveMonsterFaction = true;
                    }
                }
            }
        }
    }

    public virtual void ChangeName(string newName, string newNameEn)
    {
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        // The name is repositioned and fetched again only when the dialogue's stored name equals
        // neither of the new names.
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    public virtual void OnMouseDown()
    {
        // Re-reads the language each time the object is clicked, so a changed setting applies
        // before the next conversation.
        language = PlayerPrefs.GetInt("Language", 0);
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // The root's tag is checked, so a collider on any child of the player counts as the
        // player.
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string)playerNameValue;
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Disabling the component stops Update and therefore the dialogue. For example, class code 1
    /// with disableIfArcher set turns it off, while playerClass is recorded in every case.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && disableIfMage)
            enabled = false;
        else
        {
            if (classeJoueur == 1 && disableIfArcher)
                enabled = false;
            else
            {
                if (classeJoueur == 2 && disableIfKnight)
                    enabled = false;
            }
        }
        playerClass = classeJoueur;
    }
}
