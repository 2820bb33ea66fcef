/*
 * Runs a branching, two-language conversation for a non-player character through the PNJDialogue
 * component on the same object. While that component reports it is displayed, Update calls
 * Dialogue every frame. Dialogue uses blocDisplayed to pick a numbered block, rebuilds that
 * block's French and English lines and choices, and passes one set to PNJDialogue. When Return or
 * keypad Enter is pressed, it reads the chosen index and moves on with Jump, which stays in the
 * conversation, or End, which hides the box and sets the block to resume at next time.
 * OnTriggerEnter captures the player's Switches, Inventory, name and language, and the blocks use
 * these to start, fail and complete two quests and to add items.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/Guilbert le botaniste")]
public class GuilbertBotaniste : MonoBehaviour {
	
	/// <summary>
	/// Player quest store, captured from the root of the entering collider in OnTriggerEnter. The
	/// blocks call AddQuest, FailQuest, EndOfQuest and HasSwitch on it, so it is null until the
	/// player has entered this object's trigger.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// Dialogue component on the same object, fetched in Start. Its blocDisplayed field is the
	/// conversation state: Dialogue reads it to pick a block, and Jump and End write it.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	private StatsPlayer scriptStatsPlayer;
	/// <summary>
	/// Player inventory captured in OnTriggerEnter. Block 10 uses it to test for mushrooms, and
	/// blocks 16 and 39 use it to add items.
	/// </summary>
	private Inventory Inventaire;
	
	/// <summary>
	/// French lines for the current block. They are pushed again on every frame, so after the array
	/// is passed to Text it is replaced with a new one, and lines do not pile up from frame to
	/// frame.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	/// <summary>
	/// English lines for the current block, shown when language is anything other than 1. They are
	/// reset the same way after being passed to Text.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Index returned by ValidateChoice. Each block compares it with 0 or 1 to choose the next
	/// block, and any other value leaves the block unchanged.
	/// </summary>
	private int choixFait = 0;
	/// <summary>
	/// Size of both choice arrays. The blocks only ever write indices 0 and 1.
	/// </summary>
	public int numberOfChoicesMax = 3;
	private string[] choices;
	private string[] choicesEn;
	
	/// <summary>
	/// A value of 1 shows the French arrays and any other value shows the English ones.
	/// OnTriggerEnter refreshes it from PlayerPrefs key "Language" with default 0, so the default
	/// is English.
	/// </summary>
	private int language = 0;
	
	/// <summary>
	/// Inserted into the greetings of blocks 0 and 10. It stays null until OnTriggerEnter runs, and
	/// concatenating null gives the greeting with no name.
	/// </summary>
	private string playerName;
	
	/// <summary>
	/// Set in block 14 after the player says no mushrooms were found. On later returns to block 10
	/// it changes the question and the choice texts, and choice 0 then leads to block 16, which
	/// gives a mushroom, instead of back to 14.
	/// </summary>
	private bool pasChampis = false;
	
	/// <summary>
	/// These three flags are read only by VerifyClass.
	/// </summary>
	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	
	/// <summary>
	/// Unity runs the constructor before it applies serialized inspector values, so these first
	/// arrays use the initializer's size of 3. ClearArrays later rebuilds them with whatever value
	/// numberOfChoicesMax has by then.
	/// </summary>
	public GuilbertBotaniste(){
		choices = new string[ numberOfChoicesMax ];
		choicesEn = new string[ numberOfChoicesMax ];
	}
	
	/// <summary>
	/// Looks up the dialogue component by type name. Update dereferences it, so a missing
	/// PNJDialogue on this object stops the conversation with a null reference on the first frame.
	/// </summary>
	public virtual void Start(){
		scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
	}
	
	/// <summary>
	/// Dialogue is driven purely by polling. Nothing runs while the box is hidden, and every block
	/// rebuilds its text on each displayed frame.
	/// </summary>
	public virtual void Update(){
		if (scriptPNJDial.displayed) {
			Dialogue();
		}
	}
	
	/// <summary>
	/// Dispatches on blocDisplayed through a chain of else-if branches, so exactly one block runs
	/// per call. Every block follows the same pattern: push lines, fill choices, send the
	/// language's set to PNJDialogue, then act on Enter. Block 2000 and the final else show an
	/// error block instead.
	/// </summary>
	public virtual void Dialogue(){
		// Opening block, used the first time the conversation is shown, because blocDisplayed
		// starts at 0 unless End has set another value.
		if ( scriptPNJDial.blocDisplayed == 0 ) {
			textLine.Push( "Bonjour " + playerName + " !" );
			textLine.Push( "Je vois que vous n'avez pas oublié votre leçon de botanique... pour une fois..." );
				
			choices[0] = "Si vous me dites qu'on va encore faire un herbier...";
			choices[1] = "Tous ces spores, ça me monte à la tête...";
			
			textLineEn.Push( "Hello " + playerName + " !" );
			textLineEn.Push( "I see that you didn't forget your botany lesson... This time..." );
			
			choicesEn[0] = "If you tell me that we are gonna do another herbarium...";
			choicesEn[1] = "All thoses spores, it goes up to my head...";
			
			// Only the array that was sent is reset here. On a key press ClearArrays resets
			// everything anyway before the next block runs.
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			// GetKeyDown is true only on the frame the key goes down, so one press advances
			// exactly one block. ClearArrays runs before Jump so the next block starts from empty
			// lines and choices.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 goes to 7 and then 9, and choice 1 goes to 4, then 6, then 9, so both
				// branches meet at block 9.
				if (choixFait == 0) {Jump(7); }
				else if (choixFait == 1) {Jump(4);}
			}
		
		}
		
		else if (scriptPNJDial.blocDisplayed == 4) {
			textLine.Push( "Héhé, on s'y habitue avec le temps... huhuhu" );
			textLine.Push( "Hey ! Une giraffe qui vole, hihihi" );
			
			choices[0] = "...";
			
			textLineEn.Push( "Hehe, you get used to with time... huhuhu" );
			textLineEn.Push( "Hey ! A flying giraffe" );
			
			choicesEn[0] = "...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(6); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 6) {
			textLine.Push( "Tient non, c'était juste des feuilles d'arbre." );
			textLine.Push( "...Bon ! Commençons !" );
			
			choices[0] = "...";
			
			textLineEn.Push( "Hold it. No, It was just some tree leaves" );
			textLineEn.Push( "... So ! Let's begin !" );
			
			choicesEn[0] = "...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(9); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 7) {
			textLine.Push( "Non, non, rassurez-vous... " );
			textLine.Push( "Pas aujourd'hui... *Il range discrètement un petit herbier dans sa poche*" );
			
			choices[0] = "Super !";
			
			textLineEn.Push( "No, no, don't worry..." );
			textLineEn.Push( "Not today... *He discretly hides a small herbarium in his pocket*" );
			
			choicesEn[0] = "Great ! ";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(9); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 9) {
			textLine.Push( "Pour notre dernier cours ensemble on va faire quelque chose d'util~ de spécial !" );
			textLine.Push( "Commencez donc par me ramener un ou deux champignons. Héhé !" );
			
			choices[0] = "Ce cours s'annonce palpitant...";
			
			textLineEn.Push( "For our last lesson together we'll do something usef~ special !" );
			textLineEn.Push( "Start by fetching me one or two mushrooms. They are delicious ! " );
			
			choicesEn[0] = "This lesson sounds exciting...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// Adds the mushroom quest on every Enter press in this block, before the choice is
				// read. End(10) then hides the box and parks the conversation at block 10, so the
				// next talk opens with the return greeting.
				Switches.AddQuest("cueilletteChampis");
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(10); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 10) {
			textLine.Push( "Ah, vous revoila " + playerName + " !");
			// The follow-up question depends on whether the player has already been sent away once
			// from block 14.
			if (pasChampis) textLine.Push( "Vous en avez cette fois ?" );
			else textLine.Push( "*L'air nerveux et tremblant* Vous avez des champignons?" );
			
			// Any one of the three mushroom items gives a single "yes" choice. Without one, two
			// choices are offered, whose first text depends on pasChampis.
			if (Inventaire.Possede("champignonRouge") || 
			Inventaire.Possede("champignonBleu") || 
			Inventaire.Possede("champignonJaune") ) choices[0] = "Oui";
			else if (pasChampis) {
				choices[0] = "Je ne trouve vraiment pas !";
				choices[1] = "Pas encore";
			}
			else {
				choices[0] = "J'ai fouillé toute la cour, aucun champignon en vue...";
				choices[1] = "Pas encore";
			}
			
			textLineEn.Push( "Ah, you're back " + playerName + " !");
			if (pasChampis) textLineEn.Push( "Do you have it this time ?" );
			else textLineEn.Push( "*Looking nervous and shaking* Do you have some mushrooms?" );
			
			if (Inventaire.Possede("champignonRouge") || 
			Inventaire.Possede("champignonBleu") || 
			Inventaire.Possede("champignonJaune") ) choicesEn[0] = "Yes";
			else if (pasChampis) {
				choicesEn[0] = "I really can't find any !";
				choicesEn[1] = "Not yet";
			}
			else {
				choicesEn[0] = "I searched the whole yard, no mushrooms in sight...";
				choicesEn[1] = "Not yet";
			}
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// The inventory test is repeated here so the branch matches the set of choices
				// shown on this frame. For example, with no mushroom and pasChampis false, choice
				// 0 goes to 14, and choice 1 ends and stays at 10.
				if (Inventaire.Possede("champignonRouge") || 
				Inventaire.Possede("champignonBleu") || 
				Inventaire.Possede("champignonJaune") ) {
					// Having a mushroom leads to 17, which completes the quest, then to 18, the
					// alchemy lesson.
					if (choixFait == 0) {Jump(17); }
				}
				else if (pasChampis) {
					if (choixFait == 0) {Jump(16);}
					else if (choixFait == 1) {End(10);}
				}
				else {
					if (choixFait == 0) {Jump(14);}
					else if (choixFait == 1) {End(10);}
				}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 14) {
			textLine.Push( "Il y en a plein la forêt." );
			textLine.Push( "Allez, en avant ! Héhéhé" );
			
			choices[0] = "...";
			
			textLineEn.Push( "There are plenty in the forest." );
			textLineEn.Push( "Go, go ahead ! Hehehe." );
			
			choicesEn[0] = "...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// Set before the choice is read, so returning to block 10 after End(10) already
				// shows the "again" wording and routes choice 0 to block 16.
				pasChampis = true;
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(10);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 16) {
			textLine.Push( "Bon, bon... Tenez, voila un champignon de ma réserve personnelle..." );
			textLine.Push( "Je comptais le garder pour... Hmmmf, oubliez ça..." );
			
			choices[0] = "Merci !";
			
			textLineEn.Push( "Okay, Okay... Take that one, it's from my personnal stockpile." );
			textLineEn.Push( "I intended to keep it for... Hmmmf, forget it..." );

			choicesEn[0] = "Thanks !";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// Fails the gathering quest and hands over a red mushroom, then goes to 19, which
				// leads into block 18. The failure path therefore rejoins the lesson with the same
				// item the success path checks for.
				Switches.FailQuest("cueilletteChampis");
				Inventaire.AjouterObjet("champignonRouge");
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(19); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 17) {
			textLine.Push( "Ah, parfait, parfait !" );
			textLine.Push( "On va pouvoir passer à la suite." );
			
			choices[0] = "Je vous écoute";
			
			textLineEn.Push( "Ah, perfect, perfect !" );
			textLineEn.Push( "Now we can start." );

			choicesEn[0] = "I'm listening";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// EndOfQuest is a coroutine, so it is started here rather than called. It runs
				// over later frames while the conversation jumps to 18.
				StartCoroutine( Switches.EndOfQuest("cueilletteChampis") );
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(18); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 18) {
			textLine.Push( "Je vais vous apprendre les rudiments de l'alchimie" );
			textLine.Push( "Vous voyez cet établi à gauche?" );
			
			choices[0] = "Oui";
			choices[1] = "Quel établi?... Héhéhé... heeeeey, je m'sens tout drôle...";
			
			textLineEn.Push( "I'm going to teach you the basics of alchemy." );
			textLineEn.Push( "You see this bench on the left ?" );

			choicesEn[0] = "Yes";
			choicesEn[1] = "What bench ?... Hehehe... heeeeey, I feel funny...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both answers reach block 25: directly for choice 0, or through block 22 for
				// choice 1.
				if (choixFait == 0) {Jump(25);}
				else if (choixFait == 1) {Jump(22);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 19) {
			textLine.Push( "Bien." );
			textLine.Push( "On va pouvoir passer à la suite." );
			
			choices[0] = "Je vous écoute";
			
			textLineEn.Push( "Well." );
			textLineEn.Push( "Now we can start." );

			choicesEn[0] = "I'm listening";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(18); }
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 22) {
			textLine.Push( "Celui à gauche de la pièce... à... côté... de la plante... qui chante..." );
			textLine.Push( "Avec l'alambique, le pilon, le mortier, l'alambique et le mortier et le pilon dessus..." );
			
			choices[0] = "Héhéhé";
			
			textLineEn.Push( "The one on the left of the room... next... to... the... singing... plant..." );
			textLineEn.Push( "With the alambic, the pestle, the mortar, the alambic and the mortar and the pestle on it." );

			choicesEn[0] = "Hehehe";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(25);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 25) {
			textLine.Push( "C'est une table d'alchimie." );
			textLine.Push( "Elle va vous permettre de créer des potions" );
			
			choices[0] = "Coool !";
			choices[1] = "Pfff... j'utilise jamais de potions... J'aurais préféré faire un 5e herbier !";
			
			textLineEn.Push( "This is an alchemy table." );
			textLineEn.Push( "This will allow us to create potions" );

			choicesEn[0] = "Coool !";
			choicesEn[1] = "Pfff... I never use potions... I would have prefer to do a fifth herbarium";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 goes through 30 and choice 1 through 27. Both lead to 29, then 32 and
				// 34.
				if (choixFait == 0) {Jump(30);}
				else if (choixFait == 1) {Jump(27);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 27) {
			textLine.Push( "Oui... Hem..." );
			textLine.Push( "Bien, donc, la fabrication de potions, poils au potiron:" );
			
			choices[0] = "...ma main est en train de fondre... hihihi...";
			
			textLineEn.Push( "Yes...Hum..." );
			textLineEn.Push( "Well, so, potion milking... making !" );

			choicesEn[0] = "...my hand is melting... hihihi...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(29);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 29) {
			textLine.Push( "J'ai une technique assez simple qui m'a toujours réussi." );
			textLine.Push( "Vous prenez un ingrédient, un champignon par exemple..." );
			
			choices[0] = "...La chance ! J'en ai justement !";
			
			textLineEn.Push( "I have a really simple technique that has always succeeded." );
			textLineEn.Push( "You take an ingredient, a mushroom for exemple..." );

			choicesEn[0] = "...What a coincidence ! I just got some !";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(32);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 30) {
			textLine.Push( "Ah, je vous sens intéressé. Peut-être avez-vous trouvé votre vocation finalement." );
			textLine.Push( "Donc... pour... faire... des... potions:" );
			
			choices[0] = "...ma main est en train de fondre... hihihi...";
			
			textLineEn.Push( "Ah, I feel that you're interested. Maybe have you finally found your vocation." );
			textLineEn.Push( "So... to... do... potions:" );

			choicesEn[0] = "...my hand is melting... hihihi...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(29);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 32) {
			textLine.Push( "Vous le massacrez à coups de pilon dans le mortier !! Et VLAN, VLAN ET VLAN !" );
			textLine.Push( "Puis vous faites des trucs avec l'alambique... un peu comme ça vous voyez..." );
			
			choices[0] = "...ooooooh !";
			
			textLineEn.Push( "You slay it smashing it with the pestle in the mortar !! And SMASH, SMASH AND SMASH." );
			textLineEn.Push( "And then you do things with the alambic... a little bit like that you see..." );

			choicesEn[0] = "...ooooooh !";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(34);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 34) {
			textLine.Push( "Et voila ! Souvent ça fera une potion !" );
			textLine.Push( "Si ça rate vous pouvez toujours en faire une soupe magique... C'est chouette aussi la soupe..." );
			
			choices[0] = "Etrange qu'on vous ait viré des cuisines...";
			choices[1] = "Ok man...";
			
			textLineEn.Push( "And this is it ! Often, it will make a potion !" );
			textLineEn.Push( "And if you miss it, you can always do a magic soup out of it... soup is nice too..." );

			choicesEn[0] = "Strange that you were fired from the kitchens...";
			choicesEn[1] = "Ok man...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 detours through 37 and choice 1 goes straight to 39, so both reach the
				// practical exercise.
				if (choixFait == 0) {Jump(37);}
				else if (choixFait == 1) {Jump(39);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 37) {
			textLine.Push( "Les gens ici... heu... ils apprécient pas la bonne cuisine..." );
			textLine.Push( "Vous avez gouté le ragout d'aujourd'hui? Pouah !" );
			
			choices[0] = "Revenons-en aux potions, c'est chouette l'achimie !";
			
			textLineEn.Push( "People from here... er.. they don't appreciate fine cooking." );
			textLineEn.Push( "Did you taste today's stew? Ugh !" );

			choicesEn[0] = "Let's get back to potions, it's funny, alchemy !";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {Jump(39);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 39) {
			textLine.Push( "Essayez-donc par vous-même !" );
			textLine.Push( "Voilà une fiole, allez donc la remplir d'eau à la Fontaine de Jouvence puis faites une potion avec." );
			
			choices[0] = "Je vais essayer...";
			
			textLineEn.Push( "Try it by yourself !" );
			textLineEn.Push( "Here's a flask, go and fill it of water at the Youth Fountain. Then, make a potion with it." );

			choicesEn[0] = "I'm gonna try...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// Starts the potion quest and gives an empty flask on the Enter press. End(41)
				// then parks the conversation at the block that checks for progress.
				Switches.AddQuest("breakingBad");
				Inventaire.AjouterObjet("fioleVide");
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(41);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 41) {
			// The potionsPreparees switch is set outside this code. Until it exists, this block
			// shows encouragement and End(41) keeps returning here on every later talk.
			if ( Switches.HasSwitch("potionsPreparees") ) { 
				textLine.Push( "Vous vous en êtes très bien sorti !" );
				textLine.Push( "...J'aurais espéré un peu de soupe, dommage." );
				
				choices[0] = "Hé bien merci. Au revoir ! Pfiouuu, ça m'a crevé tout ça...";
				
				textLineEn.Push( "You did it very well !" );
				textLineEn.Push( "...I would have expected some soup, what a pity." );

				choicesEn[0] = "Well, thank you. Goodbye ! Pfouu, All this stuff exhausted me...";
				
				if (language == 1){
					scriptPNJDial.Text( textLine );
					scriptPNJDial.Choice( choices );
					textLine = new UnityScript.Lang.Array();
				}
				else {
					scriptPNJDial.Text( textLineEn );
					scriptPNJDial.Choice( choicesEn );
					textLineEn = new UnityScript.Lang.Array();
				}
				
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
					// Completes the potion quest as a coroutine and parks the conversation at 44.
					// Blocks 44 and 45 then alternate on each later talk, because each ends at the
					// other.
					StartCoroutine( Switches.EndOfQuest("breakingBad") );
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0) {End(44);}
				}
			} else{
				textLine.Push( "Allez-y !" );
				textLine.Push( "Soyez pas timide, la table d'alchimie est sympa..." );
				
				choices[0] = "...youpiiiie !";
				
				textLineEn.Push( "Go on !." );
				textLineEn.Push( "Don't by shy, the alchemy table is kind..." );

				choicesEn[0] = "...Yaaaay !";
				
				if (language == 1){
					scriptPNJDial.Text( textLine );
					scriptPNJDial.Choice( choices );
					textLine = new UnityScript.Lang.Array();
				}
				else {
					scriptPNJDial.Text( textLineEn );
					scriptPNJDial.Choice( choicesEn );
					textLineEn = new UnityScript.Lang.Array();
				}
				
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0) {End(41);}
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 44) {
			textLine.Push( "Tient, je devrais peut-être fermer cette flasque d'acide..." );
			textLine.Push( "Ca fait de la fumée, hihihi" );
			
			choices[0] = "...";
			
			textLineEn.Push( "I should maybe close this acid flask..." );
			textLineEn.Push( "It's making smoke, hihihi" );

			choicesEn[0] = "...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(45);}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 45) {
			textLine.Push( "Je devrais p'tet ouvrir une fenêtre..." );
			textLine.Push( "...non.... trop fatiguant...." );
			
			choices[0] = "...";
			
			textLineEn.Push( "I should maybe open a window" );
			textLineEn.Push( "...No... too tiring..." );

			choicesEn[0] = "...";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
				textLine = new UnityScript.Lang.Array();
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
				textLineEn = new UnityScript.Lang.Array();
			}
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(44);}
			}
		}
		
		else if (scriptPNJDial.blocDisplayed == 2000 ) {
		//Bloc-texte pour les erreurs
		
			ClearArrays();
			
			// Error block reached through block number 2000. It shows a bilingual error message
			// after clearing the arrays, and either choice hides the box and resets the
			// conversation to block 0.
			textLine [0] = "### Erreur dans le dialogue ###";
			textLine [1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
			
			choices [0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices [1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn [0] = "### Error in the dialogue ###";
			textLineEn [1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
			
			choicesEn [0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn [1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
			}
			
			textLine = new UnityScript.Lang.Array();
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(0);}
				else if (choixFait == 1) 
				{
					print ("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");End(0);
				}
			}
			
			// Logged on every frame this block is displayed, not only once.
			Debug.LogWarning( this.name + ".js | Un choix n'est pas assigné" );
		}
		
		
		
		else {
			// Fallback for any block number that has no branch above, for example a Jump target
			// with no matching block. It shows the same error message as block 2000 and logs the
			// unknown number.
			ClearArrays();
			
			textLine [0] = "### Erreur dans le dialogue ###";
			textLine [1] = "### Merci de le signaler au développeur du jeu: dev@jeu.example ###";
			
			choices [0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices [1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn [0] = "### Error in the dialogue ###";
			textLineEn [1] = "### Thanks to feed back to the dev: dev@jeu.example ###";
			
			choicesEn [0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn [1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			
			if (language == 1){
				scriptPNJDial.Text( textLine );
				scriptPNJDial.Choice( choices );
			}
			else {
				scriptPNJDial.Text( textLineEn );
				scriptPNJDial.Choice( choicesEn );
			}
			
			textLine = new UnityScript.Lang.Array();
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {End(0);}
				else if (choixFait == 1) 
				{
					print ("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");End(0);
				}
			}
			
			// Logged on every displayed frame, with the object name and the missing block number.
			Debug.LogWarning( this.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas" );
		}
	}
	
	/// <summary>
	/// Replaces both choice arrays with new ones sized by numberOfChoicesMax and both line arrays
	/// with empty ones, so no text or choice from one block carries into the next. Blocks call it
	/// after every validated choice, and End calls it when the box closes.
	/// </summary>
	public virtual void ClearArrays(){
		choices = new string[ numberOfChoicesMax ];
		choicesEn = new string[ numberOfChoicesMax ];
		
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (int k = 0; k < choices.Length; k++) {
			choices [k] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++) {
			textLine [j] = string.Empty;
		}
	}
	
	/// <summary>
	/// Only changes the block number, and the box stays open. On the next frame Update calls
	/// Dialogue again and the new block is rendered.
	/// </summary>
	public virtual void Jump(int nextHop){
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts hiding the box as a coroutine, then sets the block where the conversation will resume
	/// the next time PNJDialogue is displayed. For example, End(10) after block 9 makes the next
	/// talk open at block 10.
	/// </summary>
	public virtual void End(int nextHop){
		StartCoroutine( scriptPNJDial.Display( false ) );
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}
	
	/// <summary>
	/// Only acts when the name actually changes. It calls ChangeNamePosition before storing the new
	/// name in nameOf.
	/// </summary>
	public virtual void ChangeName(string newName){
		if (scriptPNJDial.nameOf != newName) {
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	/// <summary>
	/// Only colliders whose root object is tagged "Player" are taken into account. Each such entry
	/// refreshes the cached references and the language, so a language change applies from the next
	/// trigger entry onward.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col){
		if (col.transform.root.tag == "Player") {
			// The name is read through the UnityScript runtime's dynamic property lookup on the
			// StatsPlayer of an object found by the "Player" tag, then coerced to string. The
			// other references come from the root of the entering collider instead.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(GameObject.FindGameObjectWithTag("Player").GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Turning the component off stops Unity from calling Update, so this conversation no longer
	/// runs. A value of 0 is paired with disableIfMage, 1 with disableIfArcher and 2 with
	/// disableIfKnight, and any other value changes nothing.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur){
		if (classeJoueur == 0 && disableIfMage) this.enabled=false;
		else if (classeJoueur == 1 && disableIfArcher) this.enabled=false;
		else if (classeJoueur == 2 && disableIfKnight) this.enabled=false;
	}
}
