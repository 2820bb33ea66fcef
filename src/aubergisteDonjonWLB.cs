/*
 * Runs a branching innkeeper conversation in French and English on an NPC, one frame at a time.
 * Start, or OnTriggerEnter when the player touches the NPC, caches the player's Switches,
 * Inventory and StatsPlayer components and the language preference. While the PNJDialogue
 * component on the same object reports displayed, Update calls Dialogue. Dialogue reads
 * blocDisplayed as the current node, builds that node's lines and choices, and hands the set for
 * the current language to PNJDialogue. On Return or keypad Enter it reads the validated choice and
 * either moves to another node with Jump or closes the conversation with End, which stores the
 * node to resume from and saves. Other public methods change the NPC's hostility, faction or name,
 * or disable this script for a given player class.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/aubergisteDonjonWLB")]
public class aubergisteDonjonWLB : MonoBehaviour
{
	/// <summary>
	/// Player component, set in Start or OnTriggerEnter; Dialogue uses it only to add a journal
	/// note when node 13 closes.
	/// </summary>
	Switches Switches;

	/// <summary>
	/// Dialogue component on this object. It holds the current node (blocDisplayed) and the
	/// displayed flag, draws text and choices, and returns the picked choice.
	/// </summary>
	PNJDialogue scriptPNJDial;

	/// <summary>
	/// NPC component on this object, changed by AttackPlayer, ChangeFaction and ChangeName.
	/// </summary>
	PNJ scriptPNJ;

	StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player inventory, set in Start or OnTriggerEnter; node 5 asks it whether the player holds 50
	/// gold.
	/// </summary>
	Inventory Inventaire;

	/// <summary>
	/// French lines for the current node. They are rebuilt every frame, handed to PNJDialogue, then
	/// replaced with a new Array.
	/// </summary>
	Array textLine = new Array();

	/// <summary>
	/// English lines, filled in parallel with textLine.
	/// </summary>
	Array textLineEn = new Array();

	/// <summary>
	/// Index returned by ValidateChoice. 0 is the first choice pushed for the node, 1 the second,
	/// and so on.
	/// </summary>
	int choixFait;

	/// <summary>
	/// Length of the choice arrays that ClearArrays creates.
	/// </summary>
	public int numberOfChoicesMax = 4;

	Array choices = new Array();

	Array choicesEn = new Array();

	/// <summary>
	/// Language preference from PlayerPrefs. Only 1 selects the French arrays; any other value,
	/// including 0 for a missing key, selects English.
	/// </summary>
	int language;

	string playerName;

	/// <summary>
	/// Set in the inspector and read by VerifyClass for class 0; the two flags below match classes
	/// 1 and 2.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class value passed to VerifyClass, stored whether or not the script was disabled.
	/// </summary>
	int playerClass;

	/// <summary>
	/// Fetches both components from this object by name. Player references are fetched here only
	/// when PNJDialogue has displayRightAway set. In every other case they come from
	/// OnTriggerEnter, and nodes 5 and 13 need Inventaire and Switches to be set by one of the two
	/// paths.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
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
	/// Dialogue runs every frame while the conversation is shown. Its key checks use GetKeyDown, so
	/// one key press validates one choice.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
			Dialogue();
	}

	/// <summary>
	/// Each call renders one node, chosen by blocDisplayed through nested if/else branches. Choices
	/// are pushed in order, so the ValidateChoice index matches push order. Worked example: at node
	/// 0 the player picks the second choice, ValidateChoice returns 1, and Jump(15) switches the
	/// next frame to node 15.
	/// </summary>
	public virtual void Dialogue()
	{
		// Node 0, the greeting. Choice 0 goes to node 1; choice 1 goes to node 15.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Hey !");
			textLine.Push("Un aventurier ! Ils sont assez rares dans les derniers niveaux.");
			choices.Push("[Sarcasme] Je me demande bien pourquoi...");
			choices.Push("Ça fait plaisir de voir quelqu'un qui n'essaie pas de me tuer");
			textLineEn.Push("Hey !");
			textLineEn.Push("An adventurer! They are rather rare in the deepest levels.");
			choicesEn.Push("[Sarcasm] I wonder why...");
			choicesEn.Push("It's nice to see someone who isn't trying to kill me");
			// Only the arrays in the selected language are passed on. They are then replaced so
			// the next frame's Push calls start on empty arrays and do not add to these lines.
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
			// ClearArrays runs before Jump, so the next node starts from fresh arrays, with the
			// choice arrays sized to numberOfChoicesMax.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
					Jump(1);
				if (choixFait == 1)
					Jump(15);
			}
		}
		else
		{
			// Node 1 has a single choice, which leads to node 2.
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("Oui, c'est sans doute à cause des monstres et de la lave...");
				textLine.Push("Maintenant je comprend pourquoi l'établissement était si bon marché.");
				choices.Push("Je disais ça pour déconn~");
				textLineEn.Push("Yes, it's probably because of the monsters and the lava...");
				textLineEn.Push("Now I understand why the building was so cheap.");
				choicesEn.Push("I was kiddi~");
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
						Jump(2);
				}
			}
			else
			{
				// Shared by the move-the-player steps of nodes 2 and 3.
				float i;
				Vector3 vector;
				// Node 2. Choice 0 accepts the rest: it sets ambient light to opaque black, moves
				// the player, and closes the conversation so it resumes at node 4. Choice 1 goes
				// to node 3.
				if (scriptPNJDial.blocDisplayed == 2)
				{
					textLine.Push("Enfin bon, vous n'êtes pas là pour parler chiffons.");
					textLine.Push("Vous devriez vous reposer ! Un dur combat vous attend...");
					choices.Push("Oui, vous avez raison");
					choices.Push("Mais... !");
					textLineEn.Push("Anyway, you're not here to talk about the weather.");
					textLineEn.Push("You should rest ! A hard fight awaits...");
					choicesEn.Push("Yes, you're right...");
					choicesEn.Push("But... !");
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
							// Transform.position returns a Vector3 copy, so each axis is changed
							// by reading the position, editing one field and writing it back. Only
							// x and z get fixed values; y stays where it was.
							RenderSettings.ambientLight = new Color32(0, 0, 0, 255);
							var f = 1937.433f;
							vector = GameObject.FindWithTag("Player").transform.position;
							vector.x = f;
							GameObject.FindWithTag("Player").transform.position = vector;
							i = 1628.155f;
							vector = GameObject.FindWithTag("Player").transform.position;
							vector.z = i;
							GameObject.FindWithTag("Player").transform.position = vector;
							// Closing at node 4 means the next opening starts with the wake-up
							// lines.
							End(4);
						}
						if (choixFait == 1)
							Jump(3);
					}
				}
				else
				{
					// Node 3 has one choice, and it runs the same light change and move as choice
					// 0 of node 2 before closing at node 4.
					if (scriptPNJDial.blocDisplayed == 3)
					{
						textLine.Push("Il n'y a pas de mais !");
						textLine.Push("Au lit !!");
						choices.Push("...");
						textLineEn.Push("No, no \"but\" !");
						textLineEn.Push("It's time to go to bed !");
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
								// Same fixed x and z values as node 2, written the same way one
								// axis at a time.
								RenderSettings.ambientLight = new Color32(0, 0, 0, 255);
								float C;
								Vector3 f;
								C = 1937.433f;
								f = GameObject.FindWithTag("Player").transform.position;
								f.x = C;
								GameObject.FindWithTag("Player").transform.position = f;
								i = 1628.155f;
								f = GameObject.FindWithTag("Player").transform.position;
								f.z = i;
								GameObject.FindWithTag("Player").transform.position = f;
								End(4);
							}
						}
					}
					else if (scriptPNJDial.blocDisplayed == 4)
					{
						textLine.Push("Ah, vous êtes réveillé !");
						textLine.Push("J'espère que vous vous êtes bien reposé !");
						choices.Push("Oui, merci pour la chambre au fait");
						textLineEn.Push("Ah, you're awake !");
						textLineEn.Push("I hope you are well rested !");
						choicesEn.Push("Yes, thanks for the room by the way");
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
								Jump(5);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 5)
					{
						textLine.Push("Pas de problème, c'est 50 pièces d'or.");
						textLine.Push("C'est assez difficile de tenir une auberge par-ici...");
						choices.Push("Mais vous m'avez forcé à y dormir !");
						// Worked example: with 30 gold the French choices are [forced, no money, "
						// "]; with 80 gold they are [forced, " ", pay].
						if (!Inventaire.HasGold(50))
							choices.Push("Mais enfin ! Je n'ai pas cette somme !");
						else
							choices.Push(" ");
						if (Inventaire.HasGold(50))
							choices.Push("[Le payer] Vous êtes un sacré arnaqueur");
						else
							choices.Push(" ");
						// The English choices use the same slot layout, so the index checks below
						// hold for either language.
						textLineEn.Push("No problem, it's 50 coins.");
						textLineEn.Push("It's pretty difficult to run an inn down here...");
						choicesEn.Push("But you forced me to sleep !");
						if (!Inventaire.HasGold(50))
							choicesEn.Push("Are you crazy ?! I don't have that much money !");
						else
							choicesEn.Push(" ");
						if (Inventaire.HasGold(50))
							choicesEn.Push("[Pay] Scammer...");
						else
							choicesEn.Push(" ");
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
							// Choice 0 always goes to node 6. Choice 1 goes to node 6 only without
							// 50 gold and choice 2 only with it; picking the blank slot instead
							// jumps back to node 5. Worked example: with 80 gold, index 2 goes to
							// node 6 and index 1 stays on node 5.
							if (choixFait == 0)
								Jump(6);
							if (choixFait == 1 && !Inventaire.HasGold(50))
								Jump(6);
							else if (choixFait == 1 && Inventaire.HasGold(50))
								Jump(5);
							if (choixFait == 2 && Inventaire.HasGold(50))
								Jump(6);
							else if (choixFait == 2 && !Inventaire.HasGold(50))
								Jump(5);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 6)
					{
						textLine.Push("Ah ah ah ! Relax !");
						textLine.Push("Je vous fait marcher !");
						choices.Push("[Sarcastique] Très amusant...");
						textLineEn.Push("Ah ah ah ! Relax !");
						textLineEn.Push("I was just joking.");
						choicesEn.Push("[Sarcastically] Very funny...");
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
								Jump(7);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 7)
					{
						textLine.Push("Faut bien que je vous remonte le moral.");
						textLine.Push("Vous allez sans doute mourir après tout...");
						choices.Push("[Sarcastique] Décidément j'adore votre humour...");
						textLineEn.Push("Hey ! I've got to cheers you up.");
						textLineEn.Push("You'll probably die after all...");
						choicesEn.Push("[Sarcastically] Geez, I love your humor...");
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
								Jump(8);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 8)
					{
						textLine.Push("Heu... Ah ! ...Humour... Oui... oui c'était une blague...");
						textLine.Push("Hem... Bon... Vous vous sentez prêt ?");
						choices.Push("J'aurais quelques questions");
						textLineEn.Push("Er...? Ah ! Humor... ...Yes ...yes it was a joke...");
						textLineEn.Push("Erm... Good... Are you ready ?");
						choicesEn.Push("I have a few questions");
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
								Jump(9);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 9)
					{
						textLine.Push("D'accord.");
						textLine.Push("Allez-y.");
						choices.Push("Ce combat qui m'attend, dites m'en plus");
						textLineEn.Push("Yes.");
						textLineEn.Push("I'm listening.");
						choicesEn.Push("This fight that awaits me, tell me more about it");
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
								Jump(10);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 10)
					{
						textLine.Push("Heu... Vous savez moi, je ne sors pas trop de mon auberge.");
						textLine.Push("Juste de temps en temps pour éloigner les cadavres d'aventuriers de devant la porte.");
						choices.Push("Vous ne connaissez pas les points faibles du maître des lieux alors ?");
						textLineEn.Push("Er... You know, I don't really leave my inn very often...");
						textLineEn.Push("Just from time to time to drag the bodies of adventurers away from the door.");
						choicesEn.Push("You don't know the weaknesses of my enemy then ?");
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
								Jump(11);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 11)
					{
						textLine.Push("Ah si si ! Il suffit de le frapper !");
						textLine.Push("...Lui trancher les membres aussi... vous savez, des trucs d'aventuriers quoi...");
						choices.Push("D'accord, vous ne servez donc réellement à rien...");
						choices.Push("D'accord... J'improviserai sur place...");
						textLineEn.Push("Oh yes, yes ! Just hit it in the face... I guess !");
						textLineEn.Push("...Slitting his limbs too... you know, adventure stuff...");
						choicesEn.Push("Okay, you're really useless...");
						choicesEn.Push("Okay... I'll improvise on the spot...");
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
								Jump(12);
							if (choixFait == 1)
								Jump(16);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 12)
					{
						textLine.Push("Ben... Je suis aubergiste...");
						textLine.Push("C'est vous le valeureux guerrier.");
						choices.Push("D'accord. Hé bien j'y vais. Salut !");
						textLineEn.Push("Well... I'm an innkeeper so...");
						textLineEn.Push("You are the brave warrior.");
						choicesEn.Push("Well. It's time for me to leave. Bye !");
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
								Jump(13);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 13)
					{
						textLine.Push("Au revoir ! Je vous souhaite bonne chance... Et...");
						textLine.Push("Si vous êtes mourant... ne vous approchez pas de ma porte ! D'accord ?");
						choices.Push("D'accord...");
						textLineEn.Push("Goodbye ! I wish you good luck... and...");
						textLineEn.Push("If you are dying... stay away from my door, okay ?");
						choicesEn.Push("Agreed...");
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
								// Switches must already be set by Start or OnTriggerEnter, or this
								// call fails.
								this.Switches.AddNote("mainWLB", "J'ai rencontré un mec bizarre, il tient une taverne au fin fond du donjon.\nApparemment un combat final m'attends un peu plus loin. On dirait bien que mon aventure touche à sa fin.", "I met a weird guy, he holds a tavern in the depths of the dungeon.\nApparently a final battle wait for me a little further. Looks like my adventure comes to an end.");
								End(14);
							}
						}
					}
					else if (scriptPNJDial.blocDisplayed == 14)
					{
						textLine.Push("Allez !");
						textLine.Push("Un peu de courage !");
						choices.Push("Heu... oui, oui... Je vais venger Flufinette !");
						textLineEn.Push("Come on !");
						textLineEn.Push("Have a little courage ! Go kill that thing !");
						choicesEn.Push("Er... yes, yes... I will avenge Flufinette !");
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
								End(14);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 15)
					{
						textLine.Push("MAIS JE COMPTE BIEN LE FAIRE !!!! ARRRRRH !!!");
						textLine.Push("...Ah ah ah, je déconne ! Salut, bienvenue dans ma taverne !");
						choices.Push("Je... Mais...");
						textLineEn.Push("Oh but... I'LL DO IT !!!! HIAAAARRRR !");
						textLineEn.Push("Ah ah ah ! I'm kidding ! Hi, welcome to my tavern !");
						choicesEn.Push("I... but...");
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
								Jump(2);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 16)
					{
						textLine.Push("À la bonne heure !");
						textLine.Push("Pensez aussi à adresser une petite prière au Myrne et à votre divinité, si vous en suivez une.");
						choices.Push("D'accord, j'y vais");
						textLineEn.Push("Good thinking !");
						textLineEn.Push("Don't forget to praise the Myrne and your divinity too, if you got one.");
						choicesEn.Push("Fine, it's time for me to go");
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
								Jump(13);
						}
					}
					else if (scriptPNJDial.blocDisplayed == 2000)
					{
						// The error lines are written into fixed slots after the arrays are reset,
						// not pushed.
						ClearArrays();
						textLine[0] = "### Erreur dans le dialogue ###";
						textLine[1] = "### Merci de le signaler au développeur du jeu: support@dungeon-game.example ###";
						choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
						choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
						textLineEn[0] = "### Error in the dialogue ###";
						textLineEn[1] = "### Thanks to feed back to the dev: support@dungeon-game.example ###";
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
							// End(0) makes the next opening restart from the greeting.
							if (choixFait == 0)
								End(0);
							else if (choixFait == 1)
							{
								print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
								End(0);
							}
						}
						Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
					}
					else
					{
						ClearArrays();
						textLine[0] = "### Erreur dans le dialogue ###";
						textLine[1] = "### Merci de le signaler au développeur du jeu: support@dungeon-game.example ###";
						choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
						choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
						textLineEn[0] = "### Error in the dialogue ###";
						textLineEn[1] = "### Thanks to feed back to the dev: support@dungeon-game.example ###";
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
								End(0);
							else if (choixFait == 1)
							{
								print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
								End(0);
							}
						}
						Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets every per-node buffer. The choice arrays become string arrays of numberOfChoicesMax
	/// entries, 4 by default; the text arrays become empty Arrays that the next node fills with
	/// Push.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		// Fills each French choice slot with an empty string, so unused slots hold "" rather than
		// null.
		for (var i = 0; i < choices.length; i++)
			choices[i] = string.Empty;
		for (var j = 0; j < textLine.length; j++)
			textLine[j] = string.Empty;
	}

	/// <summary>
	/// Changes only the current node. The dialogue stays open, and the next Update renders the new
	/// node.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation with the PNJDialogue.Display(false) coroutine, sets the node the
	/// next opening will start from, resets the buffers, and then calls Save. The resume node is
	/// assigned before Save runs.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hating the player and starts the AddToEnemies coroutine with the object
	/// tagged Player.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags, then sets at most one of them; an unrecognised string leaves
	/// all five false. The evilNPC and monster factions also disable PNJDialogue, so the
	/// conversation can no longer be displayed through it.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
			scriptPNJ.npcFaction = true;
		else if (faction == "madNPC")
			scriptPNJ.madNPCFaction = true;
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
			scriptPNJ.passiveMonsterFaction = true;
	}

	/// <summary>
	/// Stores both names on the NPC. The dialogue name is refreshed only when its current name
	/// equals neither new name, so calling this twice with the same names refreshes at most once.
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
	/// Rereads the language on click, so a preference changed since the trigger applies to the next
	/// rendered node.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language");
	}

	/// <summary>
	/// Checks the root's tag, so a collider on any child object of the player also counts. All
	/// player components are then read from that root object.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			GameObject player = col.transform.root.gameObject;
			playerName = (string)UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Class 0 is tested against disableIfMage, 1 against disableIfArcher and 2 against
	/// disableIfKnight. Disabling this component stops Unity from calling its Update, so Dialogue
	/// no longer runs from here. Example: classeJoueur 1 with disableIfArcher true sets enabled to
	/// false.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
			enabled = false;
		else if (classeJoueur == 1 && disableIfArcher)
			enabled = false;
		else if (classeJoueur == 2 && disableIfKnight)
			enabled = false;
		playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
