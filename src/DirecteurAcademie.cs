/*
 * Runs one non-player character's branching conversation as a state machine of numbered blocks, on
 * top of a PNJDialogue component on the same object. Each frame that component reports the
 * dialogue as displayed, Update picks the French or English script using the language read when
 * the player entered the trigger. The script then renders the block whose number is in
 * blocDisplayed: it pushes two text lines and fills the choices array. When Enter is pressed, it
 * reads the chosen index with ValidateChoice and clears the arrays; then Jump moves to another
 * block, or End hides the dialogue and sets the block to resume from. Switches and quests, read
 * and written through the Switches component cached in OnTriggerEnter, decide which options appear
 * and record progress.
 */
using UnityEngine;

[System.Serializable]
public class DirecteurAcademie : MonoBehaviour {

	/// <summary>
	/// Cached from the player's root object in OnTriggerEnter. Every block reads or writes flags
	/// through it, so the dialogue relies on the player having entered the trigger before it is
	/// displayed.
	/// </summary>
	Switches Switches;
	/// <summary>
	/// Fetched in Start from this GameObject. Its displayed flag gates Update, and its
	/// blocDisplayed number is the current state of the conversation.
	/// </summary>
	PNJDialogue scriptPNJDial;
	/// <summary>
	/// Also cached in OnTriggerEnter. It is read only for the player's name in block 402.
	/// </summary>
	StatsPlayer scriptStatsPlayer;
	/// <summary>
	/// Lines of the current block. Each block pushes into it, hands it to Text, then replaces it
	/// with a new array. Update rebuilds the block every frame, so pushing into the same array
	/// would add two more lines per frame.
	/// </summary>
	UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
		//manual lenght because we have to clear it each time

	int choixFait; //stocke le choix du PNJ

	/// <summary>
	/// Size of each choices array. The constructor allocates with the value held at construction,
	/// while ClearArrays reallocates with whatever the field holds at that moment.
	/// </summary>
	public int numberOfChoicesMax = 5;
	/// <summary>
	/// Option labels indexed by choice number; the index returned by ValidateChoice is matched
	/// against these positions. Entries written by an earlier block stay until ClearArrays runs,
	/// which is why every Enter handler clears before jumping.
	/// </summary>
	string[] choices;
	string[] choicesEn;
	/// <summary>
	/// Zero until OnTriggerEnter reads it from PlayerPrefs. Only 1 selects the French script; every
	/// other value selects the English one.
	/// </summary>
	int language = 0 ;


	/// <summary>
	/// Read by VerifyClass, which turns this component off when the flag for the player's class
	/// code is set.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;


	/// <summary>
	/// Allocates the choice arrays up front so the first rendered block can write into them before
	/// any ClearArrays call.
	/// </summary>
	public DirecteurAcademie ()
{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
}

	/// <summary>
	/// Looks the dialogue component up by type name, so a PNJDialogue is expected on the same
	/// GameObject.
	/// </summary>
	public virtual void  Start ()
{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
}

	/// <summary>
	/// Runs the active script once per frame while the dialogue is shown, so text and options are
	/// rebuilt every frame. Input is polled with GetKeyDown, which is true only on the frame Enter
	/// goes down, so one press causes one transition.
	/// </summary>
	public virtual void  Update ()
{
		if (scriptPNJDial.displayed) {
						if (language == 1) {
								Dialogue (); //on lance la méthode Dialogue() de ce script
						} else {
								DialogueEn ();
						}
				}
}

	/// <summary>
	/// French script. Each branch of the if-chain is one block: it sets the block's text and
	/// options, then on Enter reads the chosen index, clears the arrays and either jumps to another
	/// block or ends the conversation.
	/// </summary>
	public virtual void  Dialogue ()
{
		// Block 0 is the entry point that End(0) returns to. Its second and third options depend
		// on the story switches.
		if (scriptPNJDial.blocDisplayed == 0) { //au départ,
				textLine.Push ("Hey ! Sortez de mon bureau !");
				textLine.Push ("Vous n'avez pas des cours à suivre?");
				scriptPNJDial.Text (textLine);// on dit le bloc de texte
				textLine = new UnityScript.Lang.Array ();//on efface le tableau

				//on manipule ce tableau
				if (Switches.HasSwitch ("directeurConfronte") && !Switches.HasSwitch ("mauvaiseHerbe") && !Switches.HasSwitch ("mauvaiseHerbeKilled")) {
						choices [0] = "Désolé, je m'en vais";
						choices [1] = "J'aimerais aider à massacrer ce qui a tué Jimmy";
						// The same test recurs in every state of block 0: the instructor topic is
						// offered only while tuerInstructeur is set and pisteDuDirecteur is not
						// yet recorded.
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "C'est à propos de mon instructeur...";
						}
				} else if (Switches.HasSwitch ("directeurConfronte") && Switches.HasSwitch ("mauvaiseHerbe")) {
						choices [0] = "Désolé, je m'en vais";
						choices [1] = "A propos de cet accident de botanique...";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "C'est à propos de mon instructeur...";
						}
				} else if (Switches.HasSwitch ("jimmyTruthDiscovered")) {
						choices [0] = "Désolé, je m'en vais";
						choices [1] = "Je sais tout pour Jimmy !";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "C'est à propos de mon instructeur...";
						}
				} else if (Switches.HasSwitch ("jimmyStory")) {
						choices [0] = "Désolé, je m'en vais";
						choices [1] = "J'enquête sur la mort de Jimmy !";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "C'est à propos de mon instructeur...";
						}
				} else {
						// With no story switch, the instructor option moves up to index 1. A
						// player holding only tuerInstructeur sees two options, and picking 1
						// reaches the final else below, which jumps to 200.
						choices [0] = "Désolé, je m'en vais";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [1] = "C'est à propos de mon instructeur...";
						}
				}
				// Called every frame with the same array, so the options stay on screen until the
				// player validates.
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// The index returned here is matched against the positions filled above
						// for the current switch state.
						choixFait = scriptPNJDial.ValidateChoice ();//on récupère la valeur du choix
						// Clearing here stops options of this block, such as index 2, from
						// carrying over into the block jumped to.
						ClearArrays (); //on efface les tableaux de choix
				
						// Index 0 is the leave option in every state, so it always ends the
						// conversation and resets to block 0.
						if (choixFait == 0) {
								End (0); //on termine le dialogue et on dit (quand le PNJ sera re-contacté)
										//de débuter au bloc de texte 0
						} else {
								// States are tested in the same order as the option-filling chain
								// above, so each index maps to the option shown in that state. In
								// the confronted states, 1 is the quest line and 2 is the
								// instructor topic.
								if (Switches.HasSwitch ("directeurConfronte") && !Switches.HasSwitch ("mauvaiseHerbe")) { //Il vous a confronté avant mais vous n'avez pas encore eu la quête
										
										if (choixFait == 1) {
												// Not yet on the quest: index 1 leads to the quest
												// offer in block 800.
												Jump (800);
										} else if (choixFait == 2) { //C'est à propos de ...
												Jump (200);
										}
								} else if (Switches.HasSwitch ("directeurConfronte") && Switches.HasSwitch ("mauvaiseHerbe")) { //vous avez déjà eu la quête
										
										if (choixFait == 1) {
												// Already on the quest: index 1 asks about progress
												// in block 900.
												Jump (900);
										} else if (choixFait == 2) { //C'est à propos de ...
												Jump (200);
										}
								} else if (choixFait == 2) {
										Jump (200);
								} else if (Switches.HasSwitch ("jimmyTruthDiscovered")) {
										
										if (choixFait == 1) {
												// Truth known but not yet confronted: index 1 opens
												// the confrontation in block 600, whose Enter
												// handler sets directeurConfronte.
												Jump (600);
										}
								} else if (Switches.HasSwitch ("jimmyStory")) {
										if (choixFait == 1) {
												// In the jimmyStory state, index 1 leads to the
												// dismissive loop starting at block 100.
												Jump (100);
										}
								} else {
										// Reached only when no story switch is set, where index 1
										// is the instructor option; hence the jump to 200 rather
										// than to a story block.
										if (choixFait == 1) {
												Jump (200);
										}
								}
						}
				}

		} else if (scriptPNJDial.blocDisplayed == 100) { //choix  JimmyStory => piste directeur
				// Blocks 100 to 102 form a short exchange that only ever ends the conversation.
				// None of them sets a switch, so the same path is offered again from block 0.
				textLine.Push ("Vous enquêtez? Vous enquêtez !? Ahahah !");
				textLine.Push ("Non. Les gardes enquêtent. Vous, vous étudiez !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Mais... !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						// Single-option block, so only index 0 is handled. Any other returned
						// value leaves blocDisplayed unchanged and the block is shown again.
						if (choixFait == 0) {
								
								Jump (101);
								
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 101) {//choix jimmyStory piste directeur
				textLine.Push ("Allez, ouste !");
				textLine.Push ("Ne m'obligez pas à vous renvoyer.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Ok, ok...";
				choices [1] = "Heu... j'ai terminé mon apprentissage en fait...";
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								
				
								End (0);

								
						}else if (choixFait == 1) {							
								Jump (102);									
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 102) { //choix2 jimmyStory piste directeur
				textLine.Push ("...");
				textLine.Push ("SORTEEEEZ DE MON BUREAAAAAU !!!!!");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Je sors, je sors ! Mais arrêtez de crier :'(";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
				
								End (0);
								
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 200) { //choix  A propos de ...[iteminstructor]
				// Blocks 200 to 501 handle the instructor topic. The lie path (300, 400, 401, 402)
				// and the truth path (500, 501) both set pisteDuDirecteur, which removes the
				// instructor option from block 0.
				textLine.Push ("Oui?");
				textLine.Push ("Allez-y, je vous écoute...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				choices [0] = "[Mentir] Il est parti en voyage et a oublié son... son parapluie !";
				choices [1] = "Il m'a avoué avoir tué mes parents et s'est volatilisé.";
				scriptPNJDial.Choice (choices);
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (300);
						} else if (choixFait == 1) {
								Jump (500);
						}
				}

		} else if (scriptPNJDial.blocDisplayed == 300) { //choix2  A propos de ...[iteminstructor] => mentir
				textLine.Push ("Ouf ! Quel soulagement ! J'ai pensé que vous alliez m'annoncer qu'il avait tué vos parents, ah ah !");
				textLine.Push ("Ca ne serait pas la première fois.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "[Ne rien dire]";
				choices [1] = "Oui ! C'est ça, il a tué mes parents !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								// Staying silent skips the rebuke of block 400 and goes straight
								// to the advice.
								Jump (401);
						} else if (choixFait == 1) {
								Jump (400);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 400) {
				textLine.Push ("Non, s'il vous plait, non... Ne rigolez pas avec ça. Cette élève a vraiment étée boulversée vous savez...");
				textLine.Push ("Bon, à propos de ce parapluie maintenant...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "[Ne rien dire]";
				choices [1] = "Mais...!";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								// Both options lead to the same block; only the reply shown to the
								// player differs.
								Jump (401);
						} else if (choixFait == 1) {
								Jump (401);	
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 401) {
				textLine.Push ("Ce que je vous conseille c'est de vous rendre à Syl et de chercher un certain Hairy Polter.");
				textLine.Push ("C'est un mage lui-aussi, et un très bon ami de votre instructeur, il saura peut-être où le trouver.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Merci monsieur le directeur";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// Set on any Enter press, before the choice is read, so the flag is
						// recorded even if the returned index matches no branch.
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (402);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 402) {
				textLine.Push ("Merci à vous ! Si j'oubliais mon parapluie en voyage, le Myrne sait à quel point je serais perdu !");
				// Depends on scriptStatsPlayer, which is assigned only in OnTriggerEnter.
				textLine.Push ("Vous êtes un héros, " + scriptStatsPlayer.playerName + " ! Un héros !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Je ramenerai ce parapluie, même si je dois donner ma vie pour ça !";
				choices [1] = "O...k... A plus tard !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
					
						if (choixFait == 0) {
								End (0);	
					
						} else if (choixFait == 1) {

								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 500) { //choix2  A propos de ...[iteminstructor] => vérité
				textLine.Push ("Encore ?!!");
				textLine.Push ("Quand vous l'aurez retrouvé, dites lui-bien que c'est la dernière fois que je le reprend !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Mais ! Oh et puis laissez tomber... j'ai eu une dure journée de toute façon...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								//ca peut faire que la quête soit réussie si le joueur a que ça à faire, ne pas marquer comme finie
								Jump (501);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 501) {//pareil que bloc 401
				// Same advice as block 401, but this path ends the conversation directly instead
				// of going on to 402.
				textLine.Push ("Ce que je vous conseille c'est de vous rendre à Syl et de chercher un certain Hairy Polter.");
				textLine.Push ("C'est un mage lui-aussi, et un très bon ami de votre instructeur, il saura peut-être où le trouver.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Merci monsieur le directeur";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 600) {
				textLine.Push ("VOUS QUOIIRGLLL !?");
				textLine.Push ("...Oh noooon...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Je suis dans l'obligation de vous dénoncer, désolé";
				choices [1] = "Ne vous inquiètez pas, je ne dirai rien à personne";
				
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// The confrontation is recorded on Enter whatever the answer. This moves
						// block 0 into its confronted states on later visits.
						Switches.AddSwitch ("directeurConfronte");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (700);
						} else if (choixFait == 1) {
								Jump (704);
						}
				}
				
				
		} else if (scriptPNJDial.blocDisplayed == 700) {
				// Blocks 700 to 704 all lead either to the quest offer in 800 or to the end. Block
				// 704 is where the player goes whenever they agree to keep quiet.
				textLine.Push ("Me déoncer ? Mais à qui ?!");
				textLine.Push ("Les mages sont déja rejetés de partout, et ici, on repousse les torches de paysans en colère 10 fois par ans !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Je vais en informer la population !";
				choices [1] = "Je vais en informer les autorités !";
				choices [2] = "Vous avez raison... Finalement mieux vaut garder ça pour moi...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (701);
						} else if (choixFait == 1) {
								Jump (701);
						} else if (choixFait == 2) {
								Jump (704);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 701) {
				textLine.Push ("Vous êtes sourd? Tout le monde nous hait déja !");
				textLine.Push ("S'ils pouvaient tenter de brûler l'Académie une fois de plus, ils le feraient vous pensez bien...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Hé bien, je.. je...";
				choices [1] = "Mais... C'est pas juste...";
				choices [2] = "Vous avez raison... Finalement mieux vaut garder ça pour moi...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (702);
						} else if (choixFait == 1) {
								Jump (703);
						} else if (choixFait == 2) {
								Jump (704);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 702) {
				textLine.Push ("Vous n'allez rien du tout ! Cette Académie a assez de problème comme ça...");
				textLine.Push ("Si vous voulez faire quelque chose d'utile, aidez-nous plutot à tuer la chose qui a fait ça à Jimmy.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. Il faut tuer quoi?";
				choices [1] = "C'est bon, laissez tomber";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								// Accepting here, as in 703 and 704, leads to the quest offer in
								// 800.
								Jump (800);
						} else if (choixFait == 1) {
							
								// Refusing ends without the quest. Since directeurConfronte is
								// already set, block 0 later offers the quest again at index 1,
								// which leads to 800.
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 703) {
				textLine.Push ("Ce qui serait juste c'est que le vrai responsable soit puni");
				textLine.Push ("Pourquoi ne pas nous aider a tuer la créature qui a fait ça à Jimmy?");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. Il faut tuer quoi?";
				choices [1] = "C'est bon, laissez tomber. J'en ai ma claque de cette histoire";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (800);
						} else if (choixFait == 1) {
						
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 704) {
				textLine.Push ("Voilà qui est raisonnable...");
				textLine.Push ("Mais si vous voulez vraiment faire quelque chose d'utile, vous pouvez venger Jimmy.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. Il faut tuer quoi?";
				choices [1] = "C'est bon, laissez tomber. J'en ai ma claque de cette histoire";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (800);
						} else if (choixFait == 1) {
						
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 800) {
				textLine.Push ("Ce qu'on recherche c'est une expérience de botanique ayant mal tourné.");
				textLine.Push ("Je n'en sais pas plus. Mais quoi que ce soit, ce truc se cache dans la forêt de l'Académie.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Ok, je vais voir ce que je peux faire";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (801);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 801) {
				textLine.Push ("Merci ! Votre sacrifice servira d'exemple !");
				textLine.Push ("...et bien entendu vos biens seront utiles à l'Académie. Quoiqu'il arrive, ne cassez pas votre bâton, d'accord?");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Merci, c'est encourageant...";
				choices [1] = "...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// The quest is added on Enter whatever the answer. This moves block 0 into
						// the mauvaiseHerbe state, where index 1 leads to block 900.
						Switches.AddQuest ("mauvaiseHerbe");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
					
						} else if (choixFait == 1) {
							
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 900) {
				textLine.Push ("Apparement vous êtes en vie...");
				textLine.Push ("Vous n'avez donc pas du croiser la bête.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				// Both the reply text and the routing below depend on whether the creature has
				// been killed, not on the chosen index.
				if (Switches.HasSwitch ("mauvaiseHerbeKilled")) {
						choices [0] = "Si si ! Elle mange les pissenlits par la racine, héhé";
				} else {
						choices [0] = "Non, mais j'y travaille...";
				}

				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						// choixFait is ignored here. With mauvaiseHerbeKilled set the player goes
						// on to 901; otherwise the dialogue ends at block 0 and can be revisited
						// later.
						if (Switches.HasSwitch ("mauvaiseHerbeKilled")) {
								Jump (901);
						} else {
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 901) {
				textLine.Push ("...Pour être honnête j'espèrais vous voir échouer...");
				textLine.Push ("Ca aurait fait un gêneur de moins sur cette planète.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...";
				choices [1] = "Merci...";
				choices [2] = "Hey !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						// All three replies lead to block 902; only the line the player picks
						// differs.
						if (choixFait == 0) {
								Jump (902);
						} else if (choixFait == 1) {
								Jump (902);
						} else if (choixFait == 2) {
								Jump (902);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 902) {
				textLine.Push ("Enfin... Au moins il y a une bête enragée en moins dans les environs.");
				textLine.Push ("Tenez, il me reste un point de skill mais je n'ai plus rien à apprendre. Prenez-le.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Wow ! Merci !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
										
						// The quest-ending routine runs as a coroutine started on this component.
						// It proceeds over later frames, alongside the End call below, for as long
						// as this object keeps running coroutines.
						StartCoroutine (Switches.EndOfQuest ("mauvaiseHerbe"));
						
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}



		} else {//si le bloc n'est pas compris
				//on affiche message d'erreur au joueur
				textLine [0] = "### Erreur dans le dialogue ###";
				textLine [1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
				// Any block number not handled above lands here. It shows an error text with a
				// single acknowledgement option and returns to block 0 once that option is taken.
				scriptPNJDial.Text (textLine);
	
				choices [0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				scriptPNJDial.Choice (choices);
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}	
				// The warning is logged on every frame the error block is shown. Block 2000 gets
				// its own message about an unassigned choice; any other number is named in the
				// message.
				if (scriptPNJDial.blocDisplayed == 2000) {
						Debug.LogWarning (name + ".js | Un choix n'est pas assigné");
				} else {
						Debug.LogWarning (name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
				}
		}//else (si le bloc n'existe pas)
   	
	}

	/// <summary>
	/// English script with the same blocks, option indexes, switch changes and transitions as
	/// Dialogue; only the strings differ.
	/// </summary>
	public virtual void  DialogueEn ()
{

		// Entry block, built from the same switch states and option positions as the French block
		// 0.
		if (scriptPNJDial.blocDisplayed == 0) { //au départ,
				textLine.Push ("Hey ! Get out of my office !");
				textLine.Push ("Don't you have any lesson to follow?");
				scriptPNJDial.Text (textLine);// on dit le bloc de texte
				textLine = new UnityScript.Lang.Array ();//on efface le tableau
				
				//on manipule ce tableau
				if (Switches.HasSwitch ("directeurConfronte") && !Switches.HasSwitch ("mauvaiseHerbe") && !Switches.HasSwitch ("mauvaiseHerbeKilled")) {
						choices [0] = "Sorry, I leave";
						choices [1] = "I want to help killing what murdered Jimmy";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "It's about my instructor...";
						}
				} else if (Switches.HasSwitch ("directeurConfronte") && Switches.HasSwitch ("mauvaiseHerbe")) {
						choices [0] = "Sorry, I leave";
						choices [1] = "About this botanical accident...";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "It's about my instructor...";
						}
				} else if (Switches.HasSwitch ("jimmyTruthDiscovered")) {
						choices [0] = "Sorry, I leave";
						choices [1] = "I know everything about Jimmy !";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "It's about my instructor...";
						}
				} else if (Switches.HasSwitch ("jimmyStory")) {
						choices [0] = "Sorry, I leave";
						choices [1] = "I investigate the death of Jimmy !";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [2] = "It's about my instructor...";
						}
				} else {
						choices [0] = "Sorry, I leave";
						if (Switches.HasSwitch ("tuerInstructeur") && !Switches.HasSwitch ("pisteDuDirecteur")) {
								choices [1] = "It's about my instructor...";
						}
				}
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();//on récupère la valeur du choix
						ClearArrays (); //on efface les tableaux de choix
						
						if (choixFait == 0) {
								End (0); //on termine le dialogue et on dit (quand le PNJ sera re-contacté)
					//de débuter au bloc de texte 0
						} else {
								// Same routing as in the French block 0. The two chains must stay
								// identical so that an index means the same option in both
								// languages.
								if (Switches.HasSwitch ("directeurConfronte") && !Switches.HasSwitch ("mauvaiseHerbe")) { //Il vous a confronté avant mais vous n'avez pas encore eu la quête
							
										if (choixFait == 1) {
												Jump (800);
										} else if (choixFait == 2) { //C'est à propos de ...
												Jump (200);
										}
								} else if (Switches.HasSwitch ("directeurConfronte") && Switches.HasSwitch ("mauvaiseHerbe")) { //vous avez déjà eu la quête
							
										if (choixFait == 1) {
												Jump (900);
										} else if (choixFait == 2) { //C'est à propos de ...
												Jump (200);
										}
								} else if (choixFait == 2) {
										Jump (200);
								} else if (Switches.HasSwitch ("jimmyTruthDiscovered")) {
							
										if (choixFait == 1) {
									//il a quitté la confrontation entre 1st et 2eme visite alors qu'il a le droit à jimmyTruthDiscovered
												Jump (600);
										}
								} else if (Switches.HasSwitch ("jimmyStory")) {
										if (choixFait == 1) {
												Jump (100);
										}
								} else {
										if (choixFait == 1) {
												Jump (200);
										}
								}
						}
				}
			
		} else if (scriptPNJDial.blocDisplayed == 100) { //choix  JimmyStory => piste directeur
				// Mirrors French blocks 100 to 102: no switch changes, and the path only ends the
				// conversation.
				textLine.Push ("You investigate? You investigate !? Ahahah !");
				textLine.Push ("No. The guards investigate. You, you study !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "But... !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								
								Jump (101);
								
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 101) {//choix jimmyStory piste directeur
				textLine.Push ("Go away, shoo !");
				textLine.Push ("Don't make me kick you out.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Ok, ok...";
				choices [1] = "Hem... I finished my learning...";
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
				
								End (0);

								
						}else if (choixFait == 1) {							
								Jump (102);									
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 102) { //choix2 jimmyStory piste directeur
				textLine.Push ("...");
				textLine.Push ("GET OUUUUUUUUUUT !!!!!");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Ok, ok, I'm leaving ! Stop yelling at me :'(";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
				
								End (0);
								
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 200) { //choix  A propos de ...[iteminstructor]
				// Start of the instructor topic. Both of its paths end by recording
				// pisteDuDirecteur, as in French.
				textLine.Push ("Yes?");
				textLine.Push ("I'm listening...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				choices [0] = "[Lie] He went on a trip and forgot his... his umbrella !";
				choices [1] = "He confessed he killed my parents and then volatilized";
				scriptPNJDial.Choice (choices);
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (300);
						} else if (choixFait == 1) {
								Jump (500);
						}
				}
			
		} else if (scriptPNJDial.blocDisplayed == 300) { //choix2  A propos de ...[iteminstructor] => mentir
				textLine.Push ("Whew ! What a release ! I thought you were going to announce me he killed your parents, ah ah !");
				textLine.Push ("It would not be the first time.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "[Don't say anything]";
				choices [1] = "Yes ! That's it, he killed my parents !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								Jump (401);
						} else if (choixFait == 1) {
								Jump (400);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 400) {
				textLine.Push ("No, please, no... Don't laugh with that. This student is really upset you know...");
				textLine.Push ("Well, about this umbrella...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "[Don't say anything]";
				choices [1] = "But...!";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						
						if (choixFait == 0) {
								Jump (401);
						} else if (choixFait == 1) {
								Jump (401);	
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 401) {
				textLine.Push ("I recommand you to go to Syl and seek a man called Hairy Polter.");
				textLine.Push ("It's a mage too, and a very good friend of your instructor, he should know where to find him.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Thank you mister the director";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// Recorded on any Enter press, before the choice is read, as in French
						// block 401.
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (402);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 402) {
				textLine.Push ("Thanks to you ! If I forgot my umbrella in travel, the Myrne knows how I would be lost !");
				textLine.Push ("You are a hero, " + scriptStatsPlayer.playerName + " ! A hero !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "I'll bring back this umbrella, even if I had to die for this !";
				choices [1] = "O...k... Bye !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
					
						if (choixFait == 0) {
								End (0);	
					
						} else if (choixFait == 1) {

								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 500) { //choix2  A propos de ...[iteminstructor] => vérité
				textLine.Push ("Again ?!!");
				textLine.Push ("When you'll find him, tell him that's the last time I take him back !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "But ! Oh, forget it... I got a tough day...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
					//ca peut faire que la quête soit réussie si le joueur a que ça à faire, ne pas marquer comme finie
								Jump (501);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 501) {//pareil que bloc 401
				textLine.Push ("I recommand you to go to Syl and seek a man called Hairy Polter.");
				textLine.Push ("It's a mage too, and a very good friend of your instructor, he should know where to find him.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Thank you mister the director";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						Switches.AddSwitch ("pisteDuDirecteur");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 600) {
				textLine.Push ("YOU WHAAAATTTT !?");
				textLine.Push ("...Oh noooo...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "I have to denounce you, sorry";
				choices [1] = "Don't worry, I will not tell this to anybody";
				
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// Records the confrontation on Enter whatever the answer, as in French
						// block 600.
						Switches.AddSwitch ("directeurConfronte");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (700);
						} else if (choixFait == 1) {
								Jump (704);
						}
				}
			
			
		} else if (scriptPNJDial.blocDisplayed == 700) {
				textLine.Push ("Denounce me ? To who ?!");
				textLine.Push ("Magus are already rejected from everywhere, and here, we push back the torches of angry peasants ten times a year !");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "I'll tell to the population !";
				choices [1] = "I'll tell to autorities !";
				choices [2] = "You're right... Finally I'll keep it for me...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (701);
						} else if (choixFait == 1) {
								Jump (701);
						} else if (choixFait == 2) {
								Jump (704);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 701) {
				textLine.Push ("Are you deaf? Everybody's already hating us !");
				textLine.Push ("If they could try to burn the Academy one more time, they'll do...");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Well, I... I.. I...";
				choices [1] = "But... It isn't fair...";
				choices [2] = "You're right... Finally I'll keep it for me...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (702);
						} else if (choixFait == 1) {
								Jump (703);
						} else if (choixFait == 2) {
								Jump (704);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 702) {
				textLine.Push ("You're not gonna do anything ! This Academy has enough problems like that...");
				textLine.Push ("If you really want to be usefull, help us kill the thing that made that to Jimmy.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. What do I have to kill?";
				choices [1] = "Ok, ok, forget it";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (800);
						} else if (choixFait == 1) {
							
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 703) {
				textLine.Push ("What would be fair is that the real culprit is punished");
				textLine.Push ("Why not help us kill the creature who did this to Jimmy?");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. What do I have to kill?";
				choices [1] = "Ok, forget it. I'm sick of this story";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (800);
						} else if (choixFait == 1) {
						
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 704) {
				textLine.Push ("Here's what is reasonable...");
				textLine.Push ("But if you really want to make something usefull, you could avenge Jimmy.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...Ok. What do I have to kill?";
				choices [1] = "Ok, forget it. I'm sick of this story";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (800);
						} else if (choixFait == 1) {
						
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 800) {
				textLine.Push ("What we are looking for is a botanical experiment which went wrong.");
				textLine.Push ("I don't know further. But whatever it is, it's hiding in the forest of the Academy.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Ok, I'll see what I can do";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (801);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 801) {
				textLine.Push ("Thank you ! Your sacrifice will be an exemple !");
				textLine.Push ("...and of course, your goods will be usefull to the Academy. Whatever happens, don't break your staff, alright?");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Thank you, it is encouraging ...";
				choices [1] = "...";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						// Adds the quest on any answer, matching French block 801.
						Switches.AddQuest ("mauvaiseHerbe");
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
					
						} else if (choixFait == 1) {
							
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 900) {
				textLine.Push ("Apparently you're alive...");
				textLine.Push ("So you didn't meet the beast.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				if (Switches.HasSwitch ("mauvaiseHerbeKilled")) {
						choices [0] = "Yes, yes ! I did. She's pushing up daisies";
				} else {
						choices [0] = "No, but I'm working on it...";
				}
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						// Routing depends only on the kill switch, as in French block 900.
						if (Switches.HasSwitch ("mauvaiseHerbeKilled")) {
								Jump (901);
						} else {
								End (0);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 901) {
				textLine.Push ("...To be honest I was hoping you'll die...");
				textLine.Push ("It would be a nuisance in less on this planet.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "...";
				choices [1] = "Thank you...";
				choices [2] = "Hey !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								Jump (902);
						} else if (choixFait == 1) {
								Jump (902);
						} else if (choixFait == 2) {
								Jump (902);
						}
				}
		} else if (scriptPNJDial.blocDisplayed == 902) {
				textLine.Push ("Well... At least their's an enraged beast in less here.");
				textLine.Push ("Here, I have a skill point but nothing left to learn. Take it.");
				scriptPNJDial.Text (textLine);
				textLine = new UnityScript.Lang.Array ();
				
				choices [0] = "Wow ! Thanks !";
				
				scriptPNJDial.Choice (choices);
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
									
						// Starts the quest-ending coroutine on this component, as in French block
						// 902.
						StartCoroutine (Switches.EndOfQuest ("mauvaiseHerbe"));
						
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}
			
			
			
		} else {//si le bloc n'est pas compris
				//on affiche message d'erreur au joueur
				textLine [0] = "### Erreur dans le dialogue ###";
				textLine [1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
				scriptPNJDial.Text (textLine);
				
				choices [0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				scriptPNJDial.Choice (choices);
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
						choixFait = scriptPNJDial.ValidateChoice ();
						ClearArrays ();
						if (choixFait == 0) {
								End (0);
						}
				}	
				// Logged on every frame the error block is shown.
				if (scriptPNJDial.blocDisplayed == 2000) {
						Debug.LogWarning (name + ".js | Un choix n'est pas assigné");
				} else {
						Debug.LogWarning (name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
				}
		}//else (si le bloc n'existe pas)
		
	}

	/// <summary>
	/// Reallocates both arrays instead of blanking them in place, so the next frame's render starts
	/// from fresh arrays. The first loop turns every option slot from null into an empty string.
	/// For textLine the new array has length 0, so its loop body does not run.
	/// </summary>
	public virtual void  ClearArrays ()
{
		choices = new string[numberOfChoicesMax];//on va créer une nouvelle série de choix
		textLine = new UnityScript.Lang.Array ();//on efface le tableau

		//on vide chaque cases des tableaux choices et textLine
		for (int index = 0; index < choices.Length; index++) {
				choices [index] = string.Empty;
		}
		for (int i = 0; i < textLine.length; i++)
				textLine [i] = string.Empty;
}
	
	/// <summary>
	/// Only changes the block number; the dialogue stays displayed, so the next Update renders the
	/// target block. GetKeyDown is false on that next frame, so the new block waits for a fresh
	/// press instead of consuming the same one.
	/// </summary>
	public virtual void  Jump (int nextHop)
{
		scriptPNJDial.blocDisplayed = nextHop;
}
	
	/// <summary>
	/// Hides the dialogue through the component's Display coroutine and sets the block the next
	/// conversation starts from. Every call in this class passes 0.
	/// </summary>
	public virtual void  End (int nextHop)
{
		
		StartCoroutine (scriptPNJDial.Display (false)); //on appelle la méthode Display sur le script PNJDialogue
		scriptPNJDial.blocDisplayed = nextHop;//on indique que la prochaine fois on démarrera ici
		ClearArrays ();
}
	
	/// <summary>
	/// Hides the dialogue without touching blocDisplayed, so the next time it is shown it resumes
	/// at the current block.
	/// </summary>
	public virtual void  PauseDialog ()
{
		StartCoroutine (scriptPNJDial.Display (false));
}
	
	/// <summary>
	/// Clears first, then puts an ellipsis at index 1 of the emptied line array and a single
	/// ellipsis option. On Enter it clears again and sets nextHop, which the next frame's Update
	/// renders.
	/// </summary>
	public virtual void  SpecialBloc (int nextHop)
{ //on passera par ce bloc la fois prochaine (pour effet dramatique)
		ClearArrays ();
		textLine [1] = "...";
		scriptPNJDial.Text (textLine);//on dit le bloc de texte
		
		
		choices [0] = "...";
		scriptPNJDial.Choice (choices);
		
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
				ClearArrays ();
				scriptPNJDial.blocDisplayed = nextHop;
		}
}//use this method instead of Text() and Choice() when you need a special effect between texts
    

/// <summary>
/// Compares first, so the name-position message goes to the dialogue's GameObject only when the
/// name actually changes, not on every call with the same name.
/// </summary>
public virtual void  ChangeName (string newName)
{
	if ((scriptPNJDial.nameOf) != (newName)) {
		scriptPNJDial.SendMessage ("ChangeNamePositition");
		scriptPNJDial.nameOf = newName;
	}
}

/// <summary>
/// Accepts only colliders whose root object is tagged Player, so a child collider of the player
/// counts too. Switches and stats are taken from that root, and the language is reread from
/// PlayerPrefs on every entry, defaulting to 0, which selects English.
/// </summary>
public virtual void  OnTriggerEnter (Collider col)
{
	if (col.transform.root.tag == "Player") {
		Switches = (Switches)col.transform.root.GetComponent ("Switches");
		scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent ("StatsPlayer");
			//on recupère la langue
			language = PlayerPrefs.GetInt ("Language", 0);
	}
}

/// <summary>
/// Player class codes 0, 1 and 2 are checked against the three flags. A match disables this
/// component, which stops Update and so the dialogue. Any other code, or a code whose flag is
/// false, leaves it enabled.
/// </summary>
public virtual void VerifyClass (int classeJoueur)
{
	if (classeJoueur == 0 && disableIfMage) { this.enabled = false;} else if (classeJoueur == 1 && disableIfArcher) {this.enabled = false;} else if (classeJoueur == 2 && disableIfKnight) {this.enabled = false;}
}
}
