/*
 * Runs one character's branching dialogue as numbered blocks, with a French and an English copy of
 * every line. Each frame that the PNJDialogue component reports as displayed, Update calls
 * Dialogue. Dialogue reads PNJDialogue.blocDisplayed, builds that block's lines and choices, and
 * hands one language's set to PNJDialogue. When Enter is pressed, it reads the chosen index and
 * either moves to another block (Jump) or closes and saves the conversation (End). Player
 * components are looked up in Start or when the player enters the trigger. Dialogue needs them:
 * blocks 0, 3 and 7 read the player's switches and inventory.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/cuisinierHorn")]
public class cuisinierHorn : MonoBehaviour
{
	/// <summary>
	/// Player components shared by every block. They are assigned only in Start (when
	/// displayRightAway is set) or in OnTriggerEnter, so they stay null until one of those runs.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Per-frame buffers. Each block pushes into them, hands one language's pair to PNJDialogue,
	/// then replaces it with an empty Array.
	/// </summary>
	private Array textLine = new Array();
	private Array textLineEn = new Array();
	/// <summary>
	/// Index returned by ValidateChoice on the frame Enter is pressed. Each block compares it to 0
	/// or 1 to pick the next block.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Size of the fixed choice arrays that ClearArrays creates. The default is 4.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private Array choices = new Array();
	private Array choicesEn = new Array();
	/// <summary>
	/// Read from PlayerPrefs "Language". 1 selects the French lines, and any other value, including
	/// the default 0, selects the English ones.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Flags read only by VerifyClass, which disables this component when the matching class code
	/// is passed.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Stored by VerifyClass. Nothing else in this class reads it.
	/// </summary>
	private int playerClass;
	/// <summary>
	/// Caches the sibling dialogue and NPC components. It fetches player data here only when the
	/// dialogue opens immediately; otherwise OnTriggerEnter does it.
	/// </summary>
	public virtual void  Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway == true)
		{
			GameObject Player = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)Player.GetComponent("StatsPlayer")).playerName;
			this.Switches = (Switches)Player.GetComponent("Switches");
			Inventaire = (Inventory)Player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)Player.GetComponent("StatsPlayer");
			// The second argument is the fallback when the key is absent, so a fresh install gets
			// 0 and therefore English.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Drives the whole conversation. Dialogue is rebuilt and re-sent on every frame that
	/// PNJDialogue says it is displayed.
	/// </summary>
	public virtual void  Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	/// <summary>
	/// Acts as a state machine keyed by scriptPNJDial.blocDisplayed. Every block follows the same
	/// order: push lines and choices in both languages, send one set, clear the buffers, then on
	/// Enter validate and branch. Jump takes effect on the next frame, because the new block is
	/// only drawn when Update calls this again.
	/// </summary>
	public virtual void  Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// Because Dialogue runs every frame, these pushes would pile up without the buffer
			// reset after the send below.
			textLine.Push("Salut mon petit !");
			textLine.Push("Tu viens pas encore chaparder d'la bouffe j'espère !!");
			choices.Push("Je vous ai déja dit que je comptais la payer !");
			// The vegetable delivery is offered only with the switch set and at least 5 tomatoes
			// and 5 carrots. Otherwise a single space fills slot 1, so the choice indexes stay the
			// same.
			if (Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choices.Push("Je vous apporte des légumes");
			}else{
				choices.Push(" ");
			}
			textLineEn.Push("Hey kiddo !");
			textLineEn.Push("You're not here to steal food again, are you ?");
			choicesEn.Push("I already told you I was planning to pay for it");
			if (Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choicesEn.Push("I bring you some vegetables");
			}else{
				choicesEn.Push(" ");
			}
			// Both language sets are built every frame, but only one is sent. The buffer that is
			// sent is the one reset here. The unsent pair is emptied when Enter is pressed
			// (ClearArrays), and until then it keeps growing across frames.
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			// Enter and keypad Enter both confirm the current choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Runs before the branch, so the next block starts with empty buffers.
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(1);
				}
				// Choosing slot 1 while the condition fails (the blank entry) jumps back to block
				// 0, so the same block shows again.
				if (choixFait == 1 && Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
				{
					Jump(4);
				}else if (choixFait == 1) {
					if (!Switches.HasSwitch("legumesHornValidés") || !Inventaire.Possede("tomate", 5) || !Inventaire.Possede("carotte", 5))
					{
						Jump(0);
					}
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 1) {
			textLine.Push("Et redis moi pourquoi tu portais un masque ?");
			textLine.Push("Et pourquoi tu t\'es enfui en criant \"vous ne m\'attraperez jamais !\" avant de lancer une boule à fumée ?");
			choices.Push("Boarf, c\'était pour rigoler...");
			choices.Push("Heu... Et si on parlait d\'autre chose, hein?");
			textLineEn.Push("And tell me again why you were wearing a mask?");
			textLineEn.Push("And why you ran away shouting \"you will never catch me !\" before launching a smokey ball ?");
			choicesEn.Push("Boarf, it was just for fun...");
            choicesEn.Push("Er... And if we talked about something else, huh?");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Block 1: choice 0 goes to block 2 and choice 1 goes to block 3.
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 2) {
			textLine.Push("Ok... Alors pourquoi tu as jeté des picos par terre ?!");
			textLine.Push("Je suis resté une semaine sans pouvoir marcher !!");
			choices.Push("Je me prend facilement au jeu...");
			textLineEn.Push("Ok... So why did you threw spikes on the ground ?!");
			textLineEn.Push("I remained a week without being able to walk !!");
			choicesEn.Push("I fell for the game...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Block 2 always leads to block 9, which in turn returns to block 3.
					Jump(9);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 3) {
			textLine.Push("Qu\'est-ce qui t\'amènes ici aujourd\'hui donc?");
			textLine.Push("...si ce n\'est pas pour voler...");
			choices.Push("Rien je passais c\'est tout");
			// Same delivery condition and blank-slot rule as block 0, so choice 1 keeps index 1
			// either way.
			if (Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choices.Push("Je vous apporte des légumes");
			}else{
				choices.Push(" ");
			}
			textLineEn.Push("What brings you here today then?");
			textLineEn.Push("...if it's not to steal...");
			choicesEn.Push("Nothing, I was just passing through");
			if (Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choicesEn.Push("I bring you some vegetables");
			}else{
				choicesEn.Push(" ");
			}
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// End rather than Jump closes the dialogue and stores 3 as the starting block
					// for the next conversation. A later talk therefore opens at block 3, not
					// block 0.
					End(3);
				}
				if (choixFait == 1 && Switches.HasSwitch("legumesHornValidés") && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
				{
					Jump(4);
				}else if (choixFait == 1) {
					if (!Switches.HasSwitch("legumesHornValidés") || !Inventaire.Possede("tomate", 5) || !Inventaire.Possede("carotte", 5))
					{
						// A blank choice selected without the items reloads block 3 itself.
						Jump(3);
					}
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 4) {
			textLine.Push("Ah ! C\'est bien gentil ça.");
			textLine.Push("...Où est-ce que tu les as volé ?");
			choices.Push("...!! Je les ai cueilli moi-même !");
			textLineEn.Push("Oh. That's nice of you.");
			textLineEn.Push("...Where did you stole them ?");
			choicesEn.Push("...!! I've gathered it myself !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Blocks 4, 5 and 6 form a linear chain toward the reward.
					Jump(5);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 5) {
			textLine.Push("Oui, oui, appelles ça comme tu veux...");
			textLine.Push("Ca n\'en reste pas moins illégal.");
			choices.Push("Non ! C\'est John le fermier qui m\'envoie !");
			textLineEn.Push("Yeah, yeah. Call that as you want.");
			textLineEn.Push("It doesn't make it less illegal...");
			choicesEn.Push("No ! John the farmer sends me !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(6);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 6) {
			textLine.Push("Ah ! Bah il fallait le dire tout de suite !");
			textLine.Push("C\'est bien gentil, je vais faire un bon potage avec...");
			choices.Push("Beurk !");
			choices.Push("Miam !");
			textLineEn.Push("Ah ! You should said it right away !");
			textLineEn.Push("It is very nice, I'll make a good soup with these...");
			choicesEn.Push("Eurk !");
			choicesEn.Push("Yum !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Choice 0 goes through block 10, which then jumps to 7. Choice 1 goes
					// straight to 7, so both reach the reward.
					Jump(10);
				}
				if (choixFait == 1)
				{
					Jump(7);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 7) {
			textLine.Push("Tiens.");
			textLine.Push("Toute peine mérite salaire comme on dit. *Vous tend 5 pièces d\'or*");
			choices.Push("Merci !");
			textLineEn.Push("Here *He hands you 5 gold*");
			textLineEn.Push("Take that for the trouble.");
			choicesEn.Push("Thanks !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Reward step: 5 gold, the "cultureHorn" quest ended through a coroutine on
					// Switches, and the items removed. This all happens once, on the frame Enter
					// is pressed in block 7.
					scriptStatsPlayer.GetGold(5);
					StartCoroutine(Switches.EndOfQuest("cultureHorn"));
					// Five removals of each item, matching the count of 5 checked by Possede
					// before block 4 could be reached.
					for (var i = 0; i < 5; i++)
					{
						Inventaire.RetirerObjet("tomate");
					}
					for (var i = 0; i < 5; i++)
					{
						Inventaire.RetirerObjet("carotte");
					}
					// Closes and saves with block 8 as the next start. Later visits then alternate
					// between blocks 8 and 11.
					End(8);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 8) {
			textLine.Push("*Il chante*");
			textLine.Push("Je suis une petite théière...");
			choices.Push("[Le laisser à ses occupations]");
			textLineEn.Push("*Singing*");
			textLineEn.Push("I'm a little teapot...");
			choicesEn.Push("[Leave him to his occupation]");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Block 8 closes with 11 as the next start, and block 11 closes with 8, so the
					// two songs take turns per conversation.
					End(11);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 9) {
			textLine.Push("Je... Mais enfin !");
			textLine.Push("J\'ai failli me tuer !!");
			choices.Push("Oui bon, on peut parler d\'autre chose ? Tout ne tourne pas autour de vous...");
			textLineEn.Push("I... But !... Hmmmpf...");
			textLineEn.Push("I almost died !");
			choicesEn.Push("Can we talk about something else ? Not everything revolves around you...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Returns to block 3, which is the shared hub for the questions.
					Jump(3);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 10) {
			textLine.Push("...");
			textLine.Push("Ahhh ces jeunes !");
			choices.Push("...");
			textLineEn.Push("...");
			textLineEn.Push("Ohhhh those kids!");
			choicesEn.Push("...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Block 10 exists only to reach the reward block 7 after the other answer.
					Jump(7);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 11) {
			textLine.Push("*Il chante*");
			textLine.Push("Voici ma poignée, voici mon bec pointu...");
			choices.Push("[Le laisser à ses occupations]");
			textLineEn.Push("*Singing*");
			textLineEn.Push("Here is my handle, here is my spout...");
			choicesEn.Push("[Leave him to his occupation]");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(8);
				}
			}
		} else if (scriptPNJDial.blocDisplayed == 2000) {
			// Block 2000 shows a fixed error message with two choices. Both choices close the
			// dialogue with 0 as the next start.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}else if (choixFait == 1) {
					// Console hint printed only when the second error choice is picked.
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Sits outside the Enter check, so the warning is logged on every frame this block is
			// shown.
			Debug.LogWarning(name + ".js | Un choix n\'est pas assigné");
		}else{
			// Any block number not handled above reaches this fallback, which has the same message
			// and the same End(0) outcome.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}else {
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}else if (choixFait == 1) {
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Includes the unknown block number in the warning, logged on every frame while it is
			// shown.
			Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n\'existe pas");
		}
	}
	
	/// <summary>
	/// Resets both choice buffers to fixed arrays of numberOfChoicesMax slots and makes the text
	/// buffers empty. With the default of 4, choices holds four empty strings.
	/// </summary>
	public virtual void  ClearArrays()
	{
		// Assigning a string array to an Array field relies on the UnityScript runtime conversion
		// imported at the top.
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (var i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (var i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Only changes the block index. The dialogue stays open, and the new block is drawn on the
	/// next Update.
	/// </summary>
	public virtual void  Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts the hide coroutine, then sets the block the next conversation will open on. It clears
	/// the buffers and then saves, so the saved state includes the new block number.
	/// </summary>
	public virtual void  End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Sets the NPC's hatePlayer flag. Nothing in this class calls this method.
	/// </summary>
	public virtual void  AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}
	
	/// <summary>
	/// Clears all five faction flags first, so at most one is true afterward. An unrecognised
	/// string leaves every flag false.
	/// </summary>
	public virtual void  ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			scriptPNJ.npcFaction = true;
		} else if (faction == "madNPC") {
			scriptPNJ.madNPCFaction = true;
		} else if (faction == "evilNPC") {
			scriptPNJ.evilNPCFaction = true;
		} else if (faction == "monster") {
			scriptPNJ.monsterFaction = true;
		} else if (faction == "passiveMonster") {
			scriptPNJ.passiveMonsterFaction = true;
		}
	}
	
	/// <summary>
	/// Only acts when the name actually changes. ChangeNamePosition is called before the new name
	/// is assigned.
	/// </summary>
	public virtual void  ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	/// <summary>
	/// Uses the root of the entering collider, so a child collider on the player still matches the
	/// "Player" tag. It refreshes the player references and language each time the player enters.
	/// </summary>
	public virtual void  OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			this.Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class codes 0, 1 and 2 are checked against the mage, archer and knight flags. A match
	/// disables the component, which stops Update and so stops the dialogue. The code is stored
	/// whether or not the component is disabled.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage == true)
		{
			enabled = false;
		} else if (classeJoueur == 1 && disableIfArcher == true) {
			enabled = false;
		} else if (classeJoueur == 2 && disableIfKnight == true) {
			enabled = false;
		}
		playerClass = classeJoueur;
	}
	
	/// <summary>
	/// Empty method with no effect.
	/// </summary>
	public virtual void Main()
	{
	}
}
