/*
 * Runs a branching two-language conversation for a non-player character on top of a PNJDialogue
 * component, using blocks numbered 0 to 33 plus an error fallback. While the dialogue is
 * displayed, Update calls Dialogue every frame. Dialogue picks the block that matches
 * scriptPNJDial.blocDisplayed, pushes that block's French and English lines and choices, and sends
 * the set for the active language to PNJDialogue. On the frame Return or keypad Enter goes down,
 * the validated choice index picks the next block: Jump switches block in place, and End closes
 * the window, stores the block to reopen on, and saves. Player components, including the Switches
 * quest store used by several blocks, must be fetched first, either in Start or in OnTriggerEnter.
 */
using UnityEngine;
using System;

[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/maireTyluriMage")]
public class maireTyluriMage : MonoBehaviour {
	/// <summary>
	/// The player's switch and quest store, fetched in Start or OnTriggerEnter. Blocks 9, 10, 13,
	/// 18, 20 and 31 read or write it, so it has to be set before the conversation reaches any of
	/// them.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// The sibling dialogue component. It owns the displayed flag, the current block number in
	/// blocDisplayed, and the Text, Choice, ValidateChoice, Display and Save calls that every block
	/// relies on.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	/// <summary>
	/// The sibling PNJ component. Only AttackPlayer, ChangeFaction and ChangeName use it; Dialogue
	/// never does.
	/// </summary>
	private PNJ scriptPNJ;
	/// <summary>
	/// Player stats, fetched together with Switches. Block 20 calls GetGold(5) on it as the quest
	/// reward.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// French lines for the block being shown. Each frame the block pushes two lines here and
	/// passes them to PNJDialogue, and when French is active it swaps in a fresh array, so the next
	/// frame's pushes do not stack on top of the lines just sent.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	/// <summary>
	/// English counterpart of textLine, filled in the same order. It is sent and replaced only when
	/// language is not 1.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice on the last Enter press. Index 0 is the first choice
	/// pushed, so every block compares it against the order in which it pushed its choices.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Number of slots ClearArrays gives the two choice arrays. The most choices any block pushes
	/// is three (blocks 3 and 24), which fits the default of 4.
	/// </summary>
	public int numberOfChoicesMax = 4;
	/// <summary>
	/// French choice texts for the current block, filled and reset the same way as textLine.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Read from the PlayerPrefs key "Language", defaulting to 0. The value 1 selects the French
	/// arrays; every other value, including that default, selects English.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Inspector flags checked by VerifyClass. Class code 0 with disableIfMage, 1 with
	/// disableIfArcher or 2 with disableIfKnight disables this component.
	/// </summary>
	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	/// <summary>
	/// The last class code passed to VerifyClass.
	/// </summary>
	private int playerClass;
	
	/// <summary>
	/// Caches the two sibling components in every case, but fetches player references only when
	/// PNJDialogue is set to display right away. In the other case OnTriggerEnter performs the same
	/// fetch when the player's collider arrives.
	/// </summary>
	public virtual void Start() {
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway) {
			// Récupération des scripts importants
			
			{
				// Looks the player up by the "Player" tag. If no such object exists, player is
				// null and the GetComponent calls below throw.
				GameObject player = GameObject.FindWithTag("Player");
				// The player's name is copied from StatsPlayer as a string. The same StatsPlayer
				// component is fetched again three lines below for scriptStatsPlayer.
				this.playerName = System.Convert.ToString(((StatsPlayer)player.GetComponent("StatsPlayer")).playerName);
				this.Switches = (Switches)player.GetComponent("Switches");
				Inventaire = (Inventory)player.GetComponent("Inventory");
				scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
				// The language is read once here. OnMouseDown and OnTriggerEnter read it again, so
				// a setting changed later applies from the next click or approach.
				language = PlayerPrefs.GetInt("Language", 0);
			}
		}
	}
	
	/// <summary>
	/// Polls every frame. Dialogue runs only while PNJDialogue reports displayed, so the current
	/// block is rebuilt and re-sent on each frame the window is open. Input is tested there with
	/// GetKeyDown on that same frame.
	/// </summary>
	public virtual void Update() {
		if (scriptPNJDial.displayed) {
			Dialogue();
		}
	}
	
	/// <summary>
	/// A state machine keyed on scriptPNJDial.blocDisplayed, written as one long else-if chain.
	/// Each branch pushes two lines and one to three choices in both languages, sends the active
	/// set, and on the Enter frame reads the choice, clears the arrays, then calls Jump(n) or
	/// End(n). A choice index that a block does not handle leaves blocDisplayed unchanged, so the
	/// block keeps showing.
	/// </summary>
	public virtual void Dialogue() {
		/////////////////////////////////DEBUT/////////////////////////////////
		if (scriptPNJDial.blocDisplayed == 0) {
			// Block 0, the first meeting. Choice 0 (just passing through) leads to blocks 21 to
			// 26, where the bear is explained first. Choice 1 (looking for someone) leads to
			// blocks 1 to 8, where the mage comes up first. Both branches reach the quest at block
			// 9, or at block 31 via 23.
			textLine.Push("Tient ! Un nouveau !");
			textLine.Push("Vous comptez vous installer ici ?");
			
			choices.Push("Non, je ne fais que traverser le village");
			choices.Push("Non, je suis à la recherche de quelqu'un");
			
			textLineEn.Push("Oh ! A new one !");
			textLineEn.Push("Do you plan to settle here ?");
			
			choicesEn.Push("No, I'm just going through the village");
			choicesEn.Push("No, I'm looking for someone");
			// Language 1 sends the French set and resets it. Every other value sends and resets
			// the English set instead.
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Fresh arrays replace the ones just sent. Without this, the next frame's Push
				// calls would append the same two lines and choices again.
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown is true only on the frame the key goes down, so holding Enter validates
			// the choice once instead of on every frame the window is open.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// The index PNJDialogue reports for the current selection, counted from 0 in the
				// order the choices were pushed above.
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before the jump, so the block shown on the next frame starts
				// from cleared arrays rather than this block's leftovers.
				ClearArrays();
				if (choixFait == 0) {
					// For example, picking the first answer sets blocDisplayed to 21, and on the
					// next frame Dialogue renders block 21 instead of block 0.
					Jump(21);
				}
				if (choixFait == 1) {
					Jump(1);
				}
			}
		}
		else {
			// Block 1 has a single answer, so only index 0 is handled; it moves to block 2.
			if (scriptPNJDial.blocDisplayed == 1) {
				textLine.Push("Laissez-moi deviner... C'est un mage aveugle ?");
				textLine.Push("Habillé tout en noir ?");
				
				choices.Push("Ah oui oui. C'est bien lui !");
				
				textLineEn.Push("Let me guess... This is a blind mage ?");
				textLineEn.Push("Dressed all in black ?");
				
				choicesEn.Push("Oh yes. That's him!");
				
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
				// Block 2, a linear step with one answer leading to block 3.
				if (scriptPNJDial.blocDisplayed == 2) {
					textLine.Push("C'est bien ce qu'il me semblait !");
					textLine.Push("Mon garçon, vous êtes dans de sales draps !");
					
					choices.Push("Pardon ?");
					
					textLineEn.Push("That's what I thought !");
					textLineEn.Push("Boy, you're in trouble !");
					
					choicesEn.Push("What ?");
					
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
							Jump(3);
						}
					}
				}
				else {
					// Block 3 offers three answers. Denying the friendship (0) and refusing to
					// answer (2) both lead to block 4. Admitting it (1) detours through blocks 28,
					// 29 and 30 and rejoins this branch at block 6.
					if (scriptPNJDial.blocDisplayed == 3) {
						textLine.Push("Ce mage là...");
						textLine.Push("C'est un ami à vous?");
						
						choices.Push("Non, pas du tout");
						choices.Push("Oui ! Vous savez par où il est parti ?");
						choices.Push("Ca ne vous regarde pas");
						
						textLineEn.Push("This mage...");
						textLineEn.Push("Is it a friend of yours ?");
						
						choicesEn.Push("No, far from it");
						choicesEn.Push("Yes ! You know where he went ?");
						choicesEn.Push("It's none of your business");
						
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
								Jump(4);
							}
							if (choixFait == 1) {
								Jump(28);
							}
							if (choixFait == 2) {
								Jump(4);
							}
						}
					}
					else {
						// Block 4, a single answer leading to block 5.
						if (scriptPNJDial.blocDisplayed == 4) {
							textLine.Push("Et bien ami ou pas, ça me semble évident que vous êtes impliqué dans son passage ici.");
							textLine.Push("Et puisqu'il me faut un coupable vous allez réparer ses bêtises.");
							
							choices.Push("Hein ? De quoi vous parlez ?");
							
							textLineEn.Push("Well friend or not, it seems clear to me that you are involved with his visit here.");
							textLineEn.Push("And since I need a culprit you'll fix his mistakes.");
							
							choicesEn.Push("Huh ? What are you talking about ?");
							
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
									Jump(5);
								}
							}
						}
						else {
							// Block 5, a single answer leading to block 6.
							if (scriptPNJDial.blocDisplayed == 5) {
								textLine.Push("Depuis quelques mois la région est terrorisée par un ours qui dévore les promeneurs...");
								textLine.Push("Et comme par hasard, qui est-ce qu'on voit surgir ? Un mage !");
								
								choices.Push("Quel est le rapport ?");
								
								textLineEn.Push("For some months, the area is terrorized by a bear devouring hikers...");
								textLineEn.Push("And coincidentally, what does we see emerge ? A mage !");
								
								choicesEn.Push("What is the connection ?");
								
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
										Jump(6);
									}
								}
							}
							else {
								// Block 6 is shared by the path from block 5 and the detour ending
								// at block 30. Its single answer continues to block 7.
								if (scriptPNJDial.blocDisplayed == 6) {
									textLine.Push("Le rapport !?");
									textLine.Push("Il suffit qu'un mage montre le bout de son nez et soudainement des gens perdent la vie !");
									
									choices.Push("Mais votre ours sévissait bien avant !");
									
									textLineEn.Push("The connection ?!");
									textLineEn.Push("A mage shows the tip of his nose and suddenly people lose their lives !");
									
									choicesEn.Push("But your bear was there before !");
									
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
											Jump(7);
										}
									}
								}
								else {
									// Block 7, also reached from block 32. Agreeing (0) goes
									// straight to block 9. Asking about refusing (1) goes to block
									// 8, whose only answer also ends at block 9, so both answers
									// end with the quest being given.
									if (scriptPNJDial.blocDisplayed == 7) {
										textLine.Push("N'essayez pas de m'embrouiller !");
										textLine.Push("Je ne crois pas au hasard moi... Alors vous allez me faire le plaisir de tuer cet ours !");
										
										choices.Push("Bon bon, d'accord");
										choices.Push("Et si je refuse ?");
										
										textLineEn.Push("Don't try to mess me up !");
										textLineEn.Push("I don't believe in coincidence... So you will do me the pleasure to kill that bear !");
										
										choicesEn.Push("Well, okay then");
										choicesEn.Push("And if I refuse?");
										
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
												Jump(9);
											}
											if (choixFait == 1) {
												Jump(8);
											}
										}
									}
									else {
										// Block 8 says the south gate stays shut. Its single
										// answer leads to block 9, so asking about refusal only
										// adds one exchange before the quest.
										if (scriptPNJDial.blocDisplayed == 8) {
											textLine.Push("Alors vous ne quitterez pas ce village... J'ai fait fermer le portail Sud tant que l'animal rôde.");
											textLine.Push("Tant que cet ours sera en vie, Tyluri restera fermé.");
											
											choices.Push("Bon bon, d'accord, je vais le faire");
											
											textLineEn.Push("Then you will not leave this town... I did close the south portal while the animal lurks around.");
											textLineEn.Push("As long as this bear will be alive, Tyluri will remain closed.");
											
											choicesEn.Push("Well, ok, I'll do it");
											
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
													Jump(9);
												}
											}
										}
										else {
											// Block 9, reached from blocks 7, 8 and 26. Accepting
											// registers quest "oursToujours" and closes the
											// dialogue with block 10 stored as the next opening
											// block.
											if (scriptPNJDial.blocDisplayed == 9) {
												textLine.Push("Voilà qui est raisonnable.");
												textLine.Push("Tuez cet ours et je réouvrirai le village. En attendant le portail restera fermé.");
												
												choices.Push("D'accord");
												
												textLineEn.Push("That is reasonable.");
												textLineEn.Push("Kill the bear and I will open up the village again. Meanwhile the gate will stay closed.");
												
												choicesEn.Push("Alright");
												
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
														{
															// AddQuest is called before End, so the quest is
															// already in Switches when End calls
															// scriptPNJDial.Save.
															this.Switches.AddQuest("oursToujours");
														}
														// End(10) makes the next conversation open on block
														// 10. Block 10 only routes, so a returning player
														// goes straight to block 11 or block 13.
														End(10);
													}
												}
											}
											else {
												// Block 10 is a router and has no Enter check. On
												// the frame it is shown it sends placeholder text,
												// calls ValidateChoice and jumps right away: to
												// block 11 while the "creatureKilled" switch is
												// absent, and to block 13 once it is present.
												if (scriptPNJDial.blocDisplayed == 10) {
													textLine.Push("   ");
													textLine.Push("   ");
													// The first placeholder choice depends on the same
													// switch the jump below tests. The jump ignores
													// choixFait, though, so only the switch decides the
													// next block.
													if (!(this.Switches.HasSwitch("creatureKilled"))) choices.Push("  .");
													else choices.Push(" ");
													choices.Push("  .");
													
													textLineEn.Push("  ");
													textLineEn.Push("  ");
													if (!(this.Switches.HasSwitch("creatureKilled"))) choicesEn.Push("  .");
													else choicesEn.Push(" ");
													choicesEn.Push(".  ");
													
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
													// The arrays are cleared before the jump, so block
													// 11 or block 13 builds its lines from reset arrays
													// on the next frame.
													choixFait = scriptPNJDial.ValidateChoice();
													ClearArrays();
													if (!(this.Switches.HasSwitch("creatureKilled"))) {
														Jump(11);
													}
													else {
														Jump(13);
													}
												}
												else {
													// Block 11, a return visit with no kill yet. Choice
													// 0 closes the dialogue and keeps block 10 as the
													// opening block, so the switch check repeats on
													// every visit. Choice 1 asks for directions in block
													// 12.
													if (scriptPNJDial.blocDisplayed == 11) {
														textLine.Push("Vous revoilà et vous êtes toujours en vie.");
														textLine.Push("J'en conclu que l'ours est toujours vivant lui-aussi.");
														
														choices.Push("Malheureusement oui...");
														choices.Push("Où puis-je trouver cet ours ?");
														
														textLineEn.Push("You came back, and you're still alive.");
														textLineEn.Push("I conclude that the bear is still alive too.");
														
														choicesEn.Push("Sadly, yes");
														choicesEn.Push("Where can I find this bear again ?");
														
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
																End(10);
															}
															if (choixFait == 1) {
																Jump(12);
															}
														}
													}
													else {
														// Block 12, reached from blocks 11 and 31. Its
														// single answer closes the dialogue with block 10 as
														// the next opening block.
														if (scriptPNJDial.blocDisplayed == 12) {
															textLine.Push("Il traine généralement à l'Est de Tyluri.");
															textLine.Push("Il y a une grotte là-bas, sans doute son repaire.");
															
															choices.Push("D'accord");
															
															textLineEn.Push("It usually drags east of Tyluri.");
															textLineEn.Push("There is a cave there, probably his lair.");
															
															choicesEn.Push("Ok");
															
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
																	End(10);
																}
															}
														}
														else {
															// Block 13 keeps its two choices at fixed positions
															// 0 and 1. When a switch is missing, a single-space
															// placeholder fills that slot, so the other answer
															// keeps the index the routing below expects.
															if (scriptPNJDial.blocDisplayed == 13) {
																textLine.Push("Pouah ! Vous sentez la bête crevée !");
																textLine.Push("Vous avez réglé notre problème d'ours ?");
																
																// For example, with only "bearKilled" set the French
																// list is [" ", "On ne peux plus mort"], and the
																// bear answer is still index 1.
																if (this.Switches.HasSwitch("sanglionKilled")) choices.Push("Oui, mais ce n'étais pas un ours...");
																else choices.Push(" ");
																if (this.Switches.HasSwitch("bearKilled")) choices.Push("On ne peux plus mort");
																else choices.Push(" ");
																
																textLineEn.Push("Ugh! You smell the death beast !");
																textLineEn.Push("Did You settle our bear problem ?");
																
																if (this.Switches.HasSwitch("sanglionKilled")) choicesEn.Push("Yes, but it wasn't a bear...");
																else choicesEn.Push(" ");
																if (this.Switches.HasSwitch("bearKilled")) choicesEn.Push("It can't be more dead");
																else choicesEn.Push(" ");
																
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
																	// Index 0 leads to block 14 only when
																	// "sanglionKilled" is set. Without it the code jumps
																	// to block 13 itself, which just redraws the same
																	// block. Index 1 without "bearKilled" behaves the
																	// same way.
																	if (choixFait == 0 && this.Switches.HasSwitch("sanglionKilled")) Jump(14);
																	else if (choixFait == 0 && !this.Switches.HasSwitch("sanglionKilled")) Jump(13);
																	// Index 1 with "bearKilled" leads to block 20, the
																	// reward. The two checks are separate if statements,
																	// but a single choixFait value can match only one of
																	// them.
																	if (choixFait == 1 && this.Switches.HasSwitch("bearKilled")) Jump(20);
																	else if (choixFait == 1 && !this.Switches.HasSwitch("bearKilled")) Jump(13);
																}
															}
															else {
																// Block 14 starts the branch for killing the other
																// animal. The path runs 14, 15, 27, 16, 17, then 18,
																// which ends the quest without a reward.
																if (scriptPNJDial.blocDisplayed == 14) {
																	textLine.Push("Bien sûr que si c'était un ours.");
																	textLine.Push("Vous aurez été trompé par l'obscurité.");
																	
																	choices.Push("Non, c'était un gros sanglion");
																	
																	textLineEn.Push("Of course if it was a bear.");
																	textLineEn.Push("You've been fooled by the darkness.");
																	
																	choicesEn.Push("No, it was a big boarlion");
																	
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
																			Jump(15);
																		}
																	}
																}
																else {
																	// Block 15 jumps to block 27, out of numeric order;
																	// block 27 then returns to block 16.
																	if (scriptPNJDial.blocDisplayed == 15) {
																		textLine.Push("..........");
																		textLine.Push("...Imbécile...");
																		
																		choices.Push("Pardon ?!");
																		
																		textLineEn.Push("..........");
																		textLineEn.Push("...Imbecile...");
																		
																		choicesEn.Push("Sorry ?!");
																		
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
																				Jump(27);
																			}
																		}
																	}
																	else {
																		// Block 16, reached only from block 27. Its single
																		// answer continues to block 17.
																		if (scriptPNJDial.blocDisplayed == 16) {
																			textLine.Push("Pauvre Dudule...");
																			textLine.Push("Les gens vont êtres dévastés.");
																			
																			choices.Push("Mais elle était aggressive ! C'est elle la bête sanguinaire que vous cherchiez !");
																			
																			textLineEn.Push("Poor Dudule...");
																			textLineEn.Push("People will be devastated.");
																			
																			choicesEn.Push("But it was aggressive ! That's the bloodthirsty beast that you were seeking !");
																			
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
																					Jump(17);
																				}
																			}
																		}
																		else {
																			// Block 17, a single answer leading to block 18.
																			if (scriptPNJDial.blocDisplayed == 17) {
																				textLine.Push("Chut, chuuut ! Pas un mot de plus !");
																				textLine.Push("Je ne veux pas entendre vos stupides excuses !");
																				
																				choices.Push("Mais... !");
																				
																				textLineEn.Push("Hush, hush ! Not a word !");
																				textLineEn.Push("I don't want to hear your stupid excuses !");
																				
																				choicesEn.Push("But... !");
																				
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
																						Jump(18);
																					}
																				}
																			}
																			else {
																				// Block 18 is the only ending of the other-animal
																				// branch. It ends quest "oursToujours" without
																				// paying gold and stores block 19 as the next
																				// opening block.
																				if (scriptPNJDial.blocDisplayed == 18) {
																					textLine.Push("Quittez mon village immédiatement !");
																					textLine.Push("Voilà la clé ! Et que je ne vous revois plus !");
																					
																					choices.Push("D'accord...");
																					
																					textLineEn.Push("Leave my village, Immediately !");
																					textLineEn.Push("Here's the key ! I don't want to see you anymore !");
																					
																					choicesEn.Push("Okay...");
																					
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
																							{
																								// EndOfQuest is started as a coroutine, so its work
																								// can continue over later frames while End below
																								// closes the dialogue in this one.
																								StartCoroutine(this.Switches.EndOfQuest("oursToujours"));
																							}
																							// From here on, every conversation with this NPC
																							// opens on block 19.
																							End(19);
																						}
																					}
																				}
																				else {
																					// Block 19 loops onto itself. Its single answer
																					// calls End(19) again, so the NPC repeats the
																					// dismissal on every later visit.
																					if (scriptPNJDial.blocDisplayed == 19) {
																						textLine.Push("Vous êtes encore là ?!");
																						textLine.Push("Je vous ait dit de partir !");
																						
																						choices.Push("Je m'en vais");
																						
																						textLineEn.Push("You're still here ?!");
																						textLineEn.Push("I told you to leave !");
																						
																						choicesEn.Push("I'm leaving");
																						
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
																								End(19);
																							}
																						}
																					}
																					else {
																						// Block 20, the reward ending after the bear. The
																						// spoken text mentions a key and 5 gold. The code
																						// itself calls GetGold(5), ends the quest, and
																						// stores block 33 as the next opening block.
																						if (scriptPNJDial.blocDisplayed == 20) {
																							textLine.Push("Ah ! Parfait, parfait !");
																							textLine.Push("Vous avez fait du bon travail. Voilà pour vous ! *Vous donne la clé et 5 pièces d'or*");
																							
																							choices.Push("Merci !");
																							
																							textLineEn.Push("Good, good.");
																							textLineEn.Push("You did a good job. Here you go. * Gives you the key and 5 gold *");
																							
																							choicesEn.Push("Thanks !");
																							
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
																									{
																										// The gold is granted before EndOfQuest starts, and
																										// both happen before End saves.
																										scriptStatsPlayer.GetGold(5);
																										StartCoroutine(this.Switches.EndOfQuest("oursToujours"));
																									}
																									// End(33) makes later conversations open on the
																									// thank-you block 33.
																									End(33);
																								}
																							}
																						}
																						else {
																							// Block 21 starts the passing-through branch. Its
																							// single answer continues to block 22.
																							if (scriptPNJDial.blocDisplayed == 21) {
																								textLine.Push("Oh... D'accord.");
																								textLine.Push("Mais ça ne va pas être possible.");
																								
																								choices.Push("Pourquoi ?");
																								
																								textLineEn.Push("Oh... Right...");
																								textLineEn.Push("But it will not be possible.");
																								
																								choicesEn.Push("Why ?");
																								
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
																										Jump(22);
																									}
																								}
																							}
																							else {
																								// Block 22, a single answer leading to block 23.
																								if (scriptPNJDial.blocDisplayed == 22) {
																									textLine.Push("Un ours sanguinaire terrifie la région.");
																									textLine.Push("Il attaque les promeneurs imprudents depuis maintenant un mois.");
																									
																									choices.Push("Je vois");
																									
																									textLineEn.Push("A bloodthirsty bear terrifies the surroundings.");
																									textLineEn.Push("It's attacking the unwary hikers for some months now.");
																									
																									choicesEn.Push("I see");
																									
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
																											Jump(23);
																										}
																									}
																								}
																								else {
																									// Block 23. Asking about the mage (0) leads to block
																									// 24. Asking whether the gate will open (1) leads to
																									// block 31, which gives the quest and directions
																									// without the argument blocks.
																									if (scriptPNJDial.blocDisplayed == 23) {
																										textLine.Push("Je suis certain que c'est à cause de ce mage.");
																										textLine.Push("Il avait l'air pressé de quitter la région...");
																										
																										choices.Push("Un mage noir aux yeux aveugles ?");
																										choices.Push("Si je tue cet ours, vous ouvrirez le portail Sud ?");
																										
																										textLineEn.Push("I'm sure it's because of this mage.");
																										textLineEn.Push("He seemed in a hurry to leave the area...");
																										
																										choicesEn.Push("A black mage, blind eyes ?");
																										choicesEn.Push("If I kill the bear, will you open the south gate?");
																										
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
																												Jump(24);
																											}
																											if (choixFait == 1) {
																												Jump(31);
																											}
																										}
																									}
																									else {
																										// Block 24 mirrors block 3 with the same three
																										// answers. Choices 0 and 2 lead to block 25; choice
																										// 1 leads to block 32, which rejoins the other
																										// branch at block 7.
																										if (scriptPNJDial.blocDisplayed == 24) {
																											textLine.Push("Ah ! Parce que vous le connaissez ?!");
																											textLine.Push("C'est un ami à vous ?");
																											
																											choices.Push("Non, pas du tout !");
																											choices.Push("Oui ! Vous savez par où il est parti ?");
																											choices.Push("Ca ne vous regarde pas");
																											
																											textLineEn.Push("Huh ! You know him ?!");
																											textLineEn.Push("This is a friend of yours ?");
																											
																											choicesEn.Push("Not at all !");
																											choicesEn.Push("Yes! You know where he went?");
																											choicesEn.Push("It's none of your business");
																											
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
																													Jump(25);
																												}
																												if (choixFait == 1) {
																													Jump(32);
																												}
																												if (choixFait == 2) {
																													Jump(25);
																												}
																											}
																										}
																										else {
																											// Block 25, a single answer leading to block 26.
																											if (scriptPNJDial.blocDisplayed == 25) {
																												textLine.Push("Et bien ami ou pas ça me semble évident que vous êtes impliqués dans son passage ici.");
																												textLine.Push("Et puisqu'il me faut un coupable vous allez réparer ses bêtises !!");
																												
																												choices.Push("...");
																												
																												textLineEn.Push("Well friend or not, it seems clear to me that you are involved with his visit here.");
																												textLineEn.Push("And since I need a culprit you'll fix his mistakes.");
																												
																												choicesEn.Push("...");
																												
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
																														Jump(26);
																													}
																												}
																											}
																											else {
																												// Block 26 offers the same pair as block 7.
																												// Accepting (0) leads to block 9; asking about
																												// refusal (1) leads to block 8.
																												if (scriptPNJDial.blocDisplayed == 26) {
																													textLine.Push("Vous allez vous charger de cet ours !");
																													textLine.Push("Il traine à l'Est du village.");
																													
																													choices.Push("D'accord...");
																													choices.Push("Et si je refuse ?");
																													
																													textLineEn.Push("You'll take care of this bear !");
																													textLineEn.Push("It drags East of the village.");
																													
																													choicesEn.Push("Okay...");
																													choicesEn.Push("And if I refuse?");
																													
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
																															Jump(9);
																														}
																														if (choixFait == 1) {
																															Jump(8);
																														}
																													}
																												}
																												else {
																													// Block 27, reached only from block 15. It explains
																													// the insult and continues to block 16.
																													if (scriptPNJDial.blocDisplayed == 27) {
																														textLine.Push("Je viens de vous traiter d'imbécile.");
																														textLine.Push("Vous avez tué la mascotte de notre village, Dudule !");
																														
																														choices.Push("...Oups...");
																														
																														textLineEn.Push("I just called you an imbecile.");
																														textLineEn.Push("You killed the mascot of our village, Dudule !");
																														
																														choicesEn.Push("...Oops...");
																														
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
																																Jump(16);
																															}
																														}
																													}
																													else {
																														// Block 28, reached from block 3 when the player
																														// admits the friendship. It continues to block 29.
																														if (scriptPNJDial.blocDisplayed == 28) {
																															textLine.Push("Parce que vous imaginez que je vais vous laisser le suivre ?!");
																															textLine.Push("Après ce qu'il a fait ?!");
																															
																															choices.Push("Heu... Qu'est-ce qu'il a fait ?");
																															
																															textLineEn.Push("Because you imagine I'll let you follow him ?!");
																															textLineEn.Push("After what he did ?!");
																															
																															choicesEn.Push("Er... What has he done ?");
																															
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
																																	Jump(29);
																																}
																															}
																														}
																														else {
																															// Block 29, a single answer leading to block 30.
																															if (scriptPNJDial.blocDisplayed == 29) {
																																textLine.Push("Oh, pas grand chose...");
																																textLine.Push("Il a juste dressé un ours pour tous nous tuer !");
																																
																																choices.Push("Mais... En deux minutes ?");
																																
																																textLineEn.Push("Oh, not much...");
																																textLineEn.Push("He just trained a bear to kill us all !");
																																
																																choicesEn.Push("But... In two minutes ?");
																																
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
																																		Jump(30);
																																	}
																																}
																															}
																															else {
																																// Block 30 returns to block 6 and joins the first
																																// branch's argument there.
																																if (scriptPNJDial.blocDisplayed == 30) {
																																	textLine.Push("Non pas en deux minutes ! L'ours rôde depuis quelques temps déja !");
																																	textLine.Push("Et il attaque les promeneurs !");
																																	
																																	choices.Push("Je ne vois pas le rapport avec le passage de ce mage...");
																																	
																																	textLineEn.Push("Not two minutes ! The bear is lurking for some time already !");
																																	textLineEn.Push("And it attacks hikers !");
																																	
																																	choicesEn.Push("I don't see the connection with the passage of this mage...");
																																	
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
																																			Jump(6);
																																		}
																																	}
																																}
																																else {
																																	// Block 31 also registers quest "oursToujours".
																																	// Instead of closing, it jumps to block 12 for
																																	// directions, so block 12's End(10) is what closes
																																	// this path.
																																	if (scriptPNJDial.blocDisplayed == 31) {
																																		textLine.Push("Oui, bien entendu.");
																																		textLine.Push("Mais en attendant je ne veux pas que tout le monde quitte le village par peur de l'ours.");
																																		
																																		choices.Push("Heu... D'accord... Où puis-je trouver l'ours ?");
																																		
																																		textLineEn.Push("Yes, of course.");
																																		textLineEn.Push("But in the meantime I do not want everyone leaving the village for fear of the bear.");
																																		
																																		choicesEn.Push("Hum... Okay... Where can I find the bear ?");
																																		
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
																																				{
																																					this.Switches.AddQuest("oursToujours");
																																				}
																																				Jump(12);
																																			}
																																		}
																																	}
																																	else {
																																		// Block 32 repeats block 28's two lines with a
																																		// different answer, and continues to block 7 rather
																																		// than to block 29.
																																		if (scriptPNJDial.blocDisplayed == 32) {
																																			textLine.Push("Parce que vous imaginez que je vais vous laisser le suivre ?!");
																																			textLine.Push("Après ce qu'il a fait ?!");
																																			
																																			choices.Push("Rien n'indique que ce soit lui ! Votre ours sévissait bien avant !");
																																			
																																			textLineEn.Push("Because you imagine I'll let you follow him ?!");
																																			textLineEn.Push("After what he did ?!");
																																			
																																			choicesEn.Push("There is no evidence that it was him ! You got your bear problem before !");
																																			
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
																																					Jump(7);
																																				}
																																			}
																																		}
																																		else {
																																			// Block 33, the greeting after the reward. Its
																																			// answer calls End(33), so it stays the opening
																																			// block for later visits.
																																			if (scriptPNJDial.blocDisplayed == 33) {
																																				textLine.Push("Merci encore pour votre aide !");
																																				textLine.Push("Les gens commencaient a ne plus trouver le village si charmant avec cet ours qui tuait leur famille...");
																																				
																																				choices.Push("...");
																																				
																																				textLineEn.Push("Thanks again for your help !");
																																				textLineEn.Push("People started to love a little less the village with that bear killing their family...");
																																				
																																				choicesEn.Push("...");
																																				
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
																																						End(33);
																																					}
																																				}
																																			}
																																			else {
																																				///////////////////////ERREUR///////////////////////
																																				if (scriptPNJDial.blocDisplayed == 2000) {
																																					// Block 2000 and the fallback below show the same
																																					// two-choice message. Both reset the arrays first,
																																					// then write the lines by index instead of pushing
																																					// them.
																																					ClearArrays();
																																					textLine[0] = "### Erreur dans le dialogue ###";
																																					textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game-studio.example ###";
																																					
																																					choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																																					choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																																					
																																					textLineEn[0] = "### Error in the dialogue ###";
																																					textLineEn[1] = "### Thanks to feed back to the dev: dev@game-studio.example ###";
																																					
																																					choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
																																					choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
																																							// Either answer closes the dialogue with block 0 as
																																							// the next opening block, so the conversation
																																							// restarts from the first meeting. Answer 1 also
																																							// prints a hint to the console.
																																							End(0);
																																						}
																																						else {
																																							if (choixFait == 1) {
																																								print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																																								End(0);
																																							}
																																						}
																																					}
																																					// This warning sits outside the Enter check, so it
																																					// is logged on every frame block 2000 is displayed.
																																					Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
																																				}
																																				else {
																																					// Handles any blocDisplayed not matched above, such
																																					// as a negative number or any value above 33 other
																																					// than 2000.
																																					ClearArrays();
																																					textLine[0] = "### Erreur dans le dialogue ###";
																																					textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game-studio.example ###";
																																					
																																					choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																																					choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																																					
																																					textLineEn[0] = "### Error in the dialogue ###";
																																					textLineEn[1] = "### Thanks to feed back to the dev: dev@game-studio.example ###";
																																					
																																					choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
																																					choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
																																					// The same per-frame warning, with the unmatched
																																					// number included; blocDisplayed 34, for example,
																																					// logs block 34 as missing.
																																					Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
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
	/// Resets all four arrays. It runs after every validated choice, including the router in block
	/// 10, and inside End.
	/// </summary>
	public virtual void ClearArrays() {
		// The two choice fields are rebuilt from string arrays with numberOfChoicesMax slots (4 by
		// default), while both line arrays start empty.
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Only the French choice slots are filled with string.Empty. The English slots keep the
		// null entries a new string array starts with.
		for (int i = 0; (i < choices.length); i++) {
			choices[i] = string.Empty;
		}
		for (int i = 0; (i < textLine.length); i++) {
			textLine[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Changes only the block number. The window stays open, and the next frame's Dialogue call
	/// renders block nextHop.
	/// </summary>
	public virtual void Jump(int nextHop) {
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Closes the conversation and records nextHop as the block the next conversation opens on.
	/// </summary>
	public virtual void End(int nextHop) {
		// Display(false) runs as a coroutine, so hiding can complete on later frames.
		// blocDisplayed is set right away, without waiting for it.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		// Save runs last, when blocDisplayed already holds nextHop and the arrays are cleared, so
		// anything it reads from PNJDialogue sees the new opening block.
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Sets hatePlayer on PNJ and starts the AddToEnemies coroutine with the object tagged
	/// "Player". No block in Dialogue calls it.
	/// </summary>
	public virtual void AttackPlayer() {
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// Clears all five faction flags first, so at most one is true afterwards. A name matching none
	/// of the five strings leaves all of them false.
	/// </summary>
	public virtual void ChangeFaction(string faction) {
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
					// The "evilNPC" and "monster" factions also disable the PNJDialogue component.
					// The other three leave its enabled state as it was.
					scriptPNJDial.enabled = false;
				}
				else {
					if (faction == "monster") {
						scriptPNJ.monsterFaction = true;
						scriptPNJDial.enabled = false;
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
	/// Writes both names to PNJ. The dialogue's name is refreshed only when its current nameOf
	/// equals neither new name, so renaming to the name already shown skips ChangeNamePosition and
	/// GetName.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn) {
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn) {
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}
	
	/// <summary>
	/// Re-reads the language code on a click, so a setting changed since Start applies to the next
	/// lines Dialogue builds.
	/// </summary>
	public virtual void OnMouseDown() {
		// reupération du code langue
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	/// <summary>
	/// Fetches the same player references as Start, but only when the entering collider's root is
	/// tagged "Player". That includes child colliders of the player.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col) {
		// Récupération des scripts importants
		if (col.transform.root.tag == "Player") {
			{
				// The root object of the collider that entered is used instead of a tag search, so
				// the components come from that same object.
				GameObject player = col.transform.root.gameObject;
				this.playerName = System.Convert.ToString(((StatsPlayer)player.GetComponent("StatsPlayer")).playerName);
				this.Switches = (Switches)player.GetComponent("Switches");
				Inventaire = (Inventory)player.GetComponent("Inventory");
				scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
				language = PlayerPrefs.GetInt("Language", 0);
			}
		}
	}
	
	/// <summary>
	/// Class codes 0, 1 and 2 are matched against disableIfMage, disableIfArcher and
	/// disableIfKnight; any other code never disables the component. A disabled MonoBehaviour stops
	/// receiving Update, so Dialogue is no longer driven from here.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur) {
		if (classeJoueur == 0 && disableIfMage) enabled = false;
		else if (classeJoueur == 1 && disableIfArcher) enabled = false;
		else if (classeJoueur == 2 && disableIfKnight) enabled = false;
		// Stored in every case, including when the line above has just disabled the component.
		playerClass = classeJoueur;
	}
	
	public virtual void Main() {
	}
}
