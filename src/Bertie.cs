/*
 * Runs one NPC's branching conversation as a state machine whose cursor is the sibling PNJDialogue
 * component's blocDisplayed number. While the dialogue is displayed, Update calls Dialogue every
 * frame. Dialogue rebuilds the current bloc's lines and choices in French and English, gives the
 * selected language's set to PNJDialogue, and, when Enter is pressed, reads the chosen index and
 * moves the cursor. Jump moves to another bloc and keeps the box open. End closes the box, stores
 * the bloc where the next conversation will start, and saves. Quest progress is read from and
 * written to the player's Switches and Inventory components, which Start or OnTriggerEnter fetch
 * before the dialogue can run.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Dialogue script for one NPC: bloc 0 to 8 lead to a letter quest, bloc 9 routes on quest
/// switches, bloc 10 to 19 resolve the quest, and any other bloc shows an error screen.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/Bertie")]
public class Bertie : MonoBehaviour
{
	/// <summary>
	/// The player's switch and quest store, fetched in Start or OnTriggerEnter; blocs 7, 9, 13 and
	/// 14 read or change it.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// Sibling dialogue component: its blocDisplayed field is the cursor that Dialogue branches on,
	/// and it draws whatever Text and Choice receive.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// The player's inventory; bloc 0 checks it for the letter item on every frame it is shown.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French text lines for the current bloc, pushed anew on each frame and replaced with a fresh
	/// Array after being handed to PNJDialogue.
	/// </summary>
	private Array textLine;

	/// <summary>
	/// English counterpart of textLine, filled in parallel with it.
	/// </summary>
	private Array textLineEn;

	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice on the last confirmation; each bloc compares it
	/// with 0 or 1 to pick the next bloc.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size of the fixed choice arrays that ClearArrays allocates; the error screens write choice
	/// slots 0 and 1 into them by index.
	/// </summary>
	public int numberOfChoicesMax;

	/// <summary>
	/// French choice labels for the current bloc, in the order their indexes are matched against
	/// choixFait.
	/// </summary>
	private Array choices;

	private Array choicesEn;

	/// <summary>
	/// Language selector read from PlayerPrefs "Language" with a default of 0; only the value 1
	/// shows the French buffers, and every other value shows English.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Checked by VerifyClass: when the player's class code matches a set flag, this component
	/// disables itself.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class code passed to VerifyClass, stored whether or not the component was disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Starts with empty buffers and a limit of four choices. Dialogue pushes into these buffers
	/// before anything has cleared them.
	/// </summary>
	public Bertie()
	{
		textLine = new Array();
		textLineEn = new Array();
		numberOfChoicesMax = 4;
		choices = new Array();
		choicesEn = new Array();
	}

	/// <summary>
	/// Caches the sibling dialogue and NPC components. Player references are fetched here only when
	/// the dialogue opens right away. In every other case OnTriggerEnter must fill them before
	/// Dialogue runs, because bloc 0 reads Inventaire as soon as it is shown.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// The player name is read as a dynamic property of StatsPlayer and coerced to a
			// string.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Drives the conversation once per frame, but only while PNJDialogue reports the box as
	/// displayed.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Each bloc runs the same steps on every frame. It pushes two text lines and its choice labels
	/// into both language buffers, gives the selected pair to PNJDialogue, and replaces that pair
	/// with new Arrays so the next frame starts empty. If Enter was pressed, it reads the chosen
	/// index, clears the buffers and calls Jump or End. Each bloc ends with a return, so only one
	/// bloc runs per frame. A Jump made in one frame is drawn on the next frame.
	/// </summary>
	public virtual void Dialogue()
	{
		// Bloc 0 is the first meeting. Choice 0 leaves, and choice 1 appears only if the player
		// carries the letter item.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Hey ! Qu'est-ce que vous faites là ?!");
			textLine.Push("Sortez de ma chambre !");
			choices.Push("D'accord");
			if (Inventaire.Possede("lettreAmourBertie"))
			{
				choices.Push("Marrante cette lettre !");
			}
			else
			{
				// A blank label keeps slot 1 filled when the player has no letter, so the list
				// still has two entries.
				choices.Push(" ");
			}
			textLineEn.Push("What are you doing here ?!");
			textLineEn.Push("Get out of my room !");
			choicesEn.Push("Okay, okay...");
			if (Inventaire.Possede("lettreAmourBertie"))
			{
				choicesEn.Push("Funny letter !");
			}
			else
			{
				choicesEn.Push(" ");
			}
			// Language 1 shows the French pair; any other value, including the default 0, shows
			// English.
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
			// Both the main Enter key and the keypad Enter confirm the highlighted choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// ClearArrays runs right after the index is read and before routing, so whichever
				// bloc comes next starts from empty buffers.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// End(0) closes the box and keeps bloc 0 as the entry point, so the next
					// conversation opens with the same greeting.
					End(0);
				}
				// The letter is checked again here. With the letter, choice 1 leads to bloc 1;
				// without it, the blank slot jumps back to bloc 0 and the box stays open.
				if (choixFait == 1 && Inventaire.Possede("lettreAmourBertie"))
				{
					Jump(1);
				}
				else if (choixFait == 1 && !Inventaire.Possede("lettreAmourBertie"))
				{
					Jump(0);
				}
			}
			return;
		}
		// Blocs 1 and 2 each offer one choice and form a fixed chain, 1 to 2 to 3, that leads to
		// the request.
		if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Mais !");
			textLine.Push("De quel droit fouillez-vous dans mes affaires ?!");
			choices.Push("...");
			textLineEn.Push("Hey !");
			textLineEn.Push("Who told you that you could snoop in my stuff ?!");
			choicesEn.Push("...");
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
					Jump(2);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Enfin, puisque le mal est fait...");
			textLine.Push("Autant vous rendre utile.");
			choices.Push("Oh ?");
			textLineEn.Push("Well, Since the damage is done...");
			textLineEn.Push("Make yourself useful !");
			choicesEn.Push("Huh ?");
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
					Jump(3);
				}
			}
			return;
		}
		// Bloc 3 is the request. Accepting jumps to bloc 4. Refusing calls End(5), so the next
		// conversation opens at bloc 5 and not at the greeting.
		if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("J'ai rencontré un homme merveilleux l'autre jour !");
			textLine.Push("Je vous en prie, portez-lui cette lettre.");
			choices.Push("Heu, d'accord. Je peux le trouver où ?");
			choices.Push("Je ne suis pas facteur ! Au revoir");
			textLineEn.Push("I met a wonderful man the other day !");
			textLineEn.Push("Please, bring him this letter !");
			choicesEn.Push("Er... Alright. Where can I find him ?");
			choicesEn.Push("I'm not a postman, Goodbye !");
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
					Jump(4);
				}
				if (choixFait == 1)
				{
					End(5);
				}
			}
			return;
		}
		// Choice 0 goes to bloc 6. Choice 1 takes a detour through bloc 8, which also returns to
		// bloc 6, so both answers reach the same point.
		if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Je l'ai rencontré au magasin de Valara.");
			textLine.Push("Il achetait toutes sortes d'outils bizarres.");
			choices.Push("D'accord");
			choices.Push("Rien de sexuel j'espère...");
			textLineEn.Push("I met him in Valara's shop.");
			textLineEn.Push("He was buying some kind of weird tools.");
			choicesEn.Push("Okay");
			choicesEn.Push("Nothing sexual I hope...");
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
				if (choixFait == 1)
				{
					Jump(8);
				}
			}
			return;
		}
		// Bloc 5 greets a player who refused earlier. Leaving calls End(5), which keeps this bloc
		// as the entry point. Asking about the letter returns to the request in bloc 3.
		if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Encore vous ?!");
			textLine.Push("Sortez de ma chambre !!");
			choices.Push("Ok, ok...");
			choices.Push("A propos de cette lettre...");
			textLineEn.Push("You, again !");
			textLineEn.Push("Get out of my room !");
			choicesEn.Push("I'm leaving");
			choicesEn.Push("About that letter...");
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
					End(5);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Je pense qu'il est médecin.");
			textLine.Push("Ohhh ! J'ai hâte de l'épouser !");
			choices.Push("Heu...");
			textLineEn.Push("I think he is a doctor.");
			textLineEn.Push("Ohhhhh, I can't wait to marry him !");
			choicesEn.Push("Erm...");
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
					Jump(7);
				}
			}
			return;
		}
		// Both answers add the bertieLove quest and call End(9). The next conversation therefore
		// opens at the routing bloc 9 and not at an opening line.
		if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Renseignez-vous sur lui à Valara, s'il vous plait.");
			textLine.Push("Puis portez-lui ma lettre quand vous l'aurez trouvé.");
			choices.Push("D'accord !");
			choices.Push("Je vais voir ce que je peux faire");
			textLineEn.Push("Please, collect informations about him in Valara.");
			textLineEn.Push("Then, bring him my letter once you'll find him.");
			choicesEn.Push("No problem");
			choicesEn.Push("I'll see what I can do");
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
					Switches.AddQuest("bertieLove");
					End(9);
				}
				if (choixFait == 1)
				{
					Switches.AddQuest("bertieLove");
					End(9);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 8)
		{
			textLine.Push("Quoi ?! Bien-sûr que non !");
			textLine.Push("Cessez donc de m'interrompre !");
			choices.Push("Oui, oui");
			textLineEn.Push("What ?! Of course not !");
			textLineEn.Push("Stop interrupting me !");
			choicesEn.Push("Yeah, yeah");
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
			return;
		}
		// Bloc 9 is a router with blank text. It does not wait for Enter: in the same frame it
		// chooses the next bloc from two switches. Found and not killed leads to bloc 10, found
		// and killed leads to bloc 16, and every other combination, including not found, leads to
		// bloc 19.
		if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push(" ");
			textLine.Push(" ");
			// The labels repeat the same switch tests that the routing below uses.
			if (!Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				choices.Push(string.Empty);
			}
			else
			{
				choices.Push(" ");
			}
			if (Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				choices.Push(string.Empty);
			}
			else
			{
				choices.Push(" ");
			}
			choices.Push(string.Empty);
			textLineEn.Push(" ");
			textLineEn.Push(" ");
			if (!Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				choicesEn.Push(string.Empty);
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				choicesEn.Push(string.Empty);
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push(string.Empty);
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
			// ValidateChoice is called without a key press, and the routing below depends only on
			// the switches.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (!Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				Jump(10);
			}
			else if (Switches.HasSwitch("amoureuxBertieKilled") && Switches.HasSwitch("amoureuxBertieTrouvé"))
			{
				Jump(16);
			}
			else
			{
				Jump(19);
			}
			return;
		}
		// Bloc 10 is the branch where the man was found and is alive. It chains through bloc 11 to
		// bloc 12.
		if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("Vous revoilà !");
			textLine.Push("Vous l'avez trouvé ?");
			choices.Push("Oui ! Mais c'est un vrai psychopathe !!");
			textLineEn.Push("You're back !");
			textLineEn.Push("Did you find him ?");
			choicesEn.Push("Yes, but he's a real psycho !!");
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
			return;
		}
		if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Oui...");
			textLine.Push("Le psychopathe de mon coeur...");
			choices.Push("Ce malade habite Syl. N'y allez surtout pas !");
			textLineEn.Push("Yes...");
			textLineEn.Push("The psycho of my heart...");
			choicesEn.Push("This crazy man lives in Syl. Do not go there !");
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
					Jump(12);
				}
			}
			return;
		}
		// Choice 0 pays 20 gold and goes to the thanks in bloc 13. Choice 1 goes to bloc 18, which
		// pays the same 20 gold on its way to bloc 13. Both answers end up paying 20 gold.
		if (scriptPNJDial.blocDisplayed == 12)
		{
			textLine.Push("Par le Myrne !");
			textLine.Push("Un vrai psychopathe vous voulez dire ?!");
			choices.Push("Oui !!");
			choices.Push("Non, je suis sûr qu'il fait semblant de découper des corps dans sa cave...");
			textLineEn.Push("By the Myrne !");
			textLineEn.Push("Do you mean a real psycho?!");
			choicesEn.Push("Of course, a real one !!");
			choicesEn.Push("No, I'm sure he pretends to cut bodies in his basement, for fun");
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
					scriptStatsPlayer.GetGold(20);
					Jump(13);
				}
				if (choixFait == 1)
				{
					Jump(18);
				}
			}
			return;
		}
		// Thanking ends the quest through the Switches coroutine, then calls End(15). Complaining
		// pays 8 more gold and goes to bloc 14. On that path the total reward is 20 + 8 = 28 gold.
		if (scriptPNJDial.blocDisplayed == 13)
		{
			textLine.Push("Vous m'avez sauvé la vie ! Merci !");
			textLine.Push("Ce n'est pas grand chose mais prenez cette récompense...");
			choices.Push("Merci !");
			choices.Push("...Votre vie ne vaut que ça ?");
			textLineEn.Push("You saved my life ! Thank you !");
			textLineEn.Push("That's nothing but take that reward...");
			choicesEn.Push("Thanks !");
			choicesEn.Push("I would have think your life was worth more than that");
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
					// EndOfQuest is started as a coroutine from this component, so it runs on this
					// object over later frames while End closes the box.
					StartCoroutine_Auto(Switches.EndOfQuest("bertieLove"));
					End(15);
				}
				if (choixFait == 1)
				{
					scriptStatsPlayer.GetGold(8);
					Jump(14);
				}
			}
			return;
		}
		// Bloc 14 has one choice. It ends the quest and closes at bloc 15, the same way the
		// thank-you answer in bloc 13 does.
		if (scriptPNJDial.blocDisplayed == 14)
		{
			textLine.Push("Bon, bon, tenez... Après tout sans vous je serais en grave danger.");
			textLine.Push("Mais je n'ai pas plus d'argent sur moi.");
			choices.Push("Merci !");
			textLineEn.Push("All right... After all, without you I would be in serious danger.");
			textLineEn.Push("But I don't have any money left, now.");
			choicesEn.Push("Thanks !");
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
					StartCoroutine_Auto(Switches.EndOfQuest("bertieLove"));
					End(15);
				}
			}
			return;
		}
		// Bloc 15 is the state after the quest. Both answers call End(15), so every later
		// conversation replays this bloc.
		if (scriptPNJDial.blocDisplayed == 15)
		{
			textLine.Push("Encore merci !");
			textLine.Push("Sans vous je serais sans doute retournée au Myrne...");
			choices.Push("Un plaisir d'aider !");
			choices.Push("Je ne fais que mon boulot d'aventurier...");
			textLineEn.Push("Thank you again !");
			textLineEn.Push("Without you I'll probably be back into the Myrne.");
			choicesEn.Push("I love helping people");
			choicesEn.Push("As an adventurer, it's just my job...");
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
					End(15);
				}
				if (choixFait == 1)
				{
					End(15);
				}
			}
			return;
		}
		// Bloc 16 is the branch where the man was killed. It has the same opening as bloc 10, then
		// goes through bloc 17 into bloc 12, so it joins the alive branch for the reward.
		if (scriptPNJDial.blocDisplayed == 16)
		{
			textLine.Push("Vous revoilà !");
			textLine.Push("Vous l'avez trouvé ?");
			choices.Push("Oui ! Mais c'est un vrai psychopathe !!");
			textLineEn.Push("You're back !");
			textLineEn.Push("Did you find him ?");
			choicesEn.Push("Yes, but he's a real psycho !!");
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
					Jump(17);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 17)
		{
			textLine.Push("Oui...");
			textLine.Push("Le psychopathe de mon coeur...");
			choices.Push("Il a tenté de me découper, j'ai dû le tuer...");
			textLineEn.Push("Yes...");
			textLineEn.Push("The psycho of my heart...");
			choicesEn.Push("He tried to cut me in pieces, I had to kill him...");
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
					// The reward bloc 12 is shared by both branches, so its text is the same
					// whether or not the man was killed.
					Jump(12);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 18)
		{
			textLine.Push("Allons, ne soyez pas désagréable.");
			textLine.Push("Je n'avais aucun moyen de le savoir.");
			choices.Push("Sans doute");
			textLineEn.Push("Come on, don't be rude.");
			textLineEn.Push("I had no way to know.");
			choicesEn.Push("Probably");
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
					scriptStatsPlayer.GetGold(20);
					Jump(13);
				}
			}
			return;
		}
		// Bloc 19 means the man has not been found yet. End(9) sends the next conversation back to
		// the router, which checks the switches again.
		if (scriptPNJDial.blocDisplayed == 19)
		{
			textLine.Push("Vous revoilà !");
			textLine.Push("Vous l'avez trouvé ?");
			choices.Push("Non, je continue les recherches");
			textLineEn.Push("You're back !");
			textLineEn.Push("Did you find him ?");
			choicesEn.Push("I'm still looking for him");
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
					End(9);
				}
			}
			return;
		}
		// Bloc 20 shows empty lines. It gives PNJDialogue the choice arrays left from the last
		// reset. Enter only clears the buffers and does not change blocDisplayed, so this bloc
		// stays current.
		if (scriptPNJDial.blocDisplayed == 20)
		{
			textLine.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
			}
			return;
		}
		// Bloc 2000 is an explicit error screen. After ClearArrays, the choice arrays have
		// numberOfChoicesMax slots, so slots 0 and 1 can be written by index. Either answer calls
		// End(0), which resets the conversation to the greeting.
		if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
			// Only textLine is replaced here; the other three buffers keep the values written by
			// index until the next ClearArrays.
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
			// This warning is logged on every frame that bloc 2000 stays displayed, not only when
			// Enter is pressed.
			Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
			return;
		}
		// Fallback for any bloc number without its own branch. It shows the same error screen, and
		// either answer resets the conversation to bloc 0. The warning names the bloc: for
		// example, blocDisplayed 21 logs that bloc 21 does not exist, and it does so on every
		// frame while displayed.
		ClearArrays();
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
		choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
		choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
		textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
		Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}

	/// <summary>
	/// Resets all four buffers. Both choice buffers become fixed arrays of numberOfChoicesMax
	/// entries (4 by default), and the French choice slots are set to empty strings. Both text
	/// buffers become new, empty Arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		int j = 0;
		int length = textLine.length;
		while (j < length)
		{
			textLine[j] = string.Empty;
			j++;
		}
	}

	/// <summary>
	/// Only moves the cursor. The box stays open, and Update draws the new bloc on the next frame.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the box through a PNJDialogue coroutine, then records nextHop as the bloc where the
	/// next conversation begins. It clears the buffers and calls Save only after blocDisplayed
	/// holds the new value.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets the NPC's hatePlayer flag on the sibling PNJ component.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}

	/// <summary>
	/// Clears all five faction flags, then sets the one that matches the string. Any other string,
	/// or null, leaves the NPC with no faction flag set.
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
	/// Changes nothing when the name is already current. Otherwise ChangeNamePosition runs before
	/// the new name is stored, so it still sees the old name.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Whenever a collider whose root is tagged Player enters the trigger, caches the player's
	/// name, switches, inventory and stats. It also reads the language setting again, so a changed
	/// language applies from the next entry.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			// The components are looked up on the collider's root object, not on the collider
			// itself, so child colliders of the player also match.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class codes 0, 1 and 2 are checked against the mage, archer and knight flags. A disabled
	/// component no longer gets Update calls, so Dialogue stops running for this NPC. Other codes
	/// leave it enabled.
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
