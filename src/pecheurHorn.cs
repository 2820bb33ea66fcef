/*
 * Runs a fisherman NPC's branching conversation as a numbered-bloc state machine driven by the
 * PNJDialogue component on the same object. Each frame the dialogue is shown, Update calls
 * Dialogue, which rebuilds the current bloc's lines and choices in French or English and hands
 * them to PNJDialogue. Pressing Enter reads the picked choice, clears the buffers, then either
 * moves to another bloc with Jump or closes and saves with End. Player components and the language
 * setting are cached on Start, when the dialogue shows right away, or when the player enters the
 * trigger.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/pecheurHorn")]
public class pecheurHorn : MonoBehaviour
{
    private Switches Switches;

    private PNJDialogue scriptPNJDial;

    private PNJ scriptPNJ;

    private StatsPlayer scriptStatsPlayer;

    private Inventory Inventaire;

    /// <summary>
    /// Lines of the current bloc in French, refilled each frame and replaced with a fresh Array
    /// once handed to PNJDialogue; textLineEn is the English counterpart.
    /// </summary>
    private Array textLine;

    private Array textLineEn;

    /// <summary>
    /// Index returned by PNJDialogue.ValidateChoice on the last Enter press, compared against 0 and
    /// 1 to pick the next bloc.
    /// </summary>
    private int choixFait;

    /// <summary>
    /// Number of slots ClearArrays gives both choice arrays; defaults to 4 and can be changed in
    /// the Inspector.
    /// </summary>
    public int numberOfChoicesMax;

    private Array choices;

    private Array choicesEn;

    /// <summary>
    /// Value 1 selects the French arrays and any other value the English ones; read from the
    /// PlayerPrefs key "Language".
    /// </summary>
    private int language;

    private string playerName;

    /// <summary>
    /// These three flags are read only by VerifyClass, each paired with one class number.
    /// </summary>
    public bool disableIfMage;

    public bool disableIfArcher;

    public bool disableIfKnight;

    public pecheurHorn()
    {
        textLine = new Array();
        textLineEn = new Array();
        numberOfChoicesMax = 4;
        choices = new Array();
        choicesEn = new Array();
    }

    /// <summary>
    /// PNJDialogue and PNJ must sit on this GameObject, since Update and the other methods use them
    /// without checks. Player data is fetched here only when displayRightAway is set; otherwise
    /// OnTriggerEnter fills it.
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
    /// Dialogue runs every frame while PNJDialogue reports the box as displayed, so its Push calls
    /// happen once per frame.
    /// </summary>
    public virtual void Update()
    {
        if (scriptPNJDial.displayed) {
		Dialogue(); }
    }

    /// <summary>
    /// Selects the bloc from scriptPNJDial.blocDisplayed: blocs 0 to 3 are the conversation, and
    /// 2000 and any other number show an error bloc.
    /// </summary>
    public virtual void Dialogue()
    {
        if (scriptPNJDial.blocDisplayed == 0) {
		textLine.Push("Salut !");
		textLine.Push("Belle journée pour pêcher hein ?");
		choices.Push("Oui oui...");
		choices.Push("Vous pouvez m'apprendre à pêcher?");
		textLineEn.Push("Hi !");
		textLineEn.Push("Beautiful day for fishing, isn't it ?");
		choicesEn.Push("Yeah, yeah...");
		choicesEn.Push("Can you teach me how to fish ?");
		// The just-shown arrays are swapped for new ones so the next frame's Push calls start from
		// empty; without this, a second frame would hand over four lines instead of two.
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
		// Return and keypad Enter both confirm. ClearArrays runs before the bloc changes so the
		// next bloc's first frame starts with empty buffers.
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			// Choice 0 closes and resets the bloc to 0, so the next talk starts from the greeting
			// again; choice 1 moves on to the lesson in bloc 1.
			if (choixFait == 0) {
				End(0);
			}
			if (choixFait == 1) {
				Jump(1);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 1) {
		textLine.Push("Ah bah c'est très facile !");
		textLine.Push("D'abord il te faut une canne à pêche...");
		choices.Push("Ca me parait logique");
		textLineEn.Push("Oh, it's super esay !");
		textLineEn.Push("First, you need a fishing rod...");
		choicesEn.Push("It seems logical to me");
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
			// Blocs 1 to 3 each offer one choice, so only index 0 advances, walking 1 to 2 to 3.
			if (choixFait == 0) {
				Jump(2);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 2) {
		textLine.Push("Ensuite tu dois trouver un endroit riche en poissons.");
		textLine.Push("Ils font pas mal bouger l'eau.");
		choices.Push("Comme ici? Ok");
		textLineEn.Push("Then you have to find a place rich in fishes.");
		textLineEn.Push("They set water on motion.");
		choicesEn.Push("Like here ? Ok");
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
			if (choixFait == 0) {
				Jump(3);
			}
		}
	} else { if (scriptPNJDial.blocDisplayed == 3) {
		textLine.Push("Et puis voilà, tu as juste à lancer ta ligne dans l'eau remuante.");
		textLine.Push("Et si tout se passe bien tu auras de quoi manger avant la fin de la journée...");
		choices.Push("Merci");
		textLineEn.Push("And here it is, you just have to throw your line in the restless water.");
		textLineEn.Push("And if all goes well, you'll get something to eat before the end of the day...");
		choicesEn.Push("Thank you");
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
			// The last lesson bloc closes the dialogue with bloc 0, so the whole lesson replays on
			// the next talk.
			if (choixFait == 0) {
				End(0);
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
		// Any unknown bloc number lands here; it shows the same error text and its warning
		// includes the bad bloc number.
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
    /// After this, both choice arrays hold numberOfChoicesMax empty strings (four "" entries with
    /// the default of 4) and both text arrays are empty.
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
    /// Changes only the bloc; the box stays open and the next frame's Dialogue call renders the new
    /// bloc.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Starts the close coroutine, stores the bloc to reopen on, clears the buffers, and calls Save
    /// last, once blocDisplayed already holds nextHop.
    /// </summary>
    public virtual void End(int nextHop)
    {
        StartCoroutine(scriptPNJDial.Display(false));
        scriptPNJDial.blocDisplayed = nextHop;
        ClearArrays();
        scriptPNJDial.Save();
    }

    /// <summary>
    /// Only sets the hate flag on the PNJ component.
    /// </summary>
    public virtual void AttackPlayer()
    {
        scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five faction flags are cleared first so at most one is set; an unrecognised string
    /// leaves the NPC with none.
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
        } else { if (faction == "monster") {
            scriptPNJ.monsterFaction = true;
        } else { if (faction == "passiveMonster") {
            scriptPNJ.passiveMonsterFaction = true;
        } } } } }
    }

    public virtual void ChangeName(string newName)
    {
        // When the name is unchanged nothing happens; otherwise ChangeNamePosition is called
        // before the new name is assigned.
        if (scriptPNJDial.nameOf != newName) {
            scriptPNJDial.ChangeNamePosition();
            scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Tests the tag of the collider's root, so a collider on any child of the player counts, and
    /// caches the player's components and language from that root.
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
    /// Class numbers 0, 1 and 2 pair with the mage, archer and knight flags; disabling this
    /// component stops Update, so the dialogue no longer runs.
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
    }
}
