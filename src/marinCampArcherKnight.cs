/*
 * Runs a ferry dialogue for an NPC that carries the player between Tyluri and an island, as a
 * state machine keyed on PNJDialogue.blocDisplayed. Update calls Dialogue every frame while the
 * dialogue is displayed. Dialogue builds the French and English lines for the current block and
 * hands one set to PNJDialogue. On Enter it reads the chosen index and either Jumps (changes
 * block, stays open) or Ends (closes, stores the block the next talk starts at, saves). Player
 * references and the language are cached in Start or OnTriggerEnter, and must be set before
 * Dialogue reads gold or language.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/marinCampArcherKnight")]
public class marinCampArcherKnight : UnityEngine.MonoBehaviour
{
	Switches Switches;
	/// <summary>
	/// Shared dialogue component whose blocDisplayed field is the current state; Jump and End write
	/// it, and Dialogue branches on it.
	/// </summary>
	PNJDialogue scriptPNJDial;
	PNJ scriptPNJ;
	StatsPlayer scriptStatsPlayer;
	Inventory Inventaire;
	UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice for the last Enter press; 0 is the first choice pushed, 1
	/// the second.
	/// </summary>
	int choixFait;
	/// <summary>
	/// Slot count ClearArrays gives the choice arrays; with the default 4, each choice array is
	/// rebuilt with four empty strings.
	/// </summary>
	public int numberOfChoicesMax = 4;
	UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array()
		;
	/// <summary>
	/// 1 selects the French arrays; any other value, including the PlayerPrefs default 0, selects
	/// English.
	/// </summary>
	int language;
	string playerName;
	/// <summary>
	/// Read only by VerifyClass, which disables this component when the matching class index is
	/// passed.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	int playerClass;
	
	/// <summary>
	/// Looks up sibling components by type name. Player data is fetched here only when the dialogue
	/// shows at once; otherwise OnTriggerEnter fills it when the player arrives.
	/// </summary>
	public virtual void  Start()
	{
		scriptPNJDial = ((PNJDialogue) gameObject.GetComponent("PNJDialogue"));
		scriptPNJ = ((PNJ) gameObject.GetComponent("PNJ"));
		if (scriptPNJDial.displayRightAway)
		{
			UnityEngine.GameObject player = UnityEngine.GameObject.FindWithTag("Player");
			this.playerName = (String) (UnityScript.Lang.UnityRuntimeServices.GetProperty((player.GetComponent("StatsPlayer") as StatsPlayer), "playerName"));
			Switches = ((Switches) player.GetComponent("Switches"));
			Inventaire = ((Inventory) player.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer) player.GetComponent("StatsPlayer"));
			// Re-read from PlayerPrefs instead of cached elsewhere, so the value is current at the
			// moment the player is found.
			language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Dialogue runs only while PNJDialogue reports itself displayed, so no input is consumed while
	/// the window is closed.
	/// </summary>
	public virtual void  Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	/// <summary>
	/// Called every frame while the dialogue is open, so each block re-pushes its lines every frame
	/// and reads Enter each frame. Flow: 0 yes→1, 0 no→4; 1 pay→2, 1 can't pay→5; 5→6; 2 and 6 open
	/// the Door and end at 3; 3 yes→2, 3 no ends at 3; 4 ends at 0.
	/// </summary>
	public virtual void  Dialogue()
	{
		// Block 0, the first meeting: the player is offered the shuttle.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Salut mon gars !");
			textLine.Push("Je fais la navette entre Tyluri et cette île, ça te tente?");
			choices.Push("Je passais simplement");
			choices.Push("Oui");
			
			textLineEn.Push("Hey there !");
			textLineEn.Push("I shuttle between Tyluri and this island, are you interested ?");
			choicesEn.Push("No, I'm just passing");
			choicesEn.Push("Yeah, sure");
			
			// Only the chosen language's arrays are passed on and then replaced with new ones, so
			// next frame's pushes for that language start from empty.
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices  = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn  = new UnityScript.Lang.Array();
			}
			
			// GetKeyDown is true only on the frame Enter is pressed, so one press validates once
			// even though this code runs every frame.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// Choice 0 ("just passing") goes to the farewell block 4; choice 1 ("yes") goes to
				// the price block 1.
				if (choixFait == 0)
				{
					Jump(4);
				}
				
				if (choixFait == 1)
				{
					Jump(1);
				}
			}
		}
		else
		{
			// Block 1: the 15-gold subscription. The second choice shows its text only when the
			// player can pay; otherwise it is a single space, so the slot stays but reads blank.
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("Ok, l'abonnement coût\' 15 pièces d\'or.");
				textLine.Push("Avec ça t\'peux faire le voyage autant de fois qu\'tu veux");
				choices.Push("Je n\'ai pas cette somme");
				
				// Example: gold 12 gives the blank second choice; gold 20 gives "D'accord !" /
				// "Alright !".
				if (scriptStatsPlayer.gold >= 15)
				{
					choices.Push("D\'accord !");
				}
				else
				{
					choices.Push(" ");
				}
				
				textLineEn.Push("Ok, the subscription cost 15 gold.");
				textLineEn.Push("Then you can shuttle with me as much as you want !");
				choicesEn.Push("I don\'t have that much money");
				
				if (scriptStatsPlayer.gold >= 15)
				{
					choicesEn.Push("Alright !");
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
					choices  = new UnityScript.Lang.Array();
				}
				else
				{
					scriptPNJDial.Text(textLineEn);
					scriptPNJDial.Choice(choicesEn);
					textLineEn = new UnityScript.Lang.Array();
					choicesEn  = new UnityScript.Lang.Array();
				}
				
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					
					if (choixFait == 0)
					{
						Jump(5);
					}
					
					// Paying rechecks gold at the moment of validation. With 20 gold, GetGold(-15)
					// leaves 5, the PNJ on the object named "- KnightClasseBase" is deactivated,
					// and the dialogue moves to the departure block 2.
					if (choixFait == 1 && scriptStatsPlayer.gold >= 15)
					{
						scriptStatsPlayer.GetGold(-15);
						((PNJ) UnityEngine.GameObject.Find("- KnightClasseBase").GetComponent(typeof(PNJ))).Desactive();
						Jump(2);
					}
					else
					{
						// Picking the blank slot without enough gold stays on block 1, so the
						// offer is shown again.
						if (choixFait == 1 && scriptStatsPlayer.gold < 15)
						{
							Jump(1);
						}
					}
				}
			}
			else
			{
				// Block 2: departure line after paying or from the return offer in block 3.
				if (scriptPNJDial.blocDisplayed == 2)
				{
					textLine.Push("C\'est parti ! Hissez les voiiiiles !");
					textLine.Push("...Ah bah, elles y sont déja tiens...");
					choices.Push("...");
					
					textLineEn.Push("Hoist the saiiiiiiiils!");
					textLineEn.Push("...it\'s already done... well...");
					choicesEn.Push("...");
					
					if (language == 1)
					{
						scriptPNJDial.Text(textLine);
						scriptPNJDial.Choice(choices);
						textLine = new UnityScript.Lang.Array();
						choices  = new UnityScript.Lang.Array();
					}
					else
					{
						scriptPNJDial.Text(textLineEn);
						scriptPNJDial.Choice(choicesEn);
						textLineEn = new UnityScript.Lang.Array();
						choicesEn  = new UnityScript.Lang.Array();
					}
					
					if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
					{
						choixFait = scriptPNJDial.ValidateChoice();
						ClearArrays();
						
						// Closes the dialogue with next start block 3, then calls Open on a
						// component named "Door" on this object by name through the runtime; later
						// talks begin at the return offer in block 3.
						if (choixFait == 0)
						{
							End(3);
							UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Door"), "Open", new object[]{}, typeof(UnityEngine.MonoBehaviour))
							;
							End(3);
						}
					}
				}
				else
				{
					// Block 3, used on later talks: the trip is offered again with no charge.
					if (scriptPNJDial.blocDisplayed == 3)
					{
						textLine.Push("Salut !");
						textLine.Push("Tu souhaites te rendre à Tyluri?");
						choices.Push("Oui");
						choices.Push("Non");
						
						textLineEn.Push("Hey !");
						textLineEn.Push("Do you want to sail to Tyluri ?");
						choicesEn.Push("Yes");
						choicesEn.Push("No");
						
						if (language == 1)
						{
							scriptPNJDial.Text(textLine);
							scriptPNJDial.Choice(choices);
							textLine = new UnityScript.Lang.Array();
							choices  = new UnityScript.Lang.Array();
						}
						else
						{
							scriptPNJDial.Text(textLineEn);
							scriptPNJDial.Choice(choicesEn);
							textLineEn = new UnityScript.Lang.Array();
							choicesEn  = new UnityScript.Lang.Array();
						}
						
						if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
						{
							choixFait = scriptPNJDial.ValidateChoice();
							ClearArrays();
							
							// "Yes" leads to the departure block 2; "No" closes the dialogue and
							// keeps block 3 as the next start.
							if (choixFait == 0)
							{
								Jump(2);
							}
							
							if (choixFait == 1)
							{
								End(3);
							}
						}
					}
					else
					{
						// Block 4: farewell after declining in block 0; End(0) makes the next talk
						// start at the first offer again.
						if (scriptPNJDial.blocDisplayed == 4)
						{
							textLine.Push("D\'accord. c\'est gentil de passer me voir.");
							textLine.Push("A la prochaine !");
							choices.Push("A plus tard");
							
							textLineEn.Push("Okay. It\'s nice to visit me.");
							textLineEn.Push("See ya !");
							choicesEn.Push("Bye");
							
							if (language == 1)
							{
								scriptPNJDial.Text(textLine);
								scriptPNJDial.Choice(choices);
								textLine = new UnityScript.Lang.Array();
								choices  = new UnityScript.Lang.Array();
							}
							else
							{
								scriptPNJDial.Text(textLineEn);
								scriptPNJDial.Choice(choicesEn);
								textLineEn = new UnityScript.Lang.Array();
								choicesEn  = new UnityScript.Lang.Array();
							}
							
							if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
							{
								choixFait = scriptPNJDial.ValidateChoice();
								ClearArrays();
								
								if (choixFait == 0)
								{
									End(0);
								}
							}
						}
						else
						{
							// Block 5: the player said they can't pay, and the NPC takes them for
							// free; its single choice leads to block 6.
							if (scriptPNJDial.blocDisplayed == 5)
							{
								textLine.Push("Hmm... Bon, aller, vu que tu m\'as l\'air bien sympa.");
								textLine.Push("Je vais quand-mêm\' t\'laisser faire le voyage. J\'ai aucun client aujourd\'hui d\'t\'façon...");
								choices.Push("Super ! Merci !");
								
								textLineEn.Push("Well... You look like a nice person.");
								textLineEn.Push("I\'ll let you make the trip. I got no customer today anyway...");
								choicesEn.Push("Great ! Thank you !");
								
								if (language == 1)
								{
									scriptPNJDial.Text(textLine);
									scriptPNJDial.Choice(choices);
									textLine = new UnityScript.Lang.Array();
									choices  = new UnityScript.Lang.Array();
								}
								else
								{
									scriptPNJDial.Text(textLineEn);
									scriptPNJDial.Choice(choicesEn);
									textLineEn = new UnityScript.Lang.Array();
									choicesEn  = new UnityScript.Lang.Array();
								}
								
								if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
								{
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									
									if (choixFait == 0)
									{
										Jump(6);
									}
								}
							}
							else
							{
								// Block 6: the free passenger is urged to leave; both choices end
								// at block 3, but only "ready" opens the Door.
								if (scriptPNJDial.blocDisplayed == 6)
								{
									textLine.Push("Hey ! Dépêches toi un peu !");
									textLine.Push("J\'ai hâte de voir une... une amie... sur le continent.");
									choices.Push("C\'est bon, en avant !");
									choices.Push("Encore un petit moment...");
									
									textLineEn.Push("Hey ! Hurry up a little !");
									textLineEn.Push("I can\'t wait to see a... a girl... on the continent.");
									choicesEn.Push("Fine, fine. I\'m ready !");
									choicesEn.Push("Wait a little more, I\'m not ready yet");
									
									if (language == 1)
									{
										scriptPNJDial.Text(textLine);
										scriptPNJDial.Choice(choices);
										textLine = new UnityScript.Lang.Array();
										choices  = new UnityScript.Lang.Array();
									}
									else
									{
										scriptPNJDial.Text(textLineEn);
										scriptPNJDial.Choice(choicesEn);
										textLineEn = new UnityScript.Lang.Array();
										choicesEn  = new UnityScript.Lang.Array();
									}
									
									if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
									{
										choixFait = scriptPNJDial.ValidateChoice();
										ClearArrays();
										
										// Same steps as block 2's departure: close with next block
										// 3 and open the Door.
										if (choixFait == 0)
										{
											End(3);
											UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Door"), "Open", new object[]{}, typeof(UnityEngine.MonoBehaviour))
											;
											End(3);
										}
										
										if (choixFait == 1)
										{
											End(3);
										}
									}
								}
								else
								{
									// Block 2000 and the final else both show the error screen;
									// they differ only in the warning logged.
									if (scriptPNJDial.blocDisplayed == 2000)
									{
										ClearArrays();
										textLine[0] = "### Erreur dans le dialogue ###";
										textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-studio.example ###";
										choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
										choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
										
										textLineEn[0] = "### Error in the dialogue ###";
										textLineEn[1] = "### Thanks to feed back to the dev: contact@game-studio.example ###";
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
										
										// Only textLine is replaced here; the other three arrays
										// are rebuilt by ClearArrays on the next error frame.
										textLine = new UnityScript.Lang.Array();
										
										if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
										{
											choixFait = scriptPNJDial.ValidateChoice();
											ClearArrays();
											
											if (choixFait == 0)
											{
												End(0);
											}
											else
											{
												// Choice 1 prints a console hint before closing;
												// both choices reset the next start block to 0.
												if (choixFait == 1)
												{
													UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
													End(0);
												}
											}
										}
										
										// Logged every frame this block is shown, not only on
										// Enter.
										UnityEngine.Debug.LogWarning(String.Concat(name, ".js | Un choix n\'est pas assigné"));
									}
									else
									{
										// Any block number not handled above lands here; for
										// example, blocDisplayed 7 logs "<object name>.js | Le
										// bloc de texte 7 n'existe pas" each frame.
										ClearArrays();
										textLine[0] = "### Erreur dans le dialogue ###";
										textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-studio.example ###";
										choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
										choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
										
										textLineEn[0] = "### Error in the dialogue ###";
										textLineEn[1] = "### Thanks to feed back to the dev: contact@game-studio.example ###";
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
										
										if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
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
													UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
													End(0);
												}
											}
										}
										
										UnityEngine.Debug.LogWarning(String.Concat(String.Concat(String.Concat(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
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
	/// Resets all four arrays after a choice is validated and in End. Both choice arrays get
	/// numberOfChoicesMax slots; the French one is filled with empty strings. The text arrays start
	/// with zero elements.
	/// </summary>
	public virtual void  ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = String.Empty;
		}
		
		for (int i = 0; i < textLine.length; i++)
		{
			textLine[i] = String.Empty;
		}
	}
	
	/// <summary>
	/// Moves to another block without closing the window; on the next frame Dialogue renders the
	/// new block.
	/// </summary>
	public virtual void  Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts PNJDialogue's Display(false) coroutine to close the window, then sets the block the
	/// next conversation opens on. Save is called after that assignment, so it runs with the new
	/// block number in place.
	/// </summary>
	public virtual void  End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks this NPC hostile and starts PNJ's AddToEnemies coroutine with the object tagged
	/// "Player".
	/// </summary>
	public virtual void  AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(UnityEngine.GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// Leaves exactly one faction flag set for the five recognised names; any other string leaves
	/// all five false.
	/// </summary>
	public virtual void  ChangeFaction(string faction)
	{
		// All flags are cleared first so the NPC never keeps its old faction alongside the new
		// one.
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		
		if (faction == "NPC")
		{
			scriptPNJ.npcFaction = true;
		}
		else
		{
			if (faction == "madNPC")
			{
				scriptPNJ.madNPCFaction = true;
			}
			else
			{
				if (faction == "evilNPC")
				{
					scriptPNJ.evilNPCFaction = true;
					// Hostile factions ("evilNPC" and "monster") also disable the dialogue
					// component, so talking to the NPC no longer runs.
					scriptPNJDial.enabled = false;
				}
				else
				{
					if (faction == "monster")
					{
						scriptPNJ.monsterFaction = true;
						scriptPNJDial.enabled = false;
					}
					else
					{
						if (faction == "passiveMonster")
						{
							scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets both language names on PNJ. The dialogue's name label is repositioned and fetched again
	/// only when its current name matches neither new name, so renaming to the shown name does
	/// nothing more.
	/// </summary>
	public virtual void  ChangeName(string newName, string newNameEn)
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
	/// Checks the root's tag so a hit on any child collider of the player counts. It caches the
	/// same player components as Start.
	/// </summary>
	public virtual void  OnTriggerEnter(UnityEngine.Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			this.playerName = (String) (UnityScript.Lang.UnityRuntimeServices.GetProperty((col.transform.root.GetComponent("StatsPlayer") as StatsPlayer), "playerName"));
			Switches = ((Switches) col.transform.root.GetComponent("Switches"));
			Inventaire = ((Inventory) col.transform.root.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer) col.transform.root.GetComponent("StatsPlayer"));
			// Read again on each entry, so a language change in PlayerPrefs applies from the next
			// time the player comes near.
			language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Disables this component when the class index matches a set flag: 0 with disableIfMage, 1
	/// with disableIfArcher, 2 with disableIfKnight. Other values disable nothing.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			this.enabled = false;
		}
		else
		{
			if (classeJoueur == 1 && disableIfArcher)
			{
				this.enabled = false;
			}
			else
			{
				if (classeJoueur == 2)
				{
					if (disableIfKnight)
					{
						this.enabled = false;
					}
				}
			}
		}
		
		// Stored whether or not the component was disabled.
		playerClass = classeJoueur;
	}
	
	public virtual void  Main()
	{
	}
}
