using UnityEngine;

/// <summary>
/// Marin camp archer knight tyluri.
/// </summary>
[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/marinCampArcherKnightTyluri")]
public class marinCampArcherKnightTyluri : MonoBehaviour
{
	Switches Switches;
	PNJDialogue scriptPNJDial;
	PNJ scriptPNJ;
	StatsPlayer scriptStatsPlayer;
	Inventory Inventaire;

	UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	int choixFait = 0;
	public int numberOfChoicesMax = 4;
	UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	int language = 0;
	string playerName = "";

	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	int playerClass = 0;

	/// <summary>
	/// Start this instance.
	/// </summary>
	public virtual void Start()
	{
	// Récupération du script du PNJ pour le dialogue
	scriptPNJDial = (PNJDialogue) GetComponent("PNJDialogue");
	// Récupération du script du PNJ lui-même
	scriptPNJ = (PNJ) GetComponent("PNJ");

		// S'il doit commencer directement à lui parler
		if(scriptPNJDial.displayRightAway)
		{
			// Récupérer le nom du joueur
		 	GameObject player = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer) player.GetComponent("StatsPlayer")).playerName;	// Nom du joueur
			Switches = (Switches) player.GetComponent("Switches");
		 	Inventaire = (Inventory) player.GetComponent("Inventory");
		 	scriptStatsPlayer = (StatsPlayer) player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public virtual void Update()
	{
		// Si le script dit que les options ont été affichées
		if(scriptPNJDial.displayed)
		{
			// Le PNJ parle
			Dialogue();
		}
	}


	/// <summary>
	/// Dialogue this instance.
	/// </summary>
	public virtual void Dialogue ()
	{
		// Each case rebuilds its arrays, hands them to scriptPNJDial and resets them every frame,
		// so a bloc keeps redrawing until Enter moves blocDisplayed elsewhere.
		switch(scriptPNJDial.blocDisplayed)
		{
			// Premiere phrase
			case 0:
			textLine.Push("Salut mon gars !");
			textLine.Push("On se rend sur l'île de Horn?");
			choices.Push("Je passais simplement");
			choices.Push("Oui");

			textLineEn.Push("Hey kiddo !");
			textLineEn.Push("We're leaving to Horn's Island ?");
			choicesEn.Push("I was just passing");
			choicesEn.Push("Yes");

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();

				// Choice 0 leads to bloc 4 and choice 1 to bloc 2, so from here the trip starts
				// without passing through the paid bloc 1.
				if(choixFait == 0)
				{
					Jump(4);	// Passer à la phrase 4 (non)
				}
				if(choixFait == 1)
				{
					Jump(2);	// Passer à la phrase 2 (oui)
				}
			}
			break;

			// Premiere phrase (Oui)
			case 1:
			// Phrase de Tyluri
			textLine.Push("Ok, l'abonnement coût' 20 pièces d'or.");
			textLine.Push("Avec ça t'peux faire le voyage autant de fois qu'tu veux");
			// Premier choix (affiché)
			choices.Push("Je n'ai pas cette somme");
			// Second choix
			if(scriptStatsPlayer.gold >= 20)
				choices.Push("D'accord ! [Or possédé: " + scriptStatsPlayer.gold +"]");
			else
				choices.Push(" ");

			// The English lines of this bloc are empty strings and choicesEn gets nothing pushed,
			// so only the French path shows the price and the choices.
			textLineEn.Push("");
			textLineEn.Push("");

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();

				if(choixFait == 0)
				{
					Jump(5);	// Passer à la phrase 5 (non)
				}
				// Gold is checked again at validation because it is read when the choice is built
				// each frame and may have changed since; with 25 gold the hero pays 20 and keeps
				// 5.
				if(choixFait == 1 && scriptStatsPlayer.gold >= 20)
				{
					// GetGold receives a negative amount to take gold away.
					scriptStatsPlayer.GetGold(-20);	// On sousstraie l'or
					Jump(2);	// Passer à la phrase 2 (oui)
				}
				else if(choixFait == 1&& scriptStatsPlayer.gold < 20)
					Jump(1);	// Rester à la phrase 1
			}
			break;

			// Départ de Tyluri
			case 2:
			// Phrase du héros
			textLine.Push("C'est parti !");
			// Phrase de Tyluri
			textLine.Push("Hissez les voiiiiles !");
			choices.Push("...");

			// Phrase du héros
			textLineEn.Push("Ok, let's go.");
			//Phrase de Tyluri
			textLineEn.Push("Hooooooist the sails !");
			choicesEn.Push("...");

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();

				// Si l'on choisi le premier choix ("...")
				if(choixFait == 0)
				{
					// End is called before the door opens and again after it; each call starts the
					// closing coroutine, resets the bloc to 0, clears the arrays and saves.
					End(0);
				 
				// Opening the door
				GetComponent("Door").SendMessage("Open");

			 	// Fin du dialogue
				End(0);
				}
			}
			break;

			case 3:

			// Phrase de Tyluri
			textLine.Push("");
			textLine.Push("");

			textLineEn.Push("");
			textLineEn.Push("");

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// This bloc validates on every frame, without waiting for Enter, and never jumps, so
			// it stays on bloc 3.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			break;

			// Si l'on refuse de prendre l'abonnement
			case 4:
			// Phrase de Tyluri
			textLine.Push("D'accord. c'est gentil de passer me voir.");
			textLine.Push("A la prochaine !");
			choices.Push("A plus tard");

			textLineEn.Push("Ok, thanks for passing.");
			textLineEn.Push("See ya...  Bye !");
			choicesEn.Push("Bye !");

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();

				// Bloc 4 offers a single choice, so only index 0 can end the dialogue.
				if(choixFait == 0)
				{
					End(0);
				}
			}

			break;

			case 5:
			// Phrase de Tyluri
			textLine.Push("");
			textLine.Push("");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}

			// Bloc 5 validates on Enter but neither jumps nor ends, so the dialogue stays on bloc
			// 5.
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
			}

			break;

				// Car souvent le dernier bloc de dialogue possède un numéro élevé comme 2000
			case 2000:
			ClearArrays();
				// ClearArrays has just made choices a fixed array of numberOfChoicesMax entries,
				// so indices 0 and 1 exist only while numberOfChoicesMax is 2 or more.
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

					textLineEn[0] = "### Error in the dialogue ###";
					textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
					choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
					choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			// Only textLine is reset here; the other arrays are refilled by index on the next
			// frame.
			textLine = new UnityScript.Lang.Array();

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
				}
			}
			// This warning is logged on every frame this bloc is shown, not only when a choice is
			// validated.
			Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");

			break;

			// S'il y a une erreur dans le scénario: le bloc de dialogue demandé n'existe pas
			default:
				ClearArrays();
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@game.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

					textLineEn[0] = "### Error in the dialogue ###";
					textLineEn[1] = "### Thanks to feed back to the dev: support@game.example ###";
					choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
					choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

			// Vérification de la langue de traduction du jeu utilisée
			if(language == 1)	// Selon la langue en français
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else	// Selon la langue en anglais
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			textLine = new UnityScript.Lang.Array();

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
				}
			}
			// The requested bloc number goes into the warning so the missing bloc can be found in
			// the console.
			Debug.LogWarning(this.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
			break;

		}
	}


		/// <summary>
		/// Tableaux de données vides (choix + texte à afficher).
		/// </summary>
		public virtual void ClearArrays()
		{
			// The choice arrays get a fixed length of numberOfChoicesMax so that the error blocs
			// can write by index, while text lines start empty.
			choices = new string[numberOfChoicesMax];
			choicesEn = new string[numberOfChoicesMax];
			textLine = new UnityScript.Lang.Array();
			textLineEn = new UnityScript.Lang.Array();
			for(var i = 0; i < choices.length; i++)
				choices[i] = "";
			// textLine has just been recreated empty, so this loop runs zero times.
			for(var y = 0; y < textLine.length; y++)
				textLine[y] = "";
		}


		/// <summary>
		/// Jump to the specified next bloc of text.
		/// </summary>
		/// <param name="nextHop">Next hop.</param>
		public virtual void Jump(int nextHop)
		{
		scriptPNJDial.blocDisplayed = nextHop;
		}


		/// <summary>
		/// End the specified next bloc of text.
		/// </summary>
		/// <param name="nextHop">Next hop.</param>
		public virtual void End(int nextHop)
		{
		// Display(false) runs as a coroutine, so it is only started here; the bloc reset, clearing
		// and save below happen in the same frame.
		StartCoroutine(scriptPNJDial.Display(false));
		// Storing the next bloc before Save means the next conversation opens at that bloc; End(0)
		// starts over at the first line.
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
		}


		/// <summary>
		/// Attacks the player.
		/// </summary>
		public virtual void AttackPlayer()
		{
		// Modifier la méchamment d'un PNJ
		scriptPNJ.hatePlayer = true;
		// Faire attaquer le joueur par un PNJ
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));	
		}


		/// <summary>
		/// Changes the PNJ's faction.
		/// </summary>
		/// <param name="faction">Faction.</param>
		public virtual void ChangeFaction(string faction)
		{
		// All faction flags are cleared first so only one stays true; an unknown faction name
		// leaves them all false.
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;

			switch(faction)
			{
				case "NPC":
					scriptPNJ.npcFaction = true;
					break;

				case "madNPC":
					scriptPNJ.madNPCFaction = true;
					break;

				case "evilNPC":
					scriptPNJ.evilNPCFaction = true;
					// Turning off the dialogue component also stops Update here, because Update
					// reads scriptPNJDial.displayed.
					scriptPNJDial.enabled = false;	// Le PNJ ne peut plus discuter avec le héro
					break;

				case "monster":
					scriptPNJ.monsterFaction = true;
					scriptPNJDial.enabled = false;	// Le PNJ ne peut plus discuter avec le héro
					break;

				case "passiveMonster":
					scriptPNJ.passiveMonsterFaction = true;
					break;
			}
		}


	/// <summary>
	/// Changes the name of the PNJ.
	/// </summary>
	/// <param name="newName">New name.</param>
	public virtual void ChangeName(string newName, string newNameEn)
	{
	scriptPNJ.nameOf = newName;
	scriptPNJ.nameOfEn = newNameEn;
	
			// The name position and label are refreshed only when the name shown in the dialogue
			// differs from both new names.
			if(scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
			{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
			}
	}


	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="col">Col.</param>
	public virtual void OnTriggerEnter(Collider col)
	{
		// The root's tag is checked so that a collider on any child of the player still counts.
		if(col.transform.root.tag == "Player")
		{
			playerName = ((StatsPlayer) col.transform.root.GetComponent("StatsPlayer")).playerName;	// Enregistrement du nom du joueur
			// Savoir quels switchs sont activés ou non
		 	Switches = (Switches) col.transform.root.GetComponent("Switches");
		 	// Inventaire du joueur
		 	Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
			// Classe du joueur
			scriptStatsPlayer = (StatsPlayer) col.transform.root.GetComponent("StatsPlayer");
			// Language 1 selects French; any other value, including the default 0, selects
			// English.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}


	/// <summary>
	/// Verifies the class.
	/// </summary>
	/// <param name="classeJoueur">Classe joueur.</param>
	public virtual void VerifyClass(int classeJoueur)
	{
		// The class index is 0 for mage, 1 for archer and 2 for knight, and it is stored even when
		// the script gets disabled.
		if(classeJoueur == 0 && disableIfMage)
			this.enabled = false;	// Le script est désactivé
		else if(classeJoueur == 1 && disableIfArcher)
			this.enabled = false;	// Le script est désactivé
		else if(classeJoueur == 2 && disableIfKnight)
			this.enabled = false;	// Le script est désactivé
		playerClass = classeJoueur;
	}


    public virtual void Main()
    {
    }

}
