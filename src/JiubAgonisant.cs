/*
 * Runs a six-step scripted NPC conversation that advances only forward, one step each time the
 * player confirms the first choice. Each frame while the dialogue component reports it is shown,
 * Update calls Dialogue, which branches on that component's blocDisplayed. Dialogue builds that
 * step's lines and choices, hands them to the component, and on Enter reads the chosen index to
 * jump to the next step or end the talk. Player references and the language setting are cached
 * either in Start or when the player's root object enters a trigger. The class also offers helpers
 * to change the NPC's faction, names and hostility, and to switch itself off for certain player
 * classes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/JiubAgonisant")]
public class JiubAgonisant : MonoBehaviour {
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Index returned by the dialogue component's ValidateChoice on the last Enter press; only 0
	/// and 1 are acted on.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size of the choice arrays rebuilt by ClearArrays; with the default 4, the French choice
	/// array holds four empty strings.
	/// </summary>
	public int numberOfChoicesMax = 4;

	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; a value of 1 selects the French arrays
	/// and any other value selects the English ones.
	/// </summary>
	private int language;

	private string playerName;

	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	private int playerClass;

	public virtual void Start() {
		// Both components are looked up by name on this object, and the cast throws if the
		// component is of a different type.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// Player references are fetched here only for dialogues that open immediately; otherwise
		// they stay unset until OnTriggerEnter fills them.
		if (scriptPNJDial.displayRightAway) {
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is read through the runtime's dynamic property access, then coerced to
			// string if it is not already one.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			playerName = playerNameValue is string ? (string)playerNameValue : (string)RuntimeServices.Coerce(playerNameValue, typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void Update() {
		bool displayed = scriptPNJDial.displayed;
		// Dialogue is called every frame while displayed, so the arrays are rebuilt and handed
		// over again on each frame.
		if (displayed == true) Dialogue();
	}

	public virtual void Dialogue() {
		// Each step pushes its lines, passes them to the dialogue component, then replaces the
		// arrays with new empty ones so the next frame's Push calls do not pile onto the last
		// frame's lines.
		if (scriptPNJDial.blocDisplayed == 0) {
			textLine.Push("Arggg....");
			textLine.Push("Hrrrr....");
			choices.Push("Jiub ! Jiub ! Vous m'entendez ?!");
			// The English line arrays get empty strings, and the English choice array is not
			// filled in any step.
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				// After ValidateChoice the arrays are reset before the step changes, so the next
				// step starts from empty lists; a choice other than 0 leaves the step where it is.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					Jump(1);
					return;
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 1) {
			textLine.Push("Aggg... Im... Imb...");
			textLine.Push("Imbécile... arrrhhh....");
			choices.Push("Jiub, je vois bien que vous êtes mal en point mais restez poli !");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					Jump(2);
					return;
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 2) {
			textLine.Push("...Hrrr... il a fallu...");
			textLine.Push("Il a fallu... que tu mettes le feu hein... Hggg...");
			choices.Push("Ah ! Ca ?! J'avais mes raisons mais...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					Jump(3);
					return;
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 3) {
			textLine.Push("Shhtt... Cinq ans d'attente... Cinq ans de préparatifs. Aie !");
			textLine.Push("* Son regard se fige soudain *");
			choices.Push("Jiub ? JIUB ?!");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					Jump(4);
					return;
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 4) {
			textLine.Push("...je ne suis pas... encore mort...");
			textLine.Push("Arg.... Il a fallu que tu fasses tout rater en mettant le feu... vraiment c'est... Ggghhh !");
			choices.Push("...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					Jump(5);
					return;
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 5) {
			textLine.Push("* Jiub a rejoint le Myrne *");
			textLine.Push("* Pas sûr qu'il vous accueillera là-bas les bras grands ouverts une fois votre heure venue... *");
			choices.Push("Pfff... Si on ne peux même plus mettre le feu sans conséquences...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					// The last step ends the talk but keeps blocDisplayed at 5, so after the save,
					// reopening the dialogue shows this final step again.
					End(5);
					return;
				}
			}
			return;
		}
		// Step 2000 and the fallthrough below show the same error lines; here both choices end the
		// talk and reset the step to 0.
		if (scriptPNJDial.blocDisplayed == 2000) {
			ClearArrays();
			// ClearArrays runs first so the choice arrays exist with numberOfChoicesMax slots
			// before indexes 0 and 1 are written.
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			if (language == 1) {
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			} else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			// Only the French line array is replaced here; the choice arrays are rebuilt by the
			// ClearArrays call at the top of this block on the next frame.
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) {
					End(0);
					return;
				}
				if (choixFait == 1) {
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
					return;
				}
			}
			// Reached on every frame this step is shown without an Enter press, and also when
			// Enter picks an index other than 0 or 1.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
			return;
		}
		// Any step number not matched above ends up here, for example a blocDisplayed of 6.
		ClearArrays();
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: contact@game-dev.example ###";
		choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
		choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
		textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: contact@game-dev.example ###";
		choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
		choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
		if (language == 1) {
			scriptPNJDial.Text(textLine);
			scriptPNJDial.Choice(choices);
		} else {
			scriptPNJDial.Text(textLineEn);
			scriptPNJDial.Choice(choicesEn);
		}
		textLine = new UnityScript.Lang.Array();
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (choixFait == 0) {
				End(0);
				return;
			}
			if (choixFait == 1) {
				print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
				End(0);
				return;
			}
		}
		// The message is built by concatenating this object's name, a fixed text and the unknown
		// step number.
		Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
	}

	/// <summary>
	/// Builds two choice arrays of numberOfChoicesMax slots and empties both line arrays. Only the
	/// French choices are filled with empty strings; the English choice slots stay null. The second
	/// loop never runs, because textLine is empty at that point.
	/// </summary>
	public virtual void ClearArrays() {
		choices = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
		choicesEn = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (int i = 0; i < choices.length; i++) {
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++) {
			textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Changes only the step number; the new step's content appears on the next frame when Dialogue
	/// runs again.
	/// </summary>
	public virtual void Jump(int nextHop) {
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Hides the dialogue through the component's Display coroutine, stores the step to resume at,
	/// clears the local arrays, and asks the component to save.
	/// </summary>
	public virtual void End(int nextHop) {
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hostile and starts the NPC's coroutine that adds the player object, looked
	/// up by tag, to its enemies.
	/// </summary>
	public virtual void AttackPlayer() {
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first so that at most one stays set. An unrecognised
	/// string leaves every flag false. The evilNPC and monster factions also disable the dialogue
	/// component, so those NPCs can no longer be talked to.
	/// </summary>
	public virtual void ChangeFaction(string faction) {
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC") {
			scriptPNJ.npcFaction = true;
			return;
		}
		if (faction == "madNPC") {
			scriptPNJ.madNPCFaction = true;
			return;
		}
		if (faction == "evilNPC") {
			scriptPNJ.evilNPCFaction = true;
			scriptPNJDial.enabled = false;
			return;
		}
		if (faction == "monster") {
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
			return;
		}
		if (faction == "passiveMonster") {
			scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// Both language variants are stored on the NPC. The dialogue's displayed name is refreshed
	/// only when its current name matches neither new value, which avoids repositioning it when
	/// nothing changed.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn) {
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn) {
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	public virtual void OnMouseDown() {
		// Re-reads the language setting on click, so a change made since the last read takes
		// effect when the player clicks the NPC.
		language = PlayerPrefs.GetInt("Language", 0);
	}

	public virtual void OnTriggerEnter(Collider col) {
		// The tag is checked on the collider's root object, so child colliders of the player also
		// count.
		if (col.transform.root.tag == "Player") {
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			playerName = playerNameValue is string ? (string)playerNameValue : (string)RuntimeServices.Coerce(playerNameValue, typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class 0 is checked against disableIfMage, 1 against disableIfArcher, and 2 against
	/// disableIfKnight. For example, class 1 with disableIfArcher set turns this component off,
	/// which stops Update and so the dialogue steps. The class number is stored in every case,
	/// including values outside 0 to 2.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur) {
		if (classeJoueur == 0 && disableIfMage) {
			enabled = false;
		} else if (classeJoueur == 1 && disableIfArcher) {
			enabled = false;
		} else if (classeJoueur == 2 && disableIfKnight) {
			enabled = false;
		}
		playerClass = classeJoueur;
	}

	public virtual void Main() {
	}
}
