/*
 * Runs a branching NPC conversation one frame at a time while the PNJDialogue component reports it
 * as shown, using PNJDialogue.blocDisplayed as the current node. Start, or OnTriggerEnter when the
 * player's root object enters the trigger, caches the player's components and the language
 * setting. Dialogue sends each node's lines and choices to PNJDialogue, and on Enter it reads the
 * picked index and moves on with Jump or closes with End. End stores the node where the next talk
 * opens and saves. The "histoireFillette" switch marks that the full story was told.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// Unity component class representing a dialogue for a little girl NPC in Tyluri.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/gamineTyluri")]
public class gamineTyluri : MonoBehaviour
{
    /// <summary>
    /// Unity component to handle switches.
    /// </summary>        
    private Switches Switches;
    /// <summary>
    /// Unity component to handle PNJDialogue
    /// </summary>        
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// Unity component to handle PNJ (physics, behaviour, stats...).
    /// </summary>
    private PNJ scriptPNJ;
    /// <summary>
    /// Unity component to handle stats Player.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// Unity component to handle Inventory.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// Texts to display.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// Texts to display in English
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Number of the choice made by the player indicating what text is to print and in what order according to their choice.
    /// </summary>            
    private int choixFait = 0;
    /// <summary>
    /// Maximum numbers of choices that the player can make.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// Texts that represent the player's choices.
    /// </summary>
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    /// <summary>
    /// Texts that represent the player's choices in English.
    /// </summary>
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Language of the game (1: french, otherwise english)
    /// </summary>
    private int language;
    /// <summary>
    /// Player's Name.
    /// </summary>
    private string playerName;
    /// <summary>
    /// If the value to true, the NPC will be disabled when played as a Mage.
    /// </summary>
    public bool disableIfMage = false;
    /// <summary>
    /// If the value to true, the NPC will be disabled when played as an Archer.
    /// </summary>
    public bool disableIfArcher = false;
    /// <summary>
    /// If the value to true, the NPC will be disabled when played as a Knight.
    /// </summary>
    public bool disableIfKnight = false;
    /// <summary>
    /// The player class (0: Mage, 1: Archer, 2: Knight)
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Caches the dialogue and NPC components of this object. Player data is read here only when
    /// the dialogue opens without waiting for the player. Otherwise it is filled in by
    /// OnTriggerEnter, and Dialogue needs Switches before node 2 can be shown.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        // When displayRightAway is false, playerName, Switches, Inventaire, scriptStatsPlayer and
        // language keep their defaults until the player enters the trigger. Language 0 means
        // English text.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject taggedPlayer = GameObject.FindWithTag("Player");
            // The player's name is read as a late-bound property through the UnityScript runtime
            // rather than through the typed StatsPlayer reference.
            object statsName = UnityRuntimeServices.GetProperty(taggedPlayer.GetComponent("StatsPlayer"), "playerName");
            // Casts directly when the property is already a string, and otherwise converts it with
            // the Boo runtime coercion.
            playerName = statsName is string ? (string)statsName : (string)RuntimeServices.Coerce(statsName, typeof(string));
            Switches = (Switches)taggedPlayer.GetComponent("Switches");
            Inventaire = (Inventory)taggedPlayer.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)taggedPlayer.GetComponent("StatsPlayer");
            // The stored preference defaults to 0 when the key is missing, and any value other
            // than 1 selects the English arrays in Dialogue.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Unity calls this every frame, so Dialogue rebuilds and resends the current node's text each
    /// frame the dialogue is open. The node changes only on the frame Enter is pressed.
    /// </summary>
    public virtual void Update()
    {
        // While displayed is false nothing is pushed. The arrays are not touched until the next
        // opening.
        if (scriptPNJDial.displayed == true) Dialogue();
    }

    // DIALOGUE
    public virtual void Dialogue()
    {
        // Each branch follows the same pattern: push the French and English lines and choices,
        // send one language's set, then reset the arrays that were sent so the next frame's pushes
        // start empty. Choice indexes are compared in the order the choices were pushed.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Lines and choices are pushed for both languages, so the index of each French choice
            // must match its English counterpart for the jumps below to mean the same thing.
            textLine.Push("Ma maman m'a dit de ne pas parler aux étrangers !");
            textLine.Push("Elle dit que beaucoups sont des mages sans même qu'on le sache...");
            choices.Push("Ta maman m'a l'air bien intolérante");
            choices.Push("Ta maman a bien raison");
            choices.Push("Ahhhh ! Qu'est-ce que c'est que ce petit machin qui parle ?!!");
            textLineEn.Push("Mommy told me not to talk to strangers !");
            textLineEn.Push("She says that a lot of them are mages in disguise...");
            choicesEn.Push("Your mom seems to be a very intolerant person");
            choicesEn.Push("Your mom is right");
            choicesEn.Push("Ahhhh! What is that little thing that speaks?!");

            // Only language 1 uses the French arrays. For example, a stored preference of 0 or 2
            // shows textLineEn and choicesEn.
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);

                // The sent arrays are replaced with new instances rather than cleared in place.
                // Without this, the pushes on the next frame would double every line and choice.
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

            // Either Enter key confirms the highlighted choice. GetKeyDown is true only on the
            // frame the key goes down, so one press moves one node.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The returned index is zero-based in the order of the pushed choices. Here 0
                // leads to node 3, 1 to node 4 and 2 to node 1.
                choixFait = scriptPNJDial.ValidateChoice();
                // Arrays are reset before the jump so the next node builds its text from empty
                // arrays.
                ClearArrays();
                // Jump only changes the node. The next Update renders it, so the conversation
                // stays open.
                if (choixFait == 0) Jump(3);
                if (choixFait == 1) Jump(4);
                if (choixFait == 2) Jump(1);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // Node 1 offers a single choice, so only index 0 is handled.
            textLine.Push("!!");
            textLine.Push("Je suis un enfant !");
            choices.Push("Errrrk !");
            textLineEn.Push("!!");
            textLineEn.Push("I'm a child !");
            choicesEn.Push("Errrrk !");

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
                // End(2) closes the dialogue and makes node 2 the opening node of the next
                // conversation with this NPC.
                if (choixFait == 0) End(2);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            // Node 2 is where later conversations start after most endings.
            textLine.Push("T'es vraiment bizarre toi...");
            textLine.Push("Mais t'as l'air sympa.");
            choices.Push("Ouais ouais. A plus tard");
            // Once the story switch exists, the second choice is a single space, so the list keeps
            // the same length and index 1 still maps to the second slot.
            if (!Switches.HasSwitch("histoireFillette"))
                choices.Push("Qu'est-ce que tu peux me dire sur les mages ?");
            else choices.Push(" ");
            textLineEn.Push("You're really a weirdos...");
            textLineEn.Push("But you seems nice.");
            choicesEn.Push("Yeah, yeah, see you later");
            if (!Switches.HasSwitch("histoireFillette"))
                choicesEn.Push("What can you tell me about the mages ?");
            else choicesEn.Push(" ");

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
                if (choixFait == 0) End(2);
                // If the switch is set, picking the blank second choice jumps to node 2 itself, so
                // the same node is redrawn and the talk stays open.
                if (choixFait == 1 && !Switches.HasSwitch("histoireFillette")) Jump(3);
                else if (choixFait == 1 && Switches.HasSwitch("histoireFillette")) Jump(2);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            // Node 3 is reached from node 0 (choice 0) or from node 2 while the story is still
            // untold.
            textLine.Push("Maman dit que quand j'étais encore un bébé, les mages ont volé toutes les poules du village !");
            textLine.Push("Ils ont surement fait plein d'expériences dessus...");
            choices.Push("...Je vais y aller, j'ai peur que ce soit contagieux");
            choices.Push("Je suis sûr que les mages ne sont pas si terribles que ça...");
            textLineEn.Push("Mommy says that when I was still a baby, the mages have stolen all the chickens in the village !");
            textLineEn.Push("They probably made \u200B\u200Ba lot of experience on them...");
            choicesEn.Push("I'll go ... I fear it is contagious");
            choicesEn.Push("I'm sure they're not so bad...");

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
                // Choice 0 ends here without setting the story switch, so a later visit still
                // offers the question about mages in node 2.
                if (choixFait == 0) End(2);
                if (choixFait == 1) Jump(9);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            // Node 4 is reached from node 0 with choice 1. Its second choice ends with 6 as the
            // next opening node, unlike the other endings that use 2.
            textLine.Push("Oui, à chaque fois qu'un mage passe quelque part, il se passe toujours des trucs bizarres...");
            textLine.Push("Comme dans la région hantée.");
            choices.Push("La région hantée ?");
            choices.Push("Bon, j'ai pas le temps d'écouter tes histoires, je pars");
            textLineEn.Push("Yes, every time a mage goes somewhere, weird stuffs happen...");
            textLineEn.Push("Like in the haunted area.");
            choicesEn.Push("Haunted area ?");
            choicesEn.Push("Well, I have no time for your fantaisies, I leave");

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
                // Example path: 0 → choice 1 → 4 → choice 0 → 5 → 7 → 8, where the switch is set
                // and the talk ends at node 2.
                if (choixFait == 0) Jump(5);
                if (choixFait == 1) End(6);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            // Node 5 is shared by node 4 (choice 0) and node 6 (choice 1). Both continue to node
            // 7.
            textLine.Push("C'est une région où il fait tout le temps nuit.");
            textLine.Push("Ma maman dit que, comme par hasard, elle se trouve en-dessous de l'Académie des Mages.");
            choices.Push("...");
            textLineEn.Push("It's an area wherein it's always the night.");
            textLineEn.Push("Mommy says that it's just under the Mages Academy. Coincidentally...");
            choicesEn.Push("...");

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
                if (choixFait == 0) Jump(7);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            // Node 6 opens a conversation only after node 4 or node 6 itself ended with End(6).
            textLine.Push("Pfff...");
            textLine.Push("Je m'ennuie ici, je suis le seul enfant du village...");
            choices.Push("C'est pas de chance...");
            choices.Push("Qu'est-ce que tu peux me dire su la région hantée ?");
            textLineEn.Push("Hmmmff...");
            textLineEn.Push("I'm so bored here. I'm the only kid of this village.");
            choicesEn.Push("Bad luck...");
            choicesEn.Push("What can you tell me about the haunted area?");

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
                // Picking choice 0 keeps 6 as the opening node, so the next talk repeats this
                // node.
                if (choixFait == 0) End(6);
                if (choixFait == 1) Jump(5);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            // Node 7 has one choice and always continues to node 8.
            textLine.Push("Mon papa a même dit qu'il y avait des monstres partout là-bas.");
            textLine.Push("C'est peut-être nos poulets...");
            choices.Push("Vos poulets ?");
            textLineEn.Push("Daddy even said that there were monsters everywhere there.");
            textLineEn.Push("Maybe it's our chickens.");
            choicesEn.Push("Your chickens ?");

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
                if (choixFait == 0) Jump(8);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            // Node 8 repeats the chickens lines of node 3 as the close of the haunted-area path.
            textLine.Push("Ma maman dit que quand j'étais encore un bébé, les mages ont volé toutes les poules du village !");
            textLine.Push("Ils ont surement fait plein d'expériences dessus...");
            choices.Push("Ok... Bon, je vais te laisser à tes histoires hein...");
            textLineEn.Push("Mommy said when I was still a baby, the mages have stolen all the chickens in the village !");
            textLineEn.Push("They probably made \u200B\u200Ba lot of experiences on them...");
            choicesEn.Push("Well, I leave you to your fantaisies then...");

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
                // Only this node and node 10 set the story switch. After that, node 2 shows a
                // blank second choice.
                if (choixFait == 0)
                {
                    // The switch is added before End so that the save triggered by End can include
                    // it.
                    Switches.AddSwitch("histoireFillette");
                    End(2);
                }
            }

        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            // Node 9 follows node 3's choice 1. It leads to node 10, which describes the haunted
            // area from this branch.
            textLine.Push("Mon papa dit qu'ils ont changé nos poulets en monstres !");
            textLine.Push("Et qu'il y en a plein dans la région hantée !");
            choices.Push("La région hantée ?");
            textLineEn.Push("Daddy said they changed our chickens into monsters !");
            textLineEn.Push("And there is plenty in the haunted area !");
            choicesEn.Push("The haunted area ?");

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
                // Node 9 has one choice, so only index 0 moves the conversation on.
                if (choixFait == 0) Jump(10);
            }

        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            textLine.Push("C'est la région qui se trouve sous la montagne de l'Académie des Mages.");
            textLine.Push("Là-bas c'est tout le temps la nuit...");
            choices.Push("Je vois. Bon, je dois te laisser");
            textLineEn.Push("This is the region that lies beneath the mountains of the Academy of Mages.");
            textLineEn.Push("There, it's always the night.");
            choicesEn.Push("I see. Well, I have to leave");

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
                // Ending here has the same effect as node 8: the story switch is set and the next
                // conversation opens at node 2.
                if (choixFait == 0)
                {
                    Switches.AddSwitch("histoireFillette");
                    End(2);
                }
            }

        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Node 2000 shows an error message in place of the story. The texts are written by
            // index into freshly reset arrays instead of being pushed.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: developer@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: developer@studio.example ###";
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

            // Only textLine is replaced here, so the other three arrays keep the values set above
            // until ClearArrays runs.
            textLine = new UnityScript.Lang.Array();

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Both choices return the NPC to node 0, so the next conversation starts from the
                // beginning.
                if (choixFait == 0) End(0);
                else if (choixFait == 1) { print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if"); End(0); }
            }
            // This warning is logged on every frame the node stays open, not just once.
            Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
        }
        else
        {
            // Any node number that has no branch above falls here and gets the same error screen
            // as node 2000.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: developer@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: developer@studio.example ###";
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
                else if (choixFait == 1) { print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if"); End(0); }
            }
            // The warning includes the unknown node number so that the bad Jump or End target can
            // be found.
            Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
        }
    }

    // VIDE LES TABLEAUX
    public virtual void ClearArrays()
    {
        // Rebuilds choices from a fixed-size string array of numberOfChoicesMax slots. With the
        // default of 4, the array has four slots that are then set to empty strings, so later
        // index writes up to 3 land in existing slots.
        choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
        choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        // Only the French choice slots are filled with empty strings.
        for (int choice = 0; choice < choices.length; choice++) choices[choice] = string.Empty;
        for (int line = 0; line < textLine.length; line++) textLine[line] = string.Empty;
    }

    // SAUTE A UN BLOC DE TEXTE
    public virtual void Jump(int nextHop) { scriptPNJDial.blocDisplayed = nextHop; }
    /// <summary>
    /// Starts the PNJDialogue close coroutine, stores nextHop as the node the next conversation
    /// opens on, empties the arrays and saves. The save follows the node change, so the saved state
    /// holds the new opening node.
    /// </summary>
    public virtual void End(int nextHop) { StartCoroutine(scriptPNJDial.Display(false)); scriptPNJDial.blocDisplayed = nextHop; ClearArrays(); scriptPNJDial.Save(); }
    /// <summary>
    /// Marks the NPC as hostile and starts a coroutine that adds the player-tagged object to its
    /// enemies. The player is looked up by tag at call time, not taken from the cached references.
    /// </summary>
    public virtual void AttackPlayer() { scriptPNJ.hatePlayer = true; StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player"))); }
    // TRANSFORME UN PNG EN ENNEMI
    public virtual void ChangeFaction(string faction)
    {
        // All five faction flags are cleared first so that at most one is true afterwards. An
        // unrecognised faction string leaves all five false.
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        // Matching is exact and case-sensitive. The "evilNPC" and "monster" factions also disable
        // the dialogue component, so Update no longer drives this conversation.
        if (faction == "NPC") scriptPNJ.npcFaction = true;
        else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC") { scriptPNJ.evilNPCFaction = true; scriptPNJDial.enabled = false; }
        else if (faction == "monster") { scriptPNJ.monsterFaction = true; scriptPNJDial.enabled = false; }
        else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
    }
    public virtual void ChangeName(string newName, string newNameEn)
    {
        // Both names are stored on the NPC component, so switching language shows the matching
        // name.
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        // The dialogue's name display is refreshed only when its current name equals neither new
        // name. Renaming to the name already shown does no extra work.
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn) { scriptPNJDial.ChangeNamePosition(); scriptPNJDial.GetName(); }
    }

    // CE QUI SE PASSE QUAND LE JOUEUR RENTRE DANS LA ZONE DE DECLENCHEMENT
    public virtual void OnTriggerEnter(Collider col)
    {
        // The root's tag is tested, so a child collider of the player object also triggers this.
        if (col.transform.root.tag == "Player")
        {
            // Reads the same player data as Start does, but from the collider's root object.
            // Entering again updates the cache, including any language change made since.
            object statsName = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            playerName = statsName is string ? (string)statsName : (string)RuntimeServices.Coerce(statsName, typeof(string));
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // The language is read again on each entry, so a changed setting takes effect the next
            // time the player walks in.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    public virtual void VerifyClass(int classeJoueur)
    {
        // Class codes are 0 for Mage, 1 for Archer and 2 for Knight. Setting enabled to false
        // stops Unity from calling Update on this component, so the conversation is no longer
        // driven. For example, VerifyClass(1) with disableIfArcher true disables it.
        if (classeJoueur == 0 && disableIfMage) enabled = false;
        else if (classeJoueur == 1 && disableIfArcher) enabled = false;
        else if (classeJoueur == 2 && disableIfKnight) enabled = false;
        // The class is stored whether or not the component was disabled.
        playerClass = classeJoueur;
    }

}
