/*
 * Runs a merchant NPC's branching conversation as a state machine, keyed on the dialogue
 * component's blocDisplayed number. Start and OnTriggerEnter cache the player's switches,
 * inventory, stats and language setting. Update then calls Dialogue on every frame while the
 * conversation is shown. Each bloc rebuilds its text and choice arrays, sends them to the dialogue
 * component, and on Return or keypad Enter reads the chosen index and moves on with Jump or closes
 * with End. Player switches, gold and quests decide which options appear and record progress, so
 * the bloc reached on a later visit depends on what earlier blocs stored.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;

/// <summary>
/// Serializable plus AddComponentMenu let the component be saved with the scene and added from the
/// editor's component menu under the given path.
/// </summary>
[Serializable()]
[AddComponentMenu("Scripts/- Dialogues/marchandValara")]
public class marchandValara : MonoBehaviour
{
    /// <summary>
    /// Player switch store, cached from the player object. Bloc 0 reads it on its first frame, so
    /// Start or OnTriggerEnter must have set it before the conversation is displayed.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// Dialogue component on the same object. Its blocDisplayed value selects the branch in
    /// Dialogue, and Text, Choice, ValidateChoice, Display and Save are the calls each bloc uses to
    /// show and resolve itself.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// NPC behaviour component on the same object, written by AttackPlayer and ChangeFaction.
    /// </summary>
    private PNJ scriptPNJ;
    /// <summary>
    /// Player stats, used only for the 50-gold payment in bloc 6.
    /// </summary>
    private StatsPlayer scriptStatsPlayer;
    /// <summary>
    /// Player inventory. It is used for the gold checks that show or hide paid options, for adding
    /// the flowers item, and for opening the inventory in sell mode.
    /// </summary>
    private Inventory Inventaire;
    /// <summary>
    /// French lines for the current bloc. Each frame appends to them and then replaces them with a
    /// new array after handing them over, so lines never pile up across frames.
    /// </summary>
    private global::UnityScript.Lang.Array textLine = new global::UnityScript.Lang.Array();
    /// <summary>
    /// English lines for the current bloc, handled the same way as textLine but sent when language
    /// is not 1.
    /// </summary>
    private global::UnityScript.Lang.Array textLineEn = new global::UnityScript.Lang.Array();
    /// <summary>
    /// Index returned by ValidateChoice. Each bloc compares it with 0, 1 or 2 to pick the next
    /// bloc.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots ClearArrays preallocates in both choice arrays. With the default 4, each
    /// holds four entries after a clear.
    /// </summary>
    public int numberOfChoicesMax = 4;
    /// <summary>
    /// French options. An option's position in the array is the index ValidateChoice reports, so
    /// hidden options are pushed as " " to keep the later options at fixed indices.
    /// </summary>
    private global::UnityScript.Lang.Array choices = new global::UnityScript.Lang.Array();
    private global::UnityScript.Lang.Array choicesEn = new global::UnityScript.Lang.Array();
    /// <summary>
    /// Language code read from PlayerPrefs. A value of 1 selects the French arrays; any other
    /// value, including the default 0, selects the English ones.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// Together with the next two flags, this is checked by VerifyClass: class 0 pairs with this
    /// flag, 1 with disableIfArcher and 2 with disableIfKnight.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;
    /// <summary>
    /// Looks up the dialogue and NPC components by name. Player references are cached here only
    /// when the dialogue displays right away; otherwise OnTriggerEnter fills them when the player
    /// arrives.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)this.GetComponent("PNJ");
        if (scriptPNJDial.displayRightAway)
        {
            GameObject Player = GameObject.FindWithTag("Player");
            // The name is read through UnityScript's dynamic property access and coerced to string
            // when the returned object is not already one.
            object playerNameValue = UnityRuntimeServices.GetProperty(Player.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string)playerNameValue;
            Switches = (Switches)Player.GetComponent("Switches");
            Inventaire = (Inventory)Player.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)Player.GetComponent("StatsPlayer");
            // GetInt returns 0 when no language was saved, which selects English.
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Runs the dialogue every frame while displayed, so the current bloc's arrays are resent each
    /// frame and key presses are polled each frame.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed)
            Dialogue();
    }

    /// <summary>
    /// One branch per bloc number in an if/else chain, so exactly one bloc runs per call. A bloc
    /// pushes its lines and options, sends the arrays for the active language, then resets them. On
    /// a confirm key press it reads the choice, clears the arrays and changes blocDisplayed. The
    /// new bloc is drawn on the next frame's call. Numbers with no branch fall through to the final
    /// else, which shows an error bloc.
    /// </summary>
    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0)
        {
            // Greeting bloc, also the resume point whenever the conversation ends with End(0).
            textLine.Push("Bien le bonjour !");
            textLine.Push("Je peux vous aider ?");
            choices.Push("Je ne faisais que passer");
            choices.Push("J\'ai des choses à vendre");
            // The search option shows only after "bertieLove" and before "infoValaraGeor". For
            // example, with bertieLove set and no infoValaraGeor, the options are passing by,
            // selling, searching, and index 2 leads to bloc 2; otherwise slot 2 is blank.
            if (!Switches.HasSwitch("infoValaraGeor") && Switches.HasSwitch("bertieLove"))
                choices.Push("Je suis à la recherche de quelqu\'un");
            else
                choices.Push(" ");
            textLineEn.Push(string.Empty);
            textLineEn.Push(string.Empty);
            // After sending, fresh arrays replace the ones just handed over, so the next frame's
            // Push calls start from an empty array instead of appending to this frame's lines.
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            // GetKeyDown is true only on the frame the key goes down, so holding Enter confirms
            // once rather than racing through several blocs.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // ClearArrays runs right after reading the choice, before any branch changes the
                // bloc, so the next bloc starts from reset arrays whichever path is taken.
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Leaving closes the conversation and stores 0 so the next visit opens at the
                // greeting again.
                if (choixFait == 0)
                    End(0);
                if (choixFait == 1)
                    Jump(1);
                // Index 2 advances only when the same switch test that made the option visible
                // still holds. When slot 2 was blank, Jump(0) keeps the player on the greeting.
                if (choixFait == 2 && !Switches.HasSwitch("infoValaraGeor") && Switches.HasSwitch("bertieLove"))
                    Jump(2);
                else
                    if (choixFait == 2)
                {
                    if (Switches.HasSwitch("infoValaraGeor") || !Switches.HasSwitch("bertieLove"))
                        Jump(0);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 1)
        {
                // Selling bloc, reached from greeting option 1. It offers a single option that
                // opens the inventory.
                textLine.Push("D\'accord !");
                textLine.Push("Que souhaitez-vous me vendre ?");
                choices.Push("[Ouvrir l\'inventaire]");
                textLineEn.Push("Okay.");
                textLineEn.Push("What do you have to sell ?");
                choicesEn.Push("[Open the inventory]");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // The conversation is closed with bloc 0 as the resume point. The inventory's
                // OpenInventory coroutine is started and modeSell is set so the inventory opens
                // for selling.
                if (choixFait == 0)
                {
                    End(0);
                    StartCoroutine(Inventaire.OpenInventory());
                    Inventaire.modeSell = true;
                    End(0);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 2)
        {
                    // Start of the search thread. Blocs 2, 3 and 4 each offer one reply and chain
                    // 2 → 3 → 4 → 5.
                    textLine.Push("Hmm...");
                    textLine.Push("Allez-y, je vous écoute.");
                    choices.Push("C\'est un client, il serait venu acheter toutes sortes d\'outils");
                    textLineEn.Push(string.Empty);
                    textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(3);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 3)
        {
                        // Second step of the chain; its only option moves on to bloc 4.
                        textLine.Push("D\'accord.");
                        textLine.Push("Quel genre d\'outils ?");
                        choices.Push("Des trucs qui conviendraient à un médecin je pense");
                        textLineEn.Push(string.Empty);
                        textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(4);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 4)
        {
                            // Third step; its only option moves on to bloc 5, where the merchant
                            // refuses to talk.
                            textLine.Push("* Il réfléchit un moment *");
                            textLine.Push("Ah oui, oui ! je vois !");
                            choices.Push("Super !");
                            textLineEn.Push(string.Empty);
                            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(5);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 5)
        {
                                // Refusal bloc with three routes: index 0 pleads (bloc 20), index
                                // 1 offers 20 gold (bloc 6) and index 2 argues love (bloc 11).
                                textLine.Push("Malheureusement je ne peux pas dévoiler d\'informations sur mes clients.");
                                textLine.Push("J\'imagine que vous comprendrez...");
                                choices.Push("On peux peut-être s\'arranger ?");
            // The bribe option is shown only when the inventory reports at least 20 gold;
            // otherwise slot 1 is blank and index 2 stays at its place.
            if (Inventaire.HasGold(20))
                                    choices.Push("On peux peut-être s\'arranger [Lui tendre 20 pièces d\'or]");
            else
                                    choices.Push(" ");
                                choices.Push("Mais ! Une femme le cherche, elle en est tombée amoureuse !");
                                textLineEn.Push(string.Empty);
                                textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // With 15 gold, slot 1 is blank and picking it runs Jump(5), which re-shows this
                // bloc. With 20 or more it goes to bloc 6. No gold is taken here, because bloc 6
                // has the merchant turn the 20-gold offer down.
                if (choixFait == 0)
                    Jump(20);
                if (choixFait == 1 && Inventaire.HasGold(20))
                    Jump(6);
                else
                    if (choixFait == 1 && !Inventaire.HasGold(20))
                    Jump(5);
                if (choixFait == 2)
                    Jump(11);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 6)
        {
                                    // Counter-offer bloc. Index 0 returns to the pleading route
                                    // (bloc 20) and index 1 raises the bribe to 50 gold.
                                    textLine.Push("...");
                                    textLine.Push("Regardez autour de vous, regardez mes prix. Il va falloir faire mieux que ça !");
                                    choices.Push("Il n\'y a rien que je puisse faire pour vous ?");
            // The 50-gold option appears only when HasGold(50) holds; otherwise the slot is a
            // blank placeholder.
            if (Inventaire.HasGold(50))
                                        choices.Push("Disons 50 pièces d\'or ?");
            else
                                        choices.Push(" ");
                                    textLineEn.Push(string.Empty);
                                    textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(20);
                // The gold check is repeated at confirmation. Only then is GetGold called with -50
                // and the player sent to bloc 7. A player below 50 who picks the blank slot stays
                // on bloc 6.
                if (choixFait == 1 && Inventaire.HasGold(50))
                {
                    scriptStatsPlayer.GetGold(-50);
                    Jump(7);
                }
                else
                    if (choixFait == 1 && !Inventaire.HasGold(50))
                    Jump(6);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 7)
        {
                                        // Reached after paying. Index 0 asks why the customer is
                                        // strange (bloc 8) and index 1 asks directly for his
                                        // location (bloc 9).
                                        textLine.Push("Bon, bon, d\'accord. Mais ça ne me plait pas !");
                                        textLine.Push("D\'autant plus que le type est assez bizarre.");
                                        choices.Push("Bizarre ?");
                                        choices.Push("Dites moi juste où le trouver !");
                                        textLineEn.Push(string.Empty);
                                        textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // Recording "GeorEstBizarre" marks the strange-customer explanation as heard.
                    // Bloc 9 then hides its follow-up question about it.
                    Switches.AddSwitch("GeorEstBizarre");
                    Jump(8);
                }
                if (choixFait == 1)
                    Jump(9);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 8)
        {
                                            // Explanation bloc; its only option leads to the
                                            // location bloc 9.
                                            textLine.Push("Oui, un type vraiment froid. Je ne saurais pas vraiment dire pourquoi...");
                                            textLine.Push("...mais pendant que je lui parlais je me sentait vraiment mal à l\'aise.");
                                            choices.Push("D\'accord. Où puis-je le trouver ?");
                                            textLineEn.Push(string.Empty);
                                            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(9);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 9)
        {
                                                // Location bloc, reached from 7, 8 and 19. It names
                                                // the customer and his town.
                                                textLine.Push("Il m\'a dit qu\'il habitait à Syl. Je n\'en sais pas vraiment plus, j\'avais pas trop envie de lui parler.");
                                                textLine.Push("Quand à son nom... *Il regarde dans son registre des ventes* ...Il s\'appelle Geor Trant.");
                                                choices.Push("Impeccable. Merci !");
            // The follow-up question is offered only if the explanation has not been heard yet,
            // that is, when GeorEstBizarre is absent.
            if (!Switches.HasSwitch("GeorEstBizarre"))
                                                    choices.Push("Vous m\'avez dit qu\'il était bizarre ?");
            else
                                                    choices.Push(" ");
                                                textLineEn.Push(string.Empty);
                                                textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Thanking records "infoValaraGeor" and ends at bloc 0. Bloc 0 then hides its
                // search option, so this thread cannot be started again.
                if (choixFait == 0)
                {
                    Switches.AddSwitch("infoValaraGeor");
                    End(0);
                }
                // The follow-up also records infoValaraGeor before showing bloc 10. If the slot
                // was blank because GeorEstBizarre exists, bloc 9 is shown again.
                if (choixFait == 1 && !Switches.HasSwitch("GeorEstBizarre"))
                {
                    Switches.AddSwitch("infoValaraGeor");
                    Jump(10);
                }
                else
                    if (choixFait == 1 && Switches.HasSwitch("GeorEstBizarre"))
                    Jump(9);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 10)
        {
                                                    // Same explanation text as bloc 8, but its only
                                                    // option ends the conversation at bloc 0 instead of
                                                    // asking for the location.
                                                    textLine.Push("Oui, un type vraiment froid. Je ne saurais pas vraiment dire pourquoi...");
                                                    textLine.Push("...mais pendant que je lui parlais je me sentait vraiment mal à l\'aise.");
                                                    choices.Push("D\'accord. Bonne journée !");
                                                    textLineEn.Push(string.Empty);
                                                    textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(0);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 11)
        {
                                                        // Love route from bloc 5; it leads into the errand
                                                        // at bloc 12.
                                                        textLine.Push("Ahhh, l\'amour... Bon !");
                                                        textLine.Push("Voilà ce que vous allez faire alors...");
                                                        choices.Push("Oh non... Pourquoi c\'est moi qui doit toujours tout faire ?!");
                                                        textLineEn.Push(string.Empty);
                                                        textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(12);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 12)
        {
                                                            // Shared errand bloc, reached from both bloc 11 and
                                                            // bloc 20; it leads on to bloc 13.
                                                            textLine.Push("* Il ignore votre supplique *");
                                                            textLine.Push("Ma femme est retournée au Myrne, il y a de cela quelques années.");
                                                            choices.Push("Désolé de l\'apprendre");
                                                            textLineEn.Push(string.Empty);
                                                            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(13);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 13)
        {
                                                                // Errand request; accepting it gives the player an
                                                                // item.
                                                                textLine.Push("Vous allez lui porter ces fleurs, au cimetière de Syl.");
                                                                textLine.Push("Et en échange je vous donnerai vos informations.");
                                                                choices.Push("Pfff... D\'accord");
                                                                textLineEn.Push(string.Empty);
                                                                textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // The "bouquetFleurs" item is added when the errand is accepted, before bloc
                    // 14 names the grave.
                    Inventaire.AjouterObjet("bouquetFleurs");
                    Jump(14);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 14)
        {
                                                                    // Last errand bloc, and the only one of the errand
                                                                    // thread with English text filled in.
                                                                    textLine.Push("Elle s\'appellait Saly, Saly Enger.");
                                                                    textLine.Push("Trouvez sa tombe et déposez-y les fleurs.");
                                                                    choices.Push("D\'accord");
                                                                    textLineEn.Push("Her name was Saly, Saly Enger.");
                                                                    textLineEn.Push("Find her grave and leave the flowers there.");
                                                                    choicesEn.Push("No problem");
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // Adding the "fleursSaly" quest and ending at 17 makes the next conversation
                    // open at routing bloc 17 instead of the greeting.
                    Switches.AddQuest("fleursSaly");
                    End(17);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 15)
        {
                                                                        // Return bloc after the errand. Which slots show
                                                                        // depends on "fleursPortées".
                                                                        textLine.Push("Ah ! Vous revoilà !");
                                                                        textLine.Push("Merci pour les fleurs.");
            // Slot 0 shows only when fleursPortées is set; slots 1 and 2 show only when it is
            // absent. The visible options therefore never overlap.
            if (Switches.HasSwitch("fleursPortées"))
                                                                            choices.Push("De rien");
            else
                                                                            choices.Push(" ");
            if (!Switches.HasSwitch("fleursPortées"))
                                                                            choices.Push("[Ne pas lui dire qu\'on ne les a pas porté] De rien... héhé...");
            else
                                                                            choices.Push(" ");
            if (!Switches.HasSwitch("fleursPortées"))
                                                                            choices.Push("Je ne les ait pas encore apportées à vrai dire");
            else
                                                                            choices.Push(" ");
                                                                        textLineEn.Push(string.Empty);
                                                                        textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                // Each index rechecks the switch that made its slot visible, and a blank slot
                // re-shows bloc 15. Without fleursPortées, slot 1 (the lie) goes to 19 and slot 2
                // (the admission) goes to 16. With it, slot 0 goes to 19.
                if (choixFait == 0 && Switches.HasSwitch("fleursPortées"))
                    Jump(19);
                else
                    if (choixFait == 0 && !Switches.HasSwitch("fleursPortées"))
                    Jump(15);
                if (choixFait == 1 && !Switches.HasSwitch("fleursPortées"))
                    Jump(19);
                else
                    if (choixFait == 1 && Switches.HasSwitch("fleursPortées"))
                    Jump(15);
                if (choixFait == 2 && !Switches.HasSwitch("fleursPortées"))
                    Jump(16);
                else
                    if (choixFait == 2 && Switches.HasSwitch("fleursPortées"))
                    Jump(15);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 16)
        {
                                                                            // Reached when the player admits the flowers were
                                                                            // not delivered.
                                                                            textLine.Push("Hé bien faites le !");
                                                                            textLine.Push("Ma femme s\'appellait Saly Enger.");
                                                                            choices.Push("D\'accord");
                                                                            textLineEn.Push(string.Empty);
                                                                            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // Removing "fleursPeutRamener" before End(17) makes routing bloc 17 send the
                    // next visit to reminder bloc 18 rather than to bloc 15.
                    Switches.RemoveSwitch("fleursPeutRamener");
                    End(17);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 17)
        {
                                                                                // Routing bloc. It sends placeholder lines, then
                                                                                // without waiting for a key reads the choice, clears
                                                                                // the arrays and jumps on the same frame, so the
                                                                                // player only sees its target.
                                                                                textLine.Push(" ");
                                                                                textLine.Push(" ");
            if (Switches.HasSwitch("fleursPeutRamener"))
                                                                                    choices.Push(" ");
            else
                                                                                    choices.Push(" ");
            if (!Switches.HasSwitch("fleursPeutRamener"))
                                                                                    choices.Push(" ");
            else
                                                                                    choices.Push(" ");
                                                                                textLineEn.Push(string.Empty);
                                                                                textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            choixFait = scriptPNJDial.ValidateChoice();
            ClearArrays();
            // Visits go to the thanks bloc 15 when fleursPeutRamener is set and to the reminder
            // bloc 18 otherwise.
            if (Switches.HasSwitch("fleursPeutRamener"))
                Jump(15);
            else if (!Switches.HasSwitch("fleursPeutRamener"))
                Jump(18);
        }
        else
            if (scriptPNJDial.blocDisplayed == 18)
        {
                                                                                    // Reminder bloc; ending at 17 keeps each later visit
                                                                                    // passing through the router again.
                                                                                    textLine.Push("Vous revoilà déja ?!");
                                                                                    textLine.Push("Portez les fleurs sur la tombe de ma femme, Saly, s\'il vous plait.");
                                                                                    choices.Push("D\'accord, d\'accord");
                                                                                    textLineEn.Push(string.Empty);
                                                                                    textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(17);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 19)
        {
                                                                                        // Reached once the player claims the flowers were
                                                                                        // delivered. Both options end the quest before
                                                                                        // moving on.
                                                                                        textLine.Push("Ok, donc ce client que vous chercher...");
                                                                                        textLine.Push("C\'est un type assez bizarre.");
                                                                                        choices.Push("Bizarre ?");
                                                                                        choices.Push("Dites moi juste où je peux le trouver");
                                                                                        textLineEn.Push(string.Empty);
                                                                                        textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                {
                    // The EndOfQuest coroutine for "fleursSaly" starts before the jump. Index 0
                    // goes to 8 without setting GeorEstBizarre, so bloc 9 will still offer its
                    // follow-up leading to 10.
                    StartCoroutine(Switches.EndOfQuest("fleursSaly"));
                    Jump(8);
                }
                if (choixFait == 1)
                {
                    StartCoroutine(Switches.EndOfQuest("fleursSaly"));
                    Jump(9);
                }
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 20)
        {
                                                                                            // Pleading route from blocs 5 and 6. It joins the
                                                                                            // love route at errand bloc 12.
                                                                                            textLine.Push("Hmmm... Oui, sans doute.");
                                                                                            textLine.Push("Voilà ce que vous allez faire alors...");
                                                                                            choices.Push("Encore et toujours des choses a faire...");
                                                                                            textLineEn.Push(string.Empty);
                                                                                            textLineEn.Push(string.Empty);
            if (language == 1)
            {
                scriptPNJDial.Text(textLine);
                scriptPNJDial.Choice(choices);
                textLine = new global::UnityScript.Lang.Array();
                choices = new global::UnityScript.Lang.Array();
            }
            else
            {
                scriptPNJDial.Text(textLineEn);
                scriptPNJDial.Choice(choicesEn);
                textLineEn = new global::UnityScript.Lang.Array();
                choicesEn = new global::UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    Jump(12);
            }
        }
        else
            if (scriptPNJDial.blocDisplayed == 2000)
        {
            ClearArrays();
                                                                                                textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
                                                                                                choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                textLineEn[0] = "### Error in the dialogue ###";
                                                                                                textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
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
            textLine = new global::UnityScript.Lang.Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(0);
                else
                    if (choixFait == 1)
                {
                    MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // This warning runs on every frame the bloc is active, not only when a choice is
            // confirmed.
            Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"));
        }
        else
        {
            // Catch-all for any bloc number with no branch. It shows the same error text, and both
            // options end at bloc 0.
            ClearArrays();
                                                                                                textLine[0] = "### Erreur dans le dialogue ###";
                                                                                                textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
                                                                                                choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
                                                                                                choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
                                                                                                textLineEn[0] = "### Error in the dialogue ###";
                                                                                                textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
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
            textLine = new global::UnityScript.Lang.Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                choixFait = scriptPNJDial.ValidateChoice();
                ClearArrays();
                if (choixFait == 0)
                    End(0);
                else
                    if (choixFait == 1)
                {
                    MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // The bloc number is concatenated into the warning. For example, blocDisplayed 21 logs
            // the object's name, then ".js | Le bloc de texte 21 n'existe pas".
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
        }
    }

    /// <summary>
    /// Resets all four arrays. The choice arrays get numberOfChoicesMax slots and the text arrays
    /// start empty. With the default 4, choices holds four empty strings and textLine has length
    /// zero.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = new global::UnityScript.Lang.Array(new String[numberOfChoicesMax]);
        choicesEn = new global::UnityScript.Lang.Array(new String[numberOfChoicesMax]);
        textLine = new global::UnityScript.Lang.Array();
        textLineEn = new global::UnityScript.Lang.Array();
        for (int i = 0; i < choices.length; i++)
            choices[i] = string.Empty;
        for (int i = 0; i < textLine.length; i++)
            textLine[i] = string.Empty;
    }

    /// <summary>
    /// Only changes the stored bloc number. The rest of the current bloc's checks still run this
    /// frame with the same choice, and the new bloc is drawn on the next frame.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the Display coroutine with false, stores nextHop as the bloc the next conversation
    /// opens on, clears the arrays, then calls Save after the bloc number is updated. For example,
    /// End(17) from bloc 14 makes the next visit start at the router.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets the NPC's hatePlayer flag; nothing in the dialogue calls it.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five faction flags are cleared first, so at most one is true afterwards. For example,
    /// "madNPC" leaves only madNPCFaction set, and an unknown string leaves none set.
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
        else if (faction == "madNPC")
            scriptPNJ.madNPCFaction = true;
        else if (faction == "evilNPC")
            scriptPNJ.evilNPCFaction = true;
        else if (faction == "monster")
            scriptPNJ.monsterFaction = true;
        else if (faction == "passiveMonster")
            scriptPNJ.passiveMonsterFaction = true;
    }

    /// <summary>
    /// Acts only when the name actually changes, calling ChangeNamePosition before the new name is
    /// assigned.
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
    /// Fires for any collider whose root object is tagged Player. It refreshes the cached player
    /// components and language, so a language change since Start applies on the next approach.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
            if (!(playerNameValue is string))
                playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
            playerName = (string)playerNameValue;
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Disables the component when the flag for the given class is set. For example, class 1 with
    /// disableIfArcher disables it, which stops Update and so stops Dialogue. Class numbers other
    /// than 0, 1 or 2 never disable it.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && disableIfMage)
            this.enabled = false;
        else
            if (classeJoueur == 1 && disableIfArcher)
            this.enabled = false;
        else
            if (classeJoueur == 2 && disableIfKnight)
            this.enabled = false;
        playerClass = classeJoueur;
    }
}
