/*
 * Runs an on-screen IMGUI editor for a dialogue made of numbered blocs. Each bloc holds a speaker
 * name, two text lines and up to four choices in French and English, plus per-choice effects,
 * conditions and next-bloc targets. OnGUI draws a grid of bloc buttons, then the selected bloc's
 * form through DrawBloc and the active effect columns through ChoiceMode, and each field reads and
 * writes parallel arrays indexed by bloc number. The right arrow, GoToBloc and LoadDialogue all
 * add blocs through CreateBloc, which grows those arrays together. Save writes a script (two
 * template files with WriteBlocs output between them) and a .sotm file of one value per line,
 * which LoadDialogue reads back in the same field order.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Editor for numbered dialogue blocks. Every per-bloc field is its own array indexed by bloc
/// number, and all of them must hold at least nombreBlocs slots. CreateBloc is the only place
/// that sizes them.
/// </summary>
[Serializable]
public class GenerateurDialogues
: MonoBehaviour
{
    /// <summary>
    /// Drawn stretched over the whole screen at the start of each OnGUI pass, so every widget drawn
    /// after it sits on top.
    /// </summary>
    public Texture2D backgroundColor;
    /// <summary>
    /// These six icons stand for the effect modes: DrawBloc draws each one under a button that sets
    /// choicesMode, and ChoiceMode draws the active one above its columns.
    /// </summary>
    public Texture2D sacT;
    public Texture2D switchT;
    public Texture2D orT;
    public Texture2D questT;
    public Texture2D conditionT;
    public Texture2D libreT;
    /// <summary>
    /// Flipped by F1 in Update and set by the two language buttons in DrawBloc. It picks which
    /// language's name, lines and choices the form edits, and which of the two names WriteBlocs
    /// exports.
    /// </summary>
    int language = 1;// 1 = français, 0 = anglais
    /// <summary>
    /// Skin for the regular widgets; DrawBloc switches to skinSansBut only around the six icon
    /// buttons and restores this one before ChoiceMode draws its fields.
    /// </summary>
    public GUISkin editeurSkin;
    public GUISkin skinSansBut;
    /// <summary>
    /// Slot i of this array and of each per-bloc array below belongs to bloc i. They all start at
    /// length 0, so Start's CreateBloc must run before any of them is indexed.
    /// </summary>
    string[] namePNJ = new string[0];
    string[] namePNJEn = new string[0];
    /// <summary>
    /// Two dialogue lines per language; WriteBlocs pushes both into the script even when they are
    /// empty.
    /// </summary>
    string[] line1 = new string[0];
    string[] line2 = new string[0];
    string[] lineEn1 = new string[0];
    string[] lineEn2 = new string[0];
    /// <summary>
    /// French choice texts. A filled French choice is what gives that choice an effect branch in
    /// the export; the English texts are only pushed for display.
    /// </summary>
    string[] choice1 = new string[0];
    string[] choice2 = new string[0];
    string[] choice3 = new string[0];
    string[] choice4 = new string[0];
    string[] choiceEn1 = new string[0];
    string[] choiceEn2 = new string[0];
    string[] choiceEn3 = new string[0];
    string[] choiceEn4 = new string[0];
    /// <summary>
    /// False shows the toggle as "jump to" and exports Jump(hop); true shows "End to" and exports
    /// End(hop). A new slot starts false.
    /// </summary>
    bool[] jumpEnd1 = new bool[0];
    bool[] jumpEnd2 = new bool[0];
    bool[] jumpEnd3 = new bool[0];
    bool[] jumpEnd4 = new bool[0];
    /// <summary>
    /// Target bloc per choice, kept as the typed text. The Go buttons parse it with int.Parse,
    /// while WriteBlocs writes it into the script unparsed, or 2000 when it is empty.
    /// </summary>
    string[] nextHop1 = new string[0];
    string[] nextHop2 = new string[0];
    string[] nextHop3 = new string[0];
    string[] nextHop4 = new string[0];
    /// <summary>
    /// Edited in Switch mode; exported as quoted arguments of Switches.AddSwitch and
    /// Switches.RemoveSwitch in the matching choice's branch.
    /// </summary>
    string[] switchToAdd1 = new string[0];
    string[] switchToAdd2 = new string[0];
    string[] switchToAdd3 = new string[0];
    string[] switchToAdd4 = new string[0];
    string[] switchToRemove1 = new string[0];
    string[] switchToRemove2 = new string[0];
    string[] switchToRemove3 = new string[0];
    string[] switchToRemove4 = new string[0];
    /// <summary>
    /// Edited in Objet mode; exported as quoted arguments of Inventaire.AjouterObjet and
    /// Inventaire.RetirerObjet.
    /// </summary>
    string[] objetToAdd1 = new string[0];
    string[] objetToAdd2 = new string[0];
    string[] objetToAdd3 = new string[0];
    string[] objetToAdd4 = new string[0];
    string[] objetToRemove1 = new string[0];
    string[] objetToRemove2 = new string[0];
    string[] objetToRemove3 = new string[0];
    string[] objetToRemove4 = new string[0];
    /// <summary>
    /// Edited in Or mode, a single column. Exported without quotes as the argument of
    /// scriptStatsPlayer.GetGold, so the text lands in the script as code, not as a string.
    /// </summary>
    string[] orToAdd1 = new string[0];
    string[] orToAdd2 = new string[0];
    string[] orToAdd3 = new string[0];
    string[] orToAdd4 = new string[0];
    /// <summary>
    /// Under the "Ajouter" column in Quete mode; exported as Switches.AddQuest.
    /// </summary>
    string[] queteToAdd1 = new string[0];
    string[] queteToAdd2 = new string[0];
    string[] queteToAdd3 = new string[0];
    string[] queteToAdd4 = new string[0];
    /// <summary>
    /// Under the "Réussir" column in Quete mode; exported as Switches.EndOfQuest.
    /// </summary>
    string[] queteToRemove1 = new string[0];
    string[] queteToRemove2 = new string[0];
    string[] queteToRemove3 = new string[0];
    string[] queteToRemove4 = new string[0];
    /// <summary>
    /// Under the "Rater" column in Quete mode; exported as Switches.FailQuest.
    /// </summary>
    string[] queteToFail1 = new string[0];
    string[] queteToFail2 = new string[0];
    string[] queteToFail3 = new string[0];
    string[] queteToFail4 = new string[0];
    /// <summary>
    /// Free code per choice: in libreXY, X is the column (1 to 3) and Y the choice (1 to 4).
    /// WriteBlocs appends ");" to each, so a field holding Foo(3 is written as Foo(3);.
    /// </summary>
    string[] libre11 = new string[0];
    string[] libre12 = new string[0];
    string[] libre13 = new string[0];
    string[] libre14 = new string[0];
    string[] libre21 = new string[0];
    string[] libre22 = new string[0];
    string[] libre23 = new string[0];
    string[] libre24 = new string[0];
    string[] libre31 = new string[0];
    string[] libre32 = new string[0];
    string[] libre33 = new string[0];
    string[] libre34 = new string[0];
    /// <summary>
    /// Optional guard per choice, pasted as code. It wraps both the French and English choice
    /// pushes in an if and is ANDed into that choice's branch test.
    /// </summary>
    string[] condition1 = new string[0];
    string[] condition2 = new string[0];
    string[] condition3 = new string[0];
    string[] condition4 = new string[0];
    int[] nombreChoix = new int[0];
    /// <summary>
    /// Shared by all blocs, so the chosen mode stays active when moving to another bloc. It must
    /// equal one of the six strings ChoiceMode tests, or only the mode label is drawn.
    /// </summary>
    string choicesMode = "Switch";
    /// <summary>
    /// Index of the bloc shown in the form. Changed by the grid, the arrows, GoToBloc, and reset to
    /// 0 by LoadDialogue.
    /// </summary>
    int blocEnCours = 0;
    /// <summary>
    /// Count of blocs in use. Only CreateBloc raises it and only LoadDialogue sets it directly;
    /// after a load the arrays can hold more slots than this count.
    /// </summary>
    int nombreBlocs = 0;
    /// <summary>
    /// Base name of both saved files and of the loaded one. The empty string and the initial text
    /// "FileName" are refused by Save and Load with a warning.
    /// </summary>
    string fileName = "FileName";

    /// <summary>
    /// Creates bloc 0, so each array gets its first slot before OnGUI calls DrawBloc(0); without it
    /// the first field would index past the end.
    /// </summary>
    public void Start()
    {
        CreateBloc();
    }
    /// <summary>
    /// GetKeyDown is true only in the frame the key goes down, so one F1 press toggles the language
    /// once between 1 and 0.
    /// </summary>
    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.F1))
            if(language == 1)
                language = 0;
            else
                language = 1;
    }
    /// <summary>
    /// Draws the whole editor on each GUI event: background, bloc grid, the current bloc's form,
    /// then the file name field with Save and Load. Positions are raw screen pixels with no
    /// scaling.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = editeurSkin;
        int decalageX = 50;
        int decalageY = 20;
        int tailleSquareX = 35;
        int tailleSquareY = 35;
        // The grid wraps after 34 squares of 35 px. Bloc 40 sits on row 1, at x 50+(40-34)*35 =
        // 260 and y 20+35 = 55.
        int nombreParLigne = 34;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundColor);
        for(int i = 0; i < nombreBlocs; i++)
        {
            int ligne = i / nombreParLigne;
            // The current bloc gets no button, which leaves a gap marking it in the grid. Because
            // DrawBloc is called after this loop, a click here shows the new bloc's form in the
            // same pass.
            if(i != blocEnCours && GUI.Button(new Rect(
                                   decalageX+(i - (nombreParLigne * ligne))*tailleSquareX,
                                   decalageY+((i / nombreParLigne)*tailleSquareY), 
                                   tailleSquareX, tailleSquareY), string.Empty+i))
                blocEnCours = i;
        }
        // Called with the index chosen above; DrawBloc may still move blocEnCours through its own
        // arrows.
        DrawBloc(blocEnCours);
        int sizeBoxSave = 400;
        // The name field is 400 px wide and ends at screen centre; Save and Load are 200 px each
        // from the centre. On a 1920 px screen the field runs 560 to 960, Save 960 to 1160 and
        // Load 1160 to 1360.
        float posXSave = (Screen.width/2) - sizeBoxSave;
        float posYSave = Screen.height -50;
        float posXLoad = (Screen.width/2);
        float posYLoad = posYSave;
        int sizeBox = 20;
        // The text field caps the name at 100 characters.
        fileName = GUI.TextField(new Rect(posXSave, posYSave, sizeBoxSave, 30), fileName, 100);
        // Save runs both writers, so the script and the .sotm file are written from the same
        // state.
        if(GUI.Button(new Rect(posXLoad, posYLoad, sizeBoxSave/2, 30), "Save"))
            Save();
        // Overwrites the blocs in memory with the file's contents without prompting; edits not yet
        // saved are replaced.
        if(GUI.Button(new Rect(posXLoad+sizeBoxSave/2, posYLoad, sizeBoxSave/2, 30), "Load"))
            LoadDialogue();
    }
    /// <summary>
    /// Fields drawn here are bound to the bloc parameter, while ChoiceMode, called at the end,
    /// indexes blocEnCours.
    /// </summary>
    public void DrawBloc(int bloc)
    {
        int sizeBoxX = 1000;
        int sizeBoxY = 580;
        // The 1000 by 580 box is centred horizontally and ends 60 px above the bottom, above the
        // save row. On a 1920 by 1080 screen it starts at x 460, y 440.
        float posXBox = (Screen.width/2) - (sizeBoxX / 2);
        float posYBox = Screen.height - sizeBoxY-60;
        int sizeSelect = 300;
        int hauteurSelectLanguage = 45;
        // Inside the group the bloc label is centred at 350 to 650; the French button sits 10 px
        // to its left at 40 and the English one 10 px to its right at 660.
        float posXSelectLanguage = ((sizeBoxX/2)-(sizeSelect/2));
        int bordXName = 40;
        int bordYName = 100;
        int xNameBox = bordXName;
        int yNameBox = bordYName+100;
        int xTextBox = 300;
        int yTextBox = 40;
        float xNamePos = xNameBox+bordXName;
        // Used as a vertical position: yNameBox+140 = 340 is the top of the first choice row, and
        // rows step by equart 50 to 390, 440 and 490.
        int xTextPos = yNameBox+140;
        int equart = 50;
        // Column x positions in the group: choice text at 80 (300 wide), jump toggle at 80+300+5 =
        // 385 (100 wide), hop field at 385+100+5 = 490 (40 wide).
        int xLine = (int)(xNamePos + xTextBox + 5);
        int XChoicePos = xLine + bordYName+5;

        // The left arrow sits outside the box and appears only past bloc 0, so it never takes
        // blocEnCours below 0.
        if(blocEnCours > 0)
            if(GUI.Button(new Rect(posXBox-100, Screen.height/2-25, 50, 50), "<"))
                blocEnCours--;
        string flecheSuivante = ">";
        // At the last bloc the right arrow shows "#" and creates a bloc before stepping onto it;
        // elsewhere it only steps.
        if(blocEnCours == nombreBlocs-1)
            flecheSuivante = "#";
        if(GUI.Button(new Rect(posXBox+sizeBoxX+50, Screen.height/2-25, 50, 50), flecheSuivante))
        {
            // CreateBloc runs before the increment, so blocEnCours+1 already has a slot in each
            // array when ChoiceMode indexes it later in this same call.
            if(blocEnCours == nombreBlocs -1)
                CreateBloc();
            blocEnCours++;
        }

        // The group below uses the same rectangle, so widget positions from here on are relative
        // to the box's top-left corner and anything past 1000 by 580 is clipped.
        GUI.Box(new Rect(posXBox, posYBox, sizeBoxX, sizeBoxY), string.Empty);
        GUI.BeginGroup(new Rect(posXBox, posYBox, sizeBoxX, sizeBoxY));
        GUI.Box(new Rect(posXSelectLanguage, 10, sizeSelect, hauteurSelectLanguage), string.Empty);
        GUI.Label(new Rect(posXSelectLanguage, 10, sizeSelect, hauteurSelectLanguage), "Bloc: "+bloc);
        if(GUI.Button(new Rect(posXSelectLanguage-sizeSelect-10, 17, sizeSelect, 30),"Français"))
            language = 1;
        if(GUI.Button(new Rect(posXSelectLanguage+sizeSelect+10, 17, sizeSelect, 30), "Anglais"))
            language = 0;

        // The French name field sits at x 40 and the English one 600 px further right at 640; both
        // cap the name at 50 characters.
        if(language == 1)
        {
            GUI.Label(new Rect(bordXName, bordYName-40, xTextBox, yTextBox), "Nom du PNJ: ");
            namePNJ[bloc] = GUI.TextField(new Rect(bordXName, bordYName, xTextBox, yTextBox),namePNJ[bloc], 50);
        }
        else
        {
            int decalageEn = 600;
            GUI.Label(new Rect(bordXName+decalageEn, bordYName-40, xTextBox, yTextBox), "Nom du PNJ: ");
            namePNJEn[bloc] = GUI.TextField(new Rect(bordXName+decalageEn, bordYName, xTextBox, yTextBox),namePNJEn[bloc], 50);
        }
        GUI.Label(new Rect(bordXName, yNameBox-40, xTextBox, yTextBox), "Texte: ");
        if(language == 1)
        {
            line1[bloc] = GUI.TextField(new Rect(xNameBox,yNameBox, 600, 40),line1[bloc], 300);
            line2[bloc] = GUI.TextField(new Rect(xNameBox,yNameBox+40,600, 40),line2[bloc], 300);
        }
        else
        {
            lineEn1[bloc] = GUI.TextField(new Rect(xNameBox,yNameBox, 600, 40),lineEn1[bloc], 300);
            lineEn2[bloc] = GUI.TextField(new Rect(xNameBox,yNameBox+40,600, 40),lineEn2[bloc], 300);
        }
        
        // One Go button per choice row at x 80-40-2 = 38. An empty hop does nothing; otherwise
        // GoToBloc moves there, creating blocs if needed. int.Parse throws FormatException when
        // the hop is not an integer.
        for(int i = 0; i < 4; i++)
            if(GUI.Button(new Rect(xNamePos-40-2, xTextPos+(equart*i),40,40),"Go"))
                if(i == 0 && nextHop1[bloc] != string.Empty)
                    GoToBloc(int.Parse(nextHop1[bloc]));
                else if(i == 1 && nextHop2[bloc] != string.Empty)
                    GoToBloc(int.Parse(nextHop2[bloc]));
                else if(i == 2 && nextHop3[bloc] != string.Empty)
                    GoToBloc(int.Parse(nextHop3[bloc]));
                else if(i == 3 && nextHop4[bloc] != string.Empty)
                    GoToBloc(int.Parse(nextHop4[bloc]));
        // Choice texts of the active language, one per row; the rows line up with the jump
        // toggles, hop fields and effect columns drawn after them.
        GUI.Label(new Rect(xNamePos-40, xTextPos-40, xTextBox, yTextBox), "Choix: ");
        if(language == 1)
        {
            choice1[bloc] = GUI.TextField(new Rect(xNamePos, xTextPos+(equart*0),
                                          xTextBox,40), choice1[bloc], 300);
            choice2[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*1),xTextBox,40),
                                          choice2[bloc], 300);
            choice3[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*2),xTextBox,40),
                                          choice3[bloc], 300);
            choice4[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*3),xTextBox,40),
                                          choice4[bloc], 300);
        }
        else
        {
            choiceEn1[bloc] = GUI.TextField(new Rect(xNamePos, xTextPos+(equart*0),
                                          xTextBox,40), choiceEn1[bloc], 300);
            choiceEn2[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*1),xTextBox,40),
                                          choiceEn2[bloc], 300);
            choiceEn3[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*2),xTextBox,40),
                                          choiceEn3[bloc], 300);
            choiceEn4[bloc] = GUI.TextField(new Rect(xNamePos,xTextPos+(equart*3),xTextBox,40),
                                          choiceEn4[bloc], 300);
        }

        // Each toggle's label is picked from the flag before its button is drawn, so a click flips
        // the flag and the new label shows on the next pass.
        string boutonJump = null;
        if(!jumpEnd1[bloc])
            boutonJump = "jump to";
        else
            boutonJump = "End to";
        if(GUI.Button(new Rect(xLine,xTextPos+(equart*0),100,yTextBox),boutonJump))
        {
            if(jumpEnd1[bloc])
                jumpEnd1[bloc] = false;
            else
                jumpEnd1[bloc] = true;
        }
        if(!jumpEnd2[bloc])
            boutonJump = "jump to";
        else
            boutonJump = "End to";
        if(GUI.Button(new Rect(xLine,xTextPos+(equart*1),100,yTextBox),boutonJump))
        {
            if(jumpEnd2[bloc])
                jumpEnd2[bloc] = false;
            else
                jumpEnd2[bloc] = true;
        }
        if(!jumpEnd3[bloc])
            boutonJump = "jump to";
        else
            boutonJump = "End to";
        if(GUI.Button(new Rect(xLine,xTextPos+(equart*2),100,yTextBox),boutonJump))
        {
            if(jumpEnd3[bloc])
                jumpEnd3[bloc] = false;
            else
                jumpEnd3[bloc] = true;
        }
        if(!jumpEnd4[bloc])
            boutonJump = "jump to";
        else
            boutonJump = "End to";
        if(GUI.Button(new Rect(xLine,xTextPos+(equart*3),100,yTextBox),boutonJump))
        {
            if(jumpEnd4[bloc])
                jumpEnd4[bloc] = false;
            else
                jumpEnd4[bloc] = true;
        }

        // Hop fields are shared by both languages and are not limited to digits here; the Go
        // buttons and the export read whatever text they hold.
        nextHop1[bloc] = GUI.TextField(new Rect(XChoicePos,xTextPos+(equart*0),40,40),nextHop1[bloc],300);
        nextHop2[bloc] = GUI.TextField(new Rect(XChoicePos,xTextPos+(equart*1),40,40),nextHop2[bloc],300);
        nextHop3[bloc] = GUI.TextField(new Rect(XChoicePos,xTextPos+(equart*2),40,40),nextHop3[bloc],300);
        nextHop4[bloc] = GUI.TextField(new Rect(XChoicePos,xTextPos+(equart*3),40,40),nextHop4[bloc],300);

        // Six 24 px icon buttons: Switch at (486, 292), Quete at (510, 292), Objet at (486, 316),
        // Or at (510, 316), then Libre and Condition at y 580-45+2 = 537 near the bottom of the
        // box.
        int posiButtonModeChoice = 24;
        // Each icon is drawn first and an empty-labelled button is drawn over it with this skin,
        // so the button takes the click while the icon stays visible.
        GUI.skin = skinSansBut;
        GUI.DrawTexture(new Rect(XChoicePos-4,xTextPos-posiButtonModeChoice*2,posiButtonModeChoice,posiButtonModeChoice), switchT);
        if(GUI.Button(new Rect(XChoicePos-4,xTextPos-posiButtonModeChoice*2,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Switch";
        GUI.DrawTexture(new Rect(XChoicePos-4+posiButtonModeChoice,xTextPos-posiButtonModeChoice*2,posiButtonModeChoice,posiButtonModeChoice), questT);
        if(GUI.Button(new Rect(XChoicePos-4+posiButtonModeChoice,xTextPos-posiButtonModeChoice*2,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Quete";
        GUI.DrawTexture(new Rect(XChoicePos-4,xTextPos-posiButtonModeChoice*1,posiButtonModeChoice,posiButtonModeChoice), sacT);
        if(GUI.Button(new Rect(XChoicePos-4,xTextPos-posiButtonModeChoice*1,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Objet";
        GUI.DrawTexture(new Rect(XChoicePos-4+posiButtonModeChoice,xTextPos-posiButtonModeChoice*1,posiButtonModeChoice,posiButtonModeChoice), orT);
        if(GUI.Button(new Rect(XChoicePos-4+posiButtonModeChoice,xTextPos-posiButtonModeChoice*1,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Or";
        GUI.DrawTexture(new Rect(XChoicePos-4,sizeBoxY-hauteurSelectLanguage+2,posiButtonModeChoice,posiButtonModeChoice), libreT);
        if(GUI.Button(new Rect(XChoicePos-4,sizeBoxY-hauteurSelectLanguage+2,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Libre";
        GUI.DrawTexture(new Rect(XChoicePos-4+posiButtonModeChoice,sizeBoxY-hauteurSelectLanguage+2,posiButtonModeChoice,posiButtonModeChoice), conditionT);
        if(GUI.Button(new Rect(XChoicePos-4+posiButtonModeChoice,sizeBoxY-hauteurSelectLanguage+2,posiButtonModeChoice,posiButtonModeChoice), string.Empty))
            choicesMode = "Condition";
        // Restored before ChoiceMode so the effect text fields take the editor skin.
        GUI.skin = editeurSkin;

        // posX works out to 490-4+24+25 = 535, just right of the icons; the widest column layout
        // then ends at 535+441 = 976, inside the 1000 px group.
        ChoiceMode(XChoicePos-4+posiButtonModeChoice+25, xTextPos, equart, sizeBoxX);
        // Closes the group opened above; ChoiceMode's rectangles were laid out relative to it.
        GUI.EndGroup();
    }
    /// <summary>
    /// Draws the fields of the active mode for blocEnCours, one row per choice aligned with the
    /// choice rows: posY is the first row's top and equart the row step.
    /// </summary>
    public void ChoiceMode(float posX, float posY, int equart, int sizeBoxX)
    {
        int sizeBoxChoiceX = 220;
        // Shows the mode name as a heading, offset by half a column width from posX.
        GUI.Label(new Rect(posX+(sizeBoxChoiceX/2), posY-55, sizeBoxChoiceX, 40), choicesMode);
        // Switch and Objet share a two-column layout: add fields at posX, remove fields one 220 px
        // column to the right.
        if(choicesMode == "Switch")
        {
            GUI.Label(new Rect(posX, posY-35, sizeBoxChoiceX, 40), "Ajouter");
            GUI.Label(new Rect(posX+sizeBoxChoiceX, posY-35, sizeBoxChoiceX, 40), "Retirer");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX-12, posY-70,24,24), switchT);
            switchToAdd1[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*0),sizeBoxChoiceX,40),switchToAdd1[blocEnCours],300);
            switchToAdd2[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*1),sizeBoxChoiceX,40),switchToAdd2[blocEnCours],300);
            switchToAdd3[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*2),sizeBoxChoiceX,40),switchToAdd3[blocEnCours],300);
            switchToAdd4[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*3),sizeBoxChoiceX,40),switchToAdd4[blocEnCours],300);
            switchToRemove1[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*0),sizeBoxChoiceX,40),switchToRemove1[blocEnCours],300);
            switchToRemove2[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*1),sizeBoxChoiceX,40),switchToRemove2[blocEnCours],300);
            switchToRemove3[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*2),sizeBoxChoiceX,40),switchToRemove3[blocEnCours],300);
            switchToRemove4[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*3),sizeBoxChoiceX,40),switchToRemove4[blocEnCours],300);
        }
        else if(choicesMode == "Objet")
        {
            GUI.Label(new Rect(posX, posY-35, sizeBoxChoiceX, 40), "Ajouter");
            GUI.Label(new Rect(posX+sizeBoxChoiceX, posY-35, sizeBoxChoiceX, 40), "Retirer");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX-12, posY-70,24,24), sacT);
            objetToAdd1[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*0),sizeBoxChoiceX,40),objetToAdd1[blocEnCours],300);
            objetToAdd2[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*1),sizeBoxChoiceX,40),objetToAdd2[blocEnCours],300);
            objetToAdd3[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*2),sizeBoxChoiceX,40),objetToAdd3[blocEnCours],300);
            objetToAdd4[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*3),sizeBoxChoiceX,40),objetToAdd4[blocEnCours],300);
            objetToRemove1[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*0),sizeBoxChoiceX,40),objetToRemove1[blocEnCours],300);
            objetToRemove2[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*1),sizeBoxChoiceX,40),objetToRemove2[blocEnCours],300);
            objetToRemove3[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*2),sizeBoxChoiceX,40),objetToRemove3[blocEnCours],300);
            objetToRemove4[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*3),sizeBoxChoiceX,40),objetToRemove4[blocEnCours],300);
        }
        else if(choicesMode == "Or")
        {
            // Gold has a single column, shifted by half a column (110 px); with posX 535 it spans
            // 645 to 865.
            GUI.Label(new Rect(posX+(sizeBoxChoiceX/2), posY-35, sizeBoxChoiceX, 40), "Ajouter");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX-12, posY-70,24,24), orT);
            orToAdd1[blocEnCours] = GUI.TextField(new Rect(posX+(sizeBoxChoiceX/2),posY+(equart*0),sizeBoxChoiceX,40),orToAdd1[blocEnCours],300);
            orToAdd2[blocEnCours] = GUI.TextField(new Rect(posX+(sizeBoxChoiceX/2),posY+(equart*1),sizeBoxChoiceX,40),orToAdd2[blocEnCours],300);
            orToAdd3[blocEnCours] = GUI.TextField(new Rect(posX+(sizeBoxChoiceX/2),posY+(equart*2),sizeBoxChoiceX,40),orToAdd3[blocEnCours],300);
            orToAdd4[blocEnCours] = GUI.TextField(new Rect(posX+(sizeBoxChoiceX/2),posY+(equart*3),sizeBoxChoiceX,40),orToAdd4[blocEnCours],300);
        }
        else if(choicesMode == "Quete")
        {
            // Three 147 px columns take 441 px, about the width of the two 220 px columns of the
            // other modes.
            sizeBoxChoiceX = 147;
            GUI.Label(new Rect(posX, posY-35, sizeBoxChoiceX, 40), "Ajouter");
            GUI.Label(new Rect(posX+sizeBoxChoiceX, posY-35, sizeBoxChoiceX, 40), "Réussir");
            // The columns map to queteToAdd, queteToRemove and queteToFail, exported as AddQuest,
            // EndOfQuest and FailQuest.
            GUI.Label(new Rect(posX+sizeBoxChoiceX*2, posY-35, sizeBoxChoiceX, 40), "Rater");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX*1.5f-12, posY-70,24,24), questT);
            queteToAdd1[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*0),sizeBoxChoiceX,40),queteToAdd1[blocEnCours],300);
            queteToAdd2[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*1),sizeBoxChoiceX,40),queteToAdd2[blocEnCours],300);
            queteToAdd3[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*2),sizeBoxChoiceX,40),queteToAdd3[blocEnCours],300);
            queteToAdd4[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*3),sizeBoxChoiceX,40),queteToAdd4[blocEnCours],300);

            queteToRemove1[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*0),sizeBoxChoiceX,40),queteToRemove1[blocEnCours],300);
            queteToRemove2[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*1),sizeBoxChoiceX,40),queteToRemove2[blocEnCours],300);
            queteToRemove3[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*2),sizeBoxChoiceX,40),queteToRemove3[blocEnCours],300);
            queteToRemove4[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*3),sizeBoxChoiceX,40),queteToRemove4[blocEnCours],300);

            queteToFail1[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*0),sizeBoxChoiceX,40),queteToFail1[blocEnCours],300);
            queteToFail2[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*1),sizeBoxChoiceX,40),queteToFail2[blocEnCours],300);
            queteToFail3[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*2),sizeBoxChoiceX,40),queteToFail3[blocEnCours],300);
            queteToFail4[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*3),sizeBoxChoiceX,40),queteToFail4[blocEnCours],300);
        }
        else if(choicesMode == "Libre")
        {
            // Column labels 1 to 3 match the first digit of the libre arrays; the second digit is
            // the choice row.
            sizeBoxChoiceX = 147;
            GUI.Label(new Rect(posX, posY-35, sizeBoxChoiceX, 40), "1");
            GUI.Label(new Rect(posX+sizeBoxChoiceX, posY-35, sizeBoxChoiceX, 40), "2");
            GUI.Label(new Rect(posX+sizeBoxChoiceX*2, posY-35, sizeBoxChoiceX, 40), "3");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX*1.5f-12, posY-70,24,24), libreT);
            libre11[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*0),sizeBoxChoiceX,40),libre11[blocEnCours],300);
            libre12[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*1),sizeBoxChoiceX,40),libre12[blocEnCours],300);
            libre13[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*2),sizeBoxChoiceX,40),libre13[blocEnCours],300);
            libre14[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*3),sizeBoxChoiceX,40),libre14[blocEnCours],300);
            
            libre21[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*0),sizeBoxChoiceX,40),libre21[blocEnCours],300);
            libre22[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*1),sizeBoxChoiceX,40),libre22[blocEnCours],300);
            libre23[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*2),sizeBoxChoiceX,40),libre23[blocEnCours],300);
            libre24[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX,posY+(equart*3),sizeBoxChoiceX,40),libre24[blocEnCours],300);

            libre31[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*0),sizeBoxChoiceX,40),libre31[blocEnCours],300);
            libre32[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*1),sizeBoxChoiceX,40),libre32[blocEnCours],300);
            libre33[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*2),sizeBoxChoiceX,40),libre33[blocEnCours],300);
            libre34[blocEnCours] = GUI.TextField(new Rect(posX+sizeBoxChoiceX*2,posY+(equart*3),sizeBoxChoiceX,40),libre34[blocEnCours],300);
        }
        else if(choicesMode == "Condition")
        {
            // One 440 px column, the width of two 220 px columns, for the condition text of each
            // choice.
            sizeBoxChoiceX = 440;
            GUI.Label(new Rect(posX+sizeBoxChoiceX*2, posY-35, sizeBoxChoiceX, 40), "3");
            GUI.DrawTexture(new Rect(posX+sizeBoxChoiceX/2-12, posY-70,24,24), conditionT);
            condition1[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*0),sizeBoxChoiceX,40),condition1[blocEnCours],300);
            condition2[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*1),sizeBoxChoiceX,40),condition2[blocEnCours],300);
            condition3[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*2),sizeBoxChoiceX,40),condition3[blocEnCours],300);
            condition4[blocEnCours] = GUI.TextField(new Rect(posX,posY+(equart*3),sizeBoxChoiceX,40),condition4[blocEnCours],300);
        }
    }
    /// <summary>
    /// Moves to bloc id, first appending blocs until the last index equals id. With 3 blocs and id
    /// 5 it calls CreateBloc three times, adding blocs 3, 4 and 5. If the current bloc was the last
    /// one and not bloc 0, the first bloc added gets its French name.
    /// </summary>
    public void GoToBloc(int id)
    {
        // An id already in range creates nothing; only blocEnCours changes.
        if(id > nombreBlocs-1)
            while(nombreBlocs-1 != id)
                CreateBloc();
        blocEnCours = id;
    }
    /// <summary>
    /// Adds one empty bloc, the last of nombreBlocs, to every array. Each per-bloc array must be
    /// sized here, or indexing the new bloc goes out of range.
    /// </summary>
    public void CreateBloc()
    {
        // Raised first, because IncreaseMatrix sizes each new array from nombreBlocs.
        nombreBlocs++;
        // The order of these calls has no effect; what matters is that each array the form or the
        // files index is listed.
        namePNJ = IncreaseMatrix(namePNJ);
        namePNJEn = IncreaseMatrix(namePNJEn);
        line1 = IncreaseMatrix(line1);
        line2 = IncreaseMatrix(line2);
        lineEn1 = IncreaseMatrix(lineEn1);
        lineEn2 = IncreaseMatrix(lineEn2);
        choice1 = IncreaseMatrix(choice1);
        choice2 = IncreaseMatrix(choice2);
        choice3 = IncreaseMatrix(choice3);
        choice4 = IncreaseMatrix(choice4);
        choiceEn1 = IncreaseMatrix(choiceEn1);
        choiceEn2 = IncreaseMatrix(choiceEn2);
        choiceEn3 = IncreaseMatrix(choiceEn3);
        choiceEn4 = IncreaseMatrix(choiceEn4);
        jumpEnd1 = IncreaseMatrix(jumpEnd1);
        jumpEnd2 = IncreaseMatrix(jumpEnd2);
        jumpEnd3 = IncreaseMatrix(jumpEnd3);
        jumpEnd4 = IncreaseMatrix(jumpEnd4);
        nextHop1 = IncreaseMatrix(nextHop1);
        nextHop2 = IncreaseMatrix(nextHop2);
        nextHop3 = IncreaseMatrix(nextHop3);
        nextHop4 = IncreaseMatrix(nextHop4);
        switchToAdd1 = IncreaseMatrix(switchToAdd1);
        switchToAdd2 = IncreaseMatrix(switchToAdd2);
        switchToAdd3 = IncreaseMatrix(switchToAdd3);
        switchToAdd4 = IncreaseMatrix(switchToAdd4);
        switchToRemove1 = IncreaseMatrix(switchToRemove1);
        switchToRemove2 = IncreaseMatrix(switchToRemove2);
        switchToRemove3 = IncreaseMatrix(switchToRemove3);
        switchToRemove4 = IncreaseMatrix(switchToRemove4);
        objetToAdd1 = IncreaseMatrix(objetToAdd1);
        objetToAdd2 = IncreaseMatrix(objetToAdd2);
        objetToAdd3 = IncreaseMatrix(objetToAdd3);
        objetToAdd4 = IncreaseMatrix(objetToAdd4);
        objetToRemove1 = IncreaseMatrix(objetToRemove1);
        objetToRemove2 = IncreaseMatrix(objetToRemove2);
        objetToRemove3 = IncreaseMatrix(objetToRemove3);
        objetToRemove4 = IncreaseMatrix(objetToRemove4);
        queteToAdd1 = IncreaseMatrix(queteToAdd1);
        queteToAdd2 = IncreaseMatrix(queteToAdd2);
        queteToAdd3 = IncreaseMatrix(queteToAdd3);
        queteToAdd4 = IncreaseMatrix(queteToAdd4);
        queteToRemove1 = IncreaseMatrix(queteToRemove1);
        queteToRemove2 = IncreaseMatrix(queteToRemove2);
        queteToRemove3 = IncreaseMatrix(queteToRemove3);
        queteToRemove4 = IncreaseMatrix(queteToRemove4);
        queteToFail1 = IncreaseMatrix(queteToFail1);
        queteToFail2 = IncreaseMatrix(queteToFail2);
        queteToFail3 = IncreaseMatrix(queteToFail3);
        queteToFail4 = IncreaseMatrix(queteToFail4);
        orToAdd1 = IncreaseMatrix(orToAdd1);
        orToAdd2 = IncreaseMatrix(orToAdd2);
        orToAdd3 = IncreaseMatrix(orToAdd3);
        orToAdd4 = IncreaseMatrix(orToAdd4);
        libre11 = IncreaseMatrix(libre11);
        libre12 = IncreaseMatrix(libre12);
        libre13 = IncreaseMatrix(libre13);
        libre14 = IncreaseMatrix(libre14);

        libre21 = IncreaseMatrix(libre21);
        libre22 = IncreaseMatrix(libre22);
        libre23 = IncreaseMatrix(libre23);
        libre24 = IncreaseMatrix(libre24);

        libre31 = IncreaseMatrix(libre31);
        libre32 = IncreaseMatrix(libre32);
        libre33 = IncreaseMatrix(libre33);
        libre34 = IncreaseMatrix(libre34);

        condition1 = IncreaseMatrix(condition1);
        condition2 = IncreaseMatrix(condition2);
        condition3 = IncreaseMatrix(condition3);
        condition4 = IncreaseMatrix(condition4);
        // Copies the current speaker's French name into slot blocEnCours+1 when that slot is the
        // new bloc, as it is when the arrow creates it, not while loading or going to a bloc.
        // Bloc 0's name is never copied.
        if(blocEnCours != 0 && blocEnCours == nombreBlocs-2)
            namePNJ[blocEnCours+1] = namePNJ[blocEnCours];
    }
    /// <summary>
    /// Returns a new array of nombreBlocs slots with the old values copied, so the slots of a longer
    /// dialogue loaded before are dropped. The new last slot is string.Empty, so empty checks in the
    /// export and the text fields never see null. Callers must store the result, because the array
    /// passed in keeps its size.
    /// </summary>
    public string[] IncreaseMatrix(string[] tableauRecu)
    {
        // With 3 old slots and nombreBlocs 4, slots 0 to 2 are copied and slot 3 set empty. With 6
        // old slots after a load and nombreBlocs 4, slots 3 to 5 are not copied and slot 3 is set
        // empty.
        string[] anotherArray = tableauRecu;
        string[] anotherArray2 = new string[nombreBlocs];
        // Copies min(old length, new length - 1) slots, so the last slot is always left for the
        // fresh value.
        for(int boti = 0; boti < anotherArray.Length && boti < anotherArray2.Length-1;boti++)
            anotherArray2[boti] = anotherArray[boti];
        anotherArray2[anotherArray2.Length-1] = string.Empty;
        return anotherArray2;
    }
    /// <summary>
    /// Copies in the same way; the new last slot keeps bool's default false, so a new choice starts
    /// as "jump to".
    /// </summary>
    public bool[] IncreaseMatrix(bool[] tableauRecu)
    {
        bool[] anotherArray = tableauRecu;
        bool[] anotherArray2 = new bool[nombreBlocs];
        for(int boti = 0; boti < anotherArray.Length && boti < anotherArray2.Length-1;boti++)
            anotherArray2[boti] = anotherArray[boti];
        return anotherArray2;
    }
    /// <summary>
    /// Each writer checks the file name on its own, so an unset name logs the warning twice and
    /// writes nothing.
    /// </summary>
    public void Save()
    {
        SaveScript();
        SaveDialogue();
    }
    /// <summary>
    /// Builds the .js file from all lines of scriptBase0.js, then the blocs from WriteBlocs, then
    /// all lines of scriptBase1.js, all read from the same folder.
    /// </summary>
    public void SaveScript()
    {
        if(fileName == string.Empty || fileName == "FileName")
            Debug.LogWarning("Nom de fichier non spécifié");
        else
        {
            // The path is relative to the process's working directory.
            string fileDest = "TxtFiles/Dialogues/"+fileName+".js";
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory("TxtFiles/Dialogues/");
            // CreateText replaces any existing file. It is opened before the templates are read,
            // so a missing template throws FileNotFoundException after the output has already been
            // emptied.
            StreamWriter sr =  File.CreateText(fileDest);
            string[] linesBase0 = System.IO.File.ReadAllLines("TxtFiles/Dialogues/scriptBase0.js");
            for(int boti = 0; boti < linesBase0.Length; boti++)
                sr.WriteLine(linesBase0[boti]);
            // The StreamWriter is passed as object and cast back to TextWriter inside WriteBlocs.
            WriteBlocs(sr);
            string[] linesBase1 = System.IO.File.ReadAllLines("TxtFiles/Dialogues/scriptBase1.js");
            for(int boti = 0; boti < linesBase1.Length; boti++)
                sr.WriteLine(linesBase1[boti]);
            // Closing flushes the buffered lines; until then the file on disk may be incomplete.
            sr.Close();
        }
    }
    /// <summary>
    /// Writes one block of script per bloc: the name, text lines and choices in both languages, the
    /// calls that show them, then an Enter handler holding one branch per filled French choice.
    /// </summary>
    public void WriteBlocs(object writer)
    {
        // The cast throws InvalidCastException if the argument is not a TextWriter.
        TextWriter sr = (TextWriter)writer;
        for(int boti = 0; boti < nombreBlocs; boti++)
        {
            // Bloc 0 gets no else-if header or opening brace here, yet every bloc ends with a
            // closing brace, so the text written before this call must leave bloc 0's block open.
            if(boti!=0)
            {
                sr.WriteLine("	else if(scriptPNJDial.blocDisplayed == "+boti+")");
                sr.WriteLine("	{");
            }
            // Only one name is exported, picked by the editor's language at save time; an empty
            // name in that language writes no ChangeName.
            if(language == 1 && namePNJ[boti] != string.Empty)
                sr.WriteLine("		ChangeName(\""+namePNJ[boti]+"\");");
            else if(language == 0 && namePNJEn[boti] != string.Empty)
                sr.WriteLine("		ChangeName(\""+namePNJEn[boti]+"\");");

            // Both lines are pushed even when empty, so every bloc sends two text lines.
            sr.WriteLine("		textLine.Push(\""+line1[boti]+"\");");
            sr.WriteLine("		textLine.Push(\""+line2[boti]+"\");");

            // A choice with a condition is pushed only inside if(condition); an empty French
            // choice is skipped entirely.
            if(choice1[boti] != string.Empty)
                if(condition1[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition1[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choices.Push(\""+choice1[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choices.Push(\""+choice1[boti]+"\");");
            if(choice2[boti] != string.Empty)
                if(condition2[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition2[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choices.Push(\""+choice2[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choices.Push(\""+choice2[boti]+"\");");
            if(choice3[boti] != string.Empty)
                if(condition3[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition3[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choices.Push(\""+choice3[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choices.Push(\""+choice3[boti]+"\");");
            if(choice4[boti] != string.Empty)
                if(condition4[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition4[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choices.Push(\""+choice4[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choices.Push(\""+choice4[boti]+"\");");

            // The English pushes reuse the French choices' conditions, since there is only one
            // condition per choice slot.
            sr.WriteLine("		///////////////////English//////////////////////////////////////////////");
            sr.WriteLine("		textLineEn.Push(\""+lineEn1[boti]+"\");");
            sr.WriteLine("		textLineEn.Push(\""+lineEn2[boti]+"\");");
            if(choiceEn1[boti] != string.Empty)
                if(condition1[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition1[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choicesEn.Push(\""+choiceEn1[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choicesEn.Push(\""+choiceEn1[boti]+"\");");
            if(choiceEn2[boti] != string.Empty)
                if(condition2[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition2[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choicesEn.Push(\""+choiceEn2[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choicesEn.Push(\""+choiceEn2[boti]+"\");");
            if(choiceEn3[boti] != string.Empty)
                if(condition3[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition3[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choicesEn.Push(\""+choiceEn3[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choicesEn.Push(\""+choiceEn3[boti]+"\");");
            if(choiceEn4[boti] != string.Empty)
                if(condition4[boti] != string.Empty)
                {
                    sr.WriteLine("		if("+condition4[boti]+")");
                    sr.WriteLine("		{");
                    sr.WriteLine("			choicesEn.Push(\""+choiceEn4[boti]+"\");");
                    sr.WriteLine("		}");
                }
                else
                    sr.WriteLine("		choicesEn.Push(\""+choiceEn4[boti]+"\");");
            sr.WriteLine("		///////////////////////////////////////////////////////////////////////");

            // The generated code picks the French or English arrays at runtime and replaces each
            // with a new Array after handing it over.
            sr.WriteLine("		if(language == 1)");
            sr.WriteLine("		{");
            sr.WriteLine("			scriptPNJDial.Text(textLine);");
            sr.WriteLine("			scriptPNJDial.Choice(choices);");
            sr.WriteLine("			textLine = new Array();");
            sr.WriteLine("			choices = new Array();");
            sr.WriteLine("		}");
            sr.WriteLine("		else");
            sr.WriteLine("		{");
            sr.WriteLine("			scriptPNJDial.Text(textLineEn);");
            sr.WriteLine("			scriptPNJDial.Choice(choicesEn);");
            sr.WriteLine("			textLineEn = new Array();");
            sr.WriteLine("			choicesEn = new Array();");
            sr.WriteLine("		}");

            // Inside the Enter handler, ValidateChoice's result is compared with 0 to 3 to pick
            // the branch of the chosen choice.
            sr.WriteLine("		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))");
            sr.WriteLine("	    {");
            sr.WriteLine("	    	choixFait = scriptPNJDial.ValidateChoice();");
            sr.WriteLine("	    	ClearArrays();");
            string NextHop1 = nextHop1[boti];
            string NextHop2 = nextHop2[boti];
            string NextHop3 = nextHop3[boti];
            string NextHop4 = nextHop4[boti];
            // An empty hop is written as 2000 so Jump and End always get an argument.
            if(nextHop1[boti] == string.Empty)
                NextHop1 = "2000";
            if(nextHop2[boti] == string.Empty)
                NextHop2 = "2000";
            if(nextHop3[boti] == string.Empty)
                NextHop3 = "2000";
            if(nextHop4[boti] == string.Empty)
                NextHop4 = "2000";
            // The branches form one if / else if chain tested against choixFait 0 to 3. Each
            // branch exists only when its French choice text is filled in; the first one written
            // opens the chain with a plain if.
            string sinon = string.Empty;
            if(choice1[boti] != string.Empty)
            {
                // With a condition the test becomes choixFait == 0 && (condition), so a choice
                // hidden by its condition also cannot run its effects.
                if(condition1[boti] != string.Empty)
                    sr.WriteLine("	    	if(choixFait == 0 && ("+condition1[boti]+"))");
                else
                    sr.WriteLine("	    	if(choixFait == 0)");
                sr.WriteLine("	    	{");
                // Effects are written in a fixed order: objects, gold, switches, quests, then the
                // three libre calls, with Jump or End always last.
                if(objetToAdd1[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.AjouterObjet(\""+objetToAdd1[boti]+"\");");
                if(objetToRemove1[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.RetirerObjet(\""+objetToRemove1[boti]+"\");");
                if(orToAdd1[boti] != string.Empty)
                    sr.WriteLine("				scriptStatsPlayer.GetGold("+orToAdd1[boti]+");");
                if(switchToAdd1[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddSwitch(\""+switchToAdd1[boti]+"\");");
                if(switchToRemove1[boti] != string.Empty)
                    sr.WriteLine("				Switches.RemoveSwitch(\""+switchToRemove1[boti]+"\");");
                if(queteToAdd1[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddQuest(\""+queteToAdd1[boti]+"\");");
                if(queteToRemove1[boti] != string.Empty)
                    sr.WriteLine("				Switches.EndOfQuest(\""+queteToRemove1[boti]+"\");");
                if(queteToFail1[boti] != string.Empty)
                    sr.WriteLine("				Switches.FailQuest(\""+queteToFail1[boti]+"\");");
                // Each libre field is written as typed followed by ");", so the field must hold a
                // call without its closing parenthesis.
                if(libre11[boti] != string.Empty)
                    sr.WriteLine("				"+libre11[boti]+");");
                if(libre21[boti] != string.Empty)
                    sr.WriteLine("				"+libre21[boti]+");");
                if(libre31[boti] != string.Empty)
                    sr.WriteLine("				"+libre31[boti]+");");
                // Exactly one of Jump or End ends each branch, chosen by this choice's toggle and
                // given its hop.
                if(!jumpEnd1[boti])
                    sr.WriteLine("				Jump("+NextHop1+");");
                else
                    sr.WriteLine("				End("+NextHop1+");");
                sr.WriteLine("	    	}");
                // From now on later branches start with "else ", which keeps them in one chain
                // with this one.
                sinon = "else ";
            }
            // Same as choice 1 with choixFait 1 and the second slot of each array; if choice 1 was
            // empty, sinon is still empty and this branch opens the chain.
            if(choice2[boti] != string.Empty)
            {
                if(condition2[boti] != string.Empty)
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 1 && ("+condition2[boti]+"))");
                else
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 1)");
                sr.WriteLine("	    	{");
                if(objetToAdd2[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.AjouterObjet(\""+objetToAdd2[boti]+"\");");
                if(objetToRemove2[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.RetirerObjet(\""+objetToRemove2[boti]+"\");");
                if(orToAdd2[boti] != string.Empty)
                    sr.WriteLine("				scriptStatsPlayer.GetGold("+orToAdd2[boti]+");");
                if(switchToAdd2[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddSwitch(\""+switchToAdd2[boti]+"\");");
                if(switchToRemove2[boti] != string.Empty)
                    sr.WriteLine("				Switches.RemoveSwitch(\""+switchToRemove2[boti]+"\");");
                if(queteToAdd2[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddQuest(\""+queteToAdd2[boti]+"\");");
                if(queteToRemove2[boti] != string.Empty)
                    sr.WriteLine("				Switches.EndOfQuest(\""+queteToRemove2[boti]+"\");");
                if(queteToFail2[boti] != string.Empty)
                    sr.WriteLine("				Switches.FailQuest(\""+queteToFail2[boti]+"\");");
                if(libre12[boti] != string.Empty)
                    sr.WriteLine("				"+libre12[boti]+");");
                if(libre22[boti] != string.Empty)
                    sr.WriteLine("				"+libre22[boti]+");");
                if(libre32[boti] != string.Empty)
                    sr.WriteLine("				"+libre32[boti]+");");
                if(!jumpEnd2[boti])
                    sr.WriteLine("				Jump("+NextHop2+");");
                else
                    sr.WriteLine("				End("+NextHop2+");");
                sr.WriteLine("	    	}");
                sinon = "else ";
            }
            // Third choice, tested against choixFait 2.
            if(choice3[boti] != string.Empty)
            {
                if(condition3[boti] != string.Empty)
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 2 && ("+condition3[boti]+"))");
                else
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 2)");
                sr.WriteLine("	    	{");
                if(objetToAdd3[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.AjouterObjet(\""+objetToAdd3[boti]+"\");");
                if(objetToRemove3[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.RetirerObjet(\""+objetToRemove3[boti]+"\");");
                if(orToAdd3[boti] != string.Empty)
                    sr.WriteLine("				scriptStatsPlayer.GetGold("+orToAdd3[boti]+");");
                if(switchToAdd3[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddSwitch(\""+switchToAdd3[boti]+"\");");
                if(switchToRemove3[boti] != string.Empty)
                    sr.WriteLine("				Switches.RemoveSwitch(\""+switchToRemove3[boti]+"\");");
                if(queteToAdd3[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddQuest(\""+queteToAdd3[boti]+"\");");
                if(queteToRemove3[boti] != string.Empty)
                    sr.WriteLine("				Switches.EndOfQuest(\""+queteToRemove3[boti]+"\");");
                if(queteToFail3[boti] != string.Empty)
                    sr.WriteLine("				Switches.FailQuest(\""+queteToFail3[boti]+"\");");
                if(libre13[boti] != string.Empty)
                    sr.WriteLine("				"+libre13[boti]+");");
                if(libre23[boti] != string.Empty)
                    sr.WriteLine("				"+libre23[boti]+");");
                if(libre33[boti] != string.Empty)
                    sr.WriteLine("				"+libre33[boti]+");");
                if(!jumpEnd3[boti])
                    sr.WriteLine("				Jump("+NextHop3+");");
                else
                    sr.WriteLine("				End("+NextHop3+");");
                sr.WriteLine("	    	}");
                sinon = "else ";
            }
            // Fourth choice, tested against choixFait 3; being last, it leaves sinon unchanged.
            if(choice4[boti] != string.Empty)
            {
                if(condition4[boti] != string.Empty)
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 3 && ("+condition4[boti]+"))");
                else
                    sr.WriteLine("	    	"+sinon+"if(choixFait == 3)");
                sr.WriteLine("	    	{");
                if(objetToAdd4[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.AjouterObjet(\""+objetToAdd4[boti]+"\");");
                if(objetToRemove4[boti] != string.Empty)
                    sr.WriteLine("				Inventaire.RetirerObjet(\""+objetToRemove4[boti]+"\");");
                if(orToAdd4[boti] != string.Empty)
                    sr.WriteLine("				scriptStatsPlayer.GetGold("+orToAdd4[boti]+");");
                if(switchToAdd4[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddSwitch(\""+switchToAdd4[boti]+"\");");
                if(switchToRemove4[boti] != string.Empty)
                    sr.WriteLine("				Switches.RemoveSwitch(\""+switchToRemove4[boti]+"\");");
                if(queteToAdd4[boti] != string.Empty)
                    sr.WriteLine("				Switches.AddQuest(\""+queteToAdd4[boti]+"\");");
                if(queteToRemove4[boti] != string.Empty)
                    sr.WriteLine("				Switches.EndOfQuest(\""+queteToRemove4[boti]+"\");");
                if(queteToFail4[boti] != string.Empty)
                    sr.WriteLine("				Switches.FailQuest(\""+queteToFail4[boti]+"\");");
                if(libre14[boti] != string.Empty)
                    sr.WriteLine("				"+libre14[boti]+");");
                if(libre24[boti] != string.Empty)
                    sr.WriteLine("				"+libre24[boti]+");");
                if(libre34[boti] != string.Empty)
                    sr.WriteLine("				"+libre34[boti]+");");
                if(!jumpEnd4[boti])
                    sr.WriteLine("				Jump("+NextHop4+");");
                else
                    sr.WriteLine("				End("+NextHop4+");");
                sr.WriteLine("	    	}");
            }
            // The first brace closes the Enter handler and the second closes the bloc's own block,
            // then a blank line separates blocs.
            sr.WriteLine("	    }");
            sr.WriteLine("	}");
            sr.WriteLine(string.Empty);
        }
    }
    /// <summary>
    /// Writes nombreBlocs, then 70 lines per bloc, one per field, so 3 blocs make 1+3*70 = 211
    /// lines. LoadDialogue reads them back by position alone, so both methods must list the fields
    /// in the same order.
    /// </summary>
    public void SaveDialogue()
    {
       if(fileName == string.Empty || fileName == "FileName")
            Debug.LogWarning("Nom de fichier non spécifié");
        else
            {
            // Same folder and base name as the script, with the .sotm extension.
            string fileDest = "TxtFiles/Dialogues/"+fileName+".sotm";
            Directory.CreateDirectory("TxtFiles/Dialogues/");
            StreamWriter sr =  File.CreateText(fileDest);
            // The count is the first line; LoadDialogue parses it with int.Parse.
            sr.WriteLine(""+nombreBlocs);
            for(int i = 0; i < nombreBlocs; i++)
            {
                sr.WriteLine(namePNJ[i]);
                sr.WriteLine(namePNJEn[i]);
                sr.WriteLine(line1[i]);
                sr.WriteLine(line2[i]);
                sr.WriteLine(lineEn1[i]);
                sr.WriteLine(lineEn2[i]);
                sr.WriteLine(choice1[i]);
                sr.WriteLine(choice2[i]);
                sr.WriteLine(choice3[i]);
                sr.WriteLine(choice4[i]);
                sr.WriteLine(choiceEn1[i]);
                sr.WriteLine(choiceEn2[i]);
                sr.WriteLine(choiceEn3[i]);
                sr.WriteLine(choiceEn4[i]);
                // WriteLine(bool) writes True or False, which bool.Parse accepts when loading.
                sr.WriteLine(jumpEnd1[i]);
                sr.WriteLine(jumpEnd2[i]);
                sr.WriteLine(jumpEnd3[i]);
                sr.WriteLine(jumpEnd4[i]);
                sr.WriteLine(nextHop1[i]);
                sr.WriteLine(nextHop2[i]);
                sr.WriteLine(nextHop3[i]);
                sr.WriteLine(nextHop4[i]);
                sr.WriteLine(switchToAdd1[i]);
                sr.WriteLine(switchToAdd2[i]);
                sr.WriteLine(switchToAdd3[i]);
                sr.WriteLine(switchToAdd4[i]);
                sr.WriteLine(switchToRemove1[i]);
                sr.WriteLine(switchToRemove2[i]);
                sr.WriteLine(switchToRemove3[i]);
                sr.WriteLine(switchToRemove4[i]);
                sr.WriteLine(objetToAdd1[i]);
                sr.WriteLine(objetToAdd2[i]);
                sr.WriteLine(objetToAdd3[i]);
                sr.WriteLine(objetToAdd4[i]);
                sr.WriteLine(objetToRemove1[i]);
                sr.WriteLine(objetToRemove2[i]);
                sr.WriteLine(objetToRemove3[i]);
                sr.WriteLine(objetToRemove4[i]);
                sr.WriteLine(queteToAdd1[i]);
                sr.WriteLine(queteToAdd2[i]);
                sr.WriteLine(queteToAdd3[i]);
                sr.WriteLine(queteToAdd4[i]);
                sr.WriteLine(queteToRemove1[i]);
                sr.WriteLine(queteToRemove2[i]);
                sr.WriteLine(queteToRemove3[i]);
                sr.WriteLine(queteToRemove4[i]);
                sr.WriteLine(queteToFail1[i]);
                sr.WriteLine(queteToFail2[i]);
                sr.WriteLine(queteToFail3[i]);
                sr.WriteLine(queteToFail4[i]);
                // The gold fields come after the quest fields in the file, not where the arrays
                // are declared; LoadDialogue follows this file order.
                sr.WriteLine(orToAdd1[i]);
                sr.WriteLine(orToAdd2[i]);
                sr.WriteLine(orToAdd3[i]);
                sr.WriteLine(orToAdd4[i]);
                sr.WriteLine(libre11[i]);
                sr.WriteLine(libre12[i]);
                sr.WriteLine(libre13[i]);
                sr.WriteLine(libre14[i]);

                sr.WriteLine(libre21[i]);
                sr.WriteLine(libre22[i]);
                sr.WriteLine(libre23[i]);
                sr.WriteLine(libre24[i]);

                sr.WriteLine(libre31[i]);
                sr.WriteLine(libre32[i]);
                sr.WriteLine(libre33[i]);
                sr.WriteLine(libre34[i]);

                sr.WriteLine(condition1[i]);
                sr.WriteLine(condition2[i]);
                sr.WriteLine(condition3[i]);
                sr.WriteLine(condition4[i]);
            }
            sr.Close();
        }
    }
    /// <summary>
    /// Reads a .sotm file produced by SaveDialogue back into the arrays, field by field in the
    /// order they were written.
    /// </summary>
    public void LoadDialogue()
    {
        if(fileName == string.Empty || fileName == "FileName")
            Debug.LogWarning("Nom de fichier non spécifié");
        else
        {
            string fileDest = "TxtFiles/Dialogues/"+fileName+".sotm";
            // OpenText throws FileNotFoundException when no file has that name, before any state
            // has changed.
            StreamReader sr =  File.OpenText(fileDest);
            // int.Parse throws FormatException if the first line is not a number; the count has
            // not changed yet at that point.
            string line = sr.ReadLine();
            // The count is set first so that CreateBloc, which adds one, can be balanced by the
            // decrement below. The editor shows the file from its first bloc.
            nombreBlocs = int.Parse(line);
            blocEnCours = 0;
            // After a load of 2 or more blocs each array holds count+1 slots, the extra one empty.
            // With a count of 1 no array is resized and slots past 0 keep old data until
            // CreateBloc trims them. With 0 nothing is read.
            for(int i = 0 ; i <= nombreBlocs-1; i++)
            {
                // Bloc 0 uses the slot that already exists. Each later bloc has CreateBloc size
                // every array to the count plus one, and the decrement cancels CreateBloc's
                // increment so nombreBlocs stays at the count read from the file.
                if(i != 0)
                {
                    CreateBloc();
                    nombreBlocs--;
                }
                // ReadLine returns null once the file ends, so a short file stores null strings,
                // and bool.Parse throws ArgumentNullException at the first missing flag.
                line = sr.ReadLine();
                namePNJ[i] = line;
                line = sr.ReadLine();
                namePNJEn[i] = line;
                line = sr.ReadLine();
                line1[i] = line;
                line = sr.ReadLine();
                line2[i] = line;
                line = sr.ReadLine();
                lineEn1[i] = line;
                line = sr.ReadLine();
                lineEn2[i] = line;
                line = sr.ReadLine();
                choice1[i] = line;
                line = sr.ReadLine();
                choice2[i] = line;
                line = sr.ReadLine();
                choice3[i] = line;
                line = sr.ReadLine();
                choice4[i] = line;
                line = sr.ReadLine();
                choiceEn1[i] = line;
                line = sr.ReadLine();
                choiceEn2[i] = line;
                line = sr.ReadLine();
                choiceEn3[i] = line;
                line = sr.ReadLine();
                choiceEn4[i] = line;
                line = sr.ReadLine();
                // bool.Parse accepts True and False in any letter case and throws FormatException
                // on any other text.
                jumpEnd1[i] = bool.Parse(line);
                line = sr.ReadLine();
                jumpEnd2[i] = bool.Parse(line);
                line = sr.ReadLine();
                jumpEnd3[i] = bool.Parse(line);
                line = sr.ReadLine();
                jumpEnd4[i] = bool.Parse(line);
                line = sr.ReadLine();
                nextHop1[i] = line;
                line = sr.ReadLine();
                nextHop2[i] = line;
                line = sr.ReadLine();
                nextHop3[i] = line;
                line = sr.ReadLine();
                nextHop4[i] = line;
                line = sr.ReadLine();
                switchToAdd1[i] = line;
                line = sr.ReadLine();
                switchToAdd2[i] = line;
                line = sr.ReadLine();
                switchToAdd3[i] = line;
                line = sr.ReadLine();
                switchToAdd4[i] = line;
                line = sr.ReadLine();
                switchToRemove1[i] = line;
                line = sr.ReadLine();
                switchToRemove2[i] = line;
                line = sr.ReadLine();
                switchToRemove3[i] = line;
                line = sr.ReadLine();
                switchToRemove4[i] = line;
                line = sr.ReadLine();
                objetToAdd1[i] = line;
                line = sr.ReadLine();
                objetToAdd2[i] = line;
                line = sr.ReadLine();
                objetToAdd3[i] = line;
                line = sr.ReadLine();
                objetToAdd4[i] = line;
                line = sr.ReadLine();
                objetToRemove1[i] = line;
                line = sr.ReadLine();
                objetToRemove2[i] = line;
                line = sr.ReadLine();
                objetToRemove3[i] = line;
                line = sr.ReadLine();
                objetToRemove4[i] = line;
                line = sr.ReadLine();
                queteToAdd1[i] = line;
                line = sr.ReadLine();
                queteToAdd2[i] = line;
                line = sr.ReadLine();
                queteToAdd3[i] = line;
                line = sr.ReadLine();
                queteToAdd4[i] = line;
                line = sr.ReadLine();
                queteToRemove1[i] = line;
                line = sr.ReadLine();
                queteToRemove2[i] = line;
                line = sr.ReadLine();
                queteToRemove3[i] = line;
                line = sr.ReadLine();
                queteToRemove4[i] = line;
                line = sr.ReadLine();
                queteToFail1[i] = line;
                line = sr.ReadLine();
                queteToFail2[i] = line;
                line = sr.ReadLine();
                queteToFail3[i] = line;
                line = sr.ReadLine();
                queteToFail4[i] = line;
                line = sr.ReadLine();
                orToAdd1[i] = line;
                line = sr.ReadLine();
                orToAdd2[i] = line;
                line = sr.ReadLine();
                orToAdd3[i] = line;
                line = sr.ReadLine();
                orToAdd4[i] = line;
                line = sr.ReadLine();
                libre11[i] = line;
                line = sr.ReadLine();
                libre12[i] = line;
                line = sr.ReadLine();
                libre13[i] = line;
                line = sr.ReadLine();
                libre14[i] = line;

                line = sr.ReadLine();
                libre21[i] = line;
                line = sr.ReadLine();
                libre22[i] = line;
                line = sr.ReadLine();
                libre23[i] = line;
                line = sr.ReadLine();
                libre24[i] = line;

                line = sr.ReadLine();
                libre31[i] = line;
                line = sr.ReadLine();
                libre32[i] = line;
                line = sr.ReadLine();
                libre33[i] = line;
                line = sr.ReadLine();
                libre34[i] = line;

                line = sr.ReadLine();
                condition1[i] = line;
                line = sr.ReadLine();
                condition2[i] = line;
                line = sr.ReadLine();
                condition3[i] = line;
                line = sr.ReadLine();
                condition4[i] = line;
            }
            // Closing releases the file; a parse error thrown earlier leaves the arrays partly
            // overwritten up to the failing line.
            sr.Close();
        }
    }
}
