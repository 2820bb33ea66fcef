/*
 * Runs the title-screen menu and the in-game pause menu with Unity's immediate-mode GUI. OnGUI
 * draws a tiled background and calls Menu. Menu's buttons switch a set of panel flags, using
 * ClosePannels so only one panel is open at a time, and the open panel is drawn on every GUI pass.
 * Player profiles are held in two parallel arrays, one of names and one of class indices, kept in
 * step with two line-based files under Saves/, so every add or delete rewrites both files.
 * Deathmatch settings round-trip through a temporary config file, settings go to PlayerPrefs, and
 * an end credits sequence is paced in Update and drawn inside Menu.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.IO;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Looked up by object name in Start and can stay null, which is why every use first tests it.
	/// </summary>
	private Music scriptMusic;
	/// <summary>
	/// Timer component on the same object, fetched in Start; timer slot 0 paces the credits in
	/// Generique.
	/// </summary>
	private Timer Timers;
	
	/// <summary>
	/// When true the component acts as the in-game pause menu. It skips the background tiles and
	/// the title, hides the new, load and multiplayer buttons, shows resume and main-menu buttons
	/// instead, and is not destroyed by OnLevelWasLoaded.
	/// </summary>
	public bool onPlayer = false;
	/// <summary>
	/// Gates the whole of OnGUI; the resume-game button clears it.
	/// </summary>
	public bool displayed = true;
	/// <summary>
	/// Set by StartGenerique. While true, Update advances the credits, Menu draws them and the
	/// title image is hidden.
	/// </summary>
	private bool generique = false;
	/// <summary>
	/// Step counter advanced by Generique. Values up to 2 reveal the first two credit lines one at
	/// a time; above 2 it is used directly as a scroll offset in pixels.
	/// </summary>
	private int posGenerique;
	/// <summary>
	/// Credit lines built by GetGeneriqueText; GeneriqueGUI casts each entry to string.
	/// </summary>
	private Array text;
	/// <summary>
	/// Switches the title texture, hides the continue button, forces class 3 in ChoixClasse and
	/// picks the WLBStart scene for non-zero classes.
	/// </summary>
	public bool WLB = false;
	
	// Menu's textures
	public Texture2D wlbTitle;
	public Texture2D cursorTexture;
	public Texture2D howToTexture;
	public Texture2D howToTextureEn;
	public Texture2D optionsTexture;
	public Texture2D clavierTexture;
	/// <summary>
	/// Entry 0 is the button that sets language 0 and entry 1 the one that sets language 1;
	/// darkFlag is drawn over whichever is not selected.
	/// </summary>
	public Texture2D[] flags;
	public Texture2D darkFlag;
	public Texture2D surbrillance;
	/// <summary>
	/// Indexed directly by surbrillanceObjets, which only takes 0 or 1.
	/// </summary>
	public Texture2D[] checkBox;
	public Texture2D colonneTexture;
	public Texture2D bandeauTexture;
	public Texture2D fondMenuPannel;
	public Texture2D fondMenuClair;
	public Texture2D sotmTitle;

	// Different Skins for the GUI
	public GUISkin skinMenu;
	/// <summary>
	/// skinMenu is the default skin; each panel method swaps in its own skin and sets skinMenu back
	/// before returning.
	/// </summary>
	public GUISkin skinChoixPerso;
	public GUISkin skinNewGame;
	public GUISkin skinLoadGame;

	// Player prefab for the starting level transition
	public GameObject spawner;
	
	// Booleans that determine what GUI's pannel is gonna be displayed
	private bool loadPannel = false;
	private bool howToPannel = false;
	private bool optionsPannel = false;
	
	// MultiPannel multijoueur...poli?
	private bool multiPannel = false;
	
	// Booleans allowing to delete a profil
	private bool deleteProfileLock = true;
	
	// Choice of language (0 = English, 1 = French)
	private bool menuDisplayed = true;
	/// <summary>
	/// Drawn from OnGUI rather than from Menu's else-if panel chain, but still cleared by
	/// ClosePannels like the others.
	/// </summary>
	private bool choixPersoDisplayed = false;
	
	// Utilisé pour éviter le bug d'apparition du texte d'avertissemen de profil éxistant
	// lorsqu'on démarre une nouvelle partie
	private bool gameStarted = false;

	// Class choice and name of the player
	private int classeChoisie;
	/// <summary>
	/// Shared by the name text field, the "continue as" label, StartNewGame and DeleteProfile.
	/// </summary>
	private string nameOfPlayer = string.Empty;
	/// <summary>
	/// Decides whether the continue button shows. Start sets it from saved state, and DeleteProfile
	/// clears it when the current player's profile is removed.
	/// </summary>
	private bool canContinue;
	/// <summary>
	/// Indexed by class number, including stored profile classes and class 3 in the WLB branch, so
	/// the assigned array needs an entry for each class number used.
	/// </summary>
	public Texture2D[] classPicture = new Texture2D[2];
	public Texture2D classeSelection;
	public Texture2D lightBoxNoBorderTexture;
	
	// GUI display text
	// String franais/english
	private string sContinuer;
	private string sEnTantQue;
	private string sNouvellePartie;
	private string sCommentJouer;
	private string sChargerPartie;
	private string sQuitter;
	private string sCommencer;
	private string sNomPersonnage;
	private string sDeleteProfile;
	private string sDeleteLock;
	private string sErase;
	private string sWarning;
	/// <summary>
	/// Always two entries, indexed by the loop counter in ChoixClasse.
	/// </summary>
	private string[] sClasses;
	private string sHaut;
	private string sBas;
	private string sGauche;
	private string sDroite;
	private string sAction;
	private string sInventaire;
	private string sFeuilleDePersonnage;
	private string sRetourAuJeu;
	private string sMenuPrincipal;
	private string sMultiplayer;
	
	// Parametres sauvegardé dans les PlayerPrefs, perdurent entre les sessions de jeu :
	private int volumeSound;
	/// <summary>
	/// 1 selects the French strings; any other value falls through to English in GetLanguage.
	/// </summary>
	private int language;
	/// <summary>
	/// Either 0 or 1, flipped by the options checkbox and saved as "Surbrillance".
	/// </summary>
	private int surbrillanceObjets;
	
	// Array of the profiles saved
	public Array profiles = new Array();

	// Array of the profiles class
	private Array classesProfiles = new Array();

	// Multiplayer
	// 5 Classes accessibles, 4 joueurs max
	private int nombrePlayers = 2;
	/// <summary>
	/// Per-slot class index into imagesClasses; the class button cycles it and wraps to 0 after the
	/// last image.
	/// </summary>
	private int[] playerClass = new int[4];
	/// <summary>
	/// Which of the four slots take part; CompteurJoueurs keeps nombrePlayers equal to the number
	/// of true entries.
	/// </summary>
	private bool[] playerClassActive = new bool[4];
	// 0: infini
	// 1 -> 99: nombre de vies
	private int[] viesTime = new int[2];// 0: Joueur, 1: AI
	private int levelMultiSelected = 0;
	public Texture2D[] vieTimeIcon;
	/// <summary>
	/// Frames: 0 marks the centre level thumbnail, 1 the other thumbnails, 2 an active class slot
	/// and 3 an inactive one.
	/// </summary>
	public Texture2D[] cadres;
	public Texture2D[] imagesClasses;
	public Texture2D[] miniaturesDM;
	/// <summary>
	/// Overlays for the invisible buttons: 0 and 1 are the toggle button's normal and hover images,
	/// 2 and 3 the class button's.
	/// </summary>
	public Texture2D[] bouttonClasses;
	
	// Metodes
	public virtual void Awake () {
		// GameObject does not get destroyed when reloading the scene
		Object.DontDestroyOnLoad(gameObject);
	}

	// Gere les choix du deathmatch en solo
	public virtual void MultiPannel() {
		// Debut du pannel avec tout les parametres
		GUI.skin = skinNewGame;
		// Layout for the deathmatch panel; every Rect after BeginGroup is relative to the panel's
		// top-left corner.
		Vector2 vMarge = new Vector2 (15, 25);
		// Centres a 700x600 panel in the area right of the 400 px menu column; on a 1280 px wide
		// screen x = 400 + (880 / 2 - 350) = 490.
		Rect recMultiPannel = new Rect(
			(400) + ((Screen.width - 400) / 2 - 700/2), Screen.height / 2 - 600/2, 700, 600);
		
		// Titre
		Rect recTitreLevel = new Rect(
			(recMultiPannel.width / 2 - 250/2), vMarge.y, 250, 40);

		// Selection de niveau
		Vector2 vMiniature = new Vector2(120, 140);
		Vector2 vCadre = new Vector2(128, 148);
		Vector2 vFlecheGaucheDroite = new Vector2(30, vMiniature.y);
		int decalageSortingLayer = 32;
		// Sized to hold the thumbnail strip, including its 148 px frames plus margins and the
		// extra 32 px.
		Rect recSelectionLevel = new Rect(
			vMarge.x * 2, (recTitreLevel.y + vMarge.y / 2 + recTitreLevel.height) - 4, recMultiPannel.width - vMarge.x * 4, vCadre.y + vMarge.y * 3 + decalageSortingLayer);
		
		// Vie/Temps
		Rect recVieTimePannel = new Rect(
			vMarge.x * 2, (recSelectionLevel.y + recSelectionLevel.height) + vMarge.y / 2, recMultiPannel.width - vMarge.x * 4, 195);
		
		// Début pannel
		GUI.BeginGroup(recMultiPannel);
			// Contour du pannel
			GUI.Box(new Rect(0, 0, recMultiPannel.width, recMultiPannel.height), string.Empty);
			
			// Title box with its left and right arrows; the arrow buttons' results are not read,
			// so the level shown never changes here.
			GUI.Box(recTitreLevel, string.Empty);
			GUI.DrawTexture(new Rect(
				recTitreLevel.x + 5, recTitreLevel.y + 5, recTitreLevel.width - 10, recTitreLevel.height - 10), lightBoxNoBorderTexture);
			GUI.Label(new Rect(recTitreLevel), "Deathmatch");
			GUI.Button(new Rect(recTitreLevel.x - recTitreLevel.height - vMarge.x, recTitreLevel.y, recTitreLevel.height, recTitreLevel.height), "<");
			GUI.Button(new Rect(recTitreLevel.x + vMarge.x + recTitreLevel.width, recTitreLevel.y, recTitreLevel.height, recTitreLevel.height), ">");
			
			
			// Background plates for the level strip and for the lives section.
			GUI.DrawTexture(recSelectionLevel, lightBoxNoBorderTexture);
			GUI.DrawTexture(recVieTimePannel, lightBoxNoBorderTexture);
			
			// Selection des niveaux
			int itter = 3;
			// Width of three thumbnails with four gaps and two arrows: 3*120 + 4*15 + 2*30 = 480.
			float largeurLevelSelection = vMiniature.x * itter + vMarge.x * (itter + 1) + vFlecheGaucheDroite.x * 2;
			// Centred with a 4 px border on each side: 700/2 - 480/2 - 4 = 106.
			Rect recSelectionLevelScroller = new Rect(
				recMultiPannel.width / 2 - (largeurLevelSelection) / 2 - 4, recTitreLevel.y + vMarge.y + recTitreLevel.height - 4,
				largeurLevelSelection + 8, vMiniature.y + 8);
			// Nested group, so the thumbnail and arrow positions below are relative to the strip.
			GUI.BeginGroup(recSelectionLevelScroller);
				GUI.Button(new Rect(0, 0, vFlecheGaucheDroite.x, vFlecheGaucheDroite.y), "<");
				for (int i = 0; i < itter; i++) {
					GUI.DrawTexture(new Rect(
						vMarge.x + vFlecheGaucheDroite.x + i * (vMarge.x + vMiniature.x) + 4,
						0 + 4,
						vMiniature.x,
						vMiniature.y), miniaturesDM[0]);
					// The middle of the three thumbnails gets the highlighted frame.
					if (i == 1)
						GUI.DrawTexture(new Rect(vMarge.x + vFlecheGaucheDroite.x + i *
					    	(vMarge.x + vMiniature.x), 0, vCadre.x, vCadre.y), cadres[0]);
					else
						GUI.DrawTexture(new Rect(vMarge.x + vFlecheGaucheDroite.x + i *
					    	(vMarge.x + vMiniature.x), 0, vCadre.x, vCadre.y), cadres[1]);
				}
				// Right arrow placed after four margins, the left arrow and three thumbnails: 60 +
				// 30 + 360 = 450.
				GUI.Button(new Rect(vMarge.x * (itter + 1) + vFlecheGaucheDroite.x + itter * vMiniature.x, 0, vFlecheGaucheDroite.x, vFlecheGaucheDroite.y), ">");
			GUI.EndGroup();
		
			// Vie et temps
			float yVieTime = recSelectionLevelScroller.y + vMarge.y + recSelectionLevelScroller.height;
			
			float[] xVieTime = new float[2];
			// The two lives counters sit symmetrically: slot 1 at 700 - 240 - 32 = 428.
			xVieTime[0] = 240;
			xVieTime[1] = recMultiPannel.width - xVieTime[0] - decalageSortingLayer;
			// Slot 0 is the player and slot 1 the AI. Only the AI shows "∞" for 0, while the
			// player shows a plain 0. Each button is drawn before its bound is tested, so it stays
			// visible even at 0 or 99.
			for (int i = 0; i < 2; i++) {
				GUI.DrawTexture(new Rect(xVieTime[i], yVieTime,
					decalageSortingLayer, decalageSortingLayer), vieTimeIcon[i]);
				// Afficher le texte
				if (viesTime[i] == 0 && i == 1)
				GUI.Label(
					new Rect(
					xVieTime[i], yVieTime + decalageSortingLayer,
					decalageSortingLayer, decalageSortingLayer),
					"∞");
				else
					GUI.Label(
					new Rect(
					xVieTime[i], yVieTime + decalageSortingLayer,
					decalageSortingLayer, decalageSortingLayer),
					(string.Empty + viesTime[i])// Petite erreur de moineau pour convertir de int -> String
				);
				
				// Decrementer la valeur
				if (GUI.Button(new Rect(
					xVieTime[i] - 32, yVieTime + decalageSortingLayer, decalageSortingLayer, decalageSortingLayer), "<")
				    && viesTime[i] > 0)
					viesTime[i]--;
				
				// Incrementing stops at 99, so the counter stays within 0..99.
				if (GUI.Button(new Rect(
					xVieTime[i] + 32, yVieTime + decalageSortingLayer, decalageSortingLayer, decalageSortingLayer), ">")
				    && viesTime[i] < 99)
					viesTime[i]++;
			}
			
			
			
			// Selection des classes
			Vector2 vCadreImage = new Vector2(96, 120);
			// Four 96 px portraits with three 30 px gaps: 384 + 90 = 474, giving a left start of
			// 350 - 237 = 113.
			float largeurAvatarClasses = playerClass.Length * vCadreImage.x + (playerClass.Length - 1) * (vMarge.x * 2);
			float debut = (recMultiPannel.width / 2 - largeurAvatarClasses / 2);
			int selectCasesSize = 10;
			int ajoutStartY = 30;
			Vector2 vSelectBoutton = new Vector2(64,32);
			for (int i = 0; i < playerClass.Length; i++) {
				Rect recCadreClasses = new Rect(
					debut + i * (vCadreImage.x + vMarge.x * 2),
					15 + yVieTime + decalageSortingLayer + vMarge.y * 3, 
					vCadreImage.x,
					vCadreImage.y);
				// playerClass[i] must be a valid index into imagesClasses; the wrap below keeps it
				// inside the array.
				GUI.DrawTexture(
					recCadreClasses,
					imagesClasses[playerClass[i]]);
				// An active slot gets frame 2 and an inactive one frame 3, each 10 px larger on
				// every side than the portrait.
				if (playerClassActive[i])
					GUI.DrawTexture(
						new Rect(recCadreClasses.x - selectCasesSize,
						recCadreClasses.y - selectCasesSize,
						recCadreClasses.width + selectCasesSize * 2,
						recCadreClasses.height + selectCasesSize * 2),
					cadres[2]);
				else
					GUI.DrawTexture(
						new Rect(recCadreClasses.x - selectCasesSize,
						recCadreClasses.y - selectCasesSize,
						recCadreClasses.width + selectCasesSize * 2,
						recCadreClasses.height + selectCasesSize * 2),
					cadres[3]);
				
				// Boutton de changement de classe
				Rect changeClassePositionXY = new Rect(
					recCadreClasses.x + recCadreClasses.width / 2 - vSelectBoutton.x / 2,
					recCadreClasses.y - 20,
					vSelectBoutton.x, vSelectBoutton.y);
				// The buttons have empty text and carry a tooltip key such as "^2"; the tooltip is
				// then compared to draw a hover image over the invisible button. With 5 images,
				// class 4 wraps to 0.
				if (GUI.Button(changeClassePositionXY, new GUIContent(string.Empty, "^" + i))) {
					if (playerClass[i] == imagesClasses.Length - 1)
						playerClass[i] = 0;
					else
						playerClass[i]++;
				}
				// GUI.tooltip holds the key of the control under the mouse, so only the hovered
				// slot's button gets the hover texture.
				if (GUI.tooltip == "^" + i)
					GUI.DrawTexture(changeClassePositionXY, bouttonClasses[3]);
				else
					GUI.DrawTexture(changeClassePositionXY, bouttonClasses[2]);
				
				// Boutton active/désactive
				if (GUI.Button(new Rect(
					recCadreClasses.x + recCadreClasses.width / 2 - vSelectBoutton.x / 2,
					3 + recCadreClasses.y + recCadreClasses.height - vSelectBoutton.y / 2,
					vSelectBoutton.x, vSelectBoutton.y),
				    new GUIContent(string.Empty, "+-" + i))) {
					// Toggle first, then recount, so nombrePlayers matches the flags before the
					// Start button is tested below.
					playerClassActive[i] = !playerClassActive[i];
					CompteurJoueurs();
				}
				if (GUI.tooltip == "+-" + i)
					GUI.DrawTexture(new Rect(
					changeClassePositionXY.x,
					3 + recCadreClasses.y + recCadreClasses.height - vSelectBoutton.y / 2,
					vSelectBoutton.x, vSelectBoutton.y),
					bouttonClasses[1]);
				else
					GUI.DrawTexture(new Rect(
					changeClassePositionXY.x,
					3 + recCadreClasses.y + recCadreClasses.height - vSelectBoutton.y / 2,
					vSelectBoutton.x, vSelectBoutton.y),
					bouttonClasses[0]);
			}
			
			// Light box start
			Rect recLightBoxStart = new Rect(
				recMultiPannel.width / 2 - 75, recMultiPannel.height - 60, 150, 50);
			GUI.Box(recLightBoxStart, string.Empty);
			GUI.DrawTexture(new Rect(
				recLightBoxStart.x + 5, recLightBoxStart.y + 5, recLightBoxStart.width - 10, recLightBoxStart.height - 10), lightBoxNoBorderTexture);
			// Short-circuit evaluation means the Start button is not even drawn when fewer than
			// two slots are active.
			if (nombrePlayers > 1 && GUI.Button(recLightBoxStart, "Start")) {
				WriteMultiplayerFile();
			}
		// Closes the panel group and restores the default skin afterwards.
		GUI.EndGroup();// Fin du pannel
		// Fin du pannel du deathmatch
		GUI.skin = skinMenu;
	}
	
	/// <summary>
	/// Writes 11 lines: the player count, then an active flag and a class index for each of the 4
	/// slots, then the 2 lives values. LoadMultiplayerFile reads them back in exactly this order,
	/// so the two methods must change together. After writing, the deathmatch scene is loaded.
	/// </summary>
	public virtual void WriteMultiplayerFile () {
		string dir = "ConfigTemp/multi.sotm";
		// Créer le dossier de sauvegarde si il n'existe pas
		Directory.CreateDirectory ("ConfigTemp/");
		// CreateText truncates an existing file, so each Start replaces the previous settings.
		StreamWriter swMp = File.CreateText(dir);// Si le fichier n'existe pas il le créera
		swMp.WriteLine (nombrePlayers);
		for (int i = 0; i < playerClass.Length; i++) {
			swMp.WriteLine (playerClassActive[i]);
			swMp.WriteLine (playerClass[i]);
		}
		for (int i = 0; i < viesTime.Length; i++) {
			swMp.WriteLine (viesTime[i]);
		}
		// The writer is closed before the scene load so the file is complete when it is next read.
		swMp.Close ();
		Application.LoadLevel ("DM-Forts");
	}

	/// <summary>
	/// Only reads when the file exists; otherwise the defaults set in Start stay in place. A short
	/// or malformed file makes Parse throw, because ReadLine returns null once the file runs out.
	/// </summary>
	public virtual void LoadMultiplayerFile () {
		string dir = "ConfigTemp/multi.sotm";
		if (File.Exists (dir)) {
			// StreamReader permet de lire le fichier passé en param
			StreamReader srMp = File.OpenText (dir);
			// The count is taken from the file as written rather than recomputed from the active
			// flags.
			nombrePlayers = System.Int32.Parse(srMp.ReadLine());
			for (int i = 0; i < playerClass.Length; i++) {
				playerClassActive[i] = System.Boolean.Parse(srMp.ReadLine());
				playerClass[i] = System.Int32.Parse(srMp.ReadLine());
			}
			for (int i = 0; i < viesTime.Length; i++) {
				viesTime[i] = System.Int32.Parse(srMp.ReadLine());
			}
			srMp.Close();
		}
	}

	/// <summary>
	/// Recounts active slots from scratch; with slots 0 and 2 active the result is 2.
	/// </summary>
	public virtual void CompteurJoueurs () {
		nombrePlayers = 0;
		for (var i = 0; i < playerClassActive.Length; i++)
			if (playerClassActive[i])
				nombrePlayers++;
	}
	
	/// <summary>
	/// Unity message that is run as a coroutine after each scene load. The 0.3 s wait gives the new
	/// scene's player time to appear. If one exists, its TimeSotm component gets "EnterDark" and
	/// this persistent menu object destroys itself so it does not pile up across loads.
	/// </summary>
	public virtual IEnumerator OnLevelWasLoaded (int levelNum) {
		if (!onPlayer) {
			yield return new WaitForSeconds (0.3f);
			if (GameObject.FindWithTag("Player")) {
				GameObject.FindWithTag("Player").GetComponent("TimeSotm").SendMessage("EnterDark");
				Object.Destroy(gameObject);// Suppression de lui-même pour éviter de se retrouver plusieurs fois
			}
		}
	}
	
	/// <summary>
	/// The order matters here. The multiplayer defaults are set before LoadMultiplayerFile so a
	/// saved file overrides them, and GetLanguage runs last so it sees the final language value.
	/// </summary>
	public virtual void Start () {
		Timers = (Timer)GetComponent(typeof(Timer));
		
		// Set up the cursor
		Cursor.SetCursor(cursorTexture, Vector2.zero, CursorMode.Auto);
		
		// Génération du générique
		if (PlayerPrefs.GetInt("GameWon", 0) == 1 && !onPlayer)
			StartCoroutine(StartGenerique());
		
		// Get the profiles
		GetProfiles();
		
		// Multiplayer
		viesTime[0] = 3;// Joueur
		// Slots 0 and 1 start active with classes 0..3, which matches the initial nombrePlayers of
		// 2 and requires at least four entries in imagesClasses.
		viesTime[1] = 0;// AI
		for (var i = 0; i < playerClass.Length; i++)
		{
			if (i <= 1)
				playerClassActive[i] = true;
			playerClass[i] = i;
		}
		// Overrides the defaults above if a previous deathmatch was configured.
		LoadMultiplayerFile();

		// Get last player's name if he finished the game
		if(GameObject.Find("- Music"))
			scriptMusic = (Music)GameObject.Find("- Music").GetComponent("Music");
		
		// The second test overrides the first: with no profile but an existing save, canContinue
		// ends up true.
		if (PlayerPrefs.HasKey("nameOfLastPlayer")) {
			nameOfPlayer = PlayerPrefs.GetString("nameOfLastPlayer");
			if (!HasProfile(nameOfPlayer))
				canContinue = false;
			if (((SaveLoad)GetComponent(typeof(SaveLoad))).PlayerExist(nameOfPlayer))
				canContinue = true;
		}
		
		// Get preferences
		volumeSound = PlayerPrefs.GetInt("VolumeSound", 7);

		// Autodeteck the language
		if (!PlayerPrefs.HasKey("Language"))
		{
			// First run only: if the system language's enum name contains "French" the preference
			// becomes 1. Otherwise the key stays unset and the read below falls back to 0,
			// English.
			var lng = Application.systemLanguage.ToString();
			if (lng.Contains("French"))
				PlayerPrefs.SetInt("Language", 1);
		}
		// Object highlighting is on by default.
		surbrillanceObjets = PlayerPrefs.GetInt("Surbrillance", 1);
		language = PlayerPrefs.GetInt("Language", 0);
		GetLanguage();
	}

	/// <summary>
	/// Advances the credits step by step in time with the Timer while they are running.
	/// </summary>
	public virtual void Update () {
		if (generique)
			Generique();
	}		
	
	/// <summary>
	/// While the options panel is open on the menu, the settings are saved every physics step and
	/// the labels are rebuilt, so a language change takes effect on the next GUI pass.
	/// </summary>
	public virtual void FixedUpdate () {
		if (optionsPannel && menuDisplayed) {
			if(scriptMusic)
				PlayerPrefs.SetInt("VolumeMusic", scriptMusic.volumeUserInt);
			PlayerPrefs.SetInt("VolumeSound", volumeSound);
			PlayerPrefs.SetInt("Surbrillance", surbrillanceObjets);
			GetLanguage();
		}
	}

	/// <summary>
	/// Fills every label from the current language value; any value other than 1 gives English.
	/// </summary>
	public virtual void GetLanguage () {
		if (language == 1)	{
			sContinuer = "Continuer";
			sEnTantQue = "En tant que ";
			sNouvellePartie = "Nouvelle partie";
			sCommentJouer = "Comment jouer";
			sChargerPartie = "Charger partie";
			sQuitter = "Quitter";
			sCommencer = "Partir à l'aventure !";
			sNomPersonnage = "Nom:";
			sDeleteProfile = "Supprimer";
			sDeleteLock = "Supprimer\nun profil";
			sWarning = "! Attention, ce profil existe déja !";
			// Reallocated on each call, always with two entries.
			sClasses = new string[2];
			sClasses[0] = "Mage";
			sClasses[1] = "Archère";
			sHaut = "Haut";
			sBas = "Bas";
			sGauche = "Gauche";
			sDroite = "Droite";
			sAction = "Action";
			sInventaire = "Inventaire";
			sFeuilleDePersonnage = "Feuille de personnage";
			sMenuPrincipal = "Menu principal";
			sMultiplayer = "Multijoueur\n(Version alpha)";
			sRetourAuJeu = "Retour au jeu";
		} else {
			sContinuer = "Continue";
			sEnTantQue = "As ";
			sNouvellePartie = "New game";
			sCommentJouer = "How to play";
			sChargerPartie = "Load game";
			sQuitter = "Quit";
			sCommencer = "Begin your quest !";
			sNomPersonnage = "Name:";
			sDeleteProfile = "Delete";
			sDeleteLock = "Delete a profile";
			sWarning = "! Caution, this profile already exists  !";
			sClasses = new string[2];
			sClasses[0] = "Mage";
			sClasses[1] = "Archer";
			sHaut = "Up";
			sBas = "Down";
			sGauche = "Left";
			sDroite = "Right";
			sAction = "Action";
			sInventaire = "Inventory";
			sFeuilleDePersonnage = "Character sheet";
			sMenuPrincipal = "Main menu";
			sMultiplayer = "Multiplayer\n(Work in Progress)";
			sRetourAuJeu = "Back to game";
		}
	}
	
	
	// La méthode de notre GUI creator
	public virtual void OnGUI () {
		// GUI.depth 0 puts this GUI at the back, so other GUI scripts with lower depth draw over
		// it.
		if (displayed) {
			// Set the depth of the GUI to the back
			GUI.depth = 0;
			
			//Ccreate back triptiques
			if (!onPlayer) {
				// Integer division plus one row covers the screen: height 720 gives 720/256 + 1 =
				// 3 rows, 768 px in all.
				int tilesize = 256;
				for (int row = 0; row < Screen.height / tilesize + 1; row++) {
					for (int col = 0; col < Screen.width / tilesize + 1; col++)
						GUI.DrawTexture( new Rect(col * tilesize, row * tilesize, tilesize, tilesize), fondMenuClair);
				}
				//Create front triptiques
				Vector2 vTriptique = new Vector2(256, 65);
				int yPosBandeaux = 50;
				// Banner strips are tiled across the width, one 50 px below the top and one
				// mirrored 50 px above the bottom.
				for (int col = 0; col < Screen.width / vTriptique.x + 1; col++) {
					GUI.DrawTexture(new Rect(
						col * vTriptique.x, yPosBandeaux, vTriptique.x, vTriptique.y), bandeauTexture);
					GUI.DrawTexture(new Rect(
						col * vTriptique.x, Screen.height - yPosBandeaux - vTriptique.y, vTriptique.x, vTriptique.y), bandeauTexture);
				}
			}
			
			// Menu draws its own panels; character creation is drawn separately, on top of the
			// menu.
			if (menuDisplayed)
				Menu();
			if (choixPersoDisplayed)
				ChoixClasse();
		}
	}

	// Choix de la classe et du nom
	public virtual void ChoixClasse () {
		// Uses the same centring as the deathmatch panel, right of the 400 px menu column.
		GUI.skin = skinNewGame;
		float x = 700;// Longueur du fond de cette section
		float y = 600;
		float xOffset = 400 + (Screen.width - 400) / 2 - x / 2;
		float yOffset = Screen.height / 2 - y / 2;
		float widthNomLabel = 300;
		float heightNomLabel = 40;
		float xType = (Screen.width / 5);
		int yType = 40;
		int widthbouton = 300;
		int hauteurBouton = 45;
		float xBouton = x / 2 - widthbouton / 2 + 35;
		float yBouton = y - 100;
		int littleSquareSize = 150;
		int[] xLittleSquare = new int[2];
		int decalageImageMetierType = 130;
		xLittleSquare[0] = decalageImageMetierType;
		// The right class square mirrors the left one: 700 - 150 - 130 = 420.
		xLittleSquare[1] = (int)x - littleSquareSize - decalageImageMetierType;

		int miniYtype = 200;
		int yLittleSquare = 150;
		int miniHauteurType = 45;
		int widthWarning = 500; int heightWarning = 45;
		float xWarning = x / 2 - widthWarning / 2;
		float yWarning = heightNomLabel + heightWarning + 10;
		
		// Beginning of the box
		GUI.BeginGroup(new Rect(xOffset,yOffset,x,y) );
			
			// Fond
			GUI.Box(new Rect(0, 0, x, y), string.Empty);// Style du fond est predefini dans le skin choixPerso
			
			// Name of the character
			GUI.Label(new Rect(100, heightNomLabel + 10, 100, yType), sNomPersonnage);
			// The text field caps the name at 25 characters.
			nameOfPlayer = GUI.TextField(new Rect(220, heightNomLabel + 10, 270, yType), nameOfPlayer, 25);
			
			// Rect de fond fond et avatars
			int marge = 50;
			Rect rectFondAvatars = new Rect(marge, 150,
			x - 2 * marge,
			280);
			GUI.DrawTexture(rectFondAvatars, lightBoxNoBorderTexture);
			
			// Decalage des boutons selection classe
			int decalageSelectionClasse = 15;
			
			// Class' name, which class did you select, and choose the name of the hero !
		    
			if (!WLB)
				for (int i = 0; i < 2; i++) {
					// The skin is switched per class so the selection button uses the
					// character-choice style; it is set back before the label.
					GUI.skin = skinChoixPerso;
					int decalageSelectionClasseCaseX = 40;
					GUI.DrawTexture(new Rect(
					xLittleSquare[i], miniYtype, littleSquareSize, littleSquareSize), classPicture[i]);
					// The clickable area is 40 px larger than the picture, 20 px on each side, and
					// the selection frame is drawn over the same area.
					if (GUI.Button(new Rect(
						xLittleSquare[i] - decalageSelectionClasseCaseX / 2, miniYtype - decalageSelectionClasseCaseX / 2,
						littleSquareSize + decalageSelectionClasseCaseX, littleSquareSize + decalageSelectionClasseCaseX), string.Empty))
						classeChoisie = i;
					if (classeChoisie == i)
						GUI.DrawTexture(new Rect(
						xLittleSquare[i] - decalageSelectionClasseCaseX / 2, miniYtype - decalageSelectionClasseCaseX / 2,
						littleSquareSize + decalageSelectionClasseCaseX, littleSquareSize + decalageSelectionClasseCaseX), classeSelection);
					GUI.skin = skinNewGame;
					
					
					// Class name
					GUI.Label(new Rect(xLittleSquare[i], miniYtype + littleSquareSize + 20, littleSquareSize, 45), sClasses[i]);
				}
			else {
				// In WLB mode there is no choice: class 3 is forced and its picture is centred.
				classeChoisie = 3;
				GUI.DrawTexture(new Rect(
				x / 2 - littleSquareSize / 2, miniYtype, littleSquareSize, littleSquareSize), classPicture[3]);
			}

			// Text stating that the profil exists if if it does
			if (nameOfPlayer != string.Empty && (nameOfPlayer) != null) {
				// HasProfile rereads the profile file on every GUI pass. gameStarted hides the
				// warning once StartNewGame has begun, since AddProfile is about to register this
				// very name. The start button only appears for a non-empty name.
				if (HasProfile(nameOfPlayer) && !gameStarted) {
					// The content colour is saved and restored so that only the warning is tinted.
					Color previousColor = GUI.contentColor;
					GUI.contentColor = new Color32(255, 202, 6, 255);
					GUI.Label(new Rect(xWarning, yWarning, widthWarning, heightWarning), sWarning);
					GUI.contentColor = previousColor;
				}
				// The button that actually start the game
				if (GUI.Button(new Rect(xBouton, yBouton, widthbouton, hauteurBouton), sCommencer))
					StartCoroutine(StartNewGame());
			}
		
		// Close the box
		GUI.EndGroup();
	}
	
	// Main menu
	public virtual void Menu () {
		// Button rows sit at multiples of Screen.height / 7, using integer division: at 720 px
		// that is 102, so the rows fall at 102, 204 and so on up to 612. Row 0 is continue or
		// resume, 1 new game or main menu, 2 load, 3 multiplayer, 4 options, 5 quit.
		int widthBouton = 300;
		float[] hauteurBouton = new float[6];
	
		for (int i = 0; i < hauteurBouton.Length; i++)
			hauteurBouton[i] = Screen.height / 7 * (i+1);
		
		int widthbouton2 = 250;
		int heightBouton2 = 50;
		int titleXY = 612;// Square
		
		int widthMenuPannel = widthBouton + 100;
		ScaleMode modeDsp = ScaleMode.ScaleAndCrop;
		
		// The title image is only shown when no panel and no credits are on screen; WLB picks the
		// alternate title.
		if (!optionsPannel && !choixPersoDisplayed && !loadPannel &&  !generique && !multiPannel)
			if (WLB && !onPlayer)
				GUI.DrawTexture( new Rect((widthMenuPannel + ((Screen.width - widthMenuPannel) / 2 - titleXY/2)),
				(Screen.height / 2 - titleXY/2), titleXY, titleXY), wlbTitle);
			else if (!onPlayer)
				GUI.DrawTexture( new Rect((widthMenuPannel + ((Screen.width - widthMenuPannel) / 2 - titleXY/2)),
				(Screen.height / 2 - titleXY/2), titleXY, titleXY), sotmTitle);
		
		// Affichage du fond des boutons de la dsp
		Vector2 vFondBouton = new Vector2(64, 256);
		// The loop count is based on the 256 px column height; the backing texture repeats at 300
		// px steps.
		for (int i = 0; i < Screen.height / vFondBouton.y + 1; i++) {
			GUI.DrawTexture(new Rect(100, i * widthBouton, widthBouton, widthBouton), fondMenuPannel);
			GUI.DrawTexture(new Rect(100 - vFondBouton.x / 2, i * vFondBouton.y, vFondBouton.x, vFondBouton.y), colonneTexture);
			GUI.DrawTexture(new Rect(100 + widthBouton - vFondBouton.x / 2, i * vFondBouton.y, vFondBouton.x, vFondBouton.y), colonneTexture);
		}
		
		// Create the box that contains the main menu m(ost likely) buttons... so many letter
		GUI.BeginGroup(new Rect( 100,-1,400, Screen.height + 10));
			// Create skin model for the menu
			GUI.skin = skinMenu;
		
			// Continue en tant que XXX
			if (canContinue && !WLB && !onPlayer) {
				// Continue reloads saved data, takes the name from PlayerPrefs and spawns the
				// player prefab at this object's position.
				if (GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[0], widthbouton2, heightBouton2), sContinuer)) {
					((SaveLoad)GetComponent(typeof(SaveLoad))).Loading();
					nameOfPlayer = PlayerPrefs.GetString("nameOfLastPlayer");
					GameObject player = (GameObject)Instantiate(spawner, transform.position, Quaternion.identity);
				}
				GUI.Label(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[0] + 30, widthbouton2, heightBouton2),
					sEnTantQue + nameOfPlayer + "");
			}
		
			// Resume game if on player
			if (onPlayer && GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[0], widthbouton2, heightBouton2), sRetourAuJeu)) {
				((InGameGUI)GetComponent(typeof(InGameGUI))).menuDisplayed = false;
				// Resume hides both this menu and the InGameGUI menu, then sends "Pause" with
				// false to every component on this object.
				displayed = false;
				gameObject.SendMessage("Pause", false);
			}

			// New game
			if (!onPlayer && GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[1], widthbouton2, heightBouton2), sNouvellePartie))
				if (choixPersoDisplayed)
					ClosePannels();
				else {
					// New game toggles the panel: it closes everything if the panel is already
					// open, otherwise it closes the others first.
					ClosePannels();
					choixPersoDisplayed = true;
				}
		
			// Load game
			if (!onPlayer && profiles.length > 0 && GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[2], widthbouton2, heightBouton2), sChargerPartie))
				if (loadPannel)
					loadPannel = false;
				else {
					// The load button only exists when at least one profile is known.
					ClosePannels();
					loadPannel = true;
			}
			
			// Options
			if (GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[4], widthbouton2, heightBouton2), "Options"))
				if (!optionsPannel) {
					// The options and multiplayer buttons toggle the same way, using ClosePannels
					// to close.
					ClosePannels();
					optionsPannel = true;
				} else
					ClosePannels();
			
			// Multiplayer
			if (!onPlayer && GUI.Button(new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[3], widthbouton2, heightBouton2), sMultiplayer))
				if (!multiPannel) {
					ClosePannels();
					multiPannel = true;
				} else
					ClosePannels();
		
			// Back to the menu when playing
			if (onPlayer && GUI.Button( new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[1], widthbouton2, heightBouton2), sMenuPrincipal))
				BackToMainMenu();
			
			// Quit dsp
			if (GUI.Button( new Rect(widthBouton/2 - widthbouton2/2, hauteurBouton[5], widthbouton2, heightBouton2), sQuitter))
				Application.Quit();
		
		// Close the box
		GUI.EndGroup();
		
		// Generique a run
		if (generique)
			GeneriqueGUI(100 + widthBouton);
		
		// Mise à jour des pannels
		if (loadPannel)
			LoadPannel();
		else if (howToPannel)
			HowToPannel();
		else if (optionsPannel)
			OptionsPannel();
		else if (multiPannel)
			MultiPannel();
	}
  
	/// <summary>
	/// Removes every Player-tagged object and the music object, then reloads the menu scene.
	/// </summary>
	public virtual void BackToMainMenu () {
		GameObject[] player;
		player = GameObject.FindGameObjectsWithTag("Player");
		for (int i = 0; i < player.Length; i++)
			Object.Destroy(player[i]);
		
		if (GameObject.Find("- Music"))
			Object.Destroy(GameObject.Find("- Music"));
		Application.LoadLevel("MainMenu");
	}
	
	// Ferme les pannels
	public virtual void ClosePannels () {
		// Closing the panels also re-locks profile deletion, so delete buttons never reappear
		// unprompted.
		choixPersoDisplayed = false;
		loadPannel = false;
		howToPannel = false;
		optionsPannel = false;
		deleteProfileLock = true;
		multiPannel = false;
	}
	
	// Nouvelle partie
	public virtual IEnumerator StartNewGame () {
	
		// Sets the flag first to suppress the existing-profile warning. It then reloads saved
		// data, resets the tutorial flag and asks SaveLoad to delete this name's save. The rest
		// runs at the end of the frame: it stores the name and class as the last player, clears
		// GameWon, registers the profile and loads a scene by class (0 goes to AcademieMage,
		// otherwise WLBStart or Horn).
		gameStarted = true;
		// On load le jeu pour éviter qu'il y ait eu des changements ne seraient pas encore sauvegardés
		((SaveLoad)GetComponent(typeof(SaveLoad))).Loading();
	
		// Disable the fight tutorial
		PlayerPrefs.SetInt("EverPlayed", 0);
		
		// Delete the saved game for this player
		GetComponent("SaveLoad").SendMessage("DeleteSave", nameOfPlayer);
		yield return new WaitForEndOfFrame();
	
		PlayerPrefs.SetString("nameOfLastPlayer", nameOfPlayer);
		PlayerPrefs.SetInt("classOfLastPlayer", classeChoisie);
		PlayerPrefs.SetInt("GameWon", 0);
		AddProfile(nameOfPlayer, classeChoisie);
		if (classeChoisie == 0)
			Application.LoadLevel("AcademieMage");
		else {
			if (WLB)
				Application.LoadLevel("WLBStart");
			else
				Application.LoadLevel("Horn");
		}
	}
	
	// Affiche le "comment jouer total"
	public virtual void HowToPannel () {
		// Shows the French image when language is 1, otherwise the English one.
		float x = 680;
		float y = 680;
		float xOffset = 400 + (Screen.width - 400) / 2 - x / 2;
		float yOffset = 50;
		
		if (language == 1)
			GUI.DrawTexture(new Rect(xOffset, yOffset, x, y), howToTexture);
		else
			GUI.DrawTexture(new Rect(xOffset, yOffset, x, y), howToTextureEn);
	}
	
	// Affiche le pannel des options
	public virtual void OptionsPannel () {
		// Same centring as the other panels; the sliders and buttons below sit over fixed spots in
		// optionsTexture.
		float x = 650;
		float y = 600;
		float xOffset = 400 + (Screen.width - 400) / 2 - x / 2;
		float yOffset = Screen.height / 2 - y / 2;
		ScaleMode modeDsp = ScaleMode.ScaleAndCrop;
		
		GUI.BeginGroup(new Rect(xOffset, yOffset, x, y));
			// Fond
			GUI.DrawTexture(new Rect(0,0,x, y), optionsTexture);
			
			// Audio
			if (scriptMusic)
				scriptMusic.volumeUserInt = (int)GUI.HorizontalSlider(new Rect(250,130,230, 50), scriptMusic.volumeUserInt, 0, 10);
			// Slider values are truncated to whole steps from 0 to 10.
			volumeSound = (int)GUI.HorizontalSlider(new Rect(250,265,230, 50), volumeSound, 0, 10);
			
			// Language
			int tailleFlag = 64;
			Vector2 vLanguage = new Vector2(470, 400);
			Vector2 vLanguageLabel = new Vector2(80, y - 100);
			GUI.DrawTexture(new Rect(vLanguage.x, vLanguage.y, tailleFlag, tailleFlag), flags[0]);
			GUI.DrawTexture(new Rect(vLanguage.x, vLanguage.y + tailleFlag, tailleFlag, tailleFlag), flags[1]);
			// Invisible buttons over the flags set the language and save it at once.
			if (GUI.Button(new Rect(vLanguage.x, vLanguage.y, tailleFlag, tailleFlag), ""))
			{
				language = 0;
				PlayerPrefs.SetInt("Language", 0);
			}
			if (GUI.Button(new Rect(vLanguage.x, vLanguage.y + tailleFlag, tailleFlag, tailleFlag), ""))
			{
				language = 1;
				PlayerPrefs.SetInt("Language", 1);
			}
			
			// darkFlag covers the flag that is not selected: French darkens the English flag at
			// the top.
			if (language == 1) {
				GUI.DrawTexture(new Rect(vLanguage.x, vLanguage.y, tailleFlag, tailleFlag), darkFlag);
				if (!onPlayer)
					GUI.Label(new Rect(vLanguageLabel.x, vLanguageLabel.y, 350, 50), "La configuration des touches se fait depuis les options en cours de partie");
			} else {
				GUI.DrawTexture(new Rect(vLanguage.x, vLanguage.y + tailleFlag, tailleFlag, tailleFlag), darkFlag);
				if (!onPlayer)
					GUI.Label(new Rect(vLanguageLabel.x, vLanguageLabel.y, 350, 50), "Key bindings can be changed from the in-game options");
			}
			
			// Surbrillance
			Vector2 vSurbrillance = new Vector2(125, 405);
			int sizeTexture = 192;
			int sizeCheckBoxTexture = 64;
			int decalageCheckBoxY = 16;
			GUI.DrawTexture(new Rect(
				vSurbrillance.x, vSurbrillance.y, sizeTexture, sizeTexture / 2), surbrillance);
			// The checkbox button shows checkBox[0] or checkBox[1] and flips the value between 0
			// and 1.
			if (GUI.Button(new Rect(
				vSurbrillance.x - sizeCheckBoxTexture, vSurbrillance.y + decalageCheckBoxY,
				sizeCheckBoxTexture, sizeCheckBoxTexture), checkBox[surbrillanceObjets])) {
				if (surbrillanceObjets == 0)
					surbrillanceObjets = 1;
				else
					surbrillanceObjets = 0;
			}
			
			// In game only, the keyboard button sends "OpenClose" to InputC and closes the in-game
			// menu.
			if (onPlayer) {
				int keyboardWidth = 94;
				int keyboardHeight = 40;
				
				int keyboardPosX = (int)(vLanguage.x - 5 - keyboardWidth);
				float keyboardPosY = vLanguage.y + keyboardHeight - 5;
				GUI.DrawTexture(new Rect(keyboardPosX, keyboardPosY, keyboardWidth, keyboardHeight), clavierTexture);
				if (GUI.Button(new Rect(keyboardPosX, keyboardPosY, keyboardWidth, keyboardHeight), "")) {
					GetComponent("InputC").SendMessage("OpenClose");
					((InGameGUI)GetComponent(typeof(InGameGUI))).CloseMenu();
				}
			}
		GUI.EndGroup();
	}
	// Affiche le menu "charger ma partie"
	public virtual void LoadPannel () {
		// Get the new list of profiles if they got modified
		if (profiles.length == 0)
			GetProfiles();
		// The panel height grows with the profile count: 2*30 + n*45, so 3 profiles give 195 px.
		GUI.skin = skinLoadGame;
		int marge = 30;
		int espace = 5;
		float y = 2 * marge + profiles.length * (espace + 40);
		int xProfilBouton = 300;
		int xWidthLogo = 32;// Applies to heigth too
		int widthDeleteBouton = 170;
		int heightDeleteBouton = 40;
		// The class icon sits right of the profile buttons: 45 + 300 = 345.
		int xLogo = (int)(marge * 1.5f + xProfilBouton);
		int logoMargeY = 32;

		// Total width is 300 + 170 + 90 + 32 = 592, which puts the delete column at 592 - 170 - 30
		// = 392.
		float ensembleLong = xProfilBouton + widthDeleteBouton + marge * 3 + xWidthLogo;
		int posXDelete = (int)(ensembleLong - widthDeleteBouton - marge);

		// Create a box who will contain the profils selection buttons
		GUI.BeginGroup(new Rect(400 + (Screen.width - 400) / 2 - ensembleLong / 2, Screen.height / 2 - y / 2, ensembleLong, y));
			// While locked, one tall button covering every row's delete slot unlocks the per-row
			// delete buttons.
			GUI.Box( new Rect(0, 0, ensembleLong, y ), string.Empty);
		
			// Delete a profile
			if (deleteProfileLock && GUI.Button(new Rect(posXDelete, marge, widthDeleteBouton, (heightDeleteBouton + espace) * profiles.length), sDeleteLock))
				deleteProfileLock = false;
		
			// Loop for creating the profiles
			for (int i = 0; i < profiles.length; i++) {
				// Selecting a profile reloads saved data, stores the name and its matching class
				// as the last player, and spawns the player prefab.
				if (GUI.Button(new Rect(marge, marge + (heightDeleteBouton + espace)  * i, xProfilBouton, heightDeleteBouton), (string)profiles[i])) {// Bouton profil
					((SaveLoad)GetComponent(typeof(SaveLoad))).Loading();
					nameOfPlayer = (string)(profiles[i]);
					PlayerPrefs.SetString("nameOfLastPlayer", nameOfPlayer);
					// Entries may be strings read from the file or ints added by AddProfile, so
					// they go through ToString before parsing.
					PlayerPrefs.SetInt("classOfLastPlayer", (int.Parse(classesProfiles[i].ToString())));
					GameObject player = (GameObject)Instantiate(spawner, transform.position, Quaternion.identity);
				}
				GUI.DrawTexture(new Rect(xLogo, marge + (heightDeleteBouton + espace) * i + 3, xWidthLogo, logoMargeY),
							classPicture[(int.Parse(classesProfiles[i].ToString()))]);
			
				if (!deleteProfileLock)
					// Delete buttons
					if (GUI.Button(new Rect(posXDelete,marge + (heightDeleteBouton + espace) * i,widthDeleteBouton, heightDeleteBouton), sDeleteProfile))
						DeleteProfile((string)profiles[i]);
			}
		// End of the box
		GUI.EndGroup();
		GUI.skin = skinMenu;
		// The panel closes itself once the last profile has been deleted.
		if (profiles.length == 0)
			loadPannel = false;
	}
	
	// Permet d'adapter et d'assigner correctement à la variable profil ce contenu dans le fichier situé dans le dossier Saves
	public virtual void GetProfiles () {
		// Does nothing if the names file is missing, leaving the in-memory lists as they are. If
		// it exists, the class file is expected too, and its lines pair with the names by index.
		string dir = "Saves/" + "profiles.sotm";
		if (File.Exists(dir)) {// Check if the file exist
			string[] allProfiles = File.ReadAllLines(dir); // Get all profiles
			
			profiles = new Array();// Clear the profiles in order to repopulate them
			foreach (string profile in allProfiles)
				profiles.Push(profile);
			// Récupérer les classes
			string[] classes = File.ReadAllLines("Saves/" + "profilesC.sotm");
			
			classesProfiles = new Array();
			foreach (string classeP in classes)
				classesProfiles.Push(classeP);
		}
	}
	
	/// <summary>
	/// Asks SaveLoad to delete the save even when no profile matches. It removes the first match
	/// from both arrays and returns at once, so the foreach never continues over a modified list.
	/// The files are rewritten in both cases.
	/// </summary>
	public virtual bool DeleteProfile (string nameProfile) {
		GetComponent("SaveLoad").SendMessage("DeleteSave", nameProfile);
		if (nameProfile == nameOfPlayer)
			canContinue = false;// If you are erasing your character, you can't continue anymore
		int i = 0;
		foreach(string profile in profiles) {
			if (nameProfile == profile) {
				profiles.RemoveAt(i);
				classesProfiles.RemoveAt(i);
				WriteProfilesInFile();
				return true;
			}
			i++;
		}
		WriteProfilesInFile();
		return false;
	}
	
	/// <summary>
	/// Deleting first keeps names unique; the new entry always goes to the end of both lists.
	/// </summary>
	public virtual void AddProfile (string nameProfile, int classeProfil) {
		DeleteProfile(nameProfile);// Delete profil if one has the name
		profiles.Add(nameProfile);
		classesProfiles.Add(classeProfil);
		WriteProfilesInFile();
	}
	
	/// <summary>
	/// Fully rewrites both files, with line i of each describing the same profile; the return value
	/// is always false.
	/// </summary>
	public virtual bool WriteProfilesInFile () {
		string dir = "Saves/" + "profiles.sotm";
		// Créer le dossier de sauvegarde si il n'existe pas
		Directory.CreateDirectory("Saves/");
		StreamWriter sw = File.CreateText(dir);// Si le fichier n'existe pas il le créera
		StreamWriter swC = File.CreateText("Saves/" + "profilesC.sotm");
		for (int i = 0; i < profiles.length; i++) {
			sw.WriteLine (profiles[i]);
			swC.WriteLine (classesProfiles[i]);
		}
		sw.Close ();
		swC.Close ();
		return false;
	}
	
	// Check if we have a profile with this name
	public virtual bool HasProfile (string nameProfile) {
		// Refreshes from disk first, then matches names exactly, so the result is case-sensitive.
		GetProfiles();
		int i = 0;
		foreach(string profile in profiles) {
			if (nameProfile == profile)
				return true;
			i++;
		}
		return false;
	}

	// Début du générique de fin
	public virtual IEnumerator StartGenerique () {
		// The text is built synchronously before the first yield, and the sequence starts 0.1 s
		// later with timer slot 0 initialised.
		GetGeneriqueText();
		yield return new WaitForSeconds(0.1f);
		generique = true;
		posGenerique = 0;
		Timers.InitializeTimer(0);
	}
	
	// Timing des messages du générique
	public virtual void Generique () {
		// Steps 0 and 1 each last 2 s and reveal one line, step 2 lasts 5 s, and every later step
		// lasts 0.05 s, which scrolls the text 20 px per second.
		float time = 2;
	
		if (posGenerique == 2)
			time = 5;
		else if (posGenerique > 1)
			time = 0.05f;
		
		// After each elapsed interval the counter advances and timer 0 is restarted, so every
		// interval is measured from the previous step.
		if (Timers.Cooldown(0, time)) {
			posGenerique++;
			Timers.ForceStartTimer(0);
		}
	}

	// Affichage du texte du générique
	public virtual void GeneriqueGUI (int posGeneriqueBoxX) {
		// The box is inset 23 px past the given x and spans the rest of the screen, with 105 px
		// margins top and bottom.
		posGeneriqueBoxX += 23;
		float ensembleLong = Screen.width - posGeneriqueBoxX;
		int pas = 80;
		int margin = 105;
		float ensembleHaut = Screen.height - 2 * margin;
		// The group clips its contents, so scrolling lines only show inside the box.
		GUI.BeginGroup(new Rect(posGeneriqueBoxX, margin, ensembleLong, ensembleHaut), string.Empty);
			int i;
			// Affichage du texte
			if (posGenerique <= 2)
				for (i = 0; i < posGenerique; i++)
					GUI.Label(new Rect(30, ensembleHaut / 2 - pas + i * pas, ensembleLong - 60, pas), (string)text[i]);
			else
				for (i = 2; i < text.length; i++)
					if (i < text.length)
					GUI.Label(new Rect(30, ensembleHaut + (i-2) * pas - posGenerique, ensembleLong - 60, pas), (string)text[i]);
		GUI.EndGroup();
	}
	
	// Texte du générique
	public virtual void GetGeneriqueText () {
		// Reads the language from PlayerPrefs directly, because Start launches the credits before
		// it has loaded language itself.
		text = new Array();
		
		language = PlayerPrefs.GetInt("Language", 0);// Default in English
		if (language == 1) {
			// Entries 0 and 1 are revealed one at a time and later entries scroll; each empty
			// entry leaves an 80 px blank row.
			text.push("\"Ces maudits villageois...");
			text.push("                                 Je me vengerai...\"");
			text.push("Fin ?");
			text.push(string.Empty);
			text.push(string.Empty);
			text.push("***");
			text.push("Song of the Myrne: What Lies Beneath");
			text.push("Créé par Dortadex");
			text.push("***");
			text.push("~ Merci à ~");
			text.push("* Audio *");
			text.push("Henri Dufresne pour la musique des auberges");
			text.push("Tom Walsh (Tonix) pour le son de montée de niveaux\ntonix.example");
			text.push("EmberSnd pour le son des flammes\nembersnd.example");
			text.push("La plupart des musiques du jeu ont été produites à l'aide de Magix Music Maker");
			text.push("* Visuels *");
			text.push("Pixelstag pour le style graphique et divers assets\npixelstag.example");
			text.push("Marc Lenoir pour les artworks et les images de l'arbre de talents\nlenoir-art.example");
			text.push("Iconeer pour les icones de la fiche de personnage\niconeer.example");
			text.push("bookpix pour l'image de livre\nbookpix.example");
			text.push("Simon Grey (sgrey) pour ses \"splatters\"\nsgrey.example");
			text.push("* Divers *");
			text.push("Belvue (Julien) pour le soutient, les idées, les beta tests et la traduction des dialogues");
			text.push("cInput qui gère le binding des touches");
			text.push("Quentor (Louis) pour l'ancien éditeur de niveau et pour m'avoir servi de cobaye pour les tests :)");
			text.push("Mes fidèles betas testeurs (mention spéciale à Tibo et Noz) :)");
			text.push("Et enfin: Vous ! Merci d'avoir joué.");
			text.push(string.Empty);
			text.push(string.Empty);
			text.push("Aucun lapin virtuel (ni réel d'ailleurs) n'a été maltraité durant la création de ce jeu");
		} else {
			// Same layout as the French list: the first two lines are revealed, the rest scroll
			// from the bottom of the box.
			text.push("\"Those damn villagers...");
			text.push("                                 I will take revenge...\"");
			text.push("The end ?");
			text.push(string.Empty);
			text.push(string.Empty);
			text.push("***");
			text.push("Song of the Myrne: What Lies Beneath");
			text.push("Created by Dortadex");
			text.push("***");
			text.push("~ Thanks to ~");
			text.push("* Audio *");
			text.push("Henri Dufresne for the inns music");
			text.push("Tom Walsh (Tonix) for the \"Level Up\" sound\ntonix.example");
			text.push("EmberSnd for the fire sound\nembersnd.example");
			text.push("Most of the game's musics were made using Magix Music Maker");
			text.push("* Graphics *");
			text.push("Pixelstag for the style and some assets\npixelstag.example");
			text.push("Marc Lenoir for the artworks and the skill trees pictures\nlenoir-art.example");
			text.push("Pixou for the skills icons\npixou.example");
			text.push("Iconeer for the character's sheet icons\niconeer.example");
			text.push("bookpix for the book's picture\nbookpix.example");
			text.push("Simon Grey (sgrey) for the \"splatters\"\nsgrey.example");
			text.push("* Miscellaneous *");
			text.push("Belvue (Julien) for support, ideas, beta testing and translation of dialogues");
			text.push("cInput which manages the key binding");
			text.push("Quentor for the old level editor and for being a cobaye for the tests :)");
			text.push("My faithful beta testers (Special mention to Tibo and Noz) :)");
			text.push("And finally: You for playing this game !");
			text.push(string.Empty);
			text.push(string.Empty);
			text.push("No virtual (or real for that matter) bunny were harmed during the creation of this game");
		}
	}
}
