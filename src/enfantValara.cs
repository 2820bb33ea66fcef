/*
 * Drives one NPC's branching conversation through the PNJDialogue component on the same object.
 * While the dialogue is displayed, Update calls Dialogue once per frame. Dialogue picks the block
 * numbered by scriptPNJDial.blocDisplayed, pushes that block's lines and choices, and hands them
 * to PNJDialogue. On Return or keypad Enter it reads the selected index and moves on with Jump or
 * End. Blocks 0 to 11 form a chain with one choice each; later blocks branch, unlock or record
 * topics with the player's Switches, and End makes block 12 the restart point before saving.
 * Player references and the language setting are cached in Start or when the player enters the
 * trigger, and they must be set before block 13 reads Switches.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Registers the component under the dialogue scripts menu. Apart from the line buffers, the
/// conversation position lives in PNJDialogue.blocDisplayed, not in this class.
/// </summary>
[AddComponentMenu("Scripts/- Dialogues/enfantValara")]
public class enfantValara : MonoBehaviour {
	
	// The Dialog script
	
	private Switches Switches;
	
	/// <summary>
	/// Same-object dialogue component. It holds blocDisplayed and displayed, renders text and
	/// choices, and returns the selected choice index.
	/// </summary>
	private PNJDialogue scriptPNJDial;
	/// <summary>
	/// Same-object NPC component whose hatred, faction flags and names are changed by AttackPlayer,
	/// ChangeFaction and ChangeName.
	/// </summary>
	private PNJ scriptPNJ;
	/// <summary>
	/// Cached from the player together with Switches, either in Start or in OnTriggerEnter.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	
	// The different lines
	private Array textLine = new Array();
	/// <summary>
	/// Line buffers for the current block, refilled from empty on every frame the block is shown.
	/// The plain arrays are passed when language is 1, the En arrays otherwise.
	/// </summary>
	private Array textLineEn = new Array();
	
	/// <summary>
	/// Index returned by ValidateChoice: 0 is the first choice pushed for the block, 1 the second.
	/// </summary>
	private int choixFait;
	
	// Max number of choice (In case you want to create a few more choices, without wanting to change everything each time)
	// Be aware of enough space to display the text and the choices though ;)
	public int numberOfChoicesMax = 4;
	
	/// <summary>
	/// Choice buffers. ClearArrays replaces them with fixed arrays of numberOfChoicesMax slots, so
	/// the error blocks, which write indexes 0 and 1, need that value to be at least 2.
	/// </summary>
	private Array choices = new Array();
	private Array choicesEn = new Array();
	
	/// <summary>
	/// Read from the PlayerPrefs key "Language" with default 0. Only the value 1 selects the first
	/// set of arrays; every other value selects the En set.
	/// </summary>
	private int language;
	
	private string playerName;
	
	/// <summary>
	/// Read by VerifyClass: when the class index passed there matches a set flag, this component
	/// disables itself.
	/// </summary>
	public bool disableIfMage = false;
	public bool disableIfArcher = false;
	public bool disableIfKnight = false;
	
	/// <summary>
	/// Last class index given to VerifyClass, stored whether or not it disabled the component.
	/// </summary>
	private int playerClass;
	
	public void Start()
	{
		// Both same-object components are fetched unconditionally, but the player is looked up
		// only when displayRightAway is set; otherwise OnTriggerEnter fills the same fields later.
		scriptPNJDial = this.GetComponent<PNJDialogue>();
		scriptPNJ = this.GetComponent<PNJ>();
		if(scriptPNJDial.displayRightAway)
		{
			// FindWithTag returns an active object tagged Player; its StatsPlayer, Switches and
			// Inventory are cached.
			GameObject player = GameObject.FindWithTag("Player");
			playerName = player.GetComponent<StatsPlayer>().playerName;
			this.Switches = player.GetComponent<Switches>();
			Inventaire = player.GetComponent<Inventory>();
			scriptStatsPlayer = player.GetComponent<StatsPlayer>();
			// Same key and default as OnMouseDown and OnTriggerEnter, so with no stored setting
			// the value is 0 and the En arrays are shown.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Runs Dialogue once per frame, and only while PNJDialogue reports the dialogue as displayed,
	/// so the Enter key is polled only then.
	/// </summary>
	public void Update()
	{
		if(scriptPNJDial.displayed)
			Dialogue();
	}
	
	/// <summary>
	/// A chain of else-if tests on blocDisplayed with one branch per block; any number with no
	/// branch falls to the final else. Each branch keeps the same order: push lines and choices,
	/// display the selected language, reset the buffers, then on Enter validate, clear and set the
	/// next block. The new block is set during this frame, so it is first drawn on the next one.
	/// </summary>
	public void Dialogue() 
	{
		// Block 0 is where a fresh conversation starts, and where the error blocks return through
		// End(0).
		if(scriptPNJDial.blocDisplayed == 0)
		{
			// Texte puis Choix
			textLine.Push("Ah !!!");
			// Lines are pushed again on every frame. Without the reset after display they would
			// pile up: two lines per frame would give 120 entries after one second at 60 frames.
			textLine.Push("Est-ce que t'es un démon ?!");
			choices.Push("Heu, non, pas que je sache");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				// The buffers are handed over first, and only then replaced with fresh arrays, so
				// next frame's pushes start from zero.
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				// Any language value other than 1 takes this branch.
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				// GetKeyDown is true only on the frame the key goes down, so holding Enter
				// validates once. ValidateChoice returns the index of the choice the player has
				// selected.
				choixFait = scriptPNJDial.ValidateChoice();
				
				// Buffers are cleared before the jump, so the next block starts from empty arrays.
				ClearArrays();
				
				// With only one choice, index 0 is the only value that leads on; any other index
				// leaves blocDisplayed unchanged, and the block simply shows again.
				if(choixFait == 0)// Heu, non, pas que je sache
				{
					// Jump only changes the block number; the dialogue window stays open and
					// nothing is saved.
					Jump(1);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 1)
		{
			// Texte puis Choix
			textLine.Push("Mais... Ton visage ?");
			// Blocks 1 to 10 each offer one choice and advance by one, 1 to 2 up to 10 to 11; each
			// can only be reached from the block before it.
			textLine.Push("Tu vis à la Surface ?");
			choices.Push("La surface ?");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// La surface ?
				{
					Jump(2);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 2)
		{
			// Texte puis Choix
			textLine.Push("...Ok donc là c'est sûr, tu vis à la Surface !");
			textLine.Push("Et puis tu ne portes pas de masque... T'es un démon je l'savais !");
			choices.Push("Mais...");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Mais...
				{
					Jump(3);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 3)
		{
			// Texte/choix
			textLine.Push("...Est-ce que t'as déja mangé des gens ?");
			textLine.Push("Est-ce que tous les démons savent parler ?");
			choices.Push("Je...");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Je...
				{
					Jump(4);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 4)
		{
			// Texte/Choix
			textLine.Push("Ma maman dit que les démons peuvent se changer en chauve-souris...");
			textLine.Push("C'est vrai ? Tu veux qu'on soit amis ?");
			choices.Push("Mais tu va me laisser parler oui ?!");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Mais tu va me laisser parler oui ?!
				{
					Jump(5);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 5)
		{
			// Texte puis Choix
			textLine.Push("AHHHHHHH !");
			textLine.Push("Ne me mange pas, je m'suis pas lavé ce matin !");
			choices.Push("Je n'ai pas l'intention de manger qui que ce soit");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Je n'ai pas l'intention de manger qui que ce soit
				{
					Jump(6);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 6)
		{
			// Texte puis Choix
			textLine.Push("Hein ?!");
			textLine.Push("T'es pas venu tous nous tuer ? Qu'est-ce que tu fais dans ma maison alors ?");
			choices.Push("Tu habites dans ce taud~ cette maison ?");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Tu habites dans ce taud~ cette maison ?
				{
					Jump(7);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 7)
		{
			// Texte/choix
			textLine.Push("Bah, c'est ici que mes parents vivaient avant l'arrivée des démons.");
			textLine.Push("Ils aiment pas trop que je traine ici... * Il jette un coup d'oeil furtif vers une trappe au coin de la pièce *");
			choices.Push("Tu veux dire que tu vis au sous-sol ?");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Tu veux dire que tu vis au sous-sol ?
				{
					Jump(8);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 8)
		{
			// Texte puis Choix
			textLine.Push("Au sous-sol ?");
			textLine.Push("C'est quoi un sous-sol ?");
			choices.Push("Pfff... Un sous-sol, c'est ce qu'il y a sous la surf~");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Pfff... Un sous-sol, c'est ce qu'il y a sous la surf~
				{
					Jump(9);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 9)
		{
			// Texte/Choix
			textLine.Push("...");
			textLine.Push("");
			choices.Push("Oh ! La surface ! C'est ça... Tu n'es jamais sorti d'ici !?");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Oh ! La surface ! C'est ça... Tu n'es jamais sorti d'ici !?
				{
					// Last single-choice step: block 11 is the first block that branches.
					Jump(10);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 10)
		{
			// Texte puis Choix
			textLine.Push("Bah non...");
			textLine.Push("J'ai pas envie de m'faire manger par les démons !");
			choices.Push("Bon, d'accord, je commence a comprendre");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Bon, d'accord, je commence a comprendre
				{
					Jump(11);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 11)
		{
			// Texte puis Choix
			textLine.Push("Ma maman dit que les démons sentent mauvais...");
			textLine.Push("Elle a bien raison !");
			choices.Push("[Laisser le gamin tranquille]");
			choices.Push("J'ai des questions a te poser");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				// Choice 0 closes the dialogue and stores 12, so the next conversation opens on
				// block 12 instead of replaying blocks 0 to 11.
				if(choixFait == 0)// [Laisser le gamin tranquille]
				{
					End(12);
				}
				// Choice 1 opens the question hub at block 13 without closing the dialogue.
				if(choixFait == 1)// J'ai des questions a te poser
				{
					Jump(13);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 12)
		{
			// Texte/Choix
			textLine.Push("Salut !");
			// Block 12 is the greeting for later conversations. It offers the same two choices,
			// with the same targets, as block 11.
			textLine.Push("En fait t'es plutôt sympa comme démon !");
			choices.Push("[Laisser le gamin tranquille]");
			choices.Push("J'ai des questions a te poser");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// [Laisser le gamin tranquille]
				{
					End(12);
				}
				if(choixFait == 1)// J'ai des questions a te poser
				{
					Jump(13);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 13)
		{
			// Texte/Choix
			textLine.Push("D'accord !");
			// Block 13 is the question hub, reached from blocks 11, 12 and 16, and from itself.
			textLine.Push("Tu va pas m'manger si j'répond mal hein ?");
			choices.Push("Parles moi de ce masque que tu portes");
			
			// The second option depends on the "faiseurMalheurs" switch, which block 15 adds.
			// Without the switch, a single-space placeholder keeps a slot at index 1, so the list
			// still has two entries.
			if(Switches.HasSwitch("faiseurMalheurs"))
				choices.Push("Parles moi du Faiseur de Malheurs");
			else
				choices.Push(" ");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Parles moi de ce masque que tu portes
				{
					Jump(14);
				}
				// The switch is tested again rather than trusting the pushed text. With the
				// switch, index 1 goes to block 16; without it, choosing the placeholder jumps
				// back to 13, so the hub stays as it is.
				if(choixFait == 1 && Switches.HasSwitch("faiseurMalheurs"))// Parles moi du Faiseur de Malheurs
				{
					Jump(16);
				}
				else if(choixFait == 1 && !Switches.HasSwitch("faiseurMalheurs"))
				{
					Jump(13);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 14)
		{
			// Texte/choix
			textLine.Push("Mon papa dit que c'est pour nous protéger si on se cogne dans l'obscurité.");
			textLine.Push("Mais moi j'sais bien que c'est pour cacher notre visage.");
			choices.Push("Pourquoi ?");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Pourquoi ?
				{
					Jump(15);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 15)
		{
			// Texte/choix
			textLine.Push("* Il soulève brièvement son masque, dévoilant un visage hideux, couvert de cicatrices *");
			// Unlike block 13, block 15 offers this topic whether or not the switch is set.
			textLine.Push("C'est de la faute du Faiseur de Malheurs !");
			choices.Push("Parles moi du Faiseur de Malheurs");
			choices.Push("[Laisser le gamin tranquille]");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Parles moi du Faiseur de Malheurs
				{
					// Adding the switch here is what later unlocks the second option in block 13,
					// since that option reaches 16 only through the switch.
					Switches.AddSwitch("faiseurMalheurs");
					Jump(16);
				}
				if(choixFait == 1)// [Laisser le gamin tranquille]
				{
					End(12);
				}
			}
		}
		else if(scriptPNJDial.blocDisplayed == 16)
		{
			// Texte/choix
			textLine.Push("* Il regarde autour de lui et parle soudain à voix basse *");
			textLine.Push("C'est un arcanique. J'ai pas le droit d'en parler...");
			choices.Push("J'ai d'autres questions");
			choices.Push("[Laisser le gamin tranquille]");
			
			textLineEn.Push("");
			textLineEn.Push("");
			
			// Display text/choice depending of language
			
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			
			// Key to validate a choice
			
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// J'ai d'autres questions
				{
					// Adds "arcanique" and returns to the hub; the path 13, 14, 15, 16, 13 leaves
					// both switches set.
					Switches.AddSwitch("arcanique");
					Jump(13);
				}
				if(choixFait == 1)// [Laisser le gamin tranquille]
				{
					End(12);
				}
			}
		}

		else if(scriptPNJDial.blocDisplayed == 2000)
		{
			// Block 2000 clears first, so the choice buffers have numberOfChoicesMax slots before
			// indexes 0 and 1 are written.
			ClearArrays();
			
			// Texte/Choix
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
			
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			
			// Display text/choice depending of language
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}
			
			// Only the plain line buffer is replaced after display; the same indexes are rewritten
			// on each frame this block is shown.
			textLine = new Array();
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Ok, et je renseignerai bien le problème (Lieu...
				{
					// Either choice ends the dialogue with 0 as the restart block, so the next
					// conversation starts from the beginning.
					End(0);
				}
				else if(choixFait == 1)// Mais c'est moi le dev! ...
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			
			// Logged on every frame this block runs, not only on the frame a choice is made.
			Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
		}
		else
		{
			// Fallback for any block number without a branch, for example 17 or -1. It is handled
			// like block 2000, except that the warning names the block number.
			ClearArrays();
			
			// Texte/Choix
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
			
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			
			// Display text/choice depending of language
			if(language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
			}

			textLine = new Array();
			if(Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) )
			{
				choixFait = scriptPNJDial.ValidateChoice();
				
				ClearArrays();
				
				if(choixFait == 0)// Ok, et je renseignerai bien le problème (Lieu...
				{
					End(0);
				}
				else if(choixFait == 1)// Mais c'est moi le dev! ...
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			
			Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		}
	}
	
	/// <summary>
	/// Gives both choice buffers numberOfChoicesMax slots and fills the plain one with empty
	/// strings, then replaces both line buffers with new empty arrays. It is called after every
	/// validation and inside End.
	/// </summary>
	public void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		for(int i = 0; i < choices.length; i++)
		{
			choices[i] = "";
		}
		
		textLine = new Array();
		textLineEn = new Array();
		for(int i2 = 0; i2 < textLine.length; i2++)
		{
			textLine[i2] = "";
		}
	}
	
	/// <summary>
	/// Sets the block that Dialogue will draw from the next frame on; it neither closes, clears nor
	/// saves.
	/// </summary>
	public void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts PNJDialogue's Display(false) coroutine to hide the window, stores the block to resume
	/// from, clears the buffers and calls Save last. The blocks pass 12 after the greeting chain
	/// and 0 from the error blocks.
	/// </summary>
	public void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}
	
	/// <summary>
	/// Marks the NPC as hating the player and starts the AddToEnemies coroutine with the object
	/// tagged Player.
	/// </summary>
	public void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}
	
	/// <summary>
	/// All five faction flags are cleared first, so at most one is left true; an unrecognised
	/// faction name leaves them all false. "evilNPC" and "monster" also disable the PNJDialogue
	/// component.
	/// </summary>
	public void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if(faction == "NPC")
			scriptPNJ.npcFaction = true;
		else if(faction == "madNPC")
			scriptPNJ.madNPCFaction = true;
		else if(faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if(faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if(faction == "passiveMonster")
			scriptPNJ.passiveMonsterFaction = true;
	}
	
	/// <summary>
	/// Both names are always set on PNJ. PNJDialogue refreshes only when its current nameOf matches
	/// neither new name, so passing the name it already shows skips the refresh.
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
	
	/// <summary>
	/// Rereads the language on click, so a changed setting applies from the next click on this NPC.
	/// </summary>
	public void OnMouseDown ()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
	public void OnTriggerEnter(Collider col)
	{
		// Compares the tag of the root transform, so a collider on any child of the player counts
		// as the player.
		if(col.transform.root.tag == "Player")
		{
			// Caches the same references as Start, through the root transform of the entering
			// collider.
			playerName = col.transform.root.GetComponent<StatsPlayer>().playerName;
			this.Switches = col.transform.root.GetComponent<Switches>();
			Inventaire = col.transform.root.GetComponent<Inventory>();
			scriptStatsPlayer = col.transform.root.GetComponent<StatsPlayer>();
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Pairs index 0 with disableIfMage, 1 with disableIfArcher and 2 with disableIfKnight; any
	/// other index disables nothing. Once disabled, this component's Update stops, so Dialogue no
	/// longer runs.
	/// </summary>
	public void VerifyClass(int classeJoueur)
	{
		if(classeJoueur == 0 && disableIfMage)
			this.enabled = false;
		else if(classeJoueur == 1 && disableIfArcher)
			this.enabled = false;
		else if(classeJoueur == 2 && disableIfKnight)
			this.enabled = false;
		playerClass = classeJoueur;
	}
}
