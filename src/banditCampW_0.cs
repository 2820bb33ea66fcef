/*
 * Runs a branching NPC conversation as a state machine keyed on scriptPNJDial.blocDisplayed. While
 * the dialogue is displayed, Update calls Dialogue every frame; Dialogue rebuilds the current
 * block's lines and choices, hands them to the PNJDialogue component, and on Return or keypad
 * Enter reads the validated choice index and routes to another block. Jump changes the block while
 * the conversation stays open. End closes the display, stores the block the next conversation
 * starts from, and saves. The player's Switches, Inventory and StatsPlayer references and the
 * language setting are fetched in Start when displayRightAway is set, or else when the player
 * enters the trigger, and Dialogue needs them in place before it runs.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

/// <summary>
/// Attached next to a PNJDialogue and a PNJ component on the same GameObject; Start looks both up
/// by name and every block reads or writes PNJDialogue state.
/// </summary>
[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/banditCampW_0")]
public class banditCampW_0 : MonoBehaviour
{
	/// <summary>
	/// The player's switch store. It is queried for "passeSylBanditsWest" both when building
	/// choices and when routing, so the extra choice and its branch stay in step.
	/// </summary>
	Switches Switches;
	/// <summary>
	/// The dialogue component that owns displayed, blocDisplayed, the text and choice display,
	/// ValidateChoice, Display and Save; this class only feeds it content and changes its block.
	/// </summary>
	PNJDialogue scriptPNJDial;
	/// <summary>
	/// Used only by AttackPlayer and ChangeFaction.
	/// </summary>
	PNJ scriptPNJ;
	/// <summary>
	/// Used to change the player's gold through GetGold: a negative amount takes gold and a
	/// positive amount gives it.
	/// </summary>
	StatsPlayer scriptStatsPlayer;
	/// <summary>
	/// Used only for the HasGold(5) checks in block 4, both when offering the paying choice and
	/// again when the choice is confirmed.
	/// </summary>
	Inventory Inventaire;
	/// <summary>
	/// Lines for the current block, pushed fresh on every frame. The array is replaced right after
	/// it is handed to Text, so the next frame's pushes do not stack onto the previous frame's
	/// lines.
	/// </summary>
	Array textLine = new Array();
	/// <summary>
	/// The set of lines shown when language is anything other than 1. It gets the same
	/// push-then-replace handling as textLine.
	/// </summary>
	Array textLineEn = new Array();
	/// <summary>
	/// Index returned by ValidateChoice, counted from 0 in the order choices were pushed for the
	/// block, so the push order of each block defines which index goes where.
	/// </summary>
	int choixFait;
	/// <summary>
	/// Slot count ClearArrays gives the choice arrays; with the default of 4, each array holds four
	/// empty strings after a clear.
	/// </summary>
	public int numberOfChoicesMax = 4;
	Array choices = new Array();
	Array choicesEn = new Array();
	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; only the value 1 selects textLine and
	/// choices, and every other value selects textLineEn and choicesEn.
	/// </summary>
	int language;
	/// <summary>
	/// Read from the player's StatsPlayer through a late-bound property lookup rather than a typed
	/// field access.
	/// </summary>
	string playerName;
	/// <summary>
	/// VerifyClass disables this component when it receives class 0 and this flag is set; the two
	/// flags below do the same for classes 1 and 2.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// The last class index passed to VerifyClass, stored whether or not the component was
	/// disabled.
	/// </summary>
	int playerClass;
	/// <summary>
	/// Caches the dialogue and NPC components from this GameObject. Player-side references are
	/// fetched here only when the dialogue opens at once; otherwise they stay unset until
	/// OnTriggerEnter fills them. This assumes a Player-tagged object that carries StatsPlayer,
	/// Switches and Inventory.
	/// </summary>
	public virtual void Start ()
	{
		scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
		scriptPNJ = (PNJ) GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = ((string) UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"));
			Switches = (Switches) player.GetComponent("Switches");
			Inventaire = (Inventory) player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// The current block is rebuilt only while the dialogue is shown. Because this runs every
	/// frame, each block's push, display and key check repeats every frame until a confirm key is
	/// pressed.
	/// </summary>
	public virtual void Update ()
	{
		if (scriptPNJDial.displayed)
			{
				Dialogue();
			}
	}

	/// <summary>
	/// Dispatches on blocDisplayed. Each block pushes its lines and choices, displays them for the
	/// current language, then on a confirm key validates the choice, clears the arrays and calls
	/// Jump or End. A selected index that no branch handles leaves the block unchanged, so the same
	/// block is shown again on the next frame.
	/// </summary>
	public virtual void Dialogue ()
	{
		// Entry block. Choice 0 goes to block 1 and choice 1 closes the dialogue at block 0.
		// Choice 2 asks about the pass to Syl and leads to block 28 only when the switch is set.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("[A lui-même] Pffff...");
			textLine.Push("J\'y arriverai jamais...");
			choices.Push("Un problème ?");
			choices.Push("[Le laisser tranquille]");
			// When the switch is missing, a single-space choice takes the third slot, so the
			// positions of the other choices and the index routing below stay the same either way.
			if(Switches.HasSwitch("passeSylBanditsWest"))
			{
				choices.Push("Je cherche a me procurer un laissez-passer pour Syl");
			} 
			else
			{
				choices.Push(" ");
			};
			textLineEn.Push("");
			textLineEn.Push("");
			// The chosen arrays are shown, then replaced by empty ones so the next frame starts
			// from scratch; the other language's arrays are left for ClearArrays to reset.
			if(language == 1)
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
			};
			// GetKeyDown is true only on the frame the key goes down, so one press validates one
			// choice even though this code runs every frame.
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are cleared before routing, so the block shown next starts from empty
				// lines and choices.
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(1);
				};
				if(choixFait == 1)
				{
					End(0);
				};
				// The switch is checked again at confirm time. Picking the placeholder without the
				// switch jumps back to block 0, which simply redraws the entry block.
				if(choixFait == 2 && Switches.HasSwitch("passeSylBanditsWest"))
				{
					Jump(28);
				}
				else if(choixFait == 2 && !(Switches.HasSwitch("passeSylBanditsWest")))
				{
					Jump(0);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 1)
		{
			// Continues to block 2, which closes the dialogue with block 3 as the next starting
			// point.
			textLine.Push("Hein ?! Oh, salut !");
			textLine.Push("Bah, non rien, juste que je suis nul comme bandit...");
			choices.Push("Ah ?");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(2);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("J\'ai voulu voler ses bonbons à un enfant l\'autre jour...");
			textLine.Push("Même ça j\'ai raté !");
			choices.Push("C\'est ballot...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					// Closing here with block 3 means later conversations open on block 3, which
					// closes on itself.
					End(3);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Ah tiens, c\'est toi.");
			textLine.Push("J\'ai pas trop le moral là, j\'ai pas envie de parler.");
			choices.Push("Oh, d\'accord");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					// Block 3 ends on itself, so every conversation after this one shows the same
					// brush-off line until something else sets blocDisplayed.
					End(3);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 4)
		{
			// Mock robbery. The paying choice is offered only when the inventory holds at least 5
			// gold; otherwise a single-space placeholder keeps the slot.
			textLine.Push("FILE MOI TA BOURSE !!");
			textLine.Push("ALLEZ VITE, SINON J\'TE... j\'te... Heu... j\'te découpe ?");
			choices.Push("Hola ! Du calme !");
			if(Inventaire.HasGold(5))
			{
				choices.Push("[Paniquer et lui donner 5 pièces d\'or]");
			} 
			else
			{
				choices.Push(" ");
			};
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(5);
				};
				// Gold is checked again at confirm time before 5 is taken. Worked numbers: paying
				// takes 5 here, and either answer in block 7 gives back 8, so the player ends up 3
				// gold ahead.
				if(choixFait == 1 && Inventaire.HasGold(5))
				{
					scriptStatsPlayer.GetGold((-5));
					Jump(6);
				}
				else if(choixFait == 1 && !(Inventaire.HasGold(5)))
				{
					// Covers the placeholder pick, or a player who no longer has 5 gold at confirm
					// time: it stays on block 4 and takes nothing.
					Jump(4);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 5)
		{
			// Reached by the non-paying choice; it closes with block 10 as the next starting
			// point.
			textLine.Push("Ah ! Non, tu fais erreur !");
			textLine.Push("Je m\'entrainais juste, c\'est tout. J\'ai un peu du mal a trouver la bonne phrase d\'accroche...");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(10);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 6)
		{
			// Reached only after paying in block 4; it leads to block 7, where the gold is
			// returned.
			textLine.Push("Super ! Ca marche !");
			textLine.Push("Ma phrase d\'accroche fonctionne !");
			choices.Push("Hein ?");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(7);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 7)
		{
			// Both answers give the same 8 gold and differ only in the reply block, 9 for the
			// first and 8 for the second.
			textLine.Push("Je cherche une bonne phrase d\'accroche pour aborder les gens.");
			textLine.Push("Apparemment celle-là est bien !");
			choices.Push("[Mentir] Bof, je... je faisais semblant !");
			choices.Push("J\'ai eu super peur oui ! Espèce de cinglé !");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					// GetGold runs before Jump, inside the single key-down frame, so the 8 gold is
					// given once per confirm.
					scriptStatsPlayer.GetGold(8);
					Jump(9);
				};
				if(choixFait == 1)
				{
					scriptStatsPlayer.GetGold(8);
					Jump(8);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 8)
		{
			// Reply to the second answer of block 7; it closes the dialogue with block 10 as the
			// next starting point.
			textLine.Push("Désolé pour ça.");
			textLine.Push("Merci pour ton aide en tout cas, tiens, revoilà ton argent avec un petit bonus.");
			choices.Push("Merci !");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(10);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 9)
		{
			// Reply to the first answer of block 7; it ends the same way as block 8.
			textLine.Push("Ah ah, c\'est ça oui !");
			textLine.Push("Allez, revoilà ton argent, avec un petit bonus pour m\'avoir aidé.");
			choices.Push("Merci !");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(10);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 10)
		{
			// Resting block for this path. Leaving ends on block 10 again. With the switch set,
			// choice 1 leads to block 29; without it, the placeholder choice stays on block 10.
			textLine.Push("Ton fric, je veux que tu me donnes ton fric !... Hmm... non...");
			textLine.Push("Tu voudrais pas tâter de mon épée ! Si ?... Mouais, bof...");
			choices.Push("[Le laisser tranquille]");
			if(Switches.HasSwitch("passeSylBanditsWest"))
			{
				choices.Push("Je cherche un laissez-passer pour Syl");
			} 
			else
			{
				choices.Push(" ");
			};
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(10);
				};
				// The switch check is repeated at confirm time so the routing matches whatever the
				// choice list showed.
				if(choixFait == 1 && Switches.HasSwitch("passeSylBanditsWest"))
				{
					Jump(29);
				}
				else if(choixFait == 1 && !(Switches.HasSwitch("passeSylBanditsWest")))
				{
					Jump(10);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 11)
		{
			// Closes on itself with block 11, so this single exchange repeats on every later
			// conversation.
			textLine.Push("Chuuuuut !");
			textLine.Push("J\'essaye d\'écouter les papillons voler !");
			choices.Push("...ok...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(11);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 12)
		{
			// Nothing else in Dialogue routes into this block. Its two answers lead to blocks 13
			// and 14, and both of those close with block 15.
			textLine.Push("Shhht ! T\'as entendu ?!");
			textLine.Push("C\'était quoi ?! Ca me file la frousse de vivre comme ça dehors !");
			choices.Push("C\'est pas facile tous les jours");
			choices.Push("Boarf, moi ça ne me pose pas de problème");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(13);
				};
				if(choixFait == 1)
				{
					Jump(14);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 13)
		{
			// Closes with block 15 as the next starting point.
			textLine.Push("Moi ce que j\'aimerais c\'est pouvoir dormir dans un vrai lit !");
			textLine.Push("Mais voler c\'est tellement drôle !");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(15);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 14)
		{
			// Closes with block 15 as the next starting point, the same as block 13.
			textLine.Push("T\'as bien de la chance !");
			textLine.Push("Moi j\'aimerais une vie plus simple...");
			choices.Push("Je vois...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(15);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 15)
		{
			// Closes on itself with block 15, so later conversations keep showing this block.
			textLine.Push("...Ces craquements...");
			textLine.Push("Ces craquements dans les bois vont me rendre dingue !");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(15);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 16)
		{
			// Nothing else in Dialogue routes into this block. Its three answers lead to blocks
			// 17, 18 and 22, and every path through them ends with block 20 as the next starting
			// point.
			textLine.Push("Ce mage me file les jetons !");
			textLine.Push("Toujours a murmurer des trucs incensés... Il met tout le monde mal à l\'aise !");
			choices.Push("Quel mage ?");
			choices.Push("Il me fait peur aussi");
			choices.Push("Je suis sûr que c\'est un chic type");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(17);
				};
				if(choixFait == 1)
				{
					Jump(18);
				};
				if(choixFait == 2)
				{
					Jump(22);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 17)
		{
			// Leads to block 18, the same block the second answer of block 16 reaches directly.
			textLine.Push("Un mage nous a rejoint il y a peu. Il ne sort jamais de la grotte.");
			textLine.Push("Il aime mieux son dieu que l\'argent, ça me semble clair.");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(18);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 18)
		{
			// Leads to block 19, which blocks 22 and 23 also route into.
			textLine.Push("Et puis ce symbole qu\'il dessine partout... Brrr...");
			textLine.Push("Il me file les jetons.");
			choices.Push("Un symbole ?");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(19);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 19)
		{
			// Shared block reached from blocks 18, 22 and 23. Answers 0 and 2 close with block 20;
			// answer 1 goes to block 21, which also closes with block 20.
			textLine.Push("Il parrait que ca représente un oeil, l\'oeil de son dieu.");
			textLine.Push("Ca pousserait ce... Tek ? Pek ? Enfin, son dieu a soutenir son attention sur la zone où c\'est tracé.");
			choices.Push("Flippant !");
			choices.Push("J\'espère qu\'il n\'en a pas tracé un dans les toilettes !");
			choices.Push("D\'accord");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(20);
				};
				if(choixFait == 1)
				{
					Jump(21);
				};
				if(choixFait == 2)
				{
					End(20);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 20)
		{
			// Closes on itself with block 20, the resting block of the whole mage branch.
			textLine.Push("*Il frissonne* Il psalmodie toute la nuit...");
			textLine.Push("Ca me rend cinglé !");
			choices.Push("J\'imagine");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(20);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 21)
		{
			// Reached only from answer 1 of block 19; it closes with block 20.
			textLine.Push("Héhé, ouais !");
			textLine.Push("Enfin, on se marre mais je suis sûr qu\'un jour il va tous nous découper...");
			choices.Push("Brrr....");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(20);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 22)
		{
			// Answers 0 and 1 both lead to block 19, and answer 2 leads to block 23.
			textLine.Push("Un chic type ?!");
			textLine.Push("Non mais tu as vu ces symboles qu\'il trace partout ?!");
			choices.Push("Quels symboles ?");
			choices.Push("Oui... C\'est un peu effrayant...");
			choices.Push("Ca met un peu de couleur dans la grotte");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(19);
				};
				if(choixFait == 1)
				{
					Jump(19);
				};
				if(choixFait == 2)
				{
					Jump(23);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 23)
		{
			// Answers 0 and 1 close with block 20, and answer 2 goes back to block 19, so the loop
			// between blocks 19, 22 and 23 always ends at block 20.
			textLine.Push("Ouais enfin, je ne serais pas surpris qu\'il en peigne bientot d\'autres avec notre sang...");
			textLine.Push("Il me fout vraiment les jetons !");
			choices.Push("Boarf, n\'importe quoi...");
			choices.Push("Brrr....");
			choices.Push("Ca représente quoi au fait ?");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(20);
				};
				if(choixFait == 1)
				{
					End(20);
				};
				if(choixFait == 2)
				{
					Jump(19);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 24)
		{
			// Block 31 closes into this block. Choice 2 uses the same switch placeholder pattern
			// as block 0 and leads to block 30 when the switch is set; the placeholder without the
			// switch stays on block 24.
			textLine.Push("!!!! Hey !!!!");
			textLine.Push("Ne dis à personne que tu m\'a vu trainer ici ! D\'accord ?");
			choices.Push("D\'accord !");
			choices.Push("Qu\'est-ce que tu fabriques ici ?");
			if(Switches.HasSwitch("passeSylBanditsWest"))
			{
				choices.Push("Je cherche un laissez-passer pour entrer à Syl");
			} 
			else
			{
				choices.Push(" ");
			};
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(25);
				};
				if(choixFait == 1)
				{
					Jump(25);
				};
				if(choixFait == 2 && Switches.HasSwitch("passeSylBanditsWest"))
				{
					Jump(30);
				}
				else if(choixFait == 2 && !(Switches.HasSwitch("passeSylBanditsWest")))
				{
					Jump(24);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 25)
		{
			// Answer 0 closes with block 25, so later conversations reopen here; answer 1 goes
			// through block 26 to the block 27 rest state.
			textLine.Push("Je faisais juste...");
			textLine.Push("...du rangement ! Je fais un peu de rangement !");
			choices.Push("D\'accord");
			choices.Push("Tu ne serais pas plutot en train de voler tes camarades ?");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(25);
				};
				if(choixFait == 1)
				{
					Jump(26);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 26)
		{
			// Closes with block 27 as the next starting point.
			textLine.Push("Hein ?! Moi ? Voler !");
			textLine.Push("Non, non, tu fais erreur... Voler c\'est vraiment pas mon genre...");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(27);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 27)
		{
			// Closes on itself with block 27, so this exchange repeats from then on.
			textLine.Push("Tu devrais partir...");
			textLine.Push("Tu me gênes un peu là...");
			choices.Push("D\'accord");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(27);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 28)
		{
			// Reached from the pass question in block 0; it closes back at block 0, so the entry
			// block is offered again next time.
			textLine.Push("Un laissez-passer ?");
			textLine.Push("Je n\'ai pas ça en stock....");
			choices.Push("D\'accord");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(0);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 29)
		{
			// Reached from the pass question in block 10; it closes at block 10, which keeps
			// offering the question while the switch is set.
			textLine.Push("Je crois avoir entendu dire que Marcus en avais \"trouvé\" un.");
			textLine.Push("Il doit trainer près de la réserve.");
			choices.Push("Super ! Merci !");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(10);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 30)
		{
			// Reached from the pass question in block 24; it closes with block 31, and block 31 in
			// turn closes with block 24.
			textLine.Push("Ah, c\'est trop bête ! J\'en avais un mais je l\'ai déja vendu à un marchand.");
			textLine.Push("Mais je crois que Marcus en possède un.");
			choices.Push("...");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(31);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 31)
		{
			// Closes with block 24 as the next starting point, so the pass question from block 24
			// stays available afterwards.
			textLine.Push("Tu devrais le trouver quelque part dans le coin.");
			textLine.Push("Il traine souvent près de la réserve. Il s\'est mis en devoir de la surveiller.");
			choices.Push("D\'accord. Merci !");
			textLineEn.Push("");
			textLineEn.Push("");
			if(language == 1)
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
			};
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(24);
				};
			}
		}
		else if(scriptPNJDial.blocDisplayed == 2000)
		{
			// Fallback block. The arrays are cleared first, then the first two text and choice
			// slots of each language are written by index. On confirm the dialogue closes with
			// block 0; choice 1 also prints a hint to the console.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@jeu.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@jeu.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)"; 
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			};
			// Only textLine is replaced here; the other arrays are reset through ClearArrays once
			// a choice is confirmed.
			textLine = new Array();
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(0);
				}
				else if(choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				};
			}
			// This sits outside the key check, so the warning is logged on every frame the block
			// is displayed, not only when a choice is confirmed.
			Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
		}
		else
		{
			// Catches any block number not handled above. It shows the same error content as block
			// 2000, and its warning includes the number; for example, blocDisplayed 32 logs the
			// warning with 32 and closes back to block 0 on confirm.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@jeu.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@jeu.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)"; 
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			};
			textLine = new Array();
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait == 0)
				{
					End(0);
				}
				else if(choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				};
			}
			// Like the block 2000 warning, this is logged every frame while the unknown block
			// stays displayed.
			Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		};
	}

	/// <summary>
	/// Resets the per-block buffers. Both choice arrays become string arrays of numberOfChoicesMax
	/// slots, and the entries of choices are set to empty strings; both text arrays become new
	/// empty Arrays. Every confirm path and End call this so the next block starts empty.
	/// </summary>
	public virtual void ClearArrays ()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		;
		for (int i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
		;
	}

	/// <summary>
	/// Changes the block only. The dialogue stays open and the next Update renders the new block,
	/// since the block shown is read from blocDisplayed on every frame.
	/// </summary>
	public virtual void Jump (int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation. It starts the Display(false) coroutine and sets the block that the
	/// next opening begins on. It then clears the arrays and calls Save after blocDisplayed has
	/// been updated, so whatever Save records reflects nextHop.
	/// </summary>
	public virtual void End (int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hating the player and starts the AddToEnemies coroutine with the
	/// Player-tagged object; the call has effect only when such an object exists.
	/// </summary>
	public virtual void AttackPlayer ()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags, then sets at most one of them from an exact, case-sensitive
	/// string match. For example, "monster" leaves only monsterFaction true, and an unmatched
	/// string such as "Monster" leaves all five false.
	/// </summary>
	public virtual void ChangeFaction (string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if(faction == "NPC")
		{
			scriptPNJ.npcFaction = true;
		}
		else if(faction == "madNPC")
		{
			scriptPNJ.madNPCFaction = true;
		}
		else if(faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
		}
		else if(faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
		}
		else if(faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		};
	}

	public virtual void ChangeName (string newName)
	{
		// The rename runs only when the name actually differs, and ChangeNamePosition is called
		// while the old name is still in place, before nameOf is replaced.
		if(scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		};
	}

	/// <summary>
	/// Uses the collider's root transform, so a collider on any child of the player counts. Each
	/// entry refetches the player components and rereads the language, which means a language
	/// change applies from the next entry.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			playerName = ((string) UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"));
			Switches = (Switches) col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		};
	}

	/// <summary>
	/// Maps class 0, 1 and 2 to the mage, archer and knight flags. A disabled component no longer
	/// gets Update calls, so its dialogue blocks stop advancing; for example, class 1 with
	/// disableIfArcher set turns the component off. Any other class value disables nothing.
	/// </summary>
	public virtual void VerifyClass (int classeJoueur)
	{
		if(classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else if(classeJoueur == 1 && disableIfArcher)
		{
			enabled = false;
		}
		else if(classeJoueur == 2 && disableIfKnight)
		{
			enabled = false;
		};
		playerClass = classeJoueur;
	}

	public virtual void Main ()
	{
	}
}
