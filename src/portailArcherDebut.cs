/*
 * Runs a two-choice dialogue for an NPC object, driven each frame from Update while the
 * PNJDialogue component reports it is displayed. Dialogue picks its content from
 * scriptPNJDial.blocDisplayed, builds French and English lines and choices, and passes the set
 * chosen by the language setting to PNJDialogue. On Return or keypad Enter it reads the selected
 * choice index. Player references and the language are gathered in Start when displayRightAway is
 * set, or later when the player's collider enters the trigger. Taking the first choice in bloc 0
 * records a switch, starts the quest-ending coroutine, opens the Door component and closes the
 * dialogue through End, which hides the display, sets the next bloc and saves.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/portailArcherDebut")]
public class portailArcherDebut : MonoBehaviour
{
	/// <summary>
	/// Filled in Start or OnTriggerEnter; until one of them runs it is null, and choice 0 of bloc 0
	/// uses it to add the switch and end the quest.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// French lines go in textLine and English lines in textLineEn; both are rebuilt on every frame
	/// the dialogue is shown.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	/// <summary>
	/// Size of the choice arrays that ClearArrays creates; with the default of 4, indices 0 to 3
	/// hold empty strings after a clear.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Read from the PlayerPrefs key "Language" with a default of 0; the value 1 selects the French
	/// arrays and any other value selects English.
	/// </summary>
	private int language;
	private string playerName;
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	private int playerClass;

	public virtual void Start ()
	{
		scriptPNJDial = ((PNJDialogue)(this.GetComponent("PNJDialogue")) );
		scriptPNJ = ((PNJ)(this.GetComponent("PNJ")) );
		// Player lookups happen here only for dialogues shown at once; otherwise they wait for
		// OnTriggerEnter.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject Player = GameObject.FindWithTag("Player");
			this.playerName = (string)UnityScript.Lang.UnityRuntimeServices.GetProperty(Player.GetComponent("StatsPlayer"), "playerName");
			Switches = ((Switches)(Player.GetComponent("Switches")) );
			Inventaire = ((Inventory)(Player.GetComponent("Inventory")) );
			scriptStatsPlayer = ((StatsPlayer)(Player.GetComponent("StatsPlayer")) );
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void Update ()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue ()
	{
		// Only bloc 0 has real content; bloc 2000 and every other value fall through to the error
		// message blocks below.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Le portail n\'a pas l\'air très stable...");
			textLine.Push("Je ne pense pas pouvoir revenir si je l\'emprunte.");
			choices.Push("[Prendre le portail]");
			choices.Push("[Rester encore un peu]");
			textLineEn.Push("The portal does not look very stable...");
			textLineEn.Push("I don\'t think I'll be able to come back here if I pass through it.");
			choicesEn.Push("[Take the portal]");
			choicesEn.Push("[Stay a little]");
			// After the chosen arrays are handed over, new empty ones replace them so the next
			// frame's Push starts from zero; without this, two frames would stack four lines
			// instead of two.
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown is true only on the frame the key goes down, so holding Enter validates a
			// single time.
			if ((Input.GetKeyDown(KeyCode.Return)) || ((Input.GetKeyDown(KeyCode.KeypadEnter))))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 is taking the portal: the switch is recorded first, then the EndOfQuest
				// enumerator runs as a coroutine on this component, and Door.Open is called by
				// name with no arguments.
				if (choixFait == 0)
				{
					this.Switches.AddSwitch("portailDebutArcherPrit");
					StartCoroutine(this.Switches.EndOfQuest("qPortailArcher"));
					End(0);
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.GetComponent("Door"), "Open", new object[0], typeof(MonoBehaviour));
					End(0);
				}
				// Choice 1 only closes the dialogue and resets it to bloc 0, so the next
				// conversation starts over.
				if (choixFait == 1)
				{
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Bloc 2000 writes two lines and two choices by index; either choice closes the
			// dialogue back to bloc 0, and the warning below is logged on every frame this bloc is
			// shown.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			textLine = new UnityScript.Lang.Array();
			if ((Input.GetKeyDown(KeyCode.Return)) || ((Input.GetKeyDown(KeyCode.KeypadEnter))))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			Debug.LogWarning(((this.name + ".js | Un choix n\'est pas assigné")));
		}
		else
		{
			// Any unknown bloc number shows the same fallback, and the logged warning includes
			// that bloc number.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@game-studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			textLine = new UnityScript.Lang.Array();
			if ((Input.GetKeyDown(KeyCode.Return)) || ((Input.GetKeyDown(KeyCode.KeypadEnter))))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			Debug.LogWarning(((((this.name + ".js | Le bloc de texte ")) + (scriptPNJDial.blocDisplayed)) + (" n'existe pas")));
		}
	}

	/// <summary>
	/// Rebuilds both choice arrays with numberOfChoicesMax slots and the text arrays as empty
	/// arrays, then fills each French choice slot with an empty string.
	/// </summary>
	public virtual void ClearArrays ()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
	}

	/// <summary>
	/// Changes the next bloc without hiding the dialogue or saving.
	/// </summary>
	public virtual void Jump (int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Hides the dialogue through a coroutine, stores nextHop as the bloc for the next opening,
	/// clears the arrays and asks PNJDialogue to save.
	/// </summary>
	public virtual void End (int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hostile and starts a coroutine that adds the tagged player object to its
	/// enemies.
	/// </summary>
	public virtual void AttackPlayer ()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first and at most one is then set, so an unrecognised
	/// string leaves none set; evilNPC and monster also disable PNJDialogue.
	/// </summary>
	public virtual void ChangeFaction (string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			scriptPNJ.npcFaction = true;
		}
		else if (faction == "madNPC")
		{
			scriptPNJ.madNPCFaction = true;
		}
		else if (faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
            scriptPNJDial.enabled = false;
		}
		else if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
            scriptPNJDial.enabled = false;
		}
		else if (faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// Sets both names on PNJ; PNJDialogue is refreshed only when its current name matches neither
	/// of them.
	/// </summary>
	public virtual void ChangeName (string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Rereads the language on click, so a setting changed since the trigger applies to this
	/// conversation.
	/// </summary>
	public virtual void OnMouseDown ()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// The root's tag is checked, so a collider on any child of the player object also counts.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col)
	{
		if ((col.transform.root).tag == "Player")
		{
			this.playerName = (string)UnityScript.Lang.UnityRuntimeServices.GetProperty((col.transform.root).GetComponent("StatsPlayer"), "playerName");
			Switches = ((Switches)((col.transform.root).GetComponent("Switches")) );
			Inventaire = ((Inventory)((col.transform.root).GetComponent("Inventory")) );
			scriptStatsPlayer = ((StatsPlayer)((col.transform.root).GetComponent("StatsPlayer")) );
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class 0 is checked against disableIfMage, 1 against disableIfArcher and 2 against
	/// disableIfKnight; for example, VerifyClass(1) with disableIfArcher set disables this
	/// component so Update stops. playerClass is stored in every case.
	/// </summary>
	public virtual void VerifyClass (int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
            this.enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher)
		{
            this.enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight)
		{
            this.enabled = false;
		}
		playerClass = classeJoueur;
	}

	public virtual void Main ()
	{
	}
}
