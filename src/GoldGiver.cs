/*
 * Drives one NPC dialogue that offers the player gold, working through the PNJDialogue and PNJ
 * components on the same object. Player components and the language setting are cached either in
 * Start or when the player enters the trigger. While the dialogue component reports it is
 * displayed, Update calls Dialogue every frame. Dialogue fills text and choice arrays for the
 * current block, hands them to PNJDialogue, and reads the chosen index when Return or keypad Enter
 * is pressed. Choice 0 grants gold and stays on block 0; choice 1 closes the dialogue through End,
 * and any other block shows an error block.
 */
using UnityEngine;
using System;

// NE PAS NUMEROTER LE DIALOGUE L'ORDRE FERA LA NUMEROTATION

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/GoldGiver")]
public class GoldGiver : MonoBehaviour
{
     /// <summary>
     /// Player-side references stay null until Start (only with displayRightAway) or OnTriggerEnter
     /// fills them.
     /// </summary>
     private Switches Switches;
     private PNJDialogue scriptPNJDial;
     private PNJ scriptPNJ;
	 private StatsPlayer scriptStatsPlayer;
	 private Inventory Inventaire;
	//array of text (to be displayed in dialogue) 
	 private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	 private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	 /// <summary>
	 /// Index returned by ValidateChoice on the frame Enter is pressed; 0 and 1 are the only values
	 /// acted on.
	 /// </summary>
	 private int choixFait = 0;
	 /// <summary>
	 /// Sets how many empty slots ClearArrays gives both choice arrays; with the default 4, choices
	 /// becomes four empty strings.
	 /// </summary>
	 public int numberOfChoicesMax = 4;
	 private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	 private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	 /// <summary>
	 /// Read from the "Language" preference; 1 selects the French arrays, any other value,
	 /// including the default 0, selects the English ones.
	 /// </summary>
	 private int language;
	 private string playerName;
	 /// <summary>
	 /// These flags are checked only by VerifyClass.
	 /// </summary>
	 public bool disableIfMage;
	 public bool disableIfArcher;
	 public bool disableIfKnight;
	 private int playerClass;
	/// <summary>
	/// The player is looked up by tag here only when the dialogue shows immediately; otherwise
	/// OnTriggerEnter supplies the same references.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway == true)
		{
			var playerGo = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)playerGo.GetComponent("StatsPlayer")).playerName;
			this.Switches = (Switches)playerGo.GetComponent("Switches");
			Inventaire = (Inventory)playerGo.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)playerGo.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language",0);
		}
	}
	
	public virtual void Update()
	{
		// Dialogue runs once per frame, so everything it builds is rebuilt each frame the box is
		// shown.
		if(scriptPNJDial.displayed)
		{
			Dialogue();
			}
	}
	
	// Texte du dialogue normal
	public virtual void Dialogue()
	{
	   // Block 0 is the gold offer; Jump and End set which block number is read here.
	   if(scriptPNJDial.blocDisplayed == 0)
	   {
		   
	        // The entries are pushed again on every frame this block is displayed.
	        textLine.Push("**");
	     	textLine.Push("Voulez-vous de l'or ?");
	     	choices.Push("Oui");
	     	choices.Push("Non");
		   
		   // English - anglais
		   	textLineEn.Push(""); // if no text, just write this
		   	textLineEn.Push("");
		   
		   
		   if(language == 1) // French - Français
		   {
		   scriptPNJDial.Text(textLine);
		   scriptPNJDial.Choice(choices);
		   /*We've saved the members to pass to our choice box*/
		      textLine = new UnityScript.Lang.Array();
	     	choices = new UnityScript.Lang.Array();
		   }
		   else  // English - anglais
		   {
		   scriptPNJDial.Text(textLineEn);
		   scriptPNJDial.Choice(choicesEn);
		   
		   /*We've saved the members to pass to our choice box*/
		      textLineEn = new UnityScript.Lang.Array();
	     	choicesEn = new UnityScript.Lang.Array();
		   }
		   
		      // GetKeyDown is true on a single frame, so one press validates one choice.
		      if ( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
		      {
					choixFait = scriptPNJDial.ValidateChoice ();
             //Suppress the accumulation
          		     ClearArrays();   
	             switch(choixFait)
				 {
				case 0:    
					// Calls GetGold with 1, then Jump(0) keeps block 0, so the offer is shown
					// again and can be taken repeatedly.
					scriptStatsPlayer.GetGold(1);
					Jump(0);
				break;
				case 1:   
					// End(0) closes the box and leaves block 0 ready for the next conversation.
					End(0);
				break;
				default:
				break;
				}			
	  		}
		 }
	   else if(scriptPNJDial.blocDisplayed == 2000) 
		// If this number is displayed in dialogue it means that there's an error in the dialogue
	   {
	   // There's an error in the dialogue
	    ClearArrays();
	   // ClearArrays just sized choices to numberOfChoicesMax, so writing slots 0 and 1 needs that
	   // value to be at least 2.
	   textLine[0] = "### Erreur dans le dialogue ###";
	   textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
	   choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
	   choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
	   
		   	textLineEn[0] = "### Error in the dialogue ###"; // if no text, just write this
			textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
	     	 choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
	     	  choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
	   if(language == 1) // French - Français
		   {
		   scriptPNJDial.Text(textLine);
		   scriptPNJDial.Choice(choices);
		   }
		   else  // English - anglais
		   {
		   scriptPNJDial.Text(textLineEn);
		   scriptPNJDial.Choice(choicesEn);
		   }
		   
		   textLine = new UnityScript.Lang.Array();
		      if ( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
		      {
					// Both answers close the dialogue; choice 1 also prints a hint to the console
					// first.
					choixFait = scriptPNJDial.ValidateChoice ();
          		     ClearArrays();
	             switch(choixFait)
				 {
					case 0:
						End(0);
					break;
					case 1:
						print("il est probable que les blocs suivants le bloc 0 commencent par if"+
						" au lieu de lese if");
						End(0);
					break;
					default:
					break;
				 }				
	  		}
		                 // Logged on every frame this block is shown, not only when a choice is
		                 // made.
		                 Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");

	   }else{
	    // There's an error in the dialogue
	    ClearArrays();
	   textLine[0] = "### Erreur dans le dialogue ###";
	   textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
	   choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
	   choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
	   
		   	textLineEn[0] = "### Error in the dialogue ###"; // if no text, just write this
			textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
	     	 choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
	     	  choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
	   if(language == 1) // French - Français
		   {
		   scriptPNJDial.Text(textLine);
		   scriptPNJDial.Choice(choices);
		   }
		   else  // English - anglais
		   {
		   scriptPNJDial.Text(textLineEn);
		   scriptPNJDial.Choice(choicesEn);
		   }
		   textLine = new UnityScript.Lang.Array();
		      if ( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) 
		      {
					choixFait = scriptPNJDial.ValidateChoice ();
          	     ClearArrays();
	             switch(choixFait)
				 {
					case 0:
						End(0);
					break;
					case 1:
						print("il est probable que les blocs suivants le bloc 0 commencent par if"+
						" au lieu de lese if");
						End(0);
					break;
					default:
					break;
				 }		
	  		}
		   
		                 // The warning names the block number that has no matching branch.
		                 Debug.LogWarning(this.name + ".js | Le bloc de texte "+ scriptPNJDial.blocDisplayed + " n'existe pas");
		   }	   
	}
	
	/// <summary>
	/// Choice arrays get a fixed number of empty strings so the box can be filled by index; the
	/// text arrays are replaced with new empty ones.
	/// </summary>
	public virtual void ClearArrays()
	{
	   choices = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
	   choicesEn = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for( var cont = 0; cont < choices.length; cont++) // Clear the choices array
		{
			choices[cont] = "";
		}
	     for( var cont2 = 0; cont2 < textLine.length; cont2++) // Clear the text array
		{
			textLine[cont2] = "";
		}
	}
	
	
	/*This function allows you to jump to the text you wish it displays*/
	public virtual void Jump(int nextHop)
	{
		// Takes effect on the next Dialogue call, which renders the block with this number.
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	public virtual void End(int nextHop)
	{
		// Hides the box through the dialogue component's coroutine, then records the block to
		// resume at, empties the arrays and calls Save.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	public virtual void AttackPlayer() // Change the hatePlayer variable to true in the PNJ script
	{
		scriptPNJ.hatePlayer = true;
	}
	
	public virtual void ChangeFaction(string faction) // Change the faction of the PNJ
	{
		// All flags are cleared first so at most one faction is set; an unrecognised string leaves
		// the NPC with none.
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if(faction == "NPC") { scriptPNJ.npcFaction = true; }
		else if(faction == "madNPC") { scriptPNJ.madNPCFaction = true; }
		else if(faction == "evilNPC") { scriptPNJ.evilNPCFaction = true; }
		else if(faction == "monster") { scriptPNJ.monsterFaction = true; }
		else if(faction == "passiveMonster") { scriptPNJ.passiveMonsterFaction = true; }
	}
	
	public virtual void ChangeName(string newName) // Change the name of the PNJ
	{
		// ChangeNamePosition is called before the new name is stored, and only when the name
		// actually differs.
		if(scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

public virtual void OnTriggerEnter (Collider col) {
// Uses the root transform, so a collider on a child of the player still resolves to the object
// tagged Player.
var playerGo = col.transform.root;

if (playerGo.tag == "Player")
{
playerName = ((StatsPlayer)playerGo.GetComponent("StatsPlayer")).playerName;
this.Switches = (Switches)playerGo.GetComponent("Switches");
Inventaire = (Inventory)playerGo.GetComponent("Inventory");
scriptStatsPlayer = (StatsPlayer)playerGo.GetComponent("StatsPlayer");
language = PlayerPrefs.GetInt("Language",0);
}
}

/// <summary>
/// Class codes are 0 mage, 1 archer, 2 knight; for example 1 with disableIfArcher set disables this
/// component, which stops Update from driving the dialogue.
/// </summary>
public virtual void VerifyClass(int classeJoueur)
{
if(classeJoueur == 0 && disableIfMage ) // Mage
	{
	this.enabled = false;
	}
	else if (classeJoueur == 1 && disableIfArcher ) // Archer
	{
	this.enabled = false;
	}
	else if (classeJoueur == 2 && disableIfKnight ) // Chevalier
	{
	this.enabled = false;
	}
// The class is stored whether or not the component was disabled.
playerClass = classeJoueur;
}
}
