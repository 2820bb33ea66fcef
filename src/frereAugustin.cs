/*
 * Drives one NPC's branching conversation about a butcher quest, shown through the PNJDialogue
 * component on the same GameObject. Player-side components (Switches, Inventory, StatsPlayer) are
 * looked up in Start when the dialogue opens immediately, or in OnTriggerEnter when the player's
 * root enters this trigger. While PNJDialogue reports the dialogue as displayed, Update calls
 * Dialogue once per frame. Dialogue picks a block from PNJDialogue.blocDisplayed, hands its text
 * and choices to PNJDialogue, and on Enter reads the chosen index. It then moves to another block
 * with Jump, or closes and saves with End. Blocks add, fail or complete the "leBoucher" quest and
 * consume brain items from the inventory.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

/// <summary>
/// MonoBehaviour holding the dialogue script for one NPC. PNJDialogue does the rendering and stores
/// the current block number, and this class fills that block's content every frame. It also exposes
/// helpers (AttackPlayer, ChangeFaction, ChangeName, VerifyClass) that act on the sibling PNJ and
/// PNJDialogue components.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/frereAugustin")]
public class frereAugustin : MonoBehaviour
{
    /// <summary>
    /// Player's quest tracker, used for AddQuest, FailQuest and EndOfQuest on "leBoucher"; stays
    /// null until Start or OnTriggerEnter assigns it.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// Sibling dialogue component: holds displayed and blocDisplayed, renders Text and Choice
    /// arrays, and returns the selected index from ValidateChoice.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// Sibling NPC component whose hostility and faction flags AttackPlayer and ChangeFaction
    /// modify.
    /// </summary>
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// Player inventory, queried with Possede and emptied of quest items with RetirerObjet in block
    /// 2.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// French dialogue lines for the current frame. They are filled by Push and handed to
    /// PNJDialogue.Text, then replaced with a new array so the next frame starts empty.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// English counterpart of textLine, used whenever language is not 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Index returned by ValidateChoice on the frame Enter is pressed; each block compares it
    /// against its own choice positions.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Size of the choice arrays that ClearArrays builds; 4 by default and settable in the
    /// inspector.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// French choice labels for the current block, in the same order ValidateChoice indexes them.
    /// </summary>
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Copied from the "Language" PlayerPrefs key (default 0); the value 1 selects the French
    /// arrays and every other value selects the English ones.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// When VerifyClass receives class 0 and this flag is set, the component disables itself.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Caches the sibling dialogue and NPC components. It fetches player data only for dialogues
    /// that open on their own, because those may be displayed before any trigger contact has filled
    /// Switches and Inventory.
    /// </summary>
    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)GetComponent("PNJ");

        if (this.scriptPNJDial.displayRightAway)
        {
            // FindWithTag returns the first active object tagged "Player"; the GetComponent calls
            // below assume that object carries StatsPlayer, Switches and Inventory.
            GameObject player = GameObject.FindWithTag("Player");
            // Reads playerName through the UnityScript runtime's late-bound property access. If
            // the value is not already a string, it is coerced to one before the cast.
            object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            this.playerName = (string)playerNameValue;
            this.Switches = (Switches)player.GetComponent("Switches");
            this.Inventaire = (Inventory)player.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Dialogue runs only while PNJDialogue shows the window, so the content of a block is rebuilt
    /// on every displayed frame.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed == true)
            this.Dialogue();
    }

    /// <summary>
    /// Each frame it branches on blocDisplayed. Each block pushes its lines and choices, sends the
    /// arrays for the current language to PNJDialogue, and swaps in fresh arrays. It acts only on
    /// the frame Enter or keypad Enter goes down. Block graph: 0 goes to 1, and 1 adds the quest
    /// and closes at 2. From 2, giving the burned brain leads to 3 and giving the prepared brain
    /// leads to 10. From 3 the path runs either 13, 14, 15, 16, 8 or 4, 5, 6, 7, 8. Block 8 fails
    /// the quest and closes at 9. Block 10 leads to 11, which completes the quest and closes at 12.
    /// </summary>
    public virtual void Dialogue()
    {
        // Opening block: both choices, index 0 and index 1, lead to block 1, so the player's
        // answer does not change the path.
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("Arrrhhh..... Trrr.... trrrr.... uuueeerrrrr....");
            this.textLine.Push("...leee bouuuu...cheeeeeer... cerveeeeelle...");
            this.choices.Push("Tuer le Boucher? C'est lui qui vous a fait ça?");
            this.choices.Push("Heu... Est-ce que ça va?");
            this.textLineEn.Push("Fi....fiiind.... butcher... kin... kill...");
            this.textLineEn.Push("butcher.... braaain....");
            this.choicesEn.Push("Kill the Butcher? Is he the one who hurt you");
            this.choicesEn.Push("Are you ok?");

            // The chosen pair is passed to PNJDialogue and then replaced with new arrays. Without
            // the replacement, the next frame's Push calls would append the same lines again.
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

            // GetKeyDown is true for a single frame only, so one key press selects exactly one
            // choice. ClearArrays runs before the jump so the next block starts from reset arrays.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(1);

                if (this.choixFait == 1)
                    this.Jump(1);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 1)
        {
            this.textLine.Push("...le bouucheeeer.... trrr....uer... et ramen.. ...er cervelle...");
            this.textLine.Push("*Il s'évanouit*");
            this.choices.Push("Voila qui est assez inattendu...");
            this.choices.Push("Je vous vengerai !");
            this.textLineEn.Push("...bring back... his braaain....");
            this.textLineEn.Push("*He fades off*");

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

            // Either choice registers the "leBoucher" quest and closes the window with block 2
            // stored. Talking to the NPC again therefore resumes at block 2, not at the start.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.Switches.AddQuest("leBoucher");
                    this.End(2);
                }

                if (this.choixFait == 1)
                {
                    this.Switches.AddQuest("leBoucher");
                    this.End(2);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2)
        {
            // Resume block. The choice slots are position-based: slot 0 is the silent option, slot
            // 1 is the burned brain and slot 2 is the prepared brain. A blank " " label keeps a
            // slot occupied when the item is missing, so indices 1 and 2 always mean the same
            // item.
            this.textLine.Push("RRRrrr..ZZZzzzz");
            this.textLine.Push("*Il s'est évanoui...*");
            this.choices.Push("...");
            if (this.Inventaire.Possede("cervelleBoucherBurned"))
                this.choices.Push("*Lui tendre la cervelle du boucher*");
            else
                this.choices.Push(" ");

            if (this.Inventaire.Possede("cervelleBoucherPrepa"))
                this.choices.Push("*Lui tendre le paquet de cervelle*");
            else
                this.choices.Push(" ");

            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            // Example: holding only "cervelleBoucherPrepa" and picking index 2 removes that item
            // and jumps to 10. Picking index 1 (the blank slot) fails the Possede check and jumps
            // to 2, which keeps this block open unchanged. Index 0 closes the window and stays on
            // block 2.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.End(2);

                // The item is removed before the jump, so it can be handed over only once. The
                // else branch keeps the player here when the slot was blank.
                if (this.choixFait == 1 && this.Inventaire.Possede("cervelleBoucherBurned"))
                {
                    this.Inventaire.RetirerObjet("cervelleBoucherBurned");
                    this.Jump(3);
                }
                else if (this.choixFait == 1 && !this.Inventaire.Possede("cervelleBoucherBurned"))
                    this.Jump(2);

                if (this.choixFait == 2 && this.Inventaire.Possede("cervelleBoucherPrepa"))
                {
                    this.Inventaire.RetirerObjet("cervelleBoucherPrepa");
                    this.Jump(10);
                }
                else if (this.choixFait == 2 && !this.Inventaire.Possede("cervelleBoucherPrepa"))
                    this.Jump(2);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 3)
        {
            // Reached by handing over the burned brain. Choice 0 branches to the 13–16
            // conversation, choice 1 to the 4–7 conversation, and both chains meet again at block
            // 8.
            this.textLine.Push("*Il se jette dessus et commence a manger goulument*");
            this.textLine.Push("Miam miam miam miammm, à point ! C\'est booooon.... !");
            this.choices.Push("Hé ben ça va mieux on dirait !");
            this.choices.Push("Vous me dégoutez !");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(13);

                if (this.choixFait == 1)
                    this.Jump(4);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 4)
        {
            // Single-choice block: only index 0 is offered, so any other index returned by
            // ValidateChoice leaves blocDisplayed at 4 and the block is shown again.
            this.textLine.Push("Bah, c'est jamais que de la viande hein...");
            this.textLine.Push("Plus ou moins...");
            this.choices.Push("Mais celle d'un être humain ! Aussi ignoble soit-il !");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(5);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 5)
        {
            // Continues the chain begun at block 4; index 0 advances to block 6.
            this.textLine.Push("... !");
            this.textLine.Push("Pa... pardon?!");
            this.choices.Push("C'est la cervelle du Boucher oui...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(6);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 6)
        {
            // Index 0 advances to block 7. The English array here holds a line in its second slot
            // only.
            this.textLine.Push("Mais... ! Mais ce n'est pas ce que je vous demandais !");
            this.textLine.Push("Je voulais de la cervelle préparée par le boucher !");
            this.choices.Push("...Oups...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push("I wanted brain MADE by him. He was so kind...");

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(7);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 7)
        {
            // Index 0 advances to block 8, the block where both burned-brain conversations
            // converge.
            this.textLine.Push("Vous êtes cinglé !");
            this.textLine.Push("Nom de Myrne ! Comment vais-je survivre sans ces cervelles préparées ?!");
            this.choices.Push("Oh ça va hein, tout le monde peut se tromper...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(8);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 8)
        {
            // Shared endpoint of the burned-brain branches: confirming marks the "leBoucher" quest
            // as failed and closes the window with block 9 stored.
            this.textLine.Push("Se tromper ?!... On parle de la mort d'un Myrmide !");
            this.textLine.Push("Partez... partez, je ne veux plus vous voir !");
            this.choices.Push("Ca va, ça va...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // FailQuest runs before End, so the quest state already holds the failure when End
                // calls PNJDialogue.Save.
                if (this.choixFait == 0)
                {
                    this.Switches.FailQuest("leBoucher");
                    this.End(9);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 9)
        {
            // Block shown on every later visit after the failure: choosing index 0 closes with 9
            // stored again, so the conversation never leaves this block.
            this.textLine.Push("*Sanglote*");
            this.textLine.Push("Ils les préparait si bien... beuheuheuuu...");
            this.choices.Push("...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.End(9);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 10)
        {
            // Reached by handing over the prepared brain; index 0 leads to block 11, where the
            // reward is given.
            this.textLine.Push("*Il se jette dessus et commence a manger goulument*");
            this.textLine.Push("Miam miam miam miammm, c\'est booooon.... !");
            this.choices.Push("Content que ça vous plaise. Au revoir !");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(11);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 11)
        {
            // Confirming starts Switches.EndOfQuest for "leBoucher" as a coroutine, then closes
            // the window with block 12 stored.
            this.textLine.Push("Attendez !");
            this.textLine.Push("Tout travail mérite salaire. Tenez, ce n'est pas grand chose mais ça me fait plaisir.");
            this.choices.Push("Merci !");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // EndOfQuest is an IEnumerator and is started on this component, so its steps
                    // continue over later frames while End runs on this one.
                    this.StartCoroutine(this.Switches.EndOfQuest("leBoucher"));
                    this.End(12);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 12)
        {
            // Block shown on every visit after the quest is completed; index 0 closes with 12
            // stored again.
            this.textLine.Push("*Venant de son ventre: Brlbrlbrl*");
            this.textLine.Push("Houu, j'ai un petit creux... je m'sens faiiiiiible...");
            this.choices.Push("...");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.End(12);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 13)
        {
            // First block of the branch for choice 0 of block 3; it leads through 14 and 15 to 16.
            this.textLine.Push("Oui, j'adore les cervelles que ce boucher prépare !");
            this.textLine.Push("Vous devriez lui en acheter pour goûter, à l'occasion.");
            this.choices.Push("Heu... Qu'il prépare? Comment ça?");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(14);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 14)
        {
            // Index 0 advances to block 15.
            this.textLine.Push("Oui. C'est un très bon boucher, en plus d'un ami à moi.");
            this.textLine.Push("Je ne sais pas trop pourquoi il a ouvert son échoppe dans notre crypte par contre...");
            this.choices.Push("Vous voulez-dire que je ne devais pas le tuer?");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(15);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 15)
        {
            // Index 0 advances to block 16.
            this.textLine.Push("Heu... ben non...");
            this.textLine.Push("Qu'est-ce que... Qu'est-ce que vous avez fait?!");
            this.choices.Push("Vous m'aviez dit de le tuer et de vous ramener sa cervelle !");
            this.textLineEn.Push(string.Empty);
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(16);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 16)
        {
            // Joins the other chain by jumping to block 8, where the quest is failed and the
            // dialogue is closed.
            this.textLine.Push("Trouver ! Le TROUVER et me ramener DE sa cervelle !");
            this.textLine.Push("Nom de Myrne ! Comment vais-je survivre sans ces cervelles préparées ?!");
            this.choices.Push("Oh ça va hein, tout le monde peut se tromper...");
            this.textLineEn.Push("Kind ! I said he was kind !");
            this.textLineEn.Push(string.Empty);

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.Jump(8);
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2000)
        {
            // ClearArrays rebuilds the choice arrays at numberOfChoicesMax entries, which is what
            // the index writes to choices and choicesEn below rely on.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
            this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.End(0);
                else if (this.choixFait == 1)
                {
                    // Choice 1 additionally prints a hint to the Unity console before closing.
                    MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }

            // Logged on every frame this block is displayed, not only when Enter is pressed; the
            // message is prefixed with this GameObject's name.
            Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
        }
        else
        {
            // Fallback for any block number with no branch above. It shows the same error screen
            // as block 2000 and, on confirmation, ends at block 0.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
            this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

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

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                    this.End(0);
                else if (this.choixFait == 1)
                {
                    MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }

            // The warning names this GameObject and the unknown blocDisplayed value. The value is
            // coerced to object so the runtime's string concatenation can append it.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), RuntimeServices.Coerce(this.scriptPNJDial.blocDisplayed, typeof(object))), " n'existe pas"));
        }
    }

    /// <summary>
    /// Resets all four arrays to an empty state between blocks. The choice arrays get
    /// numberOfChoicesMax slots, for example 4, so index assignments up to 3 are in range. The text
    /// arrays start with length 0 and grow through Push.
    /// </summary>
    public virtual void ClearArrays()
    {
        // A string[] of the configured length is converted to a UnityScript Array, giving a fixed
        // starting size instead of an empty list.
        this.choices = (UnityScript.Lang.Array)new string[this.numberOfChoicesMax];
        this.choicesEn = (UnityScript.Lang.Array)new string[this.numberOfChoicesMax];
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();

        // Replaces the null entries of the new string[] with empty strings in the French choice
        // array.
        for (int i = 0; i < this.choices.length; i++)
            this.choices[i] = string.Empty;

        for (int j = 0; j < this.textLine.length; j++)
            this.textLine[j] = string.Empty;
    }

    /// <summary>
    /// Moves to another block without closing the window; the new block's content appears on the
    /// next Update while displayed stays true.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the dialogue and records where it resumes. The hide coroutine is started, the next
    /// block is stored, the arrays are reset, and PNJDialogue saves its state, so the stored block
    /// persists for the next conversation.
    /// </summary>
    public virtual void End(int nextHop)
    {
        this.StartCoroutine(this.scriptPNJDial.Display(false));
        // blocDisplayed is set after the hide coroutine starts but before Save, so the block
        // number that is saved is nextHop.
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Makes this NPC hostile: it flags hatred of the player and starts PNJ.AddToEnemies as a
    /// coroutine, with the object tagged "Player" as the target.
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
        this.StartCoroutine(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Puts the NPC in exactly one faction when the name matches, or in none otherwise. Example:
    /// "monster" sets only monsterFaction, while an unknown string such as "Monster" leaves all
    /// five flags false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        // All five flags are cleared first so that a previous faction never stays set alongside
        // the new one.
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;

        if (faction == "NPC")
            this.scriptPNJ.npcFaction = true;
        else if (faction == "madNPC")
            this.scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC")
            this.scriptPNJ.evilNPCFaction = true;
        else if (faction == "monster")
            this.scriptPNJ.monsterFaction = true;
        else if (faction == "passiveMonster")
            this.scriptPNJ.passiveMonsterFaction = true;
    }

    /// <summary>
    /// Renames the NPC in the dialogue UI. ChangeNamePosition is called before nameOf is updated
    /// and only when the name actually changes, so repeated calls with the same name have no
    /// effect.
    /// </summary>
    public virtual void ChangeName(string newName)
    {
        if (this.scriptPNJDial.nameOf != newName)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Refreshes player-side references whenever something belonging to the player enters this
    /// trigger. This is the path that fills Switches and Inventory for dialogues that do not open
    /// right away.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        // Uses the root's tag, so a collider on any child object of the player hierarchy also
        // matches.
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            this.playerName = (string)playerNameValue;
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // The language is reread on every entry, so a change to the setting takes effect from
            // the next contact onward.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Turns this component off for the matching player class: 0 with disableIfMage, 1 with
    /// disableIfArcher, 2 with disableIfKnight. Once disabled, Update no longer runs, so Dialogue
    /// is not driven. Other class numbers only update playerClass.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage == true)
            enabled = false;
        else if (classeJoueur == 1 && this.disableIfArcher == true)
            enabled = false;
        else if (classeJoueur == 2 && this.disableIfKnight == true)
            enabled = false;

        this.playerClass = classeJoueur;
    }

    /// <summary>
    /// Empty method body; nothing in this class calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
