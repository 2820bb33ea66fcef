/*
 * Drives a branching NPC conversation that runs every frame while the PNJDialogue component on the
 * same object reports it is displayed. Each frame, Dialogue() picks a text block from
 * PNJDialogue.blocDisplayed and fills French and English line and choice arrays. It hands the pair
 * matching the language setting to PNJDialogue, and when Enter is pressed it reads the validated
 * choice and either jumps to another block or ends the conversation, setting the block where it
 * will reopen. Player references and the language come from Start when the dialogue shows right
 * away, or otherwise from OnTriggerEnter when the player's collider enters. The remaining helpers
 * change the NPC's faction, display name or hostility, or disable the component by player class.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/mageBiblioAcademie")]
public class mageBiblioAcademie : MonoBehaviour
{
    /// <summary>
    /// Player-side Switches component, fetched in Start or OnTriggerEnter together with the other
    /// player references.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// PNJDialogue on this object supplies the displayed flag and the current block number, and
    /// receives the text and choices; Start and Update assume it exists.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block. They are pushed again on every frame the block is shown.
    /// </summary>
    private Array textLine;

    /// <summary>
    /// English counterpart of textLine, filled in the same order so both languages show the same
    /// block.
    /// </summary>
    private Array textLineEn;

    /// <summary>
    /// Index returned by ValidateChoice, matching the order in which choices were pushed: the first
    /// pushed choice is 0.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Size of the choice arrays that ClearArrays allocates. It is 4 from the constructor, and the
    /// Inspector can set another value since the field is public.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// Language code read from PlayerPrefs. 1 selects the French arrays, and any other value,
    /// including the default 0, selects English.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// Each disableIf flag is checked by VerifyClass against the class number it receives.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Last class number given to VerifyClass, stored even when the component gets disabled.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Creates the arrays up front so the first Push calls in Dialogue have something to append to.
    /// </summary>
    public mageBiblioAcademie()
    {
        textLine = new Array();
        textLineEn = new Array();
        numberOfChoicesMax = 4;
        choices = new Array();
        choicesEn = new Array();
    }

    /// <summary>
    /// Takes the dialogue components by type name. Player data is looked up here only when the
    /// dialogue opens immediately; otherwise OnTriggerEnter supplies it.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue) (this.GetComponent("PNJDialogue"));
        scriptPNJ = (PNJ) (this.GetComponent("PNJ"));
        if (scriptPNJDial.displayRightAway)
        {
            // FindWithTag returns null when no object carries the Player tag, and the next line
            // then fails.
            var player = GameObject.FindWithTag("Player");
            // playerName is read through a runtime property lookup and coerced to string when it
            // is not one already.
            object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string) playerNameValue;
            this.Switches = (Switches) (player.GetComponent("Switches"));
            Inventaire = (Inventory) (player.GetComponent("Inventory"));
            scriptStatsPlayer = (StatsPlayer) (player.GetComponent("StatsPlayer"));
            // Falls back to 0, meaning English here, when no Language key has been saved.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Since Dialogue runs on every frame while displayed, every block rebuilds its arrays and
    /// polls for Enter each frame.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed)
            Dialogue();
    }

    /// <summary>
    /// Rereads the language on each click, so a setting changed since Start or the trigger applies
    /// to the next conversation.
    /// </summary>
    public virtual void OnMouseDown()
    {
        language = PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// Block map: block 0 offers three choices, leading to block 1, to block 3, or ending with
    /// block 4 as the restart point. Blocks 1 and 2 end at 2, and blocks 3 and 4 end at 4. Block
    /// 2000 and any unknown number show an error screen. Example: picking the second option in
    /// block 0 gives choixFait 1, Jump(3) runs, and on the next frame block 3's text appears.
    /// </summary>
    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("J\'aime beaucoup cet endroit !");
            textLine.Push("Je suis sûr que dans un de ces livres se cache plein de savoir oublié !");
            choices.Push("Cool ! Je ne retrouve plus la recette du pâté...");
            choices.Push("Pfff... L\'expérience sur le terrain, y\'a que ça de vrai !");
            choices.Push("Sans doute");
            textLineEn.Push("I love this room !");
            textLineEn.Push("I\'m sure in one of those books lies forgotten lore !");
            choicesEn.Push("Cool, I can\'t remember the patty recipe...");
            choicesEn.Push("Pfff... Experience on the field, that\'s the way to go !");
            choicesEn.Push("Yeah, probably");
            // After handing off, only the shown language's arrays are replaced with empty ones, so
            // the next frame's pushes for that language start from nothing.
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

            // GetKeyDown is true only on the frame the key goes down, so one press validates once
            // rather than on every frame it is held.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                // The arrays are reset before branching so the next block does not start with this
                // block's entries.
                ClearArrays();
                // Jump moves within the open conversation, while End closes it and sets the block
                // the next conversation opens at. Choosing the third option (2) in block 0 ends
                // the talk and makes block 4 the start next time.
                if (choixFait == 0)
                    Jump(1);
                if (choixFait == 1)
                    Jump(3);
                if (choixFait == 2)
                    End(4);
            }
        }
        else
        {
            // Block 1 is reached only from the first choice of block 0.
            if (scriptPNJDial.blocDisplayed == 1)
            {
                textLine.Push("Je crois l\'avoir lu quelque part ici... Hmm...");
                textLine.Push("Ou bien c\'était celle des spaghettis à la bière... ? *Il semble soudain perdu dans ses pensées*");
                choices.Push("[Le laisser tranquille]");
                textLineEn.Push("I think I read it somewhere... Hmmm...");
                textLineEn.Push("Or was it the one of spaghetti with beer... ? * He suddenly seems lost in his thoughts *");
                choicesEn.Push("[Leave him alone]");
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
                    // Ending at 2 makes the follow-up line the opening of the next visit.
                    if (choixFait == 0)
                        End(2);
                }
            }
            else
            {
                // Block 2 ends back at itself, so every later conversation repeats it.
                if (scriptPNJDial.blocDisplayed == 2)
                {
                    textLine.Push("Hmmm...");
                    textLine.Push("Bière....");
                    choices.Push("[Le laisser tranquille]");
                    textLineEn.Push("Hmmm...");
                    textLineEn.Push("Beer...");
                    choicesEn.Push("[Leave him alone]");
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
                        if (choixFait == 0)
                            End(2);
                    }
                }
                else
                {
                    // Block 3 is reached from the second choice of block 0.
                    if (scriptPNJDial.blocDisplayed == 3)
                    {
                        textLine.Push("C\'est ça ! Va donc te faire tuer !");
                        textLine.Push("Moi je préfère la tranquillité d\'une bibliothèque.");
                        choices.Push("[Le laisser tranquille]");
                        textLineEn.Push("Yeah, yeah ! Go and get yourself killed !");
                        textLineEn.Push("I prefer the quiet of a library.");
                        choicesEn.Push("[Leave him alone]");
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
                            // Leaves block 4 as the opening for later visits.
                            if (choixFait == 0)
                                End(4);
                        }
                    }
                    else
                    {
                        // Block 4 ends at itself, so it repeats on every later visit.
                        if (scriptPNJDial.blocDisplayed == 4)
                        {
                            textLine.Push("Chuuuut !");
                            textLine.Push("J\'essaye de lire !");
                            choices.Push("[Le laisser tranquille]");
                            textLineEn.Push("Chhht !");
                            textLineEn.Push("I\'m trying to read !");
                            choicesEn.Push("[Leave him alone]");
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
                                if (choixFait == 0)
                                    End(4);
                            }
                        }
                        else
                        {
                            // Block 2000 fills the arrays by index right after ClearArrays rather
                            // than by Push, then shows the same error text as the fallback branch.
                            if (scriptPNJDial.blocDisplayed == 2000)
                            {
                                ClearArrays();
                                textLine[0] = "### Erreur dans le dialogue ###";
                                textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@studio.example ###";
                                choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                textLineEn[0] = "### Error in the dialogue ###";
                                textLineEn[1] = "### Thanks to feed back to the dev: gamedev@studio.example ###";
                                choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
                                    // Both choices end the conversation with block 0 as the
                                    // restart point; the second choice also prints a console
                                    // message.
                                    if (choixFait == 0)
                                        End(0);
                                    else
                                    {
                                        if (choixFait == 1)
                                        {
                                            print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                            End(0);
                                        }
                                    }
                                }

                                // Logged on every frame this block is displayed, since Dialogue
                                // runs once per frame.
                                Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
                            }
                            else
                            {
                                // Fallback for any block number without a branch above, such as 5
                                // or -1.
                                ClearArrays();
                                textLine[0] = "### Erreur dans le dialogue ###";
                                textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@studio.example ###";
                                choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                textLineEn[0] = "### Error in the dialogue ###";
                                textLineEn[1] = "### Thanks to feed back to the dev: gamedev@studio.example ###";
                                choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
                                choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
                                    if (choixFait == 0)
                                        End(0);
                                    else
                                    {
                                        if (choixFait == 1)
                                        {
                                            print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                            End(0);
                                        }
                                    }
                                }

                                // Builds the warning from the object's name and the block number.
                                // For block 7 the message reads the name followed by ".js | Le
                                // bloc de texte 7 n'existe pas".
                                Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Allocates choice arrays with numberOfChoicesMax slots and new empty line arrays; the French
    /// choice slots are then set to empty strings.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = (Array) new string[numberOfChoicesMax];
        choicesEn = (Array) new string[numberOfChoicesMax];
        textLine = new Array();
        textLineEn = new Array();
        int i;
        // With the default size of 4, choices ends up holding four empty strings.
        for (i = 0; i < choices.length; i++)
        {
            choices[i] = string.Empty;
        }

        for (i = 0; i < textLine.length; i++)
        {
            textLine[i] = string.Empty;
        }
    }

    /// <summary>
    /// Only sets the block number; the new block's text shows on the next Dialogue call, which
    /// reads blocDisplayed again.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the hide coroutine, then sets the restart block, clears the arrays and calls Save.
    /// Save comes after blocDisplayed is set, so whatever it stores sees the new block number.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine_Auto(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Marks the NPC as hating the player and starts a coroutine that adds the Player-tagged object
    /// to its enemies.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
        StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Clears all five faction flags, then sets at most one. A string that matches none, such as
    /// "Monster" with a capital M, leaves the NPC with no faction flag set.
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
                    scriptPNJ.evilNPCFaction = true;
                else
                {
                    if (faction == "monster")
                        scriptPNJ.monsterFaction = true;
                    else
                    {
                        if (faction == "passiveMonster")
                            scriptPNJ.passiveMonsterFaction = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Acts only when the name really changes. ChangeNamePosition is called before nameOf is
    /// assigned, so it runs while the old name is still in place.
    /// </summary>
    public virtual void ChangeName(string newName)
    {
        if (scriptPNJDial.nameOf != newName)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Checks the root's tag, so a collider on any child of the player counts as the player
    /// entering.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string) playerNameValue;
            this.Switches = (Switches) (col.transform.root.GetComponent("Switches"));
            Inventaire = (Inventory) (col.transform.root.GetComponent("Inventory"));
            scriptStatsPlayer = (StatsPlayer) (col.transform.root.GetComponent("StatsPlayer"));
            // Same lookups as Start, so the references are ready whichever path brings the player
            // in.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Class 0 is checked against disableIfMage, 1 against disableIfArcher and 2 against
    /// disableIfKnight. Disabling the component stops Update and so stops Dialogue. Any other
    /// number disables nothing.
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
