/*
 * A Unity component drives a branching conversation between the player and two speakers, an old
 * man and an innkeeper. It runs as a state machine keyed on scriptPNJDial.blocDisplayed. While the
 * dialogue is displayed, Update calls Dialogue every frame, and the current block pushes its lines
 * and choices into arrays and hands them to PNJDialogue. On Return or keypad Enter, the chosen
 * index decides whether Jump moves to another block or End closes the dialogue and saves. Player
 * components are cached in Start or OnTriggerEnter before any block reads Switches, and the tomb
 * branch records what the player learned as named switches.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Scripts/- Dialogues/vieuxAubergeValara")]
public class vieuxAubergeValara : MonoBehaviour {
 
 
 
  /// <summary>
  /// Player-side components cached by Start or OnTriggerEnter. Switches must be set before block 5
  /// runs, because that block reads and adds switches on it.
  /// </summary>
  private Switches Switches;
  private PNJDialogue scriptPNJDial;
  private PNJ scriptPNJ;
  private StatsPlayer scriptStatsPlayer;
  private Inventory Inventaire;
 
  /// <summary>
  /// Per-frame buffers: each block pushes into them and passes them to PNJDialogue. They are then
  /// replaced with fresh arrays so the next frame starts empty.
  /// </summary>
  private Array textLine = new Array();
  private Array textLineEn = new Array();
  /// <summary>
  /// Index returned by ValidateChoice in the frame the player confirms, used to pick the next
  /// block.
  /// </summary>
  private int choixFait;
  /// <summary>
  /// Length given to both choice arrays by ClearArrays, so with the default of 4 they hold four
  /// slots.
  /// </summary>
  public int numberOfChoicesMax = 4;

  private Array choices = new Array();
  private Array choicesEn = new Array();
  /// <summary>
  /// Read from PlayerPrefs key "Language" with default 0. Only the value 1 shows the French
  /// textLine/choices; any other value shows the En arrays.
  /// </summary>
  private int language;
  
  private string playerName;

  /// <summary>
  /// Read only by VerifyClass, which disables this component when the matching class index is
  /// passed.
  /// </summary>
  public bool disableIfMage = false;
  public bool disableIfArcher = false;
  public bool disableIfKnight = false;


  /// <summary>
  /// Fetches the two sibling components the dialogue needs. It caches player data here only when
  /// the dialogue is set to show right away; otherwise OnTriggerEnter caches it when the player
  /// walks in.
  /// </summary>
  public virtual void Start () {
    scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
    scriptPNJ = (PNJ)GetComponent("PNJ");
    
    // Without this branch or a trigger entry, Switches stays null and block 5 would fail on its
    // HasSwitch call.
    if (scriptPNJDial.displayRightAway) {
      
      playerName = ((StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer")).playerName;
      //cache les variables des scripts du joueur et autres pour que les scripts du PNJ aient les bonnes valeurs
      Switches = (Switches)GameObject.FindWithTag("Player").GetComponent("Switches");
      Inventaire = (Inventory)GameObject.FindWithTag("Player").GetComponent("Inventory");
      scriptStatsPlayer = (StatsPlayer)GameObject.FindWithTag("Player").GetComponent("StatsPlayer");
      // Re-read on each trigger entry as well, so a language change takes effect on the next
      // approach.
      language = PlayerPrefs.GetInt("Language", 0);

    }
  }


  /// <summary>
  /// Dialogue is rebuilt every frame rather than once per block, so the text is re-sent to
  /// PNJDialogue each frame while the conversation is shown.
  /// </summary>
  public virtual void Update () {
    if(scriptPNJDial.displayed==true)
    {
      Dialogue();
    }
  }


//Activation du dialogue par le joueur
public virtual void Dialogue () {
    // Entry block. Choice 0 leads to the silent-old-man path (1, 2, 3), and choice 1 leads to the
    // tomb path that starts at block 4.
    if (scriptPNJDial.blocDisplayed==0) {
      // ChangeName only repositions and renames when the name differs, so calling it every frame
      // does no extra work after the first frame.
      ChangeName("Vieil homme");
      
      textLine.Push("*Il a les yeux perdus dans le vague et ne semble pas vous remarquer*");
      textLine.Push("");

      choices.Push("Salut !");
      choices.Push("On m'a dit que vous pourriez me renseigner sur la tomb~");

      textLineEn.Push("");
      textLineEn.Push("");

      // The arrays for the shown language are reset right after being handed over; otherwise the
      // next frame's pushes would append to them, for example giving four lines instead of two.
      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        // Input.GetKeyDown is true only in the frame the key goes down, so one press yields
        // exactly one validation and one transition.
        choixFait = scriptPNJDial.ValidateChoice();
        // Cleared before jumping, so the next block's first frame begins with empty text arrays
        // and choice slots reset to empty strings.
        ClearArrays();
        if (choixFait==0) Jump(1);
        // Going straight to block 4 skips the silent replies in blocks 1 to 3.
        if (choixFait==1) Jump(4);
      }
    } else if (scriptPNJDial.blocDisplayed==1) {
      ChangeName("Vieil homme");
      
      textLine.Push("...");
      textLine.Push("*Il ne répond pas et ne daigne même pas touner la tête vers vous*");

      choices.Push("[Le laisser tranquille]");
      choices.Push("Hey mon vieux ! J'te parle !");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // End(0) closes the dialogue and sets the resume block to 0, so talking again starts from
        // the greeting.
        if (choixFait==0) End(0);
        if (choixFait==1) Jump(2);
      }
    } else if (scriptPNJDial.blocDisplayed==2) {
      // The speaker switches here; blocks 2 and 3 show the innkeeper's name instead of the old
      // man's.
      ChangeName("Aubergiste");
      
      textLine.Push("Te fatigues pas ! Il parle jamais à personne.");
      textLine.Push("Allez, fiches lui la paix.");

      choices.Push("D'accord");
      choices.Push("Qu'est-ce qui lui est arrivé ?");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) End(0);
        if (choixFait==1) Jump(3);
      }
    } else if (scriptPNJDial.blocDisplayed==3) {
      ChangeName("Aubergiste");
      
      textLine.Push("J'en sais rien.");
      textLine.Push("Moi tu sais, tant qu'il paye ses consommations...");

      choices.Push("D'accord");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // Block 3 offers only one choice, so index 0 is the only way out, and it ends back at
        // block 0.
        if (choixFait==0) End(0);
      }
    } else if (scriptPNJDial.blocDisplayed==4) {
      
      // Blocks 4 and later do not call ChangeName, so they keep the last name set; on the path
      // from block 0 that is "Vieil homme".
      textLine.Push("*Il réagit soudain*");
      textLine.Push("La tombe ?!");

      choices.Push("...");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // Block 4 is a one-line reaction that always leads to the question hub in block 5.
        if (choixFait==0) Jump(5);
      }
    } else if (scriptPNJDial.blocDisplayed==5) {
      
      // Question hub: blocks 6 and 7 return here, so the player can ask the first two questions in
      // any order and any number of times.
      textLine.Push("*Il vous regarde droit dans les yeux*");
      textLine.Push("Qu'est-ce que t'veux savoir sur la tombe ?!");

      choices.Push("Pourquoi elle est à l'écart ?");
      choices.Push("Pourquoi l'herbe est brûlée autour ?");
      // The third question appears only after both earlier answers have been heard. Otherwise its
      // slot holds a single space, so the list keeps three entries either way.
      if (Switches.HasSwitch("tombeIndice0") && Switches.HasSwitch("tombeIndice1"))
        choices.Push("Pourquoi il n'y a pas d'inscriptions dessus ?");
      else
        choices.Push(" ");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // Asking a question records a switch before jumping. Asking it twice calls AddSwitch again
        // with the same name.
        if (choixFait==0) {
          Switches.AddSwitch("tombeIndice0");
          Jump(6);
        }
        if (choixFait==1) {
          Switches.AddSwitch("tombeIndice1");
          Jump(7);
        }
        // Choosing the third slot before both switches exist jumps back to block 5, leaving the
        // player on the hub. Once both exist, it leads to block 8.
        if (choixFait==2 && Switches.HasSwitch("tombeIndice0") && Switches.HasSwitch("tombeIndice1"))
          Jump(8);
        else if (choixFait==2 && (!Switches.HasSwitch("tombeIndice0") || !Switches.HasSwitch("tombeIndice1")))
          Jump(5);
      }
    } else if (scriptPNJDial.blocDisplayed==6) {
      
      textLine.Push("C'est ce qu'on fait avec les tombes des mages.");
      textLine.Push("On les met à l'écart, on sait jamais ce qui peux arriver avec ceux là, mêm' quand y sont morts.");

      choices.Push("J'ai une autre question");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) Jump(5);
      }
    } else if (scriptPNJDial.blocDisplayed==7) {
      
      textLine.Push("Ca c'est l'genre de trucs qui se passent quand les mages meurent.");
      textLine.Push("Il y a qu'eux qui ont le pouvoir de faire ce genre de trucs, même après la mort.");

      choices.Push("D'accord. j'ai encore une question");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) Jump(5);
      }
    } else if (scriptPNJDial.blocDisplayed==8) {
      
      textLine.Push("Les gens ont refusé d'en mettre.");
      textLine.Push("Ils ont refusé beaucoups de choses en fait...");

      choices.Push("C'est à dire ?");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // Blocks 8 and 9 are linear: one choice each, leading on toward the random split.
        if (choixFait==0) Jump(9);
      }
    } else if (scriptPNJDial.blocDisplayed==9) {
      
      textLine.Push("Les gens ont un peu de mal avec la magie tu vois.");
      textLine.Push("Oh, je leur donne pas tort, la plupart des mages sont des malades...");

      choices.Push("...");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // The integer Random.Range excludes its upper bound, so this picks 10 or 11 with equal
        // chance. That decides which of the two tomb versions the player hears.
        if (choixFait==0) Jump(Random.Range(10, 12));
      }
    } else if (scriptPNJDial.blocDisplayed==10) {
      
      textLine.Push("Bon, ils le sont pas tous.");
      textLine.Push("Mais certains comme cui'ci sont encore plus cinglés que la normale...");

      choices.Push("Dites m'en plus");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) {
          // Block 10 records "tombeMageNoir" and block 11 records "tombeMageBlanc". A single pass
          // through block 9 reaches only one of them, and both continue to block 13.
          Switches.AddSwitch("tombeMageNoir");
          Jump(13);
        }
      }
    } else if (scriptPNJDial.blocDisplayed==11) {
      
      textLine.Push("Mais bon, ils le sont pas tous.");
      textLine.Push("Et celui-ci était le moins cinglé de tous...");

      choices.Push("Dites m'en plus");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) {
          Switches.AddSwitch("tombeMageBlanc");
          Jump(13);
        }
      }
    } else if (scriptPNJDial.blocDisplayed==12) {
      textLine.Push("");
      textLine.Push("");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
      }
    } else if (scriptPNJDial.blocDisplayed==13) {
      
      textLine.Push("Si tu veux vraiment savoir, va parler au Fossoyeur, au cimetière de Syl.");
      textLine.Push("Mais c'est une histoire bien glauque, et j'suis pas sûr que tu veuilles la connaitre.");

      choices.Push("D'accord");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      //Detection choix joueur
      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        // Ending with 14 instead of 0 means that any later conversation opens at block 14, not at
        // the greeting.
        if (choixFait == 0)
          End(14);
      }
    } else if (scriptPNJDial.blocDisplayed==14) {
     
      // Final resting block: its single choice ends with 14 again, so the NPC keeps repeating this
      // line on every later visit.
      textLine.Push("*Il contemple le mur en face de lui*");
      textLine.Push("");

      choices.Push("[Le laisser tranquille]");

      textLineEn.Push("");
      textLineEn.Push("");

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
        textLine = new Array();
        choices = new Array();
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
        textLineEn = new Array();
        choicesEn = new Array();
      }

      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) End(14);
      }
    } else if (scriptPNJDial.blocDisplayed==2000) {
      // Error block reached when blocDisplayed is 2000. It shows a fixed two-line message with two
      // choices, and either choice ends with resume block 0.
      ClearArrays();

      textLine[0] = "### Erreur dans le dialogue ###";
      textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";

      choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
      choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

      textLineEn[0] = "### Error in the dialogue ###";
      textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";

      choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
      choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
      }
     
      textLine = new Array();

      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) End(0); else if (choixFait==1) { print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if"); End(0); }
      }

      // Runs on every frame the block is displayed, not just once, so the console gets one warning
      // per frame until the dialogue closes.
      Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
    } else {
      // Catch-all for any block number not handled above. It shows the same error message as block
      // 2000, but its warning includes the offending block number.
      ClearArrays();

      textLine[0] = "### Erreur dans le dialogue ###";
      textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";

      choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
      choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";

      textLineEn[0] = "### Error in the dialogue ###";
      textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";

      choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
      choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";

      if (language == 1) {
        scriptPNJDial.Text(textLine);
        scriptPNJDial.Choice(choices);
      } else {
        scriptPNJDial.Text(textLineEn);
        scriptPNJDial.Choice(choicesEn);
      }
     
      textLine = new Array();

      if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
        choixFait = scriptPNJDial.ValidateChoice();
        ClearArrays();
        if (choixFait==0) End(0); else if (choixFait==1) { print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if"); End(0); }
      }

      // Logged each frame while this block is displayed, with the unknown block number, for
      // example "Le bloc de texte 15 n'existe pas".
      Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
    }
}


//Vide les tableaux de questions pour les réinitialiser
public virtual void ClearArrays () {

  // Choice arrays are rebuilt with numberOfChoicesMax slots. The French one is then filled with
  // empty strings below, so index-based assignment like choices[0] works right after a clear.
  choices = new Array(new string[numberOfChoicesMax]);
  choicesEn = new Array(new string[numberOfChoicesMax]);
  
  textLine = new Array();
  textLineEn = new Array();

  for(int i = 0; i < choices.length; i++)
    choices[i] = "";
  for(int j = 0; j < textLine.length; j++)
    textLine[j] = "";
}


//Saute à l'étape suivante de dialogue
public virtual void Jump (int nextHop) {
  // Only changes the block number. The new block's text is built on the next frame, when Update
  // calls Dialogue again.
  scriptPNJDial.blocDisplayed = nextHop;
}


//Met fin au dialogue
public virtual void End (int nextHop) {
  //Quitte le dialogue
  StartCoroutine(scriptPNJDial.Display(false));
  // The resume block is set before Save, so the saved state is taken after the dialogue has been
  // told where to resume.
  scriptPNJDial.blocDisplayed = nextHop;
    
  //Vide les tableaux
  ClearArrays();
  
  //Sauvegarde du PNJ
  scriptPNJDial.Save();
}


//Fonction pour attaquer le joueur
public virtual void AttackPlayer () {
  // Only sets the flag on the PNJ component; any hostile behaviour is handled by that component.
  scriptPNJ.hatePlayer=true;
}


//Fonction pour changer de faction (vide toutes les factions)
public virtual void ChangeFaction (string faction) {
  // All five faction flags are cleared first, so at most one is true afterwards. An unrecognized
  // faction string leaves the NPC with none set.
  scriptPNJ.npcFaction=false;
  scriptPNJ.madNPCFaction=false;
  scriptPNJ.evilNPCFaction=false;
  scriptPNJ.monsterFaction=false;
  scriptPNJ.passiveMonsterFaction=false;

  if (faction=="NPC") scriptPNJ.npcFaction=true;
  else if (faction=="madNPC") scriptPNJ.madNPCFaction=true;
  else if (faction=="evilNPC") scriptPNJ.evilNPCFaction=true;
  else if (faction=="monster") scriptPNJ.monsterFaction=true;
  else if (faction=="passiveMonster") scriptPNJ.passiveMonsterFaction=true;
}


//Fonction pour changer le nom à afficher (en cas de mensonge, etc)
public virtual void ChangeName (string newName) {
  // The comparison keeps ChangeNamePosition from running on every frame, since Dialogue calls
  // ChangeName each frame.
  if (scriptPNJDial.nameOf!=newName) {
    scriptPNJDial.ChangeNamePosition();
    scriptPNJDial.nameOf=newName;
  }
}


//Permet de desactiver le script si la classe du joueur correspond à l'une en boolean à true
public virtual void VerifyClass (int classeJoueur) {
  // Class indices are 0 mage, 1 archer and 2 knight. Disabling the component stops Update, so this
  // script no longer drives the dialogue; other indices change nothing.
  if (classeJoueur==0 && disableIfMage) {  //Mage
    this.enabled = false;
  } else if (classeJoueur==1 && disableIfArcher) {  //Archer
    this.enabled = false;
  } else if (classeJoueur==2 && disableIfKnight) {  //Knight
    this.enabled = false;
  }
}

/// <summary>
/// Runs whenever any collider enters the trigger. It acts only if the collider's root object is
/// tagged Player, and uses that root rather than a tag lookup as Start does.
/// </summary>
public virtual void OnTriggerEnter (Collider col) {

  if (col.transform.root.tag == "Player") {
    playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
    //cache les variables des scripts du joueur et autres pour que les scripts du PNJ aient les bonnes valeurs
    Switches = (Switches)col.transform.root.GetComponent("Switches");
    Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
    scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
    // Re-read here so a language chosen after Start still applies when the player next enters the
    // trigger.
    language = PlayerPrefs.GetInt("Language", 0);
  }
}
}
