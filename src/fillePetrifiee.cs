/*
 * Shows a one-choice description of a statue NPC whose wording depends on the player's class. Each
 * frame while PNJDialogue is displayed, Dialogue reads blocDisplayed. Block 0 routes without
 * waiting for input, sending class 0 to block 1 and every other class to block 2, and each of
 * those blocks closes through End on Enter. playerClass comes from VerifyClass and is 0 until that
 * is called, which routes to block 1. The remaining members cache player components and the
 * language and adjust the NPC's faction, name or hostility.
 */
using System;

using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/fillePetrifiee")]
public class fillePetrifiee : MonoBehaviour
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
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	public int numberOfChoicesMax = 4;
	/// <summary>
	/// Per-frame buffers handed to PNJDialogue; the Array fields are replaced after each hand-over
	/// so pushes do not pile up across frames.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// 1 selects French; any other value, including the default 0, selects English.
	/// </summary>
	private int language;
	private string playerName;
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Set by VerifyClass and read by block 0; it starts at 0.
	/// </summary>
	private int playerClass;

	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// A dialogue shown immediately cannot wait for the trigger, so the player is found by tag
		// here.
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
	/// Dialogue re-runs every frame while displayed.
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
			// Block 0 hands PNJDialogue single-character lines and two choices whose order depends
			// on playerClass.
			textLine.Push(".");
			textLine.Push(".");
			if (playerClass == 0)
			{
				choices.Push(RuntimeServices.op_Addition(".", string.Empty));
			}
			else
			{
				choices.Push(" ");
			}
			if (playerClass != 0)
			{
				choices.Push(RuntimeServices.op_Addition(".", string.Empty));
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push(".");
			textLineEn.Push(".");
			if (playerClass == 0)
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (playerClass != 0)
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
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
			// ValidateChoice is called with no Enter check and its result is not tested, so block
			// 0 passes within one frame and the next block is picked by playerClass alone.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			// For example, playerClass 0 goes to block 1, while playerClass 1 or 2 goes to block
			// 2.
			if (playerClass == 0)
			{
				Jump(1);
			}
			else if (playerClass != 0)
			{
				Jump(2);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("* Cette pauvre fille a été changée en pierre par l'Instructeur *");
			textLine.Push("* Depuis six ans maintenant son visage est figé sur une expression d'horreur pure *");
			choices.Push("[Ne rien faire]");
			textLineEn.Push("* This poor girl has been turned into stone by the Instructor *");
			textLineEn.Push("* For six years now, her face is frozen in an expression of pure horror *");
			choicesEn.Push("[Don't do anything]");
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
			// Only an Enter press, main or keypad, closes this block; until then it is redrawn
			// each frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// End(1) leaves blocDisplayed at 1, so reopening shows this text again without
					// passing back through block 0's routing.
					End(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("* Une statue très détaillée d'une jeune fille *");
			textLine.Push("* La statue est poussiéreuse et son visage est figé sur une expression d'horreur pure *");
			choices.Push("[Ne rien faire]");
			textLineEn.Push("* A highly detailed statue of a young girl *");
			textLineEn.Push("* The statue is dusty, its face is frozen in an expression of pure horror *");
			choicesEn.Push("[Don't do anything]");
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
					// Likewise, End(2) keeps non-class-0 players on the plain statue description.
					End(2);
				}
			}
		}
		else
		{
			// Block 2000 is reported separately from other unknown block numbers; both show the
			// same lines and choices.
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
				// Repeats every frame this block is displayed.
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
				// This warning names the missing block number.
				Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
			}
		}
	}

	/// <summary>
	/// Resets all four buffers: choices gets numberOfChoicesMax empty-string slots, and the text
	/// arrays start empty.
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
	/// Only moves the block pointer; the new block is drawn on the next Update.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the Display(false) coroutine, stores nextHop as the resume block, clears the buffers
	/// and calls PNJDialogue.Save.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Only sets the hostility flag; no coroutine is started here.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}

	public virtual void ChangeFaction(string faction)
	{
		// The flags are cleared first so at most one stays set; an unknown string leaves none set.
		// No branch here disables PNJDialogue.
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
	/// Changes only the dialogue's name; ChangeNamePosition runs before nameOf is replaced, and an
	/// unchanged name does nothing.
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
	/// disableIfKnight; other values disable nothing. playerClass is stored in every case and
	/// drives block 0's routing.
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
