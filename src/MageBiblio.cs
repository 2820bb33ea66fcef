/*
 * Runs a library NPC's dialogue through the PNJDialogue component on the same object, with one of
 * two conversations chosen by numberMage. While that component reports the dialogue as shown,
 * Update rebuilds the current block every frame. The block number, stored in
 * PNJDialogue.blocDisplayed, decides which lines and choices are pushed: French when language is
 * 1, English otherwise. Pressing Return or keypad Enter validates the highlighted choice. Jump
 * then moves to another block, or End hides the dialogue and sets the block the next conversation
 * opens on. The language is reread from PlayerPrefs on a click and when the player enters the
 * trigger.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MageBiblio : UnityEngine.MonoBehaviour
{
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private Inventory Inventaire;
	/// <summary>
	/// Lines are pushed here each frame for the current block. Whichever array was just handed to
	/// PNJDialogue is replaced by a new one, so the next frame's Push calls start from empty
	/// instead of appending a second copy.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	/// <summary>
	/// The constructor sizes the choice arrays from this field's initializer value of 3, while
	/// ClearArrays rereads the field each time it runs. Dialogue2 writes index 2, so this must stay
	/// at least 3.
	/// </summary>
	public int numberOfChoicesMax = 3;
	private string[] choices;
	private string[] choicesEn;
	/// <summary>
	/// A value of 1 selects the French texts; any other value selects English, including the 0 that
	/// PlayerPrefs.GetInt returns for a missing key.
	/// </summary>
	private int language;
	/// <summary>
	/// 1 runs Dialogue2; any other value runs Dialogue.
	/// </summary>
	public int numberMage;
	
	public MageBiblio()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}
	
	public virtual void Start()
	{
		// Cached once here; Update dereferences it every frame, so a PNJDialogue component must
		// sit on the same GameObject.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}
	
	public virtual void Update()
	{
		// Nothing is built while the dialogue is hidden. Once it is shown, the active block is
		// rebuilt and resubmitted every frame until End hides it.
		if (scriptPNJDial.displayed)
		{
			if (numberMage == 1)
			{
				Dialogue2();
			}
			else
			{
				Dialogue();
			}
		}
	}
	
	public virtual void OnMouseDown()
	{
		// Rereads the language whenever this NPC is clicked, so a language change made since the
		// last read is picked up.
		language = UnityEngine.PlayerPrefs.GetInt("Language");
	}
	
	public virtual void Dialogue()
	{
		// Block 0: choice 0 closes the dialogue and keeps block 0 as the opening block; choice 1
		// jumps to block 1.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Grrrrmmmbl...");
			textLine.Push("Où ai-je bien pu mettre ce maudit bouquin ?");
			choices[0] = "[Le laisser à ses occupations]";
			choices[1] = "Vous l'avez en main je crois";
			textLineEn.Push("Where did I put this bloody book ?!");
			choicesEn[0] = "[Leave him to his occupations]";
			choicesEn[1] = "It's in your hand I think";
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
			// Input is polled in the same frame the block is drawn. GetKeyDown is true only in the
			// frame the key goes down, so one press validates once.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				// Arrays are reset before Jump or End, so the next block starts from empty lists.
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else
				{
					if (choixFait == 1)
					{
						Jump(1);
					}
				}
			}
		}
		else
		{
			// Block 1 offers a single choice. Taking it closes the dialogue with End(0), so the
			// next conversation replays block 0.
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("[Il continue sans vous entendre]");
				textLine.Push("Grrrrmmmbl... !");
				choices[0] = "[Le laisser à ses occupations]";
				textLineEn.Push("[He continues without even noticing you]");
				textLineEn.Push("Grrrrmmmbl... !");
				choicesEn[0] = "[Leave him to his occupations]";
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
				// Block 2000 and every unmatched number show an error text with one acknowledge
				// choice, which ends the dialogue on block 0. They also log a warning on every
				// frame they are drawn.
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
					// Fallback for any block number without its own branch, for example 7; the
					// warning below includes that number.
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
	}
	
	/// <summary>
	/// Used when numberMage is 1. Trace: the first conversation opens on block 0, and any of its
	/// three choices jumps to block 1. Block 1's only choice calls End(1), so every later
	/// conversation opens directly on block 1 and skips block 0.
	/// </summary>
	public virtual void Dialogue2()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Hey ! Tu as déja entendu parler de Lord Vanatus ?");
			textLine.Push("Ce mage était tellement puissant qu\'il pouvait porter 4 anneaux magiques en même temps !");
			choices[0] = "Cool story bro\'";
			choices[1] = "Si je pouvais déja en porter deux je serais déja bien content !";
			choices[2] = "J\'aimerais déja en trouver un...";
			textLineEn.Push("Hey ! Ever heard of Lord Vanatus?");
			textLineEn.Push("This mage was so powerfull he could wear four magic rings at the same time!");
			choicesEn[0] = "Cool story bro\'";
			choicesEn[1] = "If I could only wear two, I would be sooo happy";
			choicesEn[2] = "I wish I got a first one to begin with";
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
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(1);
				}
				else
				{
					if (choixFait == 1)
					{
						Jump(1);
					}
					else
					{
						if (choixFait == 2)
						{
							Jump(1);
						}
					}
				}
			}
		}
		else
		{
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("[Perdu dans ses pensées]");
				textLine.Push("Je suis sûr qu\'il pouvait même porter deux caleçons !");
				choices[0] = "...";
				textLineEn.Push("[Lost in his thougts]");
				textLineEn.Push("I\'m sure he could wear two pair of boxers !");
				choicesEn[0] = "...";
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
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
				{
					choixFait = scriptPNJDial.ValidateChoice();
					ClearArrays();
					if (choixFait == 0)
					{
						End(1);
					}
				}
			}
			else
			{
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
	}
	
	/// <summary>
	/// Allocates new choice arrays of numberOfChoicesMax slots and new empty line arrays. It then
	/// sets each French choice slot to an empty string; the English slots keep their default value.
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
	/// Only the block changes and the dialogue stays displayed, so the next Update draws block
	/// nextHop.
	/// </summary>
	public virtual void Jump( int nextHop )
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}
	
	/// <summary>
	/// Starts the Display(false) coroutine on this behaviour, then stores nextHop as the block the
	/// dialogue opens on when next shown. For example, End(1) in Dialogue2 makes later
	/// conversations start at block 1.
	/// </summary>
	public virtual void End( int nextHop )
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}
	
	/// <summary>
	/// Acts only when the name differs: ChangeNamePosition is called before the new name is stored.
	/// An equal name leaves PNJDialogue untouched.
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
	/// Only colliders whose root object is tagged "Player" count. From that root, the Switches and
	/// Inventory components are cached and the language is reread.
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
