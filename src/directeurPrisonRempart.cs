/*
 * Drives one NPC's branching conversation as a Unity component. On each frame where the sibling
 * PNJDialogue reports it is displayed, Dialogue looks up PNJDialogue.blocDisplayed, fills that
 * bloc's text lines and player choices, and hands them to PNJDialogue; on Enter it reads the
 * chosen index and routes to another bloc. Jump changes the bloc and keeps the conversation open.
 * End closes it, stores the bloc to resume from on the next opening, and calls Save. Player
 * references and the language setting are cached in Start, only when the dialogue shows right
 * away, or when the player's root object enters the trigger. One branch turns the NPC hostile, and
 * any bloc number without a case falls through to an error bloc.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/directeurPrisonRempart")]
public class directeurPrisonRempart : MonoBehaviour
{
	/// <summary>
	/// Player components cached by Start or OnTriggerEnter from the object tagged Player or its
	/// root; none of these is read by the dialogue below.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Lines for the current bloc, filled and then replaced with a new empty Array on every frame
	/// the bloc is shown, so pushes never pile up across frames.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice; 0 is the first choice pushed for the bloc, 1
	/// the second, and so on.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Length of the fixed arrays that ClearArrays gives to choices and choicesEn; the error blocs
	/// write indexes 0 and 1 into them, so this needs to be at least 2.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; 1 selects the French arrays
	/// textLine/choices, and any other value selects the En arrays.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Checked by VerifyClass against class numbers 0, 1 and 2 respectively; a match disables this
	/// component.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	private int playerClass;
	
	/// <summary>
	/// References are only fetched here when displayRightAway is set; otherwise they wait for
	/// OnTriggerEnter. PNJDialogue and PNJ are looked up by name on the same GameObject and are
	/// required by Update and every bloc.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = ((Switches)player.GetComponent("Switches"));
			Inventaire = ((Inventory)player.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer)player.GetComponent("StatsPlayer"));
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	public virtual void Update()
	{
		// Dialogue runs once per frame while the window is open, so every bloc rebuilds its
		// content each frame and polls the Enter keys.
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	/// <summary>
	/// State machine keyed on scriptPNJDial.blocDisplayed. Each bloc follows the same order: push
	/// lines and choices, pass the arrays for the current language to PNJDialogue, replace those
	/// arrays, then on Enter validate the choice, clear, and Jump or End. Clearing before Jump/End
	/// matters because the next frame's bloc starts pushing onto whatever the arrays hold.
	/// </summary>
	public virtual void Dialogue()
	{
		// Bloc 0 is the entry point: choice 0 goes to bloc 11, choice 1 to bloc 1.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Oh non !");
			textLine.Push("Le démon ! Je sais pourquoi vous êtes descendu sous la Surface !!");
			choices.Push("Restez tranquille et il ne vous arrivera rien");
			choices.Push("Ah ? Pourquoi ?");
			// The En arrays get one empty string per line, so when language is not 1 the window
			// receives two empty lines and no pushed choices.
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1)
			{
				// Text and Choice receive the same Array objects that are then replaced on the
				// next lines, so the fields start empty on the following frame.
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
			// Return and the keypad Enter both confirm; GetKeyDown is true only on the frame the
			// key goes down, so one press validates once.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Runs before routing, so the arrays are reset whichever branch is taken; a choice
				// index with no matching branch leaves the bloc unchanged and it is redrawn next
				// frame.
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(11);
				}
				if (choixFait == 1)
				{
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Bloc 1: choice 0 goes to bloc 2, choice 1 detours through bloc 17, which leads back
			// to bloc 2.
			textLine.Push("* Bouhouhouuuu.... *");
			textLine.Push("Je savais que ce n'étais pas bien de boire tant de vin, et...");
			choices.Push("Hein ?");
			choices.Push("[Le laisser continuer]");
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
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(17);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Bloc 2: choice 0 goes to bloc 5 (key and belongings branch), choice 1 to bloc 3.
			textLine.Push("Quoi ? Vous n'êtes pas un démon vengeur envoyé pour me faire payer mon crime ?");
			textLine.Push("A cause de ce poteau sur lequel j'ai uriné la nuit dernière...");
			choices.Push("Ben... non...");
			choices.Push("Heu... Si ! Et vous feriez mieux de vous repentir !");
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
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Bloc 3 has a single choice; confirming closes the dialogue with End(4), so the next
			// opening starts at bloc 4.
			textLine.Push("* Il commence a prier très rapidement *");
			textLine.Push("* Vous ne comprenez pas vraiment ce qu'il dit à cause de son accent mais l'expression \"vessie tentatrice\" semble souvent ressortir *");
			choices.Push("On ne déconne pas avec les poteaux par ici...");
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
					End(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Bloc 4 also ends at 4, so each later conversation replays this bloc.
			textLine.Push("* Beuheuheuuu *");
			textLine.Push("Je suis tellement désolé...");
			choices.Push("Continuez a parler et je vous réduit en cendres");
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
					End(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			// Bloc 5: choice 0 goes to bloc 7 (key), choice 1 to bloc 6 (belongings).
			textLine.Push("Ah... Heu... Bien... bien...");
			textLine.Push("Oubliez ça d'accord ?");
			choices.Push("Bon... je cherche la clé pour sortir d'ici");
			choices.Push("Je cherche a récupérer mes affaires");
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
					Jump(7);
				}
				if (choixFait == 1)
				{
					Jump(6);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// Bloc 6: choice 0 goes to bloc 8, choice 1 to bloc 7; blocs 6 and 7 point to each
			// other, so the player can ask both questions in either order before leaving.
			textLine.Push("Hum...");
			textLine.Push("Normalement tout doit se trouver dans la salle en face.");
			choices.Push("Parfait ! [Partir]");
			choices.Push("Et la clé pour sortir ?");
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
					Jump(8);
				}
				if (choixFait == 1)
				{
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			// Bloc 7: choice 0 goes to bloc 8, choice 1 back to bloc 6.
			textLine.Push("Dans ce casier juste ici.");
			textLine.Push("Entre la bibliothèque et le secrétaire.");
			choices.Push("Parfait ! [Partir]");
			choices.Push("Et mes affaires ? Elles sont où ?");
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
					Jump(8);
				}
				if (choixFait == 1)
				{
					Jump(6);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Bloc 8 either turns the NPC hostile (choice 0) or leads to bloc 9 (choice 1).
			textLine.Push("Hey mais ! Attendez !");
			textLine.Push("Vous ne croyez quand-même pas que je vais vous laisser quitter ma prison !");
			choices.Push("Mourrez ! [Attaquer]");
			choices.Push("...Hey tout le monde ! La nuit passé le directeur a uri~");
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
					// The order matters. ChangeFaction("evilNPC") sets the evil flag and disables
					// PNJDialogue, the player is then added to the NPC's enemies through a PNJ
					// coroutine, and End(8) hides the window and saves bloc 8.
					ChangeFaction("evilNPC");
					StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
					End(8);
				}
				if (choixFait == 1)
				{
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			// Bloc 9 ends at 10, and bloc 10 ends at 10 too, so later visits always show bloc 10.
			textLine.Push("Shhht ! Shhht !");
			textLine.Push("Très bien ! Partez ! Vous ne survivrez pas une journée à Rempart de toute façon !");
			choices.Push("C'est ce qu'on verra, adieu !");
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
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("Vous n'êtes pas revenu pour vous rendre j'imagine...");
			textLine.Push("Je me trompe ?");
			choices.Push("Non, je ne faisais que passer");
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
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			// Bloc 11, reached from choice 0 of bloc 0, always continues to bloc 12.
			textLine.Push("Maudit démon !");
			textLine.Push("Vous êtes couvert du sang d'innocents ! Ces pauvres gardes étaient à un jour de la retraite !");
			choices.Push("Arrêtez de jouer les malins. Je ne voulais tuer personne...");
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
					Jump(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			// Bloc 12: choice 0 goes to bloc 13, choice 1 straight to bloc 14; bloc 13 also leads
			// to bloc 14.
			textLine.Push("Dans ce cas, j'espère que vous souhaitez la mort de votre famille...");
			textLine.Push("Si je suis votre logique absurde c'est le seul moyen pour qu'ils survivent.");
			choices.Push("TOUTE MA FAMILLE EST MORTE !!");
			choices.Push("Bon, encore un mot et je serai obligé de vous tuer, vous aussi");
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
					Jump(13);
				}
				if (choixFait == 1)
				{
					Jump(14);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			textLine.Push("Bien ! Vous comprenez pourquoi on vous a enfermé dans ce cas...");
			textLine.Push("Maudit démon...");
			choices.Push("Bon, encore un mot et je serai obligé de vous tuer aussi");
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
					Jump(14);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 14)
		{
			// Bloc 14 ends at 15, the bloc shown on every later opening of this path.
			textLine.Push("* Sarcastique * Une attitude de héros, sans aucun doute...");
			textLine.Push("Quittez ma prison, vermine. Vous ne survivrez pas un jour à Remparts de toute façon.");
			choices.Push("Les paris sont ouverts");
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
					End(15);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 15)
		{
			// Bloc 15: choice 0 goes to bloc 16, which repeats the key location and ends at 15
			// again; choice 1 ends at 15 directly.
			textLine.Push("Vous êtes encore là ?");
			textLine.Push("Vous avez peur de ce qui vous attends dehors ?");
			choices.Push("Je cherche la clé de la sortie");
			choices.Push("Je ne faisais que passer");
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
					Jump(16);
				}
				if (choixFait == 1)
				{
					End(15);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 16)
		{
			textLine.Push("Dans ce casier juste ici.");
			textLine.Push("Entre la bibliothèque et le secrétaire.");
			choices.Push("Parfait ! J'ai bien fait de vous épargner");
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
					End(15);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 17)
		{
			// Bloc 17 has one choice and rejoins the main line at bloc 2.
			textLine.Push("Ce poteau ! Je... Il se dressait là au milieu du chemin, je ne pouvais pas résister !");
			textLine.Push("Ma vessie allait exploser si je ne le faisais pas !");
			choices.Push("Mais qu'est-ce que vous racontez ?! Votre histoire n'a aucun intéret !");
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
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Bloc 2000 is an explicit error bloc. ClearArrays runs first so choices and choicesEn
			// are fixed arrays of numberOfChoicesMax entries before indexes 0 and 1 are written.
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
			// Only textLine is replaced after display here; the choice arrays keep their fixed
			// contents until the next ClearArrays.
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Both choices end at bloc 0, so the next opening restarts the conversation
					// from the beginning.
					End(0);
				}
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logged on every frame the error bloc stays on screen, not once.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Any blocDisplayed value without its own case, for example 18 or a negative number,
			// lands here with the same bilingual error message and reset to bloc 0.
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
			// Names the missing bloc number in the warning, for example a bloc value of 18 on an
			// object called Guard logs "Guard.js | Le bloc de texte 18 n'existe pas".
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}
	
	/// <summary>
	/// Gives both choice arrays a fixed length of numberOfChoicesMax, default 4, and fills the
	/// French one with empty strings. It also swaps both line arrays for new empty Arrays. Called
	/// after every validated choice and by End.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Uses choices.length, that is numberOfChoicesMax, so with the default of 4 the French
		// choices become four empty strings.
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Only changes the bloc number; the window stays open and Dialogue draws the new bloc on the
	/// next frame.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts PNJDialogue's Display(false) coroutine to hide the window, then stores nextHop as the
	/// bloc the next conversation opens on. Save is called last, after blocDisplayed already holds
	/// the new value.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the NPC as hating the player and adds the player to its enemies through a PNJ
	/// coroutine, without touching the faction flags.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// Clears all five faction flags before setting one, so at most one is true afterwards; an
	/// unrecognised name leaves all five false.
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
			// The evilNPC and monster factions also disable PNJDialogue, which stops its displayed
			// state from driving this component's Update.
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
	/// Sets both names on PNJ; PNJDialogue's position and name are refreshed only when its current
	/// nameOf matches neither the new name nor the new English name.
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
	/// Re-reads the language setting on click, so a change made in settings applies to the next
	/// conversation opened this way.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		// Compares the tag of the root transform, so a collider on any child of the player object
		// counts as the player.
		if (col.transform.root.tag == "Player")
		{
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = ((Switches)col.transform.root.GetComponent("Switches"));
			Inventaire = ((Inventory)col.transform.root.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer"));
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class numbers are 0, 1 and 2, checked against disableIfMage, disableIfArcher and
	/// disableIfKnight in that order. A match disables this component, which stops Update and so
	/// the dialogue. playerClass is stored in every case, even when the component is disabled.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else
		{
			if (classeJoueur == 1 && disableIfArcher)
			{
				enabled = false;
			}
			else
			{
				if (classeJoueur == 2 && disableIfKnight)
				{
					enabled = false;
				}
			}
		}
		playerClass = classeJoueur;
	}
	
	public virtual void Main()
	{
	}
}
