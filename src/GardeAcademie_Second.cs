/*
 * Runs a guard NPC's branching conversation as a state machine keyed on the dialogue component's
 * blocDisplayed number. Update calls Dialogue each frame while the dialogue is shown, and Dialogue
 * fills French and English line and choice arrays for the current bloc, then hands the set chosen
 * by language to PNJDialogue. When Return or keypad Enter is pressed, the validated choice index
 * picks the next bloc, through Jump to stay open or End to close, save and set the bloc to resume
 * at. Player references (Switches, Inventory, StatsPlayer, name) are resolved in Start only when
 * displayRightAway is set, otherwise in OnTriggerEnter, and bloc 0 needs Switches to be assigned
 * by one of them first.
 */
using System;

using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using Object = System.Object;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/GardeAcademie_Second")]
public class GardeAcademie_Second : MonoBehaviour
{
	/// <summary>
	/// Player switch store, read by bloc 0 to route the conversation; it stays null until Start or
	/// OnTriggerEnter assigns it.
	/// </summary>
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current bloc; each bloc pushes into it and then replaces it after
	/// handing it over, so lines do not pile up across frames.
	/// </summary>
	private Array textLine = new Array();

	private Array textLineEn = new Array();

	/// <summary>
	/// Index returned by the last ValidateChoice call; blocs compare it to 0 or 1 to pick their
	/// branch.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size that ClearArrays gives the choice arrays, 4 unless set in the inspector.
	/// </summary>
	public int numberOfChoicesMax = 4;

	private Array choices = new Array();

	private Array choicesEn = new Array();

	/// <summary>
	/// Language from PlayerPrefs: 1 selects the French arrays, and any other value, including the 0
	/// that GetInt returns for a missing key, selects English.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// The three disable flags are read only by VerifyClass, which turns this component off for the
	/// matching class number.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	private int playerClass;

	/// <summary>
	/// Reads the dialogue and NPC components from this object; player lookups happen here only for
	/// NPCs whose dialogue opens at once, since the others get them when the player walks into the
	/// trigger.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// The name is read through a runtime property lookup and coerced to string if it comes
			// back as another type, so the cast below cannot fail on type.
			var playerNameValue = UnityRuntimeServices.GetProperty((player.GetComponent("StatsPlayer")), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			playerName = (string)playerNameValue;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Dialogue runs every frame while the box is shown, so each bloc re-sends its text each frame
	/// and reacts to Enter only on the frame the key goes down.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		// Bloc 0 is a router: it does not wait for input, but fills three choice slots from the
		// switches and jumps at once. Every switch combination is covered: killed goes to 2, set
		// but not killed goes to 5, and not set at all goes to 1.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push(" ");
			textLine.Push(" ");
			if (Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				choices.Push(".");
			}
			else
			{
				choices.Push(" ");
			}
			if (Switches.HasSwitch("mauvaiseHerbe") && !Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				choices.Push(".");
			}
			else
			{
				choices.Push(" ");
			}
			if (!Switches.HasSwitch("mauvaiseHerbe"))
			{
				choices.Push(".");
			}
			else
			{
				choices.Push(" ");
			}
			textLineEn.Push(" ");
			textLineEn.Push(" ");
			if (Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (Switches.HasSwitch("mauvaiseHerbe") && !Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			if (!Switches.HasSwitch("mauvaiseHerbe"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			// The shown arrays are replaced after Text and Choice get them, so the next frame's
			// pushes start from empty.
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
			// Called here without an Enter check; the returned index is not used, since the jump
			// below depends only on the switches.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			// Order matters: the killed switch is tested first, so it wins even if the other
			// switch is absent.
			if (Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				Jump(2);
				
			}
			else if (Switches.HasSwitch("mauvaiseHerbe") && !Switches.HasSwitch("mauvaiseHerbeKilled"))
			{
				Jump(5);
				
			}
			else if (!Switches.HasSwitch("mauvaiseHerbe"))
			{
				Jump(1);
				
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Bloc 1 (weed switch not yet set): a single choice that closes and resumes at bloc 0,
			// so the next talk routes again.
			textLine.Push("Je suis en service.");
			textLine.Push("Je ne suis pas vraiment autorisé a discuter.");
			choices.Push("D'accord");
			textLineEn.Push("I'm on duty.");
			textLineEn.Push("I'm not allowed to chat.");
			choicesEn.Push("Okay");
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
					End(0);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Bloc 2 (after the kill): choice 0 goes on to bloc 3; choice 1 closes and resumes at
			// bloc 4. Bloc 3 also ends at 4, so after this exchange the guard always reopens at
			// bloc 4.
			textLine.Push("Vous avez survécu, quel soulagement !");
			textLine.Push("...Je... heu... de mon côté il ne s'est rien passé...");
			choices.Push("[Sarcasme] Merci pour votre aide !");
			choices.Push("Dommage que vous ayez raté ça, c'était un beau combat");
			textLineEn.Push("You survived ! What a relief.");
			textLineEn.Push("...Well... err... on my side, nothing happened.");
			choicesEn.Push("[Sarcasm] Thanks for your help !");
			choicesEn.Push("Too bad you missed it, it was a good fight");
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
					Jump(3);
					
				}
				if (choixFait == 1)
				{
					End(4);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("De rien... Héhé...");
			textLine.Push("Je vais vous laisser, hein...");
			choices.Push("C'est ça oui");
			textLineEn.Push("You're welcome... Hehe...");
			textLineEn.Push("Well... Goodbye.");
			choicesEn.Push("Yeah, bye...");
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
					End(4);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Bloc 4 is the resume point after the kill dialogue; closing it resumes at 4 again,
			// so it repeats on every later talk.
			textLine.Push("Ça sent le haricot trop cuit.");
			textLine.Push("Je me demande si le corps est comestible...");
			choices.Push("Je ne m'y risquerais pas...");
			textLineEn.Push("You smell overcooked beans.");
			textLineEn.Push("I wonder if the corpse is edible...");
			choicesEn.Push("I would not try it if I were you...");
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
					End(4);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			// Bloc 5 (monster still alive): choice 0 closes to bloc 0; choice 1 runs 6, then 7,
			// then closes to 0. Example: with the weed switch set and not killed, bloc 0 jumps to
			// 5, index 1 leads through 6 and 7, and End(0) sends the next talk back through the
			// router.
			textLine.Push("Hé bien bonne chance avec ce monstre !");
			textLine.Push("Si vous mourrez, évitez de perdre trop de morceaux, d'accord ?");
			choices.Push("D'accord...");
			choices.Push("Vous ne devriez pas m'accompagner ?");
			textLineEn.Push("Well, good luck with this monster !");
			textLineEn.Push("If you die, try to stay in one piece, okay ?");
			choicesEn.Push("Okay...");
			choicesEn.Push("Shouldn't you join me ?");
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
					End(0);
					
				}
				if (choixFait == 1)
				{
					Jump(6);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Hein ?! Moi mais pourq~");
			textLine.Push("Ah oui ! C'est parce que je suis garde, pas vrai ?");
			choices.Push("C'est un peu votre boulot, oui");
			textLineEn.Push("Whaaat ?! But wh~");
			textLineEn.Push("Oh ! Because I'm a guard, right ?");
			choicesEn.Push("It's your job, yes");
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
					Jump(7);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Je vais plutôt rester ici...");
			textLine.Push("Pour surveiller vos arrières !");
			choices.Push("Merci, c'est très courageux de votre part...");
			textLineEn.Push("I'd rather stay here...");
			textLineEn.Push("To watch your back !");
			choicesEn.Push("Thank you, it's very brave of you...");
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
					End(0);
					
				}
			}
			
		}
		else if (scriptPNJDial.blocDisplayed == 2000) // Error
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@rpg-studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@rpg-studio.example ###";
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
				if (choixFait == 0)
				{
					End(0);
					
				}
				else if (choixFait == 1)
				{
					// Choice 1 also prints a console hint before closing.
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
					
				}
			}
			Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
			
		}
		else
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@rpg-studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@rpg-studio.example ###";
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
			// The catch-all warning includes the unknown bloc number that was reached.
			Debug.LogWarning((((name + ".js | Le bloc de texte ") + scriptPNJDial.blocDisplayed) + " n'existe pas"));
			
		}
		
	}

	/// <summary>
	/// Rebuilds the choice arrays at numberOfChoicesMax entries with empty strings in choices, and
	/// empties the text arrays; every branch calls it after reading a choice, so the next bloc
	/// starts from fresh arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new Array(new string[numberOfChoicesMax]);
		choicesEn = new Array(new string[numberOfChoicesMax]);
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
		
	}

	/// <summary>
	/// Only changes the bloc; the dialogue stays open and the next Update renders the new bloc.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
		
	}

	/// <summary>
	/// Hides the dialogue through the Display(false) coroutine, stores nextHop as the bloc to start
	/// from on the next talk, clears the arrays, then persists through Save, so the stored bloc is
	/// set before saving.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
		
	}

	/// <summary>
	/// Flags the NPC as hostile and starts the coroutine that adds the tagged player to its
	/// enemies.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
		
	}

	/// <summary>
	/// All five faction flags are cleared first so at most one ends up true; an unrecognised string
	/// leaves the NPC with none. The evilNPC and monster factions also disable the dialogue
	/// component.
	/// </summary>
	public virtual void ChangeFaction(string faction)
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
	/// Sets both language names on the NPC, and refreshes the dialogue's name position and text
	/// only when its shown name matches neither new value.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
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
	/// Re-reads the language on each click, so a change made in settings applies to the next
	/// conversation.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language");
		
	}

	/// <summary>
	/// Only colliders whose root object is tagged Player pass; their root supplies the name,
	/// switches, inventory and stats, the same data Start gathers for displayRightAway NPCs.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			var playerNameValue = UnityRuntimeServices.GetProperty((col.transform.root.GetComponent("StatsPlayer")), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			playerName = (string)playerNameValue;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
			
		}
		
	}

	/// <summary>
	/// Class 0 checks disableIfMage, 1 checks disableIfArcher and 2 checks disableIfKnight; a match
	/// turns this component off, and other numbers leave it on. The class is stored in every case.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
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
	public GardeAcademie_Second() {}
}
