/*
 * Runs the branching dialogue of a prisoner NPC hanging in chains as a numbered-bloc state machine
 * on top of the PNJDialogue component on the same object. While PNJDialogue shows the box, Update
 * calls Dialogue every frame, which rebuilds the current bloc's lines and choices and passes them
 * on. On Enter, the chosen index is read and the buffers are cleared, then Jump moves to another
 * bloc or End closes and saves. After the first exchange, End stores bloc 3, so later talks open
 * on a short repeat bloc. Helpers also switch faction, rename the NPC, make it hostile or disable
 * the script by player class.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/philasWLB")]
public class philasWLB : MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// French lines of the current bloc; textLineEn is its English partner, which these blocs only
    /// fill with empty strings.
    /// </summary>
    private Array textLine;

    private Array textLineEn;

    private int choixFait;

    /// <summary>
    /// Slot count ClearArrays uses for both choice arrays; 4 unless set in the Inspector.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// Value 1 shows the French arrays and any other value the English ones; refreshed from
    /// PlayerPrefs "Language" in Start, OnTriggerEnter and OnMouseDown.
    /// </summary>
    private int language;

    private string playerName;

    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    /// <summary>
    /// Last class number passed to VerifyClass, stored whether or not the component was disabled.
    /// </summary>
    private int playerClass;

    public philasWLB()
    {
        textLine = new Array();
        textLineEn = new Array();
        numberOfChoicesMax = 4;
        choices = new Array();
        choicesEn = new Array();
    }

    /// <summary>
    /// PNJDialogue and PNJ are read from this GameObject; player lookups happen here only when the
    /// dialogue displays right away, otherwise on the player's trigger entry.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        if (scriptPNJDial.displayRightAway) {
		GameObject player = GameObject.FindWithTag("Player");
		playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
		Switches = (Switches)player.GetComponent("Switches");
		Inventaire = (Inventory)player.GetComponent("Inventory");
		scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
		language = PlayerPrefs.GetInt("Language");
	}
    }

    /// <summary>
    /// Dialogue is called on every frame the box is displayed, so each bloc's Push calls repeat per
    /// frame.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed) {
		Dialogue(); }
    }

    /// <summary>
    /// Picks the bloc from scriptPNJDial.blocDisplayed: 0 to 3 are the prisoner's lines, and 2000
    /// and any other value show an error bloc.
    /// </summary>
    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0) {
		textLine.Push("* Un prisonnier suspendu par des chaines *");
		textLine.Push("* Il a l'air en mauvais point mais vivant *");
		choices.Push("Bonjour ?");
		// In English these blocs show empty lines and push no choice text, so the English branch
		// hands PNJDialogue whatever choicesEn currently holds.
		textLineEn.Push(string.Empty);
		textLineEn.Push(string.Empty);
		// The shown arrays are replaced right after use so the next frame's Push calls do not
		// append to them; otherwise every frame would add the same lines again.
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
		// Both Enter keys confirm; buffers are cleared before Jump so the next bloc starts empty.
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (choixFait == 0) {
				Jump(1);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 1) {
		textLine.Push("* Il lève lentement le regard vers vous *");
		textLine.Push("Ggglllb.... Dé..... dé.... so..... lééé.....");
		choices.Push("De quoi parlez-vous ?");
		choices.Push("Excuses acceptées !");
		textLineEn.Push(string.Empty);
		textLineEn.Push(string.Empty);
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
			// Both answers in bloc 1 lead to bloc 2, so the choice only changes what the player
			// says.
			if (choixFait == 0) {
				Jump(2);
			}
			if (choixFait == 1) {
				Jump(2);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 2) {
		textLine.Push("* Ses yeux se révulsent un instant *");
		textLine.Push("...Détachez..... Gniiiiiiii....");
		choices.Push("Je vais voir ce que je peux faire...");
		choices.Push("Oui, oui, pas la peine de baver partout");
		textLineEn.Push(string.Empty);
		textLineEn.Push(string.Empty);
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
			// Either answer closes the dialogue with bloc 3 stored, so reopening skips blocs 0 to
			// 2 and shows the repeat bloc.
			if (choixFait == 0) {
				End(3);
			}
			if (choixFait == 1) {
				End(3);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 3) {
		textLine.Push("* Il semble à peine conscient *");
		textLine.Push("* Sa tête pend mollement en avant *");
		choices.Push("Je vais voir si je peux vous détacher");
		textLineEn.Push(string.Empty);
		textLineEn.Push(string.Empty);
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
			// The repeat bloc closes back onto itself with End(3), so every later talk shows it
			// again.
			if (choixFait == 0) {
				End(3);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 2000) {
		ClearArrays();
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@mail.example ###";
		choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
		choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
		textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: gamedev@mail.example ###";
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
			if (choixFait == 0) {
				End(0);
			} else { if (choixFait == 1) {
				print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
				End(0);
			} }
		}
		Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	} else {
		// Any unlisted bloc number shows the error text and logs a warning naming that number.
		ClearArrays();
		textLine[0] = "### Erreur dans le dialogue ###";
		textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@mail.example ###";
		choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
		choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
		textLineEn[0] = "### Error in the dialogue ###";
		textLineEn[1] = "### Thanks to feed back to the dev: gamedev@mail.example ###";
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
			if (choixFait == 0) {
				End(0);
			} else { if (choixFait == 1) {
				print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
				End(0);
			} }
		}
		Debug.LogWarning((string)RuntimeServices.Coerce(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed, typeof(string)) + " n'existe pas");
	} } } } }
    }

    /// <summary>
    /// Leaves both choice arrays with numberOfChoicesMax empty strings (four "" with the default)
    /// and both text arrays empty.
    /// </summary>
    public virtual void ClearArrays()
    {
        choices = (Array)(new string[numberOfChoicesMax]);
        choicesEn = (Array)(new string[numberOfChoicesMax]);
        textLine = new Array();
        textLineEn = new Array();
        for(int i = 0; i < choices.length; i++) {
            	choices[i] = string.Empty;
        }
        for(int i = 0; i < textLine.length; i++) {
            	textLine[i] = string.Empty;
        }
    }

    /// <summary>
    /// Only the bloc changes; the box stays open and the next frame renders the new bloc.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the close coroutine, stores the bloc to reopen on, clears the buffers, and calls Save
    /// only after blocDisplayed holds nextHop.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Sets the hate flag and starts the PNJ coroutine that adds the object tagged "Player" to this
    /// NPC's enemies.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
        StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
    }

    /// <summary>
    /// Clears all five faction flags before setting one, so an unknown string leaves none set;
    /// evilNPC and monster also disable the PNJDialogue component, which closes off talking to the
    /// NPC.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        scriptPNJ.npcFaction = false;
        scriptPNJ.madNPCFaction = false;
        scriptPNJ.evilNPCFaction = false;
        scriptPNJ.monsterFaction = false;
        scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC") {
            scriptPNJ.npcFaction = true;
        } else { if (faction == "madNPC") {
            scriptPNJ.madNPCFaction = true;
        } else { if (faction == "evilNPC") {
            scriptPNJ.evilNPCFaction = true;
            scriptPNJDial.enabled = false;
        } else { if (faction == "monster") {
            scriptPNJ.monsterFaction = true;
            scriptPNJDial.enabled = false;
        } else { if (faction == "passiveMonster") {
            scriptPNJ.passiveMonsterFaction = true;
        } } } } }
    }

    /// <summary>
    /// The French and English names are always written to PNJ; the dialogue's label is repositioned
    /// and refetched only when its current name matches neither.
    /// </summary>
    public virtual void ChangeName(string newName, string newNameEn)
    {
        scriptPNJ.nameOf = newName;
        scriptPNJ.nameOfEn = newNameEn;
        if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn) {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.GetName();
        }
    }

    /// <summary>
    /// Clicking the NPC re-reads the language so a setting changed since the trigger entry takes
    /// effect.
    /// </summary>
    public virtual void OnMouseDown()
    {
        language = PlayerPrefs.GetInt("Language");
    }

    /// <summary>
    /// The root's tag is tested, so any collider under the player counts; player components and
    /// language are cached from that root.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player") {
            playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            language = PlayerPrefs.GetInt("Language");
        }
    }

    /// <summary>
    /// Class numbers 0, 1 and 2 pair with the mage, archer and knight flags; a disabled component
    /// gets no Update calls, so Dialogue stops.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && disableIfMage) {
            enabled = false;
        } else { if (classeJoueur == 1 && disableIfArcher) {
            enabled = false;
        } else { if (classeJoueur == 2 && disableIfKnight) {
            enabled = false;
        } } }
        playerClass = classeJoueur;
    }
}
