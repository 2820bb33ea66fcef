/*
 * Drives one blacksmith NPC's scripted conversation on top of a PNJDialogue component on the same
 * object. On each frame that PNJDialogue reports itself displayed, Dialogue rebuilds the French
 * and English lines and choices for the current blocDisplayed number. It passes the set that
 * matches the saved language to PNJDialogue, and on Return or keypad Enter reads the chosen index
 * and either moves to another block with Jump or closes the conversation with End. Player
 * components are fetched in Start when the dialogue shows at once, and otherwise when the player
 * enters a trigger. Other public methods change the PNJ's faction, name and hostility, or this
 * component's enabled state.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/\u002D Dialogues/ForgeronWLB")]
public class ForgeronWLB : MonoBehaviour
{
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// French lines of the current block; the French set is shown only when language is 1.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	/// <summary>
	/// English lines, shown for any language value other than 1, including the default 0.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice for the last Enter press; 0 is the first
	/// choice.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Slot count that ClearArrays gives choices and choicesEn; with the default of 4, indices 0 to
	/// 3 exist after a clear.
	/// </summary>
	public int numberOfChoicesMax = 4;

	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Read from the Language PlayerPrefs key with 0 as the default, so a player who never set it
	/// gets English.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Checked by VerifyClass against class numbers 0, 1 and 2 respectively.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	private int playerClass;

	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// When the dialogue opens at once there may be no trigger entry first, so the player's
		// components are fetched here by the Player tag; otherwise OnTriggerEnter fetches them.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = ((string)UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void Update()
	{
		// Dialogue runs every frame while the box is shown, so each block rebuilds its text every
		// frame and reacts on the frame Enter goes down.
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		// Branch graph: block 0 either ends (choice 0) or goes to block 1 (choice 1); blocks 1, 2
		// and 3 each advance by one on choice 0; block 4 ends. End resets to block 0, so the next
		// talk starts at the greeting again.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Alors ? On compte se rendre au donjon, hein ?");
			textLine.Push("Je peux te vendre tout ce qu\'il faut pour survivre là-dedans.");
			choices.Push("D\'accord, merci");
			choices.Push("Dites donc, ils ont déja vécu vos objets");
			textLineEn.Push("So ? You\'re planning to go to the dungeon, right ?");
			textLineEn.Push("I can sell you everything you need to survive in there.");
			choicesEn.Push("Okay, thanks.");
			choicesEn.Push("Wait a minute ! Your stuff isn\'t really new, is it ?");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// The arrays just passed are replaced rather than emptied, so the pushes on the
				// next frame start from a new array instead of appending to the two lines already
				// there.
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
				// ValidateChoice supplies the index of the highlighted choice; the arrays are
				// cleared before branching so the next block starts from fresh arrays.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				if (choixFait == 1)
				{
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Oui... je...");
			textLine.Push("Certains objets reviennent parfois on va dire...");
			choices.Push("Je vois...");
			textLineEn.Push("No... I...");
			textLineEn.Push("Let\'s say that... some items sometimes come back... ");
			choicesEn.Push("I see...");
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
					// Blocks 1 to 3 offer a single choice, so only index 0 is handled; any other
					// index leaves the block unchanged and it is redrawn on the next frame.
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Hey, tout le monde y trouve son compte !");
			textLine.Push("Moi, je vend mes armes et armures, les aventuriers en profitent...");
			choices.Push("...");
			textLineEn.Push("Hey... Everyone is happy like that !");
			textLineEn.Push("I sell weapons and armors, and adventurers get benefits from that...");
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
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Avec ça ils trouvent les restes d\'autres aventuriers et me revendent leur équipement.");
			textLine.Push("Que je peux ensuite revendre ! Le Myrne m\'en est témoin, j\'adore cet endroit !");
			choices.Push("Vous ne reverez pas mon équipement...");
			textLineEn.Push("With that, they find other adventurers\' remains, and sell me their belongings.");
			textLineEn.Push("And I can sell back that stuff ! The Myrne be my witness, I love this place !");
			choicesEn.Push("You won\'t see my stuff again...");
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
			textLine.Push("Ah ah, c\'est vous qui le dites !");
			textLine.Push("A bientot !");
			choices.Push("Au revoir");
			textLineEn.Push("Ah ah, we\'ll see !");
			textLineEn.Push("...Well... I will...");
			choicesEn.Push("Goodbye");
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
					// Last block of this branch; End hides the box and resets to block 0.
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Block 2000 shows a fixed error text. ClearArrays first gives choices and choicesEn
			// numberOfChoicesMax slots, so the writes at indices 0 and 1 fall inside them whenever
			// that value is at least 2.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
			// Logged on every frame this block stays displayed, not only when Enter is pressed.
			Debug.LogWarning(name + ".js | Un choix n\'est pas assigné");
		}
		else
		{
			// Any blocDisplayed without a branch, such as 5 or -1, shows the same error text as
			// block 2000, and both listed choices close it with End(0).
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
			// The warning names the missing block number and repeats on each frame the error stays
			// shown.
			Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n\'existe pas");
		}
	}

	/// <summary>
	/// Resets all four working arrays: the two choice arrays get numberOfChoicesMax slots, and the
	/// two text arrays become new arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Each choices slot starts as an empty string instead of null.
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	public virtual void Jump(int nextHop)
	{
		// Only changes the block number; the new block's text is built by Dialogue on the next
		// frame that the box is displayed.
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Order matters here: the hide coroutine is started, the block number is reset, the arrays are
	/// cleared, and Save is called once blocDisplayed already holds nextHop.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	public virtual void AttackPlayer()
	{
		// hatePlayer is set before AddToEnemies starts; the player is looked up by the Player tag
		// at call time.
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	public virtual void ChangeFaction(string faction)
	{
		// All five faction flags are cleared first, so at most one is true afterwards; an
		// unrecognised string leaves the PNJ with no faction.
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
			// evilNPC and monster also disable the PNJDialogue component; the other factions leave
			// it as it was.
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

	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		// The dialogue's name is refreshed only when it matches neither new name; for example,
		// renaming to the name already shown skips the refresh.
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	public virtual void OnMouseDown()
	{
		// Re-reading here picks up a language change made since Start or the last trigger entry.
		language = PlayerPrefs.GetInt("Language", 0);
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// The root's tag is tested, so a collider on any child of the player object counts as the
		// player.
		if (col.transform.root.tag == "Player")
		{
			playerName = ((string)UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void VerifyClass(int classeJoueur)
	{
		// At most one check can fire; for example, class 1 with disableIfArcher set disables this
		// component, which stops Update and so the dialogue. playerClass is recorded whatever the
		// result.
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
