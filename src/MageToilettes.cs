/*
 * Runs a one-block NPC dialogue through the PNJDialogue component on the same object. While that
 * component is displayed, Update rebuilds block 0 every frame and submits two lines and a single
 * choice: French when language is 1, English otherwise. Return or keypad Enter validates the
 * choice, which hides the dialogue and leaves block 0 as the opening block for the next talk.
 * Block 2000 and any other number fall back to an error text and a logged warning. Switches and
 * Inventory are cached from the player when it enters the trigger.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MageToilettes : UnityEngine.MonoBehaviour
{
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private Inventory Inventaire;
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	/// <summary>
	/// The constructor sizes the choice arrays from this field's initializer value of 3;
	/// ClearArrays rereads the field each time it runs.
	/// </summary>
	public int numberOfChoicesMax = 3;
	private string[] choices;
	private string[] choicesEn;
	/// <summary>
	/// A value of 1 selects French; any other value selects English, including 0 for a missing
	/// PlayerPrefs key.
	/// </summary>
	private int language;
	
	public MageToilettes()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	public virtual void Start()
	{
		// Update dereferences this every frame, so a PNJDialogue component must be on the same
		// GameObject.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}
	
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}
	
	public virtual void OnMouseDown()
	{
		language = UnityEngine.PlayerPrefs.GetInt("Language");
	}
	
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("J\'aurais pas dû manger tellement de haricots !");
			textLine.Push("Maintenant je ne peux plus trop m\'éloigner d\'ici...");
			choices[0] = "O...k... Salut !";
			textLineEn.Push("I shouldn\'t eat all those beans !");
			textLineEn.Push("Now I can\'t go away from here...");
			choicesEn[0] = "O...k... Bye !";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Replacing the submitted array keeps the next frame's Push calls from appending
				// to this frame's lines.
				textLine = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown is true only in the frame the key goes down, so one press validates the
			// choice once.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before End, so the next showing starts from empty lists.
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
		}
		else
		{
			// Block 2000 and any other number show an error text with one acknowledge choice that
			// ends on block 0, and log a warning on each frame they are drawn.
			if (scriptPNJDial.blocDisplayed == 2000)
			{
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				textLineEn[0] = "### Error in the dialogue ###";
				textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
				choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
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
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0)
					{
						End(0);
					}
				}
				UnityEngine.Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
			}
			else
			{
				textLine[0] = "### Erreur dans le dialogue ###";
				textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
				choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
				textLineEn[0] = "### Error in the dialogue ###";
				textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
				choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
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
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0)
					{
						End(0);
					}
				}
				UnityEngine.Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the choice arrays at numberOfChoicesMax slots and the line arrays empty; only the
	/// French choice slots are then set to empty strings.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		int i;
		for (i = 0; i < choices.Length; i++)
		{
			choices[i] = string.Empty;
		}
		for (i = 0; i < textLine.length; i++)
		{
			textLine[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Only the block changes; the dialogue stays shown and the next Update draws block nextHop.
	/// </summary>
	public virtual void Jump( int nextHop )
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Hides the dialogue through the Display(false) coroutine and stores nextHop as the block it
	/// opens on when next shown.
	/// </summary>
	public virtual void End( int nextHop )
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}
	
	/// <summary>
	/// Acts only on a different name, calling ChangeNamePosition before the new name is stored.
	/// </summary>
	public virtual void ChangeName( string newName )
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	/// <summary>
	/// Only a root tagged "Player" counts; the language is reread here as well as on click.
	/// </summary>
	public virtual void OnTriggerEnter( UnityEngine.Collider col )
	{
		if (col.transform.root.tag == "Player")
		{
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			language = UnityEngine.PlayerPrefs.GetInt("Language");
		}
	}
	
	public virtual void Main()
	{
	}
}
