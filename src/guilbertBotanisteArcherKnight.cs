/*
 * Runs a short branching NPC conversation in French or English on top of a PNJDialogue component,
 * which holds the current block number and shows the text and choices. Update calls Dialogue every
 * frame while the dialogue is displayed. Dialogue rebuilds the lines for the current block and
 * hands them to PNJDialogue. On Return or keypad Enter it reads the chosen index and either moves
 * to another block with Jump or closes and saves with End. Player components and the language
 * setting are cached in Start when the dialogue shows right away, and otherwise in OnTriggerEnter
 * when the player's root object enters the trigger. Other helpers make the NPC hostile, switch its
 * faction, rename it, or disable this component for a given player class.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/guilbertBotanisteArcherKnight")]
public class GuilbertBotanisteArcherKnight : MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block, filled by Push each frame and swapped for an empty Array
    /// once handed to PNJDialogue, so lines do not pile up from one frame to the next.
    /// </summary>
    private Array textLine;

    /// <summary>
    /// English counterpart of textLine, filled and swapped the same way.
    /// </summary>
    private Array textLineEn;

    /// <summary>
    /// Index returned by ValidateChoice for the last confirmed choice, where 0 is the first choice
    /// offered.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Size of the choice arrays that ClearArrays builds; with the default of 4, each clear leaves
    /// four empty-string slots.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// A value of 1 selects the French arrays; any other value, including the PlayerPrefs default
    /// of 0, selects the English ones.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// This flag and the next two are read only by VerifyClass, which disables the component for a
    /// matching player class.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Arrays are created here so that Dialogue can Push into them on its first frame, before
    /// ClearArrays has ever run.
    /// </summary>
    public GuilbertBotanisteArcherKnight()
    {
        this.textLine = new Array();
        this.textLineEn = new Array();
        this.numberOfChoicesMax = 4;
        this.choices = new Array();
        this.choicesEn = new Array();
    }

    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
        // Only dialogues shown without a trigger fetch the player here; otherwise the player
        // fields and the language stay unset until OnTriggerEnter fills them.
        if (this.scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)player.GetComponent("Switches");
            this.Inventaire = (Inventory)player.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
            // Language is read once here and again on each trigger entry, so a setting changed
            // mid-conversation takes effect only on the next entry.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    public virtual void Update()
    {
        // Because Dialogue runs every frame the dialogue is open, each block's text is rebuilt and
        // handed over again on every frame.
        if (this.scriptPNJDial.displayed == true)
        {
            this.Dialogue();
        }
    }

    /// <summary>
    /// Picks the content from scriptPNJDial.blocDisplayed. Blocks run 0 to 1 to 2, and confirming
    /// block 2 ends the talk at block 3. Confirming block 3 ends it at 4, and confirming block 4
    /// ends it at 3 again, so after the first full talk each reopening alternates between blocks 3
    /// and 4.
    /// </summary>
    public virtual void Dialogue()
    {
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("*Il a l\u0027air complètement stone*");
            this.textLine.Push("Héhé, héhé, hé... Vous êtes prêt pour le cours?");
            this.choices.Push("Je ne suis pas un élève");
            this.textLineEn.Push("* He looks completely stoned *");
            this.textLineEn.Push("Hehe, hehe, hey... Ready for the course ?");
            this.choicesEn.Push("I\u0027m not a student");
            // Only the arrays for the active language are handed over and reset; the other
            // language's arrays are left as they are until the next ClearArrays.
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                // Fresh arrays are needed because the next frame pushes the same lines again.
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            // GetKeyDown is true only in the frame the key goes down, so holding Enter confirms
            // once.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // Clearing before the branch means the block chosen next starts from empty arrays.
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Jump keeps the dialogue open, so block 1 is drawn on the next frame.
                    this.Jump(1);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 1)
        {
            this.textLine.Push("D\u0027accord d\u0027accord. La table d\u0027alchimie est là, faites donc votre TP.");
            this.textLine.Push("Il y a des champignons partout pour faire des potions. Hihihihi !");
            this.choices.Push("Mais je ne suis pas un élève !");
            this.textLineEn.Push("Ok, ok... The alchemy stand is right here. You can start working on your assignment.");
            this.textLineEn.Push("There are mushrooms everywhere to make potions. Hihihihi !");
            this.choicesEn.Push("But I\u0027m not a student !");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.Jump(2);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2)
        {
            this.textLine.Push("Ah... ok... ok... Je peux vous dire un secret? Moi non plus !");
            this.textLine.Push("N\u0027oubliez pas que le travail est à rendre pour demain surtout.");
            this.choices.Push("Mais... ! Oh puis laissez tomber...");
            this.textLineEn.Push("Ah ! Ok, ok... Can I tell you a secret ? Me neither !");
            this.textLineEn.Push("Remember that the assignment is to be returned tomorrow.");
            this.choicesEn.Push("But... ! Oh, forget it...");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Closes the dialogue and leaves block 3 as the current block, so the next
                    // time it is displayed the talk starts at block 3 instead of 0.
                    this.End(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 3)
        {
            this.textLine.Push("Mais qui êtes vous?");
            this.textLine.Push("Vous avez fini le travail pour dans trois jours?... ou demain je sais plus, héhéhé...");
            this.choices.Push("...");
            this.textLineEn.Push("But who are you ?");
            this.textLineEn.Push("Did you finished the assignment for tomorrow ? ...Or in three days whatever, hehehe.");
            this.choicesEn.Push("...");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Ending at 4 and then at 3 from block 4 makes repeat visits alternate between
                    // the two closing remarks.
                    this.End(4);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 4)
        {
            this.textLine.Push("Hihi, je devrais peut-être reprendre un peu de soupe aux champignons...");
            this.textLine.Push("Et fermer cette flasque qui fait de la fumée... hihihi");
            this.choices.Push("...");
            this.textLineEn.Push("Hi hi ! Maybe I should take a bit of mushroom soup again...");
            this.textLineEn.Push("And close this flask that\u0027s making smoke... Hihihi");
            this.choicesEn.Push("...");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new Array();
                this.choices = new Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new Array();
                this.choicesEn = new Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.End(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 shows an error screen with two choices. Its lines are set by index into
            // arrays that ClearArrays has just rebuilt.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\u0027est moi le dev ! Met moi les infos en console s\u0027il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            this.choicesEn[0] = "Ok, and I\u0027ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\u0027m the dev ! Give me the infos in the console please ;)";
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
            this.textLine = new Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Both choices end at block 0, so the next opening restarts the conversation
                    // from the beginning.
                    this.End(0);
                }
                else if (this.choixFait == 1)
                {
                    // The second choice also prints a console hint before ending, the same way as
                    // the first.
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }
            // Logged on every frame that block 2000 is displayed, not only when a choice is
            // confirmed.
            Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\u0027est pas assigné"));
        }
        else
        {
            // Any block number without its own branch falls through to the same error screen.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\u0027est moi le dev ! Met moi les infos en console s\u0027il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            this.choicesEn[0] = "Ok, and I\u0027ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\u0027m the dev ! Give me the infos in the console please ;)";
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
            this.textLine = new Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else if (this.choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }
            // The warning names the object and the block number that was not found, and it repeats
            // every frame while the screen is shown.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\u0027existe pas"));
        }
    }

    /// <summary>
    /// Choices become fixed-size string arrays of numberOfChoicesMax slots, while the text lines
    /// become empty growable Arrays.
    /// </summary>
    public virtual void ClearArrays()
    {
        this.choices = ((Array)new string[this.numberOfChoicesMax]);
        this.choicesEn = ((Array)new string[this.numberOfChoicesMax]);
        this.textLine = new Array();
        this.textLineEn = new Array();
        // Each choice slot holds an empty string, not null, until it is overwritten.
        for (int i = 0; i < this.choices.length; i++)
        {
            this.choices[i] = string.Empty;
        }
        // textLine was just replaced with an empty Array, so this loop has no elements to visit.
        for (int j = 0; j < this.textLine.length; j++)
        {
            this.textLine[j] = string.Empty;
        }
    }

    /// <summary>
    /// Changes only the block number; the display stays open and the next frame's Dialogue draws
    /// the new block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Hides the dialogue, sets the block to open at next time, clears the arrays, and then calls
    /// Save once the new block number is in place.
    /// </summary>
    public virtual void End(int nextHop)
    {
        // StartCoroutine_Auto starts Display(false) as a coroutine and returns at its first yield,
        // so the lines below run without waiting for the hiding to finish.
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    public virtual void AttackPlayer()
    {
        // Sets the hostility flag on the PNJ component; this class never clears it again.
        this.scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five faction flags are cleared before one is set, so at most one is true. An
    /// unrecognized string, or null, leaves all five false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC")
        {
            this.scriptPNJ.npcFaction = true;
        }
        else if (faction == "madNPC")
        {
            this.scriptPNJ.madNPCFaction = true;
        }
        else if (faction == "evilNPC")
        {
            this.scriptPNJ.evilNPCFaction = true;
        }
        else if (faction == "monster")
        {
            this.scriptPNJ.monsterFaction = true;
        }
        else if (faction == "passiveMonster")
        {
            this.scriptPNJ.passiveMonsterFaction = true;
        }
    }

    public virtual void ChangeName(string newName)
    {
        // ChangeNamePosition is called only when the name actually differs, and it runs before the
        // new name is assigned.
        if (this.scriptPNJDial.nameOf != newName)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // The tag is checked on the root transform, so a collider on any child of the player
        // counts as the player entering.
        if (col.transform.root.tag == "Player")
        {
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// The class codes tested are 0 with disableIfMage, 1 with disableIfArcher and 2 with
    /// disableIfKnight. A disabled MonoBehaviour no longer receives Update, so Dialogue stops
    /// running; codes without a match leave the component as it was.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage)
        {
            this.enabled = false;
        }
        else if (classeJoueur == 1 && this.disableIfArcher)
        {
            this.enabled = false;
        }
        else if (classeJoueur == 2 && this.disableIfKnight)
        {
            this.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
