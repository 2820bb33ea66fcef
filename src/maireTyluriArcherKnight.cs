/*
 * Runs one NPC's branching conversation (the mayor of Tyluri and the bear quest) as a
 * frame-by-frame state machine keyed on PNJDialogue.blocDisplayed. While PNJDialogue reports
 * displayed, Update calls Dialogue every frame. Dialogue rebuilds the current bloc's French and
 * English lines and choices, hands one language's pair to PNJDialogue, and on Return or keypad
 * Enter reads the validated choice index. It then moves to another bloc with Jump or closes the
 * conversation with End. Player components and the language setting come from Start when the
 * dialogue shows right away, and otherwise from OnTriggerEnter. Dialogue needs Switches set by one
 * of those paths, because switches gate choices and record quest progress.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/maireTyluriArcherKnight")]
public class maireTyluriArcherKnight : MonoBehaviour {
	/// <summary>
	/// The player's switch store. It stays null until Start (with displayRightAway) or
	/// OnTriggerEnter assigns it. Dialogue reads it in blocs 0, 3 and 4 and writes to it in blocs
	/// 4, 5 and 8.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Per-frame line buffers: textLine holds the French text and textLineEn the English. Each bloc
	/// pushes its two lines into both, every frame the dialogue is shown.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice on the last confirm. Each bloc compares it with
	/// 0, 1 or 2 to pick the next bloc.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Length of the choice arrays that ClearArrays allocates.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Read from PlayerPrefs "Language". The value 1 selects the French arrays; any other value,
	/// including the default 0, selects the English ones.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Checked by VerifyClass against class codes 0, 1 and 2 respectively.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Last class code passed to VerifyClass. It is stored whether or not the component got
	/// disabled.
	/// </summary>
	private int playerClass;
	
	public virtual void Start () {
		// Components are looked up by type name and cast. Update dereferences scriptPNJDial
		// unconditionally, so PNJDialogue must sit on the same GameObject.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// Player data is only fetched here when the dialogue opens immediately. Otherwise
		// OnTriggerEnter fills the same fields when the player arrives.
		if (scriptPNJDial.displayRightAway) {
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is read through a runtime property lookup and coerced to string when the
			// returned object is not already one.
			object result = UnityRuntimeServices.GetProperty((StatsPlayer)player.GetComponent("StatsPlayer"), "playerName");
			if (!(result is string)) { result = RuntimeServices.Coerce(result, typeof(string)); }
			playerName = (string)result;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	public virtual void Update () {
		// Dialogue runs every frame while the box is displayed, so each bloc's arrays are rebuilt
		// every frame and input is polled once per frame.
		if (scriptPNJDial.displayed) {
			Dialogue();
		}
	}
	
	public virtual void Dialogue () {
		// Bloc 0 is the first greeting. It offers a second choice only after the creature is
		// killed.
		if (scriptPNJDial.blocDisplayed == 0) {
			textLine.Push("Bonjour !");
			textLine.Push("Bienvenue dans mon modeste village ! Je suis le maire de Tyluri.");
			choices.Push("Salut !");
			// A single-space placeholder is pushed when the switch is absent, so index 1 always
			// refers to the switch-gated option and the choice count stays the same.
			if (Switches.HasSwitch("creatureKilled")) {
				choices.Push("J'ai réglé votre problème d'ours");
			}
			else {
				choices.Push(" ");
			}
			textLineEn.Push("Hello.");
			textLineEn.Push("Welcome to my humble village ! I'm the mayor of Tyluri.");
			choicesEn.Push("Hi !");
			if (Switches.HasSwitch("creatureKilled")) {
				choicesEn.Push("I solved your bear issue");
			}
			else {
				choicesEn.Push(" ");
			}
			// Only the selected language's pair is sent.
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// The displayed pair is replaced by fresh arrays, so next frame's Push calls start
				// from empty and never append to the arrays already handed to PNJDialogue.
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown is true only on the frame the key goes down, so a held key confirms once.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				// Resetting the buffers before jumping means the next bloc starts building from
				// empty arrays.
				ClearArrays();
				// Example: with creatureKilled set, choice 1 goes to bloc 4. Without it, choice 1
				// is the blank placeholder and Jump(0) leaves the player on the same greeting.
				if (choixFait == 0) {
					Jump(1);
				}
				if (choixFait == 1 && Switches.HasSwitch("creatureKilled")) {
					Jump(4);
				}
				else {
					if (choixFait == 1 && !Switches.HasSwitch("creatureKilled")) {
						Jump(0);
					}
				}
			}
		}
		else {
			// Bloc 1 has a single choice that leads to bloc 2.
			if (scriptPNJDial.blocDisplayed == 1) {
				textLine.Push("Vous êtes un aventurier ?");
				textLine.Push("Ne mentez pas, ça se sent...");
				choices.Push("Hé bien oui... Vous avez besoin d\'un héros?");
				textLineEn.Push("You\'re an adventurer ! Right ?");
				textLineEn.Push("Don\'t deny it, I can smell it...");
				choicesEn.Push("Well, yes... You need a hero?");
				if (language == 1) {
					scriptPNJDial.Text(textLine);
					scriptPNJDial.Choice(choices);
					textLine = new UnityScript.Lang.Array();
					choices = new UnityScript.Lang.Array();
				}
				else {
					scriptPNJDial.Text(textLineEn);
					scriptPNJDial.Choice(choicesEn);
					textLineEn = new UnityScript.Lang.Array();
					choicesEn = new UnityScript.Lang.Array();
				}
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0) {
						Jump(2);
					}
				}
			}
			else {
				// Bloc 2 closes the talk.
				if (scriptPNJDial.blocDisplayed == 2) {
					textLine.Push("Non non, ça va. Un autre héros est sur le coup.");
					textLine.Push("Mais je vous appellerai s\'il foire tout... je crois que c\'est un mage...");
					choices.Push("Oh... A plus tard dans ce cas !");
					textLineEn.Push("No no, it\'s okay. Another hero is on the spot.");
					textLineEn.Push("But I\'ll call you if he screw up everything... I think it\'s a mage...");
					choicesEn.Push("Oh... see you then !");
					if (language == 1) {
						scriptPNJDial.Text(textLine);
						scriptPNJDial.Choice(choices);
						textLine = new UnityScript.Lang.Array();
						choices = new UnityScript.Lang.Array();
					}
					else {
						scriptPNJDial.Text(textLineEn);
						scriptPNJDial.Choice(choicesEn);
						textLineEn = new UnityScript.Lang.Array();
						choicesEn = new UnityScript.Lang.Array();
					}
					if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice();
						ClearArrays();
						if (choixFait == 0) {
							// End(3) stores 3 as the bloc the next conversation opens on, so
							// talking again starts at "Oui?" / "Yes ?" rather than at the
							// greeting.
							End(3);
						}
					}
				}
				else {
					// Bloc 3 is the return-visit prompt. Its structure matches bloc 0: index 1 is
					// gated on creatureKilled, and choosing the blank placeholder re-selects bloc
					// 3.
					if (scriptPNJDial.blocDisplayed == 3) {
						textLine.Push("Oui?");
						textLine.Push("Vous désirez quelque chose?");
						choices.Push("Je passais juste");
						if (Switches.HasSwitch("creatureKilled")) {
							choices.Push("J'ai tué votre ours");
						}
						else {
							choices.Push(" ");
						}
						textLineEn.Push("Yes ?");
						textLineEn.Push("Do you want anything else ?");
						choicesEn.Push("I was just passing through");
						if (Switches.HasSwitch("creatureKilled")) {
							choicesEn.Push("I killed your bear");
						}
						else {
							choicesEn.Push(" ");
						}
						if (language == 1) {
							scriptPNJDial.Text(textLine);
							scriptPNJDial.Choice(choices);
							textLine = new UnityScript.Lang.Array();
							choices = new UnityScript.Lang.Array();
						}
						else {
							scriptPNJDial.Text(textLineEn);
							scriptPNJDial.Choice(choicesEn);
							textLineEn = new UnityScript.Lang.Array();
							choicesEn = new UnityScript.Lang.Array();
						}
						if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
							choixFait = scriptPNJDial.ValidateChoice();
							ClearArrays();
							if (choixFait == 0) {
								End(3);
							}
							// Choice 0 has already called End(3) above. These checks only match
							// index 1.
							if (choixFait == 1 && Switches.HasSwitch("creatureKilled")) {
								Jump(4);
							}
							else {
								if (choixFait == 1 && !Switches.HasSwitch("creatureKilled")) {
									Jump(3);
								}
							}
						}
					}
					else {
						// Bloc 4 is the bear-killed report. Indices 1 and 2 are real options only
						// when sanglionKilled is set, and are otherwise blank placeholders.
						if (scriptPNJDial.blocDisplayed == 4) {
							textLine.Push("Ah bien, parfait ! Je savais que cet imbécile de mage ne s\'en sortirait pas.");
							textLine.Push("Au moins il n\'a pas tué Dudule par accident. C\'est notre mascotte.");
							choices.Push("Oui");
							if (Switches.HasSwitch("sanglionKilled")) {
								choices.Push("Heu... oui... Héhé, ouf...");
							}
							else {
								choices.Push(" ");
							}
							if (Switches.HasSwitch("sanglionKilled")) {
								choices.Push("Je... l\'ai peut-être... un peu tuée... Par accident !");
							}
							else {
								choices.Push(" ");
							}
							textLineEn.Push("Ah well, perfect ! I knew that idiotic mage would not be able to do it.");
							textLineEn.Push("At least he did not killed Dudule, our mascot, by accident.");
							choicesEn.Push("Yeah");
							if (Switches.HasSwitch("sanglionKilled")) {
								choicesEn.Push("Ho... Er.. yeah... right, héhéhé...");
							}
							else {
								choicesEn.Push(" ");
							}
							if (Switches.HasSwitch("sanglionKilled")) {
								choicesEn.Push("I... may.. have killed it... By accident !");
							}
							else {
								choicesEn.Push(" ");
							}
							if (language == 1) {
								scriptPNJDial.Text(textLine);
								scriptPNJDial.Choice(choices);
								textLine = new UnityScript.Lang.Array();
								choices = new UnityScript.Lang.Array();
							}
							else {
								scriptPNJDial.Text(textLineEn);
								scriptPNJDial.Choice(choicesEn);
								textLineEn = new UnityScript.Lang.Array();
								choicesEn = new UnityScript.Lang.Array();
							}
							if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
								choixFait = scriptPNJDial.ValidateChoice();
								ClearArrays();
								if (choixFait == 0) {
									// Answering plainly (index 0) records mageTyluriLeft before
									// moving on to the reward bloc 5.
									Switches.AddSwitch("mageTyluriLeft");
									Jump(5);
								}
								// Example: with sanglionKilled set, index 1 goes to the reward
								// (bloc 5) and index 2 to the angry branch (bloc 7). Without it,
								// both indices are blanks and Jump(4) keeps the player here.
								if (choixFait == 1 && Switches.HasSwitch("sanglionKilled")) {
									Jump(5);
								}
								else {
									if (choixFait == 1 && !Switches.HasSwitch("sanglionKilled")) {
										Jump(4);
									}
								}
								if (choixFait == 2 && Switches.HasSwitch("sanglionKilled")) {
									Jump(7);
								}
								else {
									if (choixFait == 2 && !Switches.HasSwitch("sanglionKilled")) {
										Jump(4);
									}
								}
							}
						}
						else {
							// Bloc 5 is the reward.
							if (scriptPNJDial.blocDisplayed == 5) {
								textLine.Push("Voila pour vous ! Et encore merci.");
								textLine.Push("C\'est un vrai soulagement de savoir que je ne me ferai pas déchiqueter d\'une minute à l\'autre.");
								choices.Push("Merci.");
								textLineEn.Push("Here. Take that.");
								textLineEn.Push("And thanks again. It\'s a real relief to know I\'ll not be torn appart in any minute.");
								choicesEn.Push("Thanks");
								if (language == 1) {
									scriptPNJDial.Text(textLine);
									scriptPNJDial.Choice(choices);
									textLine = new UnityScript.Lang.Array();
									choices = new UnityScript.Lang.Array();
								}
								else {
									scriptPNJDial.Text(textLineEn);
									scriptPNJDial.Choice(choicesEn);
									textLineEn = new UnityScript.Lang.Array();
									choicesEn = new UnityScript.Lang.Array();
								}
								if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									// On confirm, the quest is marked done: mageTyluriLeft is
									// added, the EndOfQuest("oursToujours") coroutine is started
									// on the player's Switches, and End(6) makes bloc 6 the opener
									// for later visits.
									if (choixFait == 0) {
										Switches.AddSwitch("mageTyluriLeft");
										StartCoroutine(Switches.EndOfQuest("oursToujours"));
										End(6);
									}
								}
							}
							else {
								// Bloc 6 is the greeting after the quest ended through bloc 5. It
								// closes back to itself.
								if (scriptPNJDial.blocDisplayed == 6) {
									textLine.Push("Re-bonjour !");
									textLine.Push("Oh ! Vous sentez toujours l\'aventure vous... Euuurk...");
									choices.Push("Grrrr...");
									textLineEn.Push("Hello again !");
									textLineEn.Push("Oh. You\'re still smelling adventures... Urk...");
									choicesEn.Push("Grrr...");
									if (language == 1) {
										scriptPNJDial.Text(textLine);
										scriptPNJDial.Choice(choices);
										textLine = new UnityScript.Lang.Array();
										choices = new UnityScript.Lang.Array();
									}
									else {
										scriptPNJDial.Text(textLineEn);
										scriptPNJDial.Choice(choicesEn);
										textLineEn = new UnityScript.Lang.Array();
										choicesEn = new UnityScript.Lang.Array();
									}
									if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
										choixFait = scriptPNJDial.ValidateChoice();
										ClearArrays();
										if (choixFait == 0) {
											End(6);
										}
									}
								}
								else {
									// Bloc 7 is reached only from bloc 4's index 2 with
									// sanglionKilled set. It continues to bloc 8 without closing.
									if (scriptPNJDial.blocDisplayed == 7) {
										textLine.Push("QUOIIII ?!!");
										textLine.Push("Ok ! Prenez cette stupdie clé et quittez tout de suite mon village !!");
										choices.Push("Je suis tellement désolé...");
										textLineEn.Push("WHAAAAAT ?!");
										textLineEn.Push("Ok ! Take that stupid key and get the hell out of my village !");
										choicesEn.Push("I\'m so sorry...");
										if (language == 1) {
											scriptPNJDial.Text(textLine);
											scriptPNJDial.Choice(choices);
											textLine = new UnityScript.Lang.Array();
											choices = new UnityScript.Lang.Array();
										}
										else {
											scriptPNJDial.Text(textLineEn);
											scriptPNJDial.Choice(choicesEn);
											textLineEn = new UnityScript.Lang.Array();
											choicesEn = new UnityScript.Lang.Array();
										}
										if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
											choixFait = scriptPNJDial.ValidateChoice();
											ClearArrays();
											if (choixFait == 0) {
												Jump(8);
											}
										}
									}
									else {
										// Bloc 8 finishes the quest the same way as bloc 5, but
										// stores bloc 9, so later visits get the hostile greeting.
										if (scriptPNJDial.blocDisplayed == 8) {
											textLine.Push("Et prenez ce maudit mage avec vous !");
											textLine.Push("...Oh... La pauvre Dudule... Elle était si gentille...");
											choices.Push("J\'étais pas trop fan de ses \"calins\"...");
											textLineEn.Push("And takes that bloody mage with you !");
											textLineEn.Push("...Oh... poor, poor Dudule... She was so kind...");
											choicesEn.Push("I\'m not a big fan of her \"hugs\"...");
											if (language == 1) {
												scriptPNJDial.Text(textLine);
												scriptPNJDial.Choice(choices);
												textLine = new UnityScript.Lang.Array();
												choices = new UnityScript.Lang.Array();
											}
											else {
												scriptPNJDial.Text(textLineEn);
												scriptPNJDial.Choice(choicesEn);
												textLineEn = new UnityScript.Lang.Array();
												choicesEn = new UnityScript.Lang.Array();
											}
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												if (choixFait == 0) {
													Switches.AddSwitch("mageTyluriLeft");
													StartCoroutine(Switches.EndOfQuest("oursToujours"));
													End(9);
												}
											}
										}
										else {
											// Bloc 9 is the hostile repeat greeting. It closes
											// back to itself.
											if (scriptPNJDial.blocDisplayed == 9) {
												textLine.Push("Qu\'est-ce que vous faites encore là ?!");
												textLine.Push("Vous voulez tuer une autre créature innocente c\'est ça ?!");
												choices.Push("Je m\'en vais");
												textLineEn.Push("Why are you still there !");
												textLineEn.Push("You came to kill another innocent animal ?!");
												choicesEn.Push("I\'m leaving");
												if (language == 1) {
													scriptPNJDial.Text(textLine);
													scriptPNJDial.Choice(choices);
													textLine = new UnityScript.Lang.Array();
													choices = new UnityScript.Lang.Array();
												}
												else {
													scriptPNJDial.Text(textLineEn);
													scriptPNJDial.Choice(choicesEn);
													textLineEn = new UnityScript.Lang.Array();
													choicesEn = new UnityScript.Lang.Array();
												}
												if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
													choixFait = scriptPNJDial.ValidateChoice();
													ClearArrays();
													if (choixFait == 0) {
														End(9);
													}
												}
											}
											else {
												// Bloc 2000 shows an error screen. Both choices
												// End(0), which resets the conversation to the
												// greeting. The warning below sits outside the key
												// check, so it is logged every frame the screen is
												// shown.
												if (scriptPNJDial.blocDisplayed == 2000) {
													ClearArrays();
													textLine[0] = "### Erreur dans le dialogue ###";
													textLine[1] = "### Merci de le signaler au développeur du jeu: support@rpg-studio.example ###";
													choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
													choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
													textLineEn[0] = "### Error in the dialogue ###";
													textLineEn[1] = "### Thanks to feed back to the dev: support@rpg-studio.example ###";
													choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
													choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
													if (language == 1) {
														scriptPNJDial.Text(textLine);
														scriptPNJDial.Choice(choices);
													}
													else {
														scriptPNJDial.Text(textLineEn);
														scriptPNJDial.Choice(choicesEn);
													}
													textLine = new UnityScript.Lang.Array();
													if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
														choixFait = scriptPNJDial.ValidateChoice();
														ClearArrays();
														if (choixFait == 0) {
															End(0);
														}
														else {
															if (choixFait == 1) {
																// Choice 1 additionally prints a hint to the console
																// before closing.
																print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																End(0);
															}
														}
													}
													Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
												}
												else {
													ClearArrays();
													textLine[0] = "### Erreur dans le dialogue ###";
													textLine[1] = "### Merci de le signaler au développeur du jeu: support@rpg-studio.example ###";
													choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
													choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
													textLineEn[0] = "### Error in the dialogue ###";
													textLineEn[1] = "### Thanks to feed back to the dev: support@rpg-studio.example ###";
													choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
													choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
													if (language == 1) {
														scriptPNJDial.Text(textLine);
														scriptPNJDial.Choice(choices);
													}
													else {
														scriptPNJDial.Text(textLineEn);
														scriptPNJDial.Choice(choicesEn);
													}
													textLine = new UnityScript.Lang.Array();
													if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
														choixFait = scriptPNJDial.ValidateChoice();
														ClearArrays();
														if (choixFait == 0) {
															End(0);
														}
														else {
															if (choixFait == 1) {
																print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																End(0);
															}
														}
													}
													Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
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
	/// Allocates choice arrays of numberOfChoicesMax entries, converted to UnityScript Arrays, and
	/// new empty line arrays. It then blanks every entry of the French choice array with
	/// String.Empty.
	/// </summary>
	public virtual void ClearArrays () {
		choices = ((UnityScript.Lang.Array)new string[numberOfChoicesMax]);
		choicesEn = ((UnityScript.Lang.Array)new string[numberOfChoicesMax]);
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int i = 0;
		int length = choices.length;
		while (i < length) {
			choices[i] = String.Empty;
			i++;
		}
		int j = 0;
		int length2 = textLine.length;
		while (j < length2) {
			textLine[j] = String.Empty;
			j++;
		}
	}
	
	/// <summary>
	/// Only changes the bloc number. The conversation stays open, and the next frame's Dialogue
	/// renders the new bloc.
	/// </summary>
	public virtual void Jump (int nextHop) {
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts the PNJDialogue.Display(false) coroutine to hide the box. It stores nextHop as the
	/// bloc the next conversation begins with, resets the buffers, then calls PNJDialogue.Save.
	/// </summary>
	public virtual void End (int nextHop) {
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Sets PNJ.hatePlayer.
	/// </summary>
	public virtual void AttackPlayer () {
		scriptPNJ.hatePlayer = true;
	}
	
	/// <summary>
	/// All five faction flags are cleared first, then at most one is set from the string. An
	/// unrecognised string leaves the NPC with no faction flag.
	/// </summary>
	public virtual void ChangeFaction (string faction) {
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC") {
			scriptPNJ.npcFaction = true;
		}
		else {
			if (faction == "madNPC") {
				scriptPNJ.madNPCFaction = true;
			}
			else {
				if (faction == "evilNPC") {
					scriptPNJ.evilNPCFaction = true;
				}
				else {
					if (faction == "monster") {
						scriptPNJ.monsterFaction = true;
					}
					else {
						if (faction == "passiveMonster") {
							scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// ChangeNamePosition runs before the name changes, and only when the new name differs from the
	/// current nameOf.
	/// </summary>
	public virtual void ChangeName (string newName) {
		if (scriptPNJDial.nameOf != newName) {
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	/// <summary>
	/// Checks the root's tag, so a collider on any child of the player object counts. It then
	/// refreshes the same player references and language as Start.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col) {
		if (col.transform.root.tag == "Player") {
			object result = UnityRuntimeServices.GetProperty((StatsPlayer)col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(result is string)) { result = RuntimeServices.Coerce(result, typeof(string)); }
			playerName = (string)result;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class codes 0, 1 and 2 disable this component when disableIfMage, disableIfArcher or
	/// disableIfKnight respectively is set. Other codes never disable it.
	/// </summary>
	public virtual void VerifyClass (int classeJoueur) {
		if (classeJoueur == 0 && disableIfMage) {
			this.enabled = false;
		}
		else {
			if (classeJoueur == 1 && disableIfArcher) {
				this.enabled = false;
			}
			else {
				if (classeJoueur == 2 && disableIfKnight) {
					this.enabled = false;
				}
			}
		}
		playerClass = classeJoueur;
	}
}
