using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/Poe")]
public class AlanMort : MonoBehaviour {
	
	//Variables used by the script
	private Switches Switches;
	private PNJDialogue scriptPNJDial; //Variable used for scripts with external variables
	
	public int numberOfTextLines = 2; //number of lines
	private string[] textLine; //array containing the NON-CHOICE lines
	private string[] textLineEn; //same in english
	private int choixFait; //Variable containing your choice (e.i. the choice you made). Used by ValidateChoice();
	public int numberOfChoicesMax = 3; //nombre de choix maximum dans un dialogue, utilisé par ClearArrays(); pour créer les Arrays de choix
	private string[] choices; //an array of strings wich every element is a choice
	private string[] choicesEn; //same in english
	private int language; //Language used in the game
	
	/// <summary>
	/// Arrays are sized from the field initialisers (2 lines, 3 choices). ClearArrays resizes them
	/// later from the current field values.
	/// </summary>
	public AlanMort() {
		textLine = new string[numberOfTextLines];
		textLineEn = new string[numberOfTextLines];
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	public void Start () {
	 	scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
	}
	
public void Update () {
//Si la variable displayed de PNJDialogue.js == true => affiche le dialogue
	if(scriptPNJDial.displayed) Dialogue();
}

public void Dialogue() {

	//Si le bloc de texte du dialogue affiché au joueur est le premier
	if(scriptPNJDial.blocDisplayed == 0) {
		
			// The edgarAlanPoe switch picks the text for a player who already knew him. Switches
			// is set only in OnTriggerEnter, so the player must have entered the trigger before
			// this runs.
			if(this.Switches.HasSwitch("edgarAlanPoe"))
			{
			//These are pieces of text in the dialog box
			//bloc 01
			textLine[0] = "Le pauvre Alan n'a pas survécu.";
			textLine[1] = "Le corps semble avoir été dévoré par un gros animal.";
			
			//These are just strings of the button and/or the text you want to display to  represent the choices
			choices[0] = "...";
			
			textLineEn[0] = "The poor Alan didn't make it.";
			textLineEn[1] = "The body seems to have been devoured by a big animal.";
			
			//These are just strings of the button and/or the text you want to display to  represent the choices
			choicesEn[0] = "...";
			
			// Send these arrays to the dialogue script
			if(language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			
			//ok = the player has finished to read text --> we must validate the answer
			bool valide = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			if(valide)
			{
				//Saving the answer
				choixFait = scriptPNJDial.ValidateChoice();
				
				//Preparing the next text window
				ClearArrays();
				
				// alanMortFind is recorded on every validation, before the choice is checked.
				this.Switches.AddSwitch("alanMortFind");
				
				if(choixFait == 0)
				{
					//next blocText
					End(0);
				}
			}
		} else
		{
			//These are pieces of text in the dialog box
			//bloc 01
			textLine[0] = "Brrr... Ce pauvre garçon est mort.";
			textLine[1] = "Le corps semble avoir été dévoré par un gros animal.";
			
			//These are just strings of the button and/or the text you want to display to  represent the choices
			choices[0] = "...";
			
			textLineEn[0] = "Brrr... This poor boy is dead.";
			textLineEn[1] = "The body seems to have been devoured by a big animal.";
			
			//These are just strings of the button and/or the text you want to display to  represent the choices
			choicesEn[0] = "...";
			
			// Send these arrays to the dialogue script
			if(language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			scriptPNJDial.Choice(choices);
			
			//ok = the player has finished to read text --> we must validate the answer
			bool valideBis = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			if(valideBis)
			{
				//Saving the answer
				choixFait = scriptPNJDial.ValidateChoice();
				
				//Preparing the next text window
				ClearArrays();
				
				this.Switches.AddSwitch("alanMortFind");
				
				if(choixFait == 0)
				{
					//next blocText
					End(0);
				}
			}
			
		}
} else if(scriptPNJDial.blocDisplayed == 2000)
{
		
	Debug.LogWarning(name + ".js | Un choix n'est pas assigné");

} else
{
	Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
}
}

//function used if the player have made a wrong choice
    public void ClearArrays()
    {
    	// Only the French arrays are reallocated here. The English arrays keep their contents
    	// between blocs.
    	choices = new string[numberOfChoicesMax];
    	textLine = new string[numberOfTextLines];
		
		//Select all the strings of the 'choices' array and turn them into an empy string
		for(int i=0 ; i<choices.Length ; i++) { choices[i] =  ""; }
		
		//Select all the strings of the 'choices' array and turn them into an empy string
		for(int j=0 ; j<textLine.Length ; j++) { textLine[j] =  ""; }
		
    }
    
    	public void Jump(int nextHop)
		{
		scriptPNJDial.blocDisplayed = nextHop;
		}
		
		public void End(int nextHop)
		{
		// Unlike the arena script, End here does not call Save.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		
		}
		
		public void PauseDialog()
		{
			StartCoroutine(scriptPNJDial.Display(false));
		}
		
		/// <summary>
		/// Shows a "..." line at index 1, leaving index 0 empty, and jumps to nextHop only on the
		/// frame Enter is pressed.
		/// </summary>
		public void SpecialBloc(int nextHop)
		{
			ClearArrays();
					textLine[1] = "...";
					scriptPNJDial.Text(textLine);
					
					choices[0] = "...";
					scriptPNJDial.Choice(choices);
					
					//ok = the player has finished to read text --> we must validate the answer
					bool cont = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			
					if(cont)
					{
					ClearArrays();
					scriptPNJDial.blocDisplayed = nextHop;
					}
		}
		
		public void OnTriggerEnter (Collider col)
{
  if(col.transform.root.tag == "Player")
	{
		GameObject player = col.transform.root.gameObject;
		// The language is read at the same moment, so a change made while inside the trigger is
		// picked up on the next entry.
		Switches = (Switches)player.GetComponent("Switches");
	
		language = PlayerPrefs.GetInt("Language", 0);
	}
}
}
