/*
 * Runs one NPC's branching prison-cell conversation as a numbered state machine whose current
 * state is the blocDisplayed field of the sibling PNJDialogue component. Start or OnTriggerEnter
 * caches the player's components and the language setting. While the dialogue is displayed, Update
 * calls Dialogue every frame. Dialogue rebuilds the current block's lines and choices, hands them
 * to PNJDialogue, and on Enter reads the chosen index and moves to another block. Jump changes
 * block while the window stays open; End closes it, stores the block to resume at and calls Save.
 * Some branches also rename the speaker, enable a container, move or hide the NPC, add a switch or
 * darken the ambient light.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/premierPrisonierRempart")]
public class premierPrisonierRempart : MonoBehaviour
{
    /// <summary>
    /// Switch store cached from the player object; block 16 adds a switch to it.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// Sibling dialogue component. It owns the displayed flag, the current block number and the
    /// text and choice display, and every block reads and writes it.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    /// <summary>
    /// Sibling NPC component whose names, movement and faction flags the branches change.
    /// </summary>
    private PNJ scriptPNJ;

    /// <summary>
    /// Cached together with Switches and Inventaire, either in Start or in OnTriggerEnter.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines of the current block, rebuilt from scratch on each frame the block is drawn.
    /// </summary>
    private Array textLine;

    /// <summary>
    /// Lines used when language is not 1. Blocks 0 to 19 push the same number of entries here as
    /// into textLine.
    /// </summary>
    private Array textLineEn;

    /// <summary>
    /// Index returned by PNJDialogue.ValidateChoice when Enter is pressed; each block branches on
    /// its value.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Length that ClearArrays gives both choice arrays. The constructor sets 4, but as a public
    /// field it can be overridden by serialized Inspector data.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// A value of 1 selects textLine and choices. Any other value selects the En arrays, including
    /// the default 0 read from PlayerPrefs.
    /// </summary>
    private int language;

    /// <summary>
    /// Read from the player's StatsPlayer whenever the player components are cached.
    /// </summary>
    private string playerName;

    /// <summary>
    /// When set, VerifyClass disables this component for class value 0.
    /// </summary>
    public bool disableIfMage;

    /// <summary>
    /// When set, VerifyClass disables this component for class value 1.
    /// </summary>
    public bool disableIfArcher;

    /// <summary>
    /// When set, VerifyClass disables this component for class value 2.
    /// </summary>
    public bool disableIfKnight;

    /// <summary>
    /// Last class value passed to VerifyClass, stored even when the component stays enabled.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Gives every array an empty instance so the first Dialogue frame can push into it without a
    /// null check. Unity applies serialized field values after construction, so they can replace
    /// the default of 4.
    /// </summary>
    public premierPrisonierRempart()
    {
        textLine = new Array();
        textLineEn = new Array();
        numberOfChoicesMax = 4;
        choices = new Array();
        choicesEn = new Array();
    }

    public virtual void Start()
    {
        // Both sibling components are looked up by type name, and every later method depends on
        // them being on the same object.
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        // The player is fetched here only when the dialogue opens immediately. Otherwise
        // OnTriggerEnter fills these references when the player touches this object.
        if (scriptPNJDial.displayRightAway)
        {
            // Found by tag. If no active object carries the Player tag, the GetComponent call
            // below throws on the null reference.
            GameObject player = GameObject.FindWithTag("Player");
            {
                // playerName is read through the runtime's dynamic property access and converted
                // to string when the stored value is of another type.
                var coerced10 = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
                if (!(coerced10 is string)) coerced10 = RuntimeServices.Coerce(coerced10, typeof(string));
                playerName = (string)coerced10;
            }
            // These three come from the same player object; a missing component leaves its field
            // null.
            Switches = (Switches)player.GetComponent("Switches");
            Inventaire = (Inventory)player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            // Falls back to 0 when no language was stored, which makes Dialogue show the En
            // arrays.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update()
    {
        // Dialogue runs once per frame while the window is shown, so a block is rebuilt and
        // redrawn every frame. A jump takes effect on the next frame.
        if (scriptPNJDial.displayed) Dialogue();
    }

    /// <summary>
    /// Each branch handles one block number. It fills both language arrays and passes the pair
    /// chosen by language to PNJDialogue. It then replaces the passed arrays with new empty ones,
    /// so the next frame does not append a second copy. On Enter it reads the choice, clears the
    /// arrays and routes on. Example path: block 12 with choice 1 enables the straw container,
    /// frees the NPC and ends at 16. Reopening shows 16, which adds a switch and jumps to 14, then
    /// 17, then 18 or 19.
    /// </summary>
    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Block 0 carries the same question and reply as block 2, with a different opening
            // line. It is reached from the first reply in block 1.
            textLine.Push("Réssaisissez-vous, on a peut-être pas beaucoups de temps...");
            textLine.Push("Qui êtes-vous ? Pourquoi ne portez-vous pas de masque ?");
            choices.Push("Pas tant de questions... j'ai mal au crane");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            // A value of 1 hands over the French arrays; any other value hands over the En arrays.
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
            // Return or keypad Enter confirms the highlighted choice. GetKeyDown is true on the
            // single frame of the press, so one press validates once.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ClearArrays runs before the jump, so the arrays are reset before the next block
                // is built.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) Jump(3);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            // The speaker name is set on every frame of the block. ChangeName skips the label
            // refresh when the label already shows this name.
            ChangeName("Prisonnier", string.Empty);
            textLine.Push("Hé... Pssst !");
            textLine.Push("Réveillez-vous !");
            choices.Push("Hein... Que... quoi ?");
            choices.Push("Oh non maman, j'veux pas aller à l'école !");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                // First reply goes to block 0 and second reply to block 2; both paths rejoin at
                // block 3.
                if (choixFait == 0) Jump(0);
                if (choixFait == 1) Jump(2);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            ChangeName("Prisonnier", string.Empty);
            textLine.Push("Je ne suis pas votre mère, et croyez-moi, vous préfereriez être à l'école plutot qu'ici...");
            textLine.Push("Qui êtes-vous ? Pourquoi ne portez-vous pas de masque ?");
            choices.Push("Pas tant de questions... j'ai mal au crane");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(3);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            ChangeName("Prisonnier", string.Empty);
            textLine.Push("Ces gardes sont des brutes.");
            textLine.Push("Mais ne vous en faites pas, vous aurez votre revanche...");
            // Single choice; blocks 3 to 11 each offer one reply and advance by one block.
            choices.Push("Hein ? De quoi est-ce que vous parlez ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(4);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            // No ChangeName call here, so the speaker set in block 3 stays in place.
            textLine.Push("Excusez-moi, c'est vrai que vous devez être encore un peu sonné.");
            textLine.Push("Allez-y, prenez le temps de vous ressaisir, et demandez-moi tout ce que vous voulez.");
            choices.Push("Qui êtes-vous ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                    // The NPC is renamed directly in both name fields and the label refreshed
                    // before moving on, so block 5 is spoken under the new name.
                    scriptPNJ.nameOf = "Jiub";
                    scriptPNJ.nameOfEn = "Jiub";
                    scriptPNJDial.GetName();
                    Jump(5);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            textLine.Push("Mon nom est Jiub.");
            textLine.Push("J'ai été enfermé ici parce que je ne crois pas aux démons");
            choices.Push("Aux démons ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(6);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            textLine.Push("Les gens vivant à la Surface... Vous ne portez pas de masque...");
            textLine.Push("J'imagine que vous en faites partie... Pas étonnant qu'ils vous aient enfermé.");
            choices.Push("Je n'ai commis aucun crime à ce que je sache !");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(7);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            textLine.Push("Non, bien entendu.");
            textLine.Push("Ces gens vivent dans la peur et l'ignorance depuis des dizaines d'années.");
            choices.Push("Qu'est-ce qu'il s'est passé ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(8);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            textLine.Push("Je n'ai pas le temps de vous raconter toute l'histoire...");
            textLine.Push("Mais vous finirez bien par l'apprendre si on arrive à sortir d'ici.");
            choices.Push("C'est quoi cet endroit ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(9);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            textLine.Push("Vous êtes enfermé dans la prison de la Cité de Rempart.");
            textLine.Push("Un énorme complexe de galeries dans lequel nous vivons depuis plusieurs années.");
            choices.Push("Vous vivez sous terre ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(10);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            // The speaker switches to the guard for this block, and block 11 switches it back.
            ChangeName("Garde", string.Empty);
            textLine.Push("Hey !");
            textLine.Push("Arrêtez un peu de jacasser là-bas !");
            choices.Push("...");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(11);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 11)
        {
            ChangeName("Jiub", string.Empty);
            textLine.Push("* Tout bas *");
            textLine.Push("Bon, désolé de vous brusquer mais il faut faire vite...");
            choices.Push("...");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                if (choixFait == 0) Jump(12);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 12)
        {
            ChangeName("Jiub", string.Empty);
            // The second line starts with a space because the display receives it as a separate
            // entry.
            textLine.Push("J'attend ce moment depuis trop longtemps. Cherchez dans la paille de votre cellule.");
            textLine.Push(" Vous devriez y trouver de quoi crocheter la serrure de la porte.");
            choices.Push("Vous voulez qu'on s'évade ?!");
            choices.Push("D'accord");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                // Both replies enable the Contener behaviour on the scene object found by that
                // name. GameObject.Find returns null when no active object has that name, and the
                // call on it then throws.
                if (choixFait == 0)
                {
                    ((Behaviour)GameObject.Find("Meuble_litPaille").GetComponent(typeof(Contener))).enabled = true;
                    Jump(13);
                }
                // The second reply skips block 13. It calls PlusImmobile on the NPC and closes the
                // dialogue with 16 as the block to resume at.
                if (choixFait == 1)
                {
                    ((Behaviour)GameObject.Find("Meuble_litPaille").GetComponent(typeof(Contener))).enabled = true;
                    scriptPNJ.PlusImmobile();
                    End(16);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 13)
        {
            ChangeName("Jiub", string.Empty);
            textLine.Push("Pour eux, vous êtes un démon. ");
            textLine.Push("Vous ne voulez pas savoir ce qu'ils comptent vous faire...");
            choices.Push("Je me suis encore mis dans une belle situation...");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                // Same result as the second reply in block 12, reached after one more exchange.
                if (choixFait == 0)
                {
                    scriptPNJ.PlusImmobile();
                    End(16);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 14)
        {
            // Reached from block 16 after the switch is recorded.
            ChangeName("Jiub", string.Empty);
            textLine.Push("Allez les récupérez puis tirez-vous d'ici.");
            textLine.Push("Je vous retrouve à la sortie !");
            choices.Push("Vous pensez vous en sortir seul ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                    Jump(17);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 15)
        {
            ChangeName("Jiub", string.Empty);
            textLine.Push("Oui ? Que se passe-t-il ?");
            textLine.Push("On ferait mieux de bouger, et vite !");
            // Both replies below end with 15 as the resume block, so reopening the dialogue offers
            // the same two choices again.
            choices.Push("D'accord, en avant");
            choices.Push("Attendez-moi ici");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                // The first reply makes the NPC follow the player and the second makes it stop.
                // Either way the window closes.
                if (choixFait == 0)
                {
                    scriptPNJ.FollowPlayer();
                    End(15);
                }
                if (choixFait == 1)
                {
                    scriptPNJ.Unfollow();
                    End(15);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 16)
        {
            // Shown when the dialogue reopens after block 12 or 13 ended at 16.
            textLine.Push("Bravo, vous avez réussi.");
            textLine.Push("Ils ont sûrement mis vos affaires au dépot, à l'étage.");
            choices.Push("J'espère");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                    // The switch is recorded before the jump. Its name is a plain string, accent
                    // included, so any lookup must spell it identically.
                    Switches.AddSwitch("JiubLibéré");
                    Jump(14);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 17)
        {
            textLine.Push("Oh, ne vous en faites pas pour moi, je connais pas mal de chemins secrets.");
            textLine.Push("Malheureusement pour vous, vous n'êtes pas encore assez maigre pour me suivre, héhé.");
            choices.Push("JE NE SUIS PAS GROS !");
            choices.Push("Et moi, je suis censé sortir comment ?");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                // The first reply leads to block 18 and the second to block 19; both finish the
                // scene the same way.
                if (choixFait == 0) Jump(18);
                if (choixFait == 1) Jump(19);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 18)
        {
            textLine.Push("Mais non mais non, c'est moi qui suis fort maigre, on mange peu ici.");
            textLine.Push("Allez, je file avant que la garde ne rapplique. Quant à vous ça vous fera de l'exercise...");
            choices.Push("Grmmmblll...");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                    // Sets the scene-wide ambient light to opaque black, calls Desactive on the
                    // NPC, and stores 18 as the resume block.
                    RenderSettings.ambientLight = new Color32(0, 0, 0, 255);
                    scriptPNJ.Desactive();
                    End(18);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 19)
        {
            textLine.Push("Vous m'avez l'air d'un solide combattant.");
            textLine.Push("Je suis sûr que vous vous en sortirez très bien.");
            choices.Push("D'accord. Bonne chance !");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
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
                    // Same exit as block 18, with 19 stored as the resume block.
                    RenderSettings.ambientLight = new Color32(0, 0, 0, 255);
                    scriptPNJ.Desactive();
                    End(19);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 is an error state with a fixed two-line message and two choices in both
            // languages. ClearArrays runs first on every frame, so each frame starts again from
            // reset arrays.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: developpeur@jeu.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: developpeur@jeu.example ###";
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
            // Only textLine is replaced here. The other arrays are reset by ClearArrays at the
            // start of the next frame.
            textLine = new Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Either choice closes the dialogue with block 0 as the resume block; the second
                // choice also prints a hint to the console.
                if (choixFait == 0) End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // Logged on every frame the block is shown, not once per opening.
            Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
        }
        else
        {
            // Any block number without its own branch lands here. For example, blocDisplayed 42
            // shows the error message and logs the object name followed by the text and the number
            // 42.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: developpeur@jeu.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: developpeur@jeu.example ###";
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
                if (choixFait == 0) End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // The object name and the block number are joined through the runtime's addition,
            // which concatenates them into one message.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
        }
    }

    /// <summary>
    /// Resets all four arrays. choices and choicesEn get numberOfChoicesMax slots and the two text
    /// arrays become empty. Called after every validated choice and from End.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = (Array)new string[numberOfChoicesMax];
        choicesEn = (Array)new string[numberOfChoicesMax];
        textLine = new Array();
        textLineEn = new Array();
        // A new string array starts with null entries, and this loop turns the slots in choices
        // into empty strings; length 4 gives four "" entries. choicesEn keeps its null slots.
        for (int i = 0; i < choices.length; i++) choices[i] = string.Empty;
        for (int i = 0; i < textLine.length; i++) textLine[i] = string.Empty;
    }

    public virtual void Jump(int nextHop)
    {
        // Only the block number changes. The window stays open and the new block is built the next
        // time Dialogue runs.
        scriptPNJDial.blocDisplayed = nextHop;
    }

    public virtual void End(int nextHop)
    {
        // The closing coroutine starts before blocDisplayed changes, so any part of Display that
        // runs immediately still sees the old block. Save is called after the resume block is set.
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    public virtual void AttackPlayer()
    {
        // Marks the NPC hostile and runs its AddToEnemies coroutine through this component,
        // passing the object tagged Player.
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    public virtual void ChangeFaction(string faction)
    {
        // All five flags are cleared first, so a recognised name leaves exactly one set. An
        // unknown or null name leaves all five false.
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
            // The evilNPC and monster factions also disable the dialogue component, which stops
            // Update's displayed check from reaching any dialogue.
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
        // Both name fields are overwritten unconditionally; blocks pass an empty string for the
        // second one.
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        // The refresh runs only when the label matches neither name. For example, if the label
        // shows another name and block 10 passes the guard's name, ChangeNamePosition and GetName
        // both run.
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    public virtual void OnMouseDown()
    {
        // Re-reads the language setting when the object is clicked, so a change since the last
        // read shows up the next time Dialogue draws.
        language = PlayerPrefs.GetInt("Language", 0);
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // Only colliders whose root object is tagged Player are handled; anything else entering
        // the trigger is ignored.
        if (col.transform.root.tag == "Player")
        {
            {
                // Same dynamic lookup and string conversion as in Start, taken from the root of
                // the entering collider.
                var coerced11 = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
                if (!(coerced11 is string)) coerced11 = RuntimeServices.Coerce(coerced11, typeof(string));
                playerName = (string)coerced11;
            }
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // This path fills the player references when Start skipped them because
            // displayRightAway was off.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void VerifyClass(int classeJoueur)
    {
        // Class values 0, 1 and 2 pair with the mage, archer and knight flags. A match disables
        // this component, so Update no longer runs Dialogue. Example: value 1 with disableIfArcher
        // set disables, while value 1 with only disableIfMage set does not. Any other value
        // disables nothing.
        if (classeJoueur == 0 && disableIfMage) enabled = false;
        else if (classeJoueur == 1 && disableIfArcher) enabled = false;
        else if (classeJoueur == 2 && disableIfKnight) enabled = false;
        playerClass = classeJoueur;
    }
}
