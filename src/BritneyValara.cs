/*
 * Runs a branching NPC conversation with three text blocs, rebuilding the French and English lines
 * and choices every frame while PNJDialogue reports its window as displayed. PNJDialogue holds the
 * shared state: blocDisplayed selects the bloc, Text and Choice receive the lines, ValidateChoice
 * returns the picked index on Enter, and Save stores where the next conversation starts. Jump
 * moves to another bloc while the window stays open, and End closes it and records the bloc to
 * open next time. Player components and the language setting are cached in Start or on trigger
 * entry, and the other public methods change faction, name or hostility, or disable the script by
 * player class.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/BritneyValara")]
public class BritneyValara : MonoBehaviour
{
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// French and English lines of the current bloc, pushed again every frame and handed to
	/// PNJDialogue.Text.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice; 0 is the first listed choice.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Size of the choice arrays that ClearArrays builds; with 4 they hold four empty strings.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// 1 selects the French arrays; any other value, including the PlayerPrefs default of 0,
	/// selects English.
	/// </summary>
	private int language;
	private string playerName;
	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	private int playerClass;
	/// <summary>
	/// Components are looked up by type name. Player data is read here only when the dialogue opens
	/// at once, since no trigger entry has filled it yet.
	/// </summary>
	public void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway == true)
		{
			playerName = (string)UnityRuntimeServices.GetProperty(GameObject.FindWithTag("Player").GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches)GameObject.FindWithTag("Player").GetComponent("Switches");
			Inventaire = (Inventory)GameObject.FindWithTag("Player").GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue runs only while the window is displayed, so no bloc is built when it is hidden.
	/// </summary>
	public void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Bloc 0 offers two choices: 0 jumps to bloc 1, 1 ends at bloc 2. Blocs 1 and 2 have one
	/// choice that ends at bloc 2. Trace: first talk shows bloc 0, picking the first answer shows
	/// bloc 1, confirming ends with bloc 2 saved, so each later talk opens at bloc 2.
	/// </summary>
	public new void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("*Dès le premier contact vous vous rendez compte que cette vieille femme n'a plus toute sa tête*");
			textLine.Push("Cui cui, cui cui les petits oiseaux...");
			choices.Push("Il n'y a pas d'oiseaux ici madame");
			choices.Push("[La laisser tranquille]");
			textLineEn.Push("* At first glance you realize that the old woman has lost her mind *");
			textLineEn.Push("Cui cui, cui cui little birds...");
			choicesEn.Push("Their's no birds around ma'am");
			choicesEn.Push("[Leave her alone]");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Swapping in new arrays stops next frame's Push calls from adding the same lines
				// again to the ones just shown.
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
				// The choice is read before ClearArrays, and the arrays are reset before Jump or
				// End changes the bloc.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Jump keeps the window open, so the next frame builds bloc 1.
					Jump(1);
				}
				if (choixFait == 1)
				{
					// End(2) saves bloc 2 as the start of the next conversation.
					End(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("*Elle vous regarde un moment sans comprendre puis retourne à son activité*");
			textLine.Push("Cui cui, cui cui les petits oiseaux...");
			choices.Push("[La laisser tranquille]");
			textLineEn.Push("* She looks at you blankly for a moment. Then, returns to her activity *");
			textLineEn.Push("Cui cui, cui cui little birds...");
			choicesEn.Push("[Leave her alone]");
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
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Cui cui, cui cui les petits oiseaux...");
			textLine.Push("Venez voir maman, venez voir maman Britney...");
			choices.Push("[Laisser Britney tranquille]");
			textLineEn.Push("Cui cui, cui cui little birds...");
			textLineEn.Push("Come to mama, come to mama Britney...");
			choicesEn.Push("[Leave Britney alone]");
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
			}
		}
		else
		{
			// Any other bloc number shows an error message with two answers; both end at bloc 0,
			// and the second also prints a hint to the console. 2000 logs that a choice is
			// unassigned, other numbers log the missing bloc number, and the warning repeats each
			// frame the bloc stays displayed.
			if (scriptPNJDial.blocDisplayed == 2000)
			{
				// ClearArrays runs first so the error text is written into freshly sized choice
				// arrays.
				ClearArrays();
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
				textLineEn[0] = "### Error in the dialogue ###";
				textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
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
				// Logged every frame, not only when Enter is pressed.
				Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
			}
			else
			{
				ClearArrays();
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
				textLineEn[0] = "### Error in the dialogue ###";
				textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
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
				// The log includes blocDisplayed so the missing bloc can be found.
				Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
			}
		}
	}

	/// <summary>
	/// Choice arrays become numberOfChoicesMax slots of empty strings; text arrays become new empty
	/// arrays.
	/// </summary>
	public new void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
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
	/// Only changes the bloc; the window stays displayed and Update renders the new bloc next
	/// frame.
	/// </summary>
	public new void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Display(false) runs as a coroutine, while the bloc change and Save happen at once in this
	/// frame without waiting for it.
	/// </summary>
	public new void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Flags the NPC as hostile, then adds the Player-tagged object to its enemies through a
	/// coroutine.
	/// </summary>
	public new void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first so at most one ends up set; an unrecognised string
	/// leaves every flag false.
	/// </summary>
	public new void ChangeFaction(string faction)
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
	/// Only acts when the name differs; ChangeNamePosition is called before the new name is
	/// assigned.
	/// </summary>
	public new void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Checks the root's tag so any child collider of the player counts. Caches the player's
	/// components and reloads the language each time the player enters.
	/// </summary>
	public new void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			playerName = (string)UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class codes: 0 mage, 1 archer, 2 knight. Setting enabled to false stops Update, so this
	/// script no longer drives the dialogue; playerClass is stored in every case.
	/// </summary>
	public new void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage == true)
		{
			enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher == true)
		{
			enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight == true)
		{
			enabled = false;
		}
		playerClass = classeJoueur;
	}
}
