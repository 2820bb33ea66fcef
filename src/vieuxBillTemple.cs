/*
 * Drives a branching conversation for one NPC as a state machine keyed on the PNJDialogue
 * component's blocDisplayed number. While the dialogue is displayed, Dialogue runs every frame. It
 * builds the lines and choices for the current bloc and hands them to PNJDialogue. On Enter or
 * Return it reads the chosen index, then either moves to another bloc with Jump or closes the
 * conversation with End, which also sets the bloc the next conversation opens on. The player's
 * "adepteTork" switch decides which choices appear and where they lead, so the player's components
 * must be cached, in Start or OnTriggerEnter, before a bloc reads Switches. Other methods change
 * the NPC's name, faction, hostility or enabled state.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/vieuxBillTemple")]
public class vieuxBillTemple : MonoBehaviour
{
	/// <summary>
	/// Player component holding named story switches; only "adepteTork" is queried here, and it
	/// stays null until Start or OnTriggerEnter assigns it.
	/// </summary>
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current bloc; filled each frame and replaced after being shown so lines
	/// do not pile up across frames.
	/// </summary>
	private Array textLine;

	/// <summary>
	/// English counterparts, shown when language is not 1; the blocs push empty strings into it.
	/// </summary>
	private Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice for the last confirmation; each bloc maps it to a Jump or
	/// an End.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Slot count for the fixed-size choice arrays ClearArrays builds; with 4, choices holds
	/// indices 0 to 3.
	/// </summary>
	public int numberOfChoicesMax = 4;

	private Array choices;

	private Array choicesEn;

	/// <summary>
	/// Value of the "Language" PlayerPrefs key; 1 selects the French arrays, any other value the
	/// English ones.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Set in the Inspector; VerifyClass turns this component off when the class number it receives
	/// matches one of these flags.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class number passed to VerifyClass, recorded whether or not the component was disabled.
	/// </summary>
	private int playerClass;

	public vieuxBillTemple()
	{
		// Built here so Dialogue can Push into them on its first frame, before ClearArrays has
		// ever run.
		textLine = new Array();
		textLineEn = new Array();
		choices = new Array();
		choicesEn = new Array();
	}

	public virtual void Start()
	{
		// Looked up by type name; both components must sit on this GameObject, since Update
		// dereferences scriptPNJDial every frame.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// Only a dialogue that opens immediately caches the player here; otherwise OnTriggerEnter
		// does it when the player walks in.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = (string)UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Polls every frame; the conversation advances only through Dialogue, so nothing happens while
	/// the dialogue is hidden.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// One branch per bloc number. Each branch rebuilds its text every frame and then checks the
	/// keys. GetKeyDown is true only on the frame the key went down, so one press moves at most one
	/// bloc, even though the new bloc is drawn on the next frame.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// Runs every frame of bloc 0; ChangeName only repositions the name label when the
			// displayed name differs, so repeated calls do little.
			ChangeName("Vieux Bill", "Vieux Bill");
			textLine.Push("Salut gamin !");
			textLine.Push("T'es une nouvelle recrue du Temple?");
			// All three choice slots are pushed either way, with a single-space entry in the slot
			// of an option that is not offered, so indices 0, 1 and 2 keep fixed positions
			// whatever the switch.
			if (!Switches.HasSwitch("adepteTork"))
			{
				choices.Push("Le Temple?");
			}
			else
			{
				choices.Push(" ");
			}
			if (!Switches.HasSwitch("adepteTork"))
			{
				choices.Push("Moi ? Non");
			}
			else
			{
				choices.Push(" ");
			}
			if (Switches.HasSwitch("adepteTork"))
			{
				choices.Push("Ouep");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// Only the shown language's arrays are replaced with new ones; that reset keeps the
			// next frame from appending to this frame's lines.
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Without the switch, picks 0 and 1 both lead to bloc 1, and the blank pick 2
				// stays on bloc 0. With it, the blanks 0 and 1 stay on bloc 0, and pick 2 opens
				// bloc 8. Jump(0) just redraws the same bloc.
				if (choixFait == 0 && !Switches.HasSwitch("adepteTork"))
				{
					Jump(1);
				}
				else if (choixFait == 0 && Switches.HasSwitch("adepteTork"))
				{
					Jump(0);
				}
				if (choixFait == 1 && !Switches.HasSwitch("adepteTork"))
				{
					Jump(1);
				}
				else if (choixFait == 1 && Switches.HasSwitch("adepteTork"))
				{
					Jump(0);
				}
				if (choixFait == 2 && Switches.HasSwitch("adepteTork"))
				{
					Jump(8);
				}
				else if (choixFait == 2 && !Switches.HasSwitch("adepteTork"))
				{
					Jump(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// A single choice, so only index 0 is handled; it leads to bloc 2.
			textLine.Push("Ici c'est l'Temple de Tork.");
			textLine.Push("C'est ici qu'vivent ses adeptes en attendant la fin du Bien");
			choices.Push("Hein ?!");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Tork nous a promis une vie dans un monde où règnera le Mal.");
			textLine.Push("Génial, non ?");
			choices.Push("Pas trop non");
			choices.Push("Hum... oui... A bientot... (quel cinglé)");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(3);
				}
				// Ending here stores bloc 5, so the next conversation opens with the returning
				// greeting instead of the introduction.
				if (choixFait == 1)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Ahah, ahhh ces jeunes... Ah mais oui !");
			textLine.Push("J'ai oublié d'te dire qu'il a aussi promis plein de bananes !");
			choices.Push("Ah d'accord ! Alors là je comprend mieux !");
			choices.Push("Des bananes?");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Accepting the answer leads to the advice about priests in bloc 7; asking
					// about bananas leads to bloc 4.
					Jump(7);
				}
				if (choixFait == 1)
				{
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Bon écoutes... T'as pas l'air très en phase avec la réalité mon gars.");
			textLine.Push("Le mieux c'est que t'ailles parler à un prêtre du Temple, ils répondront à toutes tes questions.");
			choices.Push("D'accord, merci");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Salut gamin !");
			textLine.Push("Quoi de neuf?");
			choices.Push("Pas grand chose, au revoir");
			// As in bloc 0, the second slot is filled either way so index 1 keeps its meaning.
			if (Switches.HasSwitch("adepteTork"))
			{
				choices.Push("J'ai finalement rejoins le Temple !");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(5);
				}
				// Picking the blank second slot without the switch jumps to bloc 5 again, which
				// only redraws it.
				if (choixFait == 1 && Switches.HasSwitch("adepteTork"))
				{
					Jump(6);
				}
				else if (choixFait == 1 && !Switches.HasSwitch("adepteTork"))
				{
					Jump(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// Reached only from bloc 5 with the switch set; closing stores bloc 5 again.
			textLine.Push("Super ça ! ...Hey ! T'as senti ça?! Brrrrr...");
			textLine.Push("C'est le regard de ma femme Helene... Elle me regarde je l'sens. Vaut mieux qu'je r'prenne le travail.");
			choices.Push("Au revoir Bill");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Si tu veux nous rejoindre ou en apprendre plus sur notre Empereur-Dieu,");
			textLine.Push("je te conseille de parler à un des prêtres.");
			choices.Push("D'accord, merci");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Entry point for players who already have the switch; index 0 starts the task in bloc
			// 11, index 1 declines through bloc 9.
			textLine.Push("Bienvenue alors, mon gars !");
			textLine.Push("On a justement besoin d'un peu de main d'oeuvre en plus ici.");
			choices.Push("Qu'est-ce que je peux faire pour vous aider ?");
			choices.Push("Je ne cherche pas de travail pour l'instant");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(11);
				}
				if (choixFait == 1)
				{
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("D'accord, d'accord.");
			textLine.Push("N'hésites pas a revenir me voir si tu changes d'avis.");
			choices.Push("Ok");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Declining stores bloc 10, whose two choices lead to the same blocs 11 and 9
					// as bloc 8.
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("Salut mon gars !");
			textLine.Push("Tu viens pour nous aider ?");
			choices.Push("Exactement");
			choices.Push("Pas vraiment, non.");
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(11);
				}
				if (choixFait == 1)
				{
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			// This bloc pushes no choices, and its confirmation only clears the arrays without
			// calling Jump or End, so blocDisplayed stays 11.
			textLine.Push("Quelqu'un doit traire les moutmouts.");
			textLine.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Shows a fixed error message in both languages, written by index into the arrays
			// ClearArrays has just rebuilt.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Either choice closes the dialogue and stores bloc 0, so the next conversation
				// restarts from the opening.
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
			// Logged on every frame this bloc is displayed, not only when a choice is confirmed.
			Debug.LogWarning(RuntimeServices.op_Addition(base.name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Fallback for any bloc number without a branch, such as 12; it shows the same error
			// text as bloc 2000.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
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
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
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
			// Names the GameObject and the bloc number; for bloc 12 it logs the object's name
			// followed by ".js | Le bloc de texte 12 n'existe pas".
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Resets all four arrays. The choice arrays become fixed-size string arrays of
	/// numberOfChoicesMax slots, and the text arrays become new empty arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (Array)new string[numberOfChoicesMax];
		choicesEn = (Array)new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		int i = 0;
		// Writes an empty string into each choice slot; with numberOfChoicesMax of 4 this sets
		// indices 0 to 3.
		while (true)
		{
			int choiceIndex = i;
			Array choiceArray = choices;
			if (choiceIndex >= choiceArray.length)
			{
				break;
			}
			choices[i] = string.Empty;
			i++;
		}
		int j = 0;
		while (true)
		{
			int lineIndex = j;
			Array lineArray = textLine;
			if (lineIndex >= lineArray.length)
			{
				break;
			}
			textLine[j] = string.Empty;
			j++;
		}
	}

	/// <summary>
	/// Only changes the bloc number; the branch for the new bloc builds its text on the next
	/// Update.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation and picks where the next one starts. It hides the dialogue through
	/// its Display coroutine, sets blocDisplayed to nextHop and clears the arrays. Save runs last,
	/// after the new bloc number is set.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hostile and starts its AddToEnemies coroutine with the object tagged
	/// Player.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags before setting one, so at most one is true; an unrecognised
	/// string leaves all five false. The evilNPC and monster factions also disable the dialogue
	/// component.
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
	/// Sets both language names on the PNJ. The dialogue's name label is refreshed only when its
	/// current name equals neither new name, which avoids repositioning it on every frame of bloc
	/// 0.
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
	/// Rereads the language preference whenever the NPC is clicked, so a changed setting is picked
	/// up before the next lines are chosen.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language");
	}

	/// <summary>
	/// Caches the same player components as Start, taken from the root of the entering collider so
	/// a child collider of the player also counts.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			playerName = (string)UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Class numbers 0, 1 and 2 are checked against disableIfMage, disableIfArcher and
	/// disableIfKnight in turn. A match sets enabled to false, which stops Update and with it the
	/// conversation. Any other number disables nothing.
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
}
