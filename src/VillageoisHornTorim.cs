/*
 * Runs a villager's dialogue as a per-frame state machine on the dialogue component's
 * blocDisplayed. Block 0 greets with three choices, block 1 answers the queen question, blocks 2
 * and 3 form a two-page reply, and 2000 or any other number shows an error. Each frame the lines
 * and choices for both languages are pushed into UnityScript arrays, and the set matching language
 * goes to the dialogue component. On Enter the validated choice leads to Jump or End. Player
 * references come from Start when displayRightAway is set and otherwise from OnTriggerEnter. End
 * also calls Save, and ChangeFaction, AttackPlayer and VerifyClass change the PNJ component or
 * this script's enabled flag.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/VillageoisHornTorim")]
public class VillageoisHornTorim : MonoBehaviour
{
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// PNJ component on the same object; AttackPlayer and ChangeFaction write its flags.
	/// </summary>
	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	private UnityScript.Lang.Array textLine;

	private UnityScript.Lang.Array textLineEn;

	private int choixFait;

	public int numberOfChoicesMax;

	/// <summary>
	/// Growable array filled with Push, so its length is the number of options pushed for the
	/// current block.
	/// </summary>
	private UnityScript.Lang.Array choices;

	private UnityScript.Lang.Array choicesEn;

	private int language;

	/// <summary>
	/// Read from StatsPlayer through a runtime property lookup and coerced to string when needed.
	/// </summary>
	private string playerName;

	/// <summary>
	/// Checked by VerifyClass against player class codes 0, 1 and 2.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class code passed to VerifyClass, stored whether or not the script was disabled.
	/// </summary>
	private int playerClass;

	public VillageoisHornTorim()
	{
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Length that ClearArrays gives the choice arrays.
		numberOfChoicesMax = 4;
		choices = new UnityScript.Lang.Array();
		choicesEn = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// A dialogue shown right away may reach Update before any trigger entry, so the player is
		// found by tag here to fill the same references OnTriggerEnter sets.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is looked up by property name at runtime; a non-string value is coerced
			// before the cast.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			playerName = (string)playerNameValue;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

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
			textLine.Push("Pfff... J\'ai faim !");
			textLine.Push("J\'ai faim, j\'ai faim, j\'ai faim !");
			choices.Push("C\'est pas de chance...");
			choices.Push("Qu\'est-ce que tu fais ici ?");
			// The third choice is always pushed so index 2 exists; without the reineHorn switch it
			// is a single-space entry.
			if (Switches.HasSwitch("reineHorn"))
			{
				choices.Push("Qu\'est-ce que tu peux me dire sur la disparition de la reine ?");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("Hummff... I\'m hungry !");
			textLineEn.Push("Hungry, hungry, hungryyyy !");
			choicesEn.Push("That\'s unfortunate...");
			choicesEn.Push("What are you doing here ?");
			if (Switches.HasSwitch("reineHorn"))
			{
				choicesEn.Push("What can you tell me about the queen\'s disappearance ?");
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
				// Fresh arrays after handing them over keep the next frame's Push calls from
				// appending to the options just shown.
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown fires only on the frame the key goes down, so one press validates one
			// choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Cleared before branching so the block reached next starts from empty arrays.
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
				// The switch is checked again at validation: with reineHorn, choice 2 goes to
				// block 1; without it, choice 2 is the blank entry and Jump(0) keeps the greeting
				// open.
				if (choixFait == 2 && Switches.HasSwitch("reineHorn"))
				{
					Jump(1);
				}
				else if (choixFait == 2 && !Switches.HasSwitch("reineHorn"))
				{
					Jump(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Pas grand chose. Elle a disparue il y a quelques années je crois.");
			textLine.Push("Je ne suis ici que depuis un mois donc je ne sais pas.");
			choices.Push("D\'accord, merci");
			textLineEn.Push("Not so much. She disappeared a few years ago I think.");
			textLineEn.Push("I\'m only here for a month so I don\'t know.");
			choicesEn.Push("Ok. Thanks");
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
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Oh, un peu tout. J\'aide au port et parfois aux champs.");
			textLine.Push("J\'essaye de me rendre utile pour ne pas passer pour un profiteur.");
			choices.Push("...");
			textLineEn.Push("Oh, everything and nothing. I help at the port, sometimes in the fields.");
			textLineEn.Push("I try to make myself useful, I don\'t want to be seen as a profiteer.");
			choicesEn.Push("...");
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
					// Block 2's only choice continues to block 3 instead of ending, so the "what
					// are you doing here" reply runs 0 to 2 to 3 and then ends.
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Mais pour être honnête je me tourne les pouces la moitié du temps.");
			textLine.Push("C\'est vraiment tranquille ici.");
			choices.Push("D\'accord");
			textLineEn.Push("But to be honest I twiddle my thumbs half the time.");
			textLineEn.Push("It\'s really quiet here.");
			choicesEn.Push("Ok");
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
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Error blocks reset the arrays first and then write indices 0 and 1 directly instead
			// of pushing.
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
					// Both choices end the dialogue at block 0; choice 1 also prints a hint to the
					// console.
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logged on every frame this block stays displayed, not only on Enter.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
		}
		else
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
			// Names the object and the block number that had no matching branch, built with
			// RuntimeServices string addition.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
		}
	}

	/// <summary>
	/// Builds both choice arrays from string arrays of numberOfChoicesMax length, replaces both
	/// line lists with new empty ones, and then sets each choice to an empty string.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int i = default(int);
		for (i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		int j = default(int);
		for (j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	public virtual void Jump(int nextHop)
	{
		// Only changes the block number; the dialogue stays open and the next Update draws the new
		// block.
		scriptPNJDial.blocDisplayed = nextHop;
	}

	public virtual void End(int nextHop)
	{
		// Closes the display through a coroutine, stores the next starting block (0 from every
		// caller here), resets the arrays and then calls Save on the dialogue component.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}

	public virtual void ChangeFaction(string faction)
	{
		// All five flags are cleared first so at most one ends up true; an unrecognised string
		// such as "guard" leaves all five false.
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

	public virtual void ChangeName(string newName)
	{
		// Calls ChangeNamePosition only when the name actually differs, before the new name is
		// assigned.
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Refreshes the same references Start fills, each time a collider with a Player-tagged
		// root enters, so the language setting is reread on every entry.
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

	public virtual void VerifyClass(int classeJoueur)
	{
		// Codes 0, 1 and 2 are each matched with one disable flag; for example VerifyClass(1) with
		// disableIfArcher set turns this component off, which stops Update and therefore the
		// dialogue. Any other code only records playerClass.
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
}
