/*
 * Runs one sailor NPC's branching conversation, in which the player can buy passage to Syl for 19
 * gold or, later, back to Tyluri for 25 gold. While the sibling PNJDialogue reports itself
 * displayed, Update calls Dialogue once per frame. Dialogue reads PNJDialogue.blocDisplayed to
 * pick a numbered block, rebuilds that block's lines and choices in French and English, and hands
 * one language to PNJDialogue. When Enter is pressed, the validated choice index decides the next
 * step. Jump moves to another block, while End closes the window, sets the block the next
 * conversation starts from, and saves. The player components the blocks rely on are set either in
 * Start or in OnTriggerEnter.
 */
#pragma warning disable 109

using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Dialogue component for one NPC, listed under the dialogue submenu of Unity's component menu. All
/// conversation state lives in PNJDialogue.blocDisplayed, and this class only fills text and routes
/// choices.
/// </summary>
[Serializable()]
[AddComponentMenu("Scripts/- Dialogues/MarinTyluri")]
public class MarinTyluri : MonoBehaviour
{
    /// <summary>
    /// Player's Switches component, fetched in Start or OnTriggerEnter together with the other
    /// player references.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// Sibling dialogue component that this class drives. Its displayed flag gates Update, and
    /// blocDisplayed is the current block number. Text, Choice, ValidateChoice, Display and Save
    /// are the calls made on it.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// Sibling NPC component, touched only by AttackPlayer and ChangeFaction.
    /// </summary>
    private PNJ scriptPNJ;
    /// <summary>
    /// Player stats. GetGold is called on it with a negative amount (-19 or -25) to charge a fare
    /// when the player boards.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// Player inventory, queried with HasGold and Possede both while a block is built and again
    /// when its choice is validated. It stays null until Start (with displayRightAway) or
    /// OnTriggerEnter has run, and blocks 2, 3, 6, 10, 12 and 13 dereference it.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// French lines pushed for the current block during this frame. After they are handed to
    /// PNJDialogue.Text the field is pointed at a fresh Array, so the next frame's pushes start
    /// from empty instead of appending to the handed-over instance.
    /// </summary>
    private Array textLine = new Array();
    /// <summary>
    /// English counterpart of textLine, filled in parallel and handed over instead when language is
    /// not 1.
    /// </summary>
    private Array textLineEn = new Array();
    /// <summary>
    /// Index returned by ValidateChoice. Indices count every pushed entry, including the " "
    /// placeholders, so index 3 in block 3 is always the fourth pushed choice.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Length of the choice arrays that ClearArrays creates. The error blocks write choices[0] and
    /// choices[1] into those arrays by index, so this must be at least 2. Block 3 and block 13 push
    /// up to four and three entries.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// French choice texts for the current block, in the order their indices are validated.
    /// </summary>
    private Array choices = new Array();
    /// <summary>
    /// English choice texts, pushed in the same order and with the same placeholder slots as
    /// choices, so one index means the same option in both languages.
    /// </summary>
    private Array choicesEn = new Array();
    /// <summary>
    /// Language read from PlayerPrefs key "Language". The value 1 selects the French arrays, and 0
    /// (the default when the key is absent) or any other value selects English.
    /// </summary>
    private int language;
    private String playerName;
    /// <summary>
    /// When set, VerifyClass disables this component if it receives class 0. The archer and knight
    /// flags below do the same for classes 1 and 2.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Unity calls this once before the first Update. It caches the two sibling dialogue and NPC
    /// components, which Update and every block need.
    /// </summary>
    public virtual void Start () 
    {
        scriptPNJDial = ((PNJDialogue)(GetComponent("PNJDialogue")));
        scriptPNJ = ((PNJ)(GetComponent("PNJ")));
        // Only a dialogue that opens immediately fetches the player here. Otherwise the player
        // references are filled when the player's collider enters this object's trigger, in
        // OnTriggerEnter.
        if (scriptPNJDial.displayRightAway)
        {
            GameObject player = GameObject.FindWithTag("Player");
            playerName = ((StatsPlayer)(player.GetComponent("StatsPlayer"))).playerName;
            Switches = ((Switches)(player.GetComponent("Switches")));
            Inventaire = ((Inventory)(player.GetComponent("Inventory")));
            scriptStatsPlayer = ((StatsPlayer)(player.GetComponent("StatsPlayer")));
            // GetInt returns 0 when the key is missing, which makes English the fallback language.
            language = System.Convert.ToInt32(PlayerPrefs.GetInt("Language", 0));
        }
    }

    /// <summary>
    /// Per-frame driver. Nothing happens while PNJDialogue.displayed is false, so text building and
    /// Enter handling only run while the window is open.
    /// </summary>
    public virtual void Update () 
    {
        if (scriptPNJDial.displayed)
        {
            Dialogue();
        }
    }

    /// <summary>
    /// Called every frame while the dialogue is shown. It chains if/else on blocDisplayed so
    /// exactly one block runs per frame. Each block pushes its lines and choices, hands the
    /// language's pair to PNJDialogue, and then, only in a frame where Enter is pressed, validates
    /// and routes. Routing with Jump changes blocDisplayed, so the new block is built on the
    /// following frame rather than in the same call. Any number without a block (block 2000
    /// included) falls through to the error text at the end.
    /// </summary>
    public virtual void Dialogue () 
    {
        // Block 0 is the first meeting: two lines and two choices. Choice 0 asks if he is a
        // sailor, and choice 1 leaves.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Both language arrays are refilled on every frame the block is displayed, because the
            // displayed arrays are replaced right after being handed over.
            textLine.Push("...");
            textLine.Push("Quoi?! Rest\' pas là bêtement à m\'reluquer com\' ça !");
            choices.Push("Vous êtes un marin?");
            choices.Push("Désolé, je vous laisse à vos occupations");
            textLineEn.Push("...");
            textLineEn.Push("What?!! Don\'t stare at me like that !");
            choicesEn.Push("Are you a sailor?");
            choicesEn.Push("Sorry, I leave you to your occupations");
            // Only the selected language's arrays are passed to PNJDialogue, and only those are
            // swapped for new instances afterwards.
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                // Assigning a new Array instead of clearing the old one leaves the instance just
                // passed to Text and Choice unchanged.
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
            // GetKeyDown is true only in the frame the key goes down. So although the block is
            // rebuilt every frame, a choice is validated once per press, from either Return or the
            // keypad Enter key.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ValidateChoice returns the highlighted choice. Convert.ToInt32 turns it into the
                // int index that the branches below compare against.
                choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                // The arrays are reset before routing, so whichever block runs next frame starts
                // from fresh, empty text arrays.
                ClearArrays();
                if (choixFait == 0)
                {
                    // Asking about being a sailor moves to block 1 on the next frame.
                    Jump(1);
                }
                if (choixFait == 1)
                {
                    // Leaving closes the window. The block is reset to 0, so the next conversation
                    // starts from the first greeting again.
                    End(0);
                }
            }
        }
        else
        {
            // Block 1 confirms he is a sailor and offers one choice, asking to be taken along.
            if (scriptPNJDial.blocDisplayed == 1)
            {
                textLine.Push("Non, j\'aime simplement m\'tenir à côté des bateaux avec ma jambe de bois...");
                textLine.Push("Bien-sûr que j\'suis marin !");
                choices.Push("Cool ! Vous pourriez m\'emmener ?");
                textLineEn.Push("Nope, I just like to stand right next to a boat, with ma wooden leg...");
                textLineEn.Push("Of course I\'m a sailor !");
                choicesEn.Push("Neat ! Could you take me somewhere ?");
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
                    choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                    ClearArrays();
                    // With a single choice only index 0 is routed. It leads to block 2, the fare
                    // offer.
                    if (choixFait == 0)
                    {
                        Jump(2);
                    }
                }
            }
            else
            {
                // Block 2 offers the trip to Syl for 19 gold. Choice 0 accepts and choice 1
                // declines.
                if (scriptPNJDial.blocDisplayed == 2)
                {
                    textLine.Push("Ca ouais mon gars ! J\'dois aller r\'charger m\'rafiot à Syl, pour l\'commerce.");
                    textLine.Push("Pour seulement 19 pièces d\'or, t\'peux m\'accompagner.");
                    // Without 19 gold the accept slot is pushed as a single space. The decline
                    // option therefore stays at index 1, and the validation below still maps
                    // indices correctly.
                    if (Inventaire.HasGold(19))
                    {
                        choices.Push("Super, j\'en suis !");
                    }
                    else
                    {
                        choices.Push(" ");
                    }
                    choices.Push("Une autre fois peut-être");
                    textLineEn.Push("Yep kiddo, I\'ve to refill my boat at Syl, to trade.");
                    textLineEn.Push("For only 19 coins, ye can come wit\' me.");
                    // HasGold is asked again for the English list. Both lists get the same slot
                    // layout as long as the gold does not change between the calls in one frame.
                    if (Inventaire.HasGold(19))
                    {
                        choicesEn.Push("Great ! I\'m in !");
                    }
                    else
                    {
                        choicesEn.Push(" ");
                    }
                    choicesEn.Push("Maybe another time");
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
                        choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                        ClearArrays();
                        // Gold is checked again at validation time, not taken from the built list.
                        // For example, with 25 gold, choosing 0 goes to block 3. With 10 gold,
                        // index 0 is the blank slot and Jump(2) simply keeps showing this block.
                        if (choixFait == 0 && Inventaire.HasGold(19))
                        {
                            Jump(3);
                        }
                        else
                        {
                            if (choixFait == 0 && !Inventaire.HasGold(19))
                            {
                                Jump(2);
                            }
                        }
                        if (choixFait == 1)
                        {
                            // Declining closes the window and sets block 10, the shorter repeat
                            // offer, as the start of the next conversation.
                            End(10);
                        }
                    }
                }
                else
                {
                    // Block 3 asks whether the player holds the Syl pass. Either of the items
                    // passSylVrai or passSylFaux counts as having it.
                    if (scriptPNJDial.blocDisplayed == 3)
                    {
                        textLine.Push("D\'accord. Just pour êt\' sûr, t\'as bien l\'pass d\'entrée d\'la ville ?");
                        textLine.Push("J\'ai pas envie d\'transporter un clandestin.");
                        // Choice slots are fixed at four: 0 asks what the pass is, 1 is the claim
                        // to have it at home, 2 admits having none, and 3 shows the pass. Slots 1
                        // and 2 are filled only without a pass item, and slot 3 only with one,
                        // each otherwise a " " placeholder.
                        choices.Push("...le ...pass ? Quel pass ?");
                        if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                        {
                            choices.Push("Bien-sûr que j\'ai mon pass, il est, heu... chez moi. Mais j\'en ai un !");
                        }
                        else
                        {
                            choices.Push(" ");
                        }
                        if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                        {
                            choices.Push("Je n\'ai pas de pass");
                        }
                        else
                        {
                            choices.Push(" ");
                        }
                        if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                        {
                            choices.Push("Bien-sûr que j\'ai mon pass ! Le voilà");
                        }
                        else
                        {
                            choices.Push(" ");
                        }
                        // The English list repeats the same four-slot layout under the same item
                        // conditions, so validated indices mean the same option in either
                        // language.
                        textLineEn.Push("Okey, just to be sure, ye got yer pass for Syl, right ?");
                        textLineEn.Push("I don\'t want t\'carry a clandestine ya see.");
                        choicesEn.Push("A pass ? What pass ?!");
                        if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                        {
                            choicesEn.Push("Of course I got my pass... It\'s... Er... home... I totally have one !");
                        }
                        else
                        {
                            choicesEn.Push(" ");
                        }
                        if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                        {
                            choicesEn.Push("I don\'t have a pass");
                        }
                        else
                        {
                            choicesEn.Push(" ");
                        }
                        if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                        {
                            choicesEn.Push("Of course I have my pass ! Here it is");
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
                        // Routing below re-reads the inventory instead of the list, and a
                        // placeholder index that gets selected leads back to block 3.
                        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                        {
                            choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                            ClearArrays();
                            // Asking what the pass is goes to block 5, the explanation.
                            if (choixFait == 0)
                            {
                                Jump(5);
                            }
                            // Claiming a pass left at home, while owning neither item, goes to
                            // block 6. With a pass item that slot was blank, so the else branch
                            // keeps the player in block 3.
                            if (choixFait == 1 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
                            {
                                Jump(6);
                            }
                            else
                            {
                                if (choixFait == 1)
                                {
                                    if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                    {
                                        Jump(3);
                                    }
                                }
                            }
                            // Admitting to having no pass goes to block 4. With a pass item the
                            // slot was blank and the else branch returns to block 3.
                            if (choixFait == 2 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
                            {
                                Jump(4);
                            }
                            else
                            {
                                if (choixFait == 2)
                                {
                                    if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                    {
                                        Jump(3);
                                    }
                                }
                            }
                            // Showing the pass boards the ship, but only when one of the two pass
                            // items is actually held. Otherwise the blank slot keeps the player in
                            // block 3.
                            if (choixFait == 3)
                            {
                                if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                {
                                    // The fare is charged by passing -19 to GetGold, before the
                                    // window closes and the Door component on this GameObject is
                                    // opened.
                                    scriptStatsPlayer.GetGold(-19);
                                    End(10);
                                    ((Door)(GetComponent(typeof(Door)))).Open();
                                    // End is called again after the door opens, leaving block 10
                                    // as the start of the next conversation.
                                    End(10);
                                    // Returning here stops this frame's Dialogue call right after
                                    // boarding, so no later branch runs on the same choice index.
                                    return;
                                }
                                else
                                {
                                    if (choixFait == 3 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
                                    {
                                        Jump(3);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Block 4 refuses passengers without a pass. Choice 0 leaves and choice 1
                        // asks about the pass.
                        if (scriptPNJDial.blocDisplayed == 4)
                        {
                            textLine.Push(".......");
                            textLine.Push("Sans l\'pass d\'entrée tu mont\' pas sur mon rafiot p\'tit.");
                            choices.Push("D\'accord. A plus tard !");
                            choices.Push("C\'est quoi ce pass ?");
                            textLineEn.Push("............");
                            textLineEn.Push("No pass, no ride.");
                            choicesEn.Push("Ok then. See ya !... I mean you !");
                            choicesEn.Push("Tell me more about that pass");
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
                                choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                ClearArrays();
                                if (choixFait == 0)
                                {
                                    // Leaving sets block 10 as the next conversation's start, the
                                    // same as declining the fare.
                                    End(10);
                                }
                                if (choixFait == 1)
                                {
                                    // Asking about the pass reuses block 5, the same explanation
                                    // that block 3 reaches.
                                    Jump(5);
                                }
                            }
                        }
                        else
                        {
                            // Block 5 explains that the pass grants entry to Syl, then lets the
                            // player leave or ask how to get one.
                            if (scriptPNJDial.blocDisplayed == 5)
                            {
                                textLine.Push("C\'t\'une authorisation pour entrer à Syl.");
                                textLine.Push("Z\'ont fait ça à cause des attaqu\' d\'bandits. Maintenant y peuvent plus attaquer d\'l\'intérieur.");
                                choices.Push("D\'accord, je vais essayer de m\'en procurer un");
                                choices.Push("Comment on peux en avoir un ?");
                                textLineEn.Push("T\'s a written permission to enter Syl.");
                                textLineEn.Push("They put this in place because of the bandits attacks. Now they can\'t start from the inside anymore.");
                                choicesEn.Push("Fine, I\'ll try to get one");
                                choicesEn.Push("How can I get one ?");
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
                                    choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                    ClearArrays();
                                    if (choixFait == 0)
                                    {
                                        End(10);
                                    }
                                    if (choixFait == 1)
                                    {
                                        // Asking how to get a pass skips the empty block 7 and
                                        // goes directly to block 8.
                                        Jump(8);
                                    }
                                }
                            }
                            else
                            {
                                // Block 6 follows the player's claim of a pass left at home. Its
                                // first choice, promising to fetch it, is filled only when the
                                // player holds the carteMarineHorn item, and is otherwise a blank
                                // slot.
                                if (scriptPNJDial.blocDisplayed == 6)
                                {
                                    textLine.Push("........");
                                    textLine.Push("Sans l\'pass d\'entrée tu mont\' pas sur mon rafiot p\'tit.");
                                    // Only this one item gates the slot, and the pass items are
                                    // not consulted in this block.
                                    if (Inventaire.Possede("carteMarineHorn"))
                                    {
                                        choices.Push("D\'accord, je vais le rechercher");
                                    }
                                    else
                                    {
                                        choices.Push(" ");
                                    }
                                    choices.Push("C\'est quoi ce pass ?");
                                    textLineEn.Push("........");
                                    textLineEn.Push("No pass, no ride !");
                                    if (Inventaire.Possede("carteMarineHorn"))
                                    {
                                        choicesEn.Push("Alright, I\'ll go get it");
                                    }
                                    else
                                    {
                                        choicesEn.Push(" ");
                                    }
                                    choicesEn.Push("Tell me more about that pass");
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
                                        choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                        ClearArrays();
                                        // With carteMarineHorn, choice 0 closes the dialogue and
                                        // sets block 10 as the next conversation's start. End is
                                        // called twice with the same argument.
                                        if (choixFait == 0 && Inventaire.Possede("carteMarineHorn"))
                                        {
                                            End(10);
                                            End(10);
                                        }
                                        else
                                        {
                                            // Without the item, index 0 is the blank slot and
                                            // Jump(6) keeps this block on screen.
                                            if (choixFait == 0 && !(Inventaire.Possede("carteMarineHorn")))
                                            {
                                                Jump(6);
                                            }
                                        }
                                        // Asking about the pass goes to block 5 here as well.
                                        if (choixFait == 1)
                                        {
                                            Jump(5);
                                        }
                                    }
                                }
                                else
                                {
                                    if (scriptPNJDial.blocDisplayed == 7)
                                    {
                                        textLine.Push("");
                                        textLine.Push("");
                                        textLineEn.Push("");
                                        textLineEn.Push("");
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
                                            choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                            ClearArrays();
                                        }
                                    }
                                    else
                                    {
                                        // Block 8 is the sailor's account of where he got his own
                                        // pass, reached from block 5. It has a single choice.
                                        if (scriptPNJDial.blocDisplayed == 8)
                                        {
                                            textLine.Push("J\'sais pas trop. J\'ai... Hem... trouvé l\'mien...");
                                            textLine.Push("Y flottait dans l\'eau... vec\' un corps...");
                                            choices.Push("D\'accord...");
                                            textLineEn.Push("I don\'t know, I... Er... found mine.");
                                            textLineEn.Push("It was floatin\' into water... wit\' some corpse...");
                                            choicesEn.Push("Alright...");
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
                                                choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                ClearArrays();
                                                if (choixFait == 0)
                                                {
                                                    // The only choice leads to block 11, his advice to
                                                    // go to Syl and negotiate.
                                                    Jump(11);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (scriptPNJDial.blocDisplayed == 9)
                                            {
                                                textLine.Push("");
                                                textLine.Push("");
                                                textLineEn.Push("");
                                                textLineEn.Push("");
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
                                                    choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                    ClearArrays();
                                                }
                                            }
                                            else
                                            {
                                                // Block 10 is the repeat offer shown on later
                                                // conversations, after a decline or after a previous
                                                // trip. It is the same 19-gold fare and the same
                                                // two-slot layout as block 2.
                                                if (scriptPNJDial.blocDisplayed == 10)
                                                {
                                                    textLine.Push("Salut hé ! J\'dois m\'rendre à Syl, t\'veux m\'accompagner ?");
                                                    textLine.Push("J\'te fais un prix, seulement 19 pièces.");
                                                    if (Inventaire.HasGold(19))
                                                    {
                                                        choices.Push("D\'accord !");
                                                    }
                                                    else
                                                    {
                                                        choices.Push(" ");
                                                    }
                                                    choices.Push("Non merci");
                                                    textLineEn.Push("Hey thar ! I need to go to Syl. Wanna come wit\' me ?");
                                                    textLineEn.Push("Only 19 coins.");
                                                    if (Inventaire.HasGold(19))
                                                    {
                                                        choicesEn.Push("Count me in !");
                                                    }
                                                    else
                                                    {
                                                        choicesEn.Push(" ");
                                                    }
                                                    choicesEn.Push("No, thanks");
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
                                                        choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                        ClearArrays();
                                                        // Accepting with 19 gold or more leads into the same
                                                        // pass check, block 3, that the first offer uses.
                                                        if (choixFait == 0 && Inventaire.HasGold(19))
                                                        {
                                                            Jump(3);
                                                        }
                                                        else
                                                        {
                                                            if (choixFait == 0 && !Inventaire.HasGold(19))
                                                            {
                                                                // Without enough gold, index 0 is the blank slot and
                                                                // Jump(10) leaves this block showing.
                                                                Jump(10);
                                                            }
                                                        }
                                                        if (choixFait == 1)
                                                        {
                                                            // Declining keeps block 10 as the start of the next
                                                            // conversation.
                                                            End(10);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Block 11 is the closing advice after block 8. Its
                                                    // single choice ends the conversation.
                                                    if (scriptPNJDial.blocDisplayed == 11)
                                                    {
                                                        textLine.Push("A mon avis faut s\'rendre jusqu\' Syl et négocier.");
                                                        textLine.Push("J\'suis sûr qu\'t\'en sortira. T\'m\'as l\'air futé.");
                                                        choices.Push("Merci");
                                                        textLineEn.Push("Ya should probably be off to Syl \'n negotiate.");
                                                        textLineEn.Push("I\'m sure ye gunna succeed, ya look smart enough.");
                                                        choicesEn.Push("Thanks");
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
                                                            choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                            ClearArrays();
                                                            if (choixFait == 0)
                                                            {
                                                                // Ending here sets block 10, so the next talk opens
                                                                // with the repeat fare offer.
                                                                End(10);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Block 12 is the offer for the trip back to Tyluri
                                                        // at 25 gold. It has the same accept-or-blank first
                                                        // slot as the Syl offers, with the gold threshold
                                                        // raised to 25.
                                                        if (scriptPNJDial.blocDisplayed == 12)
                                                        {
                                                            textLine.Push("S\'lut m\'gars !");
                                                            textLine.Push("J\'dois r\'partir pour Tyluri ? T\'peux venir pour 25 pièces d\'or.");
                                                            if (Inventaire.HasGold(25))
                                                            {
                                                                choices.Push("D\'accord !");
                                                            }
                                                            else
                                                            {
                                                                choices.Push(" ");
                                                            }
                                                            choices.Push("Non, j\'ai encore des choses a faire ici");
                                                            textLineEn.Push("Hey kiddo !");
                                                            textLineEn.Push("Wanna go back to Ty\'uri ?");
                                                            if (Inventaire.HasGold(25))
                                                            {
                                                                choicesEn.Push("I\'m ready");
                                                            }
                                                            else
                                                            {
                                                                choicesEn.Push(" ");
                                                            }
                                                            choicesEn.Push("Nope, I got things to do here");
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
                                                                choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                                ClearArrays();
                                                                // With 25 gold or more, accepting goes to block 13,
                                                                // the departure check. With less, the blank slot
                                                                // keeps block 12.
                                                                if (choixFait == 0 && Inventaire.HasGold(25))
                                                                {
                                                                    Jump(13);
                                                                }
                                                                else
                                                                {
                                                                    if (choixFait == 0 && !Inventaire.HasGold(25))
                                                                    {
                                                                        Jump(12);
                                                                    }
                                                                }
                                                                if (choixFait == 1)
                                                                {
                                                                    // Declining closes the window and keeps block 12 as
                                                                    // the next starting point, so the return offer is
                                                                    // shown again later.
                                                                    End(12);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Block 13 is the departure check for the return
                                                            // trip, with three fixed slots. Slot 0 leaves
                                                            // (filled only with a pass item), slot 1 admits a
                                                            // forgotten pass (filled only without one), and slot
                                                            // 2 changes one's mind.
                                                            if (scriptPNJDial.blocDisplayed == 13)
                                                            {
                                                                textLine.Push("J\'vais l\'ver l\'ancre !");
                                                                textLine.Push("T\'es ben prêt ?");
                                                                if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                                                {
                                                                    choices.Push("C\'est parti !");
                                                                }
                                                                else
                                                                {
                                                                    choices.Push(" ");
                                                                }
                                                                if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                                                                {
                                                                    choices.Push("Oh non ! Attendez, j\'ai oublié mon pass d\'entrée !");
                                                                }
                                                                else
                                                                {
                                                                    choices.Push(" ");
                                                                }
                                                                choices.Push("Attendez, j\'ai changé d\'avis !");
                                                                textLineEn.Push("I\'ll raise the anchor.");
                                                                textLineEn.Push("Ready ?");
                                                                // The English slots mirror the French ones under the
                                                                // same pass conditions.
                                                                if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                                                {
                                                                    choicesEn.Push("Let\'s go !");
                                                                }
                                                                else
                                                                {
                                                                    choicesEn.Push(" ");
                                                                }
                                                                if (!Inventaire.Possede("passSylVrai") && !Inventaire.Possede("passSylFaux"))
                                                                {
                                                                    choicesEn.Push("Oh no ! Wait, I forgot my pass !");
                                                                }
                                                                else
                                                                {
                                                                    choicesEn.Push(" ");
                                                                }
                                                                choicesEn.Push("Wait ! I changed my mind !");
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
                                                                    choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                                    ClearArrays();
                                                                    // Leaving requires a pass item at validation time.
                                                                    // Without one, index 0 was blank and Jump(13) leaves
                                                                    // the block showing.
                                                                    if (choixFait == 0)
                                                                    {
                                                                        if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                                                        {
                                                                            // The 25-gold fare is deducted with a negative
                                                                            // GetGold before the window closes and this
                                                                            // GameObject's Door is opened. The second End keeps
                                                                            // block 12 as the next conversation's start.
                                                                            scriptStatsPlayer.GetGold(-25);
                                                                            End(12);
                                                                            ((Door)(GetComponent(typeof(Door)))).Open();
                                                                            End(12);
                                                                            // Returning stops the call right after departure, so
                                                                            // the index checks further down do not run for this
                                                                            // press.
                                                                            return;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (choixFait == 0 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
                                                                            {
                                                                                Jump(13);
                                                                            }
                                                                        }
                                                                    }
                                                                    // Admitting a forgotten pass, with no pass item
                                                                    // held, ends the talk and keeps block 12. With a
                                                                    // pass item, slot 1 was blank and Jump(13) stays in
                                                                    // this block.
                                                                    if (choixFait == 1 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
                                                                    {
                                                                        End(12);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (choixFait == 1)
                                                                        {
                                                                            if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
                                                                            {
                                                                                Jump(13);
                                                                            }
                                                                        }
                                                                    }
                                                                    // Changing one's mind always ends the conversation
                                                                    // and keeps block 12, with no pass or gold check.
                                                                    if (choixFait == 2)
                                                                    {
                                                                        End(12);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Block 2000 shows the error dialogue in place of a
                                                                // real block. Its console warning reports an
                                                                // unassigned choice.
                                                                if (scriptPNJDial.blocDisplayed == 2000)
                                                                {
                                                                    // ClearArrays runs first, so choices and choicesEn
                                                                    // are fresh arrays of numberOfChoicesMax slots
                                                                    // before entries 0 and 1 are written by index.
                                                                    ClearArrays();
                                                                    textLine[0] = "### Erreur dans le dialogue ###";
                                                                    textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
                                                                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                    choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                    textLineEn[0] = "### Error in the dialogue ###";
                                                                    textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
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
                                                                    // Only textLine is replaced after the handover here.
                                                                    // The choice arrays keep their indexed entries until
                                                                    // ClearArrays runs on the next Enter press or the
                                                                    // next frame's call.
                                                                    textLine = new Array();
                                                                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                                                    {
                                                                        choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                                        ClearArrays();
                                                                        if (choixFait == 0)
                                                                        {
                                                                            // Either choice ends with block 0, so the next
                                                                            // conversation restarts from the first greeting.
                                                                            End(0);
                                                                        }
                                                                        else
                                                                        {
                                                                            // The second choice also prints a diagnostic line to
                                                                            // the console before ending the same way.
                                                                            if (choixFait == 1)
                                                                            {
                                                                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                End(0);
                                                                            }
                                                                        }
                                                                    }
                                                                    // This warning sits outside the Enter check, so it
                                                                    // is logged on every frame the error block is
                                                                    // displayed. The text is the GameObject's name
                                                                    // joined with a fixed suffix.
                                                                    Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
                                                                }
                                                                else
                                                                {
                                                                    // Any block number that has no branch above lands
                                                                    // here and gets the same error dialogue as block
                                                                    // 2000, with a warning that names the block number.
                                                                    ClearArrays();
                                                                    textLine[0] = "### Erreur dans le dialogue ###";
                                                                    textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
                                                                    choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                    choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                    textLineEn[0] = "### Error in the dialogue ###";
                                                                    textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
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
                                                                        choixFait = System.Convert.ToInt32(scriptPNJDial.ValidateChoice());
                                                                        ClearArrays();
                                                                        if (choixFait == 0)
                                                                        {
                                                                            End(0);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (choixFait == 1)
                                                                            {
                                                                                print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                                                                End(0);
                                                                            }
                                                                        }
                                                                    }
                                                                    // RuntimeServices.op_Addition concatenates the
                                                                    // object's name, a fixed text and the int block
                                                                    // number. For an object named Sailor with block 42,
                                                                    // the message begins "Sailor.js | Le bloc de texte
                                                                    // 42". Like the block 2000 warning, it is logged on
                                                                    // every frame this branch runs.
                                                                    Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets all four text arrays after a choice is validated and when End runs. The choice arrays
    /// are rebuilt with numberOfChoicesMax slots (4 by default), and the line arrays as empty
    /// Arrays.
    /// </summary>
    public virtual void ClearArrays () 
    {
        // A String array of numberOfChoicesMax entries is assigned to the Array-typed field, which
        // is what lets the error blocks index choices[0] and choices[1] afterwards.
        choices = new String[numberOfChoicesMax];
        choicesEn = new String[numberOfChoicesMax];
        textLine = new Array();
        textLineEn = new Array();
        // Fills every French choice slot with String.Empty. With the default of 4, indices 0 to 3
        // all hold empty strings until a block pushes or writes new entries.
        for (int j = 0; j < choices.length; j++)
        {
            choices[j] = String.Empty;
        }
        for (int u = 0; u < textLine.length; u++)
        {
            textLine[u] = String.Empty;
        }
    }

    /// <summary>
    /// Changes only the current block number. The window stays open and the new block is built on
    /// the next frame's Dialogue call.
    /// </summary>
    public virtual void Jump (int nextHop) 
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the conversation and fixes where the next one starts. It hides the window through the
    /// Display coroutine, then sets blocDisplayed to nextHop, resets the arrays and asks
    /// PNJDialogue to Save.
    /// </summary>
    public virtual void End (int nextHop) 
    {
        // Display is a coroutine on PNJDialogue, so it is started through this MonoBehaviour, and
        // the lines after it run in the same frame without waiting for it.
        StartCoroutine(scriptPNJDial.Display(false));
        // The block number is assigned before Save is called.
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Flags the NPC as hostile through its hatePlayer field. It has no other effect on the
    /// dialogue state.
    /// </summary>
    public virtual void AttackPlayer () 
    {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// Makes the NPC belong to exactly one faction: all five flags are cleared, then at most one is
    /// set from the given name.
    /// </summary>
    public virtual void ChangeFaction (String faction) 
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        // Names are compared exactly. For example, "monster" sets only monsterFaction, while an
        // unrecognised string such as "Monster" leaves all five flags false.
        if (faction == "NPC")
        {
            scriptPNJ.npcFaction = true;
        }
        else
        {
            if (faction == "madNPC")
            {
                scriptPNJ.madNPCFaction = true;
            }
            else
            {
                if (faction == "evilNPC")
                {
                    scriptPNJ.evilNPCFaction = true;
                }
                else
                {
                    if (faction == "monster")
                    {
                        scriptPNJ.monsterFaction = true;
                    }
                    else
                    {
                        if (faction == "passiveMonster")
                        {
                            scriptPNJ.passiveMonsterFaction = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames the NPC in the dialogue window, but only when the name actually differs.
    /// </summary>
    public virtual void ChangeName (String newName) 
    {
        if (scriptPNJDial.nameOf != newName)
        {
            // ChangeNamePosition is called before the new name is stored, and it is skipped
            // entirely when the name is unchanged.
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Fills the player references when something enters this object's trigger collider. This is
    /// the path that gives Inventaire and scriptStatsPlayer values when displayRightAway is off.
    /// </summary>
    public virtual void OnTriggerEnter (Collider col) 
    {
        // The tag is checked on the root transform, so a collider on any child of the player's
        // hierarchy counts, and the components are fetched from that root object.
        if (col.transform.root.tag == "Player")
        {
            playerName = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer"))).playerName;
            Switches = ((Switches)(col.transform.root.GetComponent("Switches")));
            Inventaire = ((Inventory)(col.transform.root.GetComponent("Inventory")));
            scriptStatsPlayer = ((StatsPlayer)(col.transform.root.GetComponent("StatsPlayer")));
            // The language is read again on every player entry, so a setting changed since Start
            // applies the next time the player walks in.
            language = System.Convert.ToInt32(PlayerPrefs.GetInt("Language", 0));
        }
    }

    /// <summary>
    /// Disables this component when the given class number matches a set flag: 0 with
    /// disableIfMage, 1 with disableIfArcher, 2 with disableIfKnight. A disabled component no
    /// longer gets Update calls, so its dialogue blocks stop being built. Any other number leaves
    /// it enabled.
    /// </summary>
    public virtual void VerifyClass (int classeJoueur) 
    {
        if (classeJoueur == 0 && disableIfMage)
        {
            this.enabled = false;
        }
        else
        {
            if (classeJoueur == 1 && disableIfArcher)
            {
                this.enabled = false;
            }
            else
            {
                if (classeJoueur == 2 && disableIfKnight)
                {
                    this.enabled = false;
                }
            }
        }
        // The class number is stored on every call, including when the component has just been
        // disabled.
        playerClass = classeJoueur;
    }

    public virtual void Main () 
    {
    }

    public MarinTyluri () 
    {
    }

}
