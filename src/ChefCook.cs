/*
 * Drives one non-player character's branching conversation through a PNJDialogue component found
 * on the same object. On each frame where that component reports the dialog as displayed, Update
 * picks the French or English script. The script reads the component's current bloc number, pushes
 * two text lines and up to four choice labels to it, and on Return or keypad Enter asks it which
 * choice was validated. A validated choice either moves to another bloc with Jump or closes the
 * dialog with End, which also stores the bloc the next conversation opens on. The entries offered
 * in blocs 0 and 1 depend on story switches from the player's Switches component, which
 * OnTriggerEnter fetches together with the language, so a dialog can only run after the player has
 * entered the trigger.
 */
using UnityEngine;

[System.Serializable]
public class ChefCook : MonoBehaviour
{
	// player's switches, used to check the story progress
	private Switches Switches;

	// Script which manage the dialog, in other PNJ object
	private PNJDialogue scriptPNJDial;
	// array containing lines
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	// english lines
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array(); // english

	// variable storing which choice has been made
	private int choixFait;
	// number of lines to allocate in arrays, we take maximum choice per line of the longest dialog there is in game
	public int numberOfChoicesMax = 4;
	// array containing choices
	private string[] choices;
	private string[] choicesEn;
	// variable storing which language the player uses
	private int language;

	// allocate choices array before dialogue launch
	public ChefCook ()
	{
		// Field initializers run before this body, so both arrays get numberOfChoicesMax slots (4
		// by default), and every slot stays null until a bloc writes it.
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}

	// Use this for initialization
	public void  Start ()
	{
		// access the Dialogue Plugin component of the PNJ
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}

	// Update is called once per frame
	public void  Update ()
	{
		// condition added to avoid bug when dialBoxDisplay is set to false (multiple scripts)
		var condition = true;

		// Runs every frame while the dialog is shown, so the active script rebuilds the same
		// bloc's text and choices each frame until Enter is pressed.
		if (scriptPNJDial.displayed == condition) {
			// PlayerPrefs "Language" defaults to 0, so a player who never set it gets DialogueEn.
			if (language == 1) {
				Dialogue ();
			} else {
				DialogueEn ();
			}
		}
	}

	// dialogue stored in text blocs, displaying different choices at the end of the bloc
	public void  Dialogue ()
	{
		// The conversation is a state machine keyed on scriptPNJDial.blocDisplayed: 0 is the first
		// greeting, 1 is the menu shown when the player comes back, 100 to 102, 200 to 203 and 300
		// are topic chains, and any other number shows an error bloc.
		if (scriptPNJDial.blocDisplayed == 0) {
			// The two-switch case is tested first; if either single-switch test came first, it
			// would also match when both switches are set and the stew topic or the first topic
			// would drop out of the menu.
			if (Switches.HasSwitch("jimmyStory") && Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("Hey ! Qu'est-ce que vous faites dans ma cuisine vous?!");
				textLine.Push ("...Vous êtes venu voir où la magie culinaire opère? Ahahah ! Magie, parce qu'on est à l'Académie de Magie, vous avez compris? Ahahah !");
			
				// Text receives this array before the field is replaced, so the component keeps
				// the pushed lines while the next frame starts from an empty array.
				scriptPNJDial.Text (textLine);

				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
			
				choices[0] = "...Maintenant je sais pourquoi les cuisines sont si isolées...";
				choices[1] = "Qu'est-ce que vous pouvez me dire à propos de Jimmy?";
				choices[2] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
				// The extra entry only appears when "casquetteJimmyFound" is set; otherwise slot 3
				// keeps whatever ClearArrays left, an empty string.
				if (Switches.HasSwitch("casquetteJimmyFound")){
					choices[3] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
				}

				// Reissued every frame with the current labels; the component decides which one is
				// highlighted and returns its index from ValidateChoice.
				scriptPNJDial.Choice (choices);

				// GetKeyDown is true only on the frame the key goes down, so a held key validates
				// once rather than every frame.
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
				
					// Resets choices before the jump, so the next bloc starts with empty slots and
					// no label from this menu carries over.
					ClearArrays();

					if (choixFait == 0) {
						// End(1) closes the dialog and makes the next conversation open on bloc 1
						// instead of repeating the first greeting.
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						Jump (200);
					} else if (choixFait == 3) {
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("jimmyStory")) {
				// Only "jimmyStory" is set here, so the optional entry moves up one slot: index 2
				// leads to bloc 300, whereas in the two-switch menu index 2 means the stew topic
				// (bloc 200).
				textLine.Push ("Hey ! Qu'est-ce que vous faites dans ma cuisine vous?!");
				textLine.Push ("...Vous êtes venu voir où la magie culinaire opère? Ahahah ! Magie, parce qu'on est à l'Académie de Magie, vous avez compris? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Maintenant je sais pourquoi les cuisines sont si isolées...";
				choices[1] = "Qu'est-ce que vous pouvez me dire à propos de Jimmy?";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					// Written at index 2 rather than 3 because this menu has no stew entry; the
					// branch below must keep the same index-to-bloc mapping.
					choices[2] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						// Index 2 here is the optional entry, so it goes to 300, not 200.
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("ragoutPasBon")) {
				// Only "ragoutPasBon" is set: two entries, with index 1 leading to the stew chain
				// at 200.
				textLine.Push ("Hey ! Qu'est-ce que vous faites dans ma cuisine vous?!");
				textLine.Push ("...Vous êtes venu voir où la magie culinaire opère? Ahahah ! Magie, parce qu'on est à l'Académie de Magie, vous avez compris? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Maintenant je sais pourquoi les cuisines sont si isolées...";
				choices[1] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (200);
					}
				}
			} else {
				// No story switch is set, so the only choice closes the dialog.
				textLine.Push ("Hey ! Qu'est-ce que vous faites dans ma cuisine vous?!");
				textLine.Push ("...Vous êtes venu voir où la magie culinaire opère? Ahahah ! Magie, parce qu'on est à l'Académie de Magie, vous avez compris? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Maintenant je sais pourquoi les cuisines sont si isolées...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} 
				}
			} 
		} else if (scriptPNJDial.blocDisplayed == 1) {
			// Bloc 1 offers the same menus as bloc 0 under the same switch tests, with a different
			// opening line and a different first choice; it is reached through End(1) on a later
			// conversation or through Jump(1) inside the current one.
			if (Switches.HasSwitch("jimmyStory") && Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("Alors?");
				textLine.Push ("Qu'est-ce que je peux faire pour t'aider?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Rien, je ne fais que passer";
				choices[1] = "Qu'est-ce que vous pouvez me dire à propos de Jimmy?";
				choices[2] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
				// Same index rule as bloc 0: with both switches set, the optional entry takes slot
				// 3 and maps to 300.
				if (Switches.HasSwitch("casquetteJimmyFound")){
					choices[3] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						Jump (200);
					} else if(choixFait == 3){
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("jimmyStory")) {
				textLine.Push ("Alors?");
				textLine.Push ("Qu'est-ce que je peux faire pour t'aider?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Rien, je ne fais que passer";
				choices[1] = "Qu'est-ce que vous pouvez me dire à propos de Jimmy?";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					// With only "jimmyStory" set, the optional entry sits at slot 2 and maps to
					// 300, as in bloc 0.
					choices[2] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if(choixFait == 2){
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("Alors?");
				textLine.Push ("Qu'est-ce que je peux faire pour t'aider?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Rien, je ne fais que passer";
				// Index 1 in this menu is the stew topic, so it jumps to 200.
				choices[1] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (200);
					}
				}
			} else {
				textLine.Push ("Alors?");
				textLine.Push ("Qu'est-ce que je peux faire pour t'aider?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				// With no switch set, bloc 1 shows a single entry and End(1) keeps bloc 1 as the
				// next starting point.
				choices[0] = "Rien, je ne fais que passer";

				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} 
				}
			} 
		} else if (scriptPNJDial.blocDisplayed == 100) {
			// First bloc of the topic chain 100 to 102; it is only offered when "jimmyStory" is
			// set.
			textLine.Push ("Qui ça? Ah, oui, Jimmy... Pauvre gosse.");
			textLine.Push ("J'ai pas grand chose à en dire, on est jamais au courant de rien au sous-sol.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Ok";
			choices[1] = "Toute l'histoire aurait un rapport avec les haricots je crois";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Jump(1) goes back to the menu within the same conversation; unlike End, it
					// does not close the dialog.
					Jump (1);
				} else if (choixFait == 1) {
					Jump (101);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 101) {
			// Reached only from choice 1 of bloc 100.
			textLine.Push ("Des haricots? Ahahah, mon gars, c'est la meilleure !");
			textLine.Push ("On parle d'un gamin massacré par une bête sauvage et tu me parles de haricots, ah ah ah !");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "C'est ce garde qui...";
			choices[1] = "Je sais, c'est ridicule. Parlons d'autre chose...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Choice 0 continues the chain to 102, and choice 1 returns to the menu.
					Jump (102);
				} else if (choixFait == 1) {
					Jump (1);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 102) {
			// Last bloc of this chain; both entries lead back to bloc 1, so the label chosen only
			// changes the text shown.
			textLine.Push ("...Il parrait que le corps est en mille morceaux.");
			textLine.Push ("Garde ou pas, chacun a ses limites...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Sans doute";
			choices[1] = "Je sais, c'est ridicule. Parlons d'autre chose...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					Jump (1);
				} else if (choixFait == 1) {
					Jump (1);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 200) {
			// Stew chain entry point, offered only when "ragoutPasBon" is set.
			textLine.Push ("*Il devient nerveux*");
			textLine.Push ("Ah, heu, ah bon, pourtant il était comme d'habitude...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Ok, de la viande pas fameuse sans doute. Parlons d'autre chose...";
			choices[1] = "J'ai entendu dire qu'il goutait la terre";
			choices[2] = "Vous mentez très mal...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					Jump (1);
				} else if (choixFait == 1) {
					// Choices 1 and 2 both continue to 201; only choice 0 returns to the menu.
					Jump (201);
				} else if (choixFait == 2) {
					Jump (201);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 201) {
			// Blocs 201, 202 and 203 each offer one entry, so every Enter press moves one step
			// along the chain, 201 to 202 to 203.
			textLine.Push ("Bon, écoutes. Voila ce qu'il s'est passé.");
			textLine.Push ("L'autre soir, on nous livre plein de viande. Genre largement trop tu vois...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Index 0 is the only value handled, which matches the single label written
					// above.
					Jump (202);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 202) {
			textLine.Push ("La viande était couverte de boue. Mais je suis pas là pour poser des questions.");
			textLine.Push ("Je suis là pour cuisiner avec ce qu'on me donne. Alors j'ai fait ce ragoût avec...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Continues to the last bloc of the stew chain.
					Jump (203);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 203) {
			textLine.Push ("Il restait pas mal de viande malgré tout. J'ai un peu honte de l'avouer mais...");
			textLine.Push ("J'ai dit à mon marmiton de jeter le reste dans la forêt. Fin de l'histoire.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Je vois, merci";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// The chain ends by closing the dialog, with the next conversation set to open
					// on bloc 1.
					End (1);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 300) {
			// Reached only through the entry shown when "casquetteJimmyFound" is set, from either
			// bloc 0 or bloc 1.
			textLine.Push ("Elle était dans la viande... J'ignore comment elle est arrivée là.");
			textLine.Push ("Vous devriez demander aux gardes, c'est eux qui ont amené ce tas de viande boueuse.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "D'accord, merci";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Closes the dialog, like the end of the stew chain.
					End (1);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 2000) {
			// Error bloc: unlike the other blocs, it writes lines by index instead of Push, and it
			// does not replace textLine after calling Text.
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: developer@studio.example ###";
				
			scriptPNJDial.Text (textLine);

			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				
			scriptPNJDial.Choice (choices);
				
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
					
				ClearArrays();
					
				if (choixFait == 0) {
					// End(0) sets the next conversation back to the first greeting instead of bloc
					// 1.
					End (0);
				} 
			}
				
			// Logged on every frame this bloc is displayed, because Dialogue runs once per frame
			// while the dialog is shown.
			Debug.LogWarning (name + ".js | Un choix n'est pas assigné");
		} else {
			// Catch-all for any bloc number the chain above does not handle; it shows the same
			// error text as bloc 2000.
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: developer@studio.example ###";
			
			scriptPNJDial.Text (textLine);
			
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					End (0);
				} 
			}
			
			// The message includes the bloc number that matched nothing, which identifies the Jump
			// or End argument that led here.
			Debug.LogWarning (name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		}
	}

	/* ////
	///// English:
	//// */
	public void  DialogueEn ()
	{
		// Mirrors Dialogue bloc for bloc, with the same bloc numbers, switch tests, slot indices
		// and choice-to-bloc mapping, so any change to one script needs the matching change in the
		// other or the two languages will branch differently.
		if (scriptPNJDial.blocDisplayed == 0) {
			if (Switches.HasSwitch("jimmyStory") && Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("Hey ! You ! What are you doing in my kitchen?!");
				textLine.Push ("...You came to see where the culinary magic works? Ahahah ! Magic, because we are in the Academy of Magic, did you get it? Ahahah !");

				scriptPNJDial.Text (textLine);

				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
			
				choices[0] = "...Now I know why the kitchens are so secluded...";
				choices[1] = "What can you tell me about Jimmy?";
				choices[2] = "I heard that today's stew had a weird taste";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					// As in the French script, the optional entry takes slot 3 only in the
					// two-switch menu.
					choices[3] = "What was Jimmy's cap doing in the stockpile ?";
				}

				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
				
					ClearArrays();
				
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						Jump (200);
					} else if (choixFait == 3) {
						// Index 3 maps to bloc 300, the same as in Dialogue.
						Jump(300);
					}
				}
			
			} else if (Switches.HasSwitch("jimmyStory")) {
				textLine.Push ("Hey ! You ! What are you doing in my kitchen?!");
				textLine.Push ("...You came to see where the culinary magic works? Ahahah ! Magic, because we are in the Academy of Magic, did you understand? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Now I know why the kitchens are so secluded...";
				choices[1] = "What can you tell me about Jimmy?";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					// With only "jimmyStory" set, the optional entry is at slot 2 and maps to 300.
					choices[2] = "What was Jimmy's cap doing in the stockpile ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("Hey ! You ! What are you doing in my kitchen?!");
				textLine.Push ("...You came to see where the culinary magic works? Ahahah ! Magic, because we are in the Academy of Magic, did you understand? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Now I know why the kitchens are so secluded...";
				choices[1] = "I heard that today's stew had a weird taste";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						// Index 1 is the stew entry in this menu, so it goes to 200.
						Jump (200);
					}
				}
			} else {
				textLine.Push ("Hey ! You ! What are you doing in my kitchen?!");
				textLine.Push ("...You came to see where the culinary magic works? Ahahah ! Magic, because we are in the Academy of Magic, did you understand? Ahahah !");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "...Now I know why the kitchens are so secluded...";

				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						// Single-entry menu for a player with no story switch; End(1) sets the
						// next opening to bloc 1.
						End (1);
					} 
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 1) {
			// The English menu for a returning player, shown after End(1) or Jump(1).
			if (Switches.HasSwitch("jimmyStory") && Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("So...");
				textLine.Push ("What can I do for you?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Nothing, I'm just passing";
				choices[1] = "What can you tell me about Jimmy?";
				choices[2] = "I heard that today's stew had a weird taste";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					choices[3] = "What was Jimmy's cap doing in the stockpile ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2) {
						Jump (200);
					} else if (choixFait == 3){
					// Index 3 leads to bloc 300, the same as in the French bloc 1.
					Jump(300);
					}
				}
			} else if (Switches.HasSwitch("jimmyStory")) {
				textLine.Push ("So...");
				textLine.Push ("How can I help?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Nothing, I'm just passing";
				choices[1] = "What can you tell me about Jimmy?";
				if (Switches.HasSwitch("casquetteJimmyFound")){
					choices[2] = "What was Jimmy's hat doing in the stockpile ?";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						Jump (100);
					} else if (choixFait == 2){
						// Slot 2 holds the optional entry in this menu, so index 2 goes to 300.
						Jump(300);
					}
				}
			} else if (Switches.HasSwitch("ragoutPasBon")) {
				textLine.Push ("So...");
				textLine.Push ("How can I help?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Nothing, I'm just passing";
				choices[1] = "I heard that today's stew had a weird taste";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} else if (choixFait == 1) {
						// Index 1 goes to the stew chain, as in the French script.
						Jump (200);
					}
				}
			} else {
				textLine.Push ("So...");
				textLine.Push ("What can I do for you?");
				
				scriptPNJDial.Text (textLine);
				
				// emptying the textLine array for next text
				textLine = new UnityScript.Lang.Array();
				
				choices[0] = "Nothing, I'm just passing";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
					choixFait = scriptPNJDial.ValidateChoice ();
					
					ClearArrays();
					
					if (choixFait == 0) {
						End (1);
					} 
				}
			} 
		} else if (scriptPNJDial.blocDisplayed == 100) {
			// English form of bloc 100; the choices keep the same order as the French ones, so
			// index 1 still leads to 101.
			textLine.Push ("Who? Ah, yes, Jimmy... Poor kid.");
			textLine.Push ("I don't have anything to say, we never hear about anything in the basement.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Ok";
			choices[1] = "The whole story could be related to beans I think";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Returns to the bloc 1 menu without closing the dialog.
					Jump (1);
				} else if (choixFait == 1) {
					Jump (101);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 101) {
			textLine.Push ("Beans? Ahahah, dude, that's a really good joke !");
			textLine.Push ("We are speaking about a kid massacred by a savage beast, and you're speaking of beans, ah ah ah ! !");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "That's the guard who...";
			choices[1] = "I know, that's ridiculous. Let's talk about something else...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Index 0 continues to 102 and index 1 returns to the menu, the same mapping
					// as the French bloc 101.
					Jump (102);
				} else if (choixFait == 1) {
					Jump (1);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 102) {
			textLine.Push ("...It seems that the body is in a thousand pieces.");
			textLine.Push ("Guard or not, everyone has his own limits...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "No doubt";
			choices[1] = "I know, that's ridiculous. Let's talk about something else...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Both entries return to bloc 1, as in the French bloc 102.
					Jump (1);
				} else if (choixFait == 1) {
					Jump (1);
				} 
			}
		} else if (scriptPNJDial.blocDisplayed == 200) {
			textLine.Push ("*He's becoming nervous*");
			textLine.Push ("Err, hem, ah?, but it was as usual...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Ok, it wasn't a great meat then, let's speak about something else...";
			choices[1] = "I heard that it tasted like mud";
			choices[2] = "You're a very bad liar...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					Jump (1);
				} else if (choixFait == 1) {
					// Choices 1 and 2 both lead to 201, and choice 0 returns to the menu.
					Jump (201);
				} else if (choixFait == 2) {
					Jump (201);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 201) {
			textLine.Push ("Ok, listen. Here's what happened.");
			textLine.Push ("The other night, we were delivered plenty of meat, like way too much, you see...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// One-entry bloc; Enter always moves on to 202.
					Jump (202);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 202) {
			textLine.Push ("The meat was covered in mud. But I'm not here to ask questions.");
			textLine.Push ("I'm here to cook with what they give me. So I made that stew...");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "...";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Moves to the last bloc of the chain.
					Jump (203);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 203) {
			textLine.Push ("There was plenty of meat staying. I'm a bit ashamed to admit it, but ...");
			textLine.Push ("I told my scullion to throw the rest in the forest. End of the story.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "I see, thank you";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Closes the dialog and sets the next opening to bloc 1.
					End (1);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 300) {
			textLine.Push ("It was in the meat, I ignore how it came there.");
			textLine.Push ("You should ask the guards, that's them who brought that muddy meat.");
			
			scriptPNJDial.Text (textLine);
			
			// emptying the textLine array for next text
			textLine = new UnityScript.Lang.Array();
			
			choices[0] = "Okay, thanks";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// Closes the dialog after the bloc reached through the optional entry.
					End (1);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 2000) {
			// English error bloc; it writes lines by index as in the French version.
			textLine[0] = "### Error in the dialog ###";
			textLine[1] = "### Please report to developper: developer@studio.example ###";
			
			scriptPNJDial.Text (textLine);

			choices[0] = "Ok, and I'll tell the details (location, involved NPC,...)";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					// End(0) sets the next conversation back to the first greeting.
					End (0);
				} 
			}
			
			// Logged on every frame while this bloc is displayed.
			Debug.LogWarning (name + ".js | A choice is not set");
		} else {
			textLine[0] = "### Error in the dialog ###";
			textLine[1] = "### Please report to developper: developer@studio.example ###";
			
			scriptPNJDial.Text (textLine);
			
			choices[0] = "Ok, and I'll tell the details (location, involved NPC,...)";
			
			scriptPNJDial.Choice (choices);
			
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {				
				choixFait = scriptPNJDial.ValidateChoice ();
				
				ClearArrays();
				
				if (choixFait == 0) {
					End (0);
				} 
			}
			
			// Same catch-all as in Dialogue: it reports the bloc number that matched no branch.
			Debug.LogWarning (name + ".js | text bloc " + scriptPNJDial.blocDisplayed + " doesn't exist");
		}
	}

	// clearing arrays at the end of the dialogue, because this object keeps on existing
	public void  ClearArrays ()
	{	
		// New arrays rather than wiped ones, so the array last passed to scriptPNJDial.Choice is
		// no longer written by this script.
		choices = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		
		// removed unset indexes
		for (var index = 0; index < choices.Length; index++) {
			// Fills each slot with an empty string, so a bloc that writes only choices[0] passes
			// three empty labels instead of nulls.
			choices[index] = string.Empty;
		}
		for (var index = 0; index < textLine.length; index++) {
			textLine[index] = string.Empty;
		}
	}

	// allow to pass a number of lines in the bloc
	public void  Jump (int nextHop)
	{
		// Only changes the bloc number; the new bloc is drawn on the next frame's Update, since
		// the current Dialogue call has already passed its bloc test.
		scriptPNJDial.blocDisplayed = nextHop;
    }

	// end the dialogue
	public void  End (int nextHop)
	{
		// Display(false) is run as a coroutine on this object, so hiding the dialog can finish
		// over later frames while the lines below run at once.
		StartCoroutine_Auto (scriptPNJDial.Display (false));

		// puts the next block to be displayed for the next time the player talks to this PNJ
		scriptPNJDial.blocDisplayed = nextHop;

		// clears choices and lines (quite useless thanks to reinitialisation, but good if different sizes of choices array)
		ClearArrays ();
	}

	// When the player collide with the PNJ, get the component Switches to access Switches variables
	public void OnTriggerEnter(Collider col)
	{
		// Checks the root object's tag, so a child collider of the player also opens access to the
		// switches.
		if (col.transform.root.tag == "Player") {
			// Replaced on every entry, so the menus use the Switches of the last player root that
			// entered.
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			var playerStats = col.transform.root.GetComponent("StatsPlayer");
			// Read on every entry, so a language change in PlayerPrefs takes effect the next time
			// the player walks into the trigger.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public void Main()
	{
	}

}
