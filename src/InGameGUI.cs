/*
 * Draws the in-game HUD with Unity's immediate-mode GUI and routes its clicks and shortcuts to
 * other components on the same GameObject through SendMessage. OnGUI draws a column of four icon
 * buttons whose tooltip names the hovered one. The next Update reads that name when the mouse is
 * clicked, sends the matching Open message, then clears it. Escape and the Menu button toggle the
 * pause menu by keeping menuDisplayed and MainMenu.displayed in step and sending "Pause". While
 * the options panel is open, FixedUpdate saves the volume settings to PlayerPrefs and refreshes
 * the menu strings. InGameMenu, HowToPannel and OptionsPannel make GUI calls, so they only work
 * inside a GUI pass.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InGameGUI : MonoBehaviour {
    public Music scriptMusic;
    private Hotbar sHotbar;
    public MainMenu mainMenu;
    public Texture2D butMenu;
    public Texture2D[] butCharSheet;
    public Texture2D butQuestLog;
    public Texture2D butBag;
    public Texture2D panneauLivres;
    public Texture2D howToTexture;
    public Texture2D howToTextureEn;
    public Texture2D optionsTexture;
    public Texture languageIcon;
    public Texture2D keyboardIcon;
    /// <summary>
    /// Horizontal offset of the button column: 60 while idle pushes it mostly off the right edge, 0
    /// while hovered slides it in.
    /// </summary>
    private int positionPanneauLivres = 60;
    /// <summary>
    /// canShootFromIGM is pushed to Hotbar only when it differs from the LastFrame copy, so Hotbar
    /// is written once per change, not every GUI event.
    /// </summary>
    private bool canShootFromIGM = true;
    private bool canShootFromIGMLastFrame = true;
    public GUISkin skin;
    public GUISkin skin2;
    private string hover;
    private string hoverSt;
    [HideInInspector]
    public bool menuDisplayed;
    private bool howToPannel;
    private bool optionsPannel;
    private string sMenuPrincipal;
    private string sRetourAuJeu;
    private string sCommentJouer;
    private string sQuitter;
    private int volumeSound;
    private int language;
    [HideInInspector]
    public int classeSelected;
    private bool multiplayer;

    public virtual void Start () {
        sHotbar = GetComponent<Hotbar>();
        
        mainMenu = GetComponent<MainMenu>();
        // GameObject.Find returns null when no object of that name exists, so scriptMusic stays
        // unset and every later use checks it first.
        if(GameObject.Find("- Music")) scriptMusic = (Music)GameObject.Find("- Music").GetComponent("Music");
        volumeSound = PlayerPrefs.GetInt("VolumeSound", 7);
        language = PlayerPrefs.GetInt("Language", 0);
        
        GetLanguage();
    }
    
    public virtual void FixedUpdate () {
        float volumeMusicDefaut = .7f; //0.7
        
        // Every physics step with options open rewrites both volumes and reruns GetLanguage, so a
        // language button press relabels the menu without reopening it.
        if(optionsPannel) { 
            if (scriptMusic) {
                PlayerPrefs.SetInt("VolumeMusic", scriptMusic.volumeUserInt);
                scriptMusic.volumeUserInt = PlayerPrefs.GetInt("VolumeMusic", (int)volumeMusicDefaut);
            }
            PlayerPrefs.SetInt("VolumeSound", volumeSound);
            GetLanguage();
        }
        
    }
    
    public virtual void Update () {
        //raccourcis touches menus
        if(Input.GetKeyDown(KeyCode.Mouse0)) {
            // hoverSt is the tooltip captured in the previous OnGUI pass; the click works because
            // Update runs before that frame's GUI pass and ReinitHoverSt has not yet cleared it.
            if(hoverSt == "CharSheet")
                gameObject.SendMessage("OpenCharSheet");
            else if(hoverSt == "QuestLog")
                gameObject.SendMessage("OpenInfosQuest");
            else if(hoverSt == "Bag")
                gameObject.SendMessage("OpenInventory");
            else if(hoverSt == "Menu") {
                // Closing sends CloseWindow at once, but the unpause only comes 0.1 s later
                // through PauseEtYield.
                if(menuDisplayed) {
                    mainMenu.displayed = false;
                    menuDisplayed = false;
                    gameObject.SendMessage("CloseWindow");
                    StartCoroutine(PauseEtYield());
                }
                else {
                    gameObject.SendMessage("Pause", true);
                    menuDisplayed = true;
                    mainMenu.displayed = true;
                    gameObject.SendMessage("CloseWindow");
                }
            }
        }
        
        //raccourcis touche échappe
        if(Input.GetKeyDown(KeyCode.Escape)) {
            hoverSt = "";
            hover = "";
            if(mainMenu.displayed) {
                menuDisplayed = false;
                mainMenu.displayed = false;
                gameObject.SendMessage("Pause", false);
            }
            else {
                menuDisplayed = true;
                mainMenu.displayed = true;
                gameObject.SendMessage("Pause", true);
                gameObject.SendMessage("CloseWindow");
            }
        }
        
        // Clearing at the end of every Update means a click only acts on a button hovered during
        // the latest GUI pass.
        ReinitHoverSt();
    }
    
    public virtual IEnumerator PauseEtYield() {
    	yield return new WaitForSeconds(0.1f);
    	gameObject.SendMessage("Pause", false);
    }
    
    /// <summary>
    /// Language 1 selects French strings; any other value falls back to English.
    /// </summary>
    public virtual void GetLanguage() {
        if(language == 1) {
            sMenuPrincipal = "Retour au menu";
            sRetourAuJeu = "Retour au jeu";
            sCommentJouer = "Comment jouer";
            sQuitter = "Quitter";
        }
        else {
            sMenuPrincipal = "Main menu";
            sRetourAuJeu = "Back to game";
            sCommentJouer = "How to play";
            sQuitter = "Quit game";
        }
    }
    
    /// <summary>
    /// Input.mousePosition counts y from the bottom while GUI rects count from the top, so y is
    /// flipped: on a 1080-high screen, mouse y 1000 becomes 80.
    /// </summary>
    public virtual bool MouseOnRect(Rect rect) {
        Vector3 mousePosition = Input.mousePosition;
        mousePosition.y = Screen.height - mousePosition.y;
        return rect.Contains(mousePosition);
    }
    
    public virtual void OnGUI () {
        // Set by Multiplayer; the whole HUD is suppressed in that mode.
        if(multiplayer) return;
            
        GUI.depth = 1;
        
        GUI.skin = skin;
        
        //Taille des éléments
        int taille = 64;
        int ecart = 10;
        int tailleAll = 4 * (taille + ecart); //width of the menu bar
        //Positions des éléments
        float centre = Screen.width - taille + positionPanneauLivres;
        float droite = centre - 200;
        
        //Labels
        float x = droite;
        // Labels are 154x50; the box behind them is 10 px larger each way, 164x60.
        int y = 154;
        int z = 50;
        int @as = y + 10;
        int by = z + 10;
        
        if(!menuDisplayed) {
            //Toutes les autres positions en fonction de la première
            float posButMenu = Screen.height - taille - 70;
            float posButInv = posButMenu - ecart - taille;
            float posButChar = posButInv - ecart - taille;
            float posButInfQ = posButChar - ecart - taille;
            
            int taillePanLivres = 320;
            float posPanLivresX = centre - 45;
            // The 320-px panel starts 45 px left of the button column and 16 px above the top
            // button, so it frames all four.
            float posPanLivresY = posButInfQ - 16;
            Rect rectPanLivres = new Rect(posPanLivresX, posPanLivresY, taillePanLivres, taillePanLivres);
            GUI.DrawTexture(rectPanLivres, panneauLivres);
            
            // Hovering the panel also blocks Hotbar shooting.
            if(MouseOnRect(rectPanLivres)) {
                positionPanneauLivres = 0;
                canShootFromIGM = false;
                if(canShootFromIGMLastFrame != canShootFromIGM) {
                    canShootFromIGMLastFrame = canShootFromIGM;
                    sHotbar.canShootFromIGM = canShootFromIGM;
                }
            }
            else {
                positionPanneauLivres = 60;
                canShootFromIGM = true;
                if(canShootFromIGMLastFrame != canShootFromIGM) {
                    canShootFromIGMLastFrame = canShootFromIGM;
                    sHotbar.canShootFromIGM = canShootFromIGM;
                }
            }
            
            GUI.DrawTexture(new Rect(centre, posButMenu, taille, taille), butMenu);
            // The label is empty and the return value is ignored: the button exists only to report
            // its tooltip name to GUI.tooltip, and Update handles the click.
            GUI.Button (new Rect(centre, posButMenu, taille, taille), new GUIContent("", "Menu"));
            
            GUI.DrawTexture(new Rect(centre, posButInv, taille, taille), butBag);
            GUI.Button (new Rect(centre, posButInv, taille, taille), new GUIContent("", "Bag"));
            
            // classeSelected must be a valid index into butCharSheet.
            GUI.DrawTexture(new Rect(centre, posButChar, taille, taille), butCharSheet[classeSelected]);
            GUI.Button (new Rect(centre, posButChar, taille, taille), new GUIContent("", "CharSheet"));
            
            GUI.DrawTexture(new Rect(centre, posButInfQ, taille, taille), butQuestLog);
            GUI.Button (new Rect(centre, posButInfQ, taille, taille), new GUIContent("", "QuestLog"));
            
            
            GUI.skin = skin2;
            
            hover = GUI.tooltip;
            // hoverSt is only overwritten with a non-empty tooltip, so it holds the last hovered
            // name until Update clears it.
            if(hover != "" && hover != null) hoverSt = hover;
            
            if(hover == "Menu") {
                GUI.Box(new Rect(x, posButMenu + 5, @as, by), "");
                GUI.Label( new Rect(droite, posButMenu + 10, y, z), "Menu (Escape)");
            }
            
            if(hover == "Bag") {
                GUI.Box(new Rect(x, posButInv + 5, @as, by), "");
                if(language == 1) GUI.Label( new Rect(droite, posButInv + 10, y, z), "Inventaire (I)");
                else GUI.Label( new Rect(droite, posButInv + 10, y, z), "Inventory (I)");
            }
            
            if(hover == "CharSheet") {
                GUI.Box(new Rect(x, posButChar + 5, @as, by), "");
                if(language == 1) GUI.Label( new Rect(droite, posButChar + 10, y, z), "Feuille de personnage (C)");
                else GUI.Label( new Rect(droite, posButChar + 10, y, z), "Character sheet (C)");
            }
            
            if(hover == "QuestLog") {
                // The quest log box is shifted 2 px left and widened by 5, and its label moved 6
                // px right, for the longer text.
                GUI.Box(new Rect(x - 2, posButInfQ + 5, @as + 5, by), "");
                if(language == 1) GUI.Label( new Rect(droite + 6, posButInfQ + 10, y, z), "Journal de quêtes (J)");
                else GUI.Label( new Rect(droite + 6, posButInfQ + 10, y, z), "Quest log (J)");
            }
        }
        else GUI.Button (new Rect(400, 0, 100, Screen.height), new GUIContent("", " "));
    }
    
    public virtual void InGameMenu() {
        GUI.skin = skin;
        int w = 300;
        // Screen.height/8 is integer division before multiplying: at 1080 each eighth is 135,
        // giving 270, 540, 675, 810 and 945.
        float posMiH = Screen.height/8 * 2;
        float posOptions = Screen.height/8 * 4;
        float posReJeu =  Screen.height/8 *5;
        float posCommeJ = Screen.height/8 *6;
        int posMenuP =  Screen.height/8 * 7;
        
        int sizeButton = 250;
        int hButton = 50;
        int longButton = 250;
        
        // Buttons are placed relative to this group; w/2 - sizeButton/2 = 25 centres them in the
        // 300-px box.
        GUI.BeginGroup (new Rect (100, -1, 400, Screen.height + 10));
        GUI.Box (new Rect (0, 0, w, Screen.height + 10), "");
        
        //rejeu
        if(GUI.Button(new Rect(w/2-sizeButton/2, posMiH, sizeButton, hButton), sRetourAuJeu)) {
            menuDisplayed = false;
            mainMenu.displayed = false;
            gameObject.SendMessage("Pause", false);
        }
        
        if(GUI.Button(new Rect(w/2-sizeButton/2, posReJeu, sizeButton, hButton), "Options")) {
            // Toggles the options panel on each press.
            if(optionsPannel) optionsPannel = false;
            else optionsPannel = true;
        }
        
        //menu
        if(GUI.Button(new Rect(w/2-sizeButton/2, posCommeJ, sizeButton, hButton), sMenuPrincipal)) {
            // The Player-tagged object and the music object are destroyed before the MainMenu
            // scene loads.
            Destroy (GameObject.FindGameObjectWithTag("Player"));
            if(GameObject.Find("- Music")) Destroy(GameObject.Find("- Music"));
            Application.LoadLevel("MainMenu");
        }
        
        //quit
        if(GUI.Button(new Rect(w/2-sizeButton/2, posMenuP, sizeButton, hButton), sQuitter)) Application.Quit();
        
        GUI.EndGroup();
    }
    
    public virtual void ReinitHoverSt() {
        hoverSt = null;
    }
    
    public virtual void HowToPannel() {
        int texWidth = 680;
        int texHeight = 680;
        
        int Ypos = 50;
        // Centres the texture in the area right of x 400: on a 1920-wide screen, 400 + (760 - 340)
        // = 820.
        int Xpos = 400 + ((Screen.width - 400)/2 - texWidth/2);
        
        if(language == 1) GUI.DrawTexture(new Rect(Xpos, Ypos, texWidth, texHeight), howToTexture);
        else GUI.DrawTexture(new Rect(Xpos, Ypos, texWidth, texHeight), howToTextureEn);
    }
    
    /// <summary>
    /// Resets all menu flags but sends no "Pause" message.
    /// </summary>
    public virtual void CloseMenu() {
        optionsPannel = false;
        howToPannel = false;
        menuDisplayed = false;
        mainMenu.displayed = false;
    }
    
    public virtual void OpenOptions() {
        optionsPannel = true;
        howToPannel = false;
        menuDisplayed = true;
        mainMenu.displayed = true;
    }
    
    /// <summary>
    /// Centred like HowToPannel horizontally and on the screen vertically; all controls inside use
    /// coordinates relative to the 650x600 group.
    /// </summary>
    public virtual void OptionsPannel() {
        int texWidth = 650;
        int texHeight = 600; 
        
        int Xpos = 400 + ((Screen.width - 400)/2 - texWidth/2);
        int Ypos = Screen.height / 2 - texHeight/2;
            
        ScaleMode scaleAngle = ScaleMode.ScaleAndCrop;
        
        GUI.BeginGroup (new Rect (Xpos, Ypos, texWidth, texHeight));
        GUI.DrawTexture(new Rect(0, 0, texWidth, texHeight), optionsTexture);
        
        int buttonWidth = 94;
        int buttonHeight = 40;
        // (650/2 - 94/2) = 278 centres the keyboard button in the panel.
        int posButX = (texWidth/2 - buttonWidth/2);
        int posButY = 50;
        
        //music      
        if(scriptMusic) scriptMusic.volumeUserInt = (int)GUI.HorizontalSlider(new Rect(175, 130, 230, 50), scriptMusic.volumeUserInt, 0, 10);
        //volume sound slider
        volumeSound = (int)GUI.HorizontalSlider(new Rect(180, 265, 230, 50), volumeSound, 0, 10);
        //language
        if(GUI.Button (new Rect (455, 160, 150, 60), "")) {
            language = 0;
            PlayerPrefs.SetInt("Language", 0);
        }
        if(GUI.Button (new Rect (440, 225, 170, 70), "")) {
            language = 1;
            PlayerPrefs.SetInt("Language", 1);
        }
        //keyboard
        GUI.DrawTexture(new Rect(posButX, posButY, buttonWidth, buttonHeight), keyboardIcon);
        // Opens or closes the key-binding component, then clears all menu flags.
        if(GUI.Button (new Rect (posButX, posButY, buttonWidth, buttonHeight), "")) {
            ((InputC)GetComponent("InputC")).OpenClose();
            CloseMenu();
        }
        
        //images des langues
        if(language == 1) GUI.DrawTexture(new Rect(460, 280, 128, 16), languageIcon, scaleAngle, true, 0);
        else GUI.DrawTexture(new Rect(460, 220, 128, 16), languageIcon, scaleAngle, true, 0);
        
        
        GUI.EndGroup();
    }
    
    /// <summary>
    /// args must have at least one element; multiplayer is always set, and a positive first value
    /// also disables this component, so its Update, FixedUpdate and OnGUI stop running.
    /// </summary>
    public virtual void Multiplayer(int[] args) {
        multiplayer = true;
        if(args[0] > 0) this.enabled = false;
    }
}
