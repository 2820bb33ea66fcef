using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/infirmiereAcademie")]
public class infirmiereAcademie : MonoBehaviour
{
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	private Array textLine = new Array();
	private Array textLineEn = new Array();
	private int choixFait;
	/// <summary>
	/// Sets the size of the choice arrays built by ClearArrays. It must cover the largest choice
	/// list, which is three in bloc 2.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private Array choices = new Array();
	private Array choicesEn = new Array();

	private int language;
	
	private string playerName;

	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;

	private int playerClass;

	public virtual void  Start()
	{
		scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
		scriptPNJ = (PNJ) GetComponent("PNJ");
		// Player references are only fetched here when the dialogue shows right away. Otherwise
		// OnTriggerEnter fills them when the player arrives.
		if(scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = (string) RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches) player.GetComponent("Switches");
			Inventaire = (Inventory) player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void  Update()
	{
		// Dialogue is only driven while scriptPNJDial reports that the box is displayed.
		if(scriptPNJDial.displayed)
		{
			Dialogue(); //is there dialogue going on or have we been coded to not display text anymore? 
		}
	}
	
	/// <summary>
	/// Draws the bloc whose number is in scriptPNJDial.blocDisplayed and moves on when Return or
	/// keypad Enter is pressed. Valid blocs are 0 to 6. Bloc 2000 and any other number show a
	/// bilingual error message and end the dialogue at bloc 0.
	/// </summary>
	public virtual void  Dialogue()
	{
		if(scriptPNJDial.blocDisplayed == 0) //initial dialogue bloc
		{
			
			textLine.Push("Bonjour !");
			textLine.Push("Vous avez besoin de quelque chose ?");
			choices.Push("Je passais c'est tout");
			
			
			// For class 0 the second choice is a blank placeholder, so index 1 still exists but
			// leads nowhere new.
			if(playerClass!=0)
				choices.Push("C'est quoi cette statue dans le lit, là ?");
			else
				choices.Push(" ");
			


			textLineEn.Push("Hello !");
			textLineEn.Push("Do you need something ?");
			choicesEn.Push("I was just passing through");
			
			if(playerClass!=0)
				choicesEn.Push("What's this statue in the bed ?");
			else
				choicesEn.Push(" ");

			// Language 1 shows the French arrays. Any other value, including the default 0, shows
			// the English ones.
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				// Dialogue runs every frame while displayed, and every frame it pushes the lines
				// again. Replacing the arrays after handing them off means each frame starts
				// empty. Without this, the lines would pile up, for example six lines after three
				// frames instead of two.
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			

			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// The returned index follows the order the choices were pushed in above. Index 0
				// is the first pushed choice.
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				
				if(choixFait == 0)
				{
					// Ending here sets the next bloc to 0, so a later talk starts with the first
					// greeting again.
					End(0); 
				}
				if(choixFait == 1)
				{
					// Class 0 gets Jump(0), which keeps the dialogue on this same bloc. The statue
					// topic is only reachable for other classes.
					if(playerClass!=0)
						Jump(1);
					else
						Jump(0);
				}
			}
		} 
		else if(scriptPNJDial.blocDisplayed == 1)
		{
			
			textLine.Push("La stat~ ? Oh ! Mais ce n'est pas une statue !");
			textLine.Push("C'est Lynda, une jeune élève qui... Euh, pourquoi ça vous interesse au juste ?");
			choices.Push("Simple curiosité");
			
			textLineEn.Push("The stat~ Oh ! That's not a statue !");
			textLineEn.Push("Lynda is a young student who got... Uh, why are you asking that ?");
			choicesEn.Push("Curiosity");
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(2); 
				}
			}
		} 					
		else if(scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Elle a eu un petit soucis en cours.");
			textLine.Push("Un enseignant l'a accidentellement changée en pierre.");

			choices.Push("Elle va rester comme ça longtemps ?");
			choices.Push("C'était il y a combien de temps ?");
			choices.Push("D'accord, à la prochaine !");
			

			
			textLineEn.Push("She had a little problem during a lesson.");
			textLineEn.Push("A teacher accidentally turned her to stone.");

			choicesEn.Push("For how much time is she going to stay like that ?");
			choicesEn.Push("When did this happen ?");
			choicesEn.Push("Ok. See you !");
			
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(5);
				}
				if(choixFait==1)
				{
					Jump(6);
				}
				if(choixFait==2)
				{
					// Ending with 3 makes later conversations open on the "You again" bloc instead
					// of the first greeting.
					End(3);
				}
			}
		} 
		else if(scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Encore vous ?");
			textLine.Push("Vous avez besoin de quelque chose ?");
			choices.Push("Je passais c'est tout");
			
			choices.Push("A propos de Lynda");

			textLineEn.Push("You again.");
			textLineEn.Push("Do you need something ?");
			choicesEn.Push("I was just passing through");
			
			choicesEn.Push("About Lynda");

			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			

			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				
				if(choixFait == 0)
				{
					End(3); 
				}
				if(choixFait == 1)
				{
					Jump(4);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Son état est stable.");
			textLine.Push("Qu'est-ce que vous voulez savoir ?");
			choices.Push("Elle va rester comme ça longtemps ?");
			choices.Push("Qu'est-ce qu'il lui est arrivé ?");
			
			textLineEn.Push("Her condition is stable.");
			textLineEn.Push("What do you want to know ?");
			choicesEn.Push("For how much time is she going to stay like that ?");
			choicesEn.Push("What happened to her ?");
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(5);
				}
				if(choixFait==1)
				{
					// Bloc 2 is reused here, so "what happened" replays the explanation and its
					// follow-up choices.
					Jump(2);
				}
			}
		} 					
		else if(scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Tant qu'on aura pas trouvé comment annuler le sort, oui.");
			textLine.Push("Et vu qu'on en a eu marre de chercher, ça peut encore durer longtemps...");
			choices.Push("Mais... Je... M'enfin !");
			choices.Push("C'était il y a combien de temps ?");
			
			textLineEn.Push("For as long as we have not found how to undo the spell.");
			textLineEn.Push("And since we got fed up of searching, it could take a long time...");
			choicesEn.Push("But... You... What the...");
			choicesEn.Push("When did this happen ?");
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				if(choixFait == 0)
				{
					End(3);
				}
				if(choixFait==1)
				{
					Jump(6);
				}
			}
		} 					
		else if(scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Six ans je crois...");
			textLine.Push("Autre chose ?");
			choices.Push("J'ai encore des questions");
			choices.Push("Non. Bonne journée !");
			
			textLineEn.Push("Six years ago I think.");
			textLineEn.Push("Anything else ?");
			choicesEn.Push("I still have questions");
			choicesEn.Push("No. Have a good day !");
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				if(choixFait == 0)
				{
					Jump(4);
				}
				if(choixFait==1)
				{
					End(3);
				}
			}
		} 					
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			
			textLine[0]="### Erreur dans le dialogue ###";
			textLine[1]="### Merci de le signaler au développeur du jeu: support@studio.example ###";
			choices[0]="Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1]="Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn[0]="### Error in the dialogue ###";
			textLineEn[1]="### Thanks to feed back to the dev: support@studio.example ###";
			choicesEn[0]="Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1]="But, I'm the dev ! Give me the infos in the console please ;)";
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			}
			
			textLine = new Array();
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this
				
				ClearArrays();
				
				if(choixFait==0)
				{
					End(0);
				}
				else if(choixFait==1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
   					End(0);
				}
			}
			// This warning is logged on every frame the bloc is shown, not only when a choice is
			// made.
			Debug.LogWarning(name + ".js" + " | Un choix n'est pas assigné");
		}
		else
		{
			ClearArrays();
			
			textLine[0]="### Erreur dans le dialogue ###";
			textLine[1]="### Merci de le signaler au développeur du jeu: support@studio.example ###";
			choices[0]="Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1]="Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn[0]="### Error in the dialogue ###";
			textLineEn[1]="### Thanks to feed back to the dev: support@studio.example ###";
			choicesEn[0]="Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1]="But, I'm the dev ! Give me the infos in the console please ;)";
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);  //we pass the array "textLine" to the scriptPNJDial and which will display it
				scriptPNJDial.Choice(choicesEn);
			}
			
			textLine = new Array();
			
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();//go have a look at PNJDialogue for more informations about this

				ClearArrays();
				
				if(choixFait==0)
				{
					End(0);
				}
				else if(choixFait==1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
   					End(0);
				}
			}
			// The missing bloc number is included so the console shows which Jump or End target
			// has no matching branch.
			Debug.LogWarning(name + ".js" + " | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		}
	}
	
	/// <summary>
	/// Resets the dialogue state. Choices become fixed-size arrays of numberOfChoicesMax empty
	/// strings (4 by default), and the text arrays become empty.
	/// </summary>
	public virtual void  ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for(int i=0; i<choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for(int b=0; b<textLine.length; b++)
		{
			textLine[b] = string.Empty;
		}
	}
	
	/// <summary>
	/// Changes only the bloc number. The new bloc is drawn on the next frame, and nothing is saved.
	/// </summary>
	public virtual void  Jump( int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// The bloc number is set before Save, so the saved state is the bloc to resume at, not the one
	/// just shown.
	/// </summary>
	public virtual void  End (int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// The NPC is marked as hating the player before the player is added to its enemies.
	/// </summary>
	public virtual void  AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// All faction flags are cleared first, so at most one stays set. An unrecognised name leaves
	/// the NPC with no faction at all.
	/// </summary>
	public virtual void  ChangeFaction(string faction)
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
		}
	}
	
	/// <summary>
	/// ChangeNamePosition is called before the new name is assigned. Passing the current name does
	/// nothing.
	/// </summary>
	public virtual void  ChangeName(string newName)
	{
		if(scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	public virtual void  OnTriggerEnter(Collider col)
	{
		// Checking the root's tag lets a collider on any child of the player trigger this.
		if(col.transform.root.tag == "Player")
		{
			playerName = (string) RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches) col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
			// The language is read again on each entry, so a changed setting applies the next time
			// the player walks in.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class 0 is mage, 1 is archer and 2 is knight, matching the disable flags. The class is
	/// stored even when the component gets disabled, so bloc 0 can use it later.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
	{
		if(classeJoueur == 0 && disableIfMage == true)
		{
			this.enabled = false;
		}			
		else if(classeJoueur == 1 && disableIfArcher == true)
		{
			this.enabled = false;
		}			
		else if(classeJoueur == 2 && disableIfKnight == true)
		{
			this.enabled = false;
		}
		
		playerClass = classeJoueur; //une fois la condition passée, on attribue la valeur de classeJoueur à la variable playerClass pour pouvoir l'utiliser dans la fonction Dialogue
	}
}
