/*
 * Runs one character's branching conversation as a state machine keyed on the blocDisplayed number
 * held by the sibling PNJDialogue component. While that component reports displayed, Update calls
 * Dialogue every frame. The matching block pushes its lines and choices and hands the set for the
 * current language to PNJDialogue. On Return or keypad Enter it reads the picked index and either
 * Jumps to another block or Ends the talk. End hides the window, stores the block the next
 * conversation opens on and calls Save. Player references and the language are filled by Start or
 * OnTriggerEnter, and must be set before any block that tests the "adepteTork" switch runs.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Needs PNJDialogue and PNJ on the same GameObject, because Start fetches both with GetComponent
/// and every block of Dialogue dereferences scriptPNJDial.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/pretreTorkEntree")]
public class pretreTorkEntree : MonoBehaviour
{
	/// <summary>
	/// Player's switch set, read by blocks 0, 5 and 27 to tell adepts from everyone else. It is set
	/// only by Start (when displayRightAway is on) or by OnTriggerEnter, so those blocks need one
	/// of them to have run first.
	/// </summary>
	Switches Switches;
	/// <summary>
	/// Holds the current block number and the displayed flag, and provides the Text, Choice,
	/// ValidateChoice, Display and Save calls that every block goes through.
	/// </summary>
	PNJDialogue scriptPNJDial;
	/// <summary>
	/// Read only by AttackPlayer, ChangeFaction and ChangeName, which edit this character's
	/// hostility, faction flags and names.
	/// </summary>
	PNJ scriptPNJ;
	StatsPlayer scriptStatsPlayer;
	Inventory Inventaire;
	/// <summary>
	/// Lines shown when language is 1. Each block pushes onto this list and replaces it with a new
	/// Array right after handing it to PNJDialogue, so pushes made on one frame do not pile onto
	/// the next frame's pushes.
	/// </summary>
	Array textLine = new Array();
	/// <summary>
	/// Lines shown for any language value other than 1; it follows the same push, hand-off and
	/// replace cycle as textLine.
	/// </summary>
	Array textLineEn = new Array();
	/// <summary>
	/// Index returned by ValidateChoice for the latest validation. The block that sets it compares
	/// it with 0, 1 or 2 in the same frame; the value then sits unused until the next validation
	/// overwrites it.
	/// </summary>
	int choixFait;
	/// <summary>
	/// Length of the string arrays that ClearArrays builds for choices and choicesEn. It can be
	/// changed in the Inspector and defaults to 4.
	/// </summary>
	public int numberOfChoicesMax = 4;
	/// <summary>
	/// Choice labels for language 1. Their push order defines the indexes that ValidateChoice
	/// returns and that each block tests, so reordering pushes changes where each answer leads.
	/// </summary>
	Array choices = new Array();
	/// <summary>
	/// Choice labels for the other languages. Where a block fills them, they are pushed in the same
	/// order as choices, so a given index means the same answer in both languages.
	/// </summary>
	Array choicesEn = new Array();
	/// <summary>
	/// Read from the PlayerPrefs key "Language", defaulting to 0, in Start, OnTriggerEnter and
	/// OnMouseDown. The value 1 selects textLine and choices; any other value selects the En lists.
	/// </summary>
	int language;
	string playerName;
	/// <summary>
	/// Inspector flags read by VerifyClass. A set flag disables this component when the class
	/// number passed in matches that flag.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Last class number passed to VerifyClass. It is stored whether or not the component was
	/// disabled.
	/// </summary>
	int playerClass;

	/// <summary>
	/// Caches both sibling components on every start. Only when PNJDialogue has displayRightAway
	/// set does it also find the Player-tagged object and cache its name, switches, inventory,
	/// stats and the language. Otherwise those fields stay unset until the player's collider
	/// triggers OnTriggerEnter.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// The name is read by property name through the UnityScript runtime rather than by a
			// typed call, then coerced to string when the returned object is of another type.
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

	/// <summary>
	/// Dialogue runs only on frames where PNJDialogue's displayed flag is true, so each block's key
	/// test sees one frame of input per call.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// The else-if chain runs exactly one block per call, chosen by blocDisplayed. A Jump changes
	/// that number, and the new block is drawn on the next frame's call. Blocks 0, 5 and 27
	/// validate and jump in the same frame with no key press, so they act as routers. Every other
	/// numbered block waits for Return or keypad Enter. Any number without a block of its own falls
	/// through to the final else, which shows an error message.
	/// </summary>
	public virtual void Dialogue()
	{
		// Entry block. It routes on the "adepteTork" switch: players who have it go to the short
		// greeting in block 1, everyone else to the recruitment talk in block 2.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// The router still pushes these single-dot lines and hands them to PNJDialogue, even
			// though control moves to another block within this same frame.
			textLine.Push(".");
			textLine.Push(".");
			if (Switches.HasSwitch("adepteTork"))
			{
				choices.Push(".");
			}
			else
			{
				choices.Push(" ");
			}
			choices.Push(".");
			textLineEn.Push(".");
			textLineEn.Push(".");
			if (Switches.HasSwitch("adepteTork"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push(".");
			// Only the lists of the language being shown are replaced after the hand-off. The
			// other pair is rebuilt when ClearArrays runs after the choice is validated.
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
			// ValidateChoice is called without waiting for a key. Its index is stored, but the
			// jump below depends only on the switch.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (Switches.HasSwitch("adepteTork"))
			{
				Jump(1);
			}
			else
			{
				Jump(2);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Block 1 is reached by adepts from routers 0, 5 and 27. Its only choice closes the
			// talk with End(1), so every later conversation with an adept also opens on this
			// greeting.
			textLine.Push("Gloire à Tork !");
			textLine.Push("Va en paix mon ami.");
			choices.Push("Gloire à Tork !");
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
			// GetKeyDown is true only on the frame the key goes down, so one press validates once
			// even though Dialogue runs every frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// End(1) hides the window, stores 1 as the next opening block and saves, so the
				// greeting repeats on later visits.
				if (choixFait == 0)
				{
					End(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Block 2 opens the talk for non-adepts. Choice 0 leads to block 23 and choice 1 to
			// block 3.
			textLine.Push("Qu'avons-nous là ?");
			textLine.Push("Une âme seule et perdue ?");
			choices.Push("Non non, pas du tout, je sais où je suis");
			choices.Push("Ah ! Enfin quelqu'un pour me guider !");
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
				// The two index tests are separate ifs rather than else-if; since choixFait holds
				// a single value, at most one of them matches.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Worked trace: picking the second label makes ValidateChoice return 1, so Jump(3)
				// runs, and the next frame's call draws block 3.
				if (choixFait == 0)
				{
					Jump(23);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Block 3 has a single choice and always moves on to block 4.
			textLine.Push("J'ai tout de suite vu dans vos yeux que vous êtiez en difficulté.");
			textLine.Push("Entrez donc à l'intérieur du Temple et suivez le couloir de droite...");
			choices.Push("...");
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
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Block 4: choice 0 closes the talk with End(5), so the next visit starts at router
			// block 5. Choice 1 continues to block 7.
			textLine.Push("Vous trouverez toutes les réponses qu'il vous faut dans la pièce à droite.");
			textLine.Push("Vous ne pouvez pas vous tromper.");
			choices.Push("Ah, c'est ici l'Office du Voyage, d'accord !");
			choices.Push("Huh ? ...de quoi parle-t-on exactement ?");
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
					End(5);
				}
				if (choixFait == 1)
				{
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			// Block 5 is the router for returning players. Adepts go to 1 and others to 6. Trace:
			// a non-adept who closed the talk at block 4 and comes back is shown block 6 on the
			// frame after this one.
			textLine.Push(".");
			textLine.Push(".");
			choices.Push(".//Adepte");
			choices.Push(".//Pas adepte");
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
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (Switches.HasSwitch("adepteTork"))
			{
				Jump(1);
			}
			else
			{
				Jump(6);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// Block 6 greets a returning non-adept. Choice 0 goes to block 8. Choice 1 ends with
			// End(5), so the next visit passes through router 5 again.
			textLine.Push("Vous vous êtes perdu ?");
			textLine.Push("Le Bureau de Recrutement est à droite dès qu'on entre dans le Temple.");
			choices.Push("Parlez-moi de ce Tork");
			choices.Push("Oui oui, je m'y rend dès que possible");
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
				if (choixFait == 1)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			// Block 7 is reached from block 4. Choice 0 goes to block 8, and choice 1 ends with
			// End(5).
			textLine.Push("De Tork !");
			textLine.Push("Ce Temple est un des nombreux endroits où on le vénère.");
			choices.Push("Tork ?");
			choices.Push("D'accord");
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
				if (choixFait == 1)
				{
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Block 8 is a hub reached from blocks 6, 7 and 24. Choice 0 goes to block 9, and
			// choice 1 goes straight to the sign-up directions in block 13.
			textLine.Push("Tork est l'Empereur-Dieu du Mal et des Bananes.");
			textLine.Push("Nous le vénérons pour qu'il mette fin à ce monde.");
			choices.Push("Mais... Pourquoi ?!");
			choices.Push("Super ! J'adore les bananes ! Je signe où ?");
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
				if (choixFait == 1)
				{
					Jump(13);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			// Block 9 is reached from blocks 8 and 35, and its single choice leads to block 10.
			textLine.Push("Pourquoi pas ?");
			textLine.Push("Réfléchissez-y, ce monde est de toute façon voué à disparaitre !");
			choices.Push("...");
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
					Jump(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			// Block 10: choice 0 goes to block 11, and choice 1 jumps to the directions in block
			// 13.
			textLine.Push("Qu'est-ce que vous croyez, que le Myrmidion continuera d'exister jusqu'en 6312 ?!");
			textLine.Push("Ahahah, avec tout ce qu'il se passe, avec l'Académie des Mages qui s'octroie des droits divins ?");
			choices.Push("Tout ce qu'il se passe ?");
			choices.Push("Vous m'avez convaincu ! Je veux rejoindre vos rangs !");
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
				if (choixFait == 1)
				{
					Jump(13);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			// Block 11 has one choice and always continues to block 12.
			textLine.Push("Oui, nous sommes proches du Sydoril Oriental ici.");
			textLine.Push("Rork a beau avoir envoyé une garnison pour bloquer le passage vers cette région...");
			choices.Push("...");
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
					Jump(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			// Block 12 offers three choices with indexes 0, 1 and 2, leading to blocks 18, 14 and
			// 21. Example: the third label returns 2 and goes to block 21.
			textLine.Push("Malgré ça on voit de temps en temps des abominations sortir de la forêt.");
			textLine.Push("Et la région est surplombée par l'Académie, je ne pense pas que ce soit un hasard.");
			choices.Push("Parlez-moi des abominations");
			choices.Push("Vous avez raison, ce monde mérite peut-être de disparraitre...");
			choices.Push("Moui...");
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
					Jump(18);
				}
				if (choixFait == 1)
				{
					Jump(14);
				}
				if (choixFait == 2)
				{
					Jump(21);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			// Block 13 is reached from blocks 8, 10, 14 and 17. It ends with End(5), so the next
			// visit goes through router 5, which sends the player to 1 if adepteTork is set by
			// then and to 6 otherwise.
			textLine.Push("Parfait, entrez dans le temple, puis tournez tout de suite à droite.");
			textLine.Push("Présentez-vous ensuite au bureau sur votre droite.");
			choices.Push("Super ! Merci !");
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
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 14)
		{
			// Block 14: choice 0 goes to block 16, choice 1 to block 13, and choice 2 to block 15.
			textLine.Push("Tout à fait !");
			textLine.Push("Si ça vous intéresse d'attendre avec nous, et peux être même précipiter cette chute...");
			choices.Push("Hola ! Du calme, je ne veux rien faire d'illégal...");
			choices.Push("D'accord, je vais vous rejoindre");
			choices.Push("Je vais y réfléchir. Au revoir");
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
					Jump(16);
				}
				if (choixFait == 1)
				{
					Jump(13);
				}
				if (choixFait == 2)
				{
					Jump(15);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 15)
		{
			// Block 15 is reached from blocks 14, 17 and 35. It closes with End(5), like the other
			// farewell blocks of the main path.
			textLine.Push("D'accord, si vous choisissez de devenir un adepte de Tork, ou si vous avez des questions,");
			textLine.Push("entrez dans le temple puis prenez tout de suite à droite. On vous fera signer tout ce qu'il faut...");
			choices.Push("D'accord. A plus tard !");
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
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 16)
		{
			// Block 16 has a single choice and leads to block 17.
			textLine.Push("Personne ne vous forcera a violer la loi, je vous rassure.");
			textLine.Push("Bien sûr la plupart des adeptes ne reconnaissent que les lois divines et non celles des Myrmidiens.");
			choices.Push("...");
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
					Jump(17);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 17)
		{
			// Block 17: choice 0 goes back to the farewell in block 15, and choice 1 goes to the
			// directions in block 13.
			textLine.Push("Mais chacun est libre de faire ce qu'il veut.");
			textLine.Push("Je vous le promet.");
			choices.Push("D'accord... Je vais encore réfléchir un peu");
			choices.Push("Tout cela me semble honnête. Je signe où ?");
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
					Jump(15);
				}
				if (choixFait == 1)
				{
					Jump(13);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 18)
		{
			// Blocks 18, 19 and 20 form a straight chain of single-choice blocks: 18 leads to 19,
			// 19 to 20, and 20 to 21.
			textLine.Push("Oh, heu... vous savez...");
			textLine.Push("Des abominations quoi...");
			choices.Push("Je ne vous suis pas trop");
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
					Jump(19);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 19)
		{
			textLine.Push("Ben, des monstres... d'apparence myrmide...");
			textLine.Push("Plus très vivant... Allez...");
			choices.Push("Des zombies vous voulez dire ?");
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
					Jump(20);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 20)
		{
			textLine.Push("Shhttt !");
			textLine.Push("Shhht ! Non,, non ! Pas des zombies... Y'en a marre des zombies !");
			choices.Push("Ok, ok... des abominations donc...");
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
					Jump(21);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 21)
		{
			// Block 21: both choices lead to block 22, so the pick only changes the player's line
			// and not the path.
			textLine.Push("Enfin bref.");
			textLine.Push("Tous ces problèmes seront réglées une fois que Tork marchera à nouveau sur le Myrmidion.");
			choices.Push("Chouette !");
			choices.Push("Mouais...");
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
					Jump(22);
				}
				if (choixFait == 1)
				{
					Jump(22);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 22)
		{
			// Block 22 closes with End(5), so the next visit goes through router 5.
			textLine.Push("Si vous voulez rejoindre le Temple, rendez-vous à l'intérieur.");
			textLine.Push("On pourra vous aider au bureau, à droite du batiment.");
			choices.Push("D'accord");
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
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 23)
		{
			// Block 23 is reached from block 2, choice 0. Choice 0 goes to block 28, choice 1 to
			// block 3 (rejoining the guided path), and choice 2 to block 24.
			textLine.Push("...je... Vous êtes idiot ?");
			textLine.Push("Sur le plan spirituel je voulais dire...");
			choices.Push("Ah ! Heu, non, non sur ce plan là ça va aussi");
			choices.Push("Ah ! Effectivement je me sens un peu perdu alors");
			choices.Push("Vous ! Vous voulez que je rejoigne votre secte pas vrai ?");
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
					Jump(28);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
				if (choixFait == 2)
				{
					Jump(24);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 24)
		{
			// Block 24: choices 0 and 2 both go to block 25, and choice 1 goes to the hub in block
			// 8.
			textLine.Push("C'est un peu l'idée.");
			textLine.Push("Je précise tout de suite que nous ne faisons pas de suicides collectifs.");
			choices.Push("Ohhh... Laissez-tomber alors");
			choices.Push("Dites m'en plus");
			choices.Push("Non vraiment, ça ne m'intéresse pas");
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
					Jump(25);
				}
				if (choixFait == 1)
				{
					Jump(8);
				}
				if (choixFait == 2)
				{
					Jump(25);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 25)
		{
			// Block 25 closes with End(26), so later visits open on block 26 instead of router 5.
			textLine.Push("D'accord.");
			textLine.Push("Si vous changez d'avis, repassez nous voir.");
			choices.Push("Oui oui, c'est ça...");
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
					End(26);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 26)
		{
			// Block 26 closes with End(27), so the following visit passes through router 27 before
			// any text is read.
			textLine.Push("Vous êtes revenu pour rejoindre le Temple ?");
			textLine.Push("Si oui, rendez-vous à l'intérieur, le Bureau d'inscription se trouve à droite du batiment.");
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(27);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 27)
		{
			// Block 27 is the router for players who left through blocks 26, 32 or 37. Adepts jump
			// to 1. Others jump to 26, which is drawn on the next frame and whose End(27) brings
			// them back here on the next visit, so a non-adept cycles 27 then 26 on each visit.
			textLine.Push(" ");
			textLine.Push(" ");
			if (Switches.HasSwitch("adepteTork"))
			{
				choices.Push(" ");
			}
			else
			{
				choices.Push(" ");
			}
			if (!Switches.HasSwitch("adepteTork"))
			{
				choices.Push(" ");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push(" ");
			textLineEn.Push(" ");
			if (Switches.HasSwitch("adepteTork"))
			{
				choicesEn.Push(" ");
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (!Switches.HasSwitch("adepteTork"))
			{
				choicesEn.Push(" ");
			}
			else
			{
				choicesEn.Push(" ");
			}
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
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			// The else-if repeats the test in negated form, so exactly one of the two jumps runs.
			if (Switches.HasSwitch("adepteTork"))
			{
				Jump(1);
			}
			else if (!Switches.HasSwitch("adepteTork"))
			{
				Jump(26);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 28)
		{
			// Block 28: choice 0, a lie, goes to block 36, and choice 1 goes to block 29.
			textLine.Push("Je vois...");
			textLine.Push("Vous vénérez déja un autre dieu, c'est ça ?");
			choices.Push("[Mentir] Oui, c'est ça");
			choices.Push("Non");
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
					Jump(36);
				}
				if (choixFait == 1)
				{
					Jump(29);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 29)
		{
			// Block 29: choice 0 goes to block 30, and choice 1 goes to block 31.
			textLine.Push("Dans ce cas, réfléchissez à la chance qui s'offre à vous !");
			textLine.Push("C'est l'occasion d'arrêter votre vie d'errence sans but !");
			choices.Push("Merci mais j'ai déja un but dans la vie");
			choices.Push("Moui... Je ne suis pas tout à fait convaincu");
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
					Jump(30);
				}
				if (choixFait == 1)
				{
					Jump(31);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 30)
		{
			// Block 30: choice 0 goes to block 35, choice 1 to block 33, and choice 2 to the
			// farewell in block 25.
			textLine.Push("Ah oui ?");
			textLine.Push("Quel genre de but peut bien être plus important que servir un dieu ?");
			choices.Push("La vengeance !");
			choices.Push("Fonder une famille et avoir des enfants");
			choices.Push("Ca ne vous regarde pas");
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
					Jump(35);
				}
				if (choixFait == 1)
				{
					Jump(33);
				}
				if (choixFait == 2)
				{
					Jump(25);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 31)
		{
			// Block 31 has a single choice and leads to block 32.
			textLine.Push("Dans ce cas je vous laisse réfléchir.");
			textLine.Push("Si vous souhaitez nous rejoindre, les inscriptions se font à l'intérieur du Temple, à droite.");
			choices.Push("...");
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
					Jump(32);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 32)
		{
			// Block 32 closes with End(27), so the next visit starts at router 27.
			textLine.Push("On pourra aussi y répondre à toutes vos questions.");
			textLine.Push("A bientot j'espère !");
			choices.Push("Au revoir");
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
					End(27);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 33)
		{
			// Block 33 closes with End(34), so later visits open on the dismissal in block 34.
			textLine.Push("...");
			textLine.Push(".......Tout compte fait je crois que vous n'êtes pas fait pour le Temple. Au revoir.");
			choices.Push("Salut !");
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
					End(34);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 34)
		{
			// Block 34 ends with End(34), storing its own number. Once it is reached, every later
			// visit shows only this short dismissal.
			textLine.Push("Je suis occupé là.");
			textLine.Push("Au revoir.");
			choices.Push("D'accord");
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
					End(34);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 35)
		{
			// Block 35: choice 0 goes to the farewell in block 15, and choice 1 goes to block 9.
			textLine.Push("Ah mais justement ! Vénérer Tork, c'est aussi et surtout vouloir la fin du monde.");
			textLine.Push("Quelle meilleure vengeance que de détruire l'univers de celui qui vous a offensé ?");
			choices.Push("Vu comme ça c'est vrai que ça pourrait le faire");
			choices.Push("La fin du monde ? Mais pourquoi vouloir ça ?");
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
					Jump(15);
				}
				if (choixFait == 1)
				{
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 36)
		{
			// Block 36: choice 0 goes to block 38, and choice 1 goes to block 37.
			textLine.Push("Lequel ?");
			textLine.Push("Je suis toujours très intéressé par... la concurrence...");
			choices.Push("[Mentir] Le dieu des... heu... bananes");
			choices.Push("[Mentir] Le dieu des... heu... arbres");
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
					Jump(38);
				}
				if (choixFait == 1)
				{
					Jump(37);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 37)
		{
			// Block 37 closes with End(27), like block 32.
			textLine.Push("Jamais entendu parler...");
			textLine.Push("Au revoir alors...");
			choices.Push("Au revoir");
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
					End(27);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 38)
		{
			// Block 38: all three names lead to block 39, so the answer does not change the path.
			textLine.Push("* Il parrait suspicieux *");
			textLine.Push("Vous pouvez me donner son nom ?");
			choices.Push("Heu... Banana Split !");
			choices.Push("Heu... Jean Kevin !");
			choices.Push("Heu... Argazok !");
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
					Jump(39);
				}
				if (choixFait == 1)
				{
					Jump(39);
				}
				if (choixFait == 2)
				{
					Jump(39);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 39)
		{
			// Block 39: both choices use Jump(34) rather than End. Block 34 is then drawn on the
			// next frame, and its own End(34) closes the talk and keeps later visits there.
			textLine.Push("Vous devriez vous renseigner avant de raconter n'importe quoi...");
			textLine.Push("Adieu");
			choices.Push("Hein ?");
			choices.Push("Ok...");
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
					Jump(34);
				}
				if (choixFait == 1)
				{
					Jump(34);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// ClearArrays runs first on every frame of this block, so the message is written into
			// freshly built lists by index rather than pushed.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
			// Only textLine is replaced here. The other three lists are rebuilt by the ClearArrays
			// at the top of this block on the next frame.
			textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Either choice ends with End(0), so the next conversation restarts at the entry
				// router in block 0.
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					// Choice 1 also prints a hint to the console before closing.
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// This line sits outside the key test, so the warning is logged on every frame the
			// block is shown. It is prefixed with this GameObject's name.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Catches any blocDisplayed value without a block of its own; for example, a
			// blocDisplayed of 40 lands here. It behaves like block 2000 apart from the warning
			// text.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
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
			// Builds the warning through the Boo runtime's addition, mixing strings with the int
			// block number. For example, block 40 gives the object name followed by ".js | Le bloc
			// de texte 40 n'existe pas".
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Runs after every validation and inside End. It gives choices and choicesEn new string arrays
	/// of numberOfChoicesMax entries and replaces both text lists with empty Arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (Array)new string[numberOfChoicesMax];
		choicesEn = (Array)new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		// The loop bound comes from choices.length, so it follows numberOfChoicesMax; only choices
		// is filled with empty strings here.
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
	/// Changes only the block number. The window stays open and nothing is saved, and the new block
	/// is drawn on the next frame's Dialogue call.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation. The next block number is set before Save is called, and that number
	/// is the one the next visit opens on.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// StartCoroutine_Auto runs the enumerator returned by Display(false). Any part of Display
		// after its first yield runs on later frames, while the lines below run at once.
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets hatePlayer on the PNJ component and starts its AddToEnemies coroutine with the
	/// Player-tagged object as argument.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags first, so at most one is true afterwards; an unrecognised
	/// string leaves all five false. The "evilNPC" and "monster" cases also disable the PNJDialogue
	/// component. Example: ChangeFaction("monster") leaves only monsterFaction true and turns the
	/// dialogue component off.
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
	/// Writes both names to PNJ. It then refreshes the dialogue's name only when the dialogue's
	/// current nameOf equals neither new name. Example: a nameOf of "A" with new names "B" and "C"
	/// triggers ChangeNamePosition and then GetName; a nameOf already equal to "C" skips both
	/// calls.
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
	/// Rereads the language when the character is clicked, so a language changed in PlayerPrefs
	/// applies to the next blocks drawn.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// Tests the tag of the collider's root transform, so a collider on any child of the Player
	/// object also counts. It refreshes the same references and language that Start sets.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if ((col.transform.root.tag == "Player"))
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

	/// <summary>
	/// Compares the class number with 0, 1 and 2 against the mage, archer and knight flags. Setting
	/// enabled to false stops Update, so this component no longer drives Dialogue. Example:
	/// VerifyClass(1) with disableIfArcher set disables the component and still stores 1 in
	/// playerClass.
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
