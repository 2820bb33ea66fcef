/*
 * Provides an in-game developer tool with two modes sharing one displayed flag: a command console
 * opened with F5 and a password-gated button panel opened with Left Shift+F12. Start caches
 * sibling components (StatsPlayer, Hotbar, Artisanat, Inventory, Classes) that both modes edit
 * directly. OnGUI draws the chosen mode on each GUI event. The console reads a text field and, on
 * Return, starts the SendConsole coroutine, which parses the line, appends replies to
 * consoleOutput and hides the tool after a wait. The panel draws a right-hand group, then Pannel2
 * draws a left-hand one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityScript.Lang;

public class DevPannel : MonoBehaviour {

	StatsPlayer scriptStatsPlayer;
	Hotbar scriptHotbar;
	Inventory Inventaire;
	Artisanat scriptArtisanat;
	Classes classes;

	/// <summary>
	/// displayed shows the tool, and console picks the mode OnGUI draws: true for the console,
	/// false for the button panel.
	/// </summary>
	private bool displayed = false; 
	/// <summary>
	/// Local copies of the StatsPlayer shield flags, used only to draw the panel's check marks;
	/// they are refreshed on opening and after each shield button.
	/// </summary>
	private bool fireShield;
	private bool iceShield;
	private bool thunderShield;
	private string objet = string.Empty;
	private string level = string.Empty;
	private string switchToAdd = string.Empty;
	private string goldSet = string.Empty;

	/// <summary>
	/// The panel shows only a single text field until passwordEntered, typed there, equals password
	/// exactly.
	/// </summary>
	public string password;
	private string passwordEntered;
	private bool console = true; 
	private string inputText; 
	/// <summary>
	/// Console history of reply lines, oldest first; Console draws its tail from the bottom of the
	/// box upward.
	/// </summary>
	private Array consoleOutput; 
	private bool consoleUnlocked;

	
	/// <summary>
	/// StatsPlayer has to be on this same GameObject, since its shield flags are read right after
	/// the lookups.
	/// </summary>
	public void Start() {
		scriptStatsPlayer = (StatsPlayer)GetComponent("StatsPlayer");
		scriptHotbar = (Hotbar)GetComponent("Hotbar");
		scriptArtisanat = (Artisanat)GetComponent("Artisanat");

		Inventaire = (Inventory)GetComponent("Inventory");
		classes = (Classes)GetComponent("Classes");
		fireShield = scriptStatsPlayer.fireShield;
		iceShield = scriptStatsPlayer.iceShield;
		thunderShield = scriptStatsPlayer.thunderShield;

		passwordEntered = string.Empty;
		inputText = string.Empty;
		consoleOutput = new Array();
		consoleOutput.push("Console Locked"); 
	}	
	
	public void Update() {
		// Left Shift must be held while F12 is pressed; the shield copies are resynchronised so
		// the check marks match StatsPlayer when the panel appears.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.F12)) {
			fireShield = scriptStatsPlayer.fireShield;
			iceShield = scriptStatsPlayer.iceShield;
			thunderShield = scriptStatsPlayer.thunderShield;
			displayed = !displayed;
			console = false; 
		}	
		// F5 also toggles visibility, so pressing it while the panel is shown hides everything and
		// switches the mode back to the console.
		if(Input.GetKeyDown(KeyCode.F5)) {
			displayed = !displayed;
			console = true; 
		}
	}
	
	/// <summary>
	/// Runs as a coroutine so it can wait before hiding the tool; empty input does nothing.
	/// </summary>
	public IEnumerator SendConsole() { 
		if(inputText != string.Empty) {
			// While locked, any line is cleared without a reply and only an exact match unlocks;
			// no wait or hiding follows.
			if(!consoleUnlocked) {
				if(inputText == "en") {
					consoleOutput.push("...");
					consoleOutput.push("Console Unlocked");
					consoleUnlocked = true; 
				}
				inputText = string.Empty;
			} else {
				string[] args;
				// Commands are matched with Contains in this order, so a command word anywhere in
				// the line selects its branch.
				if(inputText == "?" || inputText == "/help") {
					consoleOutput.push("Existing commands");
					consoleOutput.push("[] = required | () = optional");
					consoleOutput.push("/give [item] (quantity)");
					consoleOutput.push("/life (quantity)");
					consoleOutput.push("/mana (quantity)");
					consoleOutput.push("/energy (quantity)");
					consoleOutput.push("");
					consoleOutput.push("");
					inputText = string.Empty;
				} else if(inputText.Contains("/give")) {
					// Split on a single space: "/give sword 3" gives args of length 3; "/give"
					// alone gives length 1 and matches neither branch.
					args = inputText.Split(" "[0]);
					// With "/give sword", args is {"/give", "sword"} and one item is requested; a
					// return value of 1 from AjouterObjet is treated as success.
					if(args.Length == 2) { // Object of one
						if(((Inventory)GetComponent(typeof(Inventory))).AjouterObjet(args[1], 1, true) == 1) // Ajout verifié par script
							consoleOutput.push(args[1] + " get");
						else
							consoleOutput.push("Item doesn't exists");
					} else if(args.Length > 2) {
						// A third token is parsed as the quantity and later tokens are ignored, so
						// "/give potion 5 x" requests 5 potions.
						if(((Inventory)GetComponent(typeof(Inventory))).AjouterObjet(args[1], UnityBuiltins.parseInt(args[2]), true) == 1) 
							consoleOutput.push(args[1]+" x"+args[2] + " get");
						else
							consoleOutput.push("Item doesn't exist");
					}
					inputText = string.Empty;
				} else if(inputText.Contains("/life") || inputText.Contains("/mana") || inputText.Contains("/energy")) {
					// "/life 50" sets the life to 50 and "/life" alone fills it to its maximum; the
					// same for mana and energy, whose hotbar copies follow as StatsPlayer keeps them.
					args = inputText.Split(" "[0]);
					if(inputText.Contains("/life")) {
						// Only exactly two tokens set a value; "/life 5 6" has three and falls
						// back to lifeMax. Life has no Hotbar copy to update.
						scriptStatsPlayer.life = args.Length == 2 ? UnityBuiltins.parseInt(args[1]) : scriptStatsPlayer.lifeMax;
						consoleOutput.push("Life " + scriptStatsPlayer.life);
					} else if(inputText.Contains("/mana")) {
						scriptStatsPlayer.mana = scriptHotbar.manaDispo = args.Length == 2 ? UnityBuiltins.parseInt(args[1]) : scriptStatsPlayer.manaMax;
						consoleOutput.push("Mana " + scriptStatsPlayer.mana);
					} else {
						scriptStatsPlayer.energie = scriptHotbar.energieDispo = args.Length == 2 ? UnityBuiltins.parseInt(args[1]) : scriptStatsPlayer.energieMax;
						consoleOutput.push("Energy " + scriptStatsPlayer.energie);
					}
					inputText = string.Empty;
				}
				// Any non-empty line once unlocked, even an unknown command, reaches this wait and
				// closes the tool three seconds later; an unknown command also keeps its text in
				// the field.
				yield return new WaitForSeconds(3); 
				displayed = false;
			}
		}
	} 
	
	/// <summary>
	/// With a screen height of 768, the history box spans y 368 (768-300-20-30-50) to 668, and the
	/// field starts at 668 (768-30-20-50), directly under it.
	/// </summary>
	public void Console() {
		if(consoleOutput == null) {
			consoleOutput = new Array(); 
		}
		var marge = 20;
		var consoleWindowSize = new Vector2(400, 300);
		var consoleFieldSize = new Vector2(consoleWindowSize.x, 30);
		var consolePosition = new Vector2(marge, Screen.height - consoleWindowSize.y - marge - consoleFieldSize.y - 50);
		var consoleFieldPosition = new Vector2(consolePosition.x, Screen.height - consoleFieldSize.y - marge - 50);
		var consoleNewWindowSize = new Vector2(consoleWindowSize.x, consoleWindowSize.y+consoleFieldSize.y+marge);

		GUI.BeginGroup(new Rect(consolePosition.x, consolePosition.y, consoleWindowSize.x, consoleWindowSize.y), "");
		GUI.Box(new Rect(0,0, consoleWindowSize.x, consoleWindowSize.y), "");
		if(consoleOutput.length > 0) {
			// i runs from the entry count down to 1, drawing entry count-i at y 300-20*i. With
			// three entries, entry 0 lands at 240 and entry 2 at 280, so the newest line sits at
			// the bottom and entries beyond the last fifteen rise above the group and are clipped.
			for(var i = consoleOutput.length; i > 0; i--) {
				GUI.Label(new Rect(15, consoleWindowSize.y - i * 20, consoleWindowSize.x-30, 20), consoleOutput[consoleOutput.length - i] as string);
			}
		}
		GUI.EndGroup(); 
		
		// Naming the field lets FocusControl keep the caret in it after Return, so the next
		// command can be typed at once.
		GUI.SetNextControlName("inputConsole");
		inputText = GUI.TextField (new Rect (consoleFieldPosition.x, consoleFieldPosition.y, consoleFieldSize.x, consoleFieldSize.y), inputText, 500);
		if(Event.current.keyCode == KeyCode.Return) {
			GUI.FocusControl("inputConsole");
			StartCoroutine(SendConsole());
		}
	}
	
	public void OnGUI() {
		if(displayed) { 
			if(console)
				Console(); 
			else {
				GUI.depth = 0;
				// Until the typed text equals password, none of the buttons below are drawn.
				if(password != passwordEntered)
					passwordEntered = GUI.TextField(new Rect(Screen.width/2-150, Screen.height/2-20, 300,40),passwordEntered,150);
				else {
					var width = 250;
					var height = 25;
					var row0 = 0;
					var row1 = 1;
					var row2 = 2;
					var row3 = 3;
					var row4 = 4;
					var row5 = 5;
					var row6 = 6;
					var row8 = 8;
					var row9 = 9;
					var row11 = 11;
					var row12 = 12;
					var row14 = 14;
					var row15 = 15;
					// Each control's y is height times its row, e.g. row 8 at 200 inside the
					// group; the background box is 20+25*14 = 370 tall and starts 10 pixels above
					// and left of the group.
					GUI.Box(new Rect(Screen.width - width - 30 - 10, 90, 480, 20+ height * row14), "");
					GUI.BeginGroup(new Rect(Screen.width - width - 30, 100, 480, 480));
					// Life sets current and max directly. Mana raises manaMaxBase and Energie sets
					// energieMax, each calling CalculeStats before filling and copying the value
					// into the Hotbar.
					if(GUI.Button(new Rect(0, height*row0, width, height),"Life 999")) {
						scriptStatsPlayer.lifeMax = 999;
						scriptStatsPlayer.life = 999;
					}
					if(GUI.Button(new Rect(0, height*row1, width, height), "Mana 999")) {
						scriptStatsPlayer.manaMaxBase = 999;
						scriptStatsPlayer.CalculeStats();
						scriptStatsPlayer.mana = 999;
						scriptHotbar.manaDispo = scriptStatsPlayer.mana;
					}
					if(GUI.Button(new Rect(0, height*row2, width, height), "Energie 999")) {
						scriptStatsPlayer.energieMax = 999;
						scriptStatsPlayer.CalculeStats();
						scriptStatsPlayer.energie = 999;
						scriptHotbar.energieDispo = scriptStatsPlayer.energie;
					}
					// Each shield button flips the StatsPlayer flag and mirrors it into the local
					// copy; the Toggle after it only displays that copy and its return value is
					// discarded, so clicking the box itself changes nothing.
					if(GUI.Button(new Rect(0, height*row3,width, height), "FireShield")) {
						if(scriptStatsPlayer.fireShield)
							scriptStatsPlayer.fireShield = false;
						else
							scriptStatsPlayer.fireShield = true;
						fireShield = scriptStatsPlayer.fireShield;
					}
					GUI.Toggle(new Rect(width-20, height*row3+5, 10, 10), fireShield, "");
					if(GUI.Button(new Rect(0,height*row4, width, height),"IceShield")) {
						if(scriptStatsPlayer.iceShield)
							scriptStatsPlayer.iceShield = false;
						else
							scriptStatsPlayer.iceShield = true;
						iceShield = scriptStatsPlayer.iceShield;
					}
					GUI.Toggle(new Rect(width-20, height*row4+5, 10, 10), iceShield, "");
					if(GUI.Button(new Rect(0,height*row5, width, height),"ThunderShield")) {
						if(scriptStatsPlayer.thunderShield)
							scriptStatsPlayer.thunderShield = false;
						else
							scriptStatsPlayer.thunderShield = true;
						thunderShield = scriptStatsPlayer.thunderShield;
					}
					GUI.Toggle(new Rect(width-20, height*row5+5, 10, 10), thunderShield, "");
					// Item and gold rows pair a text field on the right half with a button on the
					// left half that reads it.
					objet = GUI.TextField(new Rect(width/2, height*row9,width/2, height), objet, 200);
					if (GUI.Button(new Rect(0, height*row9, width/2, height), "Give item"))
						Inventaire.AjouterObjet(objet);
					goldSet = GUI.TextField(new Rect(width/2, height*row8,width/2,height), goldSet, 200);
					if(GUI.Button(new Rect(0,height*row8, width/2, height),"Get Gold: "))
						scriptStatsPlayer.GetGold(UnityBuiltins.parseInt(goldSet));
					GUI.Box(new Rect(0, height*row6,width/4,height), "Stats: ");
					// pointsDispo can be stepped by one either way or set to 50; nothing here
					// keeps it from going below zero.
					if(GUI.Button(new Rect(width/4, height*row6, width/4,height), "+"))
						scriptStatsPlayer.pointsDispo+=1;
					if(GUI.Button(new Rect(width/4+width/4, height*row6, width/4, height), "-")) 
						scriptStatsPlayer.pointsDispo-=1;
					if(GUI.Button(new Rect(width/4+(2*(width/4)), height*row6, width/4, height), "50"))
						scriptStatsPlayer.pointsDispo = 50;
					level = GUI.TextField(new Rect(width/2, height*row11,width/2,height), level, 200);
					if(GUI.Button(new Rect(0, height*row11, width/2, height), "Load level")) {
						// An empty field reloads the current scene by Application.loadedLevelName
						// with false as the second argument; any text is passed as a scene name
						// with true.
						if(level == string.Empty)
							StartCoroutine(((SaveLoad)GetComponent("SaveLoad")).LoadLevel(Application.loadedLevelName, false));
						else
							StartCoroutine(((SaveLoad)GetComponent("SaveLoad")).LoadLevel(level, true));
					}
					if(GUI.Button(new Rect(0,height*row12,width,height), "Noclip")) {
						// Noclip flips isKinematic on this object's Rigidbody; a kinematic body
						// ignores forces and gravity.
						if(((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic)
							((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
						else
							((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
					}					
					// Switch saving and loading are keyed by the StatsPlayer playerName.
					if(GUI.Button(new Rect(0, height*row14, width/2, height), "Save Switches")) 
						((Switches)GetComponent("Switches")).SaveSwitches(((StatsPlayer)GetComponent("StatsPlayer")).playerName);
					if(GUI.Button(new Rect(width/2, height*row14, width/2, height), "Load Switches")) 
						((Switches)GetComponent("Switches")).LoadSwitches(((StatsPlayer)GetComponent("StatsPlayer")).playerName);
					switchToAdd = GUI.TextField(new Rect(width/2, height*row15, width/2, height), switchToAdd, 200);
					if(GUI.Button(new Rect(0, height*row15, width/2, height), "Add Switch")) 
						((Switches)GetComponent("Switches")).AddSwitch(switchToAdd);
					switchToAdd = GUI.TextField(new Rect(width/2, height*row15, width/2, height), switchToAdd, 200);
					if(GUI.Button(new Rect(0, height*row15, width/2, height), "Add Switch")) 
						((Switches)GetComponent("Switches")).AddSwitch(switchToAdd);

					GUI.EndGroup();
					// Pannel2 is drawn only once the password matches, after the right-hand group
					// is closed.
					Pannel2();
				}
			}
		}
	}
	
	public void Pannel2() {
		var width = 250;
		var height = 25;
		var row0 = 0;
		var row1 = 1;
		var row3 = 3;
		var row5 = 5;
		var row6 = 6;
		var row7 = 7;
		var row8 = 8;
		var row9 = 9;
		var row10 = 10;
		GUI.Box(new Rect(100,90,265,20+height*11),"");
		GUI.BeginGroup(new Rect(105, 100, 480, 480));
		GUI.Box(new Rect(0, height*row0, width/3, height), "Minage: ");
		// RepeatButton returns true on every GUI event while held, so holding + or - changes
		// minage continuously rather than once per click; the label beside it shows the current
		// value.
		if(GUI.RepeatButton(new Rect(width/3+width/3-20,height*row0, width/4, height), "+"))
			scriptArtisanat.minage =  scriptArtisanat.minage+1;
		if(GUI.RepeatButton(new Rect(width/3,height*row0, width/4, height),"-"))
			scriptArtisanat.minage = scriptArtisanat.minage-1;
		GUI.Label(new Rect(width/3+(2*(width/3))-20,height*row0, width/4,height), ""+scriptArtisanat.minage);

		GUI.Box(new Rect(0, height*row1, width/3, height), "Herboristerie: ");
		if(GUI.RepeatButton(new Rect(width/3+width/3-20,height*row1, width/4, height), "+"))
			scriptArtisanat.herboristerie = scriptArtisanat.herboristerie+1;
		if(GUI.RepeatButton(new Rect(width/3,height*row1, width/4, height),"-"))
			scriptArtisanat.herboristerie = scriptArtisanat.herboristerie-1;
		GUI.Label(new Rect(width/3+(2*(width/3))-20,height*row1, width/4,height), ""+scriptArtisanat.herboristerie);

		// Mage is 0, Archer 1 and Knight 2; each button stores the index in classeChoisie and in
		// PlayerPrefs under classOfLastPlayer, then reruns Classes.Start.
		if(GUI.Button(new Rect(0,height*row3, width/3, height),"Mage")) {
			classes.classeChoisie = 0;
			PlayerPrefs.SetInt("classOfLastPlayer", 0);
			classes.Start();
		}
		
		if(GUI.Button(new Rect(width/3,height*row3, width/3, height),"Archer")) {
			classes.classeChoisie = 1;
			PlayerPrefs.SetInt("classOfLastPlayer", 1);
			classes.Start();
		}
		if(GUI.Button(new Rect(width/3*2,height*row3, width/3, height),"Knight")) {
			classes.classeChoisie = 2;
			PlayerPrefs.SetInt("classOfLastPlayer", 2);
			classes.Start();
		}
		if(GUI.Button(new Rect(0, height*row5, width, height), "Delete Save")) 
			((SaveLoad)GetComponent("SaveLoad")).DeleteSave(scriptStatsPlayer.playerName);
		if(GUI.Button(new Rect(0, height*row6, width, height), "Save Level")) 
			((SaveLoad)GetComponent("SaveLoad")).SaveLevel();
		if(GUI.Button(new Rect(0,height*row7, width, height),"Start() all")) {
			// SendMessage with DontRequireReceiver calls Start on every component of each active
			// GameObject that has one and skips the rest without error. This tool's own Start is
			// included, which resets the console history to its locked notice.
			GameObject[] go = (GameObject[]) FindObjectsOfType(typeof(GameObject));
			foreach(GameObject i in go) {
				i.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
			}
		}
		if(GUI.Button(new Rect(0, height*row8, width, height), "Dark/Light")) 
			((TimeSotm)GetComponent(typeof(TimeSotm))).SwitchDark();
		if(GUI.Button(new Rect(0, height*row9, width, height), "Hurt")) 
			((StatsPlayer)GetComponent(typeof(StatsPlayer))).AutoHurt(-5);

		// This only sets canLearnMagic to true; nothing here sets it back.
		if(GUI.Button(new Rect(0, height*row10, width, height), "LearnMagic")) 
			((Skills)GetComponent(typeof(Skills))).canLearnMagic = true;
		GUI.EndGroup();
	}
}
