/*
 * Runs a door-knock dialogue for an object that has a Door and PNJDialogue, driven each frame from
 * Update while PNJDialogue reports it is displayed. In bloc 0 it shows the knock and one choice;
 * confirming it with Enter unlocks and opens the Door, closes the dialogue with bloc 1 as the next
 * bloc, and disables PNJDialogue. If bloc 1 is displayed again, it closes at once without waiting
 * for a key. Player references and the language come from Start when displayRightAway is set, or
 * from OnTriggerEnter when the player's collider enters.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/porteBureauInscriptionTork")]
public class porteBureauInscriptionTork : MonoBehaviour
{
	/// <summary>
	/// Set in Start or OnTriggerEnter; no branch of this dialogue reads it.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	public int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// The value 1 from the PlayerPrefs key "Language" picks the French arrays; any other value
	/// picks English.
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
		// The English lines are pushed as empty strings and no English choice is pushed, so when
		// language is not 1 the text shown is blank.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("* Toc toc toc *");
			textLine.Push("Entrez !");
			choices.Push("[Ouvrir la porte]");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// Fresh arrays replace the sent ones so each frame's Push starts from empty instead of
			// appending.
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
			if ((Input.GetKeyDown(KeyCode.Return)) || ((Input.GetKeyDown(KeyCode.KeypadEnter))))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// The door is unlocked before Open is called; End(1) makes bloc 1 the next bloc
				// and saves before PNJDialogue is disabled.
				if (choixFait == 0)
				{
					((Door)(this.GetComponent(typeof(Door)))).locked = false;
					((Door)(this.GetComponent(typeof(Door)))).Open();
					End(1);
					((PNJDialogue)(this.GetComponent(typeof(PNJDialogue)))).enabled = false;
					End(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Placeholder bloc: the choice is validated on the same frame with no key check, and
			// the dialogue closes again at bloc 1 with PNJDialogue disabled.
			textLine.Push(".");
			textLine.Push(".");
			choices.Push(".");
			textLineEn.Push(".");
			textLineEn.Push(".");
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
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			End(1);
			((PNJDialogue)(this.GetComponent(typeof(PNJDialogue)))).enabled = false;
			End(1);
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Bloc 2000 fallback: either choice closes the dialogue back to bloc 0, and the
			// warning is logged on every frame it is shown.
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
			// Any other bloc number gets the same fallback, with the bloc number in the warning.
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
	/// Gives the choice arrays numberOfChoicesMax slots, fills the French ones with empty strings,
	/// and replaces both text arrays with empty ones.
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
	/// Sets the next bloc without hiding or saving.
	/// </summary>
	public virtual void Jump (int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Hides the dialogue through a coroutine, stores nextHop for the next opening, clears the
	/// arrays and saves through PNJDialogue.
	/// </summary>
	public virtual void End (int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets only the hatred flag; no enemy-list coroutine is started here.
	/// </summary>
	public virtual void AttackPlayer ()
	{
		scriptPNJ.hatePlayer = true;
	}

	/// <summary>
	/// Clears all five faction flags and sets at most one; an unrecognised string leaves all of
	/// them false, and no faction disables the dialogue.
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
		}
		else if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
		}
		else if (faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// ChangeNamePosition runs before the new name is stored, and only when the name actually
	/// differs.
	/// </summary>
	public virtual void ChangeName (string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// The root tag is checked, so any child collider of the player triggers the lookups.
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
	/// Classes 0, 1 and 2 are matched with the mage, archer and knight flags, and a match disables
	/// this component. playerClass is stored regardless.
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
