/*
 * Runs an innkeeper's branching dialogue every frame while the PNJDialogue component on the same
 * object is displayed, using that component's blocDisplayed number as the current node. Each node
 * fills French and English text and choice buffers, then sends the set matching the cached
 * language to PNJDialogue. On Return or keypad Enter it reads the chosen index, then moves to
 * another node with Jump or closes the talk with End. The player's inventory, stats and language
 * are cached in OnTriggerEnter, so they are only set once a collider whose root is tagged Player
 * has entered. Renting checks and deducts gold and hands over the key item.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Aubergistes : MonoBehaviour
{
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current node. Dialogue runs every frame and Push appends, so each
	/// branch swaps in a fresh Array after sending; otherwise the lines would pile up frame after
	/// frame.
	/// </summary>
	private Array textLine;

	private Array textLineEn;

	/// <summary>
	/// Item name that marks a rented room: checked with Possede in node 0 and given with
	/// AjouterObjet in node 8.
	/// </summary>
	public string key;

	/// <summary>
	/// Its Door component's locked property is read late-bound in node 0 to tell whether the room
	/// is already open.
	/// </summary>
	public GameObject porte;

	/// <summary>
	/// Nightly cost, shown in node 5 and deducted there.
	/// </summary>
	public int prix;

	public string nomAuberge;

	public string nomAubergeEn;

	/// <summary>
	/// Index returned by ValidateChoice: 0 is the first option and 1 the second.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size of both choice arrays; ClearArrays reallocates with whatever value it holds at that
	/// moment.
	/// </summary>
	public int numberOfChoicesMax;

	private string[] choices;

	private string[] choicesEn;

	/// <summary>
	/// 1 selects French; any other value selects English, including the PlayerPrefs default of 0.
	/// </summary>
	private int language;

	public Aubergistes()
	{
		textLine = new Array();
		textLineEn = new Array();
		numberOfChoicesMax = 3;
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
	}

	public virtual void Start()
	{
		// Resolved by string name; Update dereferences it every frame, so PNJDialogue must be on
		// this GameObject.
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
	}

	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		// Node 0, the greeting, is also where End sends every conversation back to.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Bienvenue ", nomAuberge), " !"));
			textLine.Push("Je peux vous aider ?");
			choices[0] = "J'aimerais louer une chambre";
			choices[1] = "Non, je ne faisais que passer";
			textLineEn.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Welcome ", nomAubergeEn), " !"));
			textLineEn.Push("Can I help you ?");
			choicesEn[0] = "I would like to rent a room";
			choicesEn[1] = "No, I was just passing";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// First option with no key and a locked door goes to the price node. Inventaire is
				// only set in OnTriggerEnter, so it must have run before this line is reached.
				if (choixFait == 0 && !Inventaire.Possede(key) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(porte.GetComponent("Door"), "locked")))
				{
					Jump(5);
				}
				else if (choixFait == 0 && (Inventaire.Possede(key) || !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(porte.GetComponent("Door"), "locked"))))
				{
					Jump(13);
				}
				else if (choixFait == 1)
				{
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("C'est  ", prix), " pièces d'or la nuit."));
			textLine.Push("D'accord ?");
			// The wording of the first option depends on gold at display time. The confirm branch
			// below re-checks HasGold, so gold lost in between still routes to node 12.
			if (scriptStatsPlayer.HasGold(prix))
			{
				choices[0] = "Oui";
			}
			else
			{
				choices[0] = "Je n'ai pas cette somme";
			}
			choices[1] = "Je n'ai soudainement plus sommeil";
			textLineEn.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("It's  ", prix), " gold coins the night."));
			textLineEn.Push("Will you take it?");
			if (scriptStatsPlayer.HasGold(prix))
			{
				choicesEn[0] = "Yes";
			}
			else
			{
				choicesEn[0] = "I don't have enough money";
			}
			choicesEn[1] = "Suddenly, I'm not tired anymore";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0 && scriptStatsPlayer.HasGold(prix))
				{
					// Deducts by passing a negative amount: with prix 10, GetGold(-10).
					scriptStatsPlayer.GetGold(-prix);
					Jump(8);
				}
				else if (choixFait == 0 && !scriptStatsPlayer.HasGold(prix))
				{
					Jump(12);
				}
				else if (choixFait == 1)
				{
					Jump(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			textLine.Push("Voici la clé.");
			textLine.Push("Reposez-vous bien !");
			choices[0] = "Merci";
			textLineEn.Push("Here's the key.");
			textLineEn.Push("Rest well !");
			choicesEn[0] = "Thank you";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// The key is added on any confirm in this node, before the choice is read.
				Inventaire.AjouterObjet(key);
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
			// Node 10, reached when the player declines the price; both options close the
			// dialogue.
			textLine.Push("Je vois, revenez quand vous voulez.");
			textLine.Push("[Tout bas] Radin...");
			choices[0] = "Au revoir";
			choices[1] = "[Partir sans rien dire]";
			textLineEn.Push("I see, come back whenever you want.");
			textLineEn.Push("[Very low] Tightwad");
			choicesEn[0] = "Goodbye";
			choicesEn[1] = "[Leave without a word]";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			// Node 12, reached when gold is short; both options close the dialogue.
			textLine.Push("D'accord, revenez quand vous aurez assez...");
			textLine.Push("[Plus bas] Sale pauvre...");
			choices[0] = "Au revoir";
			choices[1] = "[Partir sans rien dire]";
			textLineEn.Push("I see, come back when you'll get the money.");
			textLineEn.Push("[Very low] Damned wretch");
			choicesEn[0] = "Goodbye";
			choicesEn[1] = "[Leave without a word]";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					End(0);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			// Node 13, for a player who already holds the key or faces an unlocked door.
			textLine.Push("...");
			textLine.Push("Vous avez déja loué cette chambre...");
			choices[0] = "Oh... c'est vrai... Quel distrait !";
			textLineEn.Push("...");
			textLineEn.Push("You already rent this room...");
			choicesEn[0] = "Oh... right, sorry. I was in the clouds";
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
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
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Node 2000, the error node; its warning is logged on every frame it is shown.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
			textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			// Any node number not handled above shows the same error screen.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@studio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@studio.example ###";
			choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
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
			textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logs the unknown node number, e.g. "<object name>.js | Le bloc de texte 7 n'existe
			// pas" for node 7.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Reallocating matters because some nodes set only choice 0. Without it, node 8 would still
	/// show node 5's second option.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.Length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Only changes the node; the new node's text is built on the next Update.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the Display(false) coroutine to hide the box, then sets the node. Every caller here
	/// passes 0, so the next talk restarts at the greeting.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
	}

	/// <summary>
	/// ChangeNamePosition is called before the new name is stored, and only when the name actually
	/// differs.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		// Checks the root's tag, so a child collider of the player also triggers the caching.
		if (col.transform.root.tag == "Player")
		{
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			// Read on each entry, so a language change takes effect the next time the player
			// enters the trigger.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void Main()
	{
	}
}
