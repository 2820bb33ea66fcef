/*
 * Runs a one-block corridor NPC dialogue through the PNJDialogue component on the same object.
 * While that component is displayed, Update rebuilds block 0 every frame; it addresses the player
 * by name and offers a single "Ok" that closes the dialogue and keeps block 0 as the opening
 * block. Texts are French when language is 1 and English otherwise, and Return or keypad Enter
 * validates the choice. StatsPlayer, Switches and Inventory are cached from the player when it
 * enters the trigger, and VerifyClass can switch the whole behaviour off.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MageCouloir : UnityEngine.MonoBehaviour
{
	private Switches Switches;
	/// <summary>
	/// Set only in OnTriggerEnter. Block 0 reads playerName from it, so the player must have
	/// entered the trigger before the dialogue is shown.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;
	private PNJDialogue scriptPNJDial;
	private Inventory Inventaire;
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	/// <summary>
	/// The constructor uses this field's initializer value of 3; ClearArrays rereads the field each
	/// time it runs.
	/// </summary>
	public int numberOfChoicesMax = 3;
	private string[] choices;
	private string[] choicesEn;
	private int language;
	
	public MageCouloir()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}
	
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			// Runs every frame while the dialogue is shown, redrawing the current block until End
			// hides it.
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
			textLine.Push("Ton instructeur t\'attends dans la cour, dehors.");
			textLine.Push("C\'est ce soir le grand soir, " + scriptStatsPlayer.playerName + " !");
			choices[0] = "Ok";
			textLineEn.Push("Your instructor awaits you in the yard.");
			textLineEn.Push("Tonight\'s the big night " + scriptStatsPlayer.playerName + " !");
			choicesEn[0] = "Ok";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// Replacing the submitted array keeps the next frame's two Push calls from
				// appending to this frame's lines.
				textLine = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
			}
			// Polled in the same frame the block is drawn; GetKeyDown fires only in the frame the
			// key goes down, so one press validates once.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
			}
		}
		else
		{
			// Block 2000 and every other number show an error text with one acknowledge choice
			// that ends on block 0, and log a warning on each frame they are drawn.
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
	/// French choice slots are then filled with empty strings.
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
	
	public virtual void Jump( int nextHop )
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Hides the dialogue through the Display(false) coroutine and stores nextHop as the block the
	/// next showing opens on; every call in this class passes 0.
	/// </summary>
	public virtual void End( int nextHop )
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}
	
	public virtual void ChangeName( string newName )
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}
	
	/// <summary>
	/// Only a root tagged "Player" counts. Caching StatsPlayer here is what makes playerName
	/// available to block 0.
	/// </summary>
	public virtual void OnTriggerEnter( UnityEngine.Collider col )
	{
		if (col.transform.root.tag == "Player")
		{
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = UnityEngine.PlayerPrefs.GetInt("Language");
		}
	}
	
	/// <summary>
	/// A player class other than 0 disables this component, which stops Update, so this script no
	/// longer advances the dialogue.
	/// </summary>
	public virtual void VerifyClass( int classeJoueur )
	{
		if (classeJoueur != 0)
		{
			this.enabled = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
