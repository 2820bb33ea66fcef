/*
 * Runs a branching conversation for one NPC, drawing one dialogue block per frame while the
 * attached PNJDialogue reports it is displayed. Update calls Dialogue, which picks the block from
 * scriptPNJDial.blocDisplayed, pushes that block's lines and choices, hands them to PNJDialogue's
 * Text and Choice, and then replaces the arrays so the next frame starts empty. When Return or
 * Enter is pressed, the index from ValidateChoice selects either Jump, which moves to another
 * block, or End, which closes the display, sets the block to resume at and saves. Player
 * components and the language come from Start or from the player entering the trigger, and further
 * helpers turn the NPC hostile, change its faction, rename it or disable the script by player
 * class.
 */
#pragma warning disable 168
#pragma warning disable 219
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/mageBanditCampW")]
public class mageBanditCampW : MonoBehaviour
{
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// Lines shown when language is 1; the other value set uses textLineEn and choicesEn.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Index returned by ValidateChoice, where 0 is the first choice pushed in the current block.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Length of the fixed choice arrays that ClearArrays builds, 4 by default.
	/// </summary>
	public int numberOfChoicesMax = 4;

	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Read from the "Language" player preference, defaulting to 0; only the value 1 selects the
	/// non-En arrays.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Read by VerifyClass, which pairs this flag with class 0, the archer flag with 1 and the
	/// knight flag with 2.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	private int playerClass;

	/// <summary>
	/// Fetches this object's dialogue and NPC components; player references are fetched here only
	/// when displayRightAway is set, otherwise they stay unset until OnTriggerEnter fills them.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is read by a runtime property lookup on StatsPlayer and coerced to
			// string.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue runs every frame the dialogue is displayed, so each block is rebuilt and redrawn
	/// each frame until the block changes or the display closes.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Blocks form this path: 0 leads to 1 or ends; 1 and 2 end at block 2 or go to 3; 3 goes to 4,
	/// 4 goes to 5, and 5 ends at block 2. For example, choosing the second option in block 1 gives
	/// Jump(3), then 4, 5, and End(2), so the next conversation opens on block 2.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("*Se parlant à lui-même*");
			textLine.Push("Il nous voit... il nous observe... tout le temps... tout le temps...");
			choices.Push("Wow ! C'est vous qui avez tracé ça par terre ?");
			choices.Push("[Mieux vaut le laisser tranquille]");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// The arrays are replaced right after being handed over, so the next frame's pushes
			// start from zero; otherwise two frames would leave four lines in the array instead of
			// two.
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
			// GetKeyDown is true only on the frame the key goes down, so one press validates one
			// choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before moving on, so the next block does not inherit this
				// block's entries.
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(1);
				}
				if (choixFait == 1)
				{
					// Ending at 0 means the next conversation starts again at the first block.
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Ca ? De quoi ? Oh !");
			textLine.Push("\"Ca\" ?!! L'oeil de K'ek ! Il nous regarde... en ce moment... Il vous juge...");
			choices.Push("Heu, ok... Je ferais mieux de vous laisser...");
			choices.Push("K'ek ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
				{
					// Leaving at block 2 makes later conversations open on the muttering block,
					// which still offers the K'ek branch.
					End(2);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("*Se parlant à lui-même*");
			textLine.Push("Il sait... il sait ce que vous avez fait ! TOUT ce que vous avez fait !");
			choices.Push("Heu... d'accord... Bonne journée");
			choices.Push("Parlez-moi de K'ek, c'est votre dieu ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
				{
					End(2);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Only one choice is pushed, so choixFait can only be 0 here.
			textLine.Push("Ouiiii... K'ek... Le tout puissant !");
			textLine.Push("Le clairvoyant, K'ek !");
			choices.Push("Parlez-moi de lui");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
				{
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Il nous regarde... Il nous juge !");
			textLine.Push("Mais il est content... Je suis sûr qu'il est fier de mon oeuvre !");
			choices.Push("Votre oeuvre ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
				{
					Jump(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Vous verrez, le moment venu, vous verrez... Tout le monde verra !");
			textLine.Push("Mais pas maintenant... Seul K'ek peux voir pour l'instant...");
			choices.Push("Heu, d'accord. Je vais vous laisser");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
				{
					// Like block 1, this ends on block 2 rather than 0, so finishing the branch
					// never returns to the opening.
					End(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// No choices are pushed, and validation here only clears the arrays without Jump or
			// End, so blocDisplayed stays at 6.
			textLine.Push(string.Empty);
			textLine.Push(string.Empty);
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			// The arrays are reset first, so the indexed writes below go into fresh arrays, with
			// the choice arrays sized by numberOfChoicesMax.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
			// This warning runs every frame the block is shown, not only when a key is pressed.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Catches any block number not handled above and shows the same error screen.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
			// The warning includes the unmatched block number to show which jump or end value led
			// here.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Choice arrays are rebuilt at a fixed length of numberOfChoicesMax, and choices is filled
	/// with empty strings; the text arrays start empty, so the second loop runs zero times.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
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
	/// Only the block number changes; the dialogue stays displayed, so the next frame's Dialogue
	/// draws the new block.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the display by coroutine, stores the block to resume at, resets the arrays and then
	/// calls Save; Save runs after blocDisplayed is set, so it sees the new value.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// The hate flag is set before the player is passed to the AddToEnemies coroutine.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first, so at most one ends up true; for example "monster"
	/// sets only monsterFaction, and an unknown string leaves all five false.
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
		}
		else if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
		}
		else if (faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// Acts only when the name differs; ChangeNamePosition is called before the new name is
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

	public virtual void OnTriggerEnter(Collider col)
	{
		// Checking the root's tag lets a collider on any child of the player object count.
		if (col.transform.root.tag == "Player")
		{
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class 0, 1 or 2 disables this component when the matching flag is set, which stops Update
	/// and so the dialogue; other values disable nothing, and playerClass is stored in every case.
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
