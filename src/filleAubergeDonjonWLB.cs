/*
 * Runs a short branching conversation for one NPC, once per frame while its PNJDialogue reports it
 * is displayed. Dialogue reads PNJDialogue.blocDisplayed as the current block and hands that
 * block's lines and choices to PNJDialogue in French or English. When Enter is pressed, it reads
 * the chosen index back through ValidateChoice. Jump moves to another block of the same
 * conversation, while End closes the display, leaves blocDisplayed at a resume block and calls
 * Save. Player components and the language setting are cached in Start or when the player enters
 * the trigger, and the remaining methods change the NPC's faction, name or hostility.
 */
using System;

using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/filleAubergeDonjonWLB")]
public class filleAubergeDonjonWLB : MonoBehaviour
{
	/// <summary>
	/// Player component references, filled in Start when displayRightAway is set and otherwise in
	/// OnTriggerEnter.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Per-frame buffers: French in textLine/choices, English in textLineEn/choicesEn; Dialogue
	/// pushes into both sets but hands only one pair to PNJDialogue.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice on the latest Enter press; 0 is the first choice pushed for
	/// the block.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Slot count for the choices arrays rebuilt by ClearArrays; with 4, each reset yields four
	/// empty choice slots.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// 1 selects the French buffers; any other value, including the PlayerPrefs default 0, selects
	/// English.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Read by VerifyClass against the player class index passed to it.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	private int playerClass;

	/// <summary>
	/// PNJDialogue and PNJ are looked up by name on this same GameObject; Update dereferences
	/// scriptPNJDial every frame, so it has to be found here.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// A dialogue shown immediately cannot wait for the trigger, so the player is found by tag
		// instead.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue re-runs every frame while displayed, so each block re-pushes and re-sends its text
	/// every frame.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// Both language sets are built each frame even though only the selected pair is shown.
			textLine.Push("Hey !");
			textLine.Push("Salut beau blond !");
			choices.Push("Salut !");
			textLineEn.Push("Hey !");
			textLineEn.Push("Hello handsome !");
			choicesEn.Push("Hi !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Replacing the arrays right after handing them over keeps the next frame's Push
				// calls from appending a second copy of the same lines.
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
			// Only an Enter press, main or keypad, commits a choice; until then the block is
			// simply redrawn.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// An index not tested here leaves blocDisplayed unchanged, so the same block shows
				// again next frame.
				if (choixFait == 0)
				{
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("T'es venu te suicider ici, toi aussi ?");
			textLine.Push("Tu sais combien de gens ont passé le Crâne et sont revenus pour en parler ?");
			choices.Push("Laisse-moi deviner, zéro ?");
			choices.Push("Heu, non...");
			textLineEn.Push("You came to kill yourself here, too?");
			textLineEn.Push("You know how many people have walked through the Skull and came back to talk?");
			choicesEn.Push("Let me guess, zero ?");
			choicesEn.Push("Well, no...");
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
				// Both answers lead to block 2; the choice only changes the player's line.
				if (choixFait == 0)
				{
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Zéééééro ! Tu penses être différent ? Meilleur que les autres ?");
			textLine.Push("Laisse-moi te dire un truc Bouchon, tu l'es pas !");
			choices.Push("On verra...");
			textLineEn.Push("Zeeeero ! You think you're different ? Better than others ?");
			textLineEn.Push("Let me tell you something Honey, you're not !");
			choicesEn.Push("We'll see...");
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
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("C'est ça...");
			textLine.Push("Adieu Trésor !");
			choices.Push("Adieu");
			choices.Push("On se revoit dans 10 minutes...");
			textLineEn.Push("Yeah... right...");
			textLineEn.Push("Farewell then !");
			choicesEn.Push("Farewell");
			choicesEn.Push("See you in ten minutes...");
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
				// Either answer ends on block 4, so the conversation runs blocks 0 to 3 once and
				// blocDisplayed is left at 4 for the next time it opens.
				if (choixFait == 0)
				{
					End(4);
				}
				if (choixFait == 1)
				{
					End(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("C'est quand tu veux mon grand...");
			textLine.Push("A moins que t'ait les jetons ?");
			choices.Push("Nope !");
			textLineEn.Push("Whenever you want big boy...");
			textLineEn.Push("Or are you scared ?");
			choicesEn.Push("Nope !");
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
					// End(4) keeps the NPC on this same block, so every later visit repeats it.
					End(4);
				}
			}
		}
		else
		{
			// Block 2000 is reported separately from other unknown block numbers, though both
			// paths show the same two lines and two choices.
			if (scriptPNJDial.blocDisplayed == 2000)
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
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0)
					{
						// Both choices close the dialogue and reset blocDisplayed to 0.
						End(0);
					}
					else if (choixFait == 1)
					{
						print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
						End(0);
					}
				}
				// Runs every frame this block is displayed, so the warning repeats until the
				// player confirms.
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
				// Unlike the 2000 case, this warning names the missing block number.
				Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
			}
		}
	}

	/// <summary>
	/// Resets all four buffers: choices gets numberOfChoicesMax slots set to empty strings, and the
	/// text arrays start empty. Dialogue calls this right after each ValidateChoice, and End calls
	/// it too.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int i = 0;
		while (i < choices.length)
		{
			choices[i] = string.Empty;
			i++;
		}
		int j = 0;
		while (j < textLine.length)
		{
			textLine[j] = string.Empty;
			j++;
		}
	}

	/// <summary>
	/// Only moves the block pointer; the display stays open and the new block is drawn on the next
	/// Update.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the Display(false) coroutine, stores nextHop as the block to resume at, clears the
	/// buffers and calls PNJDialogue.Save. For example, End(4) leaves blocDisplayed at 4.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets the hostility flag and starts PNJ.AddToEnemies with the object tagged Player.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first so at most one stays set; an unrecognized string
	/// leaves none set.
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
			// For evilNPC and monster, the PNJDialogue component is also disabled.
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
	/// Stores both names on PNJ; PNJDialogue repositions and re-reads the name only when its
	/// current nameOf matches neither new name. For example, passing its current French name skips
	/// the refresh.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Re-reads the language so a setting changed since Start or the trigger applies when the NPC
	/// is clicked.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Using the root lets a collider on any child of the player object count.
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
	/// Class 0 is tested against disableIfMage, 1 against disableIfArcher and 2 against
	/// disableIfKnight; other values disable nothing. A disabled component gets no Update, so
	/// Dialogue stops running. playerClass is stored in every case.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0)
		{
			if (disableIfMage)
			{
				enabled = false;
			}
		}
		else if (classeJoueur == 1)
		{
			if (disableIfArcher)
			{
				enabled = false;
			}
		}
		else if (classeJoueur == 2)
		{
			if (disableIfKnight)
			{
				enabled = false;
			}
		}
		playerClass = classeJoueur;
	}
}
