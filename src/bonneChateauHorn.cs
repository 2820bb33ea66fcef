/*
 * Runs one NPC's branching conversation, rebuilt every frame while PNJDialogue reports it as
 * displayed. Start or OnTriggerEnter caches the player's Switches, Inventory, StatsPlayer, name
 * and the Language preference. Update then calls Dialogue, which reads PNJDialogue.blocDisplayed,
 * pushes that block's lines and choices in the selected language, and on Return or keypad Enter
 * asks ValidateChoice for the picked index. Jump moves to another block by writing blocDisplayed,
 * while End hides the box, resets the block, clears the buffers and saves.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
[UnityEngine.AddComponentMenu ("Scripts/- Dialogues/bonneChateauHorn")]
public class bonneChateauHorn : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Player flag store; the "reineHorn" switch decides whether the question about the queen is
	/// offered in block 0.
	/// </summary>
	private Switches Switches;
	
	private PNJDialogue scriptPNJDial;
	
	private PNJ scriptPNJ;
	
	private StatsPlayer scriptStatsPlayer;
	
	private Inventory Inventaire;
	
	/// <summary>
	/// Per-frame line buffers: textLine is sent to PNJDialogue when language is 1, and textLineEn
	/// for any other value.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Index last returned by ValidateChoice, compared against choice positions in the current
	/// block.
	/// </summary>
	private int choixFait;
	
	/// <summary>
	/// Number of slots ClearArrays allocates for each choice array, 4 unless changed in the
	/// inspector.
	/// </summary>
	public int numberOfChoicesMax = 4;
	
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Read from the PlayerPrefs key "Language" with a default of 0, so the textLineEn and
	/// choicesEn buffers are used unless that preference is 1.
	/// </summary>
	private int language;
	
	private string playerName;
	
	/// <summary>
	/// These three flags are only read by VerifyClass.
	/// </summary>
	public bool disableIfMage;
	
	public bool disableIfArcher;
	
	public bool disableIfKnight;
	
	public virtual void Start()
	{
		// Both components are looked up by name on this object; Update dereferences scriptPNJDial
		// every frame, so it must be present.
		this.scriptPNJDial = (PNJDialogue) this.GetComponent("PNJDialogue");
		this.scriptPNJ = (PNJ) this.GetComponent("PNJ");
		// Player references are fetched here only when the dialogue opens immediately; otherwise
		// OnTriggerEnter fills them. Dialogue reads Switches in block 0, so one of the two must
		// run before that block is shown.
		if (this.scriptPNJDial.displayRightAway)
		{
			UnityEngine.GameObject go = UnityEngine.GameObject.FindWithTag("Player");
			// The name is read through a runtime property lookup and coerced to string.
			this.playerName = (string) RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(go.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = (Switches) go.GetComponent("Switches");
			this.Inventaire = (Inventory) go.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer) go.GetComponent("StatsPlayer");
			this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	public virtual void Update()
	{
		if (this.scriptPNJDial.displayed)
		{
			this.Dialogue();
		}
	}
	
	public virtual void  Dialogue()
	{
		// Block 0 is the opening and also the block End(0) returns to, so every new conversation
		// restarts here.
		if (this.scriptPNJDial.blocDisplayed == 0)
		{
			this.textLine.Push("Hey ! Nooon !");
			this.textLine.Push("Allez-vous en avec vos pieds pleins de boue !!");
			this.choices.Push("Oh, pardon, je m\'en vais");
			// Without the switch a single-space entry still fills index 1, so the index of the
			// leave choice stays 0 in both cases.
			if (this.Switches.HasSwitch("reineHorn"))
			{
				this.choices.Push("Qu\'est-ce que vous pouvez me dire sur la disparition de la reine ?");
			}
			else
			{
				this.choices.Push(" ");
			}
			this.textLineEn.Push("Hey ! Noooo !");
			this.textLineEn.Push("Go away ! You and your muddy feet !");
			this.choicesEn.Push("Oh ! Sorry, I leave");
			if (this.Switches.HasSwitch("reineHorn"))
			{
				this.choicesEn.Push("What can you tell me about the disappearance of the queen?");
			}
			else
			{
				this.choicesEn.Push(" ");
			}
			// After the arrays are handed to PNJDialogue they are replaced with new empty ones, so
			// the next frame's pushes start from zero instead of growing the lists.
			if (this.language == 1)
			{
				this.scriptPNJDial.Text(this.textLine);
				this.scriptPNJDial.Choice(this.choices);
				this.textLine = new UnityScript.Lang.Array();
				this.choices = new UnityScript.Lang.Array();
			}
			else
			{
				this.scriptPNJDial.Text(this.textLineEn);
				this.scriptPNJDial.Choice(this.choicesEn);
				this.textLineEn = new UnityScript.Lang.Array();
				this.choicesEn = new UnityScript.Lang.Array();
			}
			// GetKeyDown is true only on the frame the key goes down, so one press validates once.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
			{
				this.choixFait = this.scriptPNJDial.ValidateChoice();
				this.ClearArrays();
				// Worked case: index 0 calls End(0); index 1 with reineHorn set calls Jump(1);
				// index 1 without it selects the blank entry and Jump(0) keeps the player in block
				// 0.
				if (this.choixFait == 0)
				{
					this.End(0);
				}
				if (this.choixFait == 1 && this.Switches.HasSwitch("reineHorn"))
				{
					this.Jump(1);
				}
				else
				{
					if (this.choixFait == 1 && !this.Switches.HasSwitch("reineHorn"))
					{
						this.Jump(0);
					}
				}
			}
		}
		else
		{
			// Block 1 has a single choice, so only index 0 leads on, to block 2.
			if (this.scriptPNJDial.blocDisplayed == 1)
			{
				this.textLine.Push("Je peux vous dire qu\'elle au moins écoutait quand on lui parlait...");
				this.textLine.Push("Et elle avait toujours des chaussures propres !");
				this.choices.Push("Rien d\'autre?");
				this.textLineEn.Push("I can tell you that she listened when we spoke to her...");
				this.textLineEn.Push("And she always had clean shoes !");
				this.choicesEn.Push("Anything else ?");
				if (this.language == 1)
				{
					this.scriptPNJDial.Text(this.textLine);
					this.scriptPNJDial.Choice(this.choices);
					this.textLine = new UnityScript.Lang.Array();
					this.choices = new UnityScript.Lang.Array();
				}
				else
				{
					this.scriptPNJDial.Text(this.textLineEn);
					this.scriptPNJDial.Choice(this.choicesEn);
					this.textLineEn = new UnityScript.Lang.Array();
					this.choicesEn = new UnityScript.Lang.Array();
				}
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
				{
					this.choixFait = this.scriptPNJDial.ValidateChoice();
					this.ClearArrays();
					if (this.choixFait == 0)
					{
						this.Jump(2);
					}
				}
			}
			else
			{
				// Block 2 closes the conversation; End(0) resets it so the next talk begins at
				// block 0 again.
				if (this.scriptPNJDial.blocDisplayed == 2)
				{
					this.textLine.Push("Mais vous le faites exprès ou vous êtes complètement débile ?!");
					this.textLine.Push("Je vous dis de partir, vous et toute la poussière qui vous entoure !!");
					this.choices.Push("Ok ok, je m\'en vais");
					this.textLineEn.Push("Are you doing it on purpose or are you completely stupid ?!");
					this.textLineEn.Push("I\'m telling you to leave, you and all the dust that surrounds you !");
					this.choicesEn.Push("Ok... ok. I\'m leaving...");
					if (this.language == 1)
					{
						this.scriptPNJDial.Text(this.textLine);
						this.scriptPNJDial.Choice(this.choices);
						this.textLine = new UnityScript.Lang.Array();
						this.choices = new UnityScript.Lang.Array();
					}
					else
					{
						this.scriptPNJDial.Text(this.textLineEn);
						this.scriptPNJDial.Choice(this.choicesEn);
						this.textLineEn = new UnityScript.Lang.Array();
						this.choicesEn = new UnityScript.Lang.Array();
					}
					if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
					{
						this.choixFait = this.scriptPNJDial.ValidateChoice();
						this.ClearArrays();
						if (this.choixFait == 0)
						{
							this.End(0);
						}
					}
				}
				else if (this.scriptPNJDial.blocDisplayed == 2000)
				{
					// Block 2000 shows a fixed error message with two choices instead of story
					// text; ClearArrays runs first so each choice array has numberOfChoicesMax
					// slots for the indexed writes.
					this.ClearArrays();
					this.textLine[0] = "### Erreur dans le dialogue ###";
					this.textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@studio.example ###";
					this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
					this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
					this.textLineEn[0] = "### Error in the dialogue ###";
					this.textLineEn[1] = "### Thanks to feed back to the dev: gamedev@studio.example ###";
					this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
					this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
					this.textLine = new UnityScript.Lang.Array();
					// Either choice ends the conversation through End(0); index 1 also prints a
					// message to the console first.
					if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
					{
						this.choixFait = this.scriptPNJDial.ValidateChoice();
						this.ClearArrays();
						if (this.choixFait == 0)
						{
							this.End(0);
						}
						else
						{
							if (this.choixFait == 1)
							{
								UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
								this.End(0);
							}
						}
					}
					// This warning is outside the key check, so it is logged on every frame the
					// block stays displayed.
					UnityEngine.Debug.LogWarning(this.name + ".js | Un choix n\'est pas assigné");
				}
				else
				{
					// Any block number not handled above falls here and shows the same error
					// screen as block 2000.
					this.ClearArrays();
					this.textLine[0] = "### Erreur dans le dialogue ###";
					this.textLine[1] = "### Merci de le signaler au développeur du jeu: gamedev@studio.example ###";
					this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
					this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
					this.textLineEn[0] = "### Error in the dialogue ###";
					this.textLineEn[1] = "### Thanks to feed back to the dev: gamedev@studio.example ###";
					this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
					this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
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
					this.textLine = new UnityScript.Lang.Array();
					if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
					{
						this.choixFait = this.scriptPNJDial.ValidateChoice();
						this.ClearArrays();
						if (this.choixFait == 0)
						{
							this.End(0);
						}
						else
						{
							if (this.choixFait == 1)
							{
								UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
								this.End(0);
							}
						}
					}
					// Logged every frame with the unknown block number included.
					UnityEngine.Debug.LogWarning(this.name + ".js | Le bloc de texte " + this.scriptPNJDial.blocDisplayed + " n\'existe pas");
				}
			}
		}
	}
	
	public virtual void  ClearArrays()
	{
		// The choice arrays are built from string arrays of numberOfChoicesMax slots (4 by
		// default), and the loop sets each French slot to an empty string; the text arrays are
		// recreated empty.
		this.choices = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
		this.choicesEn = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
		this.textLine = new UnityScript.Lang.Array();
		this.textLineEn = new UnityScript.Lang.Array();
		int i = 0;
		int choiceCount = this.choices.length;
		while (i < choiceCount)
		{
			this.choices[i] = string.Empty;
			i++;
		}
		int j = 0;
		int lineCount = this.textLine.length;
		while (j < lineCount)
		{
			this.textLine[j] = string.Empty;
			j++;
		}
	}
	
	public virtual void  Jump(int nextHop)
	{
		// Only the block number changes; the new block appears the next time Update calls
		// Dialogue.
		this.scriptPNJDial.blocDisplayed = nextHop;
	}
	
	public virtual void  End(int nextHop)
	{
		// Hiding runs as a coroutine on this component, then the block is reset to nextHop, the
		// buffers cleared and PNJDialogue's Save called.
		this.StartCoroutine(this.scriptPNJDial.Display(false));
		this.scriptPNJDial.blocDisplayed = nextHop;
		this.ClearArrays();
		this.scriptPNJDial.Save();
	}
	
	public virtual void  AttackPlayer()
	{
		// Only sets the flag on PNJ; what that flag triggers is handled there.
		this.scriptPNJ.hatePlayer = true;
	}
	
	public virtual void  ChangeFaction(string faction)
	{
		// All five flags are cleared first, so at most one is set afterwards; for example
		// "monster" sets only monsterFaction, and an unrecognised string leaves none set.
		this.scriptPNJ.npcFaction = false;
		this.scriptPNJ.madNPCFaction = false;
		this.scriptPNJ.evilNPCFaction = false;
		this.scriptPNJ.monsterFaction = false;
		this.scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			this.scriptPNJ.npcFaction = true;
		}
		else
		{
			if (faction == "madNPC")
			{
				this.scriptPNJ.madNPCFaction = true;
			}
			else
			{
				if (faction == "evilNPC")
				{
					this.scriptPNJ.evilNPCFaction = true;
				}
				else
				{
					if (faction == "monster")
					{
						this.scriptPNJ.monsterFaction = true;
					}
					else
					{
						if (faction == "passiveMonster")
						{
							this.scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}
	
	public virtual void  ChangeName(string newName)
	{
		// The name is changed only when it differs, and ChangeNamePosition is called before the
		// new name is assigned.
		if (this.scriptPNJDial.nameOf != newName)
		{
			this.scriptPNJDial.ChangeNamePosition();
			this.scriptPNJDial.nameOf = newName;
		}
	}
	
	
	public virtual void  OnTriggerEnter(UnityEngine.Collider col)
	{
		// Checking the root's tag lets a collider on any child of the player object count as the
		// player.
		if (col.transform.root.tag == "Player")
		{
			this.playerName = (string) RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			this.Switches = (Switches)col.transform.root.GetComponent("Switches");
			this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	/// <summary>
	/// Class 0 is matched with disableIfMage, 1 with disableIfArcher and 2 with disableIfKnight;
	/// disabling this component stops Update and so the conversation, and any other value changes
	/// nothing.
	/// </summary>
	public virtual void  VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && this.disableIfMage)
		{
            this.enabled = false;
		}
		else
		{
			if (classeJoueur == 1 && this.disableIfArcher)
			{
                this.enabled = false;
			}
			else
			{
				if (classeJoueur == 2 && this.disableIfKnight)
				{
                    this.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Empty; nothing in this class calls it.
	/// </summary>
	public virtual void Main() {}
}
