/*
 * Drives a branching NPC conversation as a state machine keyed on the sibling PNJDialogue
 * component's blocDisplayed number. While that component reports the dialogue as displayed, Update
 * calls Dialogue every frame; the current block pushes its lines and choices, hands them to
 * PNJDialogue, and on Return or keypad Enter reads the chosen index and moves on. Jump changes the
 * block and keeps the window open, while End closes it, stores the block the next conversation
 * will open on, and saves. Player components are fetched in Start or when the player enters the
 * trigger, and the outcomes change NPC hostility, faction, switches, inventory and gold.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using Object = UnityEngine.Object;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/boucherCrypte")]
public class boucherCrypte : MonoBehaviour
{
	/// <summary>
	/// Player-side components cached by Start or OnTriggerEnter; they stay null until one of those
	/// has run with a player present, and later blocks call into them without checks.
	/// </summary>
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	/// <summary>
	/// Line and choice buffers rebuilt every frame by the current block; the French pair is shown
	/// when language is 1 and the En pair otherwise.
	/// </summary>
	private Array textLine = new Array();
	private Array textLineEn = new Array();
	/// <summary>
	/// Index returned by ValidateChoice on the frame Enter was pressed; each block compares it
	/// against its own choice positions.
	/// </summary>
	private int choixFait;
	/// <summary>
	/// Length of the string arrays ClearArrays builds for both choice buffers.
	/// </summary>
	public int numberOfChoicesMax = 4;
	private Array choices = new Array();
	private Array choicesEn = new Array();
	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; only the value 1 selects the French
	/// buffers.
	/// </summary>
	private int language;
	private string playerName;
	/// <summary>
	/// Checked by VerifyClass against class numbers 0, 1 and 2 to turn this component off.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	private int playerClass;

	public virtual void Start()
	{
		// Both components are looked up on this same GameObject, so the script expects PNJDialogue
		// and PNJ beside it.
		this.scriptPNJDial = (PNJDialogue)base.GetComponent("PNJDialogue");
		this.scriptPNJ = (PNJ)base.GetComponent("PNJ");
		// When the dialogue opens immediately, the player references are needed before any trigger
		// contact, so they are fetched here by tag; otherwise OnTriggerEnter fills them.
		if (this.scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is read through the dynamic runtime by property name and coerced to
			// string if it comes back as another type.
			object playerNameValue = UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			this.playerName = (string)playerNameValue;
			this.Switches = (Switches)player.GetComponent("Switches");
			this.Inventaire = (Inventory)player.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			this.language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	public virtual void Update()
	{
		// Dialogue does nothing unless PNJDialogue says its window is shown, so the per-frame
		// pushes below happen only while the conversation is on screen.
		if (this.scriptPNJDial.displayed)
		{
			this.Dialogue();
		}
	}

	public virtual void Dialogue()
	{
		// Opening block: choice 0 leads to the calm branch at block 2, choice 1 starts a fight and
		// ends the talk on block 1 so the next conversation opens with the NPC pleading.
		if (this.scriptPNJDial.blocDisplayed == 0)
		{
			this.textLine.Push("Ahahahah, je vous attendais !");
			this.textLine.Push("Vous voulez ma cervelle pas vrai?");
			this.choices.Push("Hum... Oui, c'est pour ça que je suis là");
			this.choices.Push("Je la prendrai sur ton cadavre ! *Attaquer*");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				// Fresh buffers replace the ones just handed over, so the next frame's pushes
				// start from empty instead of appending a second copy of the same lines.
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			// Choices are acted on only on the frame the key goes down, so holding Enter does not
			// skip several blocks in a row.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				// Buffers are reset before the transition so the next block, which may run on the
				// next frame, begins with no leftover entries.
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(2);
				}
				if (this.choixFait == 1)
				{
					this.AttackPlayer();
					// End(1) makes block 1 the entry point when the player talks to this NPC again
					// after the attack.
					this.End(1);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 1)
		{
			this.textLine.Push("Attendez !");
			this.textLine.Push("On peux s'expliquer non?");
			this.choices.Push("Heu, oui, sans doute...");
			this.choices.Push("Non !");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.scriptPNJ.hatePlayer = false;
					this.Jump(3);
				}
				if (this.choixFait == 1)
				{
					this.AttackPlayer();
					this.End(1);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 2)
		{
			this.textLine.Push("Ca ne m'étonnes pas, c'est la meilleure de la région !");
			this.textLine.Push("...Ca va? Vous tirez une drôle de tête.");
			this.choices.Push("Je... On m'envoie vous tuer...");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(3);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 3)
		{
			this.textLine.Push("Vous voulez me tuer?");
			this.textLine.Push("C'est bien frère Augustin qui vous envoie, non?");
			this.choices.Push("Un type agonisant devant l'église?");
			this.choices.Push("N'essayez pas de m'embrouiller ! Mourrez !");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(4);
				}
				if (this.choixFait == 1)
				{
					this.AttackPlayer();
					this.End(1);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 4)
		{
			this.textLine.Push("Oui ! Il fait ça tout le temps !");
			this.textLine.Push("Il n'agonise pas, il est juste totalement accro à mes cervelles préparées...");
			this.choices.Push("...");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Switches.AddSwitch("butcherNotKilled");
					this.ChangeFaction("NPC");
					this.Jump(5);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 5)
		{
			this.textLine.Push("Personne ne sait vraiment si c'est du cinéma ou s'il est vraiment dépendant,");
			this.textLine.Push("mais le principal c'est qu'il fait tourner mon commerce...");
			this.choices.Push("Vous manquez de clients?");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(6);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 6)
		{
			this.textLine.Push("Oui, un peu.");
			this.textLine.Push("Quand je regarde en arrière je me demande pourquoi j'ai installé ma boucherie dans une crypte...");
			this.choices.Push("...");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(7);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 7)
		{
			this.textLine.Push("Je me rappelle qu'à ce moment-là ça me parraissait une bonne idée.");
			this.textLine.Push("Enfin soit...");
			this.choices.Push("...");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(8);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 8)
		{
			this.textLine.Push("Vous devriez porter de la cervelle préparée à Augustin.");
			this.textLine.Push("Sinon il va encore nous faire une crise.");
			this.choices.Push("D'accord, je vous dois combien?");
			this.choices.Push("Ok, donnez-moi la cervelle");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(10);
				}
				if (this.choixFait == 1)
				{
					this.Jump(9);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 9)
		{
			this.textLine.Push("Voila, n'hésitez pas à faire un peu de pub autour de vous !");
			this.textLine.Push("A bientot !");
			this.choices.Push("Au revoir");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Inventaire.AjouterObjet("cervelleBoucherPrepa");
					this.End(11);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 10)
		{
			this.textLine.Push("Rien du tout !");
			this.textLine.Push("Je met ça sur son compte !");
			this.choices.Push("D'accord");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Jump(9);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 11)
		{
			this.textLine.Push("Re-bonjour !");
			this.textLine.Push("Vous voulez un peu de cervelle? Seulement 5 pièces d'or !");
			this.choices.Push("Non merci");
			// The buy label is built each frame by runtime string concatenation with the current
			// gold, so with 12 gold it reads "Oui [Or possédé: 12]" and updates if gold changes
			// while the window is open.
			this.choices.Push(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Oui [Or possédé: ", this.scriptStatsPlayer.gold), "]"));
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.End(11);
				}
				if (this.choixFait == 1)
				{
					// Buying jumps to block 12 only when gold covers the 5-coin price.
					if (this.scriptStatsPlayer.gold >= 5)
					{
						// Block 12 performs the purchase; with 3 gold the else branch simply
						// closes on block 11 with nothing taken.
						this.Jump(12);
					}
					else
					{
						this.End(11);
					}
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 12)
		{
			this.textLine.Push("Voila");
			this.textLine.Push("Bon appétit !");
			this.choices.Push("Merci !");
			this.choices.Push("Merci ! Vous aussi ! Enfin... heu...");
			this.textLineEn.Push(string.Empty);
			this.textLineEn.Push(string.Empty);
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new Array();
				this.choices = new Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new Array();
				this.choicesEn = new Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.Inventaire.AjouterObjet("cervelleBoucherPrepa");
					this.scriptStatsPlayer.GetGold(-5);
					this.End(11);
				}
				if (this.choixFait == 1)
				{
					this.Inventaire.AjouterObjet("cervelleBoucherPrepa");
					this.scriptStatsPlayer.GetGold(-5);
					this.End(11);
				}
			}
		}
		else if (this.scriptPNJDial.blocDisplayed == 2000)
		{
			this.ClearArrays();
			this.textLine[0] = "### Erreur dans le dialogue ###";
			this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			this.textLineEn[0] = "### Error in the dialogue ###";
			this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
			}
			this.textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					// Either choice closes the dialogue with End(0), so the next conversation
					// restarts at the opening block.
					this.End(0);
				}
				else if (this.choixFait == 1)
				{
					// Choice 1 additionally prints a console hint about the structure of the block
					// chain before closing.
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					this.End(0);
				}
			}
			// This warning sits outside the key check, so it is logged on every frame the error
			// block stays displayed.
			Debug.LogWarning(RuntimeServices.op_Addition(base.name, ".js | Un choix n'est pas assigné"));
		}
		else
		{
			this.ClearArrays();
			this.textLine[0] = "### Erreur dans le dialogue ###";
			this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
			this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			this.choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			this.textLineEn[0] = "### Error in the dialogue ###";
			this.textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
			this.choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)";
			this.choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)";
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
			}
			this.textLine = new Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				if (this.choixFait == 0)
				{
					this.End(0);
				}
				else if (this.choixFait == 1)
				{
					MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					this.End(0);
				}
			}
			// With blocDisplayed at 42 this logs the object's name followed by ".js | Le bloc de
			// texte 42 n'existe pas".
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n'existe pas"));
		}
	}

	/// <summary>
	/// Resets all four buffers; the choice buffers become numberOfChoicesMax-long string arrays,
	/// converted to the script Array type on assignment, and are then filled with empty strings.
	/// </summary>
	public virtual void ClearArrays()
	{
		this.choices = (new string[this.numberOfChoicesMax]);
		this.choicesEn = (new string[this.numberOfChoicesMax]);
		this.textLine = new Array();
		this.textLineEn = new Array();
		for (int i = 0; i < this.choices.length; i++)
		{
			this.choices[i] = string.Empty;
		}
		for (int j = 0; j < this.textLine.length; j++)
		{
			this.textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Changes only the block number, leaving the window open so the new block is drawn on the next
	/// Dialogue call.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		this.scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the window through the Display(false) coroutine, sets the block the next conversation
	/// will start on, clears the buffers and then calls Save, so the re-entry block set here is in
	/// place before Save runs.
	/// </summary>
	public virtual void End(int nextHop)
	{
		this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
		this.scriptPNJDial.blocDisplayed = nextHop;
		this.ClearArrays();
		this.scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC hostile and starts the AddToEnemies coroutine with the player found by tag;
	/// callers follow it with End so the dialogue window closes as the fight begins.
	/// </summary>
	public virtual void AttackPlayer()
	{
		this.scriptPNJ.hatePlayer = true;
		this.StartCoroutine_Auto(this.scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first so at most one ends up set; an unrecognized name
	/// leaves the NPC with no faction flag at all.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		this.scriptPNJ.npcFaction = false;
		this.scriptPNJ.madNPCFaction = false;
		this.scriptPNJ.evilNPCFaction = false;
		this.scriptPNJ.monsterFaction = false;
		this.scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			this.scriptPNJ.npcFaction = true;
		}
		else if (faction == "madNPC")
		{
			this.scriptPNJ.madNPCFaction = true;
		}
		else if (faction == "evilNPC")
		{
			this.scriptPNJ.evilNPCFaction = true;
		}
		else if (faction == "monster")
		{
			this.scriptPNJ.monsterFaction = true;
		}
		else if (faction == "passiveMonster")
		{
			this.scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// ChangeNamePosition runs before the new name is stored, and nothing is done when the name is
	/// already the same.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (this.scriptPNJDial.nameOf != newName)
		{
			this.scriptPNJDial.ChangeNamePosition();
			this.scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Only colliders whose root object is tagged "Player" refresh the cached references, and the
	/// language setting is reread on each such entry.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string))
			{
				playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			}
			this.playerName = (string)playerNameValue;
			this.Switches = (Switches)col.transform.root.GetComponent("Switches");
			this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			this.language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Classes 0, 1 and 2 are checked against the mage, archer and knight flags; a match disables
	/// this component so Update stops running Dialogue, and the class number is stored whether or
	/// not it matched.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && this.disableIfMage)
		{
			this.enabled = false;
		}
		else if (classeJoueur == 1 && this.disableIfArcher)
		{
			this.enabled = false;
		}
		else if (classeJoueur == 2 && this.disableIfKnight)
		{
			this.enabled = false;
		}
		this.playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
