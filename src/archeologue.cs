/*
 * Runs one NPC's branching conversation as a state machine that is redrawn every frame. While the
 * PNJDialogue component on the same object reports that it is displayed, Update calls Dialogue.
 * Dialogue reads that component's current block number, builds that block's text lines and
 * choices, and hands them over. When Enter is pressed, it reads the selected choice index and
 * either moves to another block with Jump or closes the conversation with End, which also stores
 * the block to resume from next time. The player's Switches, Inventory and StatsPlayer components
 * and the language setting are only fetched in OnTriggerEnter, so the player must enter this
 * object's trigger before any block that uses them runs. Quest progress is driven by quest names
 * passed to Switches and by item names checked in the inventory.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// AddComponentMenu lists this component under the given path in the editor's component menu.
/// Serializable lets Unity serialize the public fields shown in the inspector.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/archeologue")]
public class archeologue : MonoBehaviour
{
    /// <summary>
    /// Player-side quest and switch component. It is assigned only in OnTriggerEnter, from the root
    /// object of the collider tagged Player. It is used to add quests, end them and test switches.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// The dialogue box component on this same GameObject. Its blocDisplayed value is the state
    /// variable of the whole conversation, and its displayed flag gates Update.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// NPC behaviour component on this GameObject. AttackPlayer and ChangeFaction write to it.
    /// </summary>
    private PNJ scriptPNJ;
    /// <summary>
    /// Player stats component, taken from the player's root in OnTriggerEnter. Block 19 uses it to
    /// pay out gold.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// Player inventory, taken from the player's root in OnTriggerEnter. Possede checks on it
    /// decide which choices appear in blocks 10, 13, 15 and 23.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// French lines for the block being shown. Each frame they are pushed, sent to PNJDialogue,
    /// then replaced by a new array.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// English counterpart of textLine, sent instead when language is not 1.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Index of the choice the player confirmed, as returned by ValidateChoice. Each block compares
    /// it with 0 to 3, in the order its choices were pushed.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Size of the choice arrays that ClearArrays allocates. The default of 4 matches the largest
    /// blocks, 4 and 9, which push four choices each.
    /// </summary>
    public int numberOfChoicesMax = 4;
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Language selector, read from PlayerPrefs key "Language" with default 0. Only the value 1
    /// selects the French arrays; 0 and any other value select the English ones.
    /// </summary>
    private int language;
    /// <summary>
    /// Player's display name, copied from StatsPlayer's playerName property when the player enters
    /// the trigger.
    /// </summary>
    private string playerName;
    /// <summary>
    /// Inspector switches checked by VerifyClass. Each one disables this component for the matching
    /// player class index: 0 for mage, 1 for archer, 2 for knight.
    /// </summary>
    public Boolean disableIfMage;
    public Boolean disableIfArcher;
    public Boolean disableIfKnight;

    /// <summary>
    /// Looks up the two sibling components by type name. PNJDialogue must exist on the same
    /// GameObject, because Update reads it on every frame without a check.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
    }

    public virtual void Update()
    {
        // Dialogue runs on every frame while the box is open, so each block's arrays are rebuilt
        // and resent each frame. A choice is acted on only in the frame where Enter goes down.
        if (scriptPNJDial.displayed) Dialogue();
    }

    /// <summary>
    /// Dispatches on scriptPNJDial.blocDisplayed. Each branch follows the same steps: push two text
    /// lines and up to four choices, send the arrays for the current language, replace the sent
    /// arrays, then on Enter act on the chosen index. Transitions either Jump, which keeps the box
    /// open so the next frame draws the new block, or End, which hides it and sets the block used
    /// when the player talks again.
    /// </summary>
    public virtual void Dialogue()
    {
        // Block 0 is the opening pitch and also the resume point after the error blocks end.
        if (scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("Hey ! Toi !");
            textLine.Push("Tu chercherais pas du boulot ?");
            choices.Push("Quel genre de boulot?");
            choices.Push("Non, je regarde c'est tout");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
            // Only the array pair that was sent is replaced afterwards. Because the lines are
            // pushed again on each frame, this reset stops the next frame from appending a second
            // copy onto what was already displayed.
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

            // GetKeyDown is true only on the frame the key goes down, so one press of Return or
            // keypad Enter causes exactly one transition, even though this code runs every frame.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ValidateChoice is read before ClearArrays resets the local arrays. The index
                // refers to the choices just sent, counted from 0.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Asking what the job is (index 0) goes straight to block 4. Declining (index 1)
                // leads to block 1, where the NPC mentions a reward.
                if (choixFait == 0)
                {
                    Jump((4));
                }
                if (choixFait == 1)
                {
                    Jump((1));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 1)
        {
            textLine.Push("Ah dommage...");
            textLine.Push("Je vais devoir trouver quelqu'un d'autre à qui donner la récompense...");
            choices.Push("Récompense?!");
            choices.Push("Ouais, salut !");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((3));
                }
                if (choixFait == 1)
                {
                    End(((2)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2)
        {
            textLine.Push("Hé, t'as changé d'avis?");
            textLine.Push("Je suis toujours à la recherche de quelqu'un pour un travail.");
            choices.Push("Quel genre de travail?");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((4));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 3)
        {
            textLine.Push("Ouais, y'a du fric à se faire dans l'histoire et je paye une avance.");
            textLine.Push("Mais bon, vu que ça t'interesse pas...");
            choices.Push("Si si ! Ca m'interesse !");
            choices.Push("Ouais, dommage...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((4));
                }
                if (choixFait == 1)
                {
                    End(((2)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 4)
        {
            textLine.Push("Hum... C'est un truc plutot délicat.");
            textLine.Push(" Je sais pas si tu conviens...");
            choices.Push("J'ai déja tué plein de trucs dans ma vie !");
            choices.Push("Je sais être soigneux quand il faut");
            choices.Push("Allez allez allez, steuplé steuplé steuplé !");
            choices.Push("Boarf, j'ai même plus envie de savoir");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Each index is tested in its own if with no else. Since choixFait holds a single
                // value, at most one branch runs.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((6));
                }
                if (choixFait == 1)
                {
                    Jump((7));
                }
                if (choixFait == 2)
                {
                    Jump((20));
                }
                if (choixFait == 3)
                {
                    End(((2)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 5)
        {
            textLine.Push("Bon.");
            textLine.Push("Ce que je te propose c'est de d'abord prouver ta valeur...");
            choices.Push("D'accord");
            choices.Push("Bof... Ca ne m'interesse pas");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((21));
                }
                if (choixFait == 1)
                {
                    Jump((22));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 6)
        {
            textLine.Push("Justement, ici il s'agit pas de tout casser.");
            textLine.Push("*Il réfléchit profondément*");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((5));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 7)
        {
            textLine.Push("*Il vous évalue longuement*");
            textLine.Push("Ok, tu devrais faire l'affaire...");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((8));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 8)
        {
            textLine.Push("Je suis à la recherche de 3 reliques.");
            textLine.Push("Elles sont disséminées aux quatres coins du Myrmidion... Enfin, aux trois du coup...");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((19));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 9)
        {
            textLine.Push("Ramènes moi les reliques et je saurai te payer grassement");
            textLine.Push("Des questions?");
            choices.Push("Parle moi de la première relique");
            choices.Push("Parle moi de la seconde relique");
            choices.Push("Parle moi de la troisième relique");
            choices.Push("Ce seras tout, à plus tard !");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Each relic question calls AddQuest before jumping, so the quest is registered on
                // the first visit. Repeated visits call AddQuest again with the same name, and
                // Switches decides how duplicates are handled.
                if (choixFait == 0)
                {
                    Switches.AddQuest("reliquePerdue1");
                    Jump((10));
                }
                if (choixFait == 1)
                {
                    Switches.AddQuest("reliquePerdue2");
                    Jump((13));
                }
                if (choixFait == 2)
                {
                    Switches.AddQuest("reliquePerdue3");
                    Jump((15));
                }
                // Leaving from the hub ends with resume block 9, so later conversations open
                // directly on the relic questions.
                if (choixFait == 3)
                {
                    End(((9)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 10)
        {
            textLine.Push("La Coiffe de Tork. On raconte qu'elle renferme une partie de son pouvoir.");
            textLine.Push("Je pense qu'elle se trouve au Temple de Tork mais j'y suis interdit d'accès...");
            choices.Push("Parle moi de ce temple");
            // When the item is missing, a single-space placeholder is pushed so the choice list
            // still has two entries. This keeps the index numbering the same whether or not the
            // item is owned.
            if (Inventaire.Possede("coiffeTork")) choices.Push("J'ai la coiffe !");
            else choices.Push(" ");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((11));
                }
                // With the item, index 1 goes to the reward in block 12. Without it, selecting the
                // blank placeholder jumps back to block 10, so the block simply redraws unchanged.
                if (choixFait == 1 && Inventaire.Possede("coiffeTork"))
                {
                    Jump((12));
                }
                else if (choixFait == 1 && !(Inventaire.Possede("coiffeTork")))
                {
                    Jump((10));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 11)
        {
            textLine.Push("Il est situé au nord d'ici, après le cimetiere de Syl.");
            textLine.Push("On ne me laisse plus y rentrer pour une histoire de soi-disant vol de banane...");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((9));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 12)
        {
            textLine.Push("Ah, parfait !");
            textLine.Push("Voila ta récompense");
            choices.Push("Merci");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // Switches.EndOfQuest returns a coroutine that is started on this
                    // MonoBehaviour. The jump to the hub happens in the same frame and does not
                    // wait for the coroutine to finish.
                    StartCoroutine(Switches.EndOfQuest("reliquePerdue1"));
                    Jump((9));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 13)
        {
            textLine.Push("Les Deux Eclats de Myrne.");
            textLine.Push("Ils ont étés aperçus pour la dernière fois à l'Académie des Mages, dans la région de Rork.");
            choices.Push("Ils y seraient encore?");
            // The hand-in choice appears only when both shard items are in the inventory and the
            // switch relic2Given is not set. Otherwise the blank placeholder keeps two choices.
            if (Inventaire.Possede("eclatMyrne1") && Inventaire.Possede("eclatMyrne2") && !(Switches.HasSwitch("relic2Given"))) choices.Push("J'ai les éclats !");
            else choices.Push(" ");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((14));
                }
                // This repeats the visibility test from the list above, so the hand-in is accepted
                // only in exactly the case where its text was shown.
                if (choixFait == 1 && Inventaire.Possede("eclatMyrne1") && Inventaire.Possede("eclatMyrne2") && !(Switches.HasSwitch("relic2Given")))
                {
                    Jump((16));
                }
                else if (choixFait == 1)
                {
                    // This condition is the logical negation of the item-and-switch test above it.
                    // Whenever the else branch is reached with index 1, it is therefore true, and
                    // block 13 is shown again.
                    if (!(Inventaire.Possede("eclatMyrne1")) || !(Inventaire.Possede("eclatMyrne2")) || Switches.HasSwitch("relic2Given")) Jump((13));

                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 14)
        {
            textLine.Push("Il y a peu de chance. J'y ait déja fait ma petite enquête et les éclats ne sont plus là.");
            textLine.Push("Mieux vaut ne pas savoir ce que ces vieux fous on fait avec...");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((9));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 15)
        {
            textLine.Push("Le sceptre d'autocar. Un artefact bizarre qu'on dit venu d'un autre univers.");
            textLine.Push("Je n'ai pas la moindre idée d'où le trouver...");
            choices.Push("C'est ballot...");
            if (Inventaire.Possede("sceptreAutocar")) choices.Push("J'ai le sceptre !");
            else choices.Push(" ");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((9));
                }
                // Holding the sceptre leads to the payout in block 17. Without it, the blank
                // choice redraws block 15.
                if (choixFait == 1 && Inventaire.Possede("sceptreAutocar"))
                {
                    Jump((17));
                }
                else if (choixFait == 1 && !(Inventaire.Possede("sceptreAutocar")))
                {
                    Jump((15));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 16)
        {
            textLine.Push("Splendide !");
            textLine.Push("Comme promis, voila de quoi récompenser tes efforts.");
            choices.Push("C'était l'éclate !");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // This ends the second relic quest, then returns to the hub in the same frame.
                    StartCoroutine(Switches.EndOfQuest("reliquePerdue2"));
                    Jump((9));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 17)
        {
            textLine.Push("Bizarre cet objet. 1, 2, 3, 4, 5, R? C'est une suite mathématique?");
            textLine.Push("Enfin soit, voila ta récompense ! 500 pièces d'or");
            choices.Push("Mais, il m'a couté pl~");
            choices.Push("Merci");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Both choices behave identically: each ends the third relic quest and moves to
                // block 18. The choice only changes which line the player says.
                if (choixFait == 0)
                {
                    StartCoroutine(Switches.EndOfQuest("reliquePerdue3"));
                    Jump((18));
                }
                if (choixFait == 1)
                {
                    StartCoroutine(Switches.EndOfQuest("reliquePerdue3"));
                    Jump((18));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 18)
        {
            textLine.Push("Nan nan, merci à toi !");
            textLine.Push(String.Empty);
            choices.Push("...");
            choices.Push("Mais... !");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Index 0 closes the box with resume block 9. Index 1 keeps the box open by
                // jumping to the hub.
                if (choixFait == 0)
                {
                    End(((9)));
                }
                if (choixFait == 1)
                {
                    Jump((9));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 19)
        {
            textLine.Push("Alors, ça t'interesse?");
            textLine.Push("Je t'offre une avance pour les frais de voyage");
            choices.Push("Marché conclu !");
            choices.Push("Je ne me sens pas à la hauteur. Salut !");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // Accepting credits 100 gold through StatsPlayer.GetGold before the hub is
                    // shown. Because block 19 is reached again only through block 8, this payout
                    // happens each time the player goes down that path and accepts.
                    scriptStatsPlayer.GetGold(100);
                    Jump((9));
                }
                if (choixFait == 1)
                {
                    // Refusing ends with resume block 8, so the next conversation replays the
                    // relic explanation and then this offer.
                    End(((8)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 20)
        {
            textLine.Push("Je pense pas que tu fera l'affaire...");
            textLine.Push("Va falloir me prouver ta valeur si tu veux ce boulot.");
            choices.Push("Il faut faire quoi?");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((21));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 21)
        {
            textLine.Push("Retrouve mon chat et je te jugerai digne du travail que j'ai à te confier.");
            textLine.Push("Il est roux et il doit se planquer quelque part en ville. Bonne chance !");
            choices.Push("Un jeu d'enfant");
            choices.Push("Ca ne m'interesse pas...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // The cat quest is registered only on acceptance. The talk then closes with
                    // resume block 23, so the next conversation asks whether the cat has been
                    // found.
                    Switches.AddQuest("chatArcheologue");
                    End(((23)));
                }
                if (choixFait == 1)
                {
                    // Refusing closes with resume block 22, the "back again" prompt.
                    End(((22)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 22)
        {
            textLine.Push("Ah, te revoila...");
            textLine.Push("Alors, on a changé d'avis?");
            choices.Push("Oui oui...");
            choices.Push("Non");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    Jump((21));
                }
                if (choixFait == 1)
                {
                    End(((22)));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 23)
        {
            textLine.Push("Alors, tu as retrouvé mon chat?");
            textLine.Push("Il est roux et doit trainer quelque part en ville...");
            choices.Push("Je continue les recherches");
            if (Inventaire.Possede("chatArcheologue")) choices.Push("Le voila ce petit fripon");
            else choices.Push(" ");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Continuing the search ends with resume block 23, so the same check runs again on
                // the next talk.
                if (choixFait == 0)
                {
                    End(((23)));
                }
                // With the cat in the inventory, the dialogue moves to block 24. Selecting the
                // blank entry without it redraws block 23.
                if (choixFait == 1 && Inventaire.Possede("chatArcheologue"))
                {
                    Jump((24));
                }
                else if (choixFait == 1 && !(Inventaire.Possede("chatArcheologue")))
                {
                    Jump((23));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 24)
        {
            textLine.Push("Ah, super !");
            textLine.Push("Ok, maintenant voila ce que j'attends de toi pour la suite:");
            choices.Push("...");
            textLineEn.Push(String.Empty);
            textLineEn.Push(String.Empty);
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

            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // The coroutine is started before the jump. Ending the quest and changing
                    // block therefore happen in the same frame.
                    StartCoroutine(Switches.EndOfQuest("chatArcheologue"));
                    Jump((8));
                }
            }
        }
        else if (scriptPNJDial.blocDisplayed == 2000)
        {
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
            // Only textLine is replaced here. The other three arrays are reset by ClearArrays when
            // a choice is confirmed.
            textLine = new UnityScript.Lang.Array();
            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Both choices end with resume block 0, so the next conversation restarts from the
                // opening instead of returning to the error block.
                if (choixFait == 0) End(((0)));
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(((0)));
                }
            }
            // This warning sits outside the Enter check, so it is logged on every frame that block
            // 2000 is displayed.
            Debug.LogWarning(((((name) + (".js | Un choix n'est pas assigné")))));
        }
        else
        {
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
            if (UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0) End(((0)));
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(((0)));
                }
            }
            // The warning names the missing block. For example, if blocDisplayed is 25, it logs
            // the object's name followed by ".js | Le bloc de texte 25 n'existe pas" on every
            // frame the box stays open.
            Debug.LogWarning(((((((((((name) + (".js | Le bloc de texte "))) + (((scriptPNJDial.blocDisplayed))))) + (" n'existe pas")))))));
        }
    }

    /// <summary>
    /// Resets all four arrays. Both choice arrays get numberOfChoicesMax entries (4 by default),
    /// and both text arrays become new and empty.
    /// </summary>
    public virtual void ClearArrays()
    {
        // The string array is cast to object because UnityScript.Lang.Array holds untyped
        // elements.
        choices = new UnityScript.Lang.Array(new String[numberOfChoicesMax].Cast<object>().ToArray());
        choicesEn = new UnityScript.Lang.Array(new String[numberOfChoicesMax].Cast<object>().ToArray());
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        // Only the entries of choices are overwritten with empty strings. choicesEn keeps the
        // default null entries of the new string array.
        for (int i = 0; i < choices.length; i++)
        {
            choices[i] = string.Empty;
        }
        for (int i = 0; i < textLine.length; i++)
        {
            textLine[i] = string.Empty;
        }
    }

    /// <summary>
    /// Changes the block without closing the box. The displayed flag stays true, so the next Update
    /// draws the target block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Closes the conversation. It starts PNJDialogue's Display(false) coroutine, records nextHop
    /// as the block for the next conversation, resets the arrays and then calls Save. Save runs
    /// after blocDisplayed has been changed, so anything it reads from the component sees the
    /// resume block rather than the block just left.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets the NPC component's hatePlayer flag.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// Clears all five faction flags before setting one, so at most one flag is true afterwards.
    /// For example, "monster" leaves only monsterFaction set. A string that matches none of the
    /// five names leaves every flag false.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC") scriptPNJ.npcFaction = true;
        else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC") scriptPNJ.evilNPCFaction = true;
        else if (faction == "monster") scriptPNJ.monsterFaction = true;
        else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
    }

    /// <summary>
    /// The name is replaced only when it differs from the current one. ChangeNamePosition is called
    /// first, while nameOf still holds the old name.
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
    /// Binds the player's components when something whose root object is tagged Player enters this
    /// trigger. Until this has run, the Switches, Inventaire and scriptStatsPlayer fields stay
    /// unassigned.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            // Reads the playerName property by name through the UnityScript runtime, from the
            // StatsPlayer component of the object found by the Player tag.
            object playerNameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent("StatsPlayer"), "playerName");
            // If the returned value is not already a string, it is converted with the Boo
            // runtime's coercion before the cast below.
            if (!(playerNameValue is string)) playerNameValue = global::Boo.Lang.Runtime.RuntimeServices.Coerce(playerNameValue, typeof(string));
            this.playerName = (string)playerNameValue;
            // The components come from the colliding object's root, while the name above comes
            // from the tag search. Both paths target the object tagged Player.
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            // The language is re-read on every entry into the trigger, so a setting changed in
            // PlayerPrefs takes effect on the next approach.
            language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Turns this component off when the player's class index matches a flag set in the inspector.
    /// For example, with disableIfArcher set and classeJoueur equal to 1, enabled becomes false.
    /// Update then stops running, so the dialogue no longer reacts. Indexes other than 0, 1 and 2
    /// change nothing.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && disableIfMage) this.enabled = false;
        else if (classeJoueur == 1 && disableIfArcher) this.enabled = false;
        else if (classeJoueur == 2 && disableIfKnight) this.enabled = false;
    }
}
