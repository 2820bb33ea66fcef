/*
 * Runs a branching dialogue for a ghost character, one numbered block at a time. Each frame that
 * the sibling PNJDialogue reports as displayed, Dialogue rebuilds the lines and choices for
 * blocDisplayed and hands one language's set to PNJDialogue. On Enter it reads the validated
 * choice and then either jumps to another block or ends the conversation. Player components are
 * cached in Start when displayRightAway is set, or in OnTriggerEnter. Switches must be cached
 * before block 3 is shown or any choice that touches quests is validated. The "prisonWLB" quest is
 * added when the player agrees to help and ended in block 4.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/fantomeGardienWLB")]
public class fantomeGardienWLB : MonoBehaviour
{
	public virtual void  Main()
	{
	}
	
	/// <summary>
	/// Player's switch and quest store; it stays null until Start (with displayRightAway) or
	/// OnTriggerEnter assigns it.
	/// </summary>
	private Switches Switches;
	
	private PNJDialogue scriptPNJDial;
	
	private PNJ scriptPNJ;
	
	private StatsPlayer scriptStatsPlayer;
	
	private Inventory Inventaire;
	
	/// <summary>
	/// French lines collected for the current block; they are replaced by a fresh array after being
	/// handed to PNJDialogue, so the next frame does not append to old lines.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Choice index returned by ValidateChoice, counted from 0 in the order the choices were
	/// pushed.
	/// </summary>
	private int choixFait;
	
	/// <summary>
	/// Number of slots ClearArrays gives each choice array.
	/// </summary>
	public int numberOfChoicesMax = 4;
	
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Read from the "Language" preference, default 0; 1 selects the French arrays and any other
	/// value the English ones.
	/// </summary>
	private int language;
	
	private string playerName;
	
	/// <summary>
	/// The three disable flags are read only by VerifyClass.
	/// </summary>
	public bool disableIfMage;
	
	public bool disableIfArcher;
	
	public bool disableIfKnight;
	
	private int playerClass;
	
	/// <summary>
	/// Without displayRightAway the player fields stay null here and are filled only when the
	/// player enters the trigger.
	/// </summary>
	public virtual void  Start()
	{
		scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
		scriptPNJ = (PNJ) GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			this.playerName = (string) UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			this.Switches = (Switches) player.GetComponent("Switches");
			this.Inventaire = (Inventory) player.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
			this.language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Dialogue runs every frame while displayed, so each block is rebuilt every frame; GetKeyDown
	/// makes a choice fire once per key press.
	/// </summary>
	public virtual void  Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	public virtual void  Dialogue()
	{
		// Block 0: choice 0 goes to block 2 and choice 1 to block 1. Choice 2 adds the quest and
		// ends the conversation, with block 3 as the next start.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("...Libè-bè-res....");
			textLine.Push("...Philas....");
			choices.Push("Je vous demande pardon ?");
			choices.Push("Hey ! Un fantôme qui parle !");
			choices.Push("D'accord");
			textLineEn.Push("...Free...");
			textLineEn.Push("...Philas...");
			choicesEn.Push("I beg your pardon ?");
			choicesEn.Push("Cool ! A speaking ghost !");
			choicesEn.Push("Alright");
			// Only the shown language's pair is replaced here; the other pair is emptied by
			// ClearArrays once a choice is validated.
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
			{
				// ClearArrays runs before branching so the target block starts from empty arrays
				// on the next frame.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(1);
				}
				if (choixFait == 2)
				{
					this.Switches.AddQuest("prisonWLB");
					End(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Block 1 has a single choice, which leads back to block 0.
			textLine.Push("...");
			textLine.Push("......");
			choices.Push("... ?");
			textLineEn.Push("...");
			textLineEn.Push("......");
			choicesEn.Push("... ?");
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Block 2: accepting gives the same result as choice 2 of block 0, adding the quest
			// and ending at block 3.
			textLine.Push("...B-B-Brise...");
			textLine.Push("...les sc-sc-sceaux...");
			choices.Push("C'est d'accord");
			textLineEn.Push("...B-B-Break...");
			textLineEn.Push("...the s-s-seals...");
			choicesEn.Push("No problem");
			choicesEn.Push("That\'s animal abuse ! Oh ! Wait...");
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					this.Switches.AddQuest("prisonWLB");
					End(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Block 3 is where later conversations start. A blank third choice is pushed when the
			// switch is unset, so that choice index 2 always refers to the same slot.
			textLine.Push("...Libè-bè-res....");
			textLine.Push("...Philas....");
			choices.Push("C'est d'accord");
			choices.Push("Comment ?");
			if (this.Switches.HasSwitch("prisonierWLBVaincu"))
			{
				choices.Push("C'est fait !");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("...Free...");
			textLineEn.Push("...Philas...");
			choicesEn.Push("Alright, I\'ll do it");
			choicesEn.Push("How ?");
			if (this.Switches.HasSwitch("prisonierWLBVaincu"))
			{
				choicesEn.Push("Done !");
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(3);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
				// Example: with prisonierWLBVaincu unset, choice 2 calls Jump(3), which redisplays
				// this same block; with it set, choice 2 moves to block 4.
				if ((choixFait == 2) && this.Switches.HasSwitch("prisonierWLBVaincu"))
				{
					Jump(4);
				}
				else if ((choixFait == 2) && !this.Switches.HasSwitch("prisonierWLBVaincu"))
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Block 4: accepting starts the EndOfQuest coroutine for the quest, closes the
			// dialogue and calls Desactive on the PNJ component.
			textLine.Push("Merciiiiiiii.....");
			textLine.Push("* Il devient flou puis disparait complètement *");
			choices.Push("Ces fantomes me filent toujours la chair de poule...");
			textLineEn.Push("Thaaaaanksss....");
			textLineEn.Push("* He begin to fuzz, then disappears completely *");
			choicesEn.Push("These ghost always give me the chills...");
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					StartCoroutine(this.Switches.EndOfQuest("prisonWLB"));
					End(3);
					scriptPNJ.Desactive();
					End(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Block 2000 shows the same error text as the final fallback. It writes that text by
			// index into the arrays just reset by ClearArrays.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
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
			// This warning is logged on every frame the block stays displayed, not only when Enter
			// is pressed.
			Debug.LogWarning(name + ".js | Un choix n\'est pas assigné");
		}
		else
		{
			// Fallback for any block number not handled above; either choice ends the conversation
			// with block 0 as the next start.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
			if (this.language == 1)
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
			if ((Input.GetKeyDown(KeyCode.KeypadEnter)) || (Input.GetKeyDown(KeyCode.Return)))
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
			// The warning includes the unknown block number, and it repeats on every frame while
			// the block is shown.
			Debug.LogWarning((name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed) + " n\'existe pas");
		}
	}
	
	/// <summary>
	/// Rebuilds the choice arrays with numberOfChoicesMax slots and the text arrays as empty. For
	/// example, a value of 4 gives four choice slots, and the French ones are filled with empty
	/// strings.
	/// </summary>
	public virtual void  ClearArrays()
	{
		choices = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
		choicesEn = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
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
	/// Only changes the block number; the next Update call builds and shows the new block.
	/// </summary>
	public virtual void  Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Hides the dialogue through PNJDialogue's Display(false) coroutine and sets the block the
	/// next conversation opens on. It then resets the arrays and calls Save on PNJDialogue.
	/// </summary>
	public virtual void  End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the PNJ as hating the player and starts its AddToEnemies coroutine with the
	/// Player-tagged object.
	/// </summary>
	public virtual void  AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// All five faction flags are cleared first, so a recognised name leaves exactly one set and an
	/// unrecognised name leaves none. The evilNPC and monster factions also disable the dialogue
	/// component.
	/// </summary>
	public virtual void  ChangeFaction(string faction)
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
	}
	
	/// <summary>
	/// Both name fields on PNJ are always set. The dialogue's name is refreshed only when its
	/// current name matches neither the French nor the English new name.
	/// </summary>
	public virtual void  ChangeName(string newName, string newNameEn)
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
	/// Clicking the character rereads the language preference, so a changed setting applies to the
	/// next text shown.
	/// </summary>
	public virtual void  OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	/// <summary>
	/// The root's tag is tested, so colliders on the player's child objects also count. Components
	/// are then read from the root object.
	/// </summary>
	public virtual void  OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			this.playerName = (string) UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches) col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class 0 is checked against disableIfMage, 1 against disableIfArcher and 2 against
	/// disableIfKnight. For example, class 1 with disableIfArcher set disables this component,
	/// which stops Update and so the dialogue. The class is recorded in every case.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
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
