/*
 * Runs a villager's two-language conversation with branches. While the PNJDialogue component on
 * the same object is displayed, Update calls Dialogue every frame. Dialogue picks a block by
 * scriptPNJDial.blocDisplayed and pushes that block's French and English lines and choices. It
 * passes the arrays for the current language to Text and Choice, then replaces them with empty
 * ones. When Enter is pressed, ValidateChoice returns the selected index. Jump then moves to
 * another block with the dialogue still open, or End closes it, stores the block to resume at and
 * saves. Depending on the path taken, the player receives an item or this NPC is damaged and
 * deactivated.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/villageoisCraftWLB")]
public class villageoisCraftWLB : MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    /// <summary>
    /// The player's Inventory. Block 2 calls AjouterObjet on it, so Start or OnTriggerEnter has to
    /// cache it before that block is confirmed.
    /// </summary>
    private Inventory Inventaire;

    /// <summary>
    /// French lines for the current block. They are appended by Push each frame and swapped for a
    /// new empty Array once handed to PNJDialogue.Text.
    /// </summary>
    private Array textLine = new Array();

    /// <summary>
    /// English counterpart of textLine, filled and reset the same way.
    /// </summary>
    private Array textLineEn = new Array();

    /// <summary>
    /// Index returned by ValidateChoice: 0 is the first choice pushed for the block, 1 the second.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Length of the string arrays that ClearArrays builds for choices and choicesEn. The error
    /// blocks write indices 0 and 1 of those arrays.
    /// </summary>
    public int numberOfChoicesMax = 4;

    private Array choices = new Array();

    private Array choicesEn = new Array();

    /// <summary>
    /// Read from the PlayerPrefs key "Language" with default 0. A value of 1 selects the French
    /// arrays; any other value, including the default, selects English.
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// VerifyClass checks this flag and the two below against class codes 0, 1 and 2 respectively.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// The last class code passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;

    /// <summary>
    /// Looks up the dialogue and NPC components on this object. Player references are cached here
    /// only when displayRightAway is set; otherwise they come from OnTriggerEnter.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// The player name is read by property name through the UnityScript runtime and coerced
			// to string when the stored value is of another type.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			playerName = (string)playerNameValue;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			// The language is read again on mouse click and on trigger entry, so a PlayerPrefs
			// change takes effect at the next of those events.
			language = PlayerPrefs.GetInt("Language", 0);
		}
    }

    public virtual void Update()
    {
        // Dialogue runs once per frame for as long as the box is displayed, so every block
        // rebuilds its arrays on each frame.
        if (scriptPNJDial.displayed)
            Dialogue();
    }

    public virtual void Dialogue()
    {
        // blocDisplayed chooses the block. End stores a value here before saving, so the next
        // conversation resumes from that block.
        if (scriptPNJDial.blocDisplayed == 0)
		{
			// Push appends to the array. The shown arrays are replaced with empty ones just below,
			// so each frame starts from nothing instead of stacking another copy of these lines.
			textLine.Push("Salut !");
			textLine.Push("Tu savais qu'on pouvait fabriquer toutes sortes d'objets dans ce village ?");
			choices.Push("Ouep !");
			choices.Push("Non");
			textLineEn.Push("Hi !");
			textLineEn.Push("Did you know you could make all sorts of objects in this village ?");
			choicesEn.Push("Yep !");
			choicesEn.Push("No");
			if (language == 1)
			{
				// Only the two arrays just shown are replaced here; ClearArrays, called on Enter,
				// resets all four.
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
			// GetKeyDown is true only on the frame the key goes down, so holding Enter confirms a
			// choice once.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// Choice 0 ("Ouep !" / "Yep !") leads to block 1 and choice 1 ("Non" / "No") leads
				// to block 2. Both go through Jump, so the dialogue stays open.
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are cleared before branching, so the next block starts its frame from
				// empty arrays.
				ClearArrays();
				{
					// These are two separate ifs. choixFait holds one value, so at most one of
					// them fires.
					if (choixFait == 0)
						Jump(1);
				}
				{
					if (choixFait == 1)
						Jump(2);
				}
			}
		}
        else
        {
            if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("Ma... ma vie n'a aucun sens... Nooooooooooooooon.....");
				textLine.Push("* Il pousse un hurlement et disparait dans les méandres de l'univers *");
				choices.Push("...Bon... c'était bizarre...");
				textLineEn.Push("My... my life ! It's pointless ! Noooooooooooooo....");
				textLineEn.Push("* He lets out a scream and disappears into the intricacies of the universe *");
				choicesEn.Push("...Well...that was weird...");
				if (language == 1)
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
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0)
					{
						// End(0) starts hiding the box and saves block 0 as the resume point
						// before this NPC is hit through its own PNJ component and Desactive is
						// called.
						End(0);
						scriptPNJ.TakeDamage(999, "Precise", null);
						scriptPNJ.Desactive();
						End(0);
					}
				}
			}
            else
            {
                if (scriptPNJDial.blocDisplayed == 2)
				{
					textLine.Push("D'accord.");
					textLine.Push("Tiens, prend ce bouquin alors, tu en as plus besoin que moi on dirait.");
					choices.Push("Cool, des trucs gratuits ! Merci !");
					textLineEn.Push("Okay.");
					textLineEn.Push("Here, take this book. It seems like you need it more than I do.");
					choicesEn.Push("Yay ! Free stuff ! Many thanks !");
					if (language == 1)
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
					if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
					{
						choixFait = scriptPNJDial.ValidateChoice();
						ClearArrays();
						if (choixFait == 0)
						{
							// Adds the item with id "guideDuJoueur" to the player's inventory.
							// Jump(3) then continues in the same open dialogue.
							Inventaire.AjouterObjet("guideDuJoueur");
							Jump(3);
						}
					}
				}
                else
                {
                    if (scriptPNJDial.blocDisplayed == 3)
					{
						textLine.Push("De rien !");
						textLine.Push("Tu me remercieras en nettoyant notre donjon du Mal qui l'habite !");
						choices.Push("Heu... D'accord");
						textLineEn.Push("No problem.");
						textLineEn.Push("You'll thank me by wiping our dungeon from the evil that inhabits it !");
						choicesEn.Push("Huh... okay... I guess...");
						if (language == 1)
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
						if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
						{
							choixFait = scriptPNJDial.ValidateChoice();
							ClearArrays();
							// Closes the dialogue with 4 as the resume block, so the next
							// conversation opens on block 4 instead of the greeting.
							if (choixFait == 0)
								End(4);
						}
					}
                    else
                    {
                        if (scriptPNJDial.blocDisplayed == 4)
						{
							textLine.Push("* Il vous regarde un moment *");
							textLine.Push("... Il fait beau, hein ?...");
							choices.Push("Oui... oui... Je devrais y aller...");
							textLineEn.Push("* He stares at you a moment *");
							textLineEn.Push("...Nice weather, right ?...");
							choicesEn.Push("Yeah... yeah... I should probably go...");
							if (language == 1)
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
							if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
							{
								choixFait = scriptPNJDial.ValidateChoice();
								ClearArrays();
								// Block 4 ends back into block 4, so every later conversation
								// shows this exchange again.
								if (choixFait == 0)
									End(4);
							}
						}
                        else
                        {
                            // Block 2000 and the fallback below show the same two-language error
                            // text with two choices, and both choices end at block 0. They differ
                            // only in the warning they log.
                            if (scriptPNJDial.blocDisplayed == 2000)
							{
								// ClearArrays runs first, which makes choices and choicesEn
								// fixed-length string arrays, so the indexed writes at 0 and 1
								// below have slots to fill.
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
								// Only textLine is replaced after display here. The other three
								// arrays keep their entries until ClearArrays runs on Enter or in
								// End.
								textLine = new Array();
								if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
								{
									choixFait = scriptPNJDial.ValidateChoice();
									ClearArrays();
									{
										if (choixFait == 0)
											End(0);
									}
									{
										if (choixFait == 1)
										{
											print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
											End(0);
										}
									}
								}
								// Logged on every frame this block is displayed, prefixed with the
								// GameObject's name.
								Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
							}
                            else
                            {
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
                                textLine = new Array();
                                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                                {
                                    choixFait = scriptPNJDial.ValidateChoice();
                                    ClearArrays();
                                    {
                                        if (choixFait == 0)
                                            End(0);
                                    }
                                    {
                                        if (choixFait == 1)
                                        {
                                            print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                                            End(0);
                                        }
                                    }
                                }
                                // For example, with blocDisplayed 7 the message reads "<name>.js |
                                // Le bloc de texte 7 n'existe pas".
                                Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds all four arrays. choices and choicesEn become numberOfChoicesMax (4 by default)
    /// empty strings, and both text arrays become new empty Arrays. It runs after every confirmed
    /// choice and inside End.
    /// </summary>
    public virtual void ClearArrays()
    {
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
    /// Changes only the current block. The box stays displayed, and the next Update shows the new
    /// block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the coroutine that hides the box, records nextHop as the block to resume at, clears
    /// the arrays and then asks PNJDialogue to save.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Marks this NPC as hating the player and starts the AddToEnemies coroutine with the object
    /// tagged Player.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Clears all five faction flags, then sets the one that matches the name; an unknown name
    /// leaves all five false. "evilNPC" and "monster" also disable the PNJDialogue component.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
			scriptPNJ.npcFaction = true;
		else if (faction == "madNPC")
			scriptPNJ.madNPCFaction = true;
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
			scriptPNJ.passiveMonsterFaction = true;
    }

    public virtual void ChangeName(string newName, string newNameEn)
    {
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        // The name display is refreshed only when the dialogue's current name matches neither new
        // name. For example, if it already shows newName, nothing more happens.
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
        {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    public virtual void OnMouseDown()
    {
        language = PlayerPrefs.GetInt("Language", 0);
    }

    /// <summary>
    /// Comparing the root's tag lets any child collider of the player trigger this. It caches the
    /// same references as Start.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
		if (col.transform.root.tag == "Player")
		{
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			playerName = (string)playerNameValue;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
    }

    /// <summary>
    /// Disabling this component stops Update, so Dialogue no longer runs for a player whose class
    /// code is 0, 1 or 2 and whose matching flag is set.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
		if (classeJoueur == 0 && disableIfMage)
			enabled = false;
		else if (classeJoueur == 1 && disableIfArcher)
			enabled = false;
		else if (classeJoueur == 2 && disableIfKnight)
			enabled = false;
		playerClass = classeJoueur;
    }
}
