/*
 * Runs a branching conversation for a pair of guard NPCs, drawing one numbered block per frame
 * through the PNJDialogue component on the same GameObject. Update calls Dialogue on every frame
 * while PNJDialogue.displayed is set. Dialogue reads blocDisplayed, pushes French and English
 * lines and choices, and hands the pair matching the saved language to Text and Choice. On Enter
 * it reads the selected index from ValidateChoice. Jump only rewrites blocDisplayed so the next
 * frame draws another block, while End also closes the window, clears the arrays and calls Save.
 * The player's Switches, Inventory and StatsPlayer are cached in Start or OnTriggerEnter and must
 * be set before any block reads switches or the inventory.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Serializable lets Unity store the public fields of this component, and AddComponentMenu lists it
/// under "Scripts/- Dialogues" in the editor's Add Component menu.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/GardesAcademie_V2")]
public class GardesAcademie_V2 : MonoBehaviour
{
	/// <summary>
	/// The player's switch and quest store. Blocks 4, 14 and 15 add and end the "jimmyStory" quest
	/// through it, and blocks 5, 16, 18 and 20 test flags on it. It stays null until Start (with
	/// displayRightAway) or OnTriggerEnter assigns it.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// The dialogue component on this object. Its blocDisplayed value is the conversation state
	/// that Dialogue switches on and that Jump and End rewrite. Its Text, Choice and ValidateChoice
	/// methods do the on-screen rendering and the selection.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// The NPC behaviour component. It is used to rename the speaker, set faction flags, mark
	/// hostility, and start or stop following the player in blocks 17, 19, 20 and 21.
	/// </summary>
	private PNJ scriptPNJ;

	/// <summary>
	/// The StatsPlayer taken from the same player object as Switches and Inventaire.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// The player inventory. In block 5, owning the "casquetteJimmy" item counts the same as the
	/// "casquetteJimmyFound" switch.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French lines for the block being drawn. Push fills it each frame, and it goes to Text when
	/// language is 1.
	/// </summary>
	private UnityScript.Lang.Array textLine;

	/// <summary>
	/// English counterpart of textLine. It is shown for every language value other than 1.
	/// </summary>
	private UnityScript.Lang.Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice on the last confirmed Enter press. Each block compares it
	/// with its own option positions, where 0 is the first pushed choice.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Length of the fixed string arrays that ClearArrays builds for choices and choicesEn. The
	/// constructor sets 4, but the field is public and serialized, so a value saved in the
	/// Inspector replaces it.
	/// </summary>
	public int numberOfChoicesMax;

	/// <summary>
	/// French option texts, in the order ValidateChoice reports them. Index 0 is the first Push of
	/// the current block.
	/// </summary>
	private UnityScript.Lang.Array choices;

	/// <summary>
	/// English option texts. They are pushed in the same order as choices, so one index means the
	/// same option in both languages.
	/// </summary>
	private UnityScript.Lang.Array choicesEn;

	/// <summary>
	/// Language preference read from the PlayerPrefs key "Language", defaulting to 0. Only the
	/// value 1 selects the French arrays; 0 or any other number shows English.
	/// </summary>
	private int language;

	/// <summary>
	/// The player's name, read through a late-bound property lookup on StatsPlayer and coerced to
	/// string.
	/// </summary>
	private string playerName;

	/// <summary>
	/// When true, VerifyClass disables this component for class index 0.
	/// </summary>
	public bool disableIfMage;

	/// <summary>
	/// When true, VerifyClass disables this component for class index 1.
	/// </summary>
	public bool disableIfArcher;

	/// <summary>
	/// When true, VerifyClass disables this component for class index 2.
	/// </summary>
	public bool disableIfKnight;

	/// <summary>
	/// The last class index passed to VerifyClass. It is stored whether or not the component was
	/// disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Allocates the four arrays so the first Push in Dialogue has a target. Unity runs this before
	/// applying serialized data, so numberOfChoicesMax may later be replaced by the Inspector
	/// value.
	/// </summary>
	public GardesAcademie_V2()
	{
		this.textLine = new UnityScript.Lang.Array();
		this.textLineEn = new UnityScript.Lang.Array();
		this.numberOfChoicesMax = 4;
		this.choices = new UnityScript.Lang.Array();
		this.choicesEn = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Looks up the two dialogue components by type name. Only when the dialogue opens at once
	/// (displayRightAway) does it find the player by tag and cache the player's components and the
	/// language. Otherwise those fields wait for OnTriggerEnter, so any block that reads Switches
	/// or Inventaire needs the player to have entered the trigger first.
	/// </summary>
	public virtual void Start()
	{
		this.scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
		this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
		if (this.scriptPNJDial.displayRightAway)
		{
			// FindWithTag returns an active object tagged "Player". All four lookups below go
			// through this one reference.
			GameObject player = GameObject.FindWithTag("Player");
			// Reads playerName through Boo's runtime property access instead of a typed field,
			// then converts the result to string with RuntimeServices.Coerce.
			this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = (Switches)player.GetComponent("Switches");
			this.Inventaire = (Inventory)player.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			// Reads the stored language setting. With no saved value the default 0 applies, which
			// selects the English arrays.
			this.language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Runs once per frame. The open conversation is rebuilt and redrawn on every frame it is
	/// displayed, which is why each block both refills its arrays and polls the Enter key.
	/// </summary>
	public virtual void Update()
	{
		if (this.scriptPNJDial.displayed)
		{
			this.Dialogue();
		}
	}

	/// <summary>
	/// Picks the block to draw from scriptPNJDial.blocDisplayed. The chain first tests "not 0",
	/// "not 1", "not 2" and "not 3", so the bodies of blocks 0 to 3 sit in the trailing else
	/// branches in reverse order. Blocks 4 to 24 and 2000 are matched by equality deeper in. The
	/// main route runs 0, 1, 2, 3, 4 and closes at 5. With the cap, the route runs 6 through 13,
	/// then 14 or 15, and closes at 16. The escort part uses blocks 16 to 23, and block 24 loops
	/// back to 3.
	/// </summary>
	public virtual void Dialogue()
	{
		if (this.scriptPNJDial.blocDisplayed != 0)
		{
			if (this.scriptPNJDial.blocDisplayed != 1)
			{
				if (this.scriptPNJDial.blocDisplayed != 2)
				{
					if (this.scriptPNJDial.blocDisplayed != 3)
					{
						// Block 4 is reached from the second option of block 3. All three options
						// have the same outcome: the "jimmyStory" quest is added, and the window
						// closes with block 5 stored for the next visit. Any other index leaves
						// blocDisplayed at 4, so the block keeps being drawn.
						if (this.scriptPNJDial.blocDisplayed == 4)
						{
							// Runs every frame. ChangeName only asks the dialogue to reposition
							// its label when the dialogue's current name matches neither version
							// passed here.
							this.ChangeName("Second garde", "Second guard");
							this.textLine.Push("Ecoutes-moi bien ! Tu penses p'tet que tu veux le savoir, mais crois moi tu ne veux pas !");
							this.textLine.Push("Cette histoire m'a dégouté des haricots à vie ! A VIIIIIE !!!");
							this.choices.Push("...");
							this.choices.Push("Je... ok...");
							this.choices.Push("Pas les haricots ! NOOOOOOOOOOOON...");
							this.textLineEn.Push("Listens carefully ! Maybe you think you want to know, but believe me, you don't !");
							this.textLineEn.Push("This story disgusted me of beans for life. FOR LIIIIIIIFE !");
							this.choicesEn.Push("...");
							this.choicesEn.Push("I... ok...");
							this.choicesEn.Push("Not the beans ! NOOOOOOOOOOOOOOO !");
							// A value of 1 shows the French pair. Any other value shows the
							// English pair, including the default 0 from PlayerPrefs.
							if (this.language == 1)
							{
								this.scriptPNJDial.Text(this.textLine);
								this.scriptPNJDial.Choice(this.choices);
								// The shown arrays are replaced right after being handed over.
								// This block runs again on the next frame, and without the new
								// arrays Push would append the same two lines and options again.
								this.textLine = new UnityScript.Lang.Array();
								this.choices = new UnityScript.Lang.Array();
							}
							else
							{
								this.scriptPNJDial.Text(this.textLineEn);
								this.scriptPNJDial.Choice(this.choicesEn);
								this.textLineEn = new UnityScript.Lang.Array();
								this.choicesEn = new UnityScript.Lang.Array();
							}
							// Enter on the keypad or on the main keyboard confirms the highlighted
							// option. GetKeyDown is true only on the frame the key goes down, so
							// holding the key validates once.
							if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
							{
								// ValidateChoice gives the selected option's index. The arrays are
								// cleared before branching, so whichever branch runs, the next
								// block starts from fresh lists.
								this.choixFait = this.scriptPNJDial.ValidateChoice();
								this.ClearArrays();
								if (this.choixFait == 0)
								{
									// Registers the quest in Switches. Blocks 14 and 15 later end
									// the same quest key through EndOfQuest.
									this.Switches.AddQuest("jimmyStory");
									// End closes the window and stores 5. Talking to the guards
									// again then opens block 5 instead of replaying the
									// introduction.
									this.End(5);
								}
								if (this.choixFait == 1)
								{
									this.Switches.AddQuest("jimmyStory");
									this.End(5);
								}
								if (this.choixFait == 2)
								{
									this.Switches.AddQuest("jimmyStory");
									this.End(5);
								}
							}
						}
						else
						{
							// Block 5 is the resting block after the guards' first refusal. The
							// second option only has text when the "casquetteJimmyFound" switch is
							// set or the inventory holds "casquetteJimmy". Otherwise a single
							// space is pushed, so there are still two slots and index 1 keeps its
							// meaning.
							if (this.scriptPNJDial.blocDisplayed == 5)
							{
								this.ChangeName("Premier garde", "First guard");
								this.textLine.Push("L'accès à la forêt est toujours interdit !");
								this.textLine.Push("Circulez !");
								this.choices.Push("D'accord, à plus tard !");
								if (this.Switches.HasSwitch("casquetteJimmyFound") || this.Inventaire.Possede("casquetteJimmy"))
								{
									this.choices.Push("J'ai trouvé la casquette de Jimmy dans la réserve des cuisines et~");
								}
								else
								{
									this.choices.Push(" ");
								}
								this.textLineEn.Push("Access to the forest is still forbidden!");
								this.textLineEn.Push("Move on !");
								this.choicesEn.Push("Okay, see you");
								// The same test is repeated for the English list, so both lists
								// line up index for index whichever language is shown.
								if (this.Switches.HasSwitch("casquetteJimmyFound") || this.Inventaire.Possede("casquetteJimmy"))
								{
									this.choicesEn.Push("I found Jimmy's cap in the kitchens stockpile and...");
								}
								else
								{
									this.choicesEn.Push(" ");
								}
								if (this.language == 1)
								{
									this.scriptPNJDial.Text(this.textLine);
									this.scriptPNJDial.Choice(this.choices);
									this.textLine = new UnityScript.Lang.Array();
									this.choices = new UnityScript.Lang.Array();
								}
								else
								{
									this.scriptPNJDial.Text(this.textLineEn);
									this.scriptPNJDial.Choice(this.choicesEn);
									this.textLineEn = new UnityScript.Lang.Array();
									this.choicesEn = new UnityScript.Lang.Array();
								}
								if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
								{
									this.choixFait = this.scriptPNJDial.ValidateChoice();
									this.ClearArrays();
									if (this.choixFait == 0)
									{
										this.End(5);
									}
									// The condition is checked again when the choice is confirmed.
									// With the cap, index 1 moves to block 6. Without it, picking
									// the blank slot jumps back to 5, which redraws the same block
									// on the next frame.
									if (this.choixFait == 1 && (this.Switches.HasSwitch("casquetteJimmyFound") || this.Inventaire.Possede("casquetteJimmy")))
									{
										this.Jump(6);
									}
									else
									{
										if (this.choixFait == 1 && !this.Switches.HasSwitch("casquetteJimmyFound") && !this.Inventaire.Possede("casquetteJimmy"))
										{
											this.Jump(5);
										}
									}
								}
							}
							else
							{
								// Block 6 opens the revelation chain. Its single option, index 0,
								// advances to block 7 without closing the window, because Jump
								// leaves the displayed state alone.
								if (this.scriptPNJDial.blocDisplayed == 6)
								{
									this.ChangeName("Premier garde", "First guard");
									this.textLine.Push("*Soudain il fond en larmes*");
									this.textLine.Push("J'en peux pluuuus !! Oui ! On a donné Jimmy aux cuisines pour qu'ils le servent au repas ! Bouhouhouuuuu...");
									this.choices.Push("Que... Quoi?!!");
									this.textLineEn.Push("* Suddenly he bursts into tears *");
									this.textLineEn.Push("I can't take it anymore ! We gave Jimmy to the cooks for them to serve him as a meal ! Bouhouhouuuuu...");
									this.choicesEn.Push("Wha... What !?");
									if (this.language == 1)
									{
										this.scriptPNJDial.Text(this.textLine);
										this.scriptPNJDial.Choice(this.choices);
										this.textLine = new UnityScript.Lang.Array();
										this.choices = new UnityScript.Lang.Array();
									}
									else
									{
										this.scriptPNJDial.Text(this.textLineEn);
										this.scriptPNJDial.Choice(this.choicesEn);
										this.textLineEn = new UnityScript.Lang.Array();
										this.choicesEn = new UnityScript.Lang.Array();
									}
									if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
									{
										this.choixFait = this.scriptPNJDial.ValidateChoice();
										this.ClearArrays();
										if (this.choixFait == 0)
										{
											this.Jump(7);
										}
									}
								}
								else
								{
									// Block 7 hands the speaker role to the second guard, and the
									// name change updates the label once. Index 0 continues to
									// block 8.
									if (this.scriptPNJDial.blocDisplayed == 7)
									{
										this.ChangeName("Second garde", "Second guard");
										this.textLine.Push("Ce... C'est exact...");
										this.textLine.Push("Le directeur est venu nous trouver, paniqué...");
										this.choices.Push("...");
										this.textLineEn.Push("That's true...");
										this.textLineEn.Push("The headmaster came to see us. He was panicked.");
										this.choicesEn.Push("...");
										if (this.language == 1)
										{
											this.scriptPNJDial.Text(this.textLine);
											this.scriptPNJDial.Choice(this.choices);
											this.textLine = new UnityScript.Lang.Array();
											this.choices = new UnityScript.Lang.Array();
										}
										else
										{
											this.scriptPNJDial.Text(this.textLineEn);
											this.scriptPNJDial.Choice(this.choicesEn);
											this.textLineEn = new UnityScript.Lang.Array();
											this.choicesEn = new UnityScript.Lang.Array();
										}
										if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
										{
											this.choixFait = this.scriptPNJDial.ValidateChoice();
											this.ClearArrays();
											if (this.choixFait == 0)
											{
												this.Jump(8);
											}
										}
									}
									else
									{
										// Block 8 also has one option. Confirming it moves to
										// block 9, and nothing is saved because Jump does not call
										// Save.
										if (this.scriptPNJDial.blocDisplayed == 8)
										{
											this.ChangeName("Second garde", "Second guard");
											this.textLine.Push("\"Il y a eu un accident au cours de botanique !\" qu'il a dit.");
											this.textLine.Push("Une expérience a mal tournée et Jimmy s'est fait déchiqueter...");
											this.choices.Push("...");
											this.textLineEn.Push("\"There was an accident in botany class !\", he said.");
											this.textLineEn.Push("An experiment gone wrong and Jimmy got shred...");
											this.choicesEn.Push("...");
											if (this.language == 1)
											{
												this.scriptPNJDial.Text(this.textLine);
												this.scriptPNJDial.Choice(this.choices);
												this.textLine = new UnityScript.Lang.Array();
												this.choices = new UnityScript.Lang.Array();
											}
											else
											{
												this.scriptPNJDial.Text(this.textLineEn);
												this.scriptPNJDial.Choice(this.choicesEn);
												this.textLineEn = new UnityScript.Lang.Array();
												this.choicesEn = new UnityScript.Lang.Array();
											}
											if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
											{
												this.choixFait = this.scriptPNJDial.ValidateChoice();
												this.ClearArrays();
												if (this.choixFait == 0)
												{
													this.Jump(9);
												}
											}
										}
										else
										{
											// Block 9 continues the chain, and index 0 moves to
											// block 10.
											if (this.scriptPNJDial.blocDisplayed == 9)
											{
												this.ChangeName("Second garde", "Second guard");
												this.textLine.Push("C'est déja la troisième fois cette année alors... on ne voulait pas encore perdre des étudiants et...");
												this.textLine.Push("...Le mieux pour tout le monde c'était de faire disparaitre les preuves...");
												this.choices.Push("En quoi c'est mieux un disparu ?");
												this.textLineEn.Push("It's the third time this year so... we didn't want to lose more students and...");
												this.textLineEn.Push("The best... for everyone, was to make evidence disappear...");
												this.choicesEn.Push("In what is a missing student a better news ?");
												if (this.language == 1)
												{
													this.scriptPNJDial.Text(this.textLine);
													this.scriptPNJDial.Choice(this.choices);
													this.textLine = new UnityScript.Lang.Array();
													this.choices = new UnityScript.Lang.Array();
												}
												else
												{
													this.scriptPNJDial.Text(this.textLineEn);
													this.scriptPNJDial.Choice(this.choicesEn);
													this.textLineEn = new UnityScript.Lang.Array();
													this.choicesEn = new UnityScript.Lang.Array();
												}
												if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
												{
													this.choixFait = this.scriptPNJDial.ValidateChoice();
													this.ClearArrays();
													if (this.choixFait == 0)
													{
														this.Jump(10);
													}
												}
											}
											else
											{
												// Block 10 has one option that leads to block 11.
												if (this.scriptPNJDial.blocDisplayed == 10)
												{
													this.ChangeName("Second garde", "Second guard");
													this.textLine.Push("Jimmy n'avait pas beaucoups d'amis, et pas de famille. Il suffisait de dire qu'il avait laissé tomber la magie.");
													this.textLine.Push("Il n'a jamais été capable de lancer un seul sort correctement de toute façon...");
													this.choices.Push("Quel est le rapport avec la forêt ?");
													this.textLineEn.Push("Jimmy didn't have lot of friends, and no family. We just had to say he dropped magic.");
													this.textLineEn.Push("He has never been able to cast a single spell anyway.");
													this.choicesEn.Push("What is the connection with the forest ?");
													if (this.language == 1)
													{
														this.scriptPNJDial.Text(this.textLine);
														this.scriptPNJDial.Choice(this.choices);
														this.textLine = new UnityScript.Lang.Array();
														this.choices = new UnityScript.Lang.Array();
													}
													else
													{
														this.scriptPNJDial.Text(this.textLineEn);
														this.scriptPNJDial.Choice(this.choicesEn);
														this.textLineEn = new UnityScript.Lang.Array();
														this.choicesEn = new UnityScript.Lang.Array();
													}
													if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
													{
														this.choixFait = this.scriptPNJDial.ValidateChoice();
														this.ClearArrays();
														if (this.choixFait == 0)
														{
															this.Jump(11);
														}
													}
												}
												else
												{
													// Block 11 has one option that leads to block 12.
													if (this.scriptPNJDial.blocDisplayed == 11)
													{
														this.ChangeName("Second garde", "Second guard");
														this.textLine.Push("C'est qu'il était pas tout maigre le Jimmy... C'était bien trop de viande pour les cuisiniers.");
														this.textLine.Push("Ces imbéciles ont eut la bonne idée de jeter les restes dans la forêt.");
														this.choices.Push("Eurk !");
														this.textLineEn.Push("Jimmy wasn't very skinny... at all... It was way too much meat for the cooks.");
														this.textLineEn.Push("These imbeciles had the good idea to throw the remains in the forest.");
														this.choicesEn.Push("Eurk !");
														if (this.language == 1)
														{
															this.scriptPNJDial.Text(this.textLine);
															this.scriptPNJDial.Choice(this.choices);
															this.textLine = new UnityScript.Lang.Array();
															this.choices = new UnityScript.Lang.Array();
														}
														else
														{
															this.scriptPNJDial.Text(this.textLineEn);
															this.scriptPNJDial.Choice(this.choicesEn);
															this.textLineEn = new UnityScript.Lang.Array();
															this.choicesEn = new UnityScript.Lang.Array();
														}
														if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
														{
															this.choixFait = this.scriptPNJDial.ValidateChoice();
															this.ClearArrays();
															if (this.choixFait == 0)
															{
																this.Jump(12);
															}
														}
													}
													else
													{
														// Block 12 is the last single-option block of the
														// chain, and it leads to the decision in block 13.
														if (this.scriptPNJDial.blocDisplayed == 12)
														{
															this.ChangeName("Second garde", "Second guard");
															this.textLine.Push("Evidemment un élève a trouvé ce qu'il restait de Jimmy...");
															this.textLine.Push("Et voila toute l'histoire... Bravo Sherlock, j'espère que tu es content de toi...");
															this.choices.Push("...");
															this.textLineEn.Push("Of course a student has found what was left of Jimmy...");
															this.textLineEn.Push("And here is the whole story... Congratulations Sherlock, I hope you're pleased with yourself...");
															this.choicesEn.Push("...");
															if (this.language == 1)
															{
																this.scriptPNJDial.Text(this.textLine);
																this.scriptPNJDial.Choice(this.choices);
																this.textLine = new UnityScript.Lang.Array();
																this.choices = new UnityScript.Lang.Array();
															}
															else
															{
																this.scriptPNJDial.Text(this.textLineEn);
																this.scriptPNJDial.Choice(this.choicesEn);
																this.textLineEn = new UnityScript.Lang.Array();
																this.choicesEn = new UnityScript.Lang.Array();
															}
															if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
															{
																this.choixFait = this.scriptPNJDial.ValidateChoice();
																this.ClearArrays();
																if (this.choixFait == 0)
																{
																	this.Jump(13);
																}
															}
														}
														else
														{
															// Block 13 is the only decision in the story chain.
															// Index 0 goes to block 14 and index 1 to block 15.
															// Both of those blocks end the quest and close at
															// 16; only the text differs.
															if (this.scriptPNJDial.blocDisplayed == 13)
															{
																this.ChangeName("Second garde", "Second guard");
																this.textLine.Push("Et maintenant hein ?!");
																this.textLine.Push("Qu'est-ce que tu comptes faire ?");
																this.choices.Push("Je crois que je vais tenir ma langue...");
																this.choices.Push("On ne peux pas cacher quelque chose comme ça !");
																this.textLineEn.Push("And now, huh ?");
																this.textLineEn.Push("What are you gonna do ?");
																this.choicesEn.Push("I think I'll hold my tongue...");
																this.choicesEn.Push("We can't hide something like that !");
																if (this.language == 1)
																{
																	this.scriptPNJDial.Text(this.textLine);
																	this.scriptPNJDial.Choice(this.choices);
																	this.textLine = new UnityScript.Lang.Array();
																	this.choices = new UnityScript.Lang.Array();
																}
																else
																{
																	this.scriptPNJDial.Text(this.textLineEn);
																	this.scriptPNJDial.Choice(this.choicesEn);
																	this.textLineEn = new UnityScript.Lang.Array();
																	this.choicesEn = new UnityScript.Lang.Array();
																}
																if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																{
																	this.choixFait = this.scriptPNJDial.ValidateChoice();
																	this.ClearArrays();
																	if (this.choixFait == 0)
																	{
																		this.Jump(14);
																	}
																	if (this.choixFait == 1)
																	{
																		this.Jump(15);
																	}
																}
															}
															else
															{
																// Block 14 is reached by choosing to stay silent.
																// Its single option finishes the quest.
																if (this.scriptPNJDial.blocDisplayed == 14)
																{
																	this.ChangeName("Second garde", "Second guard");
																	this.textLine.Push("C'est la meilleure chose à faire je pense.");
																	this.textLine.Push("[Tristement] Allez, circules...");
																	this.choices.Push("D'accord");
																	this.textLineEn.Push("That's the better thing to do I think.");
																	this.textLineEn.Push("[Sad] Move on...");
																	this.choicesEn.Push("Okay...");
																	if (this.language == 1)
																	{
																		this.scriptPNJDial.Text(this.textLine);
																		this.scriptPNJDial.Choice(this.choices);
																		this.textLine = new UnityScript.Lang.Array();
																		this.choices = new UnityScript.Lang.Array();
																	}
																	else
																	{
																		this.scriptPNJDial.Text(this.textLineEn);
																		this.scriptPNJDial.Choice(this.choicesEn);
																		this.textLineEn = new UnityScript.Lang.Array();
																		this.choicesEn = new UnityScript.Lang.Array();
																	}
																	if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																	{
																		this.choixFait = this.scriptPNJDial.ValidateChoice();
																		this.ClearArrays();
																		if (this.choixFait == 0)
																		{
																			// EndOfQuest returns an enumerator, so it runs as a
																			// coroutine hosted by this component.
																			// StartCoroutine_Auto returns once the coroutine
																			// first yields, and End runs right after.
																			this.StartCoroutine_Auto(this.Switches.EndOfQuest("jimmyStory"));
																			// Storing 16 makes the post-story greeting the
																			// opening block for every later visit.
																			this.End(16);
																		}
																	}
																}
																else
																{
																	// Block 15 is reached by refusing to hide the story.
																	// It ends the quest and closes at 16, the same as
																	// block 14.
																	if (this.scriptPNJDial.blocDisplayed == 15)
																	{
																		this.ChangeName("Second garde", "Second guard");
																		this.textLine.Push("Très bien, si tu penses que c'est la meilleure chose à faire...");
																		this.textLine.Push("Le directeur est en haut.");
																		this.choices.Push("D'accord");
																		this.textLineEn.Push("Okay, if you think this is the best thing to do...");
																		this.textLineEn.Push("The headmaster is upstairs.");
																		this.choicesEn.Push("Alright");
																		if (this.language == 1)
																		{
																			this.scriptPNJDial.Text(this.textLine);
																			this.scriptPNJDial.Choice(this.choices);
																			this.textLine = new UnityScript.Lang.Array();
																			this.choices = new UnityScript.Lang.Array();
																		}
																		else
																		{
																			this.scriptPNJDial.Text(this.textLineEn);
																			this.scriptPNJDial.Choice(this.choicesEn);
																			this.textLineEn = new UnityScript.Lang.Array();
																			this.choicesEn = new UnityScript.Lang.Array();
																		}
																		if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																		{
																			this.choixFait = this.scriptPNJDial.ValidateChoice();
																			this.ClearArrays();
																			if (this.choixFait == 0)
																			{
																				this.StartCoroutine_Auto(this.Switches.EndOfQuest("jimmyStory"));
																				this.End(16);
																			}
																		}
																	}
																	else
																	{
																		// Block 16 is the post-story greeting. The second
																		// option is offered only while the "mauvaiseHerbe"
																		// switch is set, with a one-space placeholder
																		// otherwise, the same pattern as block 5.
																		if (this.scriptPNJDial.blocDisplayed == 16)
																		{
																			this.ChangeName("Gardes", "Guards");
																			this.textLine.Push("[Premier garde] L'accès à la forêt est interdit... Bouhouhouhouhouuuuuuuuuuuuu...");
																			this.textLine.Push("[Deuxième garde, tristement] Circulez...");
																			this.choices.Push("D'accord");
																			if (this.Switches.HasSwitch("mauvaiseHerbe"))
																			{
																				this.choices.Push("Laissez-moi passer. Je vais tuer le monstre !");
																			}
																			else
																			{
																				this.choices.Push(" ");
																			}
																			this.textLineEn.Push("[First Guard] Access to the forest is not allowed... Bouhouhouhouhouuuuuuuuuuuuu...");
																			this.textLineEn.Push("[Second Guard, in a sad tone] Move on...");
																			this.choicesEn.Push("Alright");
																			if (this.Switches.HasSwitch("mauvaiseHerbe"))
																			{
																				this.choicesEn.Push("Let me pass. I'll kill the beast !");
																			}
																			else
																			{
																				this.choicesEn.Push(" ");
																			}
																			if (this.language == 1)
																			{
																				this.scriptPNJDial.Text(this.textLine);
																				this.scriptPNJDial.Choice(this.choices);
																				this.textLine = new UnityScript.Lang.Array();
																				this.choices = new UnityScript.Lang.Array();
																			}
																			else
																			{
																				this.scriptPNJDial.Text(this.textLineEn);
																				this.scriptPNJDial.Choice(this.choicesEn);
																				this.textLineEn = new UnityScript.Lang.Array();
																				this.choicesEn = new UnityScript.Lang.Array();
																			}
																			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																			{
																				this.choixFait = this.scriptPNJDial.ValidateChoice();
																				this.ClearArrays();
																				// Index 0 closes the window with 16 still stored.
																				// Index 1 goes to block 17 only when the switch is
																				// set; without it the blank slot maps back to 16.
																				if (this.choixFait == 0)
																				{
																					this.End(16);
																				}
																				if (this.choixFait == 1 && this.Switches.HasSwitch("mauvaiseHerbe"))
																				{
																					this.Jump(17);
																				}
																				else
																				{
																					if (this.choixFait == 1 && !this.Switches.HasSwitch("mauvaiseHerbe"))
																					{
																						this.Jump(16);
																					}
																				}
																			}
																		}
																		else
																		{
																			// Block 17 is where the guards agree to let the
																			// player through. Its only option changes the NPC's
																			// movement state and moves the resting block on to
																			// 18.
																			if (this.scriptPNJDial.blocDisplayed == 17)
																			{
																				this.ChangeName("Second garde", "Second guard");
																				this.textLine.Push("Tu es fou ?!");
																				this.textLine.Push("Enfin, si tu as l'accord du directeur, j'imagine qu'on a pas le choix...");
																				this.choices.Push("Merci !");
																				this.textLineEn.Push("Are you crazy ?!");
																				this.textLineEn.Push("Well, if you have the consent of the headmaster, I guess we have no choice...");
																				this.choicesEn.Push("Thanks !");
																				if (this.language == 1)
																				{
																					this.scriptPNJDial.Text(this.textLine);
																					this.scriptPNJDial.Choice(this.choices);
																					this.textLine = new UnityScript.Lang.Array();
																					this.choices = new UnityScript.Lang.Array();
																				}
																				else
																				{
																					this.scriptPNJDial.Text(this.textLineEn);
																					this.scriptPNJDial.Choice(this.choicesEn);
																					this.textLineEn = new UnityScript.Lang.Array();
																					this.choicesEn = new UnityScript.Lang.Array();
																				}
																				if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																				{
																					this.choixFait = this.scriptPNJDial.ValidateChoice();
																					this.ClearArrays();
																					if (this.choixFait == 0)
																					{
																						// PlusImmobile is called on PNJ before closing.
																						// Block 18 then becomes the resting block for this
																						// guard.
																						this.scriptPNJ.PlusImmobile();
																						this.End(18);
																					}
																				}
																			}
																			else
																			{
																				// Block 18 is the later greeting of the first guard.
																				// It offers the request for support in slot 1 only
																				// while "mauvaiseHerbe" is set, and otherwise uses
																				// the same blank-slot fallback as blocks 5 and 16.
																				if (this.scriptPNJDial.blocDisplayed == 18)
																				{
																					this.ChangeName("Premier garde", "First guard");
																					this.textLine.Push("Oui ?");
																					this.textLine.Push("Besoin de quelque chose ?");
																					this.choices.Push("Non, j'y vais");
																					if (this.Switches.HasSwitch("mauvaiseHerbe"))
																					{
																						this.choices.Push("J'aurais besoin de soutient pour tuer la bête");
																					}
																					else
																					{
																						this.choices.Push(" ");
																					}
																					this.textLineEn.Push("Yes ?");
																					this.textLineEn.Push("Do you need anything ?");
																					this.choicesEn.Push("Nope, I'm leaving");
																					if (this.Switches.HasSwitch("mauvaiseHerbe"))
																					{
																						this.choicesEn.Push("I need support to kill the beast");
																					}
																					else
																					{
																						this.choicesEn.Push(" ");
																					}
																					if (this.language == 1)
																					{
																						this.scriptPNJDial.Text(this.textLine);
																						this.scriptPNJDial.Choice(this.choices);
																						this.textLine = new UnityScript.Lang.Array();
																						this.choices = new UnityScript.Lang.Array();
																					}
																					else
																					{
																						this.scriptPNJDial.Text(this.textLineEn);
																						this.scriptPNJDial.Choice(this.choicesEn);
																						this.textLineEn = new UnityScript.Lang.Array();
																						this.choicesEn = new UnityScript.Lang.Array();
																					}
																					if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																					{
																						this.choixFait = this.scriptPNJDial.ValidateChoice();
																						this.ClearArrays();
																						if (this.choixFait == 0)
																						{
																							this.End(18);
																						}
																						if (this.choixFait == 1 && this.Switches.HasSwitch("mauvaiseHerbe"))
																						{
																							this.Jump(19);
																						}
																						else
																						{
																							if (this.choixFait == 1 && !this.Switches.HasSwitch("mauvaiseHerbe"))
																							{
																								this.Jump(18);
																							}
																						}
																					}
																				}
																				else
																				{
																					// Block 19 decides whether the guard joins the
																					// player. Index 0 calls FollowPlayer and index 1
																					// leaves him where he is. Both close the window with
																					// block 20 stored.
																					if (this.scriptPNJDial.blocDisplayed == 19)
																					{
																						this.ChangeName("Premier garde", "First guard");
																						this.textLine.Push("Hmmm...");
																						this.textLine.Push("Oui... J'imagine que c'est pour ça qu'on me paye en fait...");
																						this.choices.Push("Super, en avant !");
																						this.choices.Push("D'accord, attends ici un moment");
																						this.textLineEn.Push("Hmmm...");
																						this.textLineEn.Push("Yes... I guess that's why they pay me actually...");
																						this.choicesEn.Push("Great ! Let's go !");
																						this.choicesEn.Push("Okay, wait here a moment");
																						if (this.language == 1)
																						{
																							this.scriptPNJDial.Text(this.textLine);
																							this.scriptPNJDial.Choice(this.choices);
																							this.textLine = new UnityScript.Lang.Array();
																							this.choices = new UnityScript.Lang.Array();
																						}
																						else
																						{
																							this.scriptPNJDial.Text(this.textLineEn);
																							this.scriptPNJDial.Choice(this.choicesEn);
																							this.textLineEn = new UnityScript.Lang.Array();
																							this.choicesEn = new UnityScript.Lang.Array();
																						}
																						if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																						{
																							this.choixFait = this.scriptPNJDial.ValidateChoice();
																							this.ClearArrays();
																							if (this.choixFait == 0)
																							{
																								this.scriptPNJ.FollowPlayer();
																								this.End(20);
																							}
																							if (this.choixFait == 1)
																							{
																								this.End(20);
																							}
																						}
																					}
																					else
																					{
																						// Block 20 works as a router rather than a readable
																						// block. Its lines are blanks and its choices are
																						// "." or " ", and it validates without waiting for
																						// Enter, so it branches on the first frame it is
																						// drawn. The target depends only on
																						// "mauvaiseHerbeKilled": unset goes to block 21, set
																						// stops the escort and goes to block 22.
																						if (this.scriptPNJDial.blocDisplayed == 20)
																						{
																							this.ChangeName("Premier garde", "First guard");
																							this.textLine.Push(" ");
																							this.textLine.Push(" ");
																							// The "." marker goes in slot 0 when the switch is
																							// unset and in slot 1 when it is set, and the other
																							// slot gets a space. This keeps the list at two
																							// entries either way.
																							if (!this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																							{
																								this.choices.Push(".");
																							}
																							else
																							{
																								this.choices.Push(" ");
																							}
																							if (this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																							{
																								this.choices.Push(".");
																							}
																							else
																							{
																								this.choices.Push(" ");
																							}
																							this.textLineEn.Push("  ");
																							this.textLineEn.Push("  ");
																							if (!this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																							{
																								this.choicesEn.Push(".");
																							}
																							else
																							{
																								this.choicesEn.Push(" ");
																							}
																							if (this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																							{
																								this.choicesEn.Push(".");
																							}
																							else
																							{
																								this.choicesEn.Push(" ");
																							}
																							if (this.language == 1)
																							{
																								this.scriptPNJDial.Text(this.textLine);
																								this.scriptPNJDial.Choice(this.choices);
																								this.textLine = new UnityScript.Lang.Array();
																								this.choices = new UnityScript.Lang.Array();
																							}
																							else
																							{
																								this.scriptPNJDial.Text(this.textLineEn);
																								this.scriptPNJDial.Choice(this.choicesEn);
																								this.textLineEn = new UnityScript.Lang.Array();
																								this.choicesEn = new UnityScript.Lang.Array();
																							}
																							// ValidateChoice is called here outside any key
																							// check. Its result is stored in choixFait, but the
																							// branch below only looks at the switch.
																							this.choixFait = this.scriptPNJDial.ValidateChoice();
																							this.ClearArrays();
																							if (!this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																							{
																								this.Jump(21);
																							}
																							else
																							{
																								if (this.Switches.HasSwitch("mauvaiseHerbeKilled"))
																								{
																									// Once "mauvaiseHerbeKilled" is set, the guard is
																									// told to stop following before the conversation
																									// moves to block 22.
																									this.scriptPNJ.Unfollow();
																									this.Jump(22);
																								}
																							}
																						}
																						else
																						{
																							// Block 21 is shown each time the guard is spoken to
																							// while the switch is still unset. Index 0 calls
																							// FollowPlayer and index 1 calls Unfollow. Both
																							// close with 20 stored, so the next conversation
																							// passes through the router again.
																							if (this.scriptPNJDial.blocDisplayed == 21)
																							{
																								this.ChangeName("Premier garde", "First guard");
																								this.textLine.Push("Je t'écoutes.");
																								this.textLine.Push("Qu'est-ce que je dois faire ?");
																								this.choices.Push("Suis-moi !");
																								this.choices.Push("Attends-moi ici");
																								this.textLineEn.Push("I'm listening.");
																								this.textLineEn.Push("What do I have to do ?");
																								this.choicesEn.Push("Follow me !");
																								this.choicesEn.Push("Wait for me here");
																								if (this.language == 1)
																								{
																									this.scriptPNJDial.Text(this.textLine);
																									this.scriptPNJDial.Choice(this.choices);
																									this.textLine = new UnityScript.Lang.Array();
																									this.choices = new UnityScript.Lang.Array();
																								}
																								else
																								{
																									this.scriptPNJDial.Text(this.textLineEn);
																									this.scriptPNJDial.Choice(this.choicesEn);
																									this.textLineEn = new UnityScript.Lang.Array();
																									this.choicesEn = new UnityScript.Lang.Array();
																								}
																								if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																								{
																									this.choixFait = this.scriptPNJDial.ValidateChoice();
																									this.ClearArrays();
																									if (this.choixFait == 0)
																									{
																										this.scriptPNJ.FollowPlayer();
																										this.End(20);
																									}
																									if (this.choixFait == 1)
																									{
																										this.scriptPNJ.Unfollow();
																										this.End(20);
																									}
																								}
																							}
																							else
																							{
																								// Block 22 follows the fight. Index 0 closes the
																								// window and stays at 22. Index 1 opens the aside in
																								// block 23.
																								if (this.scriptPNJDial.blocDisplayed == 22)
																								{
																									this.ChangeName("Premier garde", "First guard");
																									this.textLine.Push("Quelle horrible créature !");
																									this.textLine.Push("Quand je vois ce genre de choses je me dis que les paysans ont raison !");
																									this.choices.Push("Peut-être");
																									this.choices.Push("Les paysans ?");
																									this.textLineEn.Push("What a horrible creature !");
																									this.textLineEn.Push("When I see things like that, I think the peasants are right !");
																									this.choicesEn.Push("Maybe");
																									this.choicesEn.Push("Peasants ?");
																									if (this.language == 1)
																									{
																										this.scriptPNJDial.Text(this.textLine);
																										this.scriptPNJDial.Choice(this.choices);
																										this.textLine = new UnityScript.Lang.Array();
																										this.choices = new UnityScript.Lang.Array();
																									}
																									else
																									{
																										this.scriptPNJDial.Text(this.textLineEn);
																										this.scriptPNJDial.Choice(this.choicesEn);
																										this.textLineEn = new UnityScript.Lang.Array();
																										this.choicesEn = new UnityScript.Lang.Array();
																									}
																									if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																									{
																										this.choixFait = this.scriptPNJDial.ValidateChoice();
																										this.ClearArrays();
																										if (this.choixFait == 0)
																										{
																											this.End(22);
																										}
																										if (this.choixFait == 1)
																										{
																											this.Jump(23);
																										}
																									}
																								}
																								else
																								{
																									// Block 23 is a one-option aside. It closes the
																									// window with 22 stored, so the next visit returns
																									// to the post-fight greeting.
																									if (this.scriptPNJDial.blocDisplayed == 23)
																									{
																										this.ChangeName("Premier garde", "First guard");
																										this.textLine.Push("La plupart des Myrmides pensent que la magie est une abomination, une insulte au Myrne.");
																										this.textLine.Push("Ils essayent de brûler l'Académie assez régulièrement.");
																										this.choices.Push("Je vois...");
																										this.textLineEn.Push("Most Myrmides think magic is an abomination, an insult to the Myrne.");
																										this.textLineEn.Push("They try to burn the Academy pretty regularly.");
																										this.choicesEn.Push("I see...");
																										if (this.language == 1)
																										{
																											this.scriptPNJDial.Text(this.textLine);
																											this.scriptPNJDial.Choice(this.choices);
																											this.textLine = new UnityScript.Lang.Array();
																											this.choices = new UnityScript.Lang.Array();
																										}
																										else
																										{
																											this.scriptPNJDial.Text(this.textLineEn);
																											this.scriptPNJDial.Choice(this.choicesEn);
																											this.textLineEn = new UnityScript.Lang.Array();
																											this.choicesEn = new UnityScript.Lang.Array();
																										}
																										if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																										{
																											this.choixFait = this.scriptPNJDial.ValidateChoice();
																											this.ClearArrays();
																											if (this.choixFait == 0)
																											{
																												this.End(22);
																											}
																										}
																									}
																									else
																									{
																										// Block 24 is stored when the player declines in
																										// block 3. Its second option jumps back to block 3,
																										// so the player can still ask for the story later.
																										if (this.scriptPNJDial.blocDisplayed == 24)
																										{
																											this.ChangeName("Premier garde", "First guard");
																											this.textLine.Push("L'accès à la forêt est interdit !");
																											this.textLine.Push("Circulez !");
																											this.choices.Push("D'accord, à plus tard !");
																											this.choices.Push("À propos de l'incident...");
																											this.textLineEn.Push("Access to the forest is forbidden !");
																											this.textLineEn.Push("Move on !");
																											this.choicesEn.Push("Ok. See you later !");
																											this.choicesEn.Push("About the incident...");
																											if (this.language == 1)
																											{
																												this.scriptPNJDial.Text(this.textLine);
																												this.scriptPNJDial.Choice(this.choices);
																												this.textLine = new UnityScript.Lang.Array();
																												this.choices = new UnityScript.Lang.Array();
																											}
																											else
																											{
																												this.scriptPNJDial.Text(this.textLineEn);
																												this.scriptPNJDial.Choice(this.choicesEn);
																												this.textLineEn = new UnityScript.Lang.Array();
																												this.choicesEn = new UnityScript.Lang.Array();
																											}
																											if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																											{
																												this.choixFait = this.scriptPNJDial.ValidateChoice();
																												this.ClearArrays();
																												if (this.choixFait == 0)
																												{
																													this.End(24);
																												}
																												if (this.choixFait == 1)
																												{
																													this.Jump(3);
																												}
																											}
																										}
																										else
																										{
																											// Block 2000 shows an error screen in both
																											// languages. After ClearArrays rebuilds the arrays,
																											// it writes the two lines and the two options by
																											// index instead of with Push.
																											if (this.scriptPNJDial.blocDisplayed == 2000)
																											{
																												this.ClearArrays();
																												this.textLine[0] = "### Erreur dans le dialogue ###";
																												this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
																												this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																												this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																												this.textLineEn[0] = "### Error in the dialogue ###";
																												this.textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
																												this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
																												this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
																												if (this.language == 1)
																												{
																													this.scriptPNJDial.Text(this.textLine);
																													this.scriptPNJDial.Choice(this.choices);
																												}
																												else
																												{
																													this.scriptPNJDial.Text(this.textLineEn);
																													this.scriptPNJDial.Choice(this.choicesEn);
																												}
																												this.textLine = new UnityScript.Lang.Array();
																												// Either option ends the dialogue with block 0
																												// stored, so the next conversation restarts from the
																												// greeting. Index 1 also prints a hint to the
																												// console first.
																												if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																												{
																													this.choixFait = this.scriptPNJDial.ValidateChoice();
																													this.ClearArrays();
																													if (this.choixFait == 0)
																													{
																														this.End(0);
																													}
																													else
																													{
																														if (this.choixFait == 1)
																														{
																															MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																															this.End(0);
																														}
																													}
																												}
																												// This warning sits outside the key check, so it is
																												// logged on every frame block 2000 stays on screen.
																												// this.name is the GameObject's name.
																												Debug.LogWarning(RuntimeServices.op_Addition(this.name, ".js | Un choix n'est pas assigné"));
																											}
																											else
																											{
																												// Any block number not handled above, for example
																												// 25, falls through to the same error screen.
																												this.ClearArrays();
																												this.textLine[0] = "### Erreur dans le dialogue ###";
																												this.textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
																												this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																												this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
																												this.textLineEn[0] = "### Error in the dialogue ###";
																												this.textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
																												this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
																												this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
																												if (this.language == 1)
																												{
																													this.scriptPNJDial.Text(this.textLine);
																													this.scriptPNJDial.Choice(this.choices);
																												}
																												else
																												{
																													this.scriptPNJDial.Text(this.textLineEn);
																													this.scriptPNJDial.Choice(this.choicesEn);
																												}
																												this.textLine = new UnityScript.Lang.Array();
																												if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
																												{
																													this.choixFait = this.scriptPNJDial.ValidateChoice();
																													this.ClearArrays();
																													if (this.choixFait == 0)
																													{
																														this.End(0);
																													}
																													else
																													{
																														if (this.choixFait == 1)
																														{
																															MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
																															this.End(0);
																														}
																													}
																												}
																												// The message is built by concatenation through the
																												// Boo runtime. For a GameObject named "Guard" on
																												// block 25 it reads "Guard.js | Le bloc de texte 25
																												// n'existe pas". Like the block 2000 warning, it
																												// repeats every frame the screen is shown.
																												Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n'existe pas"));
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
					else
					{
						// Block 3: the first guard refuses to talk. Index 0 closes the window with
						// 24 stored, and index 1 presses on to block 4.
						this.ChangeName("Premier garde", "First guard");
						this.textLine.Push("...J'ai pas trop envie d'en parler...");
						this.textLine.Push("Ce truc me file la chair de poule.");
						this.choices.Push("D'accord, à plus alors !");
						this.choices.Push("Mais je veux savoir !");
						this.textLineEn.Push("I don't want to talk about it...");
						this.textLineEn.Push("This stuff gives me the creeps.");
						this.choicesEn.Push("Okay, see you then !");
						this.choicesEn.Push("But I want to know!");
						if (this.language == 1)
						{
							this.scriptPNJDial.Text(this.textLine);
							this.scriptPNJDial.Choice(this.choices);
							this.textLine = new UnityScript.Lang.Array();
							this.choices = new UnityScript.Lang.Array();
						}
						else
						{
							this.scriptPNJDial.Text(this.textLineEn);
							this.scriptPNJDial.Choice(this.choicesEn);
							this.textLineEn = new UnityScript.Lang.Array();
							this.choicesEn = new UnityScript.Lang.Array();
						}
						if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
						{
							this.choixFait = this.scriptPNJDial.ValidateChoice();
							this.ClearArrays();
							if (this.choixFait == 0)
							{
								this.End(24);
							}
							if (this.choixFait == 1)
							{
								this.Jump(4);
							}
						}
					}
				}
				else
				{
					// Block 2 has a single option, and confirming it moves to block 3.
					this.ChangeName("Premier garde", "First guard");
					this.textLine.Push("Par le Myrne, pauvre Jimmy !");
					this.textLine.Push("Ca va prendre des mois pour retrouver tous les morceaux...");
					this.choices.Push("Hein ?! Qu'est-ce qu'il s'est passé ?!");
					this.textLineEn.Push("By the Myrne, the poor Jimmy !");
					this.textLineEn.Push("It will take months to find all the pieces...");
					this.choicesEn.Push("Huh ? What happened ?");
					if (this.language == 1)
					{
						this.scriptPNJDial.Text(this.textLine);
						this.scriptPNJDial.Choice(this.choices);
						this.textLine = new UnityScript.Lang.Array();
						this.choices = new UnityScript.Lang.Array();
					}
					else
					{
						this.scriptPNJDial.Text(this.textLineEn);
						this.scriptPNJDial.Choice(this.choicesEn);
						this.textLineEn = new UnityScript.Lang.Array();
						this.choicesEn = new UnityScript.Lang.Array();
					}
					if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
					{
						this.choixFait = this.scriptPNJDial.ValidateChoice();
						this.ClearArrays();
						if (this.choixFait == 0)
						{
							this.Jump(3);
						}
					}
				}
			}
			else
			{
				// Block 1 gives the second guard's reason for the closed forest. Its single option
				// leads to block 2.
				this.ChangeName("Second garde", "Second guard");
				this.textLine.Push("On ne veux pas d'autre incident.");
				this.textLine.Push("L'Académie n'a vraiment pas besoin de ça.");
				this.choices.Push("...");
				this.textLineEn.Push("We don't want another incident.");
				this.textLineEn.Push("The Academy really doesn't need that.");
				this.choicesEn.Push("...");
				if (this.language == 1)
				{
					this.scriptPNJDial.Text(this.textLine);
					this.scriptPNJDial.Choice(this.choices);
					this.textLine = new UnityScript.Lang.Array();
					this.choices = new UnityScript.Lang.Array();
				}
				else
				{
					this.scriptPNJDial.Text(this.textLineEn);
					this.scriptPNJDial.Choice(this.choicesEn);
					this.textLineEn = new UnityScript.Lang.Array();
					this.choicesEn = new UnityScript.Lang.Array();
				}
				if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
				{
					this.choixFait = this.scriptPNJDial.ValidateChoice();
					this.ClearArrays();
					if (this.choixFait == 0)
					{
						this.Jump(2);
					}
				}
			}
		}
		else
		{
			// Block 0 is the greeting for a fresh conversation and the block stored after either
			// error screen. Its only option moves to block 1.
			this.ChangeName("Premier garde", "First guard");
			this.textLine.Push("Halte-là !");
			this.textLine.Push("La forêt est interdite jusqu'à nouvel ordre.");
			this.choices.Push("Huh ?! Pourquoi ça?");
			this.textLineEn.Push("Halt !");
			this.textLineEn.Push("Access to the forest is not allowed until further notice.");
			this.choicesEn.Push("Huh ?! Why ?");
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new UnityScript.Lang.Array();
				this.choices = new UnityScript.Lang.Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new UnityScript.Lang.Array();
				this.choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(1);
				}
			}
		}
	}

	/// <summary>
	/// Resets the four arrays between blocks. choices and choicesEn become fixed string arrays of
	/// numberOfChoicesMax entries, converted by UnityScript Array's implicit conversion, and the
	/// text arrays start empty. The first loop puts an empty string in every slot of choices, so
	/// with the default size of 4, choices ends as four empty strings.
	/// </summary>
	public virtual void ClearArrays()
	{	
		this.choices = new string[this.numberOfChoicesMax];
		this.choicesEn = new string[this.numberOfChoicesMax];
		this.textLine = new UnityScript.Lang.Array();
		this.textLineEn = new UnityScript.Lang.Array();
		int i = 0;
		while (i < this.choices.length)
		{
			this.choices[i] = string.Empty;
			i++;
		}
		int j = 0;
		while (j < this.textLine.length)
		{
			this.textLine[j] = string.Empty;
			j++;
		}
	}

	/// <summary>
	/// Only changes the current block number. The dialogue stays open, so Update draws the new
	/// block on the next frame, and nothing is saved.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		this.scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation and records where the next one starts. The Display(false) coroutine
	/// is started first, then blocDisplayed is set, the arrays are cleared and Save is called, so
	/// Save sees the new block number. For example, End(5) from block 4 makes the next interaction
	/// open at block 5.
	/// </summary>
	public virtual void End(int nextHop)
	{
		this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
		this.scriptPNJDial.blocDisplayed = nextHop;
		this.ClearArrays();
		this.scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets hatePlayer on PNJ and starts PNJ's AddToEnemies coroutine with the object tagged
	/// "Player", looked up by tag at call time.
	/// </summary>
	public virtual void AttackPlayer()
	{
		this.scriptPNJ.hatePlayer = true;
		this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags on PNJ, then sets the one that matches faction. The string
	/// comparison is exact, so an unknown name leaves the NPC with every flag false. "evilNPC" and
	/// "monster" also disable the PNJDialogue component.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		this.scriptPNJ.npcFaction = false;
		this.scriptPNJ.madNPCFaction = false;
		this.scriptPNJ.evilNPCFaction = false;
		this.scriptPNJ.monsterFaction = false;
		this.scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			this.scriptPNJ.npcFaction = true;
		}
		else
		{
			if (faction == "madNPC")
			{
				this.scriptPNJ.madNPCFaction = true;
			}
			else
			{
				if (faction == "evilNPC")
				{
					this.scriptPNJ.evilNPCFaction = true;
					this.scriptPNJDial.enabled = false;
				}
				else
				{
					if (faction == "monster")
					{
						this.scriptPNJ.monsterFaction = true;
						this.scriptPNJDial.enabled = false;
					}
					else
					{
						if (faction == "passiveMonster")
						{
							this.scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets both language versions of the speaker name on PNJ on every call. It only asks the
	/// dialogue to reposition and refresh its name label when the dialogue's nameOf matches neither
	/// version. Because Dialogue calls this every frame, the check limits that work to frames where
	/// the names differ, such as the switch between blocks 6 and 7.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		this.scriptPNJ.nameOf = newName;
		this.scriptPNJ.nameOfEn = newNameEn;
		if (this.scriptPNJDial.nameOf != newName && this.scriptPNJDial.nameOf != newNameEn)
		{
			this.scriptPNJDial.ChangeNamePosition();
			this.scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Reads the language preference again when the NPC's collider is clicked, so a setting changed
	/// after entering the trigger applies to the conversation.
	/// </summary>
	public virtual void OnMouseDown()
	{
		this.language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// Caches the player's components when a collider whose root object is tagged "Player" enters
	/// this trigger. Checking transform.root lets child colliders of the player count too. This is
	/// the path that fills Switches and Inventaire when displayRightAway is false.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = (Switches)col.transform.root.GetComponent("Switches");
			this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			this.language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Disables this component when the class index matches a set flag: 0 with disableIfMage, 1
	/// with disableIfArcher, 2 with disableIfKnight. A disabled MonoBehaviour gets no Update calls,
	/// so Dialogue stops running. For example, VerifyClass(1) with disableIfArcher set disables it
	/// and still stores 1 in playerClass, while an index of 3 or more disables nothing.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && this.disableIfMage)
		{
			this.enabled = false;
		}
		else
		{
			if (classeJoueur == 1 && this.disableIfArcher)
			{
				this.enabled = false;
			}
			else
			{
				if (classeJoueur == 2 && this.disableIfKnight)
				{
					this.enabled = false;
				}
			}
		}
		this.playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
