/*
 * Runs a shop NPC's conversation as a per-frame state machine keyed on the dialogue component's
 * blocDisplayed number. While that component reports displayed, each Update rebuilds the current
 * block's lines and choices in both languages and passes the set matching language to the dialogue
 * component. On Return or keypad Enter it reads the validated choice and either closes the
 * dialogue with End or moves to another block with Jump. Player references and the language
 * setting are filled in only when a collider with a Player-tagged root enters the trigger, so
 * Dialogue relies on that having happened first.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/Vendeur")]
public class ShopKeeper : MonoBehaviour
{
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// Player inventory taken in OnTriggerEnter; block 10 opens it in selling mode, so that block
	/// needs the trigger to have fired first.
	/// </summary>
	private Inventory Inventaire;

	private UnityScript.Lang.Array textLine;

	private UnityScript.Lang.Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice: in block 0, 0 closes the dialogue, 1 jumps to block 5 and
	/// 2 jumps to block 10.
	/// </summary>
	private int choixFait;

	public int numberOfChoicesMax;

	private string[] choices;

	private string[] choicesEn;

	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; 1 selects the French arrays and any
	/// other value the English ones.
	/// </summary>
	private int language;

	public ShopKeeper()
	{
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		numberOfChoicesMax = 3;
		// Sized from numberOfChoicesMax as set on the line above, so with 3 the indices 0 to 2
		// written by block 0 fit; ClearArrays later re-sizes from the field's current value.
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}

	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}

	public virtual void Update()
	{
		// Dialogue runs every frame while the box is shown, so a block's content is rebuilt and
		// handed over again each frame.
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Bienvenue dans mon modeste magasin !");
			textLine.Push("N\'hésitez pas à jeter un oeil.");
			choices[0] = "D\'accord";
			choices[1] = "J\'aimerais faire des achats";
			choices[2] = "J\'ai des choses à vendre";
			textLineEn.Push("Welcome to my shop !");
			textLineEn.Push("Don\'t hesitate to take a look.");
			choicesEn[0] = "Ok";
			choicesEn[1] = "I would like to buy some things";
			choicesEn[2] = "I have stuff to sell";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Replacing the sent list means next frame's Push calls start from empty rather
				// than appending to the lines just shown.
				textLine = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown fires only on the frame the key goes down, so one press validates one
			// choice.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Reset before branching so the block reached next starts with empty lines and
				// fresh choice arrays.
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					// Jump leaves the dialogue open, so the next frame renders block 5.
					Jump(5);
				}
				else if (choixFait == 2)
				{
					Jump(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Allez-y, faites votre choix dans le magasin !");
			textLine.Push("Utilisez la touche Action en vous tenant devant un présentoir");
			choices[0] = "D\'accord";
			textLineEn.Push("Go on, make your choice.");
			textLineEn.Push("Press the Action key while standing in front of an item");
			choicesEn[0] = "Ok";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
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
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("D\'accord !");
			textLine.Push("Que souhaitez-vous me vendre ?");
			choices[0] = "[Ouvrir l\'inventaire]";
			textLineEn.Push("Right !");
			textLineEn.Push("What do you have to sell ?");
			choicesEn[0] = "[Open the inventory]";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// Any Enter press in this block closes the dialogue, starts the inventory
				// coroutine and sets modeSell, whichever choice is validated.
				End(0);
				StartCoroutine(Inventaire.OpenInventory());
				Inventaire.modeSell = true;
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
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
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
			// Logged on every frame this block stays displayed, not only when Enter is pressed.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
		}
		else
		{
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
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
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
			// Names the object and the block number that had no matching branch, built with
			// RuntimeServices string addition.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
		}
	}

	/// <summary>
	/// Gives both choice arrays numberOfChoicesMax entries set to empty strings and replaces both
	/// line lists with new empty ones.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int i = default(int);
		for (i = 0; i < choices.Length; i++)
		{
			choices[i] = string.Empty;
		}
		int j = default(int);
		for (j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	public virtual void Jump(int nextHop)
	{
		// Only changes the block number; the dialogue stays open and the next Update draws the new
		// block.
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the Display(false) coroutine, then stores nextHop so the next conversation opens at
	/// that block; every caller here passes 0, the greeting.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}

	public virtual void ChangeName(string newName)
	{
		// Calls ChangeNamePosition only when the name actually differs, before the new name is
		// assigned.
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Checks the root's tag so a collider on any child of the player counts; components are
		// fetched by string name and cast.
		if (col.transform.root.tag == "Player")
		{
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
}
