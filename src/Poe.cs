/*
 * Runs one NPC's branching conversation as a state machine that advances a little on every frame.
 * Update calls Dialogue while PNJDialogue reports the dialogue as displayed, and Dialogue picks
 * the bloc to draw from PNJDialogue.blocDisplayed. Each bloc pushes its French and English lines
 * and choices and hands PNJDialogue the pair that matches the saved language. When Return or
 * keypad Enter is pressed, the bloc reads the selected index through ValidateChoice; that index,
 * together with switches on the player's Switches component, picks the next bloc through Jump or
 * ends the talk through End. The player components the blocs use are fetched in Start when the
 * dialogue shows right away, and otherwise in OnTriggerEnter. Other members let outside code make
 * the NPC hostile, change its faction or name, or switch this component off for chosen player
 * classes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Component menu entry for this dialogue script. It needs PNJDialogue and PNJ on the same
/// GameObject, because Start fetches both by name and every bloc and helper dereferences them.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/Poe")]
public class Poe : MonoBehaviour
{
	/// <summary>
	/// Set in Start or OnTriggerEnter. Nearly every bloc queries it, so it must be assigned before
	/// PNJDialogue's displayed flag turns true.
	/// </summary>
	private Switches Switches; //Interrupteurs qui permettent de savoir les "events" qui se sont passés dans le jeu et adapte les dialogues automatiquement.

	private PNJDialogue scriptPNJDial; //Script gérant les blocs de textes et les choix possibles.

	/// <summary>
	/// Fetched in Start whatever displayRightAway holds. Only AttackPlayer, ChangeFaction and
	/// ChangeName use it.
	/// </summary>
	private PNJ scriptPNJ; //Script permettant l'interraction entre ce PNJ et les ennemis.

	/// <summary>
	/// Used only for the GetGold rewards in blocs 5 and 15.
	/// </summary>
	private StatsPlayer scriptStatsPlayer; //Gère les statistiques du joueur.

	/// <summary>
	/// Used only in blocs 9 and 17, which add "epeeFer" to it.
	/// </summary>
	private Inventory Inventaire; //Gère l'inventaire du joueur.

	/// <summary>
	/// French lines of the current bloc. They are rebuilt on every frame the bloc is drawn and then
	/// replaced by a new empty Array once they are handed to PNJDialogue.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	/// <summary>
	/// English counterpart of textLine. It is filled in the same order, so index n in both arrays
	/// holds the same line.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Compared against 0 to 3 in the blocs. A bloc acts only on the indices it tests; any other
	/// value changes nothing.
	/// </summary>
	private int choixFait = 0; //Enregistre le choix du joueur pour diriger le dialogue vers "nextHop".

	/// <summary>
	/// Length of the two choice arrays that ClearArrays builds. It is public, so it can be set per
	/// object in the Unity Inspector.
	/// </summary>
	public int numberOfChoicesMax = 4;

	/// <summary>
	/// French choices, pushed in slot order. A bloc's routing relies on fixed positions, so each
	/// conditional option pushes either its text or a single-space entry.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	/// <summary>
	/// English choices, built in the same slot order as choices.
	/// </summary>
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	private int language = 0; //Langue lue dans PlayerPrefs : 1 = Français, sinon Anglais.

	private string playerName = null; //Récupère le nom du joueur.

	public bool disableIfMage = false; //S'il est true, désactive ce dialogue pour le mage.

	public bool disableIfArcher = false; //S'il est true, désactive ce dialogue pour l'archer.

	public bool disableIfKnight = false; //S'il est true, désactive ce dialogue pour le chevalier.

	/// <summary>
	/// Class code last passed to VerifyClass, stored whether or not the component was disabled.
	/// </summary>
	private int playerClass;
	/// <summary>
	/// Always caches PNJDialogue and PNJ. It reads the player's components only when the dialogue
	/// opens immediately.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// When displayRightAway is false, the player references come from OnTriggerEnter instead.
		// Dialogue needs Switches, so one of the two paths must have run before the dialogue is
		// displayed.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// The name is read through the Boo runtime's dynamic GetProperty and coerced to string
			// when it is not one already.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			playerName = (string)playerNameValue;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			// Defaults to 0 when the key is missing, and 0 selects English, since only the value 1
			// selects French.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Runs once per frame. While the dialogue is displayed, the current bloc is rebuilt and
	/// redrawn on every frame, and input is checked on every frame.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Long else-if chain keyed on blocDisplayed. Every numbered bloc follows the same steps: push
	/// lines and choices in both languages, pass the selected language's pair to PNJDialogue, reset
	/// the arrays it passed, and on a confirm key press validate the choice, call ClearArrays and
	/// move on with Jump or End.
	/// </summary>
	public virtual void Dialogue()
	{
		// Bloc 0 routes rather than waits. It pushes one-character entries, validates at once
		// without a key press, and sends the talk to bloc 1 when alanVivantFind is set and to bloc
		// 7 otherwise.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push(".");
			textLine.Push(".");
			// Either branch pushes exactly one entry, so the unconditional choice pushed next
			// always sits at index 1.
			if (Switches.HasSwitch("alanVivantFind"))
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
			if (Switches.HasSwitch("alanVivantFind"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push(".");
			// Language 1 selects the French arrays; any other value, including the default 0,
			// selects English.
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Replacing the field with a new Array makes the next frame's Push calls start
				// from empty rather than append to the lines just passed over.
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
			// The index is stored but not used here; the route below depends only on the switch.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (Switches.HasSwitch("alanVivantFind"))
			{
				Jump(1);
			}
			else
			{
				Jump(7);
			}
		}
		else
		{
			// Bloc 1 follows bloc 0 when alanVivantFind is set. Slot 0 is offered only without
			// edgarAlanPoe and slot 1 only with it; the other slot holds a single space so each
			// keeps its index.
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("Hé vous !");
				textLine.Push("C'est vous qui avez ramené Alan ?!");
				if (!Switches.HasSwitch("edgarAlanPoe"))
				{
					choices.Push("Alan ? Ah, lui ! Oui oui, c'est moi");
				}
				else
				{
					choices.Push(" ");
				}
				if (Switches.HasSwitch("edgarAlanPoe"))
				{
					choices.Push("Oui ! C'est Edgar qui m'a envoyé.");
				}
				else
				{
					choices.Push(" ");
				}
				textLineEn.Push("Hey you !");
				textLineEn.Push("It's you that bring back Alan ?!");
				if (!Switches.HasSwitch("edgarAlanPoe"))
				{
					choicesEn.Push("Alan ? Ah, that guy ! Yes, it's me");
				}
				else
				{
					choicesEn.Push(" ");
				}
				if (Switches.HasSwitch("edgarAlanPoe"))
				{
					choicesEn.Push("Yes ! Edgar sent me");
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
				// GetKeyDown is true only on the frame the key goes down, so the choice is read
				// once per press. On other frames the bloc is only redrawn.
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					// Without edgarAlanPoe, slot 0 adds that switch and moves to bloc 2, while
					// slot 1 jumps back to bloc 1 and nothing advances. With the switch the roles
					// swap: slot 1 adds poeFind and moves to bloc 2, and slot 0 returns to bloc 1.
					if (choixFait == 0 && !Switches.HasSwitch("edgarAlanPoe"))
					{
						Switches.AddSwitch("edgarAlanPoe");
						Jump(2);
					}
					else
					{
						if (choixFait == 0 && Switches.HasSwitch("edgarAlanPoe"))
						{
							Jump(1);
						}
					}
					// This is a separate if, not an else. choixFait holds one value, so at most
					// one of the two groups can act.
					if (choixFait == 1 && Switches.HasSwitch("edgarAlanPoe"))
					{
						Switches.AddSwitch("poeFind");
						Jump(2);
					}
					else
					{
						if (choixFait == 1 && !Switches.HasSwitch("edgarAlanPoe"))
						{
							Jump(1);
						}
					}
				}
			}
			else
			{
				// Bloc 2 is reached from bloc 1. Both answers add poeFind; slot 0 continues to
				// bloc 3 and slot 1 skips straight to the reward in bloc 5.
				if (scriptPNJDial.blocDisplayed == 2)
				{
					textLine.Push("Oh merci !");
					textLine.Push("Merci mille fois !");
					choices.Push("Qu'est-ce que vous faisiez ici ?");
					choices.Push("De rien. Au revoir");
					textLineEn.Push("Oh ! Thank you !");
					textLineEn.Push("Thank you a million times !");
					choicesEn.Push("What were you doing here ?");
					choicesEn.Push("You're welcome. Bye");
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
						// Adding poeFind in both branches means the switch is set whichever answer
						// is picked here.
						if (choixFait == 0)
						{
							Switches.AddSwitch("poeFind");
							Jump(3);
						}
						if (choixFait == 1)
						{
							Switches.AddSwitch("poeFind");
							Jump(5);
						}
					}
				}
				else
				{
					// Bloc 3 has a single choice that leads to bloc 4.
					if (scriptPNJDial.blocDisplayed == 3)
					{
						textLine.Push("On étais venu tuer l'ours qui terrifie Tyluri.");
						textLine.Push("On l'a suivi jusqu'à son repaire mais je n'ai pas osé entrer...");
						choices.Push("Je vois");
						textLineEn.Push("We came to kill the bear that is terrifying Tyluri.");
						textLineEn.Push("We followed it to his lair but I did not dare to enter...");
						choicesEn.Push("I see");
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
					else
					{
						// Bloc 4 has a single choice that leads to the reward bloc 5.
						if (scriptPNJDial.blocDisplayed == 4)
						{
							textLine.Push("Alan lui a osé entrer. Il est resté là-dedans des heures et des heures...");
							textLine.Push("Je ne savais pas quoi faire. heureusement vous êtes arrivé !");
							choices.Push("Hé hé, oui");
							textLineEn.Push("Alan dare to enter. He stayed here for hours and hours...");
							textLineEn.Push("I didn't know what to do. Fortunately you have arrived !");
							choicesEn.Push("He he, yes");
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
							}
						}
						else
						{
							// Bloc 5 is the reward bloc, reached from blocs 2, 4 and 18. Slots 0
							// and 1 carry the same line, and only one of them is filled for a
							// given edgarAlanPoe state.
							if (scriptPNJDial.blocDisplayed == 5)
							{
								textLine.Push("Tenez, voilà pour vous remercier !");
								textLine.Push("Je ne sais pas ce qu'on aurait fait sans vous. *Il vous tend un petit sac de pièces*");
								// The two tests are complements, so exactly one of slots 0 and 1
								// gets the text. Which slot depends on whether edgarAlanPoe is
								// set.
								if (Switches.HasSwitch("edgarAlanPoe"))
								{
									choices.Push("Merci");
								}
								else
								{
									choices.Push(" ");
								}
								if (!Switches.HasSwitch("edgarAlanPoe"))
								{
									choices.Push("Merci");
								}
								else
								{
									choices.Push(" ");
								}
								textLineEn.Push("Here, take that as a reward.");
								textLineEn.Push("I don't know what we would have done without you. *He hands you a small purse of coins*");
								if (Switches.HasSwitch("edgarAlanPoe"))
								{
									choicesEn.Push("Thank you !");
								}
								else
								{
									choicesEn.Push(" ");
								}
								if (!Switches.HasSwitch("edgarAlanPoe"))
								{
									choicesEn.Push("Thank you !");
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
								if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
								{
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									// With edgarAlanPoe, slot 0 gives 5 gold, starts the
									// EndOfQuest coroutine for that quest and ends at bloc 6.
									// Without the switch, slot 0 jumps back to bloc 5.
									if (choixFait == 0 && Switches.HasSwitch("edgarAlanPoe"))
									{
										scriptStatsPlayer.GetGold(5);
										StartCoroutine_Auto(Switches.EndOfQuest("edgarAlanPoe"));
										End(6);
									}
									else
									{
										if (choixFait == 0 && !Switches.HasSwitch("edgarAlanPoe"))
										{
											Jump(5);
										}
									}
									// Without edgarAlanPoe, slot 1 gives the same 5 gold and ends
									// at bloc 6 without touching the quest. With the switch, slot
									// 1 returns to bloc 5.
									if (choixFait == 1 && !Switches.HasSwitch("edgarAlanPoe"))
									{
										scriptStatsPlayer.GetGold(5);
										End(6);
									}
									else
									{
										if (choixFait == 1 && Switches.HasSwitch("edgarAlanPoe"))
										{
											Jump(5);
										}
									}
								}
							}
							else
							{
								// Bloc 6 is reached through End(6) after a reward, so later
								// conversations open here. Its only choice ends at bloc 6 again,
								// so the same lines come back on every later talk.
								if (scriptPNJDial.blocDisplayed == 6)
								{
									textLine.Push("Encore merci pour votre aide !");
									textLine.Push("Sans vous... Enfin merci !");
									choices.Push("De rien");
									textLineEn.Push("Thanks again for your help.");
									textLineEn.Push("Without you... Well, thank you !");
									choicesEn.Push("You're welcome");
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
											// End hides the dialogue and saves with bloc 6 kept as
											// the starting point.
											End(6);
										}
									}
								}
								else
								{
									// Bloc 7 follows bloc 0 when alanVivantFind is not set. Slot 1
									// is offered only when edgarAlanPoe is set.
									if (scriptPNJDial.blocDisplayed == 7)
									{
										textLine.Push("Au secours !!!");
										textLine.Push("Vous devez m'aider !!");
										choices.Push("Que se passe-t-il ?");
										if (Switches.HasSwitch("edgarAlanPoe"))
										{
											choices.Push("C'est vous Poe ?");
										}
										else
										{
											choices.Push(" ");
										}
										textLineEn.Push("Heeeelp !");
										textLineEn.Push("You have to help me !");
										choicesEn.Push("What's happening ?");
										if (Switches.HasSwitch("edgarAlanPoe"))
										{
											choicesEn.Push("Are you Poe ?");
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
										if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
										{
											choixFait = scriptPNJDial.ValidateChoice();
											ClearArrays();
											// Slot 0 adds poeFind and goes to bloc 8 whatever the
											// switches hold.
											if (choixFait == 0)
											{
												Switches.AddSwitch("poeFind");
												Jump(8);
											}
											// With edgarAlanPoe, slot 1 adds poeFind and goes to
											// bloc 16. Without it, slot 1 is the single-space
											// entry and returns to bloc 7.
											if (choixFait == 1 && Switches.HasSwitch("edgarAlanPoe"))
											{
												Switches.AddSwitch("poeFind");
												Jump(16);
											}
											else
											{
												if (choixFait == 1 && !Switches.HasSwitch("edgarAlanPoe"))
												{
													Jump(7);
												}
											}
										}
									}
									else
									{
										// Bloc 8 is reached from bloc 7 or bloc 16. Slot 2 is
										// offered only when alanMortFind is set.
										if (scriptPNJDial.blocDisplayed == 8)
										{
											textLine.Push("Mon frère Alan est dans cette grotte !");
											textLine.Push("Ca fait des heures maintenant et je n'ose vraiment pas m'y aventurer.");
											choices.Push("Ok, je vais le chercher");
											choices.Push("Pourquoi ?");
											if (Switches.HasSwitch("alanMortFind"))
											{
												choices.Push("Votre frère est mort...");
											}
											else
											{
												choices.Push(" ");
											}
											textLineEn.Push("My brother, Alan, is in this cave !");
											textLineEn.Push("It's been hours now and I don't dare to venture in there.");
											choicesEn.Push("Ok, I'll look after him");
											choicesEn.Push("Why ?");
											if (Switches.HasSwitch("alanMortFind"))
											{
												choicesEn.Push("Your brother is dead...");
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
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												// Slots 0 and 1 both add queteParPoe, then go to
												// bloc 9 and bloc 17 respectively.
												if (choixFait == 0)
												{
													Switches.AddSwitch("queteParPoe");
													Jump(9);
												}
												if (choixFait == 1)
												{
													Switches.AddSwitch("queteParPoe");
													Jump(17);
												}
												// Slot 2 goes to bloc 12 with alanMortFind set and
												// otherwise returns to bloc 8.
												if (choixFait == 2 && Switches.HasSwitch("alanMortFind"))
												{
													Jump(12);
												}
												else
												{
													if (choixFait == 2 && !Switches.HasSwitch("alanMortFind"))
													{
														Jump(8);
													}
												}
											}
										}
										else
										{
											// Bloc 9 offers an item and is reached from bloc 8
											// slot 0. Either answer starts the edgarAlanPoe quest.
											if (scriptPNJDial.blocDisplayed == 9)
											{
												textLine.Push("Attendez ! Il y a un ours là-dedans !");
												textLine.Push("Tenez, prenez ça pour vous aider. *Il vous tend une épée en fer*");
												choices.Push("Merci, ça pourrait m'être utile !");
												choices.Push("Gardez l'épée, j'ai déja tout ce qu'il me faut");
												textLineEn.Push("Wait ! There's a bear in there !");
												textLineEn.Push("Here, take this. *He hands you an iron sword*");
												choicesEn.Push("Thanks, it should be usefull");
												choicesEn.Push("Keep the sword, I already have everything I need");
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
													// Accepting adds "epeeFer" to the inventory, sets
													// epeePoePrise and starts the quest; refusing only
													// starts the quest. Both end at bloc 10, so the next
													// talk starts at that router bloc.
													if (choixFait == 0)
													{
														Inventaire.AjouterObjet("epeeFer");
														Switches.AddSwitch("epeePoePrise");
														Switches.AddQuest("edgarAlanPoe");
														End(10);
													}
													if (choixFait == 1)
													{
														Switches.AddQuest("edgarAlanPoe");
														End(10);
													}
												}
											}
											else
											{
												// Bloc 10 routes without waiting for a key, like
												// bloc 0, but pushes three choice slots. It is the
												// starting bloc after blocs 9, 17 and 19 end a
												// conversation.
												if (scriptPNJDial.blocDisplayed == 10)
												{
													textLine.Push(".");
													textLine.Push(".");
													if (Switches.HasSwitch("alanVivantFind"))
													{
														choices.Push(".");
													}
													else
													{
														choices.Push(" ");
													}
													if (Switches.HasSwitch("alanMortFind"))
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
													if (Switches.HasSwitch("alanVivantFind"))
													{
														choicesEn.Push(".");
													}
													else
													{
														choicesEn.Push(" ");
													}
													if (Switches.HasSwitch("alanMortFind"))
													{
														choicesEn.Push(".");
													}
													else
													{
														choicesEn.Push(" ");
													}
													choicesEn.Push(".");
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
													// As in bloc 0, the validated index is not used for
													// routing; only switches decide the next bloc.
													choixFait = scriptPNJDial.ValidateChoice();
													ClearArrays();
													// alanVivantFind leads to bloc 18. In every other
													// case the talk goes to bloc 11, because both
													// branches of the alanMortFind test jump there.
													if (Switches.HasSwitch("alanVivantFind"))
													{
														Jump(18);
													}
													else
													{
														if (Switches.HasSwitch("alanMortFind"))
														{
															Jump(11);
														}
														else
														{
															Jump(11);
														}
													}
												}
												else
												{
													// Bloc 11 is reached from bloc 10 when
													// alanVivantFind is not set. Slot 1 is offered only
													// with alanMortFind.
													if (scriptPNJDial.blocDisplayed == 11)
													{
														textLine.Push("Ouf ! Vous êtes sorti sain et sauf !");
														textLine.Push("Mais ! Alan n'est pas avec vous ?!");
														choices.Push("Non, je ne l'ai pas encore retrouvé");
														if (Switches.HasSwitch("alanMortFind"))
														{
															choices.Push("Alan... *secoues la tête*");
														}
														else
														{
															choices.Push(" ");
														}
														textLineEn.Push("Phew ! You escaped safe and sound !");
														textLineEn.Push("But ! Alan isn't with you ?!");
														choicesEn.Push("I didn't find him yet");
														if (Switches.HasSwitch("alanMortFind"))
														{
															choicesEn.Push("Alan... He didn't make it");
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
														if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
														{
															choixFait = scriptPNJDial.ValidateChoice();
															ClearArrays();
															// Slot 0 goes to bloc 19. Slot 1 goes to bloc 12
															// when alanMortFind is set and otherwise returns to
															// bloc 11.
															if (choixFait == 0)
															{
																Jump(19);
															}
															if (choixFait == 1 && Switches.HasSwitch("alanMortFind"))
															{
																Jump(12);
															}
															else
															{
																if (choixFait == 1 && !Switches.HasSwitch("alanMortFind"))
																{
																	Jump(11);
																}
															}
														}
													}
													else
													{
														// Bloc 12 is reached from bloc 8 slot 2 or bloc 11
														// slot 1, in both cases only with alanMortFind.
														if (scriptPNJDial.blocDisplayed == 12)
														{
															textLine.Push("Oh non !");
															textLine.Push("Qu'est-ce qu'il lui est arrivé !?");
															choices.Push("Il était déja mort, je le jure !");
															choices.Push("Il a combattu vaillamment à mes côtés et est mort en héros !");
															choices.Push("Hum... Je... Je n'ai pas envie d'en parler...");
															textLineEn.Push("Oh no !");
															textLineEn.Push("What happened to him ?!");
															choicesEn.Push("He was already dead, I swear !");
															choicesEn.Push("He fought valiantly on my side and died a hero !");
															choicesEn.Push("Emm... I don't want to talk about that...");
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
																// Three answers lead to two outcomes: slots 0 and 2
																// go to bloc 13, and slot 1 goes to bloc 15.
																if (choixFait == 0)
																{
																	Jump(13);
																}
																if (choixFait == 1)
																{
																	Jump(15);
																}
																if (choixFait == 2)
																{
																	Jump(13);
																}
															}
														}
														else
														{
															// Bloc 13 uses the paired-slot scheme of bloc 5: one
															// visible "De rien" line, placed in slot 0 with
															// edgarAlanPoe and in slot 1 without it.
															if (scriptPNJDial.blocDisplayed == 13)
															{
																textLine.Push("D'accord, j'imagine que ça a dû être éprouvant.");
																textLine.Push("Merci d'avoir essayé en tout cas.");
																if (Switches.HasSwitch("edgarAlanPoe"))
																{
																	choices.Push("De rien");
																}
																else
																{
																	choices.Push(" ");
																}
																if (!Switches.HasSwitch("edgarAlanPoe"))
																{
																	choices.Push("De rien");
																}
																else
																{
																	choices.Push(" ");
																}
																textLineEn.Push("Okay, I guess it must have been challenging in here.");
																textLineEn.Push("Thank you for trying anyway");
																if (Switches.HasSwitch("edgarAlanPoe"))
																{
																	choicesEn.Push("It was nothing");
																}
																else
																{
																	choicesEn.Push(" ");
																}
																if (!Switches.HasSwitch("edgarAlanPoe"))
																{
																	choicesEn.Push("It was nothing");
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
																if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
																{
																	choixFait = scriptPNJDial.ValidateChoice();
																	ClearArrays();
																	// With edgarAlanPoe, slot 0 marks the quest failed
																	// and ends at bloc 14. Without it, slot 1 ends at
																	// bloc 14 with no quest change. The slot meant for
																	// the other state returns to bloc 13.
																	if (choixFait == 0 && Switches.HasSwitch("edgarAlanPoe"))
																	{
																		Switches.FailQuest("edgarAlanPoe");
																		End(14);
																	}
																	else
																	{
																		if (choixFait == 0 && !Switches.HasSwitch("edgarAlanPoe"))
																		{
																			Jump(13);
																		}
																	}
																	if (choixFait == 1 && !Switches.HasSwitch("edgarAlanPoe"))
																	{
																		End(14);
																	}
																	else
																	{
																		if (choixFait == 1 && Switches.HasSwitch("edgarAlanPoe"))
																		{
																			Jump(13);
																		}
																	}
																}
															}
															else
															{
																// Bloc 14 is reached from blocs 13 and 15. Its only
																// choice ends at bloc 14, so every later
																// conversation opens here.
																if (scriptPNJDial.blocDisplayed == 14)
																{
																	textLine.Push("Bouhouhouuuu...");
																	textLine.Push("Pauvre Alan...");
																	choices.Push("A plus tard...");
																	textLineEn.Push("Bouhouhouhouuuu...");
																	textLineEn.Push("Poor Alan...");
																	choicesEn.Push("See you...");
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
																			End(14);
																		}
																	}
																}
																else
																{
																	// Bloc 15 has four slots and shows two of them.
																	// Slots 0 and 2 are filled with edgarAlanPoe, and
																	// slots 1 and 3 are filled without it.
																	if (scriptPNJDial.blocDisplayed == 15)
																	{
																		textLine.Push("J'en suis persuadé. Alan a toujours été le plus courageux d'entre-nous.");
																		textLine.Push("Tenez, voilà pour vos efforts. *Il vous tend quelques pièces*");
																		if (Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choices.Push("Merci");
																		}
																		else
																		{
																			choices.Push(" ");
																		}
																		if (!Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choices.Push("Merci");
																		}
																		else
																		{
																			choices.Push(" ");
																		}
																		if (Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choices.Push("Non, je ne le mérite pas. Gardez votre argent");
																		}
																		else
																		{
																			choices.Push(" ");
																		}
																		if (!Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choices.Push("Non, je ne le mérite pas. Gardez votre argent");
																		}
																		else
																		{
																			choices.Push(" ");
																		}
																		textLineEn.Push("I am sure of it. Alan has always been the bravest among us.");
																		textLineEn.Push("Here, take this for your efforts. *He hands you some coins*");
																		if (Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choicesEn.Push("Thanks");
																		}
																		else
																		{
																			choicesEn.Push(" ");
																		}
																		if (!Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choicesEn.Push("Thanks");
																		}
																		else
																		{
																			choicesEn.Push(" ");
																		}
																		if (Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choicesEn.Push("I don't deserve it. Keep your money");
																		}
																		else
																		{
																			choicesEn.Push(" ");
																		}
																		if (!Switches.HasSwitch("edgarAlanPoe"))
																		{
																			choicesEn.Push("I don't deserve it. Keep your money");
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
																		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
																		{
																			choixFait = scriptPNJDial.ValidateChoice();
																			ClearArrays();
																			// With edgarAlanPoe, slot 0 gives 3 gold and fails
																			// the quest, and slot 2 fails it without gold.
																			// Without the switch, slot 1 gives 3 gold and slot 3
																			// gives nothing. All four use Jump(14), so bloc 14
																			// shows in the same conversation. Any slot belonging
																			// to the other state returns to bloc 15.
																			if (choixFait == 0 && Switches.HasSwitch("edgarAlanPoe"))
																			{
																				scriptStatsPlayer.GetGold(3);
																				Switches.FailQuest("edgarAlanPoe");
																				Jump(14);
																			}
																			else
																			{
																				if (choixFait == 0 && !Switches.HasSwitch("edgarAlanPoe"))
																				{
																					Jump(15);
																				}
																			}
																			if (choixFait == 1 && !Switches.HasSwitch("edgarAlanPoe"))
																			{
																				scriptStatsPlayer.GetGold(3);
																				Jump(14);
																			}
																			else
																			{
																				if (choixFait == 1 && Switches.HasSwitch("edgarAlanPoe"))
																				{
																					Jump(15);
																				}
																			}
																			if (choixFait == 2 && Switches.HasSwitch("edgarAlanPoe"))
																			{
																				Switches.FailQuest("edgarAlanPoe");
																				Jump(14);
																			}
																			else
																			{
																				if (choixFait == 2 && !Switches.HasSwitch("edgarAlanPoe"))
																				{
																					Jump(15);
																				}
																			}
																			if (choixFait == 3 && !Switches.HasSwitch("edgarAlanPoe"))
																			{
																				Jump(14);
																			}
																			else
																			{
																				if (choixFait == 3 && Switches.HasSwitch("edgarAlanPoe"))
																				{
																					Jump(15);
																				}
																			}
																		}
																	}
																	else
																	{
																		// Bloc 16 is reached from bloc 7 slot 1 and leads to
																		// bloc 8.
																		if (scriptPNJDial.blocDisplayed == 16)
																		{
																			textLine.Push("Oui.");
																			textLine.Push("C'est Edgar qui vous envoie ?");
																			choices.Push("Oui. Où est votre frère ?");
																			textLineEn.Push("Yes.");
																			textLineEn.Push("Did Edgar sent you ?");
																			choicesEn.Push("Yes. Where's your brother ?");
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
																			}
																		}
																		else
																		{
																			// Bloc 17 is reached from bloc 8 slot 1. Its
																			// outcomes are coded separately from bloc 9 but do
																			// the same things: item, epeePoePrise and quest on
																			// acceptance, quest only on refusal, and End(10)
																			// either way.
																			if (scriptPNJDial.blocDisplayed == 17)
																			{
																				textLine.Push("Il y a un ours là-dedans !");
																				textLine.Push("Tenez, prenez ça pour vous aider *Il vous tend une épée en fer*");
																				choices.Push("Merci ! Ca pourra m'être utile");
																				choices.Push("Gardez l'épée, j'ai déja tout ce qu'il me faut");
																				textLineEn.Push("There's a bear in there !");
																				textLineEn.Push("Here, take this. *He hands you an iron sword*");
																				choicesEn.Push("Thanks, it should be usefull");
																				choicesEn.Push("Keep the sword, I already have everything I need");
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
																						Inventaire.AjouterObjet("epeeFer");
																						Switches.AddSwitch("epeePoePrise");
																						Switches.AddQuest("edgarAlanPoe");
																						End(10);
																					}
																					if (choixFait == 1)
																					{
																						Switches.AddQuest("edgarAlanPoe");
																						End(10);
																					}
																				}
																			}
																			else
																			{
																				// Bloc 18 is reached from router bloc 10 when
																				// alanVivantFind is set. Its single choice goes to
																				// the reward bloc 5.
																				if (scriptPNJDial.blocDisplayed == 18)
																				{
																					textLine.Push("Ouf ! Vous êtes sorti saint et sauf !");
																					textLine.Push("Et Alan est avec vous ! Parfait !");
																					choices.Push("Oui");
																					textLineEn.Push("Phew ! You left the cave safe and sound.");
																					textLineEn.Push("And Alan is with you, great !");
																					choicesEn.Push("Yes");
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
																					}
																				}
																				else
																				{
																					// Bloc 19 is reached from bloc 11 slot 0. Ending at
																					// bloc 10 makes the next talk run that router again,
																					// so the switches are checked anew.
																					if (scriptPNJDial.blocDisplayed == 19)
																					{
																						textLine.Push("Je vois.");
																						textLine.Push("Continuez les recherches, il doit être dans cette grotte !");
																						choices.Push("D'accord. A plus tard");
																						textLineEn.Push("I see.");
																						textLineEn.Push("Keep seeking. He should be in this cave !");
																						choicesEn.Push("Ok. See you later");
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
																					else
																					{
																						// Bloc 2000 is an error screen with fixed lines
																						// written by index. Either choice ends at bloc 0, so
																						// the next talk starts over.
																						if (scriptPNJDial.blocDisplayed == 2000)
																						{
																							ClearArrays();
																							textLine[0] = "### Erreur dans le dialogue ###";
																							textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
																							choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																							choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																							textLineEn[0] = "### Error in the dialogue ###";
																							textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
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
																								else
																								{
																									if (choixFait == 1)
																									{
																										print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																										End(0);
																									}
																								}
																							}
																							// The warning sits outside the key check, so it is
																							// logged on every frame this bloc is displayed,
																							// prefixed with the GameObject's name.
																							Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
																						}
																						else
																						{
																							// Any blocDisplayed value without a branch above
																							// lands here. The screen matches bloc 2000, but the
																							// warning names the missing bloc.
																							ClearArrays();
																							textLine[0] = "### Erreur dans le dialogue ###";
																							textLine[1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
																							choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																							choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																							textLineEn[0] = "### Error in the dialogue ###";
																							textLineEn[1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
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
																								else
																								{
																									if (choixFait == 1)
																									{
																										print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																										End(0);
																									}
																								}
																							}
																							// Example: with blocDisplayed at 20 on an object
																							// named X, the log reads "X.js | Le bloc de texte 20
																							// n'existe pas", once per displayed frame.
																							Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Called after each validated choice and by End. It replaces all four arrays with new ones,
	/// builds both choice arrays with numberOfChoicesMax slots, and fills the French choice array
	/// slot by slot.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int choiceIndex = 0;
		while (choiceIndex < choices.length)
		{
			choices[choiceIndex] = string.Empty;
			choiceIndex++;
		}
		int lineIndex = 0;
		while (lineIndex < textLine.length)
		{
			textLine[lineIndex] = string.Empty;
			lineIndex++;
		}
	}

	/// <summary>
	/// Changes only the bloc index. The dialogue stays open, so on the next frame Update draws the
	/// new bloc.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop; //Aller à ce bloc de texte.
	}

	/// <summary>
	/// Closes the conversation. blocDisplayed is left at nextHop, so the next time the dialogue
	/// opens it starts from that bloc rather than from 0.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// Display(false) runs as a coroutine, so the hiding may finish on later frames while the
		// rest of End runs at once.
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		// The bloc is assigned before Save runs.
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Makes this NPC hostile: sets hatePlayer and starts PNJ's AddToEnemies coroutine with the
	/// object tagged Player.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Switches the NPC to one faction, chosen by an exact, case-sensitive string match.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		// All five flags are cleared first, so at most one is true afterwards. A string that
		// matches none of the five names leaves every flag false.
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		bool isNpc = faction == "NPC";
		if (isNpc)
		{
			scriptPNJ.npcFaction = true;
		}
		else
		{
			bool isMadNpc = faction == "madNPC";
			if (isMadNpc)
			{
				scriptPNJ.madNPCFaction = true;
			}
			else
			{
				bool isEvilNpc = faction == "evilNPC";
				if (isEvilNpc)
				{
					scriptPNJ.evilNPCFaction = true;
                    // evilNPC and monster also disable the PNJDialogue component. The other
                    // factions leave its enabled state as it was.
                    scriptPNJDial.enabled = false;
				}
				else
				{
					bool isMonster = faction == "monster";
					if (isMonster)
					{
						scriptPNJ.monsterFaction = true;
                        scriptPNJDial.enabled = false;
					}
					else
					{
						bool isPassiveMonster = faction == "passiveMonster";
						if (isPassiveMonster)
						{
							scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Stores both names on PNJ and refreshes the displayed name only when it has to.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		// The refresh runs only when PNJDialogue's nameOf matches neither new name. Example: if it
		// already holds newNameEn, ChangeNamePosition and GetName are skipped.
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Refreshes the player references and language each time the player enters this trigger. This
	/// is the path that supplies them when displayRightAway is false.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		// The tag is read from the root transform, so a collider on any child of the player object
		// also counts.
		bool isPlayer = col.transform.root.tag == "Player";
		if (isPlayer)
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
	/// Class codes 0, 1 and 2 are checked against disableIfMage, disableIfArcher and
	/// disableIfKnight. A matching flag disables this component, so Unity stops calling its Update
	/// and Dialogue is no longer driven from here. Any other code, such as 3, disables nothing.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		bool mageDisabled = classeJoueur == 0 && disableIfMage;
		if (mageDisabled)
		{
			enabled = false;
		}
		else
		{
			bool archerDisabled = classeJoueur == 1 && disableIfArcher;
			if (archerDisabled)
			{
				enabled = false;
			}
			else
			{
				bool knightDisabled = classeJoueur == 2 && disableIfKnight;
				if (knightDisabled)
				{
					enabled = false;
				}
			}
		}
		// Stored on every call, including calls that disabled the component.
		playerClass = classeJoueur;
	}

}
