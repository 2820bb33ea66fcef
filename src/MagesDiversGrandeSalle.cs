/*
 * Drives what several interchangeable non-player characters in a hall say, choosing a two-line
 * remark by the Inspector-set speaker index and by the player's language setting. Each frame,
 * Update checks whether the sibling PNJDialogue component is showing. If it is, Dialogue or
 * DialogueEn pushes the lines and a single choice into that component, then polls for Return or
 * keypad Enter. On confirmation, most speakers add the "ragoutPasBon" switch to the player's
 * Switches component, and End hides the box and resets the block to 0. The player's Switches
 * reference and the language are captured when the player enters this object's trigger, and
 * clicking the object refreshes the language.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MagesDiversGrandeSalle : MonoBehaviour
{
	/// <summary>
	/// The player's switch store, assigned only in OnTriggerEnter; the confirm branches that call
	/// AddSwitch rely on the player having entered the trigger before confirming.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// The dialogue component on the same object, looked up in Start and dereferenced by Update on
	/// every frame.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	/// <summary>
	/// Lines for the current block; after they are handed to PNJDialogue.Text, the field is
	/// replaced with a fresh array so the next frame's Push calls start from zero lines.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Selects which speaker this instance plays: values 0 through 7 have lines, and any other
	/// value falls through to the error block.
	/// </summary>
	public int numeroMage;
	/// <summary>
	/// Index returned by ValidateChoice; only 0 leads to End, and every block offers exactly one
	/// choice in slot 0.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// The constructor runs before Unity applies serialized values, so it sizes the arrays with the
	/// initializer value of 3; ClearArrays rereads the field and uses any Inspector value.
	/// </summary>
	public int numberOfChoicesMax = 3;
	/// <summary>
	/// Passed to PNJDialogue.Choice; only slot 0 is written, so the remaining slots hold null until
	/// ClearArrays fills them with empty strings.
	/// </summary>
	private string[] choices;
	private string[] choicesEn;
	/// <summary>
	/// 1 routes Update to the French Dialogue; every other value, including the PlayerPrefs default
	/// of 0, routes to DialogueEn.
	/// </summary>
	private int language;
	
	/// <summary>
	/// Allocates both choice arrays up front so that Dialogue can write slot 0 on the first
	/// displayed frame, before any ClearArrays call.
	/// </summary>
	public MagesDiversGrandeSalle()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	public virtual void Start()
	{
		// Found by type name on this GameObject; if the component is absent, the field stays null
		// and Update fails on its first access.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}
	
	public virtual void Update()
	{
		bool @true = true;
		// Nothing runs while the box is hidden; the local true is compared directly with the
		// displayed flag.
		if (scriptPNJDial.displayed == @true)
		{
			// Called on every displayed frame, so the text and choice are sent again each frame
			// and the Enter key is polled in the same pass.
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
	
	public virtual void OnMouseDown()
	{
		// Clicking the speaker rereads the saved language, so a setting changed since the trigger
		// entry applies to this conversation.
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	/// <summary>
	/// Every speaker branch requires blocDisplayed 0, and End resets it to 0, so each speaker has
	/// one block that replays on every opening. Example: with numeroMage 3 and block 0, the two
	/// lines and "..." are shown; pressing Enter adds the switch, ValidateChoice returns 0, and
	/// End(0) closes the box.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 0)
		{
			// Push appends; the array was replaced on the previous frame, so the component
			// receives exactly these two lines.
			textLine.Push("Beurk, le ragoût est vraiment pas fameux !");
			textLine.Push("Il goute la terre.");
			scriptPNJDial.Text(textLine);
			// A fresh array is swapped in after Text, so the component keeps its own reference
			// while this script starts empty next frame.
			textLine = new UnityScript.Lang.Array();
			choices[0] = "...";
			scriptPNJDial.Choice(choices);
			// GetKeyDown is true only on the frame the key goes down, so holding Enter confirms
			// once.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// Records that the player heard a remark about the stew; it is set before the
				// choice is validated.
				Switches.AddSwitch("ragoutPasBon");
				choixFait = scriptPNJDial.ValidateChoice();
				// Clearing after ValidateChoice leaves the next frame with empty lines and
				// choices, even when End is not reached.
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
		}
		else
		{
			if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 1)
			{
				textLine.Push("Quelqu'un devrait aller engueuler les cuistots !");
				textLine.Push("Ce ragoût est dégoutant !");
				scriptPNJDial.Text(textLine);
				textLine = new UnityScript.Lang.Array();
				choices[0] = "...";
				scriptPNJDial.Choice(choices);
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					Switches.AddSwitch("ragoutPasBon");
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
				if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 2)
				{
					textLine.Push("Il est trop bon ce ragoût !");
					textLine.Push("Ca change vraiment de ce qu'on nous sert d'habitude.");
					scriptPNJDial.Text(textLine);
					textLine = new UnityScript.Lang.Array();
					choices[0] = "...";
					scriptPNJDial.Choice(choices);
					if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
					{
						Switches.AddSwitch("ragoutPasBon");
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
					if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 3)
					{
						textLine.Push("Hey ! Tu devrais gouter le ragoût, il goute vraiment bizarre.");
						textLine.Push("C'est plutot bon.");
						scriptPNJDial.Text(textLine);
						textLine = new UnityScript.Lang.Array();
						choices[0] = "...";
						scriptPNJDial.Choice(choices);
						if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
						{
							Switches.AddSwitch("ragoutPasBon");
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
						if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 4)
						{
							textLine.Push("Moi je le trouve bon ce repas.");
							textLine.Push("Mais c'est vrai qu'il goûte pas comme d'habitude.");
							scriptPNJDial.Text(textLine);
							textLine = new UnityScript.Lang.Array();
							choices[0] = "...";
							scriptPNJDial.Choice(choices);
							if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
							{
								Switches.AddSwitch("ragoutPasBon");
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
							if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 5)
							{
								textLine.Push("J'aime pas qu'on me regarde manger...");
								textLine.Push("Allez, ouste !");
								scriptPNJDial.Text(textLine);
								textLine = new UnityScript.Lang.Array();
								choices[0] = "...";
								scriptPNJDial.Choice(choices);
								if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
								{
									// Speakers 5 and 6 confirm without adding the stew switch,
									// unlike speakers 0 to 4 and 7.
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
								if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 6)
								{
									textLine.Push("Omnom nom nom...");
									textLine.Push("*BUUUURP*...nom nom nom");
									scriptPNJDial.Text(textLine);
									textLine = new UnityScript.Lang.Array();
									// This speaker offers a spoken reaction instead of the silent
									// "..." choice used by the others.
									choices[0] = "Eurk !";
									scriptPNJDial.Choice(choices);
									if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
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
									if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 7)
									{
										textLine.Push("Ils ont dû changer de cuistot ou quoi...");
										textLine.Push("J'ai jamais mangé un truc pareil...");
										scriptPNJDial.Text(textLine);
										textLine = new UnityScript.Lang.Array();
										choices[0] = "...";
										scriptPNJDial.Choice(choices);
										if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
										{
											Switches.AddSwitch("ragoutPasBon");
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
										// Reached when no speaker branch matched, meaning the
										// block is not 0 or numeroMage is outside 0 to 7; block
										// 2000 gets the unassigned-choice warning, and every other
										// value gets the missing-block warning.
										if (scriptPNJDial.blocDisplayed == 2000)
										{
											// Both error lines are written by index into slots 0
											// and 1 instead of pushed.
											textLine[0] = "### Erreur dans le dialogue ###";
											textLine[1] = "### Merci de le signaler au développeur du jeu: support@jeu.example ###";
											scriptPNJDial.Text(textLine);
											choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
											scriptPNJDial.Choice(choices);
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												if (choixFait == 0)
												{
													End(0);
												}
											}
											// Logged on every frame this block is displayed, not
											// only when Enter is pressed.
											Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
										}
										else
										{
											textLine[0] = "### Erreur dans le dialogue ###";
											textLine[1] = "### Merci de le signaler au développeur du jeu: support@jeu.example ###";
											scriptPNJDial.Text(textLine);
											choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
											scriptPNJDial.Choice(choices);
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												if (choixFait == 0)
												{
													End(0);
												}
											}
											// RuntimeServices.op_Addition concatenates the object
											// name with the block number; for example, block 5
											// logs the name followed by ".js | Le bloc de texte 5
											// n'existe pas".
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
	
	/// <summary>
	/// Mirrors Dialogue branch for branch with English lines, the same switch, the same End(0) and
	/// the same French error block and warnings, so a change to the flow of one method has to be
	/// copied into the other.
	/// </summary>
	public virtual void DialogueEn()
	{
		if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 0)
		{
			textLine.Push("Eurk, the stew isn't excellent !");
			textLine.Push("It tastes like mud.");
			scriptPNJDial.Text(textLine);
			textLine = new UnityScript.Lang.Array();
			choices[0] = "...";
			scriptPNJDial.Choice(choices);
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				Switches.AddSwitch("ragoutPasBon");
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
			if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 1)
			{
				textLine.Push("Somebody should bawl out the cooks !");
				textLine.Push("This stew is disgusting !");
				scriptPNJDial.Text(textLine);
				textLine = new UnityScript.Lang.Array();
				choices[0] = "...";
				scriptPNJDial.Choice(choices);
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					Switches.AddSwitch("ragoutPasBon");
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
				if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 2)
				{
					textLine.Push("Hmmm, this stew is delicious !");
					textLine.Push("Didn't eat something like that since my tour on the islands.");
					scriptPNJDial.Text(textLine);
					textLine = new UnityScript.Lang.Array();
					choices[0] = "...";
					scriptPNJDial.Choice(choices);
					if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
					{
						Switches.AddSwitch("ragoutPasBon");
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
					if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 3)
					{
						textLine.Push("Hey ! You should taste the stew, it's really weird.");
						textLine.Push("That's kinda good.");
						scriptPNJDial.Text(textLine);
						textLine = new UnityScript.Lang.Array();
						choices[0] = "...";
						scriptPNJDial.Choice(choices);
						if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
						{
							Switches.AddSwitch("ragoutPasBon");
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
						if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 4)
						{
							textLine.Push("I personnaly love this meal.");
							textLine.Push("But it's true it's unusual.");
							scriptPNJDial.Text(textLine);
							textLine = new UnityScript.Lang.Array();
							choices[0] = "...";
							scriptPNJDial.Choice(choices);
							if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
							{
								Switches.AddSwitch("ragoutPasBon");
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
							if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 5)
							{
								textLine.Push("I don't like when somebody watch me eat...");
								textLine.Push("Go away !");
								scriptPNJDial.Text(textLine);
								textLine = new UnityScript.Lang.Array();
								choices[0] = "...";
								scriptPNJDial.Choice(choices);
								if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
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
								if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 6)
								{
									textLine.Push("Omnom nom nom...");
									textLine.Push("*BUUUURP*...nom nom nom");
									scriptPNJDial.Text(textLine);
									textLine = new UnityScript.Lang.Array();
									choices[0] = "Eurk !";
									scriptPNJDial.Choice(choices);
									if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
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
									if (scriptPNJDial.blocDisplayed == 0 && numeroMage == 7)
									{
										textLine.Push("They've probably replace the chef...");
										textLine.Push("I'd never ate something like that...");
										scriptPNJDial.Text(textLine);
										textLine = new UnityScript.Lang.Array();
										choices[0] = "...";
										scriptPNJDial.Choice(choices);
										if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
										{
											Switches.AddSwitch("ragoutPasBon");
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
										if (scriptPNJDial.blocDisplayed == 2000)
										{
											textLine[0] = "### Erreur dans le dialogue ###";
											textLine[1] = "### Merci de le signaler au développeur du jeu: support@jeu.example ###";
											scriptPNJDial.Text(textLine);
											choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
											scriptPNJDial.Choice(choices);
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												if (choixFait == 0)
												{
													End(0);
												}
											}
											Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
										}
										else
										{
											textLine[0] = "### Erreur dans le dialogue ###";
											textLine[1] = "### Merci de le signaler au développeur du jeu: support@jeu.example ###";
											scriptPNJDial.Text(textLine);
											choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
											scriptPNJDial.Choice(choices);
											if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
											{
												choixFait = scriptPNJDial.ValidateChoice();
												ClearArrays();
												if (choixFait == 0)
												{
													End(0);
												}
											}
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
	
	public virtual void ClearArrays()
	{
		// A new array of numberOfChoicesMax slots replaces the old one, so an Inspector-set size
		// takes effect from the first reset.
		choices = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		int index = 0;
		// The checked block makes the integer arithmetic throw on overflow instead of wrapping;
		// with a handful of slots, neither counter approaches that limit.
		checked
		{
			int length = choices.Length;
			while (index < length)
			{
				// Empty strings replace the nulls of a new array before the next Choice call
				// receives it.
				choices[index] = string.Empty;
				index++;
			}
		}
		int index2 = 0;
		checked
		{
			int lineCount = textLine.length;
			while (index2 < lineCount)
			{
				textLine[index2] = string.Empty;
				index2++;
			}
		}
	}
	
	/// <summary>
	/// Moves to another block without closing the box; Dialogue reads the new number on the next
	/// displayed frame.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Closes the conversation: the hide runs as a coroutine started on this behaviour, while the
	/// block number and arrays are reset immediately in the same frame.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		// Resetting to 0 here is what makes the speaker's only block show again on the next
		// opening.
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		// Comparing the root's tag lets any child collider of the player trigger the capture.
		if (col.transform.root.tag == "Player")
		{
			// Cached for the AddSwitch calls in the confirm branches; nothing else assigns this
			// field.
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Component statsPlayerComponent = col.transform.root.GetComponent("StatsPlayer");
			// Read again here so the language matches the saved setting when the player
			// approaches.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	public virtual void Main()
	{
	}
}
