/*
 * Runs one NPC's branching conversation as a state machine keyed on PNJDialogue.blocDisplayed,
 * where each block is one screen of two text lines plus a list of choices. While the dialogue is
 * displayed, Update calls Dialogue every frame. Dialogue builds the French and English lines and
 * choices for the current block, hands one language's set to PNJDialogue, and on Return or keypad
 * Enter reads the picked index with ValidateChoice. It then either calls Jump, which moves to
 * another block with the window still open, or End, which closes the window, sets the block the
 * next conversation opens on, and saves. Quest switches read through Switches decide which choices
 * appear and where each one leads, so the player components must be fetched in Start or
 * OnTriggerEnter before any block that reads them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/edgar")]
public class Edgar : MonoBehaviour
{
    /// <summary>
    /// Player's switch and quest store, taken from the player object; every block that gates
    /// choices or records quest progress reads it.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// Dialogue component on the same GameObject; its blocDisplayed value is the current state, and
    /// it also does the display, choice selection and saving.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block. They are refilled on each frame the block is shown and
    /// replaced after being handed to PNJDialogue.
    /// </summary>
    private Array textLine = new Array();

    private Array textLineEn = new Array();

    /// <summary>
    /// Index returned by the last ValidateChoice call, matched against the slot positions pushed
    /// for the current block.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Slot count ClearArrays uses for the choice arrays: 4 unless changed on the component.
    /// </summary>
    public int numberOfChoicesMax = 4;

    private Array choices = new Array();

    private Array choicesEn = new Array();

    /// <summary>
    /// Language selector read from PlayerPrefs "Language". Value 1 shows the French arrays; any
    /// other value, including the default 0, shows the English ones.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// Read only by VerifyClass, which compares these three flags with a class number passed to it.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Caches the NPC's own components. It fetches the player's components here only for NPCs that
    /// open their dialogue immediately; other NPCs get them later from OnTriggerEnter.
    /// </summary>
    public virtual void Start()
    {
        // The dialogue component is required because Update dereferences it on every frame,
        // whether or not the player has been found.
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        // Only when displayRightAway is set does Start need the player's Switches and StatsPlayer,
        // because Dialogue will run before any trigger contact.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            // Reads playerName through a runtime property lookup on the StatsPlayer component and
            // coerces the result to string.
            playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            Switches = (Switches)player.GetComponent("Switches");
            Inventaire = (Inventory)player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            // Read once here. A change to the stored language takes effect on the next trigger
            // entry, not during an open conversation.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Unity stops calling Update once VerifyClass sets enabled to false, so a disabled Edgar never
    /// drives its dialogue.
    /// </summary>
    public virtual void Update()
    {
        // Dialogue runs on every frame while the window is open. Each block therefore rebuilds its
        // text every frame and polls for the confirm key.
        if (scriptPNJDial.displayed)
        {
            Dialogue();
        }
    }

    /// <summary>
    /// Each branch handles one block in the same order: push both language sets, pass the active
    /// pair to PNJDialogue.Text and Choice, and then, only on the frame Enter is pressed, read the
    /// choice, clear the buffers, and Jump or End. Example first visit: 0 → 1 → 2 → 4 → 5 (quest
    /// added) → 6 → End(8), so the next talk opens on block 8.
    /// </summary>
    public virtual void Dialogue()
    {
        // Block 0 is the opening request. Choice 0 goes straight to block 1; choice 1 makes a
        // detour through block 15, which also leads back to block 1.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("Hey ! Vous avez l'air d'aimer l'aventure vous !");
            textLine.Push("J'aurais justement bien besoin d'aide...");
            choices.Push("Je vous écoute");
            choices.Push("Moi ? Non, je me promenais chez vous c'est tout");
            textLineEn.Push("Hey ! You seem like someone who love the adventure ! Do you ?");
            textLineEn.Push("I sure need some help.");
            choicesEn.Push("I'm listening");
            choicesEn.Push("Me ? No, I was wandering in your house, that's all");
            // The displayed pair is replaced with fresh arrays right after hand-off. The next
            // frame's pushes then start from empty instead of appending to the lines just shown.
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
            // GetKeyDown is true only on the frame the key goes down, so one press advances the
            // dialogue by exactly one step even though this code runs every frame.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The choice is read before ClearArrays wipes the buffers, and only the index is
                // used afterward.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump(1);
                }
                if (choixFait == 1)
                {
                    Jump(15);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // Block 1 is reached from blocks 0 and 15. It also re-enters itself when a choice
            // whose condition fails is picked, which simply shows the same screen again.
            textLine.Push("C'est à propos de mes deux frères.");
            textLine.Push("Ils sont partis pour la grotte de Tyluri, à l'Est du village.");
            if (!Switches.HasSwitch("poeFind"))
            {
                choices.Push("Continuez");
            }
            else
            {
                choices.Push(" ");
            }
            // "Brothers seen" needs Poe found and Alan found in either state. "Spoke to Poe" below
            // needs Poe found and Alan in neither state, so at most one of slots 1 and 2 holds
            // text.
            if ((Switches.HasSwitch("poeFind")) && ((Switches.HasSwitch("alanVivantFind")) || (Switches.HasSwitch("alanMortFind"))))
            {
                choices.Push("J'ai vu vos frères");
            }
            else
            {
                choices.Push(" ");
            }
            if ((Switches.HasSwitch("poeFind")) && (!Switches.HasSwitch("alanVivantFind")) && (!Switches.HasSwitch("alanMortFind")))
            {
                choices.Push("J'ai déja parlé à Poe");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("It's about my two brothers.");
            textLineEn.Push("They went to the Tyluri's cave, east of the village.");
            if (!Switches.HasSwitch("poeFind"))
            {
                choicesEn.Push("Go on");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if ((Switches.HasSwitch("poeFind")) && ((Switches.HasSwitch("alanVivantFind")) || (Switches.HasSwitch("alanMortFind"))))
            {
                choicesEn.Push("I saw your brothers");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if ((Switches.HasSwitch("poeFind")) && (!Switches.HasSwitch("alanVivantFind")) && (!Switches.HasSwitch("alanMortFind")))
            {
                choicesEn.Push("I already spoke to Poe");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // Slot 0 continues the story (block 2) only before Poe is found. Once Poe is found
                // the slot is blank, and picking it returns to block 1.
                if ((choixFait == 0) && (!Switches.HasSwitch("poeFind")))
                {
                    Jump(2);
                }
                else if ((choixFait == 0) && (Switches.HasSwitch("poeFind")))
                {
                    Jump(1);
                }
                // The two tests on choice 1 use exactly opposite conditions. A valid pick goes to
                // the report in block 9; otherwise the block repeats.
                if ((choixFait == 1) && (Switches.HasSwitch("poeFind")))
                {
                    if ((Switches.HasSwitch("alanVivantFind")) || (Switches.HasSwitch("alanMortFind")))
                    {
                        Jump(9);
                    }
                }
                if (choixFait == 1)
                {
                    if ((!Switches.HasSwitch("poeFind")) || ((!Switches.HasSwitch("alanVivantFind")) && (!Switches.HasSwitch("alanMortFind"))))
                    {
                        Jump(1);
                    }
                }
                // Choice 2 with only Poe found goes to block 17, the partial report. Any other
                // switch state returns to block 1.
                if ((choixFait == 2) && (Switches.HasSwitch("poeFind")) && (!Switches.HasSwitch("alanVivantFind")) && (!Switches.HasSwitch("alanMortFind")))
                {
                    Jump(17);
                }
                else if (choixFait == 2)
                {
                    if ((!Switches.HasSwitch("poeFind")) || (Switches.HasSwitch("alanVivantFind")) || (Switches.HasSwitch("alanMortFind")))
                    {
                        Jump(1);
                    }
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            textLine.Push("Ils ont décidé de combattre l'ours qui terrorise le village depuis un moment.");
            textLine.Push("Ils ont dit qu'il fallait bien que quelqu'un s'en charge à un moment.");
            choices.Push("[Le laisser continuer]");
            choices.Push("Un ours ?");
            textLineEn.Push("They decided to fight the bear which is terrorizing the village for a while.");
            textLineEn.Push("They said someone has to do something...");
            choicesEn.Push("[Keep listening]");
            choicesEn.Push("A bear ?");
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
                // Choice 0 skips the explanation of the attacks in block 3. Both choices meet
                // again at block 4.
                if (choixFait == 0)
                {
                    Jump(4);
                }
                if (choixFait == 1)
                {
                    Jump(3);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            textLine.Push("Oui, des promeneurs se font régulièrement attaquer à l'Est d'ici.");
            textLine.Push("On pense que c'est l'oeuvre d'un ours, tout le monde est terrorisé...");
            choices.Push("D'accord, continuez...");
            textLineEn.Push("Yes, walkers are regularly attacked east of here.");
            textLineEn.Push("We think it is the work of a bear, everyone is terrified...");
            choicesEn.Push("Hm hm");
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
                {
                    Jump(4);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            textLine.Push("Ils ne sont toujours pas rentré.");
            textLine.Push("Et moi je ne suis pas assez courageux que pour partir à leur recherche...");
            choices.Push("D'accord");
            textLineEn.Push("They didn't came back yet.");
            textLineEn.Push("And I'm not brave enough to go look after them...");
            choicesEn.Push("Alright");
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
                {
                    Jump(5);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            textLine.Push("Je vous en prie, retrouvez mes frères !");
            textLine.Push("Ils sont surement à l'Est, près de la grotte si ce n'est dedans...");
            choices.Push("Je vais faire mon possible !");
            choices.Push("Ils sont sans doute déjà morts mais je vais regarder...");
            textLineEn.Push("Please, find my brothers !");
            textLineEn.Push("They are probably in the east, near the cave, if not in it...");
            choicesEn.Push("I'll do my best !");
            choicesEn.Push("They are probably already dead, but I'll look after them");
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
                {
                    // Both answers register the same quest before jumping. Only the NPC's reply
                    // differs: block 6 for choice 0, block 7 for choice 1.
                    Switches.AddQuest("edgarAlanPoe");
                    Jump(6);
                }
                if (choixFait == 1)
                {
                    Switches.AddQuest("edgarAlanPoe");
                    Jump(7);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            textLine.Push("Le Myrne exauce vos souhaits !");
            textLine.Push("Merci !");
            choices.Push("A plus tard !");
            textLineEn.Push("The Myrne fulfills your wishes !");
            textLineEn.Push("Thank you !");
            choicesEn.Push("See you then");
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
                {
                    // End rather than Jump: the window closes and the next conversation with this
                    // NPC opens at block 8.
                    End(8);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            textLine.Push("Ne dites pas ça !");
            textLine.Push("Je suis sûr qu'ils ont simplement été retardés...");
            choices.Push("A plus tard");
            textLineEn.Push("Don't say that !");
            textLineEn.Push("I'm sure they have simply been delayed...");
            choicesEn.Push("Bye");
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
                {
                    End(8);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            // Block 8 is the status check shown on each visit after the quest is given. It stays
            // here until the brothers can be reported.
            textLine.Push("Vous les avez trouvés ?!");
            textLine.Push("Mes deux frères, vous les avez vu ?");
            choices.Push("J'y travaille");
            // Same rule as block 1: Alan found alive or dead, plus Poe found, makes slot 1
            // selectable text. Otherwise slot 1 is blank.
            if ((Switches.HasSwitch("alanMortFind") || (Switches.HasSwitch("alanVivantFind"))) && (Switches.HasSwitch("poeFind")))
            {
                choices.Push("J'ai retrouvé vos frères");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("Did you find them ?!");
            textLineEn.Push("My two brothers, did you see them ?");
            choicesEn.Push("I'm on it");
            if ((Switches.HasSwitch("alanMortFind") || (Switches.HasSwitch("alanVivantFind"))) && (Switches.HasSwitch("poeFind")))
            {
                choicesEn.Push("I found your brothers");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // "Still working on it" closes the window but keeps block 8 as the entry point for
                // the next visit.
                if (choixFait == 0)
                {
                    End(8);
                }
                if (choixFait == 1)
                {
                    if (Switches.HasSwitch("alanMortFind") || (Switches.HasSwitch("alanVivantFind")))
                    {
                        if (Switches.HasSwitch("poeFind"))
                        {
                            Jump(9);
                        }
                    }
                }
                // A pick of slot 1 when the switches do not qualify jumps to block 8 itself,
                // redisplaying the question.
                if (choixFait == 1)
                {
                    if ((!Switches.HasSwitch("alanMortFind") && !Switches.HasSwitch("alanVivantFind")) || (!Switches.HasSwitch("poeFind")))
                    {
                        Jump(8);
                    }
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            textLine.Push("Ouf, quel soulagement !");
            textLine.Push("Comment vont-ils?");
            // Slot 0 is the "Alan died" report and slot 1 the "both safe" report. Each needs
            // poeFind plus the matching Alan switch. If both Alan switches were set, both slots
            // would hold text.
            if ((Switches.HasSwitch("alanMortFind")) && (Switches.HasSwitch("poeFind")))
            {
                choices.Push("Poe va bien... Alan... *secoue la tête*");
            }
            else
            {
                choices.Push(" ");
            }
            if ((Switches.HasSwitch("alanVivantFind")) && (Switches.HasSwitch("poeFind")))
            {
                choices.Push("Ils vont tous les deux très bien !");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("Phew, what a relief !");
            textLineEn.Push("How are they ?");
            if ((Switches.HasSwitch("alanMortFind")) && (Switches.HasSwitch("poeFind")))
            {
                choicesEn.Push("Poe is safe... but Alan didn't make it...");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if ((Switches.HasSwitch("alanVivantFind")) && (Switches.HasSwitch("poeFind")))
            {
                choicesEn.Push("They're both safe");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // Dead Alan leads to the grieving branch (block 10); alive Alan leads to the
                // thanks branch (block 13). A blank or unmet slot repeats block 9.
                if ((choixFait == 0) && (Switches.HasSwitch("alanMortFind")) && (Switches.HasSwitch("poeFind")))
                {
                    Jump(10);
                }
                else if (choixFait == 0)
                {
                    if ((!Switches.HasSwitch("alanMortFind")) || (!Switches.HasSwitch("poeFind")))
                    {
                        Jump(9);
                    }
                }
                if ((choixFait == 1) && (Switches.HasSwitch("alanVivantFind")) && (Switches.HasSwitch("poeFind")))
                {
                    Jump(13);
                }
                else if (choixFait == 1)
                {
                    if ((!Switches.HasSwitch("alanVivantFind")) || (!Switches.HasSwitch("poeFind")))
                    {
                        Jump(9);
                    }
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            textLine.Push("Oh non... !");
            textLine.Push("Je... J'aimerais rester seul s'il vous plait...");
            choices.Push("D'accord");
            choices.Push("A propos de la récompense...");
            textLineEn.Push("No !");
            textLineEn.Push("I... I would like to stay alone, please...");
            choicesEn.Push("Sure");
            choicesEn.Push("About the reward...");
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
                // Both answers lead to block 11, so the choice only changes which line the player
                // says.
                if (choixFait == 0)
                {
                    Jump(11);
                }
                if (choixFait == 1)
                {
                    Jump(11);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 11)
        {
            textLine.Push("Tenez, voilà quelque pièces");
            textLine.Push("Laissez-moi maintenant...");
            // The same "agree" text goes into slot 0 when no edgarAlanPoe switch exists and into
            // slot 1 when it does. The slot used then tells the handler whether quest state must
            // also be updated.
            if (!Switches.HasSwitch("edgarAlanPoe"))
            {
                choices.Push("D'accord...");
            }
            else
            {
                choices.Push(" ");
            }
            if (Switches.HasSwitch("edgarAlanPoe"))
            {
                choices.Push("D'accord...");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("Here, take these coins.");
            textLineEn.Push("Leave me alone now !");
            if (!Switches.HasSwitch("edgarAlanPoe"))
            {
                choicesEn.Push("Sure");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if (Switches.HasSwitch("edgarAlanPoe"))
            {
                choicesEn.Push("Sure");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // Without the edgarAlanPoe switch the player gets 5 gold and the conversation
                // ends. The next visit opens on block 12.
                if ((choixFait == 0) && (!Switches.HasSwitch("edgarAlanPoe")))
                {
                    scriptStatsPlayer.GetGold(5);
                    End(12);
                }
                else if ((choixFait == 0) && (Switches.HasSwitch("edgarAlanPoe")))
                {
                    Jump(11);
                }
                // With the switch, the same 5 gold is paid and the quest is failed before ending.
                // A pick of the blank slot in either case repeats block 11.
                if ((choixFait == 1) && (Switches.HasSwitch("edgarAlanPoe")))
                {
                    scriptStatsPlayer.GetGold(5);
                    // The quest is failed only when Alan died. The alive path in block 13 ends the
                    // quest through EndOfQuest instead.
                    Switches.FailQuest("edgarAlanPoe");
                    End(12);
                }
                else if ((choixFait == 1) && (!Switches.HasSwitch("edgarAlanPoe")))
                {
                    Jump(11);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 12)
        {
            textLine.Push("Bouhouhouuuu...");
            textLine.Push("Laissez-moi seul s'il vous plait...");
            choices.Push("Au revoir");
            textLineEn.Push("Bouhouhouuuu...");
            textLineEn.Push("Leave me alone, please.");
            choicesEn.Push("Goodbye");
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
                {
                    End(12);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 13)
        {
            textLine.Push("Ouf ! Me voilà rassuré ! *Il vous tend quelques pièces*");
            textLine.Push("Voilà pour votre peine. A plus tard !");
            // Same slot-mirroring as block 11: "Thanks" sits in slot 0 without the edgarAlanPoe
            // switch and in slot 1 with it.
            if (!Switches.HasSwitch("edgarAlanPoe"))
            {
                choices.Push("Merci !");
            }
            else
            {
                choices.Push(" ");
            }
            if (Switches.HasSwitch("edgarAlanPoe"))
            {
                choices.Push("Merci !");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("Phew ! I am reassured! *He hands you some coins*");
            textLineEn.Push("Here's for the trouble. see you later.");
            if (!Switches.HasSwitch("edgarAlanPoe"))
            {
                choicesEn.Push("Thanks !");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if (Switches.HasSwitch("edgarAlanPoe"))
            {
                choicesEn.Push("Thanks !");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // Reward here is 10 gold against 5 in the grieving branch. Either way the NPC's
                // later visits open on block 14.
                if ((choixFait == 0) && (!Switches.HasSwitch("edgarAlanPoe")))
                {
                    scriptStatsPlayer.GetGold(10);
                    End(14);
                }
                else if ((choixFait == 0) && (Switches.HasSwitch("edgarAlanPoe")))
                {
                    Jump(13);
                }
                if ((choixFait == 1) && (Switches.HasSwitch("edgarAlanPoe")))
                {
                    scriptStatsPlayer.GetGold(10);
                    // EndOfQuest is a coroutine, so it is started here. End(14) runs in the same
                    // frame without waiting for it to finish.
                    StartCoroutine(Switches.EndOfQuest("edgarAlanPoe"));
                    End(14);
                }
                else if ((choixFait == 1) && (!Switches.HasSwitch("edgarAlanPoe")))
                {
                    Jump(13);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 14)
        {
            // Block 14 is the closing greeting. Its only choice ends on block 14 again, so every
            // later visit shows this screen.
            textLine.Push("Bonjour !");
            textLine.Push("Vous avez besoin de quelque chose ?");
            choices.Push("Je ne fais que passer");
            textLineEn.Push("Hello !");
            textLineEn.Push("Do you need something ?");
            choicesEn.Push("I'm just passing");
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
                {
                    End(14);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 15)
        {
            // Block 15 is the short detour for refusing at block 0. Its single choice returns to
            // the main request at block 1.
            textLine.Push("Mais...");
            textLine.Push("J'ai vraiment besoin d'aide !");
            choices.Push("Bon, je vous écoute");
            textLineEn.Push("But...");
            textLineEn.Push("I really need your help !");
            choicesEn.Push("Ok, ok. I'm listening");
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
                {
                    Jump(1);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 16)
        {
            // Block 16 pushes two empty lines and no choices, then passes whatever the choice
            // buffers currently hold. Enter only clears the buffers and sets no next block.
            textLine.Push(String.Empty);
            textLine.Push(String.Empty);
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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
            }
        }
        else if (scriptPNJDial.blocDisplayed == 17)
        {
            // Block 17 is the partial report when only Poe has been found. It leads to block 18,
            // which ends on block 19 so later visits ask about Alan alone.
            textLine.Push("D'accord !");
            textLine.Push("Comment va-t-il ?");
            choices.Push("Il va très bien. Mais on cherche encore Alan");
            textLineEn.Push("Nice !");
            textLineEn.Push("How is he ?");
            choicesEn.Push("He's fine. But we are still looking after Alan");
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
                {
                    Jump(18);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 18)
        {
            textLine.Push("C'est déja ça de pris.");
            textLine.Push("Je vous en prie, reprenez les recherches...");
            choices.Push("Très bien. A plus tard");
            textLineEn.Push("It's better than nothing.");
            textLineEn.Push("Please, go back look for him.");
            choicesEn.Push("Ok, bye !");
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
                {
                    End(19);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 19)
        {
            textLine.Push("Quoi de neuf ?");
            textLine.Push("Vous avez retrouvé Alan ?");
            // Only Alan's two switches are checked here, because reaching block 19 already
            // required poeFind at block 1.
            if (Switches.HasSwitch("alanVivantFind"))
            {
                choices.Push("Oui. Il va très bien");
            }
            else
            {
                choices.Push(" ");
            }
            if (Switches.HasSwitch("alanMortFind"))
            {
                choices.Push("Oui... Il n'a pas survécu...");
            }
            else
            {
                choices.Push(" ");
            }
            textLineEn.Push("What's new ?");
            textLineEn.Push("Did you find Alan ?");
            if (Switches.HasSwitch("alanVivantFind"))
            {
                choicesEn.Push("Yes, he's perfectly fine.");
            }
            else
            {
                choicesEn.Push(" ");
            }
            if (Switches.HasSwitch("alanMortFind"))
            {
                choicesEn.Push("Yes. He didn't make it");
            }
            else
            {
                choicesEn.Push(" ");
            }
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
                // A found-alive Alan joins the reward path at block 13, and a dead Alan joins the
                // grieving path at block 10. Unmet or blank slots redisplay block 19.
                if ((choixFait == 0) && (Switches.HasSwitch("alanVivantFind")))
                {
                    Jump(13);
                }
                else if ((choixFait == 0) && (!Switches.HasSwitch("alanVivantFind")))
                {
                    Jump(19);
                }
                if ((choixFait == 1) && (Switches.HasSwitch("alanMortFind")))
                {
                    Jump(10);
                }
                else if ((choixFait == 1) && (!Switches.HasSwitch("alanMortFind")))
                {
                    Jump(19);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Error block: the buffers are cleared and then the lines and choices are written by
            // index rather than pushed.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
            choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
            // Unlike the story blocks, only textLine is replaced after hand-off, so the other
            // error arrays keep their contents between frames.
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
                // Either acknowledgement closes the window with block 0 as the next entry point,
                // restarting the conversation from the beginning. Choice 1 also prints a console
                // message first.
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
            // This warning sits outside the key check, so it is logged on every frame the block is
            // displayed.
            Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
        }
        else
        {
            // Fallback for any block number without its own branch. It shows the same error screen
            // as block 2000, and its warning includes the unknown block number.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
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
            // The warning text is built by runtime string concatenation of the GameObject name,
            // the block number and the message. It is logged on every frame the unknown block is
            // displayed.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
        }
    }

    /// <summary>
    /// Resets the four buffers between steps. The choice arrays get numberOfChoicesMax slots and
    /// the text arrays start empty, so the next block builds on a clean state.
    /// </summary>
    public virtual void ClearArrays()
    {
        // With the default numberOfChoicesMax of 4, each choice array gets four slots.
        choices = new string[numberOfChoicesMax];
        choicesEn = new string[numberOfChoicesMax];
        textLine = new Array();
        textLineEn = new Array();
        // The French choice slots are filled with empty strings.
        for (int i = 0; i < choices.length; i++)
        {
            choices[i] = String.Empty;
        }
        for (int j = 0; j < textLine.length; j++)
        {
            textLine[j] = String.Empty;
        }
    }

    /// <summary>
    /// Only changes the state. The new block's content is built on the next frame's Dialogue call,
    /// and the window stays open.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the window through the Display(false) coroutine and sets the block the next
    /// conversation will open on. Save is called last, after the next block is set and the buffers
    /// are cleared.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets hatePlayer on the NPC component. Nothing else in this class reads or resets it.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five faction flags are cleared first, so at most one is true afterward. A name that
    /// matches none of the five strings leaves the NPC with no faction set.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        // The comparison uses exact, case-sensitive strings: "NPC", "madNPC", "evilNPC",
        // "monster", "passiveMonster".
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

    /// <summary>
    /// Does nothing when the name is already current. Otherwise it calls ChangeNamePosition before
    /// the new name is assigned.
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
    /// Fetches the player's components when the player touches this NPC's trigger. These are the
    /// references Dialogue needs when displayRightAway is off.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        // The root object's tag is tested, so a collider on any child of the player object also
        // counts.
        if (col.transform.root.tag == "Player")
        {
            playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // The language is re-read on every entry, so a changed "Language" preference applies
            // from the next approach.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Class numbers map as 0 → disableIfMage, 1 → disableIfArcher, 2 → disableIfKnight. Any other
    /// number, or a flag left false, changes nothing. Example: VerifyClass(1) with disableIfArcher
    /// set disables the component.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if ((classeJoueur == 0) && (disableIfMage))
        {
            // This method never sets enabled back to true.
            enabled = false;
        }
        else if ((classeJoueur == 1) && (disableIfArcher))
        {
            enabled = false;
        }
        else if ((classeJoueur == 2) && (disableIfKnight))
        {
            enabled = false;
        }
    }
}
