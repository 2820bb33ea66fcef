/*
 * Runs a branching conversation for one non-player character by driving the PNJDialogue component
 * on the same object. While the dialogue is shown, Update calls Dialogue every frame. Dialogue
 * builds the French and English lines for the current block, passes the set matching the saved
 * language to PNJDialogue, and reads the chosen option when Enter is pressed. Jump moves to
 * another block inside the open conversation, while End closes the window, sets the block the next
 * conversation opens on and calls Save. Player components are fetched in Start or on trigger
 * entry, and block 6 needs them to give an item.
 */
using UnityEngine;
using UnityScript.Lang;

// Ce script gère le PNJ perso / mage professeur
// - On implémente également le blueprint baton de qualité dans l'inventaire du joueur à la fin

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/mageProfDessin")]
public class mageProfDessin : MonoBehaviour {
	
	private Switches Switches; // Ajoutez ce script au joueur pour créer des interrupteurs
	private PNJDialogue scriptPNJDial;
	PNJ scriptPNJ;
	StatsPlayer scriptStatsPlayer;
	Inventory Inventaire;
	/// <summary>
	/// Lines and choices for the current block: French in textLine and choices, English in the En
	/// arrays. Dialogue refills them and ClearArrays resets them.
	/// </summary>
	Array textLine = new Array(); 
	Array textLineEn = new Array();
	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice, where 0 is the first option; each block
	/// branches on this value.
	/// </summary>
	int choixFait = 0; 
	/// <summary>
	/// Size of the fixed choice arrays made by ClearArrays, which gives the error pages slots they
	/// can set by index.
	/// </summary>
	public int numberOfChoicesMax = 4; // Le nombre maximum de choix à afficher
	Array choices = new Array();
	Array choicesEn = new Array();
	/// <summary>
	/// Read from the PlayerPrefs key Language with default 0; 1 shows the French arrays and any
	/// other value shows the English ones.
	/// </summary>
	int language = 0;
	string playerName;
	/// <summary>
	/// These three flags are read only by VerifyClass, which turns the component off when the class
	/// passed in matches a set flag.
	/// </summary>
	public bool disableIfMage = false; //Désactive le script pour un mage
	public bool disableIfArcher = false; //Désactive le script pour un archer
	public bool disableIfKnight = false; //Désactive le script pour un knight
	/// <summary>
	/// Last class value passed to VerifyClass, stored even when that call disabled the component.
	/// </summary>
	int playerClass;
    
	/// <summary>
	/// Looks up both dialogue components on this object. Player components are fetched here only
	/// when PNJDialogue opens right away; otherwise they wait for OnTriggerEnter, and Inventaire
	/// stays null until one of the two has run.
	/// </summary>
	public void Start () {
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if(scriptPNJDial.displayRightAway == true)
		{
			GameObject Player = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)Player.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)Player.GetComponent("Switches");
			Inventaire = (Inventory)Player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)Player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);	
		}
	}
	
	/// <summary>
	/// Calls Dialogue on every frame the window is shown, so each block resends its text and checks
	/// for Enter once per frame.
	/// </summary>
	public void Update () {
	
		if(scriptPNJDial.displayed == true)
		{
			Dialogue();
		}
	
	}
	
	/// <summary>
	/// Re-reads the language setting on click, so a changed setting is picked up before the
	/// conversation is drawn.
	/// </summary>
	public void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	/// <summary>
	/// Picks the block from scriptPNJDial.blocDisplayed. Block 0 goes to 1. From 1, the first
	/// choice goes to 3 and the second to 2. Block 2 closes with 5 as the next start, 3 and 4 close
	/// with 4, 5 goes to 6, and 6 gives the item and closes with 7. Block 7 closes with 7 again.
	/// Block 2000 and any unknown number show an error page.
	/// </summary>
	public void Dialogue () { 
		
		if(scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Je ne comprend pas. Pourquoi est-ce que personne ne s'intèresse à mon cours?");
			textLine.Push("C'est pourtant chouette le dessin !");
			
			choices.Push("Heu... Peut-être parce qu'on est dans une Académie de magie?");
			
			textLineEn.Push("I do not understand. Why is it nobody interested in my course ?");
			textLineEn.Push("Drawing is nice !");
			
			choicesEn.Push("Er... Maybe because we are in a magic academy?");
			
			// The arrays just passed to PNJDialogue are replaced with new ones rather than
			// emptied, so that language's next pushes start from an empty array.
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			// GetKeyDown is true only in the frame the key goes down, so one press of Enter or
			// keypad Enter validates once.
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before branching, so whichever block comes next starts from
				// empty text.
				ClearArrays();
				
				// Block 0 offers a single choice, so index 0 is its only branch.
				if(choixFait == 0)
				{
					Jump(1);
				}
			}
		}
		
		
		else if(scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Mais... Mais la création artistique EST magique !");
			textLine.Push("Vous pouvez créer tout ce qui vous passe par la tête !");
			
			choices.Push("Ouais... Je préfèrerais quand-même invoquer un démon mineur");
			choices.Push("Vous avez bien raison");
			
			textLineEn.Push("But... But artistic creation IS magic !");
			textLineEn.Push("You can create whatever comes into your mind !");
			
			choicesEn.Push("Yeah... I would rather invoke a minor demon");
			choicesEn.Push("You are right");
			
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// The first choice (prefer the demon) leads to block 3 and the second (agree)
				// leads to block 2.
				if(choixFait == 0)
				{
					Jump(3);
				}
				if(choixFait == 1)
				{
					Jump(2);
				}
			}
		}
		
		else if(scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Enfin quelqu'un de censé dans cette Académie !");
			textLine.Push("Bon, c'est pas tout ça mais c'est l'heure de ma pause café...");
			
			choices.Push("D'accord, je vous laisse");
			
			textLineEn.Push("Finally someone who think like me in this Academy.");
			textLineEn.Push("Well, it's nice to speak with you but it's time for my coffee break...");
			
			choicesEn.Push("Ok, I leave");
	
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				if(choixFait == 0)
				{
					// End rather than Jump: the window closes and block 5 becomes the opening
					// block of the next talk with this character.
					End(5);
				}
			}
		}
		
		else if(scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Mais... Je...");
			textLine.Push("J'imagine que vous avez raison... Les démons mineurs sont plutôt cools...");
			
			choices.Push("...");
			
			textLineEn.Push("But.. I...");
			textLineEn.Push("I guess you're right... Minor demons are pretty cool...");
			
			choicesEn.Push("...");
	
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				if(choixFait == 0)
				{
					// The next conversation starts at block 4, which also ends at 4, so that line
					// repeats on every later visit.
					End(4);
				}
			}
		}
				
		else if(scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Je crois que je vais apprendre l'invocation...");
			textLine.Push("Bon sang ! Je VEUX un familier démon !");
			
			choices.Push("Voilà !");
			
			textLineEn.Push("I think I'll learn invocation...");
			textLineEn.Push("Damn ! I WANT a demon !");
			
			choicesEn.Push("That's the spirit !");
	
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				if(choixFait == 0)
				{
					End(4);
				}
			}
		}
				
		else if(scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Ah tiens, encore vous?");
			textLine.Push("Besoin d'un cours de dessin?");
			
			choices.Push("Je n'ai malheureusement pas le temps. Je dois sauver le monde, tout ça tout ça...");
			
			textLineEn.Push("Oh hey, you again?");
			textLineEn.Push("Need a drawing course ?");
			
			choicesEn.Push("Unfortunately I don't have time. I have to save the world and stuff...");

			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				if(choixFait == 0)
				{
					// Stays in the same conversation and moves on to the gift block 6.
					Jump(6);
				}
			}
		}
		
		else if(scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("D'accord. Tenez, ça vous aidera peut-être.");
			textLine.Push("C'est ma dernière création *il vous tend un dessin*");
			
			choices.Push("Heu... merci...");
			choices.Push("Merci !");
			
			textLineEn.Push("Okay. Here, it may help you.");
			textLineEn.Push("This is my latest creation *He hands you a picture*");
			
			choicesEn.Push("Huh... Thank you...");
			choicesEn.Push("Thank you !");
			
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// Both answers give the same item and close with 7 as the next opening. Block 7
				// only leads back to 7, so this path does not return to the gift block. Inventaire
				// must already have been set by Start or OnTriggerEnter.
				if(choixFait == 0)
				{
					Inventaire.AjouterObjet("bluePrintBatonQualite");
					End(7);
				}
				
				if(choixFait == 1)
				{
					Inventaire.AjouterObjet("bluePrintBatonQualite");
					End(7);
				}
			}
		}
		
		else if(scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Ah tiens, bonjour !");
			textLine.Push("Je pense que mes éléves vont arriver d'une seconde à l'autre... Je crois...");
			
			choices.Push("D'accord. Je vous laisse alors");
			
			textLineEn.Push("Oh hey, hello !");
			textLineEn.Push("I think my pupils will arrive in a second now... I guess...");
			
			choicesEn.Push("Okay. I leave you, then");
	
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}

			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				if(choixFait == 0)
				{
					// Closing on 7 keeps this as the final, repeating line.
					End(7);
				}
			}
		}
		
		else if(scriptPNJDial.blocDisplayed == 2000)
		{
			// Error page. ClearArrays first gives the choice arrays numberOfChoicesMax slots, so
			// entries are set by index here instead of pushed.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio-jeu.example ###";
			
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio-jeu.example ###";
			
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
	
			if(language == 1){
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}else{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}

			textLine = new Array();
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
				
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// Either answer closes the window and makes block 0 the next opening; the second
				// answer also prints a hint to the console.
				if(choixFait == 0)
				{
					End(0);
				}else if(choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// This sits outside the Enter check, so the warning is logged on every frame the page
			// is shown.
			Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");
			}else
			{
				// Any block number without its own branch lands here and shows the same page as
				// block 2000, with a warning that names the missing block number.
				ClearArrays();
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio-jeu.example ###";
				
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
				
				textLineEn[0] = "### Error in the dialogue ###";
				textLineEn[1] = "### Thanks to feed back to the dev: contact@studio-jeu.example ###";
				
				choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
				choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
		
				if(language == 1){
					scriptPNJDial.Text(textLine);
					scriptPNJDial.Choice(choices);
				}else{
					scriptPNJDial.Text(textLineEn);
					scriptPNJDial.Choice(choicesEn);
				}

				textLine = new Array();
				
				if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
				{
					
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					
					if(choixFait == 0)
					{
						End(0);
					}else if(choixFait == 1)
					{
						print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
						End(0);
					}
				}
				Debug.LogWarning(this.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
			}
	}
   
   
	/// <summary>
	/// Called after every validated choice and by End. The choice arrays become string arrays of
	/// numberOfChoicesMax entries, with the French one filled with empty strings. The text arrays
	/// become new empty Arrays.
	/// </summary>
	public void ClearArrays () {//Réinitialisation des arrays
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for(int n = 0; n < choices.length; n++){
			choices[n] = string.Empty;
		}
		for(int n = 0; n < textLine.length; n++){
			textLine[n] = string.Empty;
		}
	}

	/// <summary>
	/// Changes block without closing or touching displayed, so the next Update draws the new block
	/// in the same window.
	/// </summary>
	public void Jump (int nextHop) {
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the Display(false) coroutine, sets the block the next opening will show, resets the
	/// arrays, and calls Save last, after blocDisplayed already holds nextHop.
	/// </summary>
	public void End (int nextHop) {
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the character hostile and starts PNJ's AddToEnemies coroutine with the object
	/// FindWithTag returns for the Player tag.
	/// </summary>
	public void AttackPlayer () { // Fait en sorte qu'un PNJ vous attaque
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// All five faction flags are cleared first, so at most one ends up set. A string that matches
	/// none of the five names leaves every flag false.
	/// </summary>
	public void ChangeFaction (string faction) { // Changer la faction
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if(faction == "NPC"){
			scriptPNJ.npcFaction = true;
		}else if(faction == "madNPC"){
			scriptPNJ.madNPCFaction = true;
		}else if(faction == "evilNPC"){
			scriptPNJ.evilNPCFaction = true;
		}else if(faction == "monster"){
			scriptPNJ.monsterFaction = true;
		}else if(faction == "passiveMonster"){
			scriptPNJ.passiveMonsterFaction = true;
		}
	}
	
	/// <summary>
	/// ChangeNamePosition runs before nameOf is assigned. Neither runs when the name is already the
	/// same.
	/// </summary>
	public void ChangeName (string newName) { // Change le nom affiché en tête du PNJ
		if(scriptPNJDial.nameOf != newName)//Si on a besoin de remplacer le nom
			{
				scriptPNJDial.ChangeNamePosition();
				scriptPNJDial.nameOf = newName;
			}
		}
	
	/// <summary>
	/// Checks the root of the entering collider, so a child collider of the player also counts.
	/// Each entry refreshes the player references and the language.
	/// </summary>
	public void OnTriggerEnter (Collider col) {
		if (col.transform.root.tag == "Player")
		{
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			
			language = PlayerPrefs.GetInt("Language", 0);	
		}
	}
	
	/// <summary>
	/// Values 0, 1 and 2 map to the mage, archer and knight flags. A match sets enabled to false,
	/// which stops Update and therefore Dialogue. Any other value disables nothing.
	/// </summary>
	public void VerifyClass (int classeJoueur) { // Sert à vérifier si le joueur correspond au critère sélectionner pour le dialogue
		if(classeJoueur == 0 && disableIfMage == true)
		{
			enabled = false;
		}else if(classeJoueur == 1 && disableIfArcher == true)
		{
			enabled = false;
		}else if(classeJoueur == 2 && disableIfKnight == true)
		{
			enabled = false;
		}
		// Stored whether or not the component was just disabled.
		playerClass = classeJoueur;
	}
}
