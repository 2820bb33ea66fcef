/*
 * Runs one NPC's branching conversation. Each frame the PNJDialogue panel on the same object is
 * shown, it finds the current bloc number, gives that bloc's text lines and answer choices to the
 * panel, and on Enter reads the selected index and moves to another bloc. The position is kept
 * only in PNJDialogue.blocDisplayed. Jump changes it while the panel stays open; End closes the
 * panel and stores the bloc the next conversation opens on. A Switches component, taken from the
 * player when the player enters the trigger, supplies the quest flags the progress blocs test and
 * receives quest additions and completions. The Language preference, read at the same moment,
 * picks the French or English copy of the same bloc graph.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// Serializable lets Unity serialize the public size fields. AddComponentMenu lists the behaviour
/// under the given path in the editor's Add Component menu.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/Maire Tyluri")]
public class MaireTyluri : MonoBehaviour
{
	/// <summary>
	/// Flag store taken from the root of the player collider in OnTriggerEnter. Like any reference
	/// field it is null until that first happens. Every bloc that tests quest flags, adds the quest
	/// or ends it goes through this reference.
	/// </summary>
	private Switches Switches;
	
	/// <summary>
	/// Panel component fetched in Start. Its blocDisplayed field is the only record of where the
	/// conversation stands: the dispatch in both dialogue methods reads it, and Jump and End write
	/// it.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	
	/// <summary>
	/// Length used whenever textLine is allocated. Every bloc writes only slots 0 and 1, so with
	/// the default 3 the last slot stays null until the first ClearArrays and holds an empty string
	/// after it.
	/// </summary>
	public int numberOfTextLines = 3;
	
	/// <summary>
	/// Buffer the current bloc writes its lines into before passing it to scriptPNJDial.Text.
	/// ClearArrays swaps it for a new array after each confirmed answer, so the next bloc starts
	/// from empty slots.
	/// </summary>
	private string[] textLine;
	
	private string[] textLineEn;
	
	/// <summary>
	/// Index returned by ValidateChoice on the latest Enter press. Each bloc sets it before reading
	/// it, so a value left from an earlier bloc is never used to route.
	/// </summary>
	private int choixFait;
	
	/// <summary>
	/// Length used whenever choices is allocated. Blocs 5009 and 10 write slots 0, 1 and 2, so a
	/// value below 3 makes those assignments throw IndexOutOfRangeException when those blocs are
	/// shown.
	/// </summary>
	public int numberOfChoicesMax = 3;
	
	/// <summary>
	/// Answer texts for the current bloc. Each bloc's branches treat a value i returned by
	/// ValidateChoice as the line written to choices[i]. For example, choosing the second line in
	/// bloc 0 returns 1 and leads to bloc 2.
	/// </summary>
	private string[] choices;
	
	private string[] choicesEn;
	
	/// <summary>
	/// Language switch read from PlayerPrefs in OnTriggerEnter. Only the value 1 selects the French
	/// Dialogue. Any other value selects DialogueEn, including the stored default 0 and the field's
	/// own initial 0 before the player has entered the trigger.
	/// </summary>
	private int language;
	
	/// <summary>
	/// C# runs field initialisers before the constructor body, so these allocations use the initial
	/// sizes of 3. ClearArrays reads the two size fields again each time, so a size set after
	/// construction applies from the first clear onward.
	/// </summary>
	public MaireTyluri()
	{
		textLine = new string[numberOfTextLines];
		textLineEn = new string[numberOfTextLines];
		
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	/// <summary>
	/// Looks up PNJDialogue on the same GameObject by its type name as a string, then casts the
	/// result. Update reads scriptPNJDial every frame, so that component has to be on this object
	/// before the first Update.
	/// </summary>
	public virtual void  Start()
	{
		scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
	}
	
	/// <summary>
	/// Per-frame driver. While the panel is shown, the chosen dialogue method redraws the current
	/// bloc every frame. This is also how a new bloc appears: a Jump made during one frame is drawn
	/// on the next frame's call.
	/// </summary>
	public virtual void  Update()
	{
		// Nothing is drawn while the panel is hidden.
		if (scriptPNJDial.displayed) 
		{
			// language changes only in OnTriggerEnter. A preference changed during a conversation
			// has no effect until the player enters the trigger again. Both methods use the same
			// bloc numbers, so the conversation continues at the same bloc in the other language.
			if (language == 1)
			{
				Dialogue();
			}
			else
			{
				DialogueEn();
			}
		}
	}
	
	/// <summary>
	/// French bloc graph, written as one nested if/else chain on blocDisplayed; only the first
	/// matching bloc runs each frame. Every bloc follows the same order: fill textLine and call
	/// Text, fill choices and call Choice, then on Enter read ValidateChoice, clear the buffers and
	/// pick the next bloc. Jump keeps the panel open; End closes it and stores the resume bloc. A
	/// value that matches no bloc reaches the error text at the end.
	/// </summary>
	public virtual void  Dialogue()
	{
		// Bloc 0: answer 0 goes to bloc 1 and answer 1 to bloc 2. Following the jumps below, every
		// route from here reaches either the quest offer at 5003 or the bloc 18, 19, 20 sequence,
		// and both of those register the bear quest.
		if (scriptPNJDial.blocDisplayed == 0){
			textLine[0] = "Hmm... Vous avez l'air d'un magicien vous...";
			textLine[1] = "Dites-moi que vous n'êtes pas un de ces porteurs de malheur.";
			// Text is called before the Enter check. Even on the frame that confirms an answer,
			// this bloc's lines are passed to the panel before ClearArrays replaces the buffer.
			scriptPNJDial.Text(textLine);
			
			choices[0] = "Je n'amène pas de mauvaises nouvelles";
			choices[1] = "Je ne suis pas un mage, j'aime porter des robes, c'est tout";
			
			scriptPNJDial.Choice(choices);
			
			// GetKeyDown is true only on the frame the key goes down, so holding Enter advances
			// one bloc, not one per frame. Unity's "return" is the main Return key and "[enter]"
			// is the keypad Enter; either one confirms.
			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
			{
				// ValidateChoice gives the selected answer's index. The branches below compare it
				// to the choices slots filled above, so the order of the choices lines decides
				// which bloc each answer leads to.
				choixFait = scriptPNJDial.ValidateChoice();
				// The buffers are replaced before routing. Because of this, a two-answer bloc
				// shown next never shows a third answer left behind by a three-answer bloc such as
				// 5009 or 10.
				ClearArrays();
				
				if (choixFait == 0)
				{
					Jump(1);
				}
				else
				{
					// A returned value other than 0 or 1 reaches the empty else. blocDisplayed
					// stays the same, and the bloc is redrawn on the next frame from freshly
					// written buffers; the player can press Enter again.
					if (choixFait == 1)
					{
						Jump(2);
					}
					else
					{
					}
				}
			}
		}
		else
		{
			// Bloc 1: answer 0 goes to bloc 3 and answer 1 to bloc 4. Both of those have one
			// answer that leads to bloc 18, so this choice changes only the text shown in between.
			if (scriptPNJDial.blocDisplayed == 1){
				textLine[0] = "Mais bien-sûr. On vous connait, vous les mages de l'Académie.";
				textLine[1] = "Vous arrivez dans un village et automatiquement il se passe plein de trucs impliquants la fin du monde";
				scriptPNJDial.Text(textLine);
				
				choices[0] = "Vous voyez bien qu'il ne se passe rien ici";
				choices[1] = "Votre village ne m'interesse pas, je ne fais qu'y passer";
				
				scriptPNJDial.Choice(choices);
				
				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					
					if (choixFait == 0)
					{
						Jump(3);
					}
					else
					{
						if (choixFait == 1)
						{
							Jump(4);
						}
						else
						{
						}
					}
				}
			}
			else
			{
				// Bloc 2: answer 0 leads to bloc 5, where the route splits again. Answer 1 starts
				// the single-answer run 6, 7, 8, which ends at the quest offer in bloc 5003.
				if (scriptPNJDial.blocDisplayed == 2){
					textLine[0] = "Oh... Me voila rassuré... Enfin, je crois...";
					textLine[1] = "Vous comptez vous installer ici?";
					scriptPNJDial.Text(textLine);
					
					choices[0] = "Non, je me rend à Syl";
					choices[1] = "Qu'est-ce que vous avez contre les mages?";
					
					scriptPNJDial.Choice(choices);
					
					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
					{
						choixFait = scriptPNJDial.ValidateChoice();
						ClearArrays();
						
						if (choixFait == 0)
						{
							Jump(5);
						}
						else
						{
							if (choixFait == 1)
							{
								Jump(6);
							}
							else
							{
							}
						}
					}
				}
				else
				{
					// Bloc 3 has one answer, so only index 0 is handled and any other index keeps
					// the bloc on screen. Bloc 3 leads to bloc 18, as blocs 4 and 502 do.
					if (scriptPNJDial.blocDisplayed == 3){
						textLine[0] = "Ah oui, il ne se passe rien?!";
						textLine[1] = "Alors expliquez-moi pourquoi la moitié du village s'est faite dévorer par un ours !!";
						scriptPNJDial.Text(textLine);
						
						choices[0] = "Mais j'y peux rien ! Je viens seulement d'arriver";
						
						scriptPNJDial.Choice(choices);
						
						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
						{
							choixFait = scriptPNJDial.ValidateChoice();
							ClearArrays();
							
							if (choixFait == 0)
							{
								Jump(18);
							}
						}
					}
					else
					{
						// Bloc 4 has the same single answer and the same jump to bloc 18 as bloc
						// 3. Only the mayor's lines differ, matching the player's earlier answer
						// in bloc 1.
						if (scriptPNJDial.blocDisplayed == 4){
							textLine[0] = "C'est ça le problème avec vous...";
							textLine[1] = "Vous ne faites que passer et pourtant la moitié du village s'est faite dévoré par un ours.";
							scriptPNJDial.Text(textLine);
							
							choices[0] = "Mais j'y peux rien ! Je viens seulement d'arriver !";
							
							scriptPNJDial.Choice(choices);
							
							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
							{
								choixFait = scriptPNJDial.ValidateChoice();
								ClearArrays();
								
								if (choixFait == 0)
								{
									Jump(18);
								}
							}
						}
						else
						{
							// Bloc 5: answer 0 goes to 5001 and then through 5002 to the quest
							// offer at 5003. Answer 1 goes to 501 and 502, which join the other
							// routes at bloc 18.
							if (scriptPNJDial.blocDisplayed == 5){
								textLine[0] = "Syl... Faites gaffe si vous allez là-bas. Un mage est passé y'a pas longtemps... Et il allait justement dans cette direction !";
								textLine[1] = "C'est pas un ami à vous j'espère ?";
								scriptPNJDial.Text(textLine);
								
								choices[0] = "Non, pas vraiment...";
								choices[1] = "AHHHH !! Je mens trop maaaal ! Oui je suis un mage j'avoue !";
								
								scriptPNJDial.Choice(choices);
								
								if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
								{
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									
									if (choixFait == 0)
									{
										Jump(5001);
									}
									else
									{
										if (choixFait == 1)
										{
											Jump(501);
										}
										else
										{
										}
									}
								}
							}
							else
							{
								// Bloc 5001: both answers jump to 5002, so the choice changes only
								// the player's line, not the route. An index that is neither 0 nor
								// 1 leaves 5001 in place.
								if (scriptPNJDial.blocDisplayed == 5001){
									textLine[0] = "J'espère bien.";
									textLine[1] = "Et vous allez faire quoi à Syl alors?";
									scriptPNJDial.Text(textLine);
									
									choices[0] = "Ca ne vous regarde pas !";
									choices[1] = "J'ai des choses à y faire";
									
									scriptPNJDial.Choice(choices);
									
									if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
									{
										choixFait = scriptPNJDial.ValidateChoice();
										ClearArrays();
										
										if (choixFait == 0)
										{
											Jump(5002);
										}
										else
										{
											if (choixFait == 1)
											{
												Jump(5002);
											}
											else
											{
											}
										}
									}
								}
								else
								{
									// Bloc 5002 has one answer and leads to the quest offer at
									// 5003.
									if (scriptPNJDial.blocDisplayed == 5002){
										textLine[0] = "Ok ok... Vous êtes bien mystérieux vous. Vous ne seriez pas un aventurier par hasard?";
										textLine[1] = "Ecoutez, on aurait justement besoin d'un coup de pouce ici...";
										scriptPNJDial.Text(textLine);
										
										choices[0] = "A quel sujet?";
										
										scriptPNJDial.Choice(choices);
										
										if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
										{
											choixFait = scriptPNJDial.ValidateChoice();
											ClearArrays();
											
											if (choixFait == 0)
											{
												Jump(5003);
											}
										}
									}
									else
									{
										// Bloc 5003 is the quest offer, reached from bloc 5002 and
										// from bloc 8. Accepting registers the quest and closes at
										// once. Refusing goes through 5005, 5006 and 5007; 5007
										// registers the same quest and stores the same resume
										// bloc.
										if (scriptPNJDial.blocDisplayed == 5003){
											textLine[0] = "Depuis quelques temps, un ours massacre les promeneurs innocents.";
											textLine[1] = "Il vient sans doute de la Grotte de Tyluri, à l'Est d'ici. Tuez-le !";
											scriptPNJDial.Text(textLine);
											
											choices[0] = "Ok, pas de problème";
											choices[1] = "Non merci, pas de café...";
											
											scriptPNJDial.Choice(choices);
											
											if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												
												if (choixFait == 0)
												{
													// AddQuest is called before End. End then stores
													// 5008, so the next conversation opens on the
													// progress check at 5008 and not on this offer
													// again.
													Switches.AddQuest("oursToujours");
													End(5008);
												}
												else
												{
													if (choixFait == 1)
													{
														Jump(5005);
													}
													else
													{
													}
												}
											}
										}
										else
										{
											// Bloc 5005 has one answer and leads to 5006.
											if (scriptPNJDial.blocDisplayed == 5005){
												textLine[0] = "Hein? Quoi? Vous refusez?";
												textLine[1] = "Je crois que vous n'avez pas bien compris...";
												scriptPNJDial.Text(textLine);
												
												choices[0] = "...";
												
												scriptPNJDial.Choice(choices);
												
												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
												{
													choixFait = scriptPNJDial.ValidateChoice();
													ClearArrays();
													
													if (choixFait == 0)
													{
														Jump(5006);
													}
												}
											}
											else
											{
												// Bloc 5006: answer 0 goes to 5007, and the else
												// branch also goes to 5007 without testing the
												// index. So unlike most blocs, any returned value,
												// even one outside the two listed answers, moves on.
												if (scriptPNJDial.blocDisplayed == 5006){
													textLine[0] = "Soit vous tuez cet ours, soit vous ne quittez pas ce village.";
													textLine[1] = "Les portes resteront fermées tant que cette bête rôdera aux alentours !";
													scriptPNJDial.Text(textLine);
													
													choices[0] = "Je disais donc, bien entendu que je vais vous aider";
													choices[1] = "Je le ferai... Mais je ne sourirai pas !!";
													
													scriptPNJDial.Choice(choices);
													
													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
													{
														choixFait = scriptPNJDial.ValidateChoice();
														ClearArrays();
														
														if (choixFait == 0)
														{
															Jump(5007);
														}
														else
														{
															Jump(5007);
														}
													}
												}
												else
												{
													// Bloc 5007 ends the refusal detour. It registers
													// the quest and stores 5008 as the resume bloc,
													// which leaves the same state as accepting directly
													// in 5003.
													if (scriptPNJDial.blocDisplayed == 5007){
														textLine[0] = "Voila qui est plus raisonnable.";
														textLine[1] = "Merci pour votre généreuse aide ! Bonne chance !";
														scriptPNJDial.Text(textLine);
														
														choices[0] = "A plus tard !";
														choices[1] = "[Partir en grommelant]";
														
														scriptPNJDial.Choice(choices);
														
														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
														{
															// AddQuest runs on every Enter press in this bloc,
															// before the answer index is read. It runs even when
															// the index matches neither branch below and the
															// bloc stays on screen.
															Switches.AddQuest("oursToujours");
															
															choixFait = scriptPNJDial.ValidateChoice();
															ClearArrays();
															
															if (choixFait == 0)
															{
																End(5008);
															}
															else
															{
																if (choixFait == 1)
																{
																	End(5008);
																}
																else
																{
																}
															}
														}
													}
													else
													{
														// Bloc 5008 is the resume point for the 5003 route.
														// On every frame it is shown, it tests the flags on
														// Switches in a fixed order: first creatureKilled
														// not set, then sanglionKilled, then bearKilled. The
														// first test that passes decides the text and the
														// next bloc.
														if (scriptPNJDial.blocDisplayed == 5008){
															// While creatureKilled is not set, the only answer
															// closes the panel and keeps 5008 as the resume
															// bloc. Each later visit repeats this check until
															// the flag is set.
															if (! Switches.HasSwitch("creatureKilled"))
															{
																textLine[0] = "Toujours en vie ! Surprenant !";
																textLine[1] = "Peut-on en dire de même de l'ours?";
																scriptPNJDial.Text(textLine);
																
																choices[0] = "Oui mais j'y travaille";
																
																scriptPNJDial.Choice(choices);
																
																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																{
																	choixFait = scriptPNJDial.ValidateChoice();
																	ClearArrays();
																	
																	if (choixFait == 0)
																	{
																		End(5008);
																	}
																}
															}
															else
															{
																// sanglionKilled is tested before bearKilled. If
																// both are set, this branch wins and the
																// conversation goes to bloc 13, not to the reward at
																// 5009.
																if (Switches.HasSwitch("sanglionKilled"))
																{
																	textLine[0] = "Toujours en vie ! Surprenant !";
																	textLine[1] = "Peut-on en dire de même de l'ours?";
																	scriptPNJDial.Text(textLine);
																	
																	choices[0] = "Monsieur le maire... Il n'y a pas d'ours...";
																	
																	scriptPNJDial.Choice(choices);
																	
																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																	{
																		choixFait = scriptPNJDial.ValidateChoice();
																		ClearArrays();
																		
																		if (choixFait == 0)
																		{
																			Jump(13);
																		}
																	}
																}
																else
																{
																	// With bearKilled set, the single answer leads to
																	// the reward bloc 5009 for this route.
																	if (Switches.HasSwitch("bearKilled"))
																	{
																		textLine[0] = "Toujours en vie ! Surprenant !";
																		textLine[1] = "Peut-on en dire de même de l'ours?";
																		scriptPNJDial.Text(textLine);
																		
																		choices[0] = "L'ours est mort !";
																		
																		scriptPNJDial.Choice(choices);
																		
																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																		{
																			choixFait = scriptPNJDial.ValidateChoice();
																			ClearArrays();
																			
																			if (choixFait == 0)
																			{
																				Jump(5009);
																			}
																		}
																	}
																}
															}
														}
														else
														{
															// Bloc 5009 has three answers. Answers 0 and 1 close
															// with resume bloc 5010. Answer 2 closes with resume
															// bloc 16, so the player sees the key hand-over of
															// bloc 16 at the start of the next conversation, not
															// at once.
															if (scriptPNJDial.blocDisplayed == 5009){
																textLine[0] = "Fantastique !";
																textLine[1] = "Vous nous avez rendu un énorme service, je ne l'oublierai pas.";
																scriptPNJDial.Text(textLine);
																
																choices[0] = "De rien";
																choices[1] = "Laissez-moi partir maintenant !";
																choices[2] = "Je peux vous le dire maintenant, je suis mage !";
																scriptPNJDial.Choice(choices);
																
																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																{
																	choixFait = scriptPNJDial.ValidateChoice();
																	ClearArrays();
																	
																	if (choixFait == 0)
																	{
																		End(5010);
																	}
																	else
																	{
																		if (choixFait == 1)
																		{
																			End(5010);
																		}
																		else
																		{
																			if (choixFait == 2)
																			{
																				End(16);
																			}
																		}
																	}
																}
															}
															else
															{
																// Bloc 5010 hands over the key. It ends the quest on
																// Enter and closes with resume bloc 5011 on both
																// branches, so every returned index gives the same
																// result.
																if (scriptPNJDial.blocDisplayed == 5010){
																	textLine[0] = "Voila la clé du portail Sud.";
																	textLine[1] = "Partez et revenez quand bon vous semble.";
																	scriptPNJDial.Text(textLine);
																	
																	choices[0] = "Merci";
																	choices[1] = "C'est ça, adieu !";
																	scriptPNJDial.Choice(choices);
																	
																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																	{
																		// EndOfQuest runs as a coroutine owned by this
																		// behaviour. It starts on every Enter press in this
																		// bloc, before the answer is read. Any later steps
																		// it yields for stop if this GameObject is
																		// deactivated.
																		StartCoroutine(Switches.EndOfQuest("oursToujours"));
																		choixFait = scriptPNJDial.ValidateChoice();
																		ClearArrays();
																		
																		if (choixFait == 0)
																		{
																			End(5011);
																		}
																		else
																		{
																			End(5011);
																		}
																	}
																}
																else
																{
																	// Bloc 5011 is the final state of the 5003 route.
																	// End(5011) runs on any Enter press with no index
																	// test, so every later conversation shows this bloc
																	// once and closes.
																	if (scriptPNJDial.blocDisplayed == 5011){
																		textLine[0] = "Ah ! Qu'il fait bon de pouvoir se promener librement...";
																		textLine[1] = "Et sans se faire manger par un ours !";
																		scriptPNJDial.Text(textLine);
																		
																		choices[0] = "...";
																		scriptPNJDial.Choice(choices);
																		
																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																		{
																			choixFait = scriptPNJDial.ValidateChoice();
																			ClearArrays();
																			
																			End(5011);
																		}
																	}
																	else
																	{
																		// Bloc 501 comes from answer 1 of bloc 5 and has one
																		// answer, which leads to 502.
																		if (scriptPNJDial.blocDisplayed == 501){
																			textLine[0] = "Ha, ah ! Je le savais !";
																			textLine[1] = "Mage et menteur en plus, c'est du joli !";
																			scriptPNJDial.Text(textLine);
																			
																			choices[0] = "...";
																			scriptPNJDial.Choice(choices);
																			
																			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																			{
																				choixFait = scriptPNJDial.ValidateChoice();
																				ClearArrays();
																				
																				if (choixFait == 0)
																				{
																					Jump(502);
																				}
																			}
																		}
																		else
																		{
																			// Bloc 502 joins blocs 3 and 4 at bloc 18, so this
																			// route ends up on the 18, 19, 20 quest sequence.
																			if (scriptPNJDial.blocDisplayed == 502){
																				textLine[0] = "Donc, un mage se pointe, et justement un ours terrorise la région...";
																				textLine[1] = "On ne me fera pas croire que c'est un hasard ! Ca non !";
																				scriptPNJDial.Text(textLine);
																				
																				choices[0] = "Mais j'y peux rien ! Je viens seulement d'arriver";
																				scriptPNJDial.Choice(choices);
																				
																				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																				{
																					choixFait = scriptPNJDial.ValidateChoice();
																					ClearArrays();
																					
																					if (choixFait == 0)
																					{
																						Jump(18);
																					}
																				}
																			}
																			else
																			{
																				// Bloc 6 starts a run of single-answer blocs, 6 then
																				// 7 then 8, each moving on with Jump so the panel
																				// stays open the whole way.
																				if (scriptPNJDial.blocDisplayed == 6){
																					textLine[0] = "Dès qu'un mage débarque ici vous pouvez être sûr que des évènements bizarres vont se produire.";
																					textLine[1] = "La dernière fois, une incendie a ravagé la moitié du village et la forêt.";
																					scriptPNJDial.Text(textLine);
																					
																					choices[0] = "...";
																					
																					scriptPNJDial.Choice(choices);
																					
																					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																					{
																						choixFait = scriptPNJDial.ValidateChoice();
																						ClearArrays();
																						
																						if (choixFait == 0)
																						{
																							Jump(7);
																						}
																					}
																				}
																				else
																				{
																					// Bloc 7 is the middle of the run and leads to 8 on
																					// answer 0.
																					if (scriptPNJDial.blocDisplayed == 7){
																						textLine[0] = "Puis il y a eu cette fois où la Secte des Adorateurs de Dorm a réussi a convaincre les villageois que rien n'existait.";
																						textLine[1] = "[Il continue à énoncer des faits divers durant un moment]";
																						scriptPNJDial.Text(textLine);
																						
																						choices[0] = "...";
																						scriptPNJDial.Choice(choices);
																						
																						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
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
																						// Bloc 8 jumps to 5003, not to bloc 9. This route
																						// therefore reaches the same offer and the same
																						// resume bloc 5008 as the route through bloc 5.
																						if (scriptPNJDial.blocDisplayed == 8){
																							textLine[0] = "Et maintenant c'est ces attaques d'ours !";
																							textLine[1] = "Ca ne m'étonnerait pas qu'on voit débarquer un mage prochainement...";
																							scriptPNJDial.Text(textLine);
																							
																							choices[0] = "Des attaques d'ours?";
																							scriptPNJDial.Choice(choices);
																							
																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																							{
																								choixFait = scriptPNJDial.ValidateChoice();
																								ClearArrays();
																								
																								if (choixFait == 0)
																								{
																									Jump(5003);
																								}
																							}
																						}
																						else
																						{
																							// Bloc 9: answer 0 leads to bloc 11, where the quest
																							// is marked. Answer 1 closes with resume bloc 10, so
																							// the next conversation opens on that hub.
																							if (scriptPNJDial.blocDisplayed == 9){
																								textLine[0] = "Un ours attaque les promeneurs imprudents à l'Est d'ici.";
																								textLine[1] = "On pense qu'il vient de la grotte de Tyluri qui est dans ce coin.";
																								scriptPNJDial.Text(textLine);
																								
																								choices[0] = "Je vous aiderez à tuer cet ours";
																								choices[1] = "Ok ok... Au revoir alors";
																								
																								scriptPNJDial.Choice(choices);
																								
																								if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																								{
																									choixFait = scriptPNJDial.ValidateChoice();
																									ClearArrays();
																									
																									if (choixFait == 0)
																									{
																										Jump(11);
																									}
																									else
																									{
																										if (choixFait == 1)
																										{
																											End(10);
																										}
																										else
																										{
																										}
																									}
																								}
																							}
																							else
																							{
																								// Bloc 10 has three answers. Answer 0 goes to bloc 9
																								// for the explanation, answer 1 goes to bloc 11 to
																								// accept, and answer 2 closes and keeps 10, so the
																								// next visit starts here again.
																								if (scriptPNJDial.blocDisplayed == 10){
																									textLine[0] = "Ces attaques d'ours me préoccupent.";
																									textLine[1] = "Ca casse vraiment l'ambiance du village.";
																									scriptPNJDial.Text(textLine);
																									
																									choices[0] = "Rappellez-moi de quoi il s'agit";
																									choices[1] = "Je vous aiderez à tuer cet ours";
																									choices[2] = "J'imagine. Au revoir";
																									
																									scriptPNJDial.Choice(choices);
																									
																									if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																									{
																										choixFait = scriptPNJDial.ValidateChoice();
																										ClearArrays();
																										
																										if (choixFait == 0)
																										{
																											Jump(9);
																										}
																										else
																										{
																											if (choixFait == 1)
																											{
																												Jump(11);
																											}
																											else
																											{
																												if (choixFait == 2)
																												{
																													End(10);
																												}
																											}
																										}
																									}
																								}
																								else
																								{
																									// Bloc 11 marks the quest by setting a member named
																									// oursToujours on Switches, not through AddQuest as
																									// blocs 5003, 5007 and 20 do. Answer 0 then closes
																									// with resume bloc 12. Answer 1 jumps to 12 while
																									// the panel is still open.
																									if (scriptPNJDial.blocDisplayed == 11){
																										textLine[0] = "Le Myrne soit loué ! Je n'osais pas vous le demander directement";
																										textLine[1] = "Bonne chance alors, si vous mourrez on vous enterrera dans la forêt...";
																										scriptPNJDial.Text(textLine);
																										
																										choices[0] = "Merci, c'est encourageant";
																										choices[1] = "D'accord, au revoir... j'espère";
																										
																										scriptPNJDial.Choice(choices);
																										
																										if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																										{
																											// The Boo runtime's SetProperty finds the member by
																											// its name while the game runs, not when the code is
																											// compiled. It runs on every Enter press here,
																											// before the index is read.
																											RuntimeServices.SetProperty(Switches, "oursToujours", true);
																											
																											choixFait = scriptPNJDial.ValidateChoice();
																											ClearArrays();
																											
																											if (choixFait == 0)
																											{
																												End(12);
																											}
																											else
																											{
																												if (choixFait == 1)
																												{
																													// Jump keeps the panel open, so on the next frame
																													// bloc 12 already shows the current flag check.
																													// Answer 0 would only show it on the next
																													// conversation.
																													Jump(12);
																												}
																											}
																										}
																									}
																									else
																									{
																										// Bloc 12 is the resume point for blocs 11 and 20.
																										// It runs the same three flag tests in the same
																										// order as 5008, but a killed bear leads to 1201 and
																										// the bloc 1601 key hand-over, not to 5009.
																										if (scriptPNJDial.blocDisplayed == 12){
																											// With creatureKilled not set, the single answer
																											// closes and keeps 12 as the resume bloc, so the
																											// check repeats on each later visit.
																											if (! Switches.HasSwitch("creatureKilled"))
																											{
																												textLine[0] = "Vous êtes toujours en vie, bien !";
																												textLine[1] = "Et l'ours?";
																												scriptPNJDial.Text(textLine);
																												
																												choices[0] = "J'y travaille";
																												scriptPNJDial.Choice(choices);
																												
																												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																												{
																													choixFait = scriptPNJDial.ValidateChoice();
																													ClearArrays();
																													
																													if (choixFait == 0)
																													{
																														End(12);
																													}
																												}
																											}
																											else
																											{
																												// A set sanglionKilled flag sends this route to bloc
																												// 13 as well. Both routes then share the 13, 14, 15,
																												// 16 sequence that ends the quest.
																												if (Switches.HasSwitch("sanglionKilled"))
																												{
																													textLine[0] = "Vous êtes toujours en vie, bien !";
																													textLine[1] = "Et l'ours?";
																													scriptPNJDial.Text(textLine);
																													
																													choices[0] = "Monsieur le maire... Il n'y a pas d'ours...";
																													
																													scriptPNJDial.Choice(choices);
																													
																													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																													{
																														choixFait = scriptPNJDial.ValidateChoice();
																														ClearArrays();
																														
																														if (choixFait == 0)
																														{
																															Jump(13);
																														}
																													}
																												}
																												else
																												{
																													// With bearKilled set, the answer leads to 1201, the
																													// start of this route's reward sequence.
																													if (Switches.HasSwitch("bearKilled"))
																													{
																														textLine[0] = "Vous êtes toujours en vie, bien !";
																														textLine[1] = "Et l'ours?";
																														scriptPNJDial.Text(textLine);
																														
																														choices[0] = "On ne peux plus mort";
																														
																														scriptPNJDial.Choice(choices);
																														
																														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																														{
																															choixFait = scriptPNJDial.ValidateChoice();
																															ClearArrays();
																															
																															if (choixFait == 0)
																															{
																																Jump(1201);
																															}
																														}
																													}
																												}
																											}
																										}
																										else
																										{
																											// Bloc 1201 has one answer and leads to 1202, which
																											// leads to the key bloc 1601. All three steps use
																											// Jump and happen in one conversation.
																											if (scriptPNJDial.blocDisplayed == 1201){
																												textLine[0] = "Et ben !";
																												textLine[1] = "C'est bien la première fois qu'un mage sert à quelque chose";
																												scriptPNJDial.Text(textLine);
																												
																												choices[0] = "Il m'a attaqué alors j'ai pris mon bâton et POUF et BAM et...";
																												
																												scriptPNJDial.Choice(choices);
																												
																												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																												{
																													choixFait = scriptPNJDial.ValidateChoice();
																													ClearArrays();
																													
																													if (choixFait == 0)
																													{
																														Jump(1202);
																													}
																												}
																											}
																											else
																											{
																												// Bloc 1202 jumps to 1601 with the panel still open,
																												// so the key hand-over and the end of the quest
																												// follow straight away.
																												if (scriptPNJDial.blocDisplayed == 1202){
																													textLine[0] = "Oui, oui, c'est bien.";
																													textLine[1] = "Cassez-vous de mon village maintenant !";
																													scriptPNJDial.Text(textLine);
																													
																													choices[0] = "Oh... Heu... ok";
																													scriptPNJDial.Choice(choices);
																													
																													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																													{
																														choixFait = scriptPNJDial.ValidateChoice();
																														ClearArrays();
																														
																														if (choixFait == 0)
																														{
																															Jump(1601);
																														}
																													}
																												}
																												else
																												{
																													// Bloc 13 starts the single-answer run 13, 14, 15.
																													// Each step uses Jump, and bloc 15 leads to the key
																													// bloc 16 in the same conversation.
																													if (scriptPNJDial.blocDisplayed == 13){
																														textLine[0] = "Pas d'ours ?!";
																														textLine[1] = "Bien-sûr que si, il y a un ours !";
																														scriptPNJDial.Text(textLine);
																														
																														choices[0] = "C'était un très gros sanglion, je l'ai tué";
																														scriptPNJDial.Choice(choices);
																														
																														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																														{
																															choixFait = scriptPNJDial.ValidateChoice();
																															ClearArrays();
																															
																															if (choixFait == 0)
																															{
																																Jump(14);
																															}
																														}
																													}
																													else
																													{
																														// Bloc 14 has one answer and leads to 15.
																														if (scriptPNJDial.blocDisplayed == 14){
																															textLine[0] = "Quoi ?! Espèce d'imbécile !";
																															textLine[1] = "Vous avez tué Dudule, la mascotte du village !";
																															scriptPNJDial.Text(textLine);
																															
																															choices[0] = "Mais... Elle était agressive";
																															
																															scriptPNJDial.Choice(choices);
																															
																															if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																															{
																																choixFait = scriptPNJDial.ValidateChoice();
																																ClearArrays();
																																
																																if (choixFait == 0)
																																{
																																	Jump(15);
																																}
																															}
																														}
																														else
																														{
																															// Bloc 15 jumps straight to 16, so the key is handed
																															// over in this conversation. Answer 2 of bloc 5009
																															// reaches 16 through End instead, so there it
																															// appears only on the next visit.
																															if (scriptPNJDial.blocDisplayed == 15){
																																textLine[0] = "Vous mentez ! Dudule ne ferait pas de mal à une mouche...";
																																textLine[1] = "Pauvre Dudule... Quant à vous je vais vous demander de quitter mon village. Personne ne veut d'un tueur dans ses murs...";
																																scriptPNJDial.Text(textLine);
																																
																																choices[0] = "Mais enfin... Elle était agressive !";
																																scriptPNJDial.Choice(choices);
																																
																																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																{
																																	choixFait = scriptPNJDial.ValidateChoice();
																																	ClearArrays();
																																	
																																	if (choixFait == 0)
																																	{
																																		Jump(16);
																																	}
																																}
																															}
																															else
																															{
																																// Bloc 16 ends the quest and closes with resume bloc
																																// 17. From then on every conversation shows bloc 17.
																																if (scriptPNJDial.blocDisplayed == 16){
																																	textLine[0] = "Voila la clé du portail Sud.";
																																	textLine[1] = "Je ne veux plus vous voir ici, saleté de mage !";
																																	scriptPNJDial.Text(textLine);
																																	
																																	choices[0] = "...";
																																	scriptPNJDial.Choice(choices);
																																	
																																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																	{
																																		// EndOfQuest starts on each Enter press here, before
																																		// the index is read. If the index is not 0, the bloc
																																		// stays on screen and no resume bloc is stored.
																																		StartCoroutine(Switches.EndOfQuest("oursToujours"));
																																		
																																		choixFait = scriptPNJDial.ValidateChoice();
																																		ClearArrays();
																																		
																																		if (choixFait == 0)
																																		{
																																			End(17);
																																		}
																																	}
																																}
																																else
																																{
																																	// Bloc 1601 is the key bloc for the bearKilled route
																																	// through 12. It ends the quest the same way as 16
																																	// and also resumes at 17, so both key blocs lead to
																																	// the same final state.
																																	if (scriptPNJDial.blocDisplayed == 1601){
																																		textLine[0] = "Voila la clé du portail Sud.";
																																		textLine[1] = "Partez maintenant, avant qu'une catastrophe ne survienne.";
																																		scriptPNJDial.Text(textLine);
																																		
																																		choices[0] = "...";
																																		scriptPNJDial.Choice(choices);
																																		
																																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																		{
																																			StartCoroutine(Switches.EndOfQuest("oursToujours"));
																																			
																																			choixFait = scriptPNJDial.ValidateChoice();
																																			ClearArrays();
																																			
																																			if (choixFait == 0)
																																			{
																																				End(17);
																																			}
																																		}
																																	}
																																	else
																																	{
																																		// Bloc 17 is a final state. Its single answer closes
																																		// and keeps 17, so it appears again on every later
																																		// visit.
																																		if (scriptPNJDial.blocDisplayed == 17){
																																			textLine[0] = "Qu'est-ce que vous faites encore ici?! Je vous ai dit de partir !";
																																			textLine[1] = "Vous avez de la chance que la garde a été décimée dans l'ouragan de l'an passé... Damnés mages !";
																																			scriptPNJDial.Text(textLine);
																																			
																																			choices[0] = "...";
																																			scriptPNJDial.Choice(choices);
																																			
																																			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																			{
																																				choixFait = scriptPNJDial.ValidateChoice();
																																				ClearArrays();
																																				
																																				if (choixFait == 0)
																																				{
																																					End(17);
																																				}
																																			}
																																		}
																																		else
																																		{
																																			// Bloc 18 is where blocs 3, 4 and 502 meet. It leads
																																			// to 19 and 20, which register the quest and send
																																			// later visits to the bloc 12 progress check.
																																			if (scriptPNJDial.blocDisplayed == 18){
																																				textLine[0] = "Et les ennuis commencent déja !";
																																				textLine[1] = "Alors voila ce qu'il va se passer:";
																																				scriptPNJDial.Text(textLine);
																																				
																																				choices[0] = "...";
																																				
																																				scriptPNJDial.Choice(choices);
																																				
																																				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																				{
																																					choixFait = scriptPNJDial.ValidateChoice();
																																					ClearArrays();
																																					
																																					if (choixFait == 0)
																																					{
																																						Jump(19);
																																					}
																																				}
																																			}
																																			else
																																			{
																																				// Bloc 19: answer 0 jumps to 20, and the inner test
																																				// sends exactly 1 to 20 as well. Any other index
																																				// leaves bloc 19 on screen.
																																				if (scriptPNJDial.blocDisplayed == 19){
																																					textLine[0] = "Vous allez réparer vos erreurs en tuant cet ours.";
																																					textLine[1] = "Et ensuite vous quitterez mon village sans faire d'histoire.";
																																					scriptPNJDial.Text(textLine);
																																					
																																					choices[0] = "Mais...";
																																					choices[1] = "D'accord";
																																					
																																					scriptPNJDial.Choice(choices);
																																					
																																					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																					{
																																						choixFait = scriptPNJDial.ValidateChoice();
																																						ClearArrays();
																																						
																																						if (choixFait == 0)
																																						{
																																							Jump(20);
																																						}
																																						else
																																						{
																																							if (choixFait == 1)
																																							{
																																								Jump(20);
																																							}
																																						}
																																					}
																																				}
																																				else
																																				{
																																					// Bloc 20 registers the quest on each Enter press
																																					// and closes with resume bloc 12. This route's
																																					// progress checks and ending then go through 12,
																																					// 1201, 1202 and 1601, not through 5008 and 5009.
																																					if (scriptPNJDial.blocDisplayed == 20){
																																						textLine[0] = "L'ours se trouve probablement à l'Est d'ici, dans la Grotte de Tyluri.";
																																						textLine[1] = "Tuez-le, et si c'est lui qui vous tue, c'est pas la peine de revenir !";
																																						scriptPNJDial.Text(textLine);
																																						
																																						choices[0] = "D'accord, d'accord...";
																																						scriptPNJDial.Choice(choices);
																																						
																																						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																						{
																																							Switches.AddQuest("oursToujours");
																																							
																																							choixFait = scriptPNJDial.ValidateChoice();
																																							ClearArrays();
																																							
																																							if (choixFait == 0)
																																							{
																																								End(12);
																																							}
																																						}
																																					}
																																					else
																																					{
																																						// Bloc 2000 shows a fixed error message with one
																																						// answer. That answer closes and stores 0 as the
																																						// resume bloc, so the next conversation starts again
																																						// from the opening bloc.
																																						if (scriptPNJDial.blocDisplayed == 2000)
																																						{
																																							textLine[0] = "### Erreur dans le dialogue ###";
																																							textLine[1] = "### Merci de le signaler à l'auteur: support@game.example ###";
																																							scriptPNJDial.Text(textLine);
																																							
																																							choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																																							scriptPNJDial.Choice(choices);
																																							
																																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																							{
																																								choixFait = scriptPNJDial.ValidateChoice();
																																								ClearArrays();
																																								
																																								if (choixFait == 0)
																																								{
																																									End(0);
																																								}
																																							}
																																							
																																							// The warning is outside the Enter check, so it is
																																							// logged on every frame this bloc is shown, not
																																							// once.
																																							Debug.LogWarning(this.name+".js | Un choix n'est pas assigné");
																																						}
																																						else
																																						{
																																							// Catch-all for any blocDisplayed value that matches
																																							// none of the blocs above. It shows the same error
																																							// text as bloc 2000 and, when confirmed, sets the
																																							// resume bloc to 0.
																																							textLine[0] = "### Erreur dans le dialogue ###";
																																							textLine[1] = "### Merci de le signaler à l'auteur: support@game.example ###";
																																							scriptPNJDial.Text(textLine);
																																							
																																							choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
																																							
																																							scriptPNJDial.Choice(choices);
																																							
																																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																							{
																																								choixFait = scriptPNJDial.ValidateChoice();
																																								ClearArrays();
																																								
																																								if (choixFait == 0)
																																								{
																																									End(0);
																																								}
																																							}
																																							
																																							// The Boo runtime's op_Addition joins the strings
																																							// and the int bloc number at run time. For an
																																							// unknown bloc 21 the message is the object's name,
																																							// then the French text, then 21, then the closing
																																							// words. It is logged every frame while shown.
																																							Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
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
		}
	}
	
	
	/// <summary>
	/// English copy of the graph in Dialogue, with the same bloc numbers, jumps, quest calls and
	/// flag tests; only the strings differ. A bloc or route added to one method has to be added to
	/// the other as well, or the two languages will follow different paths.
	/// </summary>
	public virtual void  DialogueEn()
	{
		// Bloc 0 in English: answer 0 goes to bloc 1 and answer 1 to bloc 2, as in the French
		// graph.
		if (scriptPNJDial.blocDisplayed == 0){
			textLine[0] = "Hmm... You, you look like a magician...";
			textLine[1] = "Tell me that you're not one of these bearer of misfortune.";
			scriptPNJDial.Text(textLine);
			
			choices[0] = "I dont bring any bad news";
			choices[1] = "I'm not a magician, I just like to wear dresses ";
			
			scriptPNJDial.Choice(choices);
			
			// Same confirm rule as the French blocs: one advance per press of either Return or
			// keypad Enter.
			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Both language methods write into the same textLine and choices fields, so this
				// clear works the same in either language.
				ClearArrays();
				
				if (choixFait == 0)
				{
					Jump(1);
				}
				else
				{
					if (choixFait == 1)
					{
						Jump(2);
					}
					else
					{
					}
				}
			}
		}
		else
		{
			// Bloc 1 leads to 3 for answer 0 or to 4 for answer 1. Both of those lead to 18.
			if (scriptPNJDial.blocDisplayed == 1){
				textLine[0] = "Of course. We know you, mages of the Academy.";
				textLine[1] = "You arrive in a village, and then, a lot of things implying the end of the world happens.";
				scriptPNJDial.Text(textLine);
				
				choices[0] = "Well, you see that nothing is happening here";
				choices[1] = "Your village doesn't interest me, I'm just passing through";
				
				scriptPNJDial.Choice(choices);
				
				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					
					if (choixFait == 0)
					{
						Jump(3);
					}
					else
					{
						if (choixFait == 1)
						{
							Jump(4);
						}
						else
						{
						}
					}
				}
			}
			else
			{
				// Bloc 2 leads to 5 for answer 0 or to 6 for answer 1.
				if (scriptPNJDial.blocDisplayed == 2){
					textLine[0] = "Oh... here am I reassured... Well, I think so...";
					textLine[1] = "You're planning to settle here?";
					scriptPNJDial.Text(textLine);
					
					choices[0] = "No, I'm heading to Syl";
					choices[1] = "What do you have against mages?";
					
					scriptPNJDial.Choice(choices);
					
					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
					{
						choixFait = scriptPNJDial.ValidateChoice();
						ClearArrays();
						
						if (choixFait == 0)
						{
							Jump(5);
						}
						else
						{
							if (choixFait == 1)
							{
								Jump(6);
							}
							else
							{
							}
						}
					}
				}
				else
				{
					// Bloc 3 has one answer, which jumps to bloc 18.
					if (scriptPNJDial.blocDisplayed == 3){
						textLine[0] = "What, nothing's happening?!";
						textLine[1] = "So explain to me why half of the villagers have been eaten by a bear !!";
						scriptPNJDial.Text(textLine);
						
						choices[0] = "That's not my fault ! I just arrived";
						
						scriptPNJDial.Choice(choices);
						
						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
						{
							choixFait = scriptPNJDial.ValidateChoice();
							ClearArrays();
							
							if (choixFait == 0)
							{
								Jump(18);
							}
						}
					}
					else
					{
						// Bloc 4 also has one answer, which jumps to bloc 18.
						if (scriptPNJDial.blocDisplayed == 4){
							textLine[0] = "That's the problem with you...";
							textLine[1] = "You're just passing trough and yet half the village have been devored by a bear.";
							scriptPNJDial.Text(textLine);
							
							choices[0] = "That's not my fault ! I just arrived";
							
							scriptPNJDial.Choice(choices);
							
							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
							{
								choixFait = scriptPNJDial.ValidateChoice();
								ClearArrays();
								
								if (choixFait == 0)
								{
									Jump(18);
								}
							}
						}
						else
						{
							// Bloc 5: answer 0 goes to 5001, toward the quest offer. Answer 1 goes
							// to 501, toward bloc 18.
							if (scriptPNJDial.blocDisplayed == 5){
								textLine[0] = "Syl... Beware if you're going there. A magus went there not longtime ago... And he was precisely going in this direction !";
								textLine[1] = "Not one of your friends, I hope ?";
								scriptPNJDial.Text(textLine);
								
								choices[0] = "No, not really...";
								choices[1] = "AHHHH !! I really caaaan't lie ! Yes, I'm a magus, I confess !";
								
								scriptPNJDial.Choice(choices);
								
								if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
								{
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									
									if (choixFait == 0)
									{
										Jump(5001);
									}
									else
									{
										if (choixFait == 1)
										{
											Jump(501);
										}
										else
										{
										}
									}
								}
							}
							else
							{
								// Bloc 5001: either listed answer leads to 5002, and other indices
								// keep the bloc.
								if (scriptPNJDial.blocDisplayed == 5001){
									textLine[0] = "I hope so.";
									textLine[1] = "And what are you going to do in Syl then?";
									scriptPNJDial.Text(textLine);
									
									choices[0] = "It doesn't concern you !";
									choices[1] = "I've got things to do there";
									
									scriptPNJDial.Choice(choices);
									
									if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
									{
										choixFait = scriptPNJDial.ValidateChoice();
										ClearArrays();
										
										if (choixFait == 0)
										{
											Jump(5002);
										}
										else
										{
											if (choixFait == 1)
											{
												Jump(5002);
											}
											else
											{
											}
										}
									}
								}
								else
								{
									// Bloc 5002 has one answer, which leads to 5003.
									if (scriptPNJDial.blocDisplayed == 5002){
										textLine[0] = "Ok ok... You're such a mysterious guy. Wouldn't you be an adventurer by chance?";
										textLine[1] = "Listen, we would just need a helping hand...";
										scriptPNJDial.Text(textLine);
										
										choices[0] = "How about?";
										
										scriptPNJDial.Choice(choices);
										
										if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
										{
											choixFait = scriptPNJDial.ValidateChoice();
											ClearArrays();
											
											if (choixFait == 0)
											{
												Jump(5003);
											}
										}
									}
									else
									{
										// Bloc 5003 offer: answer 0 calls AddQuest and then
										// End(5008). Answer 1 starts the refusal detour at 5005.
										if (scriptPNJDial.blocDisplayed == 5003){
											textLine[0] = "Since some time ago, a bear kills the innocent wanderers.";
											textLine[1] = "He's probably coming from Tyluri's cave, East of here. Kill him !";
											scriptPNJDial.Text(textLine);
											
											choices[0] = "Ok, no problem";
											choices[1] = "No, thanks, no coffee...";
											
											scriptPNJDial.Choice(choices);
											
											if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												
												if (choixFait == 0)
												{
													Switches.AddQuest("oursToujours");
													End(5008);
												}
												else
												{
													if (choixFait == 1)
													{
														Jump(5005);
													}
													else
													{
													}
												}
											}
										}
										else
										{
											// Bloc 5005 has one answer, which leads to 5006.
											if (scriptPNJDial.blocDisplayed == 5005){
												textLine[0] = "Uh? What? You refuse?";
												textLine[1] = "I don't think you've understood well...";
												scriptPNJDial.Text(textLine);
												
												choices[0] = "...";
												
												scriptPNJDial.Choice(choices);
												
												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
												{
													choixFait = scriptPNJDial.ValidateChoice();
													ClearArrays();
													
													if (choixFait == 0)
													{
														Jump(5006);
													}
												}
											}
											else
											{
												// Bloc 5006 moves to 5007 for any returned index,
												// because its else branch has no test.
												if (scriptPNJDial.blocDisplayed == 5006){
													textLine[0] = "You kill this bear, or you don't leave the village.";
													textLine[1] = "The doors will remain closed until this beast will be around.";
													scriptPNJDial.Text(textLine);
													
													choices[0] = "So, I was saying, well, of course I'm going to help you  !";
													choices[1] = "I will do it... But I won't smile  !!";
													
													scriptPNJDial.Choice(choices);
													
													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
													{
														choixFait = scriptPNJDial.ValidateChoice();
														ClearArrays();
														
														if (choixFait == 0)
														{
															Jump(5007);
														}
														else
														{
															Jump(5007);
														}
													}
												}
												else
												{
													// Bloc 5007 calls AddQuest before the index is read.
													// Both listed answers then close with resume bloc
													// 5008.
													if (scriptPNJDial.blocDisplayed == 5007){
														textLine[0] = "Here is more reasonable.";
														textLine[1] = "Thank you for your generous help ! Good luck !";
														scriptPNJDial.Text(textLine);
														
														choices[0] = "See you later !";
														choices[1] = "[Go, grumbling]";
														
														scriptPNJDial.Choice(choices);
														
														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
														{
															Switches.AddQuest("oursToujours");
															
															choixFait = scriptPNJDial.ValidateChoice();
															ClearArrays();
															
															if (choixFait == 0)
															{
																End(5008);
															}
															else
															{
																if (choixFait == 1)
																{
																	End(5008);
																}
																else
																{
																}
															}
														}
													}
													else
													{
														// Bloc 5008 progress check, read from Switches on
														// every frame it is shown. The tests run in this
														// order: creatureKilled not set, then
														// sanglionKilled, then bearKilled.
														if (scriptPNJDial.blocDisplayed == 5008){
															if (! Switches.HasSwitch("creatureKilled"))
															{
																textLine[0] = "Still alive ! Surprising !";
																textLine[1] = "Can we say the same about the bear?";
																scriptPNJDial.Text(textLine);
																
																choices[0] = "Yes, but I'm working on it";
																
																scriptPNJDial.Choice(choices);
																
																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																{
																	choixFait = scriptPNJDial.ValidateChoice();
																	ClearArrays();
																	
																	if (choixFait == 0)
																	{
																		End(5008);
																	}
																}
															}
															else
															{
																// sanglionKilled is tested before bearKilled here
																// too, so with both set the conversation goes to 13.
																if (Switches.HasSwitch("sanglionKilled"))
																{
																	textLine[0] = "Still alive ! Surprising !";
																	textLine[1] = "Can we say the same about the bear?";
																	scriptPNJDial.Text(textLine);
																	
																	choices[0] = "Mayor... there's no bear...";
																	
																	scriptPNJDial.Choice(choices);
																	
																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																	{
																		choixFait = scriptPNJDial.ValidateChoice();
																		ClearArrays();
																		
																		if (choixFait == 0)
																		{
																			Jump(13);
																		}
																	}
																}
																else
																{
																	// A killed bear leads on to the reward bloc 5009.
																	if (Switches.HasSwitch("bearKilled"))
																	{
																		textLine[0] = "Still alive ! Surprising !";
																		textLine[1] = "Can we say the same about the bear?";
																		scriptPNJDial.Text(textLine);
																		
																		choices[0] = "The bear is dead !";
																		
																		scriptPNJDial.Choice(choices);
																		
																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																		{
																			choixFait = scriptPNJDial.ValidateChoice();
																			ClearArrays();
																			
																			if (choixFait == 0)
																			{
																				Jump(5009);
																			}
																		}
																	}
																}
															}
														}
														else
														{
															// Bloc 5009: answers 0 and 1 close with resume 5010,
															// and answer 2 closes with resume 16.
															if (scriptPNJDial.blocDisplayed == 5009){
																textLine[0] = "Fantastic !";
																textLine[1] = "You've done a great service, I won't forget it.";
																scriptPNJDial.Text(textLine);
																
																choices[0] = "You're welcome";
																choices[1] = "Let me go, now !";
																choices[2] = "Now I can tell you, I am a magus !";
																scriptPNJDial.Choice(choices);
																
																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																{
																	choixFait = scriptPNJDial.ValidateChoice();
																	ClearArrays();
																	
																	if (choixFait == 0)
																	{
																		End(5010);
																	}
																	else
																	{
																		if (choixFait == 1)
																		{
																			End(5010);
																		}
																		else
																		{
																			if (choixFait == 2)
																			{
																				End(16);
																			}
																		}
																	}
																}
															}
															else
															{
																// Bloc 5010 starts EndOfQuest on Enter. Both
																// branches close with resume 5011, so every index
																// gives the same result.
																if (scriptPNJDial.blocDisplayed == 5010){
																	textLine[0] = "Here is the key of the South portal.";
																	textLine[1] = "Go, and come back whenever you want.";
																	scriptPNJDial.Text(textLine);
																	
																	choices[0] = "Thank you";
																	choices[1] = "That's it, bye !";
																	scriptPNJDial.Choice(choices);
																	
																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																	{
																		StartCoroutine(Switches.EndOfQuest("oursToujours"));
																		choixFait = scriptPNJDial.ValidateChoice();
																		ClearArrays();
																		
																		if (choixFait == 0)
																		{
																			End(5011);
																		}
																		else
																		{
																			End(5011);
																		}
																	}
																}
																else
																{
																	// Bloc 5011 closes on any Enter press and keeps
																	// itself as the resume bloc.
																	if (scriptPNJDial.blocDisplayed == 5011){
																		textLine[0] = "Ah ! It's good to be able to walk freely...";
																		textLine[1] = "And without being eaten by a bear !";
																		scriptPNJDial.Text(textLine);
																		
																		choices[0] = "...";
																		scriptPNJDial.Choice(choices);
																		
																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																		{
																			choixFait = scriptPNJDial.ValidateChoice();
																			ClearArrays();
																			
																			End(5011);
																		}
																	}
																	else
																	{
																		// Bloc 501 has one answer, which leads to 502.
																		if (scriptPNJDial.blocDisplayed == 501){
																			textLine[0] = "Ha, ah ! I knew it !";
																			textLine[1] = "Magus, and liar, that's nice !";
																			scriptPNJDial.Text(textLine);
																			
																			choices[0] = "...";
																			scriptPNJDial.Choice(choices);
																			
																			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																			{
																				choixFait = scriptPNJDial.ValidateChoice();
																				ClearArrays();
																				
																				if (choixFait == 0)
																				{
																					Jump(502);
																				}
																			}
																		}
																		else
																		{
																			// Bloc 502 has one answer, which leads to 18.
																			if (scriptPNJDial.blocDisplayed == 502){
																				textLine[0] = "So, a magus arrives, and just then a bear terrorizes the region...";
																				textLine[1] = "I won't believe that's a coincidence ! Oh no !";
																				scriptPNJDial.Text(textLine);
																				
																				choices[0] = "That's not my fault ! I just arrived";
																				scriptPNJDial.Choice(choices);
																				
																				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																				{
																					choixFait = scriptPNJDial.ValidateChoice();
																					ClearArrays();
																					
																					if (choixFait == 0)
																					{
																						Jump(18);
																					}
																				}
																			}
																			else
																			{
																				// Bloc 6 is the first of the single-answer run 6, 7,
																				// 8.
																				if (scriptPNJDial.blocDisplayed == 6){
																					textLine[0] = "As soon as a magus arrives here, you can be sure bizarre events will occur.";
																					textLine[1] = "Last time, a fire destroyed half the village and the forest.";
																					scriptPNJDial.Text(textLine);
																					
																					choices[0] = "...";
																					
																					scriptPNJDial.Choice(choices);
																					
																					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																					{
																						choixFait = scriptPNJDial.ValidateChoice();
																						ClearArrays();
																						
																						if (choixFait == 0)
																						{
																							Jump(7);
																						}
																					}
																				}
																				else
																				{
																					// Bloc 7 leads to 8 on answer 0.
																					if (scriptPNJDial.blocDisplayed == 7){
																						textLine[0] = "And there was that time when the sect of Dorm's worshipers conviced the villagers that nothing existed.";
																						textLine[1] = "[He continues to tell various facts for a while]";
																						scriptPNJDial.Text(textLine);
																						
																						choices[0] = "...";
																						scriptPNJDial.Choice(choices);
																						
																						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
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
																						// Bloc 8 ends the run at the quest offer 5003.
																						if (scriptPNJDial.blocDisplayed == 8){
																							textLine[0] = "And now, that's those bear attacks !";
																							textLine[1] = "I won't be surprised that a magus comes here soon...";
																							scriptPNJDial.Text(textLine);
																							
																							choices[0] = "Bear attacks?";
																							scriptPNJDial.Choice(choices);
																							
																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																							{
																								choixFait = scriptPNJDial.ValidateChoice();
																								ClearArrays();
																								
																								if (choixFait == 0)
																								{
																									Jump(5003);
																								}
																							}
																						}
																						else
																						{
																							// Bloc 9: answer 0 goes to 11, and answer 1 closes
																							// with resume bloc 10.
																							if (scriptPNJDial.blocDisplayed == 9){
																								textLine[0] = "A bear attacks unwary wanderers, East of here.";
																								textLine[1] = "We think it comes from Tyluri's cave that's in the corner.";
																								scriptPNJDial.Text(textLine);
																								
																								choices[0] = "I will help you to kill this bear";
																								choices[1] = "Ok ok... Goodbye then";
																								
																								scriptPNJDial.Choice(choices);
																								
																								if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																								{
																									choixFait = scriptPNJDial.ValidateChoice();
																									ClearArrays();
																									
																									if (choixFait == 0)
																									{
																										Jump(11);
																									}
																									else
																									{
																										if (choixFait == 1)
																										{
																											End(10);
																										}
																										else
																										{
																										}
																									}
																								}
																							}
																							else
																							{
																								// Bloc 10 hub: the three listed answers lead to 9,
																								// to 11, or to a close that keeps 10 as the resume
																								// bloc.
																								if (scriptPNJDial.blocDisplayed == 10){
																									textLine[0] = "Thoses bear attacks worries me.";
																									textLine[1] = "That really breaks the village's mood.";
																									scriptPNJDial.Text(textLine);
																									
																									choices[0] = "Tell me again what's the problem is";
																									choices[1] = "I will help you to kill this bear";
																									choices[2] = "I guess. Goodbye";
																									
																									scriptPNJDial.Choice(choices);
																									
																									if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																									{
																										choixFait = scriptPNJDial.ValidateChoice();
																										ClearArrays();
																										
																										if (choixFait == 0)
																										{
																											Jump(9);
																										}
																										else
																										{
																											if (choixFait == 1)
																											{
																												Jump(11);
																											}
																											else
																											{
																												if (choixFait == 2)
																												{
																													End(10);
																												}
																											}
																										}
																									}
																								}
																								else
																								{
																									// Bloc 11 sets oursToujours on Switches by name at
																									// run time before the index is read. Answer 0 closes
																									// with resume 12; answer 1 shows 12 at once.
																									if (scriptPNJDial.blocDisplayed == 11){
																										textLine[0] = "Praise the Myrne ! I didn't dare to ask you directly !";
																										textLine[1] = "Good luck then, if you die, we will bury you in the forest...";
																										scriptPNJDial.Text(textLine);
																										
																										choices[0] = "Thank you, this is encouraging";
																										choices[1] = "Okay, goodbye... I hope";
																										
																										scriptPNJDial.Choice(choices);
																										
																										if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																										{
																											RuntimeServices.SetProperty(Switches, "oursToujours", true);
																											
																											choixFait = scriptPNJDial.ValidateChoice();
																											ClearArrays();
																											
																											if (choixFait == 0)
																											{
																												End(12);
																											}
																											else
																											{
																												if (choixFait == 1)
																												{
																													Jump(12);
																												}
																											}
																										}
																									}
																									else
																									{
																										// Bloc 12 progress check for the routes through 11
																										// and 20, with the same flag order as 5008.
																										if (scriptPNJDial.blocDisplayed == 12){
																											if (! Switches.HasSwitch("creatureKilled"))
																											{
																												textLine[0] = "You are still alive, good !";
																												textLine[1] = "And the bear?";
																												scriptPNJDial.Text(textLine);
																												
																												choices[0] = "I'm working on it";
																												scriptPNJDial.Choice(choices);
																												
																												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																												{
																													choixFait = scriptPNJDial.ValidateChoice();
																													ClearArrays();
																													
																													if (choixFait == 0)
																													{
																														End(12);
																													}
																												}
																											}
																											else
																											{
																												// A set sanglionKilled flag leads to the shared 13,
																												// 14, 15, 16 sequence.
																												if (Switches.HasSwitch("sanglionKilled"))
																												{
																													textLine[0] = "You are still alive, good !";
																													textLine[1] = "And the bear?";
																													scriptPNJDial.Text(textLine);
																													
																													choices[0] = "Mayor... there's no bear...";
																													
																													scriptPNJDial.Choice(choices);
																													
																													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																													{
																														choixFait = scriptPNJDial.ValidateChoice();
																														ClearArrays();
																														
																														if (choixFait == 0)
																														{
																															Jump(13);
																														}
																													}
																												}
																												else
																												{
																													// A killed bear here leads to 1201, not 5009.
																													if (Switches.HasSwitch("bearKilled"))
																													{
																														textLine[0] = "You are still alive, good !";
																														textLine[1] = "And the bear?";
																														scriptPNJDial.Text(textLine);
																														
																														choices[0] = "He can't be more dead";
																														
																														scriptPNJDial.Choice(choices);
																														
																														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																														{
																															choixFait = scriptPNJDial.ValidateChoice();
																															ClearArrays();
																															
																															if (choixFait == 0)
																															{
																																Jump(1201);
																															}
																														}
																													}
																												}
																											}
																										}
																										else
																										{
																											// Bloc 1201 has one answer, which leads to 1202.
																											if (scriptPNJDial.blocDisplayed == 1201){
																												textLine[0] = "What a story !";
																												textLine[1] = "This is well the first time that a magus is useful for something";
																												scriptPNJDial.Text(textLine);
																												
																												choices[0] = "He attacked me, so I took my wand and POUF and BAM and...";
																												
																												scriptPNJDial.Choice(choices);
																												
																												if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																												{
																													choixFait = scriptPNJDial.ValidateChoice();
																													ClearArrays();
																													
																													if (choixFait == 0)
																													{
																														Jump(1202);
																													}
																												}
																											}
																											else
																											{
																												// Bloc 1202 jumps to the key bloc 1601 without
																												// closing the panel.
																												if (scriptPNJDial.blocDisplayed == 1202){
																													textLine[0] = "Yeah, yeah, good.";
																													textLine[1] = "Get out of my village now !";
																													scriptPNJDial.Text(textLine);
																													
																													choices[0] = "Oh... Err... ok";
																													scriptPNJDial.Choice(choices);
																													
																													if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																													{
																														choixFait = scriptPNJDial.ValidateChoice();
																														ClearArrays();
																														
																														if (choixFait == 0)
																														{
																															Jump(1601);
																														}
																													}
																												}
																												else
																												{
																													// Bloc 13 starts the run 13, 14, 15, which reaches
																													// 16 with the panel still open.
																													if (scriptPNJDial.blocDisplayed == 13){
																														textLine[0] = "No bear ?!";
																														textLine[1] = "Of course yes, there's a bear!";
																														scriptPNJDial.Text(textLine);
																														
																														choices[0] = "It was a very huge boarlion, I killed it";
																														scriptPNJDial.Choice(choices);
																														
																														if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																														{
																															choixFait = scriptPNJDial.ValidateChoice();
																															ClearArrays();
																															
																															if (choixFait == 0)
																															{
																																Jump(14);
																															}
																														}
																													}
																													else
																													{
																														// Bloc 14 has one answer, which leads to 15.
																														if (scriptPNJDial.blocDisplayed == 14){
																															textLine[0] = "What ?! Silly idiot !";
																															textLine[1] = "You killed Dudule, mascot of the village !";
																															scriptPNJDial.Text(textLine);
																															
																															choices[0] = "But... She was aggressive";
																															
																															scriptPNJDial.Choice(choices);
																															
																															if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																															{
																																choixFait = scriptPNJDial.ValidateChoice();
																																ClearArrays();
																																
																																if (choixFait == 0)
																																{
																																	Jump(15);
																																}
																															}
																														}
																														else
																														{
																															// Bloc 15 jumps to the key bloc 16 in the same
																															// conversation.
																															if (scriptPNJDial.blocDisplayed == 15){
																																textLine[0] = "You're lying ! Dudule wouldn't hurt a fly...";
																																textLine[1] = "Poor Dudule... And you, I'll ask you to leave my village. Nobody wants a killer within its walls...";
																																scriptPNJDial.Text(textLine);
																																
																																choices[0] = "She was aggressive !";
																																scriptPNJDial.Choice(choices);
																																
																																if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																{
																																	choixFait = scriptPNJDial.ValidateChoice();
																																	ClearArrays();
																																	
																																	if (choixFait == 0)
																																	{
																																		Jump(16);
																																	}
																																}
																															}
																															else
																															{
																																// Bloc 16 ends the quest and stores the final resume
																																// bloc 17.
																																if (scriptPNJDial.blocDisplayed == 16){
																																	textLine[0] = "Here is the key of the South portal.";
																																	textLine[1] = "I don't want to see you here anymore, damned magus !";
																																	scriptPNJDial.Text(textLine);
																																	
																																	choices[0] = "...";
																																	scriptPNJDial.Choice(choices);
																																	
																																	if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																	{
																																		StartCoroutine(Switches.EndOfQuest("oursToujours"));
																																		
																																		choixFait = scriptPNJDial.ValidateChoice();
																																		ClearArrays();
																																		
																																		if (choixFait == 0)
																																		{
																																			End(17);
																																		}
																																	}
																																}
																																else
																																{
																																	// Bloc 1601 ends the quest and also resumes at 17.
																																	if (scriptPNJDial.blocDisplayed == 1601){
																																		textLine[0] = "Here is the key of the South portal.";
																																		textLine[1] = "Leave now, before a disaster strikes.";
																																		scriptPNJDial.Text(textLine);
																																		
																																		choices[0] = "...";
																																		scriptPNJDial.Choice(choices);
																																		
																																		if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																		{
																																			StartCoroutine(Switches.EndOfQuest("oursToujours"));
																																			
																																			choixFait = scriptPNJDial.ValidateChoice();
																																			ClearArrays();
																																			
																																			if (choixFait == 0)
																																			{
																																				End(17);
																																			}
																																		}
																																	}
																																	else
																																	{
																																		// Bloc 17 shows again on every visit, closing with
																																		// itself as the resume bloc.
																																		if (scriptPNJDial.blocDisplayed == 17){
																																			textLine[0] = "What are you still doing here?! I told you to leave !";
																																			textLine[1] = "You're lucky that the guard has been decimated in the hurricane, last year... Damned mages !";
																																			scriptPNJDial.Text(textLine);
																																			
																																			choices[0] = "...";
																																			scriptPNJDial.Choice(choices);
																																			
																																			if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																			{
																																				choixFait = scriptPNJDial.ValidateChoice();
																																				ClearArrays();
																																				
																																				if (choixFait == 0)
																																				{
																																					End(17);
																																				}
																																			}
																																		}
																																		else
																																		{
																																			// Bloc 18 has one answer, which leads to 19.
																																			if (scriptPNJDial.blocDisplayed == 18){
																																				textLine[0] = "And the troubles already starts !";
																																				textLine[1] = "So, that's what's going to happen:";
																																				scriptPNJDial.Text(textLine);
																																				
																																				choices[0] = "...";
																																				
																																				scriptPNJDial.Choice(choices);
																																				
																																				if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																				{
																																					choixFait = scriptPNJDial.ValidateChoice();
																																					ClearArrays();
																																					
																																					if (choixFait == 0)
																																					{
																																						Jump(19);
																																					}
																																				}
																																			}
																																			else
																																			{
																																				// Bloc 19: answers 0 and 1 both go to 20.
																																				if (scriptPNJDial.blocDisplayed == 19){
																																					textLine[0] = "You're going to repair your mistakes by killing the bear.";
																																					textLine[1] = "And then you'll leave my village without any trouble.";
																																					scriptPNJDial.Text(textLine);
																																					
																																					choices[0] = "But...";
																																					choices[1] = "Okay";
																																					
																																					scriptPNJDial.Choice(choices);
																																					
																																					if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																					{
																																						choixFait = scriptPNJDial.ValidateChoice();
																																						ClearArrays();
																																						
																																						if (choixFait == 0)
																																						{
																																							Jump(20);
																																						}
																																						else
																																						{
																																							if (choixFait == 1)
																																							{
																																								Jump(20);
																																							}
																																						}
																																					}
																																				}
																																				else
																																				{
																																					// Bloc 20 calls AddQuest on each Enter press and
																																					// closes with resume 12.
																																					if (scriptPNJDial.blocDisplayed == 20){
																																						textLine[0] = "The bear is probably to the East of here, in Tyluri's cave.";
																																						textLine[1] = "Kill him, and if it's him who kills you, don't mind coming back !";
																																						scriptPNJDial.Text(textLine);
																																						
																																						choices[0] = "Okay, Okay...";
																																						scriptPNJDial.Choice(choices);
																																						
																																						if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																						{
																																							Switches.AddQuest("oursToujours");
																																							
																																							choixFait = scriptPNJDial.ValidateChoice();
																																							ClearArrays();
																																							
																																							if (choixFait == 0)
																																							{
																																								End(12);
																																							}
																																						}
																																					}
																																					else
																																					{
																																						// Error bloc 2000: the single answer resets the
																																						// resume bloc to 0, and the warning below is logged
																																						// on every frame the bloc is shown.
																																						if (scriptPNJDial.blocDisplayed == 2000)
																																						{
																																							textLine[0] = "### Error in the dialog ###";
																																							textLine[1] = "### Please report to developper: support@game.example ###";
																																							scriptPNJDial.Text(textLine);
																																							
																																							choices[0] = "Ok, and I'll tell the details (location, involved NPC,...)";
																																							scriptPNJDial.Choice(choices);
																																							
																																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																							{
																																								choixFait = scriptPNJDial.ValidateChoice();
																																								ClearArrays();
																																								
																																								if (choixFait == 0)
																																								{
																																									End(0);
																																								}
																																							}
																																							
																																							Debug.LogWarning(this.name+".js | A choice is not set");
																																						}
																																						else
																																						{
																																							// Catch-all for unknown bloc numbers, handled like
																																							// the French fallback but with English text.
																																							textLine[0] = "### Error in the dialog ###";
																																							textLine[1] = "### Please report to developper: support@game.example ###";
																																							scriptPNJDial.Text(textLine);
																																							
																																							choices[0] = "Ok, and I'll tell the details (location, involved NPC,...)";
																																							
																																							scriptPNJDial.Choice(choices);
																																							
																																							if (Input.GetKeyDown("return") || Input.GetKeyDown("[enter]"))
																																							{
																																								choixFait = scriptPNJDial.ValidateChoice();
																																								ClearArrays();
																																								
																																								if (choixFait == 0)
																																								{
																																									End(0);
																																								}
																																							}
																																							
																																							// Builds the message from this object's name, the
																																							// English text, the bloc number and a closing
																																							// phrase; for bloc 21 the number appears as 21
																																							// between the two fixed pieces. It is logged every
																																							// frame while shown.
																																							Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.name, ".js | text bloc "), scriptPNJDial.blocDisplayed), " doesn't exist"));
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
		}
	}
	
	//Suppression des tableaux
	public virtual void  ClearArrays()
	{
		// Allocates new arrays instead of blanking the old ones, so the arrays already given to
		// Text and Choice are not changed here. The next bloc writes into new arrays sized from
		// the current field values.
		choices = new string[numberOfChoicesMax];
		textLine = new string[numberOfTextLines];
		// A new string array starts with nulls. These loops set every slot to string.Empty, so a
		// bloc that fills only slots 0 and 1 leaves the rest empty instead of null.
		for (int i = 0; i < choices.Length; i++)
		{
			choices[i] = string.Empty;
		}
		
		for (int i = 0; i < textLine.Length; i++)
		{
			textLine[i] = string.Empty;
		}
	}
	
	
	/// <summary>
	/// Moves to another bloc and leaves the panel open; only blocDisplayed changes. The dispatch
	/// has already finished its branch for this frame, so Update draws the new bloc on the next
	/// frame.
	/// </summary>
	public virtual void  Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Closes the panel and stores the bloc the next conversation opens on. For example, End(5008)
	/// after the quest is accepted makes the next talk start on the 5008 progress check.
	/// </summary>
	public virtual void  End(int nextHop)
	{
		// Display(false) runs as a coroutine on this behaviour. Any later steps it yields for run
		// after this method returns, while blocDisplayed below changes at once.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		// Leaves both buffers empty while the panel is closed.
		ClearArrays();
	}
	
	/// <summary>
	/// Unity calls this when a collider enters this object's trigger. The test uses the tag of the
	/// root transform, so a child collider anywhere under a root tagged Player also counts.
	/// </summary>
	public virtual void  OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			// Switches is read again from the player root on every entry, replacing any earlier
			// reference.
			Switches = (Switches) col.transform.root.GetComponent("Switches");
			
			// The only place language is set. If the Language key was never saved, GetInt returns
			// 0, which selects English.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Turns this behaviour off for any class value other than 0. A disabled MonoBehaviour no
	/// longer gets Update, so the conversation is neither drawn nor advanced. Coroutines already
	/// started keep running.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
	{
		if (classeJoueur != 0)
		{
			enabled = false;
		}
	}
}
