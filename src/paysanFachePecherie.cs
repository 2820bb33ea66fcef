/*
 * A Unity component that runs one NPC's branching conversation as a state machine keyed on the
 * block number stored in the sibling PNJDialogue component (blocDisplayed). While the dialogue is
 * displayed, Update calls Dialogue each frame. Dialogue rebuilds the current block's lines and
 * choices, hands them to PNJDialogue, and on Return or keypad Enter reads the picked index and
 * moves to another block with Jump or closes the conversation with End. End also stores the block
 * the next conversation resumes from and saves. Player references (Switches, Inventory) are cached
 * in Start or OnTriggerEnter and must be set before the blocks that read them run.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

/// <summary>
/// Menu path under which the component appears in the editor's Add Component menu.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/paysanFachePecherie")]
public class paysanFachePecherie : MonoBehaviour
{
	/// <summary>
	/// References to the player's components, filled in Start when displayRightAway is set,
	/// otherwise when the player's root enters this object's trigger; blocks 12, 15, 16 and 20 read
	/// Switches or Inventaire.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// Sibling components fetched in Start; PNJDialogue holds the current block number and draws
	/// the text, and PNJ holds the NPC's movement and faction flags.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Per-frame buffers for the two dialogue lines; each block pushes into them and then swaps in
	/// fresh arrays, so they do not grow from frame to frame.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice for the last confirmed choice; each block's branching
	/// compares it against 0, 1 or 2.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Slot count given to the choice arrays by ClearArrays; with the default of 4, choices and
	/// choicesEn get four entries after each reset.
	/// </summary>
	public int numberOfChoicesMax = 4;
	/// <summary>
	/// Choice labels for the current block, pushed in the order the player sees them, so the index
	/// from ValidateChoice matches the push order.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; only the value 1 selects the French
	/// arrays, and any other value selects the English ones.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Checked by VerifyClass against class numbers 0, 1 and 2 to switch this component off for
	/// that player class.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Last class number passed to VerifyClass, stored whether or not the component was disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Caches the sibling dialogue and NPC components. When the dialogue opens immediately, it also
	/// looks up the player by tag, because no trigger entry will happen first to fill in the player
	/// references.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)this.GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)this.GetComponent("PNJ");
		// Without displayRightAway, the player fields stay unset until OnTriggerEnter, so a block
		// that reads Switches or Inventaire before then has no reference to use.
		if (scriptPNJDial.displayRightAway)
		{
			GameObject go = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)go.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)go.GetComponent("Switches");
			Inventaire = (Inventory)go.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)go.GetComponent("StatsPlayer");
			// Language is read once here or on trigger entry, not every frame, so a change to the
			// preference takes effect at the next trigger entry.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Runs the conversation only while PNJDialogue reports it is on screen; each frame re-sends
	/// the current block, and key presses are checked inside Dialogue.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed) Dialogue();
	}

	/// <summary>
	/// Picks the branch matching blocDisplayed, so it runs once per frame per block. Each branch
	/// pushes its lines and choices, sends the arrays for the chosen language, and replaces the
	/// sent buffers. On Enter it clears all buffers and sets the next block. Blocks 0 to 22 are
	/// defined, and 2000 and any other number fall into the error screens. For example, confirming
	/// choice 0 in block 6 calls End(5), so the next conversation reopens at block 5.
	/// </summary>
	public virtual void Dialogue()
	{
		//Dialogue 1
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// ChangeName is cheap to call every frame because it only acts when the displayed name
			// differs.
			ChangeName("Marchand en colère");
			textLine.Push("[Aux gardes] C'est une honte !");
			textLine.Push("Une honte !");
			choices.Push("...");
			// The English buffers get entries pushed in every block so that both arrays exist
			// whichever language is shown.
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// Only language 1 shows the French strings; after sending, the shown pair is replaced
			// with fresh arrays so that next frame's pushes start from zero entries instead of
			// appending to these.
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
			// GetKeyDown is true only on the frame the key goes down, so one press confirms one
			// choice even though this block is rebuilt every frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// The index follows the push order of the current choices array; in this block
				// only index 0 leads anywhere.
				choixFait = scriptPNJDial.ValidateChoice();
				// Buffers are reset before the block changes so the next block's pushes start from
				// fresh arrays.
				ClearArrays();
				// Jump only changes the block number, so the next frame draws block 1 and the
				// conversation stays open.
				if (choixFait == 0) Jump(1);
			}
		}
		//Dialogue 2
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			ChangeName("Garde");
			textLine.Push("Ecoutez monsieur, moi je ne fais que suivre les ordres.");
			textLine.Push("Si vous avez des plaintes, je ne saurais que vous conseiller de vous adresser au Chancelier.");
			choices.Push("...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// The opening exchange chains blocks 0 to 4 one after another, with only one "..."
				// choice at each step.
				if (choixFait == 0) Jump(2);
			}
		}
		//Dialogue 3
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			ChangeName("Marchand en colère");
			textLine.Push("D'accord... Expliquez-moi juste quelque chose...");
			textLine.Push("Comment je peux m'entretenir avec lui si je ne peux pas entrer en ville !!!");
			choices.Push("...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(3);
			}
		}
		//Dialogue 4
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			ChangeName("Garde");
			textLine.Push("...");
			textLine.Push("...Heuuuuu...");
			choices.Push("...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(4);
			}
		}
		//Dialogue 5
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			ChangeName("Marchand en colère");
			textLine.Push("...Et bien voilà !");
			textLine.Push("C'est scandaleux ! Scandaleux !");
			choices.Push("...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Closing block of the scripted opening: it clears the PNJ's immobile flag and
				// closes the dialogue, and End(5) makes the player's next conversation open at
				// block 5.
				if (choixFait == 0)
				{
					scriptPNJ.immobile = false;
					End(5);
				}
			}
		}
		//Dialogue 6
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			// Entry point for conversations after the opening scene has been seen, reached through
			// End(5) from blocks 4 and 6.
			ChangeName("Marchand en colère");
			textLine.Push("* Il marmonne *");
			textLine.Push("Grrrmmmbbl.... Imbéciles...");
			choices.Push("Bonjour !");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(6);
			}
		}
		//Dialogue 7
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			ChangeName("Marchand en colère");
			textLine.Push("QUOI ?!");
			textLine.Push("Qu'est-ce qu'il y a ?!");
			// Three choices: index 0 closes back to block 5, and indices 1 and 2 both continue to
			// block 7.
			choices.Push("Rien, rien, je vous laisse");
			choices.Push("Vous avez l'air plutot remonté");
			choices.Push("Il y a un problème avec la garde ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// These are separate if statements rather than else-if, but End and Jump do not
				// change choixFait, so at most one of them fires.
				if (choixFait == 0) End(5);
				if (choixFait == 1) Jump(7);
				if (choixFait == 2) Jump(7);
			}
		}
		//Dialogue 8
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Oui !");
			textLine.Push("J'ai des marchandises a livrer à Syl, mais ces imbéciles refusent de me laisser passer.");
			choices.Push("Pourquoi ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(8);
			}
		}
		//Dialogue 9
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Il faut un passe pour entrer en ville.");
			textLine.Push("C'est obligatoire depuis peu.");
			choices.Push("Pourquoi ?");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(9);
			}
		}
		//Dialogue 10
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Ils disent que c'est à cause des bandits.");
			textLine.Push("La ville subit des assauts réguliers et ils ont donc décidés de limiter le traffic entrant.");
			choices.Push("Ca me semble être une décision censée");
			choices.Push("Vous êtes marchand, non ? Vous devriez vous en procurer un facilement");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both replies lead to the same block, so the choice changes only what the player
				// says, not the path.
				if (choixFait == 0) Jump(10);
				if (choixFait == 1) Jump(10);
			}
		}
		//Dialogue 11
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Le problème c'est le chancelier.");
			textLine.Push("C'est lui le vrai bandit dans l'histoire !");
			choices.Push("Je ne comprends pas");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(11);
			}
		}
		//Dialogue 12
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			ChangeName("Marchand en colère");
			textLine.Push("C'est lui-même un marchand, et bien entendu le blocus lui profite.");
			textLine.Push("Je suis persuadé qu'il en profite pour éliminer la concurrence... dont je fais hélas partie.");
			choices.Push("Délicat. Je vais vous laisser. Bonne journée !");
			choices.Push("Je vais voir ce que je peux faire");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			// The one English choice pushed in the numbered blocks; it fills index 0 of choicesEn,
			// matching the French first choice.
			choicesEn.Push("Tricky. I'll let you. Good day!");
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 goes to block 20, where the merchant mentions the bandits before the
				// player leaves; choice 1 goes to block 13 through block 12.
				if (choixFait == 0) Jump(20);
				if (choixFait == 1) Jump(12);
			}
		}
		//Dialogue 13
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Hein ?! Vous pensez vraiment pouvoir résoudre ce problème ?!");
			textLine.Push("Ah ah ah ! Il faudrait d'abord que vous puissiez entrer pour ça !");
			// Two fixed choice slots: without either pass, slot 0 holds the real reply and slot 1
			// a blank " "; with a pass it is the other way round. The blank keeps the index of the
			// real option stable.
			if (!(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux"))) choices.Push("Je trouverai un moyen"); else choices.Push(" ");
			if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux")) choices.Push("J'ai déja réglé ce problème [montrer votre passe]"); else choices.Push(" ");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Without a pass, choice 0 records the bandits flag and moves to block 13. With a
				// pass, choice 0 is the blank slot and Jump(12) keeps the same block on screen.
				if (choixFait == 0 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux")))
				{
					Switches.AddSwitch("marchandFacheMentionBandits");
					Jump(13);
				}
				else if (choixFait == 0)
					if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux")) Jump(12);
				// With a pass, choice 1 shows the pass and goes to block 14. Without one, choice 1
				// is the blank slot and the block stays at 12.
				if (choixFait == 1)
					if (Inventaire.Possede("passSylVrai") || Inventaire.Possede("passSylFaux"))
					{
						Jump(14);
					}
					else if (choixFait == 1 && !(Inventaire.Possede("passSylVrai")) && !(Inventaire.Possede("passSylFaux"))) Jump(12);
			}
		}
		//Dialogue 14
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Si vous avez 3 ans devant-vous, vous pourrez sans doute survivre à l'administration.");
			textLine.Push("*Il baisse la voix* Pour ma part, je vais devoir traiter avec les bandits.");
			choices.Push("D'accord ! Hé bien bonne journée !");
			choices.Push("Hein ?!");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// End(15) sets block 15 as the resume point, so later conversations open with
				// "Encore là ?". Choice 1 continues straight to the bandit explanation in block
				// 16.
				if (choixFait == 0) End(15);
				if (choixFait == 1) Jump(16);
			}
		}
		//Dialogue 15
		else if (scriptPNJDial.blocDisplayed == 14)
		{
			ChangeName("Marchand en colère");
			textLine.Push("Petit veinard !");
			textLine.Push("Le Myrne doit vraiment bien vous aimer, vous !");
			choices.Push("Héhé, sans doute");
			choices.Push("Le Myrne a des sentiments ?!");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 closes with the same resume point as block 13; choice 1 detours through
				// block 21.
				if (choixFait == 0) End(15);
				if (choixFait == 1) Jump(21);
			}
		}
		//Dialogue 16
		else if (scriptPNJDial.blocDisplayed == 15)
		{
			ChangeName("Marchand en colère");
			textLine.Push("*Il est encore en train de râler*");
			textLine.Push("Encore là ?");
			choices.Push("Je ne fais que passer");
			// The bandit question appears only once the "marchandFacheMentionBandits" switch
			// exists, set in block 12 or block 20. Otherwise slot 1 holds a blank and confirming
			// it keeps block 15.
			if (this.Switches.HasSwitch("marchandFacheMentionBandits")) choices.Push("Vous m'avez bien parlé de traiter avec les bandits ?"); else choices.Push(" ");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(15);
				// Re-checks the switch at confirm time, so picking the blank slot without the flag
				// jumps to 15, the current block, and nothing changes.
				if (choixFait == 1 && this.Switches.HasSwitch("marchandFacheMentionBandits")) Jump(16);
				else if (choixFait == 1 && !(this.Switches.HasSwitch("marchandFacheMentionBandits"))) Jump(15);
			}
		}
		//Dialogue 17
		else if (scriptPNJDial.blocDisplayed == 16)
		{
			// Blocks 16 to 22 never call ChangeName, so the speaker label stays whatever the last
			// named block set.
			textLine.Push("*Tout bas* Je n'aime pas trop ça mais je vais bien devoir traiter avec eux.");
			textLine.Push("Il y aurait apparement moyen de se procurer des passes auprès d'eux.");
			choices.Push("Où puis-je trouver ces bandits ?");
			choices.Push("Comment ils se procurent leurs passes ?!");
			choices.Push("Je préfère ne pas avoir affaire à ces canailles");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// All three answers add the "passeSylBanditsWest" switch before branching, so
				// hearing about the bandits' passes is recorded whichever reply is picked. 0 goes
				// to the location in block 19, 1 to block 17 and 2 to the refusal in block 18.
				if (choixFait == 0)
				{
					this.Switches.AddSwitch("passeSylBanditsWest");
					Jump(19);
				}
				if (choixFait == 1)
				{
					this.Switches.AddSwitch("passeSylBanditsWest");
					Jump(17);
				}
				if (choixFait == 2)
				{
					this.Switches.AddSwitch("passeSylBanditsWest");
					Jump(18);
				}
			}
		}
		//Dialogue 18
		else if (scriptPNJDial.blocDisplayed == 17)
		{
			textLine.Push("Holà !");
			textLine.Push("Il y a des questions qu'ils ne vaut mieux pas se poser !");
			choices.Push("Je vois... Où puis-je les trouver ces bandits ?");
			choices.Push("Je vois... Je préfères ne pas faire affaire avec eux");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both exits of this aside lead to blocks that end with End(15).
				if (choixFait == 0) Jump(19);
				if (choixFait == 1) Jump(18);
			}
		}
		//Dialogue 19
		else if (scriptPNJDial.blocDisplayed == 18)
		{
			textLine.Push("Hé bien bonne chance pour vous procurer un passe légalement dans ce cas !");
			textLine.Push("A plus tard !");
			choices.Push("Au revoir");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// End(15) closes here and keeps block 15 as the resume point.
				if (choixFait == 0) End(15);
			}
		}
		//Dialogue 20
		else if (scriptPNJDial.blocDisplayed == 19)
		{
			textLine.Push("Dans cette forêt, juste là.");
			textLine.Push("Il y a un accès un peu plus au Nord, à l'Est du restaurant.");
			choices.Push("D'accord ! Merci !");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// After the forest location is given, the conversation closes with block 15 as the
				// resume point.
				if (choixFait == 0) End(15);
			}
		}
		//Dialogue 21
		else if (scriptPNJDial.blocDisplayed == 20)
		{
			textLine.Push("C'est ça. Bonne journée...");
			textLine.Push("La mienne est déja foutue puisque je vais devoir m'arranger avec les bandits.");
			choices.Push("D'accord ! Hé bien bonne journée !");
			choices.Push("Hein ?!");
			textLineEn.Push("That's it. Good day...");
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both replies set the bandits flag, so block 15 offers the bandit question later.
				// Choice 0 closes to block 15, and choice 1 continues to block 16 at once.
				if (choixFait == 0)
				{
					Switches.AddSwitch("marchandFacheMentionBandits");
					End(15);
				}
				if (choixFait == 1)
				{
					Switches.AddSwitch("marchandFacheMentionBandits");
					Jump(16);
				}
			}
		}
		//Dialogue 22
		else if (scriptPNJDial.blocDisplayed == 21)
		{
			textLine.Push("Heu... Vous êtes idiot ou bien... ?");
			textLine.Push("C'est juste une expression.");
			choices.Push("Moi je pense que le Myrne nous aime tous");
			choices.Push("Ah oui, héhé, c'est la fatigue...");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 adds one more line in block 22 before closing; choice 1 closes at once
				// with block 15 as the resume point.
				if (choixFait == 0) Jump(22);
				if (choixFait == 1) End(15);
			}
		}
		//Dialogue 23
		else if (scriptPNJDial.blocDisplayed == 22)
		{
			textLine.Push("Heu... oui... bon...");
			textLine.Push("Je vais vous laisser.");
			choices.Push("Bonne journée");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(15);
			}
		}
		// Dialogue erreur
		else if (scriptPNJDial.blocDisplayed == (2000))
		{
			// Error screen for block 2000. ClearArrays gives the choice arrays numberOfChoicesMax
			// slots, and the fixed messages are then written by index instead of pushed.
			ClearArrays();
			textLine[(0)] = "### Erreur dans le dialogue ###";
			textLine[(1)] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
			choices[(0)] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[(1)] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[(0)] = "### Error in the dialogue ###";
			textLineEn[(1)] = "### Thanks to feed back to the dev: support@game-studio.example ###";
			choicesEn[(0)] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[(1)] = "But, I'm the dev ! Give me the infos in the console please ;)";
			// Only the French screen is used when language is 1; the English one is used
			// otherwise.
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
			// Only textLine is replaced after display here, unlike the numbered blocks, which
			// replace both sent arrays.
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Either choice closes the dialogue with End(0), so the next conversation restarts
				// from block 0. Choice 1 also prints a hint to the console.
				if (choixFait == 0) End(0);
				else if (choixFait == 1)
				{
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Sits outside the key check, so the warning is logged on every frame this screen is
			// shown, not once.
			Debug.LogWarning(this.name + ".js | Un choix n'est pas assigné");
		}
		// Si on a pas le bloc de texte correspondant au "blocDisplayed"
		else
		{
			// Catch-all for any block number without a branch, for example a Jump to a block not
			// defined above. It shows the same error screen as block 2000.
			ClearArrays();
			// Texte
			textLine[(0)] = "### Erreur dans le dialogue ###";
			textLine[(1)] = "### Merci de le signaler au développeur du jeu: support@game-studio.example ###";
			// Choix
			choices[(0)] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[(1)] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			// Texte
			textLineEn[(0)] = "### Error in the dialogue ###";
			textLineEn[(1)] = "### Thanks to feed back to the dev: support@game-studio.example ###";
			// Choix
			choicesEn[(0)] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[(1)] = "But, I'm the dev ! Give me the infos in the console please ;)";
			// Affichage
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
			// As in the block 2000 screen, only textLine is replaced after the arrays are sent.
			textLine = new UnityScript.Lang.Array();
			// Si on appuie sur action ou entrée
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(0);
				else if (choixFait == 1)
				{
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logs the missing block number each frame, which gives the value of blocDisplayed
			// that has no branch.
			Debug.LogWarning(this.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		}
	}

	/// <summary>
	/// Resets all four buffers. The choice arrays get numberOfChoicesMax slots so the error screens
	/// can assign indices 0 and 1 directly, and the text arrays start with no entries for pushing.
	/// </summary>
	public virtual void ClearArrays()
	{
		// Casts a string array of numberOfChoicesMax entries to the UnityScript Array type, giving
		// four slots with the default setting.
		choices = (UnityScript.Lang.Array)new string[(numberOfChoicesMax)];
		choicesEn = (UnityScript.Lang.Array)new string[(numberOfChoicesMax)];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Sets each French choice slot to an empty string. The second loop runs zero times because
		// textLine was just recreated with length 0.
		for (int i = (0); i < choices.length; i++) choices[i] = string.Empty;
		for (int j = (0); j < textLine.length; j++) textLine[j] = string.Empty;
	}

	/// <summary>
	/// Changes only the block number and leaves the dialogue open; the new block is drawn on the
	/// next Update.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation and sets the block the next one starts from. The order is to start
	/// the hide coroutine, store the resume block, reset the buffers, then call Save, so the saved
	/// state includes the new block number.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// Display returns an enumerator, so it must run through StartCoroutine; it runs on this
		// component, so disabling this component stops it.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets the NPC's hatePlayer flag and starts the PNJ coroutine that adds the object tagged
	/// Player to its enemies; no block above calls this.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags first, so at most one is true afterwards. A name matching none
	/// of the five strings, such as "bandit", leaves the NPC with no faction flag set.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC") scriptPNJ.npcFaction = true;
		else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
		else if (faction == "evilNPC") scriptPNJ.evilNPCFaction = true;
		else if (faction == "monster") scriptPNJ.monsterFaction = true;
		else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
	}

	/// <summary>
	/// Dialogue calls this every frame, so the check limits ChangeNamePosition to frames where the
	/// speaker actually changes, such as going from block 0 to block 1.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Fills in the player references and language when something whose root object is tagged
	/// Player enters this trigger, covering NPCs that do not open right away.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		// Checks the root's tag so that a collider on any child object of the player also counts.
		if (col.transform.root.tag == "Player")
		{
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Disables this component for the class numbers whose flag is set: 0 with disableIfMage, 1
	/// with disableIfArcher, 2 with disableIfKnight. When disabled, Update no longer runs, so the
	/// dialogue stops advancing.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage) this.enabled = false;
		else if (classeJoueur == 1 && disableIfArcher) this.enabled = false;
		else if (classeJoueur == 2 && disableIfKnight) this.enabled = false;
		// Stored after the checks, so it records the class even when the component has just been
		// disabled.
		playerClass = classeJoueur;
	}
}
