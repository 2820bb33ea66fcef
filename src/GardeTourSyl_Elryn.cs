/*
 * Runs a branching conversation for an NPC. While the sibling PNJDialogue component reports itself
 * displayed, each frame rebuilds the current bloc's lines and answer options and hands them to
 * that component. The current bloc number lives in scriptPNJDial.blocDisplayed: Jump moves it, and
 * End hides the window, resets the number and saves. Player references and the language setting
 * are fetched in Start when the dialogue shows right away, and otherwise when the player's root
 * object enters this trigger. One player switch, set once the potion shop is asked about, changes
 * bloc 1's third answer.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Besides the dialogue, holds helpers that make the NPC hostile, change its faction or shown name,
/// or disable this component for chosen player classes.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/GardeTourSyl_Elryn")]
public class GardeTourSyl_Elryn : MonoBehaviour
{
	/// <summary>
	/// Player's switch store, assigned in Start or OnTriggerEnter. Blocs 1 and 2 call it, so one of
	/// those must have run before those blocs show.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// Sibling component that owns display state, the current bloc number, choice validation and
	/// saving; Start must run before Update uses it.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current bloc, filled and handed over within the same frame.
	/// </summary>
	private Array textLine;

	/// <summary>
	/// Lines shown when language is not 1. Only bloc 3 pushes a non-empty entry.
	/// </summary>
	private Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice. It matches the push order of the choices array, so 0 is
	/// the first option pushed.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Length of the string arrays ClearArrays allocates for choices and choicesEn. It defaults to
	/// 4 in the constructor and can be changed in the Inspector.
	/// </summary>
	public int numberOfChoicesMax;

	/// <summary>
	/// French answer options for the current bloc, in the order their indices are checked after
	/// validation.
	/// </summary>
	private Array choices;

	private Array choicesEn;

	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0. A value of 1 selects the French arrays,
	/// and any other value selects the *En arrays.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Checked only in VerifyClass, against class code 0.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class code passed to VerifyClass, stored even when the component is not disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Starts the arrays empty so the first Dialogue call can push into them.
	/// </summary>
	public GardeTourSyl_Elryn()
	{
		textLine = new Array();
		textLineEn = new Array();
		numberOfChoicesMax = 4;
		choices = new Array();
		choicesEn = new Array();
	}

	/// <summary>
	/// Caches the two sibling components. Player data is fetched here only for dialogues shown
	/// immediately, because no trigger entry precedes them.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// Reads playerName by name at runtime and coerces a non-string result to string before
			// the cast, so the cast below does not fail on other types.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			this.playerName = (string)playerNameValue;
			this.Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Builds the dialogue only while the window is shown, so blocs cost nothing when it is hidden.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Picks the block for scriptPNJDial.blocDisplayed. Paths run 0→7→8→9→(end or 10)→11→(end or
	/// 12)→end, and 0→1→(end, 7 or 2)→2→3→(5 or 4→5)→6→end. Every numbered bloc pushes its lines,
	/// shows them, and on Return or keypad Enter validates the choice and moves on.
	/// </summary>
	public virtual void Dialogue()
	{
		// Bloc 0 is the entry point, because End resets the number to 0.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("* Il vous regarde en souriant *");
			textLine.Push("Bonjour !");
			choices.Push("C'est quoi cette énorme tour ?");
			choices.Push("[Le laisser tranquille]");
			choices.Push("Bonjour, vous pourriez me renseigner ?");
			// English placeholders keep the same count as the French lines. They are shown only
			// when language is not 1.
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Fresh arrays after each hand-off. Lines are pushed again every frame, and
				// without this reset they would pile up from one frame to the next.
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
			// The key check comes after the text is shown, so a validated choice still applies to
			// the bloc the player sees this frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// Clears the arrays right after validation, so the next bloc starts from empty
				// arrays.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(7);
				}
				if (choixFait == 1)
				{
					End(0);
				}
				if (choixFait == 2)
				{
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Bien-sûr !");
			textLine.Push("Qu'est-ce que vous voulez savoir ?");
			choices.Push("Rien, je voulais juste savoir si vous pouviez le faire");
			choices.Push("C'est quoi cette grosse tour ?");
			// Once the switch is set, the third option becomes a single space. This keeps index 2
			// in place, and picking it jumps back to bloc 1, redisplaying it.
			if (!Switches.HasSwitch("boutiquePotionsRenseignee"))
			{
				choices.Push("Je suis à la recherche d'un certain Hairy Polter, il habite ici");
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
					End(0);
				}
				if (choixFait == 1)
				{
					Jump(7);
				}
				// Both index-2 branches test the switch again instead of remembering what was
				// shown. The switch is not changed between display and validation within this
				// bloc, so they agree.
				if (choixFait == 2 && !Switches.HasSwitch("boutiquePotionsRenseignee"))
				{
					Jump(2);
				}
				else if (choixFait == 2 && Switches.HasSwitch("boutiquePotionsRenseignee"))
				{
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Hairy Polter... Hmmmm, laissez-moi réfléchir...");
			textLine.Push("Ah oui ! L'alchimiste...");
			choices.Push("Vous savez où je pourrais le trouver ?");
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
					// Sets the switch before the jump. From now on bloc 1 no longer offers the
					// alchemist question, and choosing index 2 there loops back to bloc 1.
					Switches.AddSwitch("boutiquePotionsRenseignee");
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Il habite justement dans ce quartier.");
			textLine.Push("Entre la caserne et le manoir han~ le manoir !");
			choices.Push("Super, merci !");
			choices.Push("Le manoir quoi ?");
			textLineEn.Push(string.Empty);
			// The only non-empty English line in the numbered blocs. It is shown as the second
			// line when language is not 1.
			textLineEn.Push("Between the haunt~ the mansion !");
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
				if (choixFait == 1)
				{
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Non, rien, ma langue a fourcher c'est tout...");
			textLine.Push("Ce manoir est parfaitement normal, héhé.");
			choices.Push("...D'accord... Hé bien merci !");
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
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Attendez !");
			textLine.Push("Je pense que vous aurez plus de chance de trouver l'alchimiste dans son magasin.");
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
					Jump(6);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Son échoppe se trouve dans les bas quartiers.");
			textLine.Push("Vous ne pouvez pas la manquer, elle est indiquée par un panneau.");
			choices.Push("Super, encore merci pour ces informations");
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
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("* Il réprime un frisson *");
			textLine.Push("C'est la tour des mages. Il y a pas mal d'années, de nombreux mages la fréquentaient.");
			choices.Push("Mais plus maintenant ?");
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
					Jump(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			textLine.Push("Non. Plus depuis longtemps.");
			textLine.Push("Ces deux dernières décénies, les évènements dramatiques impliquant des mages ont poussé la ville a les bannir.");
			choices.Push("Quels évènements ?");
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
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("Oh, la routine :");
			textLine.Push("Brûlages accidentels de villages, transformations de gens en poulets, Namok, ...");
			choices.Push("Je vois... Au revoir !");
			choices.Push("La tour ne sert plus à rien alors ?");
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
				if (choixFait == 1)
				{
					Jump(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("Certaines personnes disent que des mages y vivent encore.");
			textLine.Push("Mais on en a plus vu sortir depuis au moins 15 ans, je doute que quoique ce soit y vive encore.");
			choices.Push("Hein ?! Vous n'êtes jamais rentré ?");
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
					Jump(11);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Vous êtes fou ?! Vous y entreriez, vous ?");
			textLine.Push("Le Myrne sait ce que ces mages y ont fait !");
			choices.Push("Hé bien d'accord, merci pour cette leçon d'histoire");
			choices.Push("Vous avez bien dû y entrer pour mettre les mages dehors, non ?");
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
				if (choixFait == 1)
				{
					Jump(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			textLine.Push("Oui... Hem... à propos de ça...");
			textLine.Push("En fait on a juste scellé l'entrée. On laisse sortir les mages mais personne ne peux y entrer...");
			choices.Push("Ah... D'accord. Hé bien merci, bonne journée");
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
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@dialogues.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@dialogues.example ###";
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
			// Only textLine is renewed here. The other three arrays keep the values assigned above
			// until ClearArrays runs on validation.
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
			// Logged every frame while bloc 2000 is shown, not only when a choice is made.
			Debug.LogWarning(RuntimeServices.op_Addition(base.name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Fallback for any bloc number without a block, for example 13. It shows the same
			// error screen, and choosing either option ends the dialogue.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@dialogues.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@dialogues.example ###";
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
			// Builds the warning from the object's name and the bloc number. For bloc 13 it reads
			// "<name>.js | Le bloc de texte 13 n'existe pas" and is logged each frame while shown.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Replaces all four arrays. choices and choicesEn become fixed arrays of numberOfChoicesMax
	/// entries, and textLine and textLineEn become empty growable arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		// A string[] is stored in the UnityScript Array fields. With the default of 4, choices
		// then holds four empty strings after the loop below.
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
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
	/// Only changes the bloc number. The new bloc is built on the next Update while the window is
	/// still displayed.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation. Passing 0, as every call here does, makes the next conversation
	/// start at bloc 0.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// Runs the hide routine as a coroutine, so the window may finish hiding over later frames
		// while the steps below run at once.
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		// Saves after the bloc number is reset, so the stored state holds the restart bloc.
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Flags the NPC as hostile to the player. What follows is left to the PNJ component.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}

	/// <summary>
	/// Sets exactly one of five faction flags from a fixed set of strings.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		// All five flags are cleared first. An unrecognised string, such as "Monster" with a
		// capital M, leaves the NPC with no faction flag set.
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
	/// Does nothing when the name is unchanged, so repeated calls with the same name do not move
	/// the name display again.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			// Called before the new name is assigned, so PNJDialogue still holds the old name
			// during this call.
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Fills the same player references as Start for dialogues that are not shown right away. They
	/// are refreshed on each entry.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		// Tests the root object's tag, so a child collider of the player also counts.
		if (col.transform.root.tag == "Player")
		{
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			this.playerName = (string)playerNameValue;
			this.Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class codes are 0 for mage, 1 for archer and 2 for knight, matched to the three disable
	/// flags. For example, code 1 with disableIfArcher set disables the component, which stops
	/// Update and so the dialogue.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if ((classeJoueur == 0 && disableIfMage) || (classeJoueur == 1 && disableIfArcher) || (classeJoueur == 2 && disableIfKnight))
		{
			base.enabled = false;
		}
		// Stored even when the component stays enabled, including for codes outside 0 to 2.
		playerClass = classeJoueur;
	}
}
