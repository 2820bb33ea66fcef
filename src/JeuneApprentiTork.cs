/*
 * Runs one NPC's branching conversation as numbered blocks, on top of the PNJDialogue component
 * attached to the same object. While PNJDialogue reports its window as displayed, Update calls
 * Dialogue every frame. Dialogue takes the branch for PNJDialogue.blocDisplayed, fills the text
 * and choice arrays for that block and hands them to PNJDialogue.Text and Choice. In a frame where
 * Return or keypad Enter goes down, the index from ValidateChoice decides the next step: Jump
 * moves to another block with the window still open, and End closes the window and stores the
 * block that the next conversation opens on. Start or OnTriggerEnter fetch the player's Switches,
 * Inventory and StatsPlayer, and the Switches store both gates choices and records quest progress.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Array = System.Array;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/JeuneApprentiTork")]
public class JeuneApprentiTork : MonoBehaviour
{
    /// <summary>
    /// The player's switch and quest store. Start sets it only when the dialogue displays right
    /// away; otherwise OnTriggerEnter sets it. It must be set before block 0 is drawn, because that
    /// block calls HasSwitch on it.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// The dialogue component on this object. Its blocDisplayed value picks the branch in Dialogue,
    /// and its displayed flag decides whether Update calls Dialogue at all.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// French lines for the block being drawn. Dialogue refills it each frame and swaps in a new
    /// empty array after handing it over, so pushes never carry over from one frame to the next.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// English counterpart of textLine, handed to PNJDialogue whenever language is not 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Index returned by PNJDialogue.ValidateChoice on the last confirm, where 0 is the first entry
    /// pushed into the choice array. The routing in every block compares against it right after it
    /// is read.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots ClearArrays gives the two choice arrays. With the default of 4, the fallback
    /// branches can write to indices 0 and 1 straight after ClearArrays.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// French choices for the current block. Their order of pushes fixes which index ValidateChoice
    /// returns for each answer.
    /// </summary>
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Cached value of the Language player preference. 1 selects the French arrays; any other
    /// value, including the default 0, selects the English arrays.
    /// </summary>
    private int language;
    private string playerName;
    public bool disableIfMage;
    /// <summary>
    /// Read only by VerifyClass. Together with disableIfMage and disableIfKnight, it decides
    /// whether this component turns itself off for a given player class.
    /// </summary>
    public bool disableIfArcher;
    public bool disableIfKnight;
    /// <summary>
    /// The last class number passed to VerifyClass, stored whether or not that call disabled the
    /// component.
    /// </summary>
    private int playerClass;
    /// <summary>
    /// Finds the sibling dialogue and NPC components first, because Update and every Dialogue
    /// branch depend on scriptPNJDial.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        // A dialogue that does not open immediately skips the player lookup. In that case the
        // player references stay unset until the player enters this object's trigger.
        if (!scriptPNJDial.displayRightAway)
            return;
        GameObject player = GameObject.FindWithTag("Player");
        // Reads playerName through UnityScript's dynamic property access on the StatsPlayer
        // component and coerces the result to a string.
        playerName = (System.String)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(System.String));
        this.Switches = (Switches)player.GetComponent("Switches");
        Inventaire = (Inventory)player.GetComponent("Inventory");
        scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
        // The preference is read with a default of 0, so a player who never set it gets the
        // English arrays.
        language = PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// Dialogue both draws the current block and polls the confirm keys, so it has to run every
    /// frame the window is open. While displayed is false, nothing here runs and blocDisplayed
    /// keeps whatever value Jump or End last gave it.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed)
            Dialogue();
    }

    /// <summary>
    /// Exactly one branch of the else-if chain runs per call. Every block follows the same pattern:
    /// push two lines and its choices, hand the pair for the current language to PNJDialogue, then
    /// replace that pair with new empty arrays. On confirm it reads the chosen index, calls
    /// ClearArrays and routes with Jump or End. After a Jump, the new block appears on the next
    /// frame's call, because this call has already taken its branch.
    /// </summary>
    public virtual void Dialogue()
    {
        // Block 0 is the opening block, and also the block that End(0) stores for the next
        // conversation.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("Ohlala.... Ohlalaaaa....");
            textLine.Push("* Il soupire bruyamment *");
            // The question about what is wrong sits in slot 0 for a player holding adepteTork and
            // in slot 2 for everyone else. The other slot gets a blank " ". This keeps the refusal
            // at index 1 in both cases.
            if (this.Switches.HasSwitch("adepteTork"))
                choices.Push("Quelque chose ne va pas ?");
            else
                choices.Push(" ");
            choices.Push("Nope nope nope ! Pas d'autre quête merci !");
            if (!this.Switches.HasSwitch("adepteTork"))
                choices.Push("Quelque chose ne va pas ?");
            else
                choices.Push(" ");
            textLineEn.Push("");
            textLineEn.Push("");
            // Replacing the shown pair with fresh arrays right after handing it over is what stops
            // the next frame's Push calls from appending to this frame's lines.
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

            // GetKeyDown is true only in the frame the key goes down, so one press confirms one
            // choice even though this code runs every frame.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The index comes from PNJDialogue's current selection, counted in the order the
                // choices were pushed above.
                choixFait = scriptPNJDial.ValidateChoice();
                // Clearing before routing means the next block, or End's own clear, starts from
                // empty text arrays and blank choice slots.
                ClearArrays();
                // With adepteTork, index 0 is the real question and leads to block 1, while index
                // 2 is the blank slot and leaves block 0 in place. Without the switch the roles
                // swap: index 2 leads to block 29 and index 0 stays put. Index 1 closes the window
                // and keeps block 0 for next time.
                if (choixFait == 0 && this.Switches.HasSwitch("adepteTork"))
                    Jump(1);
                else if (choixFait == 0 && !this.Switches.HasSwitch("adepteTork"))
                    Jump(0);
                // End(0) closes the conversation but keeps the opening block, so talking again
                // shows the same greeting.
                if (choixFait == 1)
                    End(0);
                if (choixFait == 2 && !this.Switches.HasSwitch("adepteTork"))
                    Jump(29);
                else if (choixFait == 2 && this.Switches.HasSwitch("adepteTork"))
                    Jump(0);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            textLine.Push("Non ça ne va pas. Ça ne va même pas du tout !");
            textLine.Push("On m'a chargé d'aller vérifier un truc, dans la crypte...");
            choices.Push("Et ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 1 has a single answer, so only index 0 moves on, here to block 2.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(2);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            textLine.Push("Et ?! Mais bon sang !");
            textLine.Push("Tu n'as pas lu \"Song of the Myrne \" ?! ");
            choices.Push("Je ne suis pas trop lecture");
            choices.Push("Il me semble l'avoir lu... moui... Le héros meurt à la fin, non ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 (not much of a reader) detours through blocks 24 and 25 before rejoining
                // at block 4. Index 1 goes through block 3, which also leads on to 4.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(24);
                if (choixFait == 1)
                    Jump(3);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            textLine.Push("Hey ! Shhhhhht !");
            textLine.Push("Je l'ai pas fini ! T'as intéret d'avoir confondu avec un autre livre !");
            choices.Push("Ouais, peut-être, il se passe quoi dans la crypte alors ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // The single answer routes to block 4, where the two branches from block 2 meet.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(4);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            textLine.Push("La même chose que dans tous les livres...");
            textLine.Push("Pièges, revenants armés... La routine quoi...");
            choices.Push("Je parlais de la vraie crypte...");
            choices.Push("Qu'est-ce qu'il faut aller vérifier donc ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Both answers end up at block 7: index 0 through block 5 and index 1 through
                // block 6. Only the wording on the way differs.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(5);
                if (choixFait == 1)
                    Jump(6);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            textLine.Push("Ohhh ! La vraie crypte !");
            textLine.Push("Je dois aller vérifier un testament.");
            choices.Push("Je peux sans doute m'en charger");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 5 and block 6 both jump to 7, so the quest offer is the same whichever
                // question led here.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(7);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            textLine.Push("Oh, c'est tout bête.");
            textLine.Push("On m'a chargé d'aller vérifier un testament.");
            choices.Push("C'est dans mes cordes");
            textLineEn.Push("");
            textLineEn.Push("");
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
                if (choixFait == 0)
                    Jump(7);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            textLine.Push("Super !");
            textLine.Push("J'ai trop peur de descendre dans les sous-terrains depuis que j'ai commencé ce bouquin.");
            choices.Push("Relax ! C'est juste un livre !");
            choices.Push("Je comprend... J'ai vu pas mal de trucs en voyageant...");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 goes to block 8 and index 1 to block 17. Both of those lead to block 9,
                // so this choice changes only the next exchange.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(8);
                if (choixFait == 1)
                    Jump(17);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            textLine.Push("*Sarcastique* Oh oui, oui bien-sûr. Les morts ne reviennent jamais à la vie pas vrai ?");
            textLine.Push("Aucun mage cinglé ne ferait ça, hein ?!");
            choices.Push("Ça va, ça va. Je vais y descendre et puis on verra bien");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 8's only answer rejoins the main line at block 9.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(9);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            textLine.Push("D'accord.");
            textLine.Push("Mais fais attention hein !");
            choices.Push("Je dois faire quoi exactement ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 9 leads straight into the explanation at block 10.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(10);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            textLine.Push("Tu dois jeter un oeil au testament de Maitre Loge.");
            textLine.Push("Il a légué un coffret au Temple avant sa mort.");
            choices.Push("Un coffret ?");
            choices.Push("Continue");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 asks about the box and adds block 11 before block 12. Index 1 skips
                // straight to 12.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(11);
                if (choixFait == 1)
                    Jump(12);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 11)
        {
            textLine.Push("Un petit coffret scellé oui.");
            textLine.Push("Il est avec maitre Loge, dans la crypte.");
            choices.Push("D'accord");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 11 always moves on to block 12.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(12);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 12)
        {
            textLine.Push("Son testament stipule la date à laquelle on pourra l'ouvrir.");
            textLine.Push("Mais on a oublié quand c'était... Quelqu'un doit aller voir.");
            choices.Push("Et si le jour est arrivé de l'ouvrir ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 12's single answer leads to block 13, where the key is handed over.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(13);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 13)
        {
            textLine.Push("Ah oui, c'est juste ! * Il sort une petite clé de sa robe *");
            textLine.Push("A ce moment là, tu l'ouvres et tu ramènes son contenu à Maitre Surtur pour qu'il l'ajoute à la trésorerie.");
            choices.Push("D'accord !");
            choices.Push("Tu n'a pas peur que je vole le contenu du coffre sans rien dire ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Only index 0 adds the cleCoffretLoge switch before block 15. Index 1 reaches
                // block 15 through block 14, and block 14 does not add the switch, so that path
                // leaves cleCoffretLoge unset.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    this.Switches.AddSwitch("cleCoffretLoge");
                    Jump(15);
                }
                if (choixFait == 1)
                    Jump(14);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 14)
        {
            textLine.Push("Boarf ! T'as l'air de quelqu'un d'honnête.");
            textLine.Push("Et puis c'est pour la Gloire de Tork.");
            choices.Push("C'est vrai. Gloire à Tork !");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 14 routes to 15 with no switch change.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(15);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 15)
        {
            textLine.Push("Bon aller, on a assez trainé, va vite jeter un oeil à ce testament.");
            textLine.Push("Je doute que l'heure soit venue d'ouvrir le coffre de toute façon. Mais je me demande ce qu'il y a dedans...");
            choices.Push("Moi aussi");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // The quest is added and the lever object is looked up by its scene name and
                // activated before the window closes. End(16) stores block 16, so the next
                // conversation opens on the follow-up question instead of the greeting.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    this.Switches.AddQuest("maitreLoge");
                    ((Levier)GameObject.Find("Levier_OuvreGrilleVersCrypte").GetComponent(typeof(Levier))).Activate();
                    End(16);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 16)
        {
            textLine.Push("Hey !");
            textLine.Push("Alors ce testament ?");
            choices.Push("Je le cherche toujours");
            choices.Push("C'est bon, je l'ai trouvé !");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 closes and stores block 16 again, so the NPC keeps asking until the
                // player reports back. Index 1 moves to the report at block 18.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(16);
                if (choixFait == 1)
                    Jump(18);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 17)
        {
            textLine.Push("Stop ! STOOOOOOOOOOOOP !");
            textLine.Push("Je ne veux rien savoir !! Shhhht ! J'ai assez peur comme ça !");
            choices.Push("Je vais descendre dans cette crypte, on verra bien ce qui s'y cache");
            textLineEn.Push("");
            textLineEn.Push("");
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
                if (choixFait == 0)
                    Jump(9);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 18)
        {
            textLine.Push("Super !");
            textLine.Push("Est-ce qu'il y avait des monstres ?");
            choices.Push("Oui, d'horribles créatures, partout");
            choices.Push("Le vrai monstre c'est l'architecte de cette crypte !");
            choices.Push("Rien de bien méchant");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // The three answers map to blocks 20, 21 and 19, in that order. Blocks 19 and 20
                // go straight to 23, while 21 passes through 22 first.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(20);
                if (choixFait == 1)
                    Jump(21);
                if (choixFait == 2)
                    Jump(19);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 19)
        {
            textLine.Push("Ah, j'oserai peut-être descendre moi-même la prochaine fois alors.");
            textLine.Push("Et le testament, qu'est-ce qu'il disait ?");
            choices.Push("Il n'est pas encore temps d'ouvrir le coffre");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 19 leads to block 23, the same place block 20 leads.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(23);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 20)
        {
            textLine.Push("Ahhhhh ! J'en étais sûr ! Je ne descendrai jamais là-dedans !");
            textLine.Push("Mais le testament alors ? Qu'est-ce qu'il disait ?");
            choices.Push("Il n'est pas encore temps d'ouvrir le coffre");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 20 routes to 23 exactly like block 19.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(23);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 21)
        {
            textLine.Push("Oh ! *Il se frappe le front* Quel distrait je fais !");
            textLine.Push("J'ai oublié de désactiver le système de sécurité !");
            choices.Push("...Je....");
            choices.Push("Tu sais quel autre cadavre j'aimerais aller fouiller ? Le tien !");
            choices.Push("Rappelle moi de ne plus jamais te parler, d'accord ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // All three answers route to block 22, so the choice here only changes the
                // player's line.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(22);
                if (choixFait == 1)
                    Jump(22);
                if (choixFait == 2)
                    Jump(22);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 22)
        {
            textLine.Push("*Il rit nerveusement* Heu... Héhé... L'erreur est myrmidienne hein... hé hé....");
            textLine.Push("Mais le testament alors ? Qu'est-ce que ça a donné ?");
            choices.Push("Il n'est pas encore temps d'ouvrir le coffre");
            choices.Push("[Ne rien dire et partir]");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 continues to block 23. Index 1 ends the maitreLoge quest through the
                // Switches coroutine and closes with block 26 stored, so the next conversation
                // reopens the question about the testament.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(23);
                if (choixFait == 1)
                {
                    // EndOfQuest is started as a coroutine before End runs. Its first step runs
                    // immediately, and any later steps continue after the window has started
                    // closing.
                    StartCoroutine_Auto(this.Switches.EndOfQuest("maitreLoge"));
                    End(26);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 23)
        {
            textLine.Push("Ohhhh... D'accord...");
            textLine.Push("Je me demande bien ce qu'il y a dedans n'empêche...");
            choices.Push("Heu... moi aussi... moi aussi...");
            choices.Push("On ne le saura pas avant pas mal d'années");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Both answers end the maitreLoge quest and store block 28, so every later
                // conversation opens on that closing exchange.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    StartCoroutine_Auto(this.Switches.EndOfQuest("maitreLoge"));
                    End(28);
                }
                if (choixFait == 1)
                {
                    StartCoroutine_Auto(this.Switches.EndOfQuest("maitreLoge"));
                    End(28);
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 24)
        {
            textLine.Push("Pfff... C'est un livre dans lequel il se passe plein de trucs héroiques.");
            textLine.Push("Au début les parents du héros se font tuer par un mage complètement dingue, c'est trop marrant !");
            choices.Push("Bizarrement ça ne m'amuse que très moyennement");
            choices.Push("Et que se passe-t-il dans la crypte alors ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 detours through block 25. Index 1 goes back to block 4. Both paths
                // rejoin the main line at block 4.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(25);
                if (choixFait == 1)
                    Jump(4);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 25)
        {
            textLine.Push("Bah, fais pas cette tête là, c'est juste un bouquin.");
            textLine.Push("Mais il fait super peur par moments !");
            choices.Push("Bon, et cette crypte alors ? Il y a quoi dedans ?");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Block 25's single answer returns to block 4.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(4);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 26)
        {
            textLine.Push("T'as changé d'avis, tu vas me dire quoi pour le testament ?");
            textLine.Push("Allez, parle-moi quoi !");
            choices.Push("[Ne rien dire et partir]");
            choices.Push("Il n'est pas encore temps d'ouvrir le coffret");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Index 0 closes again with block 26 stored. Index 1 moves to block 27. Neither
                // block calls EndOfQuest, because the only route into 26 is block 22's index 1,
                // which already ended the quest.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(26);
                if (choixFait == 1)
                    Jump(27);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 27)
        {
            textLine.Push("D'accord.");
            textLine.Push("Je me demande ce qu'il y a dedans...");
            choices.Push("Heu... oui... oui... moi aussi");
            choices.Push("On ne le saura pas avant pas mal d'années");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Both answers store block 28, matching where block 23 ends the conversation.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(28);
                if (choixFait == 1)
                    End(28);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 28)
        {
            textLine.Push("Au fait, ne dis rien pour la crypte, ok ?");
            textLine.Push("J'ai pas envie qu'on me prenne pour un trouillard !");
            choices.Push("Ouais, ouais, pas de problème");
            choices.Push("[Ne rien dire]");
            textLineEn.Push("");
            textLineEn.Push("");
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
                // Both answers store 28 again, so from here on this block is what the NPC opens
                // with.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(28);
                if (choixFait == 1)
                    End(28);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 29)
        {
            textLine.Push("Ne le prend pas mal mais je préfère ne pas en parler... ");
            textLine.Push("Pas avec quelqu'un d'extérieur au temple en tout cas. ");
            choices.Push(" Bon, d'accord...");
            choices.Push(" ");
            // Unlike the other blocks, this one also fills choicesEn, with two blank entries, so
            // the English choice list has two slots.
            textLineEn.Push(" ");
            textLineEn.Push(" ");
            choicesEn.Push(" ");
            choicesEn.Push(" ");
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
                // Index 0 closes and stores block 0. Index 1 is the blank second slot and jumps to
                // the fallback block 2000.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(0);
                if (choixFait == 1)
                    Jump(2000);
            }
        }
        else if (scriptPNJDial.blocDisplayed == 30)
        {
            // Block 30 hands over only empty lines. On confirm it clears the arrays and leaves
            // blocDisplayed unchanged.
            textLine.Push("");
            textLine.Push("");
            textLineEn.Push("");
            textLineEn.Push("");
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
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
            // ClearArrays runs first, so choices and choicesEn have numberOfChoicesMax fixed
            // slots. With the default of 4, the writes to indices 0 and 1 land inside them.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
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

            // This branch runs again every frame the block stays open, and it starts at
            // ClearArrays each time, so the fallback text is rebuilt on each of those frames.
            textLine = new UnityScript.Lang.Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Either answer closes the window with block 0 stored, so the next conversation
                // restarts from the greeting.
                if (choixFait == 0)
                    End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }

            // This line is outside the key check, so the warning is logged on every frame this
            // block is shown, not only on confirm.
            Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
        }
        else
        {
            // Any block number without its own branch, for example 31, shows the same fallback
            // text as block 2000.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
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
                // As in block 2000, both answers close the window and reset the stored block to 0.
                if (choixFait == 0)
                    End(0);
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }

            // The warning includes the missing block number. Like the one above, it repeats every
            // frame this branch is drawn.
            Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
        }
    }

    /// <summary>
    /// Rebuilds all four arrays. The two choice arrays become fixed-length string arrays of
    /// numberOfChoicesMax slots, converted to UnityScript arrays on assignment, and the two text
    /// arrays become new empty UnityScript arrays.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = new System.String[numberOfChoicesMax];
        choicesEn = new System.String[numberOfChoicesMax];
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        // Puts "" into every slot of choices, so unused French slots hold empty strings rather
        // than null. choicesEn is not filled here.
        for (System.Int32 i = 0; i < (System.Double)choices.length; i++)
        {
            choices[i] = "";
        }

        for (System.Int32 i = 0; i < (System.Double)textLine.length; i++)
        {
            textLine[i] = "";
        }
    }

    /// <summary>
    /// Only changes the block number. The window stays open, and the new block's text and choices
    /// are drawn by the next frame's Dialogue call.
    /// </summary>
    public virtual void Jump(System.Int32 nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the window, stores nextHop as the block the next conversation starts at, resets the
    /// arrays and then saves. Save is called last, after blocDisplayed already holds its new value.
    /// </summary>
    public virtual void End(System.Int32 nextHop)
    {
        // Display(false) runs as a coroutine. Its first step executes during this call, and the
        // rest of End continues once that step yields.
        StartCoroutine_Auto(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Marks the NPC as hostile, then adds the object tagged Player to its enemies through a PNJ
    /// coroutine.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
        StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// All five faction flags are cleared first, so at most one is true afterwards, and an
    /// unrecognised string leaves none set. The evilNPC and monster values also disable the
    /// PNJDialogue component.
    /// </summary>
    public virtual void ChangeFaction(System.String faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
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
            scriptPNJDial.enabled = false;
        }
        else if (faction == "monster")
        {
            scriptPNJ.monsterFaction = true;
            scriptPNJDial.enabled = false;
        }
        else if (faction == "passiveMonster")
        {
            scriptPNJ.passiveMonsterFaction = true;
        }
        return;
    }

    /// <summary>
    /// Both names are written to PNJ. PNJDialogue's name handling is refreshed only when its
    /// current nameOf matches neither new name; for example, renaming to a name it already shows
    /// skips the refresh.
    /// </summary>
    public virtual void ChangeName(System.String newName, System.String newNameEn)
    {
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
        return;
    }

    /// <summary>
    /// Re-reads the preference on a click, so a language change made since the last read applies
    /// when the player clicks this NPC.
    /// </summary>
    public virtual void OnMouseDown()
    {
        language = PlayerPrefs.GetInt("Language", 0);
        return;
    }

    /// <summary>
    /// Checks the root object's tag, so a child collider of the player also counts. Each entry
    /// refreshes the player references and the language; when the dialogue does not display right
    /// away, this is the only place in this class that sets them.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            playerName = (System.String)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(System.String));
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language", 0);
        }
        return;
    }

    /// <summary>
    /// Class numbers 0, 1 and 2 turn this component off when disableIfMage, disableIfArcher or
    /// disableIfKnight is set, respectively. A disabled component receives no Update calls, so
    /// Dialogue stops being driven from here. Any other class number leaves the component enabled.
    /// </summary>
    public virtual void VerifyClass(System.Int32 classeJoueur)
    {
        if (classeJoueur == 0 && disableIfMage)
            enabled = false;
        else if (classeJoueur == 1 && disableIfArcher)
            enabled = false;
        else if (classeJoueur == 2 && disableIfKnight)
            enabled = false;
        playerClass = classeJoueur;
        return;
    }
}
