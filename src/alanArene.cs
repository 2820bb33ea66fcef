using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/alanArene")]
public class AlanArene : MonoBehaviour {
	
	//Variables used by the script
	private Switches Switches;
	private PNJDialogue scriptPNJDial; //Variable used for scripts with external variables
	private PNJ scriptPNJ; //Variable used for scripts with external variables
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	
	private Array textLine = new Array(); //array containing the NON-CHOICE lines
	private Array textLineEn = new Array(); //same in English
	private int choixFait; //Variable containing your choice (e.i. the choice you made). Used by ValidateChoice();
	public int numberOfChoicesMax = 4; //nombre de choix maximum dans un dialogue, utilisé par ClearArrays(); pour créer les Arrays de choix
	private Array choices = new Array(); //an array of strings wich every element is a choice
	private Array choicesEn = new Array(); //an array of strings wich every element is a choice IN ENGLISH
	private int language; //Language used in the game
	private string playerName;
	
	//public variables
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	
	//Fonction called at ht egame loading
	public void Start () {
		scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)this.GetComponent("PNJ");
		
		if(scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)player.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
		
			// A language value of 1 selects French. Any other value, including the default 0,
			// selects English.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	
	}
	
	//function called every frame
	public void Update () {
		// Dialogue runs every frame while the window is displayed, so key presses are polled each
		// frame.
 	
		//Si la variable displayed de PNJDialogue.js == true => affiche le dialogue
		if(scriptPNJDial.displayed) Dialogue();
	}

	public void Dialogue() {

	//Si le bloc de texte du dialogue affiché au joueur est le premier
	if(scriptPNJDial.blocDisplayed == 0) {
			// These lines are pushed again on every frame that bloc 0 is shown. The arrays are
			// replaced right after being sent so they do not keep growing from frame to frame.
			textLine.Push("C'est un cauchemard !");
			textLine.Push("Sortez-moi d'ici !");
			choices.Push("Ok, suis moi !");
			choices.Push("Attends moi ici");
			
			textLineEn.Push("It's a nightmare !");
			textLineEn.Push("Get me out of here !");
			choicesEn.Push("Ok, follow me !");
			choicesEn.Push("Wait for me here");
			
			if(language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				
				//getting ready for the next dialog --> clean the arrays
				textLine = new Array();
				choices = new Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				
				//getting ready for the next dialog --> clean the arrays
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			//equivalent of OK button
			bool valide = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			
	 		// GetKeyDown is true only on the frame the key goes down, so one press validates once.
	 		if(valide)
			{
				//Saving the answer
				choixFait = scriptPNJDial.ValidateChoice();
			
				//Preparing the next text window
				ClearArrays();
				
				// Choice 0 makes him follow and choice 1 makes him wait. Both close the window and
				// reset to bloc 0, so talking to him again offers the same question.
				if(choixFait == 0)
				{
					scriptPNJ.FollowPlayer();
					
					//next blocText
					End(0);
				}
				
				if(choixFait == 1)
				{
					scriptPNJ.Unfollow();
					
					//next blocText
				    End(0);
				}
			}
	}// fin du premier bloc
	
	
	
	
	
	
	else if(scriptPNJDial.blocDisplayed == 2000)
	{
		// ClearArrays must come first. It sizes choices to numberOfChoicesMax (4 by default), so
		// indices 0 and 1 exist before they are written.
		ClearArrays();
		
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
			
		//These are just strings of the button and/or the text you want to display to  represent the choices
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
			
		//These are just strings of the button and/or the text you want to display to  represent the choices
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
		if(language == 1) {
			scriptPNJDial.Text(textLine);
			scriptPNJDial.Choice(choices);
		} else {
			scriptPNJDial.Text(textLineEn);
			scriptPNJDial.Choice(choicesEn);
		}

			//getting ready for the next dialog --> clean the arrays
			textLine = new Array();


			//ok = the player has finished to read text --> we must validate the answer
			bool valideBis2000 = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));

			if(valideBis2000)
			{
				choixFait = scriptPNJDial.ValidateChoice();

				ClearArrays();
				
				if(choixFait == 0)
				{
				//next blocText
				End(0);
				}

				if(choixFait == 1)
				{
				print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
				//next blocText
				End(0);
				}
			
		}// fin du deuxième bloc
		
		Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	
	}	
	
	else { //Le bloc de texte demandé n'existe pas
		// Fallback for any bloc number that has no case above. It shows the same error window as
		// bloc 2000.
		ClearArrays();
		
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
		
		//These are just strings of the button and/or the text you want to display to  represent the choices
		choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
		choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
	
	textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
			
		//These are just strings of the button and/or the text you want to display to  represent the choices
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
		if(language == 1) {
			scriptPNJDial.Text(textLine);
			scriptPNJDial.Choice(choices);
		} else {
			scriptPNJDial.Text(textLineEn);
			scriptPNJDial.Choice(choicesEn);
		}
	
		//getting ready for the next dialog --> clean the arrays
		textLine = new Array();
	
		
			//ok = the player has finished to read text --> we must validate the answer
			bool valideBis = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));

			if(valideBis)
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)
				{
				//next blocText
				End(0);
				}

				if(choixFait == 1)
				{
				print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
				//next blocText
				End(0);
				} 
			}
		Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}
}

//function used if the player have made a wrong choice
    public void ClearArrays()
    {
    	// Choice arrays get a fixed size of numberOfChoicesMax. Text arrays start empty, so the
    	// loop over textLine below runs zero times.
    	choices = new string[numberOfChoicesMax];
    	choicesEn = new string[numberOfChoicesMax];
    	textLine = new Array();
    	textLineEn = new Array();
		
		//Select all the strings of the 'choices' array and turn them into an empy string
		for(int i=0 ; i<choices.length ; i++) { 
			choices[i] =  ""; 
		}
		
		for(int j=0 ; j<textLine.length ; j++) { 
			textLine[j] =  ""; 
		}
		
    }
    
    public void Jump(int nextHop)
    {
    	scriptPNJDial.blocDisplayed = nextHop;
    }
    
    /// <summary>
    /// End hides the window, sets the bloc the next conversation starts from, clears the arrays and
    /// saves the dialogue state.
    /// </summary>
    public void End(int nextHop)
    {
    	StartCoroutine(scriptPNJDial.Display(false));
    	scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		
		scriptPNJDial.Save();
    }
    
    public void AttackPlayer() //ok
	{
	scriptPNJ.hatePlayer = true;
	}
	
	/// <summary>
	/// All faction flags are reset first, so at most one is true afterwards. An unrecognised name
	/// leaves all of them false.
	/// </summary>
	public void ChangeFaction(string faction) {
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
	
		if(faction == "NPC") {
			scriptPNJ.npcFaction = true;
		} else if(faction == "madNPC") {
			scriptPNJ.madNPCFaction = true;
		} else if(faction == "evilNPC") {
			scriptPNJ.evilNPCFaction = true;
		} else if(faction == "monster") {
			scriptPNJ.monsterFaction = true;
		} else if(faction == "passiveMonster") {
			scriptPNJ.passiveMonsterFaction = true;
		}
		
	}
	
	public void ChangeName(string newName) {
		// The name position is only changed when the name actually differs.
		if(scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	public void OnTriggerEnter (Collider col)
{
  // The root's tag is checked so that colliders on child objects of the player also count.
  if(col.transform.root.tag == "Player")
	{
		GameObject player = col.transform.root.gameObject;
	 	playerName = ((StatsPlayer)player.GetComponent("StatsPlayer")).playerName;
		Switches = (Switches)player.GetComponent("Switches");
		Inventaire = (Inventory)player.GetComponent("Inventory");
		scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
	
		language = PlayerPrefs.GetInt("Language", 0);
	}
}
	
	/// <summary>
	/// Class numbers are 0 mage, 1 archer and 2 knight. Disabling this component stops Update, so
	/// the dialogue no longer runs.
	/// </summary>
	public void VerifyClass(int classeJoueur)
	{
		if(classeJoueur == 0 && disableIfMage == true)
	        this.enabled = false;
	    else if(classeJoueur == 1 && disableIfArcher == true)
	        this.enabled = false;
	    else if(classeJoueur == 2 && disableIfKnight == true)
	        this.enabled = false;
	}
}
