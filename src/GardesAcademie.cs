/*
 * Runs a branching two-guard conversation as a state machine stored in the sibling PNJDialogue
 * component's blocDisplayed number. Each frame in which PNJDialogue reports itself displayed,
 * Update picks the French or English script, and the matching if/else chain finds the current
 * block, fills the shared textLine and choices arrays, and hands them to PNJDialogue. When Return
 * or KeypadEnter is pressed, the selected index is read, the arrays are emptied, and the block
 * either moves on with Jump (the dialogue stays open) or closes with End, which also sets the
 * block the next conversation will open on. The Switches component and the language setting are
 * only captured when the player's collider enters this object's trigger, so quest and switch calls
 * depend on that event having happened first.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/GardesAcademie")]
public class GardesAcademie : MonoBehaviour
{
	// Import Scripts
	Switches Switches;
	/// <summary>
	/// Looked up in Start and read every frame in Update; every block and helper goes through it,
	/// so the PNJDialogue component must sit on the same GameObject.
	/// </summary>
	PNJDialogue scriptPNJDial;
	
	// Parameters of Dialogue
	public int numberOfTextLines = 2;
	/// <summary>
	/// Text shown for the current block; rewritten every frame by the active block and reset by
	/// ClearArrays on each confirmed choice.
	/// </summary>
	string[] textLine;
	string[] textLineEn;
	
	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice on the frame Return is pressed; only compared
	/// within that same frame to choose the next block.
	/// </summary>
	int choixFait=0;
	
	/// <summary>
	/// Size of choices; blocks 2 and 4 write index 2, so this must stay at least 3.
	/// </summary>
	public int numberOfChoicesMax = 3;
	/// <summary>
	/// Choice labels for the current block; a block fills only the slots it uses, and slots it does
	/// not touch hold whatever ClearArrays left in them.
	/// </summary>
	string[] choices;
	string[] choicesEn;
	
	//Language
	int language;

	/// <summary>
	/// Field initializers run before this body, so the arrays are sized with the initializer values
	/// 2 and 3; later ClearArrays calls resize them from whatever the fields hold at that time.
	/// </summary>
	public GardesAcademie()
	{
		textLine = new string[numberOfTextLines];
		textLineEn = new string[numberOfTextLines];
		
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}

	/// <summary>
	/// Fetches the dialogue component by type name; Update dereferences it with no null check, so a
	/// missing component fails on the first frame.
	/// </summary>
	public void Start()
	{
		scriptPNJDial = GetComponent("PNJDialogue") as PNJDialogue;
	}
	
	/// <summary>
	/// Dialogue content is only built while the dialogue box is open; when End closes it, nothing
	/// runs here until code elsewhere sets displayed back to true.
	/// </summary>
	public void Update()
	{
		if(scriptPNJDial.displayed==true)
		{
			// Only the value 1 selects French; 0, which PlayerPrefs returns when no Language key
			// is stored, and any other value fall through to English.
			if(language == 1)
				Dialogue();
			else
				DialogueEn();
		}
	}
	
	//Dialogues in French
	public void Dialogue()
	{	
		// Block 0 is the opening; after it the conversation only comes back to block 0 if
		// something outside this script resets blocDisplayed.
		if(scriptPNJDial.blocDisplayed == 0){
			// Called every frame, but ChangeName only acts when the speaker actually changes.
			ChangeName("Premier garde");
			
		//Text
		textLine[0] = "Halte-là !";
		// All blocks follow the same frame pattern: fill text and choices, push them to
		// PNJDialogue, then check for a confirming key press.
		textLine[1] = "La fôret est interdite jusqu'à nouvel ordre.";
		
		//Choices
		
		choices[0] = "Huh ?! Pourquoi ça?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Text and Choice receive the current array references; ClearArrays later replaces the
		// arrays instead of wiping them in place.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// GetKeyDown is true only on the frame the key goes down, and the new block is drawn
			// on a later Update call, so one press advances exactly one block.
			choixFait = scriptPNJDial.ValidateChoice();
			
			// Emptying before the transition keeps labels from this block out of the next one; for
			// example, block 2 sets choices[2], and without this it would still show under block
			// 3, which sets only indices 0 and 1.
			ClearArrays();
			
			// Same effect as Jump(1): only the block number changes and the dialogue stays open.
			if(choixFait == 0)
				scriptPNJDial.blocDisplayed = 1;
		}
		}//Start of dialogue
		
		
		
		//---1-------------------------------
		else if(scriptPNJDial.blocDisplayed == 1){
			// Blocks name their speaker so the label switches between the two guards as the
			// exchange goes back and forth.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "On ne veux pas d'autre incident.";
		textLine[1] = "L'Académie n'a vraiment pas besoin de ça.";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Single-choice blocks only react to index 0; any other returned index leaves the
			// block unchanged, so the same block is shown again.
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			if(choixFait == 0)
				Jump(2);
		}
		}
		
		
		
		//---2-------------------------------
		else if(scriptPNJDial.blocDisplayed == 2){
			// First branch point: two choices continue the story and the third closes the
			// conversation.
			ChangeName("Premier garde");
			
		//Text
		textLine[0] = "Nom de Myrne, le pauvre petit Jimmy !";
		textLine[1] = "Ca va prendre des mois pour retrouver tous les morceaux...";
		
		//Choices
		choices[0] = "...";
		// Choices 0 and 1 both lead to block 3, so the player's wording here does not change the
		// path.
		choices[1] = "Hein ?! Qu'est-ce qui s'est passé ?!";
		// Leaving here closes with End(1001), so the next conversation opens on the short 1001
		// menu that can bring the player back to block 3.
		choices[2] = "Je vois, à la prochaine !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Example: picking "Je vois, à la prochaine !" gives index 2, which runs End(1001).
			if(choixFait == 0)
				Jump(3);
				
			else if(choixFait == 1)
				Jump(3);
			
			else if(choixFait == 2)
				End(1001);
		}
		}
		
		
		
		//---3-------------------------------
		else if(scriptPNJDial.blocDisplayed == 3){
			
		//Text
		textLine[0] = "...J'ai pas trop envie d'en parler...";
		// Block 3 has no ChangeName call, so the speaker label stays whatever the previous block
		// set: "Premier garde" when coming from block 2 or 1001.
		textLine[1] = "Ce truc me file la chair de poule.";
		
		//Choices
		choices[0] = "D'accord, à plus alors";
		// Choice 1 presses on to block 4; choice 0 closes and keeps block 1001 as the re-entry
		// point.
		choices[1] = "Mais je veux savoir !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Ends the conversation and leaves 1001 as the block to open next time.
			if(choixFait == 0)
				End(1001);
			
			else if(choixFait == 1)
				Jump(4);
		}
		}
		
		
		
		//---4-------------------------------
		else if(scriptPNJDial.blocDisplayed == 4){
			// Last block before the quest is given; whichever of the three choices is picked, the
			// outcome is the same.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Ecoutez-moi bien mon vieux ! Vous croyez p'tet que vous voulez savoir mais vous ne voulez pas !";
		// The three choices here only change the wording; the key handler below does not branch on
		// them.
		textLine[1] = "Cette histoire m'a dégouté des haricots à vie, ok ?! A VIIIIIE !!!";
		
		//Choices
		choices[0] = "...";
		choices[1] = "Je... ok...";
		choices[2] = "Pas les haricots ! NOOOOOOOOOOOON";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Adds the "jimmyStory" quest through the Switches component captured in
			// OnTriggerEnter; this runs before ValidateChoice and does not depend on the choice.
			Switches.AddQuest("jimmyStory");
			choixFait = scriptPNJDial.ValidateChoice();
		
			ClearArrays();
		
			// The index is read but not used; every choice ends here and leaves 1000 as the
			// re-entry block.
			End(1000);
		}
		}
		
		
		
		//---100-------------------------------
		else if(scriptPNJDial.blocDisplayed == 100){
			// Reached only from block 1000 when the "casquetteJimmyFound" switch allows the extra
			// choice.
			ChangeName("Premier garde");
			
		//Text
		textLine[0] = "*Soudain le premier garde fond en larmes*";
		// Blocks 100 through 106 form a fixed chain, each with a single choice that jumps to the
		// next number.
		textLine[1] = "Très bien, très bien !! Oui ! On a donné Jimmy aux cuisines pour qu'ils le servent au repas ! Bouhouhouuuuu";
		
		//Choices
		choices[0] = "Que... Quoi?!!";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Sends the one-choice array for the start of the chain.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Advances the fixed chain to 101.
			if(choixFait == 0)
				Jump(101);
		}
		}
		
		
		
		//---101-------------------------------
		else if(scriptPNJDial.blocDisplayed == 101){
			// Speaker switches back to the second guard for the rest of the chain.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Ce... C'est exact...";
		textLine[1] = "Le directeur est venu nous trouver, paniqué...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Single choice; only index 0 moves the conversation on.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(102);
		}
		}
		
		
		
		//---102-------------------------------
		else if(scriptPNJDial.blocDisplayed == 102){
			// Same single-choice pattern as 101.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "\"Il y a eu un accident au cours de botanique !\" qu'il a dit.";
		// Text only; the flow is unchanged.
		textLine[1] = "Une expérience a mal tournée et Jimmy s'est fait déchiqueter...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single "..." choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(103);
		}
		}
		
		
		
		//---103-------------------------------
		else if(scriptPNJDial.blocDisplayed == 103){
			// Same single-choice pattern.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "C'est déja la troisième fois cette année alors... Alors on a eu peur qu'ils ferment l'Académie et...";
		// Text only; the flow is unchanged.
		textLine[1] = "Le mieux pour tout le monde c'était de faire disparaitre les preuves...";
		
		//Choices
		choices[0] = "En quoi c'est mieux un disparu ?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// One question choice drives the chain forward.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(104);
		}
		}
		
		
		
		//---104-------------------------------
		else if(scriptPNJDial.blocDisplayed == 104){
			// Same single-choice pattern.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Jimmy n'avait pas beaucoups d'amis, et pas de famille. Il suffisait de dire qu'il avait laissé tomber ses études...";
		// Text only; the flow is unchanged.
		textLine[1] = "Il n'a jamais été capable de lancer un seul sort correctement de toute façon...";
		
		//Choices
		choices[0] = "Mais pourquoi bloquer l'accès à la forêt alors?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// One question choice drives the chain forward.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(105);
		}
		}
		
		
		
		//---105-------------------------------
		else if(scriptPNJDial.blocDisplayed == 105){
			// Same single-choice pattern.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "C'est qu'il était pas tout maigre le Jimmy... C'était bien trop de viande pour les cuistots...";
		// Text only; the flow is unchanged.
		textLine[1] = "Et ces imbéciles ont eut la bonne idée de jeter les restes dans la forêt.";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single "..." choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(106);
		}
		}
		
		
		
		//---106-------------------------------
		else if(scriptPNJDial.blocDisplayed == 106){
			// Last link of the fixed chain before the final decision.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Evidemment un élève a trouvé ce qu'il restait de Jimmy...";
		// Text only; the flow is unchanged.
		textLine[1] = "Et voila toute l'histoire... Bravo Sherlock, j'espère que tu es content de toi...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single "..." choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Leads to the decision block 107.
			if(choixFait == 0)
				Jump(107);
		}
		}
		
		
		
		//---107-------------------------------
		else if(scriptPNJDial.blocDisplayed == 107){
			// Decision block: the two choices split into blocks 200 and 300, which both close onto
			// block 400.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "A toi de voir ce que tu vas faire maintenant...";
		// Text only; the flow is unchanged.
		textLine[1] = "Tu peux garder ça pour toi, ce qui serait mieux pour absolument tout le monde, ou confronter le directeur...";
		
		//Choices
		choices[0] = "Je crois que vous avez raison... Je vais tenir ma langue...";
		// Choice 1 goes to 300 and choice 0 to 200.
		choices[1] = "On ne peux pas cacher quelque chose comme ça !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the two decision choices.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Starts the Switches.EndOfQuest coroutine on this component on every confirming
			// press, before the choice is read, so both decision paths finish the "jimmyStory"
			// quest.
			StartCoroutine(Switches.EndOfQuest("jimmyStory"));
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Index 0 keeps the secret (200) and index 1 goes to the headmaster (300).
			if(choixFait == 0)
				Jump(200);
			
			else if(choixFait == 1)
				Jump(300);
		}
		}
		
		
		
		//---200-------------------------------
		else if(scriptPNJDial.blocDisplayed == 200){
			// Closing block of the "keep quiet" branch; it differs from block 300 only in its
			// text.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "C'est la meilleure chose à faire je pense.";
		// Text only; the flow is unchanged.
		textLine[1] = "[Tristement] Allez, circule...";
		
		//Choices
		choices[0] = "D'accord";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single closing choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closes and makes 400 the block every later conversation opens on.
			if(choixFait == 0)
				End(400);
		}
		}
		
		
		
		//---300-------------------------------
		else if(scriptPNJDial.blocDisplayed == 300){
			// Closing block of the "confront" branch; its flow matches block 200.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Très bien, si tu penses que c'est la meilleure chose à faire...";
		// Text only; the flow is unchanged.
		textLine[1] = "Le directeur est en haut.";
		
		//Choices
		choices[0] = "D'accord";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single closing choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closes onto block 400, the same as the other branch.
			if(choixFait == 0)
				End(400);
		}
		}
		
		
		
		//---400-------------------------------
		else if(scriptPNJDial.blocDisplayed == 400){
			// Post-quest block where both guards speak under one label.
			ChangeName("Gardes");
			
		//Text
		textLine[0] = "[Premier garde] L'accès à la forêt est interdit... Bouhouhouhouhouuuuuuuuuuuuu...";
		// Text only; the flow is unchanged.
		textLine[1] = "[Deuxième garde, tristement] Circulez...";
		
		//Choices
		choices[0] = "D'accord";
		
		// The option to pass is only offered when either switch is set; otherwise choices[1] keeps
		// the empty value ClearArrays left there, or null before the first clear.
		if(Switches.HasSwitch("mauvaiseHerbe") || Switches.HasSwitch("mauvaiseHerbeKilled"))
			choices[1] = "Laissez-moi passer. Je vais tuer le monstre !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the choices, with or without the passing option.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing with End(400) reopens this same block on the next conversation.
			if(choixFait == 0)
				End(400);
				
			else if(choixFait == 1)
				Jump(401);
		}
		}
		
		
		
		//---401-------------------------------
		else if(scriptPNJDial.blocDisplayed == 401){
			// Reached only through the switch-gated choice in block 400.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "Vous êtes fou?!";
		// Text only; the flow is unchanged.
		textLine[1] = "Enfin, si vous avez l'accord du directeur, j'imagine que c'est d'accord...";
		
		//Choices
		choices[0] = "Merci";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the single "Merci" choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Moves on to the crossing question in 402.
			if(choixFait == 0)
				Jump(402);
		}
		}
		
		
		
		//---402-------------------------------
		else if(scriptPNJDial.blocDisplayed == 402){
			// Crossing prompt; both answers close the conversation with 402 as the re-entry block,
			// so later talks ask this question directly.
			ChangeName("Second garde");
			
		//Text
		textLine[0] = "...";
		// Text only; the flow is unchanged.
		textLine[1] = "Vous voulez traverser?";
		
		//Choices
		choices[0] = "Oui";
		// Index 1 ("Non") closes without moving the player.
		choices[1] = "Non";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the yes/no choices.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// "Oui" closes the dialogue and then teleports the player across the guard post.
			if(choixFait == 0)
			{
				// End runs first, so the dialogue is already closing when the player is moved.
				End(402);
				
				// Moves the player 30 units along x to the far side of this guard; for example,
				// with the guard at x = 10 and the player at x = 5, the player lands at x = 35,
				// while a player at x = 12 lands at x = -18.
				if(GameObject.FindGameObjectWithTag("Player").transform.position.x <= transform.position.x)
					{
					// transform.position returns a Vector3 struct copy, so the copy is edited and
					// then assigned back to take effect.
					Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
					// Shifts the player forward along x.
					playerPosition.x = GameObject.FindGameObjectWithTag("Player").transform.position.x + 30;
					// Writes the shifted copy back onto the player.
					GameObject.FindGameObjectWithTag("Player").transform.position = playerPosition;
					}
				else
					{
					// Mirror case for a player standing to the right of the guard: the same copy,
					// edit and assign steps, but 30 units in the negative x direction.
					Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
					// Shifts the player back along x.
					playerPosition.x = GameObject.FindGameObjectWithTag("Player").transform.position.x - 30;
					// Writes the shifted copy back onto the player.
					GameObject.FindGameObjectWithTag("Player").transform.position = playerPosition;
					}
			}
			
			else if(choixFait == 1)
				End(402);
		}
		}
		
		
		
		//--1000------------------------------
		else if(scriptPNJDial.blocDisplayed == 1000){
			// Re-entry menu set by block 4 once the quest has been accepted.
			ChangeName("Premier garde");
			
		//Text
		textLine[0] = "L'accès à la fôret est interdit !";
		// Text only; the flow is unchanged.
		textLine[1] = "Circulez !";
		
		//Choices
		choices[0] = "D'accord, à plus tard !";
		
		// The confession path (block 100) is only offered after the "casquetteJimmyFound" switch
		// is set.
		if(Switches.HasSwitch("casquetteJimmyFound"))
			choices[1] = "J'ai trouvé la casquette de Jimmy dans la réserve des cuisines et...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the menu, with or without the cap option.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing keeps 1000 as the re-entry block.
			if(choixFait == 0)
				End(1000);
			
			else if(choixFait == 1)
				Jump(100);
		}
		}
		
		
		
		//--1001-------------------------------
		else if(scriptPNJDial.blocDisplayed == 1001){
			// Re-entry menu for a player who left at block 2 or 3 without accepting the quest.
			ChangeName("Premier garde");
			
		//Text
		textLine[0] = "L'accès à la fôret est interdit !";
		// Text only; the flow is unchanged.
		textLine[1] = "Circulez !";
		
		//Choices
		choices[0] = "D'accord, à plus tard !";
		// This option sends the player back into block 3, which leads toward the quest.
		choices[1] = "A propos de l'incident...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the two menu choices.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing keeps 1001 as the re-entry block.
			if(choixFait == 0)
				End(1001);
			
			else if(choixFait == 1)
				Jump(3);
		}
		}
		
		
	//Final Else...
	else if(scriptPNJDial.blocDisplayed == 2000){
		// Block 2000 has no content and only logs a warning; it is kept apart from the generic
		// unknown-block warning below.
		Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	}
	else{
		// Any other block number logs a warning that includes the number; this runs every frame
		// while the dialogue is displayed.
		Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}
	}//================================================================================================================================
	//----------------------------------------------------------------ENGLISH------------------------------------------------------------
	public void DialogueEn()
	{	
		// English copy of Dialogue, block for block, with the same numbers, choice indices, switch
		// checks and transitions; any change to the flow has to be made in both methods.
		if(scriptPNJDial.blocDisplayed == 0){
			// Speaker labels differ only in language.
			ChangeName("First guard");
			
		//Text
		textLine[0] = "Halt !";
		// Text only; the flow is unchanged.
		textLine[1] = "The forest's access is closed until further notice.";
		
		//Choices
		
		choices[0] = "Huh ?! Why?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		// Shows the opening choice.
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Same direct assignment as the French block 0.
			if(choixFait == 0)
				scriptPNJDial.blocDisplayed = 1;
		}
		}//Start of dialogue
		
		
		
		//---1-------------------------------
		else if(scriptPNJDial.blocDisplayed == 1){
			// Same flow as French block 1.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "We don't want another incident.";
		textLine[1] = "The Academy doesn't need that, really.";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Moves on to block 2.
			if(choixFait == 0)
				Jump(2);
		}
		}
		
		
		
		//---2-------------------------------
		else if(scriptPNJDial.blocDisplayed == 2){
			// Same branch point as French block 2.
			ChangeName("First guard");
			
		//Text
		textLine[0] = "By the Myrne, the poor little Jimmy !";
		textLine[1] = "It will take months to retrieve all the pieces...";
		
		//Choices
		choices[0] = "...";
		choices[1] = "Huh ?! What happened ?!";
		// Index 2 closes with End(1001), as in French.
		choices[2] = "I see, bye !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Index 2 closes with End(1001); indices 0 and 1 both go to block 3.
			if(choixFait == 0)
				Jump(3);
				
			else if(choixFait == 1)
				Jump(3);
			
			else if(choixFait == 2)
				End(1001);
		}
		}
		
		
		
		//---3-------------------------------
		else if(scriptPNJDial.blocDisplayed == 3){
			
		//Text
		textLine[0] = "...I don't want to talk about it...";
		// As in French, block 3 keeps the previous speaker label.
		textLine[1] = "This thing creeps me of the skin.";
		
		//Choices
		choices[0] = "Alright, see ya !";
		choices[1] = "But I want to know !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing keeps 1001 as the re-entry block.
			if(choixFait == 0)
				End(1001);
			
			else if(choixFait == 1)
				Jump(4);
		}
		}
		
		
		
		//---4-------------------------------
		else if(scriptPNJDial.blocDisplayed == 4){
			// Same as French block 4: any choice accepts the quest.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Listen pal ! Maybe you think you want to know, but trust me, you don't want to !";
		textLine[1] = "This story disgusted me from beans to life, ok ?! TO LIIIIIIIFE !!!";
		
		//Choices
		choices[0] = "...";
		choices[1] = "I... ok...";
		choices[2] = "Not the beans ! NOOOOOOOOOOOO";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Adds the quest before reading the choice, exactly as the French path does.
			Switches.AddQuest("jimmyStory");
			choixFait = scriptPNJDial.ValidateChoice();
		
			ClearArrays();
		
			// Every choice closes and leaves 1000 as the re-entry block.
			End(1000);
		}
		}
		
		
		
		//---100-------------------------------
		else if(scriptPNJDial.blocDisplayed == 100){
			// Start of the same fixed chain 100 to 107.
			ChangeName("First guard");
			
		//Text
		textLine[0] = "*All of sudden, the first guard fall in tears*";
		textLine[1] = "Alright, alright !! Yes ! We gave Jimmy to the cooks to make them serve him as the meal ! Bouhouhouuuuu";
		
		//Choices
		choices[0] = "Wha... Whaaat?!!";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Each link jumps to the next number.
			if(choixFait == 0)
				Jump(101);
		}
		}
		
		
		
		//---101-------------------------------
		else if(scriptPNJDial.blocDisplayed == 101){
			// Speaker switches back to the second guard.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "This... this is the truth...";
		textLine[1] = "The headmaster came to us, in a panic...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(102);
		}
		}
		
		
		
		//---102-------------------------------
		else if(scriptPNJDial.blocDisplayed == 102){
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "\"There was an accident in Botany !\", he said.";
		textLine[1] = "An experiment gone wrong and Jimmy got shred...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(103);
		}
		}
		
		
		
		//---103-------------------------------
		else if(scriptPNJDial.blocDisplayed == 103){
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "This is the third time this year... So we fear they'd close the Academy...";
		textLine[1] = "The best thing for everyone was to make the evidence disappear...";
		
		//Choices
		choices[0] = "In what is a missing person better ?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(104);
		}
		}
		
		
		
		//---104-------------------------------
		else if(scriptPNJDial.blocDisplayed == 104){
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Jimmy did not have much friend, and no family. We just had to say he dropped his studies...";
		textLine[1] = "He has never been able to cast one spell correctly anyway...";
		
		//Choices
		choices[0] = "But why block access to the forest then?";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(105);
		}
		}
		
		
		
		//---105-------------------------------
		else if(scriptPNJDial.blocDisplayed == 105){
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Jimmy wasn't really thin... It was too much meat for the cooks...";
		textLine[1] = "And these fools got the good idea to throw the remains in the forest.";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Next link of the chain.
			if(choixFait == 0)
				Jump(106);
		}
		}
		
		
		
		//---106-------------------------------
		else if(scriptPNJDial.blocDisplayed == 106){
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Of course a student has found what was left of Jimmy...";
		textLine[1] = "And here is the whole story... Congratulations Sherlock, I hope you are pleased with yourself...";
		
		//Choices
		choices[0] = "...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Leads to the decision block 107.
			if(choixFait == 0)
				Jump(107);
		}
		}
		
		
		
		//---107-------------------------------
		else if(scriptPNJDial.blocDisplayed == 107){
			// Same decision block as French 107.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "It's up to you now...";
		textLine[1] = "You can keep it for yourself, which would be better for everyone, or confront the headmaster...";
		
		//Choices
		choices[0] = "I think you're right... I'll keep it closed...";
		choices[1] = "We can't hide something this big !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Finishes the quest on every confirming press, as in French.
			StartCoroutine(Switches.EndOfQuest("jimmyStory"));
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Index 0 goes to 200 and index 1 to 300.
			if(choixFait == 0)
				Jump(200);
			
			else if(choixFait == 1)
				Jump(300);
		}
		}
		
		
		
		//---200-------------------------------
		else if(scriptPNJDial.blocDisplayed == 200){
			// The "keep quiet" closing block.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "It's for the better I think.";
		textLine[1] = "[Sadly] Go ahead, move...";
		
		//Choices
		choices[0] = "Alright";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closes onto block 400.
			if(choixFait == 0)
				End(400);
		}
		}
		
		
		
		//---300-------------------------------
		else if(scriptPNJDial.blocDisplayed == 300){
			// The "confront" closing block.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Alright, if you think it's the best thing to do...";
		textLine[1] = "The headmaster's upstairs.";
		
		//Choices
		choices[0] = "Okay";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closes onto block 400, the same as the other branch.
			if(choixFait == 0)
				End(400);
		}
		}
		
		
		
		//---400-------------------------------
		else if(scriptPNJDial.blocDisplayed == 400){
			// Post-quest block for both guards.
			ChangeName("Guards");
			
		//Text
		textLine[0] = "[First guard] The access to the forest is forbidden... Bouhouhouhouhouuuuuuuuuuuuu...";
		textLine[1] = "[Second guard, sadly] Move on...";
		
		//Choices
		choices[0] = "Fine";
		
		// Same switch gate as the French block 400.
		if(Switches.HasSwitch("mauvaiseHerbe") || Switches.HasSwitch("mauvaiseHerbeKilled"))
			choices[1] = "Let me through. I'll kill this monster !";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing reopens block 400 next time.
			if(choixFait == 0)
				End(400);
				
			else if(choixFait == 1)
				Jump(401);
		}
		}
		
		
		
		//---401-------------------------------
		else if(scriptPNJDial.blocDisplayed == 401){
			// Reached only through the gated choice.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "Are you nuts?!";
		textLine[1] = "Howsoever, if you got the agreement of the director, I guess it's ok...";
		
		//Choices
		choices[0] = "Thank you";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Moves on to the crossing question.
			if(choixFait == 0)
				Jump(402);
		}
		}
		
		
		
		//---402-------------------------------
		else if(scriptPNJDial.blocDisplayed == 402){
			// Crossing prompt, the same as French 402.
			ChangeName("Second guard");
			
		//Text
		textLine[0] = "...";
		textLine[1] = "You want to go through?";
		
		//Choices
		choices[0] = "Yes";
		choices[1] = "No";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		// Same confirming-key check as every other block.
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			if(choixFait == 0)
			{
				// End runs first, then the player is moved.
				End(402);
				
				// Same 30-unit move to the opposite side of the guard as in the French block.
				if(GameObject.FindGameObjectWithTag("Player").transform.position.x <= transform.position.x)
					{
					// Same copy, edit and assign steps on the position struct.
					Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
					playerPosition.x = GameObject.FindGameObjectWithTag("Player").transform.position.x + 30;
					GameObject.FindGameObjectWithTag("Player").transform.position = playerPosition;
					}
				else
					{
					// Mirror case moving the player toward negative x.
					Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
					playerPosition.x = GameObject.FindGameObjectWithTag("Player").transform.position.x - 30;
					GameObject.FindGameObjectWithTag("Player").transform.position = playerPosition;
					}
			}
			
			else if(choixFait == 1)
				End(402);
		}
		}
		
		
		
		//--1000------------------------------
		else if(scriptPNJDial.blocDisplayed == 1000){
			// English re-entry menu for block 1000.
			ChangeName("First guard");
			
		//Text
		textLine[0] = "The forest's access is closed !";
		textLine[1] = "Move on.";
		
		//Choices
		choices[0] = "Right, see ya !";
		
		// Cap switch gate, as in French.
		if(Switches.HasSwitch("casquetteJimmyFound"))
			choices[1] = "I found Jimmy's cap in the kitchen's reserve and...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing keeps 1000 as the re-entry block.
			if(choixFait == 0)
				End(1000);
			
			else if(choixFait == 1)
				Jump(100);
		}
		}
		
		
		
		//--1001-------------------------------
		else if(scriptPNJDial.blocDisplayed == 1001){
			// English re-entry menu for block 1001.
			ChangeName("First guard");
			
		//Text
		textLine[0] = "The forest's access is closed !";
		textLine[1] = "Move on.";
		
		//Choices
		choices[0] = "Right, see ya !";
		choices[1] = "About the incident...";
		
		//Show Dialogue
		scriptPNJDial.Text(textLine);
		scriptPNJDial.Choice(choices);
		
		//Continue Dialogue
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			choixFait = scriptPNJDial.ValidateChoice();
			
			ClearArrays();
			
			// Closing keeps 1001 as the re-entry block.
			if(choixFait == 0)
				End(1001);
			
			else if(choixFait == 1)
				Jump(3);
		}
		}
		
		
	//Final Else...
	else if(scriptPNJDial.blocDisplayed == 2000){
		// Same warnings as the French method; the messages are not translated.
		Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	}
	else{
		Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}
	}//================================================================================================================================
	//---------------------------------Functions----------------------------
	public void ClearArrays()
	{
		// Allocates fresh arrays from the current size fields, so a size changed in the Inspector
		// takes effect from the next clear onward.
		choices = new string[numberOfChoicesMax];
		textLine = new string[numberOfTextLines];
		
		// Fills every slot with string.Empty so unused choice or text slots are empty strings
		// rather than null.
		for(int i = 0 ; i < choices.Length ; i++)
			choices[i] = string.Empty;
			
		for(int j = 0 ; j < textLine.Length ; j++)
			textLine[j] = string.Empty;
	}

	//Go to the next text
	public void Jump(int nextHop)
	{
		// Only changes the block number; because displayed stays true, the new block is drawn on
		// the next Update.
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	//Stop Text
	public void End(int nextHop)
	{
		// Starts the PNJDialogue.Display(false) coroutine to close the box; once displayed goes
		// false, Update stops building dialogue.
		StartCoroutine(scriptPNJDial.Display(false));
		// nextHop here is the block the next conversation opens on, not one shown right away; for
		// example, End(1000) makes the next talk start at the 1000 menu.
		scriptPNJDial.blocDisplayed = nextHop;
		// Clears again so nothing from the closed block is left for the block that opens next.
		ClearArrays();
	}
	
	//Si le Joueur entre dans la zone...
	public void OnTriggerEnter(Collider col) {
		// Checks the root's tag, so a collider on any child of the player object also counts.
		if(col.transform.root.tag == "Player")
		{
			// The only place Switches is assigned; blocks that call AddQuest, EndOfQuest or
			// HasSwitch depend on the player having entered this trigger first.
			Switches = col.transform.root.GetComponent("Switches") as Switches;
			
			// Re-read on each entry, so a language change takes effect the next time the player
			// walks in.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	//Change Name Position
	public void ChangeName(string newName)
	{
		// Dialogue calls this every frame, so the comparison keeps ChangeNamePosition from running
		// again while the speaker stays the same.
		if(scriptPNJDial.nameOf != newName)
		{
			// Called before the new name is stored, so PNJDialogue repositions while nameOf still
			// holds the old speaker.
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
}
