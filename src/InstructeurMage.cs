/*
 * Runs a branching, two-language NPC conversation on top of the PNJDialogue component on the same
 * object, one numbered block at a time. Update calls Dialogue every frame while PNJDialogue
 * reports the window as displayed. Dialogue reads PNJDialogue.blocDisplayed, rebuilds that block's
 * French and English lines and choices, and hands the set for the stored language to PNJDialogue.
 * On the frame Return or keypad Enter goes down, the validated choice index picks the next block.
 * Jump only moves blocDisplayed, while End also closes the window and saves, so the next
 * conversation opens at that block. Player components are cached in Start when displayRightAway is
 * set, or otherwise when the player enters this object's trigger, and some branches add or end
 * quests through Switches.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/InstructeurMage")]
public class InstructeurMage : MonoBehaviour
{

	/// <summary>
	/// Player's Switches component, used by AddQuest, HasSwitch and EndOfQuest in several blocks.
	/// It is assigned only in Start (when displayRightAway is set) or in OnTriggerEnter, so one of
	/// them must have run before a block that uses it is shown.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// Dialogue window component on this same GameObject. Its blocDisplayed value is the only state
	/// that decides which block Dialogue builds, and it also receives the text lines and choices
	/// each frame.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// PNJ component on this object, fetched in Start. AttackPlayer, ChangeFaction and ChangeName
	/// write to it.
	/// </summary>
	private PNJ scriptPNJ;

	/// <summary>
	/// Player stats component. Block 0's greeting and block 40's farewell read playerName from it
	/// each time they are built, so a name change shows up on the next frame.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player's Inventory component, cached together with Switches and the stats in Start and
	/// OnTriggerEnter.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French text lines for the current frame. A block pushes into it, hands it to PNJDialogue
	/// when the language is French, and then replaces it with a fresh Array so the next frame's
	/// pushes start from empty instead of appending a second copy.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	/// <summary>
	/// English text lines, filled in parallel with textLine. It is handed over and replaced only
	/// when the language is not French.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Choice index returned by ValidateChoice on the frame Enter is pressed. Each block compares
	/// it with 0, 1 or 2 in the same order in which that block pushed its choices.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Slot count for the choice arrays that ClearArrays rebuilds. With the default of 4, choices
	/// becomes four empty strings after every validation.
	/// </summary>
	public int numberOfChoicesMax = 4;

	/// <summary>
	/// French choice labels for the current frame. They follow the same push, hand over and replace
	/// cycle as textLine.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Language code read from PlayerPrefs key "Language", with a default of 0. Dialogue picks
	/// French only when the code equals 1, so 0 or any other value shows English.
	/// </summary>
	private int language;

	/// <summary>
	/// Player name copied from StatsPlayer through a dynamic property read whenever the player
	/// components are fetched.
	/// </summary>
	private string playerName;

	/// <summary>
	/// Checked only by VerifyClass. Class number 0 pairs with this flag, 1 with disableIfArcher and
	/// 2 with disableIfKnight. A match disables this component, which stops Update and therefore
	/// the whole conversation.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class number passed to VerifyClass. It is stored whether or not the component was
	/// disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Caches PNJDialogue and PNJ from this object. Only when PNJDialogue.displayRightAway is set
	/// does it also look up the Player-tagged object and its stats, switches, inventory and the
	/// language. Otherwise those fields stay unassigned until OnTriggerEnter fills them.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// GetComponent by name returns a plain Component. The name is therefore read as a
			// dynamic property through UnityRuntimeServices.GetProperty and coerced to string.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			// Language is read once here. OnMouseDown and OnTriggerEnter refresh it later.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Drives the conversation. Dialogue runs every frame, but only while PNJDialogue.displayed is
	/// true. After End closes the window, no block is processed until the window is shown again.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Handles one block per call, chosen by blocDisplayed, and returns right after it. A Jump
	/// therefore takes effect on the next frame. Each block pushes French and English lines and
	/// choices, hands the active language's set to PNJDialogue, and replaces the handed arrays. On
	/// an Enter key-down it validates the choice, clears the arrays and branches. Any block number
	/// without its own branch falls into the error display at the end.
	/// </summary>
	public virtual void Dialogue()
	{
		// Block 0 is the greeting. The first choice continues to block 1. The second calls End(0),
		// which closes the window, so talking again replays this greeting.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			// Concatenation goes through RuntimeServices.op_Addition. With playerName "Lena" the
			// line reads "Ah ! Vous voila Lena !". The name is read fresh on every frame that this
			// block is built.
			textLine.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Ah ! Vous voila ", scriptStatsPlayer.playerName), " !"));
			textLine.Push("Prêt pour vos leçons ?");
			choices.Push("Oui !");
			choices.Push("Pas vraiment...");
			textLineEn.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Ah ! Here you are ", scriptStatsPlayer.playerName), " !"));
			textLineEn.Push("Ready for your lesson ?");
			choicesEn.Push("Yes !");
			choicesEn.Push("Not really...");
			// Only a language value of 1 shows French. After handing over, the shown arrays are
			// replaced by fresh ones, because this block runs again on the next frame and pushes
			// the same lines again.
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
			// GetKeyDown is true only on the frame the key goes down. Holding Enter therefore
			// validates once, and every other frame only redraws the block.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// ValidateChoice runs after Text and Choice have been handed the current labels,
				// so the index it returns refers to the choices just shown.
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before branching. The block reached by Jump then builds its own
				// lines on the next frame.
				ClearArrays();
				// The branches are separate ifs rather than else-ifs. Since choixFait holds a
				// single value, at most one of them fires.
				if (choixFait == 0)
				{
					Jump(1);
				}
				if (choixFait == 1)
				{
					End(0);
				}
			}
			return;
		}
		// Block 1 says the training is ending. Choice 0 ("...") goes to block 12 and choice 1 goes
		// to block 2. Both paths warn about the risks before reaching block 3 or block 13.
		if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Comme vous le savez votre instruction touche à sa fin...");
			textLine.Push("Et je pense que vous êtes prêt à utiliser la Fontaine de Jouvence.");
			choices.Push("...");
			choices.Push("Cool !");
			textLineEn.Push("As you know your magical education is coming to an end...");
			textLineEn.Push("And I think you are ready to use the Fountain of Youth.");
			choicesEn.Push("...");
			choicesEn.Push("Great !");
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
				if (choixFait == 0)
				{
					Jump(12);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
			}
			return;
		}
		// Block 2 offers three choices. Choice 0 continues to block 3. Choices 1 and 2 both lead
		// to block 13, where the teacher pushes back before the procedure starts.
		if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Pas vraiment, non.");
			textLine.Push("Comme je vous l'ai appris, l'utilisation de la Fontaine ne vient pas sans risques...");
			choices.Push("Ah, heu, oui oui, c'est vrai... Vous me l'avez appris... Je crois...");
			choices.Push("Ok, ben, on essayera tout ça demain hein, peut-être...");
			choices.Push("Je vois, à la prochaine !");
			textLineEn.Push("Not really, no.");
			textLineEn.Push("As I taught you, the use of the Fountains does not come without any risks...");
			choicesEn.Push("Oh, uh, yeah, that's true... You've taught me that... I guess...");
			choicesEn.Push("Ok, well, we'll try it all tomorrow eh, maybe...");
			choicesEn.Push("I see. Well, I have to go");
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
				// Index 0 leads to block 3. Indexes 1 and 2 share block 13, so adding a fourth
				// label here would need its own branch, otherwise selecting it leaves the block
				// unchanged.
				if (choixFait == 0)
				{
					Jump(3);
				}
				if (choixFait == 1)
				{
					Jump(13);
				}
				if (choixFait == 2)
				{
					Jump(13);
				}
			}
			return;
		}
		// Block 3. Accepting (0) skips straight to the procedure in block 6. Doubting (1) goes
		// through blocks 4 and 5, which also end at block 6.
		if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Mais je pense que vous êtes prêt maintenant.");
			textLine.Push("Votre Don du Myrne est suffisamment développé.");
			choices.Push("Oui, je suis prêt !");
			choices.Push("Vous pensez?! Vous voulez dire que vous n'êtes pas certain ?");
			textLineEn.Push("But I think you're ready now.");
			textLineEn.Push("Your Myrne's Gift is sufficiently developed.");
			choicesEn.Push("Yes, I'm ready !");
			choicesEn.Push("You think?! You mean you're not sure ?!");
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
				if (choixFait == 0)
				{
					Jump(6);
				}
				if (choixFait == 1)
				{
					Jump(4);
				}
			}
			return;
		}
		// Block 4. Choice 0 goes to the procedure in block 6. Choice 1 asks about odds and moves
		// to block 5.
		if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("...Hé bien, les effets de la Fontaine sont incertains oui...");
			textLine.Push("Mais la plupart de nos élèves s'en sortent très bien !");
			choices.Push("D'accord, en avant alors");
			choices.Push("La plupart? Genre 1 sur 4? 1 sur 10?... ...1 sur 100 ?!!!");
			textLineEn.Push("Well. The Fountains effects are uncertain, yes...");
			textLineEn.Push("But most of our students made it without any trouble !");
			choicesEn.Push("Ok, let's go then");
			choicesEn.Push("Most ?! Like 1 of 4 ?... 1 of 10?... ...1 of 100...?!");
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
				if (choixFait == 0)
				{
					Jump(6);
				}
				if (choixFait == 1)
				{
					Jump(5);
				}
			}
			return;
		}
		// Block 5. Both choices go to block 6, so the reply chosen changes nothing beyond the line
		// shown.
		if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("[Marmonne] Mouii bon, les chiffres sont sans importance...");
			textLine.Push("Je suis sûr que vous allez réussir !");
			choices.Push("J'en suis certain !");
			choices.Push("Je vous le souhaite...");
			textLineEn.Push("[Mumbles] Gnnn... well, the numbers aren't important !");
			textLineEn.Push("And I'm sure you will succeed !");
			choicesEn.Push("Certainly !");
			choicesEn.Push("I wish...");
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
				if (choixFait == 0)
				{
					Jump(6);
				}
				if (choixFait == 1)
				{
					Jump(6);
				}
			}
			return;
		}
		// Block 6 starts the procedure. Choice 0 continues the instructions in block 7. Choice 1
		// asks where the fountain is and goes to block 16, which leads back to block 6 or on to
		// the lore in blocks 17 and 18.
		if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Bien ! La marche à suivre est simple.");
			textLine.Push("Placez-vous sur la Fontaine et ne résistez pas aux première vagues de chaleur.");
			choices.Push("...");
			choices.Push("Mais heu... Je ne vois aucune fontaine ici professeur...");
			textLineEn.Push("Good ! The procedure is simple.");
			textLineEn.Push("Place yourself on the Fountain and do not resist the first heat waves.");
			choicesEn.Push("...");
			choicesEn.Push("But uh... I don't see any fountain here, Professor");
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
				if (choixFait == 0)
				{
					Jump(7);
				}
				if (choixFait == 1)
				{
					Jump(16);
				}
			}
			return;
		}
		// Blocks 7 and 8 each offer one choice. The only path is 7, then 8, then 9.
		if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Vous sentirez ensuite une légère force vous poussant vers la droite :");
			textLine.Push("Résistez-y durant 2 secondes, puis laissez-là vous pousser...");
			choices.Push("Oui...");
			textLineEn.Push("Then you'll feel a slight force pushing you to the right :");
			textLineEn.Push("Resist it for 2 seconds, then let it push you...");
			choicesEn.Push("Yes...");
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
				if (choixFait == 0)
				{
					Jump(8);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 8)
		{
			// Block 8 has a single choice, so index 0 is the only value that moves on. Any other
			// index leaves blocDisplayed at 8 and the block is redrawn.
			textLine.Push("[Dix minutes plus tard] ...tournez ensuite sur vous-même en faisant le poulet...");
			textLine.Push("[Bla bla bla]");
			choices.Push("Hmm hmm, continuez");
			textLineEn.Push("[Ten minutes later] ...then spin around while mimicking a chicken...");
			textLineEn.Push("[Blah blah blah]");
			choicesEn.Push("Hm hm, keep on");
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
				if (choixFait == 0)
				{
					Jump(9);
				}
			}
			return;
		}
		// Block 9 ends the instructions. Choice 0 goes to block 11 and choice 1 goes to block 14.
		// Both end the talk by sending the player to the fountain.
		if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("[Plus tard] ...touchez votre nez du bout du pouce gauche avec [...]");
			textLine.Push("[...] Et voilà ! Simple, non?");
			choices.Push("Vous pouvez me ré-expliquer ça depuis le début?");
			choices.Push("Après avoir crié \"Woululu\", je dois faire quoi déja?");
			textLineEn.Push("[Later] ...touch your nose with the tip of your left thumb with [...]");
			textLineEn.Push("[...] \"Et voilà\" ! Simple, right ?");
			choicesEn.Push("Can you re-explain all of this... from the beginning ?");
			choicesEn.Push("After shouting \"Woululu\" what do I have to do again ?");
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
				if (choixFait == 0)
				{
					Jump(11);
				}
				if (choixFait == 1)
				{
					Jump(14);
				}
			}
			return;
		}
		// Block 10. Both choices register the same quest and close the window with End(15).
		if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("[Rit de bon coeur] Allez, fini de plaisanter !");
			textLine.Push("Entrez dans la Fontaine.");
			choices.Push("Mais...");
			choices.Push("Geronimooooooo !");
			textLineEn.Push("[Laughs heartily] Come on, stop joking around !");
			textLineEn.Push("Enter the Fountain.");
			choicesEn.Push("But...");
			choicesEn.Push("Geronimooooo !");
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
				if (choixFait == 0)
				{
					// AddQuest("fontaineJouvance") runs before End(15). The next opening shows
					// block 15, whose choices depend on the "fontaineJouvanceAcademie" switch.
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
				if (choixFait == 1)
				{
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
			}
			return;
		}
		// Block 11 has a single choice. It registers the fountain quest and closes the window at
		// block 15, as block 10 does.
		if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Ahahah ! Petit plaisantin !");
			textLine.Push("Allez, entrez dans la Fontaine maintenant !");
			choices.Push("...");
			textLineEn.Push("Hahaha ! Little joker !");
			textLineEn.Push("Come on, enter the Fountain now !");
			choicesEn.Push("But... !");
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
				if (choixFait == 0)
				{
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
			}
			return;
		}
		// Block 12 mirrors block 2 with different wording. Choice 0 goes to block 3, and choices 1
		// and 2 go to block 13.
		if (scriptPNJDial.blocDisplayed == 12)
		{
			textLine.Push("Comme je vous l'ai appris durant l'année...");
			textLine.Push("...l'utilisation de la Fontaine n'est pas sans risques...");
			choices.Push("...");
			choices.Push("Ok, ben, on essayera tout ça demain hein, peut-être...");
			choices.Push("Je vois, à la prochaine !");
			textLineEn.Push("As I have taught you during the year...");
			textLineEn.Push("...using a Fountain is risky.");
			choicesEn.Push("...");
			choicesEn.Push("Ok, well, we'll try that tomorrow, maybe");
			choicesEn.Push("Alright... See you !");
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
				if (choixFait == 0)
				{
					Jump(3);
				}
				if (choixFait == 1)
				{
					Jump(13);
				}
				if (choixFait == 2)
				{
					Jump(13);
				}
			}
			return;
		}
		// Block 13. Both choices go to the procedure in block 6.
		if (scriptPNJDial.blocDisplayed == 13)
		{
			textLine.Push("Tt tt tt... C'est ce soir ou dans un an. Et pour être tout à fait honnête... Hem...");
			textLine.Push("Certains de vos professeurs, moi y compris, préfèreraient que ce soit ce soir...");
			choices.Push("Bon bon, je vais le faire...");
			choices.Push("Sympa... Et je dois faire quoi?");
			textLineEn.Push("Tt tt tt... That's tonight or in a year. And to be quite honest... Hem...");
			textLineEn.Push("Some of your teachers, including myself, would prefer it to be tonight...");
			choicesEn.Push("Good good, I'll do it...");
			choicesEn.Push("How nice... And what do I have to do ?");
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
				if (choixFait == 0)
				{
					Jump(6);
				}
				if (choixFait == 1)
				{
					Jump(6);
				}
			}
			return;
		}
		// Block 14. Both choices register the fountain quest and close the window at block 15, as
		// blocks 10 and 11 do.
		if (scriptPNJDial.blocDisplayed == 14)
		{
			textLine.Push("Chanter le Chant du Myrne à l'envers en vous bouchant le nez...");
			textLine.Push("Bien. Entrez dans la Fontaine maintenant.");
			choices.Push("Mais...");
			choices.Push("Geronimooooooo !");
			textLineEn.Push("Singing the Song of the Myrne backwards while plugging your nose...");
			textLineEn.Push("Good. Enter the fountain now.");
			choicesEn.Push("But...");
			choicesEn.Push("Geronimoooooo !");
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
				if (choixFait == 0)
				{
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
				if (choixFait == 1)
				{
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
			}
			return;
		}
		// Block 15 is the waiting state shown after the fountain quest is given. Which slot holds
		// the real choice depends on whether the "fontaineJouvanceAcademie" switch is set.
		if (scriptPNJDial.blocDisplayed == 15)
		{
			textLine.Push("[Il est perdu dans ses pensées]");
			textLine.Push("...");
			// While the switch is absent, "Professeur?" sits in slot 0 and slot 1 holds a single
			// space. Once the switch is set, the two swap. Both slots always exist, so the indexes
			// tested below keep their meaning.
			choices.Push((!Switches.HasSwitch("fontaineJouvanceAcademie")) ? "Professeur?" : " ");
			choices.Push((!Switches.HasSwitch("fontaineJouvanceAcademie")) ? " " : "Professeur?");
			textLineEn.Push("[He is lost in his thoughts]");
			textLineEn.Push("...");
			choicesEn.Push((!Switches.HasSwitch("fontaineJouvanceAcademie")) ? "Professor ?" : " ");
			choicesEn.Push((!Switches.HasSwitch("fontaineJouvanceAcademie")) ? " " : "Professor ?");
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
				// Worked cases: switch absent and index 0 leads to block 34, a reminder to enter
				// the fountain. Switch absent and the blank index 1 leads to block 15, which only
				// redraws. Switch set and index 1 leads to block 24, the talk after the fountain.
				// Switch set and the blank index 0 also stays at block 15.
				if (choixFait == 0 && !Switches.HasSwitch("fontaineJouvanceAcademie"))
				{
					Jump(34);
				}
				else if (choixFait == 0 && Switches.HasSwitch("fontaineJouvanceAcademie"))
				{
					Jump(15);
				}
				if (choixFait == 1 && Switches.HasSwitch("fontaineJouvanceAcademie"))
				{
					Jump(24);
				}
				else if (choixFait == 1 && !Switches.HasSwitch("fontaineJouvanceAcademie"))
				{
					Jump(15);
				}
			}
			return;
		}
		// Block 16 explains where the fountain is. Choice 0 leads into the lore in block 17.
		// Choice 1 returns to the procedure in block 6.
		if (scriptPNJDial.blocDisplayed == 16)
		{
			textLine.Push("Cette dalle magique qui clignote en bleu, juste là...");
			textLine.Push(" Vous n'avez donc rien suivi au cours?!");
			choices.Push("Ben... non");
			choices.Push("Si si, continuons !");
			textLineEn.Push("This magical stone which flashes in blue, right there...");
			textLineEn.Push("Didn't you follow a single word I told in class ?!");
			choicesEn.Push("Well... no");
			choicesEn.Push("Of course I have ! Let's continue");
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
				if (choixFait == 0)
				{
					Jump(17);
				}
				if (choixFait == 1)
				{
					Jump(6);
				}
			}
			return;
		}
		// Block 17. Choice 0 returns to block 6. Choice 1 opens the question hub in block 18.
		if (scriptPNJDial.blocDisplayed == 17)
		{
			textLine.Push("On les appelle Fontaines car elles se trouvent souvent entourées d'eau.");
			textLine.Push("Et \"de Jouvence\" car elles nous rendent techniquement immortels, nous les mages.");
			choices.Push("D'accord, j'en sais assez");
			choices.Push("Je voudrais en savoir plus sur ces Fontaines");
			textLineEn.Push("They are called Fountains because they are often surrounded by water.");
			textLineEn.Push("And \"of Youth\" because they make us technically immortal, us mages.");
			choicesEn.Push("Okay, I know enough");
			choicesEn.Push("I would like to know more about these Fountains");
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
				if (choixFait == 0)
				{
					Jump(6);
				}
				if (choixFait == 1)
				{
					Jump(18);
				}
			}
			return;
		}
		// Block 18 is a hub. Choice 0 goes to block 19 and choice 1 goes to block 20. Blocks 19,
		// 21 and 23 lead back here. Choice 2 leaves the hub for the procedure in block 6.
		if (scriptPNJDial.blocDisplayed == 18)
		{
			textLine.Push("Bien !");
			textLine.Push("Que voulez-vous savoir à propos des Fontaines de Jouvence ?");
			choices.Push("Elles nous rendent immortels?!");
			choices.Push("Qui les a placé là?");
			choices.Push("J'en sais assez");
			textLineEn.Push("Good !");
			textLineEn.Push("What do you want to know about the Fountains of Youth ?");
			choicesEn.Push("They make us immortal !?");
			choicesEn.Push("Who put them there ?");
			choicesEn.Push("Ok, that's enough knowledge for today");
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
				if (choixFait == 0)
				{
					Jump(19);
				}
				if (choixFait == 1)
				{
					Jump(20);
				}
				if (choixFait == 2)
				{
					Jump(6);
				}
			}
			return;
		}
		// Block 19 has a single choice that returns to hub block 18.
		if (scriptPNJDial.blocDisplayed == 19)
		{
			textLine.Push("Oui et non. Chaque fois qu'un mage lié aux Fontaines meurt, il réapparait sur une Fontaine.");
			textLine.Push("Mais chaque mort brise son esprit peu à peu... Un conseil, évitez d'en abuser...");
			choices.Push("D'accord");
			textLineEn.Push("Yes and no. Whenever a mage linked to Fountains dies, he reappears in a fountain.");
			textLineEn.Push("But every death breaks his mind bit by bit... One tip, do not abuse it...");
			choicesEn.Push("Ok");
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
				if (choixFait == 0)
				{
					Jump(18);
				}
			}
			return;
		}
		// Block 20 leads to block 21 through its only choice.
		if (scriptPNJDial.blocDisplayed == 20)
		{
			textLine.Push("C'est une bonne question !");
			textLine.Push("La plupart des gens pensent que ce sont les mages.");
			choices.Push("Mais?");
			textLineEn.Push("That's a good question !");
			textLineEn.Push("Most people think that the mages did it.");
			choicesEn.Push("But ?");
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
				if (choixFait == 0)
				{
					Jump(21);
				}
			}
			return;
		}
		// Block 21. Choice 0 continues to blocks 22 and 23, which end back at hub block 18. Choice
		// 1 returns to the hub directly.
		if (scriptPNJDial.blocDisplayed == 21)
		{
			textLine.Push("Mais il n'en est rien, elles étaient là bien avant la création de l'Académie en tout cas.");
			textLine.Push("Peut-être ont elles étée placée là par le Myrne lui-même.");
			choices.Push("Parlez-moi du Myrne");
			choices.Push("Ok");
			textLineEn.Push("But it's not. They were there long before the creation of the Academy anyway.");
			textLineEn.Push("Maybe they've been placed there by the Myrne itself, who knows !");
			choicesEn.Push("Tell me more about the Myrne");
			choicesEn.Push("Ok");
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
				if (choixFait == 0)
				{
					Jump(22);
				}
				if (choixFait == 1)
				{
					Jump(18);
				}
			}
			return;
		}
		// Blocks 22 and 23 each have one choice and form the path 22, then 23, then 18.
		if (scriptPNJDial.blocDisplayed == 22)
		{
			textLine.Push("Le Myrne? Hé bien, je ne sais qu'en dire à part qu'il a créé tous les dieux connus.");
			textLine.Push("Ainsi que le Myrmidion sur lequel nous vivons. Mais vous savez déja tout ça.");
			choices.Push("Oui");
			textLineEn.Push("The Myrne? Well, I do not know what to say except that he created all the gods known.");
			textLineEn.Push("As well as the Myrmidion on which we live. But you already know all that.");
			choicesEn.Push("Sure");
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
				if (choixFait == 0)
				{
					Jump(23);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 23)
		{
			textLine.Push("Si vous souhaitez en savoir plus sur le Myrne vous devriez visiter Syl un jour.");
			textLine.Push("Un mage vivant là-bas consacre sa vie à l'étude du Myrne. Passez-lui mon bonjour.");
			choices.Push("D'accord");
			textLineEn.Push("If you want to learn more about the Myrne, you should visit Syl one day.");
			textLineEn.Push("A mage living there devoted his life to the study of the Myrne. Give him my regards.");
			choicesEn.Push("Alright");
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
				if (choixFait == 0)
				{
					Jump(18);
				}
			}
			return;
		}
		// Block 24 is reached from block 15 once the fountain switch is set. It starts a
		// single-choice chain through block 25 to block 26.
		if (scriptPNJDial.blocDisplayed == 24)
		{
			textLine.Push("Hein? Oh Wow !");
			textLine.Push("Vous avez survécu !");
			choices.Push("Que... Vous en doutiez?!!");
			textLineEn.Push("Huh ? Oh Wow !");
			textLineEn.Push("You survived !");
			choicesEn.Push("What ?! Did you doubt it ?!");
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
				if (choixFait == 0)
				{
					Jump(25);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 25)
		{
			textLine.Push("Moi? Oh non, non...");
			textLine.Push("J'étais presque certain que vous réussiriez...");
			choices.Push("Mouais...");
			textLineEn.Push("Me ? Oh no, no.");
			textLineEn.Push("I was almost certain that you would succeed...");
			choicesEn.Push("[Sarcasm] ...Yeah...");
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
				if (choixFait == 0)
				{
					Jump(26);
				}
			}
			return;
		}
		// Block 26. Choice 0 goes to block 27 and choice 1 goes to block 28. Both then finish the
		// fountain quest and continue at block 29.
		if (scriptPNJDial.blocDisplayed == 26)
		{
			textLine.Push("Vous n'avez pas de démangeaisons? Pas de fièvre?");
			textLine.Push("...des furoncles peut-être?");
			choices.Push("Non, je crois que tout va bien");
			choices.Push("Il y a bien quelque chose mais c'est un peu gênant, je ne sais pas si...");
			textLineEn.Push("No itch ? No fever ?");
			textLineEn.Push("...boils maybe ?");
			choicesEn.Push("No, I think everything is fine");
			choicesEn.Push("There is something but it is a bit humiliating, I do not know if...");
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
				if (choixFait == 0)
				{
					Jump(27);
				}
				if (choixFait == 1)
				{
					Jump(28);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 27)
		{
			textLine.Push("Oh... Même pas un petit orteil en plus?");
			textLine.Push("...petit veinard !");
			choices.Push("Je vous hais...");
			textLineEn.Push("Oh... Not even a new toe ?");
			textLineEn.Push("...lucky bastard !");
			choicesEn.Push("I hate you...");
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
				if (choixFait == 0)
				{
					// StartCoroutine_Auto runs the enumerator returned by EndOfQuest on this
					// component, so the coroutine is tied to this object rather than to the
					// player. Jump(29) happens in the same frame, without waiting for the
					// coroutine to finish.
					StartCoroutine_Auto(Switches.EndOfQuest("fontaineJouvance"));
					Jump(29);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 28)
		{
			textLine.Push("Ca va, ça va ! N'en dites pas plus je connais !");
			textLine.Push("Je vous rassure, ça reprend taille normale après deux ou trois mois.");
			choices.Push("Ouf !");
			textLineEn.Push("Say no more ! I know !");
			textLineEn.Push("Let me reassure you, it resumes its normal size after two or three months.");
			choicesEn.Push("Phew !");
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
				if (choixFait == 0)
				{
					// Same quest ending as block 27, so both answers in block 26 end the fountain
					// quest once.
					StartCoroutine_Auto(Switches.EndOfQuest("fontaineJouvance"));
					Jump(29);
				}
			}
			return;
		}
		// Blocks 29, 30 and 31 each offer one choice and chain 29, then 30, then 31, then 32.
		if (scriptPNJDial.blocDisplayed == 29)
		{
			textLine.Push("Bien ! Maintenant que vous êtes entré une fois dans une Fontaine,");
			textLine.Push("vous n'aurez plus rien à craindre les prochaines fois.");
			choices.Push("Ah?");
			textLineEn.Push("Good ! Now that you used a Fountain once,");
			textLineEn.Push("you'll have nothing to fear next time.");
			choicesEn.Push("Uh ?");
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
				if (choixFait == 0)
				{
					Jump(30);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 30)
		{
			textLine.Push("Votre esprit s'est lié aux Fontaines, la liaison est un peu violente.");
			textLine.Push("Mais une fois que c'est fait c'est bon.");
			choices.Push("Chouette");
			textLineEn.Push("Your spirit linked to the Fountains, the connection is a bit violent.");
			textLineEn.Push("But once it's done, it's forever.");
			choicesEn.Push("Nice");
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
				if (choixFait == 0)
				{
					Jump(31);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 31)
		{
			textLine.Push("Utilisez ces Fontaines autant que possible.");
			textLine.Push("S'il vous arrive malheur vous reviendrez à la dernière Fontaine visitée.");
			choices.Push("Pratique");
			textLineEn.Push("Enter these fountains as much as possible.");
			textLineEn.Push("If something bad happen to you, you will return to the last visited Fountain.");
			choicesEn.Push("Handy");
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
				if (choixFait == 0)
				{
					Jump(32);
				}
			}
			return;
		}
		// Block 32 closes this part of the lesson.
		if (scriptPNJDial.blocDisplayed == 32)
		{
			textLine.Push("Retrouvez-moi dans l'Académie pour votre prochaine leçon.");
			textLine.Push("Nous allons essayer de rattraper les 40 ans de retards que nous avons sur votre programme.");
			choices.Push("D'accord");
			textLineEn.Push("Meet me in the Academy for your next lesson.");
			textLineEn.Push("We'll try to catch up with the 40 years of delays that we have on your program.");
			choicesEn.Push("Good");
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
				if (choixFait == 0)
				{
					// LeaveScreen is called by name through UnityRuntimeServices.Invoke with the
					// three arguments shown. End(33) then closes the window, so the next
					// conversation opens at block 33.
					UnityRuntimeServices.Invoke(GetComponent("PNJ"), "LeaveScreen", new object[3] { "Up", 69, 30 }, typeof(MonoBehaviour));
					End(33);
				}
			}
			return;
		}
		// Block 33 resumes the lesson. Choice 0 goes straight to the fireball exercise in block
		// 35. Choice 1 takes the detour through block 50, and sometimes block 51, which returns to
		// block 35.
		if (scriptPNJDial.blocDisplayed == 33)
		{
			textLine.Push("Bien, vous voilà.");
			textLine.Push("On aurait dû voir ça il y a 37 ans mais on a pris un peu de retard.");
			choices.Push("...");
			choices.Push("Un tel retard est inadmissible professeur !");
			textLineEn.Push("Good, here you go.");
			textLineEn.Push("We should have seen it 37 years ago but we took a bit of delay.");
			choicesEn.Push("...");
			choicesEn.Push("Such a delay is unacceptable, sir !");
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
				if (choixFait == 0)
				{
					Jump(35);
				}
				if (choixFait == 1)
				{
					Jump(50);
				}
			}
			return;
		}
		// Block 34 is reached from block 15 while the fountain switch is still absent. Its single
		// choice registers the fountain quest again and closes the window at block 15.
		if (scriptPNJDial.blocDisplayed == 34)
		{
			textLine.Push("J'attends... Entrez dans cette Fontaine !");
			textLine.Push("C'est cette dalle bleue qui fait de la lumière.");
			choices.Push("D'accord, d'accord");
			textLineEn.Push("I'm waiting. Enter this fountain !");
			textLineEn.Push("It's this blue pad that is emiting light.");
			choicesEn.Push("Okay, okay...");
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
				if (choixFait == 0)
				{
					// This is the same quest registration as blocks 10, 11 and 14, so reaching
					// block 15 through this path calls AddQuest("fontaineJouvance") again.
					Switches.AddQuest("fontaineJouvance");
					End(15);
				}
			}
			return;
		}
		// Block 35 gives the exercise and closes the window with End(36). The player can then act,
		// and the next talk opens at block 36.
		if (scriptPNJDial.blocDisplayed == 35)
		{
			textLine.Push("Vous allez apprendre à lancer une boule de feu !");
			textLine.Push("Essayez donc de lancer une boule de feu sur ces mannequins. (Clic gauche de la souris)");
			choices.Push("D'accord");
			textLineEn.Push("You'll learn how to cast a fireball !");
			textLineEn.Push("Try to launch one on these targets. (Click left mouse)");
			choicesEn.Push("Alright");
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
				if (choixFait == 0)
				{
					End(36);
				}
			}
			return;
		}
		// Block 36 checks the "sortLance" switch, using the same slot-swapping scheme as block 15.
		if (scriptPNJDial.blocDisplayed == 36)
		{
			textLine.Push("...");
			textLine.Push("Alors?");
			// While "sortLance" is absent, slot 0 holds "Je m'y met" and slot 1 holds a space.
			// Once it is set, slot 0 becomes the space and slot 1 holds the success line.
			choices.Push((!Switches.HasSwitch("sortLance")) ? "Je m'y met" : " ");
			choices.Push((!Switches.HasSwitch("sortLance")) ? " " : "C'était facile !");
			textLineEn.Push("...");
			textLineEn.Push("So ?");
			choicesEn.Push((!Switches.HasSwitch("sortLance")) ? "I'll do it" : " ");
			choicesEn.Push((!Switches.HasSwitch("sortLance")) ? " " : "Easy game");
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
				// Worked cases: switch absent and index 0 calls End(36), which closes the window
				// again so the player can keep practising. Switch set and index 1 moves on to
				// block 37. Either blank slot calls Jump(36) and only redraws.
				if (choixFait == 0 && !Switches.HasSwitch("sortLance"))
				{
					End(36);
				}
				else if (choixFait == 0 && Switches.HasSwitch("sortLance"))
				{
					Jump(36);
				}
				if (choixFait == 1 && Switches.HasSwitch("sortLance"))
				{
					Jump(37);
				}
				else if (choixFait == 1 && !Switches.HasSwitch("sortLance"))
				{
					Jump(36);
				}
			}
			return;
		}
		// Block 37. Choice 0 explains character points through blocks 38 and 39 before block 40.
		// Choice 1 goes straight to block 40.
		if (scriptPNJDial.blocDisplayed == 37)
		{
			textLine.Push("Si, contrairement à moi, vous vous lassez un jour des boules de feu,");
			textLine.Push(" pensez à apprendre d'autres sorts...");
			choices.Push("Comment?");
			choices.Push("D'accord");
			textLineEn.Push("If, unlike me, you get bored of fireballs one day,");
			textLineEn.Push("think about learning new spells...");
			choicesEn.Push("How ?");
			choicesEn.Push("Sure");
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
				if (choixFait == 0)
				{
					Jump(38);
				}
				if (choixFait == 1)
				{
					Jump(40);
				}
			}
			return;
		}
		// Blocks 38 and 39 each have one choice and form the path 38, then 39, then 40.
		if (scriptPNJDial.blocDisplayed == 38)
		{
			textLine.Push("Regardez dans votre feuille de personnage (C par défaut).");
			textLine.Push("Vous pouvez voir vos points restants en haut à droite.");
			choices.Push("...");
			textLineEn.Push("Look in your character sheet (Default: C).");
			textLineEn.Push("You can see your remaining points at the top right.");
			choicesEn.Push("...");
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
				if (choixFait == 0)
				{
					Jump(39);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 39)
		{
			textLine.Push("Ces points peuvent être dépensés dans une caractéristique, à gauche.");
			textLine.Push("Ou pour apprendre une nouvelle capacité, à droite.");
			choices.Push("D'accord");
			textLineEn.Push("These points can be spent in a characteristic on the left.");
			textLineEn.Push("Or to learn a new skill, on the right page.");
			choicesEn.Push("Ok");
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
				if (choixFait == 0)
				{
					Jump(40);
				}
			}
			return;
		}
		// Block 40 is the second block that reads playerName from scriptStatsPlayer. With name
		// "Lena" the French line reads "Hé bien voila, votre apprentissage est terminé Lena.".
		if (scriptPNJDial.blocDisplayed == 40)
		{
			textLine.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hé bien voila, votre apprentissage est terminé ", scriptStatsPlayer.playerName), "."));
			textLine.Push("Vous pouvez à présent quitter l'Académie et vous rouler dans les champs...");
			choices.Push("Fini ? Mais on a rien appris !");
			textLineEn.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Well here it is, your training is completed ", scriptStatsPlayer.playerName), "."));
			textLineEn.Push("You can now leave the Academy and... do stuff... I guess.");
			choicesEn.Push("Done ?! But we learned nothing !");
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
				if (choixFait == 0)
				{
					Jump(41);
				}
			}
			return;
		}
		// Block 41. Both choices go to block 42. From there a single-choice chain runs through
		// blocks 43 to 48.
		if (scriptPNJDial.blocDisplayed == 41)
		{
			textLine.Push("Oui, je sais, vous auriez sans doute dû étudier un peu plus sérieusement.");
			textLine.Push("...plutot que de faire les 400 coups dans l'Académie.");
			choices.Push("Comme cette fois où j'ai mis le feu à votre bureau ?");
			choices.Push("Comme cette fois où j'ai mangé un oeuf de dragon par accident?");
			textLineEn.Push("Yes, I know, you should probably have studied a little more seriously.");
			textLineEn.Push("...rather than joking around in the Academy.");
			choicesEn.Push("Like the time I set your office on fire ?");
			choicesEn.Push("Like this time I ate a dragon egg by accident ?");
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
				if (choixFait == 0)
				{
					Jump(42);
				}
				if (choixFait == 1)
				{
					Jump(42);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 42)
		{
			textLine.Push("Oui...");
			textLine.Push("Entre autres...");
			choices.Push("Ou cette fois où on a mis une marmotte enragée dans votre lit !!");
			textLineEn.Push("Yes...");
			textLineEn.Push("That kind of stuff...");
			choicesEn.Push("Or this time we put a rabid groundhog in your bed !");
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
				if (choixFait == 0)
				{
					Jump(43);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 43)
		{
			textLine.Push("C'est comme ça que j'ai perdu mon deuxième oeil !");
			textLine.Push("Vous l'aviez oublié ?");
			choices.Push("Ah oui, c'est vrai... Mais vous n'étiez pas le dernier pour les blagues");
			textLineEn.Push("That's how I lost my second eye !");
			textLineEn.Push("Did you forgot ?");
			choicesEn.Push("Ah yes, it's true... But you were not the last for jokes");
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
				if (choixFait == 0)
				{
					Jump(44);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 44)
		{
			textLine.Push("C'est vrai que je me suis bien amusé aussi ! Héhé.");
			textLine.Push("Comme quand j'ai pétrifié une élève, ahahah !");
			choices.Push("On a jamais pu dépétrifier cette pauvre fille...");
			textLineEn.Push("True, I had fun too ! Hehe.");
			textLineEn.Push("Like the time I petrified a student, HA HA HA !");
			choicesEn.Push("We've never been able to de-petrify this poor girl...");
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
				if (choixFait == 0)
				{
					Jump(45);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 45)
		{
			textLine.Push("Ah oui... Hum... c'est vrai...");
			textLine.Push("Ou alors quand j'ai ramené un griffon en classe ! C'était drôle, et instructif !");
			choices.Push("Un élève est mort...");
			textLineEn.Push("Ah yes... Hum... true...");
			textLineEn.Push("Or when I brought a griffin in class ! It was fun and instructive !");
			choicesEn.Push("A student died...");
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
				if (choixFait == 0)
				{
					Jump(46);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 46)
		{
			textLine.Push("Un détail. Hmm... Oh oui !");
			textLine.Push("Et la fois où j'ai tué vos parents qui s'opposaient à votre entrée à l'Académie !! Ah ah ah, qu'est-ce qu'on a ris !");
			choices.Push("Que... Quoi?!");
			textLineEn.Push("A detail. Hmm... Oh yes !");
			textLineEn.Push("And the time I killed your parents who opposed to your entry at the Academy ! Ah ah ah, what a laugh !");
			choicesEn.Push("Wha... What ?!");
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
				if (choixFait == 0)
				{
					Jump(47);
				}
			}
			return;
		}
		if (scriptPNJDial.blocDisplayed == 47)
		{
			textLine.Push("Oh... Je, hum... Je vous croyais au courant de ça...");
			textLine.Push("Bon, hé bien, heu... Bonne chance alors !");
			choices.Push("Mais...");
			textLineEn.Push("Oh... I, um... I thought you were aware of that...");
			textLineEn.Push("Okay, well, uh... Good luck then !");
			choicesEn.Push("But...");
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
				if (choixFait == 0)
				{
					Jump(48);
				}
			}
			return;
		}
		// Block 48. Both choices go to the final block 49.
		if (scriptPNJDial.blocDisplayed == 48)
		{
			textLine.Push("Le portail dehors vous conduira où vous souhaitez aller.");
			textLine.Push("Il est un peu capricieux... mais il fonctionne correctement de temps en temps !");
			choices.Push("Je...");
			choices.Push("Mais...");
			textLineEn.Push("The portal outside will take you where you want to go.");
			textLineEn.Push("It is a little capricious... but it works fine from time to time.");
			choicesEn.Push("I...");
			choicesEn.Push("But...");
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
				if (choixFait == 0)
				{
					Jump(49);
				}
				if (choixFait == 1)
				{
					Jump(49);
				}
			}
			return;
		}
		// Block 49 is the farewell. Its only choice registers the "tuerInstructeur" quest and
		// closes the window at block 49, so talking again replays this farewell.
		if (scriptPNJDial.blocDisplayed == 49)
		{
			textLine.Push("Allez, je vous laisse ! N'essayez pas de me retrouver !!");
			textLine.Push("...et n'allez pas en parler au directeur... qui se trouve à l'étage...");
			choices.Push("[Levant le poing au ciel] Je vous tuerai !");
			textLineEn.Push("Well, I let you ! Don't try to find me !");
			textLineEn.Push("and... don't tell on me to the headmaster... which is upstairs...");
			choicesEn.Push("[Raising your fist at the sky] I'll kill you !");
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
				if (choixFait == 0)
				{
					Switches.AddQuest("tuerInstructeur");
					End(49);
					// Invokes LeaveScreen on the PNJ component by name, with the single argument
					// "None".
					UnityRuntimeServices.Invoke(GetComponent("PNJ"), "LeaveScreen", new object[1] { "None" }, typeof(MonoBehaviour));
					End(49);
				}
			}
			return;
		}
		// Block 50. Choice 0 adds block 51 before returning. Choice 1 returns to the exercise in
		// block 35 directly.
		if (scriptPNJDial.blocDisplayed == 50)
		{
			textLine.Push("Si vous n'étiez pas resté caché 15 ans dans ce puit, on aurait été plus vite !");
			textLine.Push("...Et ne revenez pas avec votre histoire de \"Je suis tombé et personne n'a pris la peine de me chercher\".");
			choices.Push("Mais je suis vraiment tombé !");
			choices.Push("Bon bon, n'en parlons plus...");
			textLineEn.Push("If you didn't hide for 15 years in this well, you would have learned faster !");
			textLineEn.Push("And... don't come back with your story of \"I fell and nobody bothered to help me\".");
			choicesEn.Push("But I really fell !");
			choicesEn.Push("Okay, okay, let's talk about something else...");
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
				if (choixFait == 0)
				{
					Jump(51);
				}
				if (choixFait == 1)
				{
					Jump(35);
				}
			}
			return;
		}
		// Block 51 has a single choice that returns to block 35.
		if (scriptPNJDial.blocDisplayed == 51)
		{
			textLine.Push("Ce n'est pas la version officielle du directeur !");
			textLine.Push("Allez, continuons.");
			choices.Push("D'accord, d'accord...");
			textLineEn.Push("This is not the official version of the headmaster!");
			textLineEn.Push("Come on, let's continue.");
			choicesEn.Push("Okay... okay...");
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
				if (choixFait == 0)
				{
					Jump(35);
				}
			}
			return;
		}
		// Block 2000 is an error screen with fixed two-line text. It writes its lines by index
		// after ClearArrays rather than pushing them.
		if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			// ClearArrays has just emptied textLine and textLineEn, so these writes go into the
			// fresh arrays rather than into the previous frame's lines.
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Choice 0 closes the window and resets the conversation to block 0. Choice 1
					// also prints a console hint before doing the same.
					End(0);
				}
				else if (choixFait == 1)
				{
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// This warning sits outside the key check. It is therefore logged on every frame that
			// block 2000 is displayed, not just once.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Fallback for any block number without a branch, for example 52 or a negative value.
			// It shows the same error screen as block 2000.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// The warning names this object and the missing block. With blocDisplayed 52 it logs
			// the object's name followed by ".js | Le bloc de texte 52 n'existe pas", on every
			// frame the window stays open.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Resets all four working arrays after a choice is validated, so the block reached next starts
	/// from fresh storage.
	/// </summary>
	public virtual void ClearArrays()
	{
		// Converting a new string[] gives an Array with numberOfChoicesMax slots. The first loop
		// below fills the slots of choices with string.Empty, while choicesEn keeps its slots as
		// created.
		choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		// The text arrays are replaced with empty ones, so textLine.length is 0 when the loop
		// below runs.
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
	/// Changes only the block number. The window stays open, nothing is saved, and Dialogue builds
	/// the new block on the next frame.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation. It starts the Display(false) coroutine, sets the block the next
	/// opening will start from, clears the arrays, and calls Save last, after the new block number
	/// is in place.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// The hide runs as a coroutine, so it may finish after this method returns. blocDisplayed
		// is already updated by then.
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets the PNJ's hatePlayer flag, then starts the AddToEnemies coroutine on this component
	/// with the Player-tagged object.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags before setting one, so at most one stays true. An unrecognised
	/// name leaves all five false.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		// The "evilNPC" and "monster" cases also disable PNJDialogue, so dialogue is turned off
		// for those factions. The other factions leave it as it was.
		switch (faction)
		{
		case "NPC":
			scriptPNJ.npcFaction = true;
			break;
		case "madNPC":
			scriptPNJ.madNPCFaction = true;
			break;
		case "evilNPC":
			scriptPNJ.evilNPCFaction = true;
			scriptPNJDial.enabled = false;
			break;
		case "monster":
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
			break;
		case "passiveMonster":
			scriptPNJ.passiveMonsterFaction = true;
			break;
		}
	}

	/// <summary>
	/// Writes both names to PNJ. The dialogue's name display is refreshed only when its current
	/// nameOf equals neither new name.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		// Example: if the dialogue currently shows "Garde" and the new names are "Mage" and
		// "Mage", ChangeNamePosition and GetName both run. If it already shows "Mage", nothing is
		// refreshed.
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// Refreshes the language code whenever the object is clicked, so a language change made in
	/// PlayerPrefs is picked up before the next conversation.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// Fills the player references when the player enters this trigger. This is the only source for
	/// them when displayRightAway is off.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		// The tag is read from the root transform, so a collider on any child of the player's
		// hierarchy also counts as the player.
		if (col.transform.root.tag == "Player")
		{
			// All player references and the language are re-read on every entry, so they follow
			// the current player object rather than the first one seen.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Maps class numbers to the three disable flags: 0 to disableIfMage, 1 to disableIfArcher and
	/// 2 to disableIfKnight. Any other number disables nothing.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			// Disabling this component stops Unity from calling Update, so Dialogue no longer runs
			// even if PNJDialogue is still displayed.
			enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher)
		{
			enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight)
		{
			enabled = false;
		}
		playerClass = classeJoueur;
	}
}
