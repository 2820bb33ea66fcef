/*
 * Runs a branching conversation for one non-player character, drawn as numbered text blocks
 * through the PNJDialogue component on the same object. While the dialogue is shown, Update calls
 * Dialogue every frame. Dialogue rebuilds the current block's lines and choices, hands them to
 * PNJDialogue and then resets its own arrays. On Enter it reads the chosen index and either moves
 * to another block with Jump or closes and saves with End. Player references come from Start or
 * OnTriggerEnter and must be set before the first block is drawn, because the choice logic reads
 * the player's switches and inventory.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/heleneTemple")]
public class heleneTemple : MonoBehaviour
{
	/// <summary>
	/// Player-side quest and switch store, read from the player object; the quest flow calls
	/// AddQuest, FailQuest and EndOfQuest on it.
	/// </summary>
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// Lines of the current block, refilled on every frame the dialogue is shown and replaced by a
	/// new empty array right after they are sent to PNJDialogue.
	/// </summary>
	private Array textLine;

	private Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice on the frame Enter is pressed; the block branches read it
	/// only within that same frame.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size of the fixed choice arrays built by ClearArrays; block 6 fills four slots, which
	/// matches the default of 4.
	/// </summary>
	public int numberOfChoicesMax;

	private Array choices;

	private Array choicesEn;

	private int language;

	private string playerName;

	/// <summary>
	/// Checked only in VerifyClass, where player class 0 turns this component off.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last value passed to VerifyClass, kept even when no disable flag matched.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Starts the arrays as empty dynamic arrays so the first Push calls in Dialogue have something
	/// to append to.
	/// </summary>
	public heleneTemple()
	{
		textLine = new Array();
		textLineEn = new Array();
		numberOfChoicesMax = 4;
		choices = new Array();
		choicesEn = new Array();
	}

	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// When the dialogue does not open right away, the player references are left unset here
		// and are filled in later by OnTriggerEnter.
		if (!scriptPNJDial.displayRightAway)
		{
			return;
		}
		// Looks up playerName through the runtime property access and coerces it to string, so a
		// non-string value still ends up as a string.
		GameObject player = GameObject.FindWithTag("Player");
		object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
		if (!(playerNameValue is string))
		{
			playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
		}
		playerName = (string)playerNameValue;
		Switches = (Switches)player.GetComponent("Switches");
		Inventaire = (Inventory)player.GetComponent("Inventory");
		scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
		// Language 1 selects the French arrays in Dialogue; 0, the default, and any other value
		// select the English arrays.
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// Drives the whole conversation: nothing below runs unless PNJDialogue reports that it is
	/// displayed.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Each block follows the same steps every frame: push lines and choices, send the arrays for
	/// the active language, swap in fresh arrays, then act on Enter. Because the arrays are rebuilt
	/// on every frame, pushing without the reset would make them grow by one copy per frame.
	/// </summary>
	public virtual void Dialogue()
	{
		// Block 0 is the opening. For example, choosing index 0 calls Jump(1), and the checks that
		// follow test choixFait only, so no second branch fires.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Peux pas parler, j'ai du boulot");
			textLine.Push("...");
			choices.Push("J'aurais quelques questions");
			choices.Push("D'accord, au revoir");
			// The third slot is filled with a single space when the switch is missing, so the
			// choice indices stay fixed; picking that blank slot re-enters block 0 through
			// Jump(0).
			if (Switches.HasSwitch("adepteTork"))
			{
				choices.Push("Je suis là pour vous donner un coup de main");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// The English lines are empty strings and choicesEn is not filled in this block, so
			// for any language other than 1 the English arrays are passed exactly as they stand.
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
			// ValidateChoice is called only on the frame either Enter key goes down, and
			// ClearArrays runs before branching, so Jump and End start from empty arrays.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(1);
				}
				if (choixFait == 1)
				{
					End(0);
				}
				// Opens the helping path in block 3 only when the switch is set; otherwise the
				// blank slot loops back to block 0.
				if (choixFait == 2 && Switches.HasSwitch("adepteTork"))
				{
					Jump(3);
				}
				else if (choixFait == 2 && !Switches.HasSwitch("adepteTork"))
				{
					Jump(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Block 1: both questions lead to block 2 and the farewell choice returns to block 0.
			textLine.Push("Si vous avez des questions, posez les aux prêtres.");
			textLine.Push("J'ai du travail moi, le monde ne va pas s'écrouler tout seul...");
			choices.Push("S'écrouler?");
			choices.Push("Des prêtres?");
			choices.Push("D'accord, au revoir");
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
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
				if (choixFait == 2)
				{
					Jump(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Block 2 has one choice, which ends the talk with block 0 stored as the next starting
			// point.
			textLine.Push("...");
			textLine.Push("*Elle ne répond pas*");
			choices.Push("Au revoir...");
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
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Block 3 accepts the offer and moves on to the task description in block 4.
			textLine.Push("*Soudain, ses yeux s'illuminent*");
			textLine.Push("Ah ! Vous voulez servir à quelque chose ?!");
			choices.Push("Oui");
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
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Block 4 hands out the task. Both answers register the quest and give three wooden
			// buckets; they differ only in whether the talk closes or shows the instructions in
			// block 5.
			textLine.Push("Quelqu'un devrait traire les moutmouts. Essayez juste de ne pas confondre les mâles et les femelles.");
			textLine.Push(" Et ne tuez aucun moutmout !! On vous connait vous, les aventuriers...");
			choices.Push("D'accord !");
			choices.Push("Comment dois-je faire ?");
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
				// End(6) makes the next conversation open on block 6, the progress check.
				if (choixFait == 0)
				{
					Switches.AddQuest("traireMoutmouts");
					Inventaire.AjouterObjet("seauBois", 3, true);
					End(6);
				}
				// Takes the same quest and item steps as choice 0, then shows block 5 without
				// closing.
				if (choixFait == 1)
				{
					Switches.AddQuest("traireMoutmouts");
					Inventaire.AjouterObjet("seauBois", 3, true);
					Jump(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Placez-vous simplement devant un moutmout (les sortes de moutons), et utilisez un seau.");
			textLine.Push("Si le moutmout est bien une femelle, vous devriez obtenir du lait.");
			choices.Push("D'accord !");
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
					End(6);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// Block 6 uses four slots whose meaning depends on state. Slot 1 is shown only with at
			// least three milk buckets and no kill switch, slot 2 only with the kill switch, and
			// slot 3 only when neither holds. A blank slot that is selected leads to Jump(6),
			// which redraws the same block.
			textLine.Push("* Elle arrête de travailler *");
			textLine.Push("Vous avez le lait de moutmout que je vous ai demandé ?");
			choices.Push("Comment je dois procéder déja ?");
			// Possede is asked for the item name and a count of 3, matching the three buckets
			// removed in block 9.
			if (Inventaire.Possede("seauLait", 3) && !Switches.HasSwitch("moutmoutTué"))
			{
				choices.Push("Oui, voilà !");
			}
			else
			{
				choices.Push(" ");
			}
			if (Switches.HasSwitch("moutmoutTué"))
			{
				choices.Push("Heu... J'ai comme qui dirais... tué un moutmout...");
			}
			else
			{
				choices.Push(" ");
			}
			if (!Inventaire.Possede("seauLait", 3) && !Switches.HasSwitch("moutmoutTué"))
			{
				choices.Push("J'y travaille");
			}
			else
			{
				choices.Push(" ");
			}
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
					Jump(5);
				}
				// The conditions are tested again at validation time, so a state that changed
				// since the block was drawn sends the player back to block 6 instead of to the
				// reward.
				if (choixFait == 1 && Inventaire.Possede("seauLait", 3) && !Switches.HasSwitch("moutmoutTué"))
				{
					Jump(9);
				}
				else if (choixFait == 1 && (!Inventaire.Possede("seauLait", 3) || Switches.HasSwitch("moutmoutTué")))
				{
					Jump(6);
				}
				if (choixFait == 2 && Switches.HasSwitch("moutmoutTué"))
				{
					Jump(7);
				}
				else if (choixFait == 2 && !Switches.HasSwitch("moutmoutTué"))
				{
					Jump(6);
				}
				// With no milk and no kill, closes and keeps block 6 as the entry point for the
				// next talk.
				if (choixFait == 3 && !Inventaire.Possede("seauLait", 3) && !Switches.HasSwitch("moutmoutTué"))
				{
					End(6);
				}
				else if (choixFait == 3 && (Inventaire.Possede("seauLait", 3) || Switches.HasSwitch("moutmoutTué")))
				{
					Jump(6);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			// Block 7 handles a killed animal: validating fails the quest and sets block 8 as the
			// entry point from then on.
			textLine.Push("Quoi !? Je saurai m'en souvenir quand Tork reviendra !");
			textLine.Push("Vous êtes vraiment nul ! Allez, fichez le camp !");
			choices.Push("Désolé...");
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
					Switches.FailQuest("traireMoutmouts");
					End(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Block 8 closes again on 8 only, so after a failed quest every later talk opens here.
			textLine.Push("* Elle vous ignore totalement *");
			textLine.Push("...");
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
				if (choixFait == 0)
				{
					End(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			// Block 9 pays out. The quest end runs as a coroutine, three milk buckets are taken,
			// and block 10 becomes the entry point for every later talk.
			textLine.Push("Parfait ! Voici pour vous remercier !");
			textLine.Push("Maintenant laissez-moi travailler !");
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
				if (choixFait == 0)
				{
					StartCoroutine_Auto(Switches.EndOfQuest("traireMoutmouts"));
					Inventaire.RetirerObjet("seauLait", 3);
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			// Block 10 closes on itself, so the conversation stays here for good once the quest is
			// done.
			textLine.Push("* Elle est très affairée à son travail et ne vous répond pas *");
			textLine.Push("...");
			choices.Push("[La laisser tranquille]");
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
					End(10);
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
			// This line runs on every frame the block is shown, so the warning repeats for as long
			// as the error screen is open.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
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
			// Appends the offending block number to the component name in the warning text.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Rebuilds choices and choicesEn as string arrays of numberOfChoicesMax slots, for example 4
	/// slots when the default is kept, and fills choices with empty strings. The text arrays become
	/// new empty dynamic arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (Array)new string[numberOfChoicesMax];
		choicesEn = (Array)new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Changes only the block number, so the next frame of Dialogue draws the new block while the
	/// window stays open.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the window through a coroutine and stores nextHop as the block the next conversation
	/// opens on. It then clears the arrays and calls Save, so that entry point is saved too.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the character as hostile and starts a coroutine that adds the tagged player to its
	/// enemies.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags first so at most one stays set; a name that matches none of
	/// the cases leaves every flag false.
	/// </summary>
	public virtual void ChangeFaction(string faction)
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
			// Both hostile factions, evilNPC and monster, also turn off the dialogue component, so
			// the character can no longer be talked to.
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
	}

	/// <summary>
	/// Sets both the French and English names, and refreshes the dialogue's name display only when
	/// its current name matches neither of them.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (!(scriptPNJDial.nameOf == newName) && !(scriptPNJDial.nameOf == newNameEn))
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Reads the language setting again on click, so a change made in the options applies to the
	/// next conversation.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// Fills in the player references when a collider whose root object is tagged Player enters the
	/// trigger. This covers characters whose dialogue does not open right away.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			playerName = (string)playerNameValue;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class 0, 1 and 2 are checked against the mage, archer and knight flags. A match disables
	/// this component, which stops Update and so the dialogue.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher)
		{
			enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight)
		{
			enabled = false;
		}
		playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
