/*
 * Runs one character's branching conversation in a potion shop, one frame at a time, while the
 * sibling PNJDialogue component reports it as displayed. PNJDialogue holds the current block
 * number. Dialogue reads that number, fills the line and choice arrays, and passes them to
 * PNJDialogue.Text and Choice. When Return or keypad Enter is pressed, it asks ValidateChoice for
 * the picked index and then moves on with Jump or closes with End. The player's Switches,
 * Inventory and StatsPlayer components and the language setting are fetched in Start, but only
 * when the dialogue opens right away; otherwise they are fetched when the player's root object
 * enters this trigger, so Switches is null until one of those runs. Helper methods also change the
 * character's faction, name and hostility, and switch this component off for chosen player
 * classes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/AlLeChimiste")]
public class AlLeChimiste : MonoBehaviour
{
    /// <summary>
    /// Player flag store. Blocks 4 and 5 read it to decide whether a choice is offered, and blocks
    /// 6 and 11 add flags to it.
    /// </summary>
    private Switches Switches;

    /// <summary>
    /// Sibling component that draws text and choices and owns blocDisplayed, the block number that
    /// Dialogue branches on.
    /// </summary>
    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block, shown only when language is 1, and replaced with a new
    /// array after each hand-over.
    /// </summary>
    private Array textLine;

    /// <summary>
    /// Lines shown for any language value other than 1, including the default 0.
    /// </summary>
    private Array textLineEn;

    /// <summary>
    /// Index returned by ValidateChoice on confirmation; 0 is the first choice pushed in the
    /// current block.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Slot count ClearArrays gives both choice arrays. The error blocks write choice indexes 0 and
    /// 1 directly, so those blocks need it to be at least 2.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// Read from the PlayerPrefs key Language with a default of 0; only the value 1 selects the
    /// French arrays.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// VerifyClass maps these three flags to class values 0, 1 and 2, in that order.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Last class passed to VerifyClass, stored even when that call disables the component.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Starts with empty arrays so the first Push calls in Dialogue have an array to append to;
    /// four choice slots by default.
    /// </summary>
    public AlLeChimiste()
    {
        this.textLine = new Array();
        this.textLineEn = new Array();
        this.numberOfChoicesMax = 4;
        this.choices = new Array();
        this.choicesEn = new Array();
    }

    /// <summary>
    /// Gets the sibling dialogue and character components. The player references are fetched here
    /// only when displayRightAway is set; otherwise they stay null until OnTriggerEnter fills them.
    /// </summary>
    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
        if (this.scriptPNJDial.displayRightAway)
        {
            // All four player references come from the object tagged Player, looked up again for
            // each component.
            this.playerName = ((StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer")).playerName;
            this.Switches = (Switches)GameObject.FindWithTag("Player").GetComponent("Switches");
            this.Inventaire = (Inventory)GameObject.FindWithTag("Player").GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer");
            // Language is read once here and again on each trigger entry, so a change to the
            // preference shows up only after one of those.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// While the dialogue is shown, the current block is redrawn and polled for Enter every frame.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed) this.Dialogue();
    }

    /// <summary>
    /// Each numbered branch pushes two lines and one to three choices, then hands the set for the
    /// active language to PNJDialogue. On the frame Enter is pressed, it reads the chosen index,
    /// clears the arrays, and routes with Jump or End. An index with no matching test leaves
    /// blocDisplayed unchanged, so the same block is drawn again next frame. A number with no
    /// branch falls to the final else, which shows an error block.
    /// </summary>
    public virtual void Dialogue()
    {
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            // Block 0 is the first greeting; its single choice leads to block 1.
            this.textLine.Push("Bienvenue !");
            this.textLine.Push("Bienvenue dans le meilleur magasin de potions de toute la région !");
            this.choices.Push("...");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
            if (this.language == 1)
            {
                // The shown language's arrays are replaced right after the hand-over, so the next
                // frame's Push calls start from empty instead of adding to the lines already
                // shown.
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
            // GetKeyDown is true only on the frame the key goes down, so holding Enter confirms
            // once rather than every frame.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                // Arrays are cleared before routing, so the block reached next starts from fresh
                // arrays.
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.Jump(1);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 1)
        {
            // Block 1 continues to block 2 on its only choice.
            this.textLine.Push("...Hem... oui bon, techniquement je n'ai plus le droit de dire ça.");
            this.textLine.Push("Le Commité des Artisans va encore nous demander des preuves sinon...");
            this.choices.Push("Heu...");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
            // Block 2 offers two choices, and both lead to block 3, the restarted greeting.
            this.textLine.Push("Bon !");
            this.textLine.Push("Laissez-moi recommencer...");
            this.choices.Push("Je...");
            this.choices.Push("Mais att... !");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(3);
                }
                if (this.choixFait == 1)
                {
                    this.Jump(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 3)
        {
            // Block 3 is also where End(3) sets blocDisplayed when the talk is closed from blocks
            // 4, 5 or 12.
            this.textLine.Push("Bienvenue !");
            this.textLine.Push("Bienvenue dans cet agréable magasin de potions !");
            this.choices.Push("Oui bonjour je...");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(4);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 4)
        {
            // Block 4 is the main menu: choice 0 goes to block 5, choice 1 closes the talk with
            // End(3), and choice 2 is conditional.
            this.textLine.Push("Alors...");
            this.textLine.Push("Qu'est-ce que je peux faire pour vous aider ?");
            this.choices.Push("M'écouter ?");
            this.choices.Push("Rien, je ne faisais que passer");
            // The third choice is the question about the person being sought only when
            // boutiquePotionsRenseignee is set and boutiquePotionsRenseignementPris is not.
            // Otherwise a single space fills the slot, so index 2 exists in both cases.
            if (this.Switches.HasSwitch("boutiquePotionsRenseignee") && !this.Switches.HasSwitch("boutiquePotionsRenseignementPris")) this.choices.Push("Je cherche un certain Hairy Polter. On m'a dit que je le trouverais ici."); else this.choices.Push(" ");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(5);
                }
                if (this.choixFait == 1)
                {
                    this.End(3);
                }
                // The flag test is repeated because index 2 can be picked in both cases. For
                // example, with neither flag set, index 2 is the blank slot: the first test fails,
                // the inner test matches, and Jump(4) redraws this same menu.
                if (this.choixFait == 2 && this.Switches.HasSwitch("boutiquePotionsRenseignee") && !this.Switches.HasSwitch("boutiquePotionsRenseignementPris"))
                {
                    this.Jump(6);
                }
                else
                {
                    if (this.choixFait == 2)
                    {
                        if (!this.Switches.HasSwitch("boutiquePotionsRenseignee") || this.Switches.HasSwitch("boutiquePotionsRenseignementPris"))
                        {
                            this.Jump(4);
                        }
                    }
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 5)
        {
            // Block 5 follows the same pattern as block 4, with the conditional choice at index 1:
            // index 0 closes the talk with End(3).
            this.textLine.Push("Mais je vous écoute.");
            this.textLine.Push("Qu'est-ce que je peux faire pour vous ?");
            this.choices.Push("Heu... Ben rien en fait...");
            if (this.Switches.HasSwitch("boutiquePotionsRenseignee") && !this.Switches.HasSwitch("boutiquePotionsRenseignementPris")) this.choices.Push("Je cherche un certain Hairy Polter. On m'a dit que je le trouverais ici."); else this.choices.Push(" ");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                // Picking the blank slot at index 1 when the gate is false jumps to block 5
                // itself, so nothing visible changes.
                if (this.choixFait == 1 && this.Switches.HasSwitch("boutiquePotionsRenseignee") && !this.Switches.HasSwitch("boutiquePotionsRenseignementPris"))
                {
                    this.Jump(6);
                }
                else
                {
                    if (this.choixFait == 1)
                    {
                        if (!this.Switches.HasSwitch("boutiquePotionsRenseignee") || this.Switches.HasSwitch("boutiquePotionsRenseignementPris"))
                        {
                            this.Jump(5);
                        }
                    }
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 6)
        {
            // Block 6 answers the question. Both of its choices add
            // boutiquePotionsRenseignementPris, which makes the gate in blocks 4 and 5 false on
            // later visits.
            this.textLine.Push("Ah ! Monsieur Polter !");
            this.textLine.Push("Il est parti il y a quelques temps avec un mage bizarre.");
            this.choices.Push("Bizarre, genre aveugle ?");
            this.choices.Push("Vous savez où il sont partis ?");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    // The flag is added before the jump, so it is set whichever follow-up block
                    // the player picks.
                    this.Switches.AddSwitch("boutiquePotionsRenseignementPris");
                    this.Jump(7);
                }
                if (this.choixFait == 1)
                {
                    this.Switches.AddSwitch("boutiquePotionsRenseignementPris");
                    this.Jump(8);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 7)
        {
            // Block 7 only leads on to block 8, so both choices in block 6 end up in block 8.
            this.textLine.Push("Oui voilà, c'est ça.");
            this.textLine.Push("Un mage habillé tout en noir qui sentait le brûlé.");
            this.choices.Push("Et vous savez où ils sont partis ?");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(8);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 8)
        {
            // Blocks 8 and 9 form a straight chain: block 8 leads to block 9, and block 9 leads to
            // block 10.
            this.textLine.Push("Non, ils ont parlé un moment avant de partir, je n'entendais pas ce qu'ils disaient.");
            this.textLine.Push("Mais monsieur Polter avait l'air inquiet !");
            this.choices.Push("Et bien merci pour ces informations");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(9);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 9)
        {
            this.textLine.Push("Attendez !");
            this.textLine.Push("Ils se sont peut-être rendus au domicile de monsieur Polter. Ca ne coûte rien d'aller y frapper.");
            this.choices.Push("Où est-ce qu'il habite ?");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(10);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 10)
        {
            // Block 10: choice 0 goes through block 11, while choice 1 skips straight to block 12.
            this.textLine.Push("Dans les hauts quartiers.");
            this.textLine.Push("Monsieur Polter habite *il baisse la voix* à côté du manoir hanté, dans une petite maison.");
            this.choices.Push("Le manoir hanté ?");
            this.choices.Push("D'accord. Encore merci pour votre aide !");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    this.Jump(11);
                }
                if (this.choixFait == 1)
                {
                    this.Jump(12);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 11)
        {
            // Block 11 is the only place that adds manoirHanteConnu, so taking choice 1 in block
            // 10 never sets that flag.
            this.textLine.Push("Tout le monde l'appelle comme ça ici.");
            this.textLine.Push("On y entend souvent des bruits bizarres la nuit, et il fout les jetons ! Vous ne pouvez pas le manquer.");
            this.choices.Push("D\'accord, merci encore pour votre aide");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                    // The flag is added on this block's single choice, then the talk continues in
                    // block 12.
                    this.Switches.AddSwitch("manoirHanteConnu");
                    this.Jump(12);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 12)
        {
            // Block 12 closes the talk on either choice, both with End(3).
            this.textLine.Push("De rien !");
            this.textLine.Push("N\'hésitez pas à m'acheter des potions pour me remercier.");
            this.choices.Push("Heu...");
            this.choices.Push("D\'accord !");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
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
                if (this.choixFait == 1)
                {
                    this.End(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 is an error block. It clears the arrays, then writes fixed lines and
            // choices by index in both languages instead of pushing them, so the message appears
            // whatever the language value.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
            this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
            // Only the French line array is replaced here, after the hand-over.
            this.textLine = new Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Both choices end the talk with End(0), which sets blocDisplayed back to 0.
                // Choice 1 also prints a hint to the console first.
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else
                {
                    if (this.choixFait == 1)
                    {
                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
                }
            }
            // Logged on every frame this block is shown, not only on Enter, prefixed with the
            // GameObject's name.
            Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
        }
        else
        {
            // Reached for any block number without a branch, such as 13 or a negative value, and
            // built the same way as block 2000.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
            this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
                else
                {
                    if (this.choixFait == 1)
                    {
                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
                }
            }
            // For example, on an object named Shop stuck at block 13, the warning is Shop, then
            // .js | Le bloc de texte, then 13, then n'existe pas. RuntimeServices.op_Addition
            // turns the int into text during the joins.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"));
        }
    }

    /// <summary>
    /// Gives both choice arrays numberOfChoicesMax slots and both line arrays zero length. After
    /// this, callers can either write choices by index or push lines.
    /// </summary>
    public virtual void ClearArrays()
    {
        // For example, with the default of 4, choices becomes four slots, which the loop below
        // sets to empty strings. The English choice slots are not touched by that loop and keep
        // the default string value.
        this.choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
        this.choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
        this.textLine = new Array();
        this.textLineEn = new Array();
        for (int i = 0; i < this.choices.length; i++)
        {
            this.choices[i] = "";
        }
        for (int i = 0; i < this.textLine.length; i++)
        {
            this.textLine[i] = "";
        }
    }

    /// <summary>
    /// Only changes the block number. The new block is drawn on the next Update, because the
    /// current frame's branch has already been chosen.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts PNJDialogue's Display(false) coroutine on this component, stores nextHop as the block
    /// number, clears the arrays, and then asks PNJDialogue to save.
    /// </summary>
    public virtual void End(int nextHop)
    {
        base.StartCoroutine(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    /// <summary>
    /// Marks the character as hostile to the player through its PNJ component.
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// Clears all five faction flags first, so at most one is true afterwards. A string that
    /// matches none of the five names leaves the character with no faction flag set.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC") this.scriptPNJ.npcFaction = true;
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

    /// <summary>
    /// Does nothing when the name is unchanged. Otherwise it calls ChangeNamePosition while the old
    /// name is still stored, then assigns the new name.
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
    /// Checks the collider's root object, so contact from any child of the player counts. Refreshes
    /// the same references Start gets, plus the language, on every entry.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            this.playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Turns this component off when the given class matches a set disable flag. With enabled
    /// false, Update and therefore Dialogue stop running.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        // For example, VerifyClass(1) with disableIfArcher set disables the component, while
        // VerifyClass(1) with only disableIfMage set leaves it on. A class value other than 0, 1
        // or 2 never disables it.
        if (classeJoueur == 0 && this.disableIfMage)
        {
            this.enabled = false;
        }
        else
        {
            if (classeJoueur == 1 && this.disableIfArcher)
            {
                this.enabled = false;
            }
            else
            {
                if (classeJoueur == 2 && this.disableIfKnight)
                {
                    this.enabled = false;
                }
            }
        }

        this.playerClass = classeJoueur;
    }
}
