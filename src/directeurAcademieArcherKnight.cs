/*
 * Drives a branching, two-language conversation for one NPC as a state machine keyed on the
 * integer block number held by the PNJDialogue component on the same object. While that component
 * reports itself displayed, Update calls Dialogue every frame: Dialogue rebuilds the current
 * block's lines and choices, hands the ones for the active language to the component, and on Enter
 * or keypad Enter reads the validated choice index and moves to another block. Jump only changes
 * the block, so the new block is drawn on the next frame; End also hides the dialogue and leaves
 * the block the next conversation opens on. Quest progress comes from the player's Switches
 * component, which must be fetched in Start or OnTriggerEnter before any block that reads it is
 * shown. The remaining public methods change the NPC's hostility, faction or name, or switch this
 * script off for a given player class.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Dialogue script for one NPC; it expects PNJDialogue and PNJ components on the same GameObject,
/// because Start fetches both by name and every block goes through the dialogue component.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/directeurAcademieArcherKnight")]
public class directeurAcademieArcherKnight : MonoBehaviour
{
	/// <summary>
	/// The player's Switches component, which holds the quest and story flags read by HasSwitch and
	/// set by AddQuest; it stays null until Start (with displayRightAway) or OnTriggerEnter assigns
	/// it, and block 0 already calls it.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// The dialogue component that owns the current block number (blocDisplayed), draws text and
	/// choices, and returns the selected choice index.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	/// <summary>
	/// The NPC component whose hostility, faction flags and names are changed by AttackPlayer,
	/// ChangeFaction and ChangeName.
	/// </summary>
	private PNJ scriptPNJ;

	/// <summary>
	/// Player stats component, taken from the same object as Switches and refreshed together with
	/// it.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player inventory component, refreshed together with the other player references.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// Lines of NPC speech for the current block, one array per language; each block pushes two
	/// entries into each.
	/// </summary>
	private Array textLine = new Array();
	private Array textLineEn = new Array();

	/// <summary>
	/// Set from ValidateChoice only when Enter is pressed, then compared against 0, 1 or 2 to pick
	/// the next block.
	/// </summary>
	private int choixFait; // le choix fait dans le dialogue en cours
	/// <summary>
	/// ClearArrays sizes both choice arrays to this count; the shown blocks push at most three
	/// choices and the error blocks write indices 0 and 1, so values below 3 leave fewer slots than
	/// the blocks fill.
	/// </summary>
	public int numberOfChoicesMax = 4; // le nombre max de choix de reponse dans un dialogue
	/// <summary>
	/// Choice labels for the current block, one array per language; the position of a label is the
	/// index ValidateChoice hands back for it.
	/// </summary>
	private Array choices = new Array();
	private Array choicesEn = new Array();

	private int language; // 1 = fr, 0 = en

	private string playerName; // nom du joueur actuel

	/// <summary>
	/// Read only by VerifyClass, which turns this component off when the player's class matches a
	/// set flag.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	/// <summary>
	/// Last class index passed to VerifyClass, stored whether or not the component was disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Caches the two NPC components; the player references are fetched here only when the dialogue
	/// opens at once, otherwise OnTriggerEnter fetches them.
	/// </summary>
	public void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");

		// With displayRightAway the dialogue can show before any trigger contact, so the player
		// object is found by its "Player" tag now, ensuring Switches is set before Dialogue reads
		// it.
		if(scriptPNJDial.displayRightAway)
		{
			GameObject gameObjectPlayer = GameObject.FindWithTag("Player"); // on recupere le joueur

			playerName = ((StatsPlayer)gameObjectPlayer.GetComponent("StatsPlayer")).playerName; // et le nom du joueur. Pas utilise actuellement
			Switches = (Switches)gameObjectPlayer.GetComponent("Switches"); // pareil pour les switchs, que l'on utilise pour les quetes ou le choix du joueur qui conditionnera des evenements plus tard dans le jeu

			Inventaire = (Inventory)gameObjectPlayer.GetComponent("Inventory"); // Utile pour quasiment toutes les fonctions possible dans les dialogues
			scriptStatsPlayer = (StatsPlayer)gameObjectPlayer.GetComponent("StatsPlayer");

			// Missing preference defaults to 0, so the English arrays are shown until the player
			// stores 1.
			language = PlayerPrefs.GetInt("Language",0); // 1 = fr, 0 = en
		}

	}


	/// <summary>
	/// Dialogue runs every frame while the component is displayed, so each block's arrays are
	/// rebuilt on every frame and input is polled through GetKeyDown.
	/// </summary>
	public void Update()
	{
		if(scriptPNJDial.displayed == true)
		{
			Dialogue();
		}
	}


	/// <summary>
	/// One branch per block number; each branch pushes two speech lines and its choices in both
	/// languages, sends the active language's arrays to Text and Choice, and on Enter validates the
	/// choice, clears every array and routes with Jump (same conversation) or End (close and set
	/// the next opening block). Numbers with no branch fall into the final error branch.
	/// </summary>
	public void Dialogue() // quand c'est le dialogue du NPC
	{
		// Block 0, the greeting: the normal opening, and the block End(0) returns to.
		if(scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Bonjour !");
			textLine.Push("Vous visitez l'Academie ?");
			choices.Push("Oui");
			// A single space is pushed when an option is unavailable so that later options keep
			// their index; here the mage option stays at index 2 whether or not the Jimmy option
			// is shown.
			if((Switches.HasSwitch("jimmyStory") || Switches.HasSwitch("jimmyTruthDiscovered")) && !Switches.HasSwitch("jimmyQuestEnded")){choices.Push("A propos de Jimmy...");} else {choices.Push(" ");}
			if(!Switches.HasSwitch("findHairyPolter")){choices.Push("Je recherche quelqu'un, un mage");}else{choices.Push(" ");}

			textLineEn.Push("Hello.");
			textLineEn.Push("You are visiting the Academy ?");
			choicesEn.Push("Yes");
			if((Switches.HasSwitch("jimmyStory") || Switches.HasSwitch("jimmyTruthDiscovered")) && !Switches.HasSwitch("jimmyQuestEnded")){choicesEn.Push("About Jimmy...");} else {choicesEn.Push(" ");}
			if(!Switches.HasSwitch("findHairyPolter")){choicesEn.Push("I'm looking for someone, a mage");}else{choicesEn.Push(" ");}

			// After handing the active arrays to the dialogue component they are replaced with
			// empty ones; without this the Push calls on the next frame would append to this
			// frame's lines and repeat them.
			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			// GetKeyDown is true only on the frame the key goes down, so each press validates once
			// even though this code runs every frame.
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// Index of the highlighted choice, counted in the order the choices were pushed
				// above.
				choixFait = scriptPNJDial.ValidateChoice();
				// Clearing before routing means the next block, drawn on the following frame,
				// starts from empty arrays.
				ClearArrays();
				// Choice 0 ("Yes") leads to the scolding path: block 1, then 3, which ends the
				// talk and reopens at block 4.
				if(choixFait==0){Jump(1);}
				// si le joueur a le switch jimmyStory ou jimmyTruthDiscovered mais pas jimmyQuestEnded (quete terminé) alors le bloc de texte sera le 2
				if(choixFait==1){if((Switches.HasSwitch("jimmyStory") || Switches.HasSwitch("jimmyTruthDiscovered")) && !Switches.HasSwitch("jimmyQuestEnded")){Jump(2);} else if(!Switches.HasSwitch("jimmyStory") && !Switches.HasSwitch("jimmyTruthDiscovered") || Switches.HasSwitch("jimmyQuestEnded")){Jump(0);}} // sinon ça sera le même bloc de texte
				// Choice 2 starts the mage search at block 20 while "findHairyPolter" is absent;
				// once that switch exists the slot holds a blank, and picking it keeps the block
				// at 0.
				if(choixFait==2 && !Switches.HasSwitch("findHairyPolter")){Jump(20);} else if(choixFait==2 && Switches.HasSwitch("findHairyPolter")){Jump(0);}
			}


		}


		else if(scriptPNJDial.blocDisplayed == 1)
		{
			// Block 1: a single choice that always continues to block 3.
			textLine.Push("D'accord, d'accord.");
			textLine.Push("Vous savez que ça ne vous donne pas tous les droits?");
			choices.Push("Oui mais je...");

			textLineEn.Push("Ok... ok...");
			textLineEn.Push("You know it does not give you all rights ?");
			choicesEn.Push("Yes but I...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Only one choice exists, so index 0 is the only route.
				if(choixFait==0){Jump(3);}
			}

		}

		else if(scriptPNJDial.blocDisplayed == 2)
		{
			// Block 2, reached from the greeting while the Jimmy story is active; the second
			// choice appears only with "jimmyTruthDiscovered".
			textLine.Push("Ecoutez, cette affaire ne regarde que l'Académie...");
			textLine.Push("N'essayez pas d'enquêter, nos propres gardes sont sur l'affaire.");
			choices.Push("D'accord");
			if(Switches.HasSwitch("jimmyTruthDiscovered")){choices.Push("Je sais pour le ragoùt...");} else {choices.Push(" ");}

			textLineEn.Push("Listen, this case concerns only the Academy...");
			textLineEn.Push("Do not try to investigate. Our own guards are on the case.");
			choicesEn.Push("Alright");
			if(Switches.HasSwitch("jimmyTruthDiscovered")){choicesEn.Push("I know about the stew...");} else {choicesEn.Push(" ");}

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 closes the dialogue and reopens at the greeting.
				if(choixFait==0){End(0);}
				// Picking the blank second slot (switch absent) jumps back to block 2, so nothing
				// changes on screen.
				if(choixFait==1 && Switches.HasSwitch("jimmyTruthDiscovered")){Jump(5);}else if(choixFait==1 && !Switches.HasSwitch("jimmyTruthDiscovered")){Jump(2);}
			}


		}


		else if(scriptPNJDial.blocDisplayed == 3)
		{
			// Block 3: the NPC throws the player out.
			textLine.Push("Alors, SOOOOORTEEEZZ DE... *Reprend son souffle*");
			textLine.Push("...MON BUREAUUUUUUUUU !!!");
			choices.Push("D'accord d'accord !");

			textLineEn.Push("So, GET THE HELL OUT OF... * Get his breath back *");
			textLineEn.Push("...MY OFFICE !!!");
			choicesEn.Push("Ok... ok...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// End(4) closes the dialogue, and the next conversation opens at block 4 instead
				// of the greeting.
				if(choixFait==0){End(4);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 4)
		{
			// Block 4, the opening after being thrown out; options 1 and 2 follow the same
			// blank-placeholder rule as block 0.
			textLine.Push("Encore là ?!");
			textLine.Push("Je croyais vous avoir dit de...");
			choices.Push("...");
			if(Switches.HasSwitch("jimmyTruthDiscovered")){choices.Push("Je sais tout pour Jimmy !");} else {choices.Push(" ");}
			if(!Switches.HasSwitch("findHairyPolter")){choices.Push("Je cherche quelqu'un ! Un mage");}else{choices.Push(" ");}

			textLineEn.Push("You're still here ?!");
			textLineEn.Push("I thought I told you to...");
			choicesEn.Push("...");
			if(Switches.HasSwitch("jimmyTruthDiscovered")){choicesEn.Push("I know everything about Jimmy !");} else {choicesEn.Push(" ");}
			if(!Switches.HasSwitch("findHairyPolter")){choicesEn.Push("I'm looking for someone ! A mage");}else{choicesEn.Push(" ");}

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 goes to block 8, which ends again at block 4, so a player who keeps
				// picking "..." loops between blocks 4 and 8 across conversations.
				if(choixFait==0){Jump(8);}
				// With "jimmyTruthDiscovered" the confrontation at block 5 starts; the blank slot
				// re-targets block 4 and nothing happens.
				if(choixFait==1 && Switches.HasSwitch("jimmyTruthDiscovered")){Jump(5);}else if(choixFait==1 && !Switches.HasSwitch("jimmyTruthDiscovered")){Jump(4);}
				// Same mage-search entry as the greeting, but a blank slot stays on block 4.
				if(choixFait==2 && !Switches.HasSwitch("findHairyPolter")){Jump(20);} else if(choixFait==2 && Switches.HasSwitch("findHairyPolter")){Jump(4);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 5)
		{
			// Block 5, the start of the confrontation, always followed by block 6.
			textLine.Push("Oh... Je...");
			textLine.Push("Hé bien?");
			choices.Push("Hum... Ben...");

			textLineEn.Push("Oh... I... Er...");
			textLineEn.Push("Well ?");
			choicesEn.Push("Hem... well... You...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(6);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 6)
		{
			// Block 6: choice 0 (blackmail) leads through 7 and 13, choice 1 (help) through 9 and
			// 10; both paths can end by giving the "mauvaiseHerbe" quest.
			textLine.Push("Je vois !");
			textLine.Push("Vous comptez me faire chanter c'est ça?");
			choices.Push("Ben... oui");
			choices.Push("Non non, je venais proposer mon aide");

			textLineEn.Push("I see !");
			textLineEn.Push("You expect to blackmail me, right ?");
			choicesEn.Push("Well... yes");
			choicesEn.Push("No, no. I came to propose my help");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(7);}
				if(choixFait==1){Jump(9);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 7)
		{
			// Block 7, reached by choosing blackmail; it continues to block 13.
			textLine.Push("Ecoutez, tout le monde déteste déja les mages...");
			textLine.Push("Alors votre histoire, vous pourriez aussi bien en inventer une plus sensationnelle que ça ne changerait rien.");
			choices.Push("...");

			textLineEn.Push("Listen, everyone already hates the mages...");
			textLineEn.Push("So your story, you might as well make one more sensational that it would not change a thing.");
			choicesEn.Push("...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(13);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 8)
		{
			// Block 8, reached from block 4's "..." choice; it ends the talk and keeps block 4 as
			// the next opening.
			textLine.Push("SOOOOORTIIIIR DE MON BUREAAAU !!");
			textLine.Push("Nom de Myrne, que j'aime crier cette phrase...");
			choices.Push("...");

			textLineEn.Push("GET OUUUT OF MYYY OFFIIIIIICE !!!");
			textLineEn.Push("By the Myrne ! I love screaming this...");
			choicesEn.Push("...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){End(4);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 9)
		{
			// Block 9, reached by offering help; it leads into the quest briefing at block 10.
			textLine.Push("Oh... D'accord, d'accord.");
			textLine.Push("Voilà tout ce que je sais:");
			choices.Push("...");

			textLineEn.Push("Oh... Alright, alright...");
			textLineEn.Push("Here's all I know:");
			choicesEn.Push("...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(10);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 10)
		{
			// Block 10, the quest briefing, shared by the help path (from 9) and by accepting at
			// block 13.
			textLine.Push("Ce qu'on recherche c'est une expérience de botanique ayant mal tournée.");
			textLine.Push("Cette créature doit sans doute se cacher dans la forêt de l'Académie.");
			choices.Push("Ok");

			textLineEn.Push("What we seek is an experience of botanical that went badly.");
			textLineEn.Push("This creature is probably hiding in the forest of the Academy.");
			choicesEn.Push("Ok");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(11);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 11)
		{
			// Block 11, the last briefing block.
			textLine.Push("Si elle n'est pas déja morte, c'est une abomination génétique après tout.");
			textLine.Push("Enfin soit, trouvez là et tuez-là, si ce n'est déja fait.");
			choices.Push("D'accord");

			textLineEn.Push("If it is not already dead, it is a genetic abomination after all.");
			textLineEn.Push("Anyway, find it and kill it, if not already done.");
			choicesEn.Push("No problem");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// The quest is added before End, and the dialogue then reopens at block 12 to ask
				// for progress.
				if(choixFait==0){Switches.AddQuest("mauvaiseHerbe"); End(12);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 12)
		{
			// Block 12, the progress check; the "Yes" option appears only when
			// "mauvaiseHerbeKilled" is set.
			textLine.Push("Tiens ! Toujours en vie ?");
			textLine.Push("Vous avez trouvé ce... cette chose ?");
			choices.Push("Pas encore");
			if(Switches.HasSwitch("mauvaiseHerbeKilled")){choices.Push("Oui");} else {choices.Push(" ");}

			textLineEn.Push("Oh, you're still alive !");
			textLineEn.Push("Did you find this... this thing ?");
			choicesEn.Push("Not yet");
			if(Switches.HasSwitch("mauvaiseHerbeKilled")){choicesEn.Push("Yes");} else {choicesEn.Push(" ");}

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 closes the dialogue but keeps block 12 as the opening, so the check
				// repeats next time.
				if(choixFait==0){End(12);} // si le joueur n'a pas encore d'ennemit dans la quete, on le renvoit simplement au dialogue 12
				// With the kill switch the reward path (17, 18) starts; a blank slot re-targets
				// block 12 and the dialogue stays open.
				if(choixFait==1 && Switches.HasSwitch("mauvaiseHerbeKilled")){Jump(17);}else if(choixFait==1 && !Switches.HasSwitch("mauvaiseHerbeKilled")){Jump(12);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 13)
		{
			// Block 13, reached from block 7: choice 0 accepts and reuses the briefing at block
			// 10, choice 1 objects and goes through 14 and 15.
			textLine.Push("*Soupire*");
			textLine.Push("Si vous voulez vraiment faire quelque chose d'utile, traquez plutôt la chose qui a fait ça.");
			choices.Push("D'accord !");
			choices.Push("Vous ne devriez pas vous en occupez vous-même ?");

			textLineEn.Push("*Sigh*");
			textLineEn.Push("If you really want to do something useful, you'd rather hunt down the thing that did this.");
			choicesEn.Push("I'll do it");
			choicesEn.Push("Isn't it your responsibility ?");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(10);} // on peut réutiliser le bloc de texte 10 pour ne pas le dupliquer ici
				if(choixFait==1){Jump(14);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 14)
		{
			// Block 14, the NPC's reply to the objection; it continues to block 15.
			textLine.Push("Oui, oui, sans doute.");
			textLine.Push("Malheureusement tous nos gardes sont occupés à repousser les assauts de paysans.");
			choices.Push("Hein ?");

			textLineEn.Push("Yeah, yeah, sure.");
			textLineEn.Push("Unfortunately all our guards are busy fend off peasants.");
			choicesEn.Push("Huh ?");
			
			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(15);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 15)
		{
			// Block 15, which continues to block 16 where the quest is handed out.
			textLine.Push("Ces gens essayent de brûler l'Académie trois fois par jour, c'est lassant...");
			textLine.Push("Et nos deux derniers gardes sont occupés à bloquer l'entrée de la forêt.");
			choices.Push("Je vais traquer cette bête !");

			textLineEn.Push("These people are trying to burn down the Academy three times a day. It's tiresome...");
			textLineEn.Push("And our last two guards are employed to block the access to the forest.");
			choicesEn.Push("I'll track down this beast !");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(16);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 16)
		{
			// Block 16, the end of the objection path; it adds the same quest as block 11 and also
			// reopens at block 12.
			textLine.Push("Ce serait bien urbain.");
			textLine.Push("Si vous survivez, j'aurai peut-être une petite récompense pour vous.");
			choices.Push("Chouette !");

			textLineEn.Push("It would be nice.");
			textLineEn.Push("If you survive, I may have a little reward for you.");
			choicesEn.Push("Nice !");
			
			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Switches.AddQuest("mauvaiseHerbe"); End(12);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 17)
		{
			// Block 17, the first reward block, reached from block 12 once the kill switch is set.
			textLine.Push("Peut-être vous ai-je mal jugé.");
			textLine.Push("Vous avez l'air moins cinglé que tous ces paysans en colère...");
			choices.Push("...merci...");

			textLineEn.Push("Maybe I've misjudged you.");
			textLineEn.Push("You look less crazy that all these angry peasants...");
			choicesEn.Push("...thank you...");



			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(18);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 18)
		{
			// Block 18, the reward block.
			textLine.Push("Vous avez rendu un grand service à l'Académie.");
			textLine.Push("Tenez, je sais déja tout et n'ai plus rien à faire de ce point de compétence...");
			choices.Push("Wow ! Merci !");

			textLineEn.Push("You have done a great service to the Academy.");
			textLineEn.Push("Look, I already know everything and have nothing to do with this skill point...");
			choicesEn.Push("Wow ! Thanks !");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// EndOfQuest runs as a coroutine on this component; the dialogue then closes and
				// reopens at block 19, so the reward path is not offered again from block 12.
				if(choixFait==0){StartCoroutine(Switches.EndOfQuest("mauvaiseHerbe")); End(19);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 19)
		{
			// Block 19, the opening after the quest is finished; the second option shows only
			// while "findHairyPolter" is absent.
			textLine.Push("J'ai pas mal de travail alors...");
			textLine.Push("SOR~ sortez de mon bureau s'il vous plait.");
			choices.Push("Au revoir");
			if(!Switches.HasSwitch("findHairyPolter")){choices.Push("Encore une chose...");}else{choices.Push(" ");}

			textLineEn.Push("I have a lot of work to do, so...");
			textLineEn.Push("GET O~ Get out of my office, please.");
			choicesEn.Push("Goodbye");
			if(!Switches.HasSwitch("findHairyPolter")){choicesEn.Push("One more thing...");}else{choicesEn.Push(" ");}

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 0 keeps block 19 as the opening for every later conversation.
				if(choixFait==0){End(19);}
				// The extra option goes to block 30, which leads into the mage search at 20; a
				// blank slot keeps block 19 and the dialogue open.
				if(choixFait==1 && !Switches.HasSwitch("findHairyPolter")){Jump(30);} else if(choixFait==1 && Switches.HasSwitch("findHairyPolter")){Jump(19);}
			}

		}





		else if(scriptPNJDial.blocDisplayed == 20)
		{
			// Block 20, the shared entry to the mage search, reached from blocks 0, 4 and 30.
			textLine.Push("Vous êtes au bon endroit !");
			textLine.Push("De qui s'agit-il ?");
			choices.Push("C'est un mage habillé en noir, et il est borgne");

			textLineEn.Push("You're at the right place !");
			textLineEn.Push("Who is it ?");
			choicesEn.Push("This is a mage dressed in black, and he is one eyed");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Routes through block 31 before the answer in block 21.
				if(choixFait==0){Jump(31);}
			}

		}




		else if(scriptPNJDial.blocDisplayed == 21)
		{
			// Block 21: choice 0 explains who else is looking (22, 23, 24), choice 1 asks for a
			// location (28, 29); both meet at block 25.
			textLine.Push("Ah ! Aucun doute vous parlez de l'Instructeur dans ce cas. Tout le monde l'appelle comme ça ici.");
			textLine.Push("Et tout le monde le cherche soudainement...");
			choices.Push("Tout le monde ?");
			choices.Push("Où puis-je le trouver ?");

			textLineEn.Push("Ah! No doubt you speak about the Instructor then. Everyone call him like that here.");
			textLineEn.Push("Everyone's looking for him suddenly...");
			choicesEn.Push("Everyone ?");
			choicesEn.Push("Where can I find him ?");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(22);}
				if(choixFait==1){Jump(28);}
			}

		}

		else if(scriptPNJDial.blocDisplayed == 22)
		{
			// Block 22, the first step of the "Everyone ?" branch; it continues to block 23.
			textLine.Push("Un de nos élèves a terminé son instruction avec lui aujourd'hui.");
			textLine.Push("Peu de temps après il s'est mis à sa recherche je ne sais trop pourquoi...");
			choices.Push("...");

			textLineEn.Push("One of our students has completed his education with him today.");
			textLineEn.Push("Shortly after he started looking for him I don't know why...");
			choicesEn.Push("...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(23);}
			}
		}


		else if(scriptPNJDial.blocDisplayed == 23)
		{
			// Block 23, which continues to block 24.
			textLine.Push("Une histoire de parapluie je crois.");
			textLine.Push("En tout cas il semble que l'Instructeur soit parti en voyage. Il aurait pu me prévenir...");
			choices.Push("Où est-il maintenant?");

			textLineEn.Push("Something to do with an umbrella if I remember correctly.");
			textLineEn.Push("Anyway, it seems that the instructor is away on a trip. He could have told me...");
			choicesEn.Push("Where is he now ?");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(24);}
			}
		}


		else if(scriptPNJDial.blocDisplayed == 24)
		{
			// Block 24, the last step before the shared block 25.
			textLine.Push("Je ne sais pas du tout où il se trouve, il ne m'a pas prévenu de son départ.");
			textLine.Push("Mais je connais quelqu'un qui devrait savoir où le trouver.");
			choices.Push("Vraiment ?");

			textLineEn.Push("I have no idea, he did not tell me he was leaving.");
			textLineEn.Push("But I know someone who should know where to find him.");
			choicesEn.Push("Really ?");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(25);}
			}
		}


		else if(scriptPNJDial.blocDisplayed == 25)
		{
			// Block 25, shared by both branches of block 21; it continues to block 26.
			textLine.Push("Hairy Polter. C'est un mage lui-aussi et un bon ami de l'Instructeur.");
			textLine.Push("Il habite la ville de Syl, en Sydoril Occidental.");
			choices.Push("D'accord ! Merci");

			textLineEn.Push("Hairy Polter. This is a mage himself and also a good friend of the Instructor.");
			textLineEn.Push("He lives in Syl, in Western Sydoril.");
			choicesEn.Push("Ok. thanks !");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(26);}
			}
		}


		else if(scriptPNJDial.blocDisplayed == 26)
		{
			// Block 26, which continues to the closing block 27.
			textLine.Push("Le portail dans la cours déconne un peu en ce moment mais vous avez de la chance !");
			textLine.Push("Il est bloqué sur Tyluri qui se trouve justement près de Syl.");
			choices.Push("Pratique...");
			textLineEn.Push("The portal in the yard doesn't work very well for the moment. But you're in luck !");
			textLineEn.Push("It's stuck on Tyluri which is near Syl.");
			choicesEn.Push("Convenient...");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(27);}
			}
		}


		else if(scriptPNJDial.blocDisplayed == 27)
		{
			textLine.Push("Bonne chance !");
			// Block 27, the end of the mage search.
			textLine.Push("Et si vous trouvez l'Instructeur, dites-lui qu'il ne sera pas payé ce mois-ci s'il ne revient pas !");
			choices.Push("Heu... oui");

			textLineEn.Push("Good luck !");
			textLineEn.Push("And if you find the Instructor, tell him he will not be paid this month if he doesn't come back !");
			choicesEn.Push("Er... ok");


			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Adding "findHairyPolter" removes the mage-search option from blocks 0, 4 and 19
				// by turning it into a blank slot; the next opening is the greeting.
				if(choixFait==0){Switches.AddQuest("findHairyPolter"); End(0);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 28)
		{
			textLine.Push("Je ne sais pas. Il est apparement parti en voyage aujourd'hui-même.");
			textLine.Push("Et il ne m'a même pas prévenu. C'est un de nos élèves qui le recherche également qui m'a prévenu.");
			choices.Push("Quelqu'un d'autre le cherche ?");

			textLineEn.Push("I don't know. Apparently he went on a journey today.");
			textLineEn.Push("And he did not even tell me. This is one of our students who's also seeking him that told me.");
			choicesEn.Push("I'm not the only one to seek him ?");


			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(29);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 29)
		{
			// Block 29, which rejoins the other branch at block 25 without repeating its text.
			textLine.Push("Cet élève le cherche pour lui rendre un parapluie si je me rappelle bien.");
			textLine.Push("Enfin bref, je connais quelqu'un qui devrait savoir où le trouver.");
			choices.Push("Ah ?!");

			textLineEn.Push("This student want to bring him back is umbreall if I remember correctly.");
			textLineEn.Push("Anyway, I know someone who should know where to find him.");
			choicesEn.Push("Ah ?!");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(25);} // c'est le meme bloc que le 25
			}
		}




		else if(scriptPNJDial.blocDisplayed == 30)
		{
			// Block 30, reached from block 19's extra option; it leads into block 20.
			textLine.Push("Oui ?");
			textLine.Push("En quoi puis-je vous aider ?");
			choices.Push("Je recherche un mage en particulier");

			textLineEn.Push("Yes ?");
			textLineEn.Push("How can I help you ?");
			choicesEn.Push("I'm looking for a mage in particular");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(20);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 31)
		{
			// Block 31, between the description at block 20 and the answer at block 21.
			textLine.Push("Borgne ?");
			textLine.Push("Il ne serait pas plutot aveugle ?");
			choices.Push("Je ne l'ai plus vu depuis un moment, c'est possible");

			textLineEn.Push("One eyed ?");
			textLineEn.Push("You mean blind ?");
			choicesEn.Push("I didn't see him for a while, it could be him");

			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices); textLine = new Array(); choices = new Array();} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn); textLineEn = new Array(); choicesEn = new Array();}

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){Jump(21);}
			}

		}


		else if(scriptPNJDial.blocDisplayed == 2000) // un bloc d'erreur
		{
			// The error text is written by index into the arrays ClearArrays has just rebuilt,
			// instead of by Push.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@dialogues.example ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";


			textLineEn[0] = "### Error in the dialogue ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			textLineEn[1] = "### Thanks to feed back to the dev: support@dialogues.example ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";


			// Unlike the normal blocks, the choice arrays are not replaced after display.
			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);}
			textLine = new Array();

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Choice 1 also prints a hint to the console before ending.
				if(choixFait==0){End(0);}else if(choixFait==1){print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");End(0);} // les printf sont la pour ne pas obliger le programme de remplir les 3 cases des choix d'un dialogue
			}
			// This runs outside the key check, so the warning is logged on every frame the error
			// block is shown.
			Debug.LogWarning(name + ".js | Un choix n'est pas assigné");

		}
		else
		{
			// Fallback for any block number with no branch above, for example a Jump or End target
			// that has not been written; it shows the same error screen as block 2000.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@dialogues.example ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";


			textLineEn[0] = "### Error in the dialogue ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			textLineEn[1] = "### Thanks to feed back to the dev: support@dialogues.example ###"; // attention c'est le max de la capacité d'affichage du dialogue dans la fenetre, ne pas mettre plus de texte sur cette ligne
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";


			if(language==1){scriptPNJDial.Text(textLine); scriptPNJDial.Choice(choices);} else {scriptPNJDial.Text(textLineEn); scriptPNJDial.Choice(choicesEn);}
			textLine = new Array();

			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if(choixFait==0){End(0);}else if(choixFait==1){print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");End(0);} // les printf sont la pour ne pas obliger le programme de remplir les 3 cases des choix d'un dialogue
			}
			// Logs the unknown block number each frame, to help find a bad jump target.
			Debug.LogWarning(name + ".js | Le bloc de texte "+scriptPNJDial.blocDisplayed+" n'existe pas");
		}
	}






	/// <summary>
	/// Resets all four arrays between blocks: each choice array gets numberOfChoicesMax slots (4 by
	/// default) and the text arrays become empty.
	/// </summary>
	public void ClearArrays()
	{
		choices = new Array(new string[numberOfChoicesMax]);
		choicesEn = new Array(new string[numberOfChoicesMax]);
		textLine = new Array();
		textLineEn = new Array();

		// Fills every slot of the French choice array with an empty string, so an index a block
		// does not fill shows as nothing.
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty; // remettre a zero le tableau de choix des réponses
		}

		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}




	/// <summary>
	/// Moves within the open conversation: Dialogue reads blocDisplayed again on the next frame and
	/// draws the new block.
	/// </summary>
	public void Jump(int nextHop) // pour passer d'un block de dialogue à un autre
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation: it starts hiding the dialogue, stores nextHop as the block the
	/// dialogue shows when it is next opened, clears the arrays and calls Save on the dialogue
	/// component.
	/// </summary>
	public void End(int nextHop) // pour terminer le dialogue prochainement et se diriger vers un bloc de texte direct
	{
		// Display is a coroutine on the dialogue component, so it is started from here and runs
		// over later frames.
		StartCoroutine(scriptPNJDial.Display(false));

		scriptPNJDial.blocDisplayed = nextHop;

		ClearArrays();
		scriptPNJDial.Save();
	}





	/// <summary>
	/// Turns the NPC hostile: it sets hatePlayer and starts AddToEnemies on the object tagged
	/// "Player".
	/// </summary>
	public void AttackPlayer() // le PNJ attaquera le joueur
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	/// <summary>
	/// Resets all five faction flags and then sets the one that matches the name; a name that
	/// matches none of the five leaves every flag false.
	/// </summary>
	public void ChangeFaction(string faction)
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
			// Hostile factions ("evilNPC", "monster") also disable the dialogue component, so the
			// NPC can no longer be talked to.
			scriptPNJDial.enabled = false;
		}
		else if(faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if(faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		}
	}
	/// <summary>
	/// Stores both language names on the NPC; the dialogue component repositions and reloads its
	/// name only when its current name matches neither new name, for example going from "Directeur"
	/// to "Recteur"/"Rector".
	/// </summary>
	public void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;

		if(scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}






	// :: COLLIDER ::
	public void OnMouseDown()
	{
		// Clicking the NPC reloads the language so a change made in settings applies to the next
		// block drawn.
		language = PlayerPrefs.GetInt("Language",0); // on met a jour la langue utilise en dialogue
	}
	public void OnTriggerEnter(Collider col)
	{
		// The root's tag is checked so a collider on any child of the player object also counts.
		if(col.transform.root.tag == "Player")
		{
			// Refreshes all player references from the object that entered, the same set Start
			// fetches when displayRightAway is on.
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)col.transform.root.GetComponent("Switches");

			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");

			language = PlayerPrefs.GetInt("Language",0); // 1 = fr, 0 = en
		}

	}


	/// <summary>
	/// Disables this whole component (Unity then stops calling Update, so no block is shown) when
	/// the class index matches a set flag: 0 with disableIfMage, 1 with disableIfArcher, 2 with
	/// disableIfKnight; any other index disables nothing.
	/// </summary>
	public void VerifyClass(int classeJoueur) // on recupere la classe du joueur pour savoir quel dialogue desactiver
	{
		if(classeJoueur==0 && disableIfMage)
		{
			enabled = false;
		}
		else if(classeJoueur==1 && disableIfArcher)
		{
			enabled = false;
		}
		else if(classeJoueur==2 && disableIfKnight)
		{
			enabled = false;
		}
		// Recorded even when the component stays enabled or has just been disabled.
		playerClass = classeJoueur;
	}


}
