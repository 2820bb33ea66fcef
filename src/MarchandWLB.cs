/*
 * Runs a merchant NPC's two-block dialogue. While the shared PNJDialogue component reports it is
 * displayed, each frame pushes French or English lines and choices to that component and reacts to
 * the Enter key. Player references and the language setting are captured in Start when the
 * dialogue shows right away, or later when the player enters the trigger. Block 0 offers to browse
 * or to sell, and its choice 1 jumps to block 1, which explains how to sell; choice 0 in either
 * block closes and saves the dialogue. Block 2000 and any unknown block show an error screen.
 */
using UnityEngine;
using UnityScript.Lang;

[AddComponentMenu("Scripts/- Dialogues/MarchandWLB")]
[System.Serializable]
public class MarchandWLB : MonoBehaviour {
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Rebuilt on every frame by Dialogue with Push, then handed to PNJDialogue and replaced with a
	/// new Array.
	/// </summary>
	private Array textLine = new Array();
	private Array textLineEn = new Array();
	private int choixFait;
	/// <summary>
	/// Fixes the length of the choice arrays that ClearArrays creates.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private Array choices = new Array();
	private Array choicesEn = new Array();
	/// <summary>
	/// Read from PlayerPrefs; 1 selects the French texts, and any other value, including the
	/// default 0, selects English.
	/// </summary>
	private int language;
	private string playerName;
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	private int playerClass;

	/// <summary>
	/// Components are looked up by type name. When displayRightAway is false, the player references
	/// stay unset here and are filled in by OnTriggerEnter.
	/// </summary>
	public virtual void Start() {
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway == true) {
			playerName = ((StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)GameObject.FindWithTag("Player").GetComponent("Switches");
			Inventaire = (Inventory)GameObject.FindWithTag("Player").GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue runs once per displayed frame, so all of its text is rebuilt every frame.
	/// </summary>
	public virtual void Update() {
		if (scriptPNJDial.displayed) Dialogue();
	}

	public virtual void Dialogue() {
		if (scriptPNJDial.blocDisplayed == 0) {
			textLine.Push("Allez-y, jetez un oeil.");
			textLine.Push("Je suis sûr que mes marchandises vous seront utiles.");
			choices.Push("D'accord");
			choices.Push("Je cherche plutot a vendre les miennes");
			
			textLineEn.Push("Here, take a look.");
			textLineEn.Push("I'm sure my goods will be useful for you");
			choicesEn.Push("Alright");
			choicesEn.Push("I'm actually looking to sell mine");
			
			// Only the arrays of the chosen language are passed and then replaced, so that
			// language's Push calls start from empty lists on the next frame.
			if (language == 1) {
				scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);
				textLine = new Array(); choices = new Array();
			} else {
				scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array(); choicesEn = new Array();
			}

			// Either Enter key confirms the choice, and ValidateChoice returns the index of the
			// selected choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				
				// Choice 0 closes the dialogue and sets it to open again at block 0. Choice 1
				// switches to block 1, which is drawn from the next frame on.
				if (choixFait == 0) End(0);
				if (choixFait == 1) Jump(1);
			}

		} else if (scriptPNJDial.blocDisplayed == 1) {
			textLine.Push("Allez-y, ouvrez un de mes étals et vous pourrez me vendre tout ce que vous voulez.");
			textLine.Push("(Avec shift + clic ou l'icone de vente)");
			choices.Push("D'accord, merci");

			textLineEn.Push("Go, open one of my stalls, you can sell me whatever you want");
			textLineEn.Push("(Use Shift + Click or the sale icon)");
			choicesEn.Push("Alright, thanks");
			
			if (language == 1) {
				scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);
				textLine = new Array(); choices = new Array();
			} else {
				scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array(); choicesEn = new Array();
			}

			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// This block has only one choice, so index 0 is the only one that closes it.
				if (choixFait == 0) End(0);
			}
			
		} else if (scriptPNJDial.blocDisplayed == 2000) {
			// Block 2000 shows the error texts by index after clearing. Choice 1 also prints a
			// hint to the console before closing, and the warning is logged on every frame while
			// this block is shown.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

			if (language == 1) {
				scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);
			} else {
				scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);
			}
			textLine = new Array();

			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(0);
				else if (choixFait == 1) {
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");
			
		} else {
			// Any other block number gets the same error screen, and its warning includes the
			// block number that was not found.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			
			if (language == 1) {
				scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);
			} else {
				scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);
			}
			textLine = new Array();
			
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(0);
				else if (choixFait == 1) {
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			Debug.LogWarning(this.name + ".js | Le bloc de texte "+scriptPNJDial.blocDisplayed+" n'existe pas");
		}
	}

	/// <summary>
	/// The choice arrays become fixed-length string arrays filled with empty strings. The text
	/// arrays become empty, so the second loop runs zero times.
	/// </summary>
	public virtual void ClearArrays() {
		choices = new string[numberOfChoicesMax]; choicesEn = new string[numberOfChoicesMax];
		textLine = new Array(); textLineEn = new Array();
		for (int i = 0; i < choices.length; i++) choices[i] = string.Empty;
		for (int j = 0; j < textLine.length; j++) textLine[j] = string.Empty;
	}

	/// <summary>
	/// Only changes the block; the dialogue stays open.
	/// </summary>
	public virtual void Jump(int nextHop) {scriptPNJDial.blocDisplayed = nextHop;}
	/// <summary>
	/// Starts the closing coroutine, sets the block shown at the next opening, clears the buffers
	/// and asks PNJDialogue to save its state.
	/// </summary>
	public virtual void End(int nextHop) {
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the NPC as hostile and registers the player as an enemy through a coroutine on the PNJ
	/// component.
	/// </summary>
	public virtual void AttackPlayer() {scriptPNJ.hatePlayer = true;StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));}
	/// <summary>
	/// All five faction flags are cleared first, so a known name leaves exactly one flag set and an
	/// unknown name leaves none. The evilNPC and monster factions also disable the dialogue
	/// component.
	/// </summary>
	public virtual void ChangeFaction(string faction) {
		scriptPNJ.npcFaction = false; scriptPNJ.madNPCFaction = false; scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false; scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC") scriptPNJ.npcFaction = true;
		else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
		else if (faction == "evilNPC") {scriptPNJ.evilNPCFaction = true;scriptPNJDial.enabled = false;}
		else if (faction == "monster") {scriptPNJ.monsterFaction = true;scriptPNJDial.enabled = false;}
		else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
	}
	/// <summary>
	/// Sets both language names. The dialogue's displayed name is repositioned and reloaded only
	/// when it matches neither new name.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn) {
		scriptPNJ.nameOf = newName; scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn) {scriptPNJDial.ChangeNamePosition(); scriptPNJDial.GetName();}
	}
	
	/// <summary>
	/// Re-reads the language on click, so a setting changed since the trigger took effect is picked
	/// up.
	/// </summary>
	public virtual void OnMouseDown() {language = PlayerPrefs.GetInt ("Language", 0);}
	/// <summary>
	/// The check uses the collider's root, so colliders on child objects of the player also count.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col) {
		if (col.transform.root.tag == "Player") {
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt ("Language", 0);
		}
	}
	/// <summary>
	/// Classes are 0, 1 and 2, matched in order to the mage, archer and knight flags. A set flag
	/// disables this component, which stops Update and so the dialogue. The class is stored in
	/// either case.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur) {
		if (classeJoueur == 0 && disableIfMage) enabled = false;
		else if (classeJoueur == 1 && disableIfArcher) enabled = false;
		else if (classeJoueur == 2 && disableIfKnight) enabled = false;
		playerClass = classeJoueur;
	}
}
