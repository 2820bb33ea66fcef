/*
 * Runs a branching conversation with a wounded man, driven frame by frame by the PNJDialogue
 * component on the same object. Update calls Dialogue while the dialogue is displayed, and
 * Dialogue switches on scriptPNJDial.blocDisplayed to decide which block of lines and choices to
 * send to the dialogue component. When Enter is pressed, the chosen index moves the conversation:
 * Jump sets the next block within the same conversation, and End hides the dialogue, stores the
 * block the next conversation opens on and calls Save. Some choices also take items from the
 * player's inventory and add named switches that record the outcome. The player references used
 * here are filled either in Start or in OnTriggerEnter, and Dialogue needs one of them to have run
 * first.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/hommeMalEnPointDebutArchere")]
public class hommeMalEnPointDebutArchere : MonoBehaviour
{
	/// <summary>
	/// Player-side components, fetched from the player object in Start or OnTriggerEnter; Dialogue
	/// reads and changes them, so they must be set before any block that checks items or adds
	/// switches.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// French lines and choices are pushed into textLine and choices, English ones into textLineEn
	/// and choicesEn; each frame only the set matching language is handed to the dialogue
	/// component.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice for the last Enter press; each block compares it against
	/// its own option positions.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Size of the string arrays that ClearArrays creates for the choice lists.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Value read from the "Language" player preference; 1 selects French, and any other value,
	/// including the default 0, selects English.
	/// </summary>
	private int language;
	private string playerName;
	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	/// <summary>
	/// Set by VerifyClass and not read anywhere else in this class.
	/// </summary>
	private int playerClass;
	/// <summary>
	/// Looks up the dialogue and NPC components on this object, and loads the player data only when
	/// the dialogue opens at once; otherwise OnTriggerEnter loads it when the player arrives.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)(GetComponent("PNJDialogue"));
		scriptPNJ = (PNJ)(GetComponent("PNJ"));
		if (scriptPNJDial.displayRightAway)
		{
			var player = GameObject.FindWithTag("Player");
			// The name is read through a runtime property lookup and turned into a string if the
			// returned value is not already one, so playerName always ends up as a string.
			object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(((StatsPlayer)player.GetComponent("StatsPlayer")), "playerName");
			if (!(nameValue is string))
			{
				nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
			}
			playerName = (string)nameValue;
			Switches = ((Switches)player.GetComponent("Switches"));
			Inventaire = ((Inventory)player.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer)player.GetComponent("StatsPlayer"));
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Calls Dialogue on every frame while the dialogue is shown, so the current block is rebuilt
	/// and its input checked once per frame.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	/// <summary>
	/// Every block follows the same steps: push both language versions, send one set to the
	/// dialogue component, replace the pushed arrays with new empty ones so the next frame's pushes
	/// do not pile onto these, then on Enter validate the choice, clear, and Jump or End.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("*Tousse* Khof... khof !");
			// Builds "X... Name... " from the first character of playerName, so this block needs a
			// name of at least one character, or the index throws.
			textLine.Push(string.Empty + playerName[0] + "... " + playerName + "... C'est toi ?");
			choices.Push("Vous me connaissez ?!");
			choices.Push("Oui, mais vous, qui êtes-vous ?");
			textLineEn.Push("*Cough* Khof ... khof !");
			textLineEn.Push(string.Empty + playerName[0] + "... " + playerName + "... Is that you ?");
			choicesEn.Push("You know me ?!");
			choicesEn.Push("Yes. But who are you ?");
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
			// Input is checked after the lines have been sent, so a block is always shown at least
			// once before a key press can move past it.
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both openings lead to different wording (block 1 or block 2), and both of those
				// lead into block 3.
				if (choixFait == 0)
				{
					Jump(1);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Khof ! Ou... oui... Mais tu est tellement différente...");
			textLine.Push("Plus âgée...");
			choices.Push("C'est ce portail qui~");
			choices.Push("C'est ça ! Dites tout de suite que je suis vieille !");
			textLineEn.Push("Khof ! Ye... yes... But you are so different...");
			textLineEn.Push("Older...");
			choicesEn.Push("It's this portal who too~");
			choicesEn.Push("Hey ! I'm not old, okay ?!");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(3);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Khof ! Tu as... tu as l'air différente.");
			textLine.Push("Plus âgée...");
			choices.Push("C'est ce portail qui~");
			textLineEn.Push("Khof ! You... you look different.");
			textLineEn.Push("Older...");
			choicesEn.Push("It's this portal who too~");
			choicesEn.Push("Hey ! I'm not old, okay ?!");
			// The French choice list here has one entry while the English one has two, so the
			// number of options shown depends on the language.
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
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
			textLine.Push("Hrrr... ça n\'a pas d\'importance...");
			textLine.Push("Ils ont tout brûlé... Arrg... Ces animaux ont tué tout le monde !");
			choices.Push("Qui ? Qui a fait ça ?");
			textLineEn.Push("Hrrr... it doesn\'t matter... nothing does anymore...");
			textLineEn.Push("They burned everything... Arrg... These animals have killed everyone !");
			choicesEn.Push("Who ? Who did this ?");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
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
			textLine.Push("Les mages...");
			textLine.Push("Je crois... qu\'ils cherchent quelqu\'un...");
			choices.Push("Alors il n\'y a pas de temps à perdre !");
			textLineEn.Push("Mages...");
			textLineEn.Push("I think... they are looking for someone...");
			choicesEn.Push("Then, there's no time to lose !");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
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
			textLine.Push("A... Attends...");
			textLine.Push("J\'ai... besoin d\'aide...");
			choices.Push("Oh, oui, bien-sûr. Mais je n\'ai pas grand chose pour vous soigner");
			// When the bandage is missing, a single space is pushed instead of the option, so the
			// list still holds two entries and index 1 lands on a blank slot rather than moving
			// the following options up.
			if (Inventaire.Possede("bandage"))
			{
				choices.Push("Oh, oui, bien-sûr. [Lui faire un bandage]");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("W... wait up !");
			textLineEn.Push("I need your help...");
			choicesEn.Push("Oh, yes, of course. But I have nothing to treat you");
			if (Inventaire.Possede("bandage"))
			{
				choicesEn.Push("Oh, yes, of course. [Make him a bandage]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Index 0 goes to block 6. Index 1 with a bandage uses it up, adds the healed
				// switch and goes to block 10. Index 1 without one is the blank slot, and Jump(5)
				// simply stays on this block.
				if (choixFait == 0)
				{
					Jump(6);
				}
				// The bandage check is done again at the moment of validation, so the item is
				// removed only if it is still owned when Enter is pressed.
				if ((choixFait == 1) && (Inventaire.Possede("bandage")))
				{
					Inventaire.RetirerObjet("bandage");
					Switches.AddSwitch("hommeAshValleySoigné");
					Jump(10);
				}
				else if ((choixFait == 1) && (!Inventaire.Possede("bandage")))
				{
					Jump(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Ah... khof !... ah ah... ahh...");
			textLine.Push("Je ne parlais pas de soin...");
			choices.Push("Quoi ?! Vous ne voudriez quand-même pas que je... ?!");
			choices.Push("Je vois... [L\'achever avec une flèche]");
			textLineEn.Push("Ah... khof !... ah ah... ahh...");
			textLineEn.Push("I was not talking about treatment...");
			choicesEn.Push("What ?! Are you saying that I need to... ?!");
			choicesEn.Push("I see... [End his suffering with an arrow]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(7);
				}
				// Choosing to finish him adds the killed switch and moves on to block 11 within
				// this same conversation.
				if (choixFait == 1)
				{
					Switches.AddSwitch("hommeAshValleyTué");
					Jump(11);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("J\'ai tout perdu... ma famille... Khof !");
			textLine.Push("...ma maison... De toute façon je n\'en ai plus pour très longtemps...");
			choices.Push("Je refuse de faire ça ! [Le laisser]");
			choices.Push("[L\'achever avec une flèche]");
			// Same placeholder rule as the bandage: without the iron dagger, index 2 is a blank
			// space that returns to block 7.
			if (Inventaire.Possede("dagueFer"))
			{
				choices.Push("Cette décision vous reviens [Lui laisser votre dague]");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("I lost everything... my family... Khof !");
			textLineEn.Push("...my house... Anyway I don\'t have much time left...");
			choicesEn.Push("I refuse to do that ! [Leave him]");
			choicesEn.Push("[End his suffering with an arrow]");
			if (Inventaire.Possede("dagueFer"))
			{
				choicesEn.Push("This decision is yours [Leave him your dagger]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Here End is used instead of Jump, so leaving him closes the dialogue and the
				// next talk opens on block 8, where he is unconscious; finishing him closes it and
				// the next talk opens on block 11.
				if (choixFait == 0)
				{
					Switches.AddSwitch("hommeAshValleyLaissé");
					End(8);
				}
				if (choixFait == 1)
				{
					Switches.AddSwitch("hommeAshValleyTué");
					End(11);
				}
				// Giving the dagger removes it from the inventory, adds the dagger switch and
				// continues straight into block 13.
				if ((choixFait == 2) && (Inventaire.Possede("dagueFer")))
				{
					Inventaire.RetirerObjet("dagueFer");
					Switches.AddSwitch("hommeAshValleyDague");
					Jump(13);
				}
				else if ((choixFait == 2) && (!Inventaire.Possede("dagueFer")))
				{
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			textLine.Push("* Il s\'est évanoui *");
			textLine.Push("* Il respire faiblement *");
			choices.Push("[Ne rien faire]");
			if (Inventaire.Possede("bandage"))
			{
				choices.Push("[Lui faire un bandage]");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("* He passed out *");
			textLineEn.Push("* He breathes weakly *");
			choicesEn.Push("[Do nothing]");
			if (Inventaire.Possede("bandage"))
			{
				choicesEn.Push("[Make him a bandage]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Index 0 closes the conversation and keeps block 8 as the next opening, so the
				// player can return and still use a bandage later.
				if (choixFait == 0)
				{
					End(8);
				}
				// A bandage here closes the conversation with block 9 as the next opening, the
				// unconscious-but-no-longer-bleeding state.
				if ((choixFait == 1) && (Inventaire.Possede("bandage")))
				{
					Inventaire.RetirerObjet("bandage");
					Switches.AddSwitch("hommeAshValleySoigné");
					End(9);
				}
				else if ((choixFait == 1) && (!Inventaire.Possede("bandage")))
				{
					Jump(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("* Il est toujours évanoui *");
			textLine.Push("* Mais ses saignements se sont arrêtés *");
			choices.Push("[Ne rien faire]");
			textLineEn.Push("* He\'s still unconscious *");
			textLineEn.Push("* But his bleeding stopped *");
			choicesEn.Push("[Leave him]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Block 9 only offers leaving, and End(9) makes it the opening block again, so
				// later visits keep showing this state.
				if (choixFait == 0)
				{
					End(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("* Il s\'évanouit pendant que vous lui faites le bandage *");
			textLine.Push("* Grâce à vous, il s\'en sortira peut-être *");
			choices.Push("[Le laisser se reposer]");
			textLineEn.Push("* He fainted while you make him the bandage *");
			textLineEn.Push("* Thanks to you, he may survive *");
			choicesEn.Push("[Let him rest]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Reached after bandaging in block 5; closing here also makes block 9 the next
					// opening.
					End(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Arrrgll...");
			textLine.Push("* Son visage se décrispe, il a l\'air plus heureux *");
			choices.Push("[Lui fermer les yeux et partir]");
			textLineEn.Push("Arrrgll...");
			textLineEn.Push("* His face relaxes, he looks happier *");
			choicesEn.Push("[Close his eyes and leave]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// After the killing blow, the next opening becomes block 12, which also ends
					// on itself, so every later talk shows the same peaceful lines.
					End(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			textLine.Push("...");
			textLine.Push("* Il a l\'air paisible *");
			choices.Push("(Je ferais mieux de partir...)");
			textLineEn.Push("...");
			textLineEn.Push("* He looks peaceful *");
			choicesEn.Push("(I\'d better go...)");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			textLine.Push("Hhhh... Merci...");
			textLine.Push("* Il s\'évanouit *");
			choices.Push("[Partir]");
			textLineEn.Push("Hhhh... Thank you...");
			textLineEn.Push("* He fainted *");
			choicesEn.Push("[Leave]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// After the dagger is given, the next opening is block 14, where a bandage can
					// still be applied.
					End(14);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 14)
		{
			textLine.Push("* Il s\'est évanoui *");
			textLine.Push("* Il respire faiblement *");
			choices.Push("[Partir]");
			if (Inventaire.Possede("bandage"))
			{
				choices.Push("[Lui faire un bandage]");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push("* He passed out *");
			textLineEn.Push("* He breathes weakly *");
			choicesEn.Push("[Leave]");
			if (Inventaire.Possede("bandage"))
			{
				choicesEn.Push("[Make him a bandage]");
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(14);
				}
				// Bandaging from block 14 jumps to block 9 within the same conversation, and that
				// block's End(9) then keeps 9 as the opening.
				if ((choixFait == 1) && (Inventaire.Possede("bandage")))
				{
					Inventaire.RetirerObjet("bandage");
					Switches.AddSwitch("hommeAshValleySoigné");
					Jump(9);
				}
				else if ((choixFait == 1) && (!Inventaire.Possede("bandage")))
				{
					Jump(14);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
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
			// Only textLine is replaced here; the other three arrays keep their indexed values
			// until a later ClearArrays.
			textLine = new UnityScript.Lang.Array();
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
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
			// This warning is logged on every frame that this block is displayed, not only when
			// Enter is pressed.
			Debug.LogWarning(name + ".js | Un choix n\'est pas assigné");
		}
		else
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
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
			if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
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
			Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n\'existe pas");
		}
	}
	
	/// <summary>
	/// Replaces the two choice lists with string arrays of numberOfChoicesMax entries and the two
	/// line lists with new empty arrays. The first loop sets each French choice slot to an empty
	/// string; the English choice array is not filled by a loop.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (var j = 0; j < choices.length; j++)
		{
			choices[j] = string.Empty;
		}
		// textLine has just been created empty, so this loop's body does not run.
		for (var i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Only changes the current block; the dialogue stays open and the new block is built on the
	/// next frame's Dialogue call.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Closes the dialogue through a coroutine, sets the block the next conversation will open on,
	/// clears the arrays and then calls Save on the dialogue component. For example, End(8) from
	/// block 7 leaves blocDisplayed at 8, so talking again opens on block 8.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the NPC as hostile and starts a coroutine that adds the object tagged "Player" to its
	/// enemies.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// Clears all five faction flags first, so at most one is true afterwards; an unrecognised
	/// string leaves the NPC with no faction set. The "evilNPC" and "monster" factions also disable
	/// the dialogue component.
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
	/// Sets both language versions of the NPC's name. The label shown by the dialogue component is
	/// refreshed only when its current name equals neither new name.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if ((scriptPNJDial.nameOf != newName) && (scriptPNJDial.nameOf != newNameEn))
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}
	
	/// <summary>
	/// Only colliders whose root object is tagged "Player" count; from that root it loads the same
	/// name, switches, inventory, stats and language that Start loads when the dialogue opens at
	/// once.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			object nameValue = UnityScript.Lang.UnityRuntimeServices.GetProperty(((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")), "playerName");
			if (!(nameValue is string))
			{
				nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
			}
			playerName = (string)nameValue;
			Switches = ((Switches)col.transform.root.GetComponent("Switches"));
			Inventaire = ((Inventory)col.transform.root.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer"));
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Disables this component when the player's class is flagged here (0 with disableIfMage, 1
	/// with disableIfArcher, 2 with disableIfKnight), which stops Update and so stops this script
	/// from driving the dialogue. The class is stored in every case, even when nothing is disabled.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if ((classeJoueur == 0) && (disableIfMage))
		{
			enabled = false;
		}
		else if ((classeJoueur == 1) && (disableIfArcher))
		{
			enabled = false;
		}
		else if ((classeJoueur == 2) && (disableIfKnight))
		{
			enabled = false;
		}
		playerClass = classeJoueur;
	}
	
	public virtual void Main()
	{
	}
}
