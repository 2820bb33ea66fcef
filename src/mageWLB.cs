using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/mageWLB")]
public class mageWLB : MonoBehaviour {
	private Switches Switches;
	private PNJDialogue scriptPNJDial;
	private PNJ scriptPNJ;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	private int choixFait;
	public  int numberOfChoicesMax = 4;
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
	private int language;
	private string playerName;
	public  bool disableIfMage;
	public  bool disableIfArcher;
	public  bool disableIfKnight;
	private int playerClass;

	/// <summary>
	/// Player references are fetched here only when the dialogue opens by itself. Otherwise they
	/// are first set in OnTriggerEnter, and Dialogue relies on Switches, Inventaire and
	/// scriptStatsPlayer being set before it runs.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = ((PNJDialogue) GetComponent("PNJDialogue"));
		scriptPNJ = ((PNJ) GetComponent("PNJ"));
		if (scriptPNJDial.displayRightAway)
		{
			GameObject Player = GameObject.FindWithTag("Player");
			object playerNameValue = UnityRuntimeServices.GetProperty(Player.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string)) playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			playerName = (string) playerNameValue;
			Switches = ((Switches) Player.GetComponent("Switches"));
			Inventaire = ((Inventory) Player.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer) Player.GetComponent("StatsPlayer"));
			// A language of 1 selects the French arrays; every other value, including the default
			// 0, selects English.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue runs every frame while the box is shown. Each block therefore rebuilds its lines
	/// each frame and reacts only on the frame Return or keypad Enter goes down.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed) Dialogue();
	}

	/// <summary>
	/// Each value of blocDisplayed is one block of the conversation. A block pushes its lines and
	/// choices, hands them to PNJDialogue, and on Enter moves on with Jump (same conversation) or
	/// End (close it and set the block the next conversation opens on). Choice indexes follow push
	/// order, so reordering the pushes changes which branch a choice takes.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Oh oh !");
			textLine.Push("Qui voilà donc ! Un autre mage...");
			choices.Push("Moi ? Non, pas du tout");
			textLineEn.Push("Oh oh !");
			textLineEn.Push("Who's there ? Another mage...");
			choicesEn.Push("Me ? No, not at all");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				// New arrays are allocated rather than cleared, so the ones just handed to
				// PNJDialogue are not touched by next frame's pushes.
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(1);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Mais vous avez réussi a utiliser mon téléporteur, non ?");
			textLine.Push("Vous êtes forcément un mage !");
			choices.Push("Pas du tout, je ne sais pas lancer de sorts");
			textLineEn.Push("But you managed to use my teleporter, didn't you ?");
			textLineEn.Push("You're definitely a mage !");
			choicesEn.Push("Not at all, I can't cast any spell");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(2);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("Hmmm... En tout cas vous en avez le potentiel.");
			textLine.Push("Je peux vous aider à développer votre Don.");
			choices.Push("Je vous écoute");
			choices.Push("La magie ne m'intéresse pas");
			textLineEn.Push("Hmmm... You certainly have the potential to do so.");
			textLineEn.Push("I can help you to improve your Gift.");
			choicesEn.Push("I'm listening");
			choicesEn.Push("I'm not interressed in magic stuff");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(3);
				if (choixFait == 1) Jump(4);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Bien !");
			// The choice list always has three entries. A " " filler keeps the slots fixed: index
			// 1 is the payment line and index 2 is the no-money line, whichever one is visible.
			textLine.Push("Je vous apprendrai tout ça pour 15 pièces d'or.");
			choices.Push("Ah... Heu... Finalement j'ai changé d'avis...");
			if (Inventaire.HasGold(15)) choices.Push("D'accord, les voilà");
			else choices.Push(" ");
			if (!Inventaire.HasGold(15)) choices.Push("Je n'ai pas cette somme");
			else choices.Push(" ");
			textLineEn.Push("Well !");
			textLineEn.Push("I can teach you all this for 15 gold pieces.");
			choicesEn.Push("Ah... Err... I changed my mind actually... ");
			if (Inventaire.HasGold(15)) choicesEn.Push("Alright, here they are");
			else choicesEn.Push(" ");
			if (!Inventaire.HasGold(15)) choicesEn.Push("I don't have that money");
			else choicesEn.Push(" ");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(4);
				// Payment happens only on the frame the choice is validated. The gold is removed
				// before the jump, so by the time block 6 shows, the fee is paid.
				if (choixFait == 1 && Inventaire.HasGold(15))
				{
					scriptStatsPlayer.GetGold(-15);
					Jump(6);
				}
				else if (choixFait == 1 && !Inventaire.HasGold(15)) Jump(3);
				if (choixFait == 2 && !Inventaire.HasGold(15)) Jump(4);
				else if (choixFait == 2 && Inventaire.HasGold(15)) Jump(3);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("D'accord.");
			textLine.Push("N'hésitez pas à revenir, mon offre tiendra toujours.");
			choices.Push("Salut !");
			textLineEn.Push("Alright");
			textLineEn.Push("Don't hesitate to come back, my offer will stay.");
			choicesEn.Push("Bye !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Closes the conversation. The next talk starts on block 5, the returning-visitor
				// greeting, which leads back to the offer.
				if (choixFait == 0) End(5);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Re-bonjour !");
			textLine.Push("Vous êtes là pour apprendre la magie ?");
			choices.Push("Oui");
			choices.Push("Non");
			textLineEn.Push("Hello again !");
			textLineEn.Push("You're here to learn about magic ?");
			choicesEn.Push("Yes");
			choicesEn.Push("No");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(3);
				if (choixFait == 1) Jump(10);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Kalazoum ! Kalazam !");
			textLine.Push("Potentialum ! Potentialam !");
			choices.Push("Ca y est ? Je suis devenu mage ?");
			textLineEn.Push("Kalazoum ! Kalazam !");
			textLineEn.Push("Potentialum ! Potentialam !");
			choicesEn.Push("That's it ? I'm a mage now ?");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(7);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Hein ? Non, j'appellais juste mon chat, je le cherche depuis trois jours.");
			textLine.Push("Bon, on va travailler un peu votre Don.");
			choices.Push("[Travailler avec le mage pendant une journée]");
			textLineEn.Push("What ? No, I was just calling my cat, I've been looking for him for three days.");
			textLineEn.Push("Well, we're gonna work on your Gift. ");
			choicesEn.Push("[Work with the mage for a day]");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// The blind effect starts as the player leaves block 7 and block 8 begins.
					scriptStatsPlayer.GetBlind(1f);
					Jump(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			textLine.Push("Voilà ! Ca devrais vous lancer.");
			textLine.Push("Vous apprendrez le reste par vous-même.");
			choices.Push("Merci !");
			textLineEn.Push("There ! It should be a good starter.");
			textLineEn.Push("You will learn the remaining by yourself");
			choicesEn.Push("Thanks !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// The switch is set before the skill is granted. Block 12 reads this switch to
					// decide where a conversation goes, and End(9) makes every later talk open on
					// the post-training greeting.
					Switches.AddSwitch("magicLearnt");
					scriptStatsPlayer.LearnMagic();
					End(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("Bonjour.");
			textLine.Push("Vous n'auriez pas vu mon chat ?");
			choices.Push("Non");
			choices.Push("A propos de l'eau du village...");
			textLineEn.Push("Hello.");
			textLineEn.Push("Haven't you seen my cat ?");
			choicesEn.Push("No");
			choicesEn.Push("About the village's water...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Ending on 9 keeps the post-training greeting as the start of the next
				// conversation.
				if (choixFait == 0) End(9);
				if (choixFait == 1) Jump(11);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			textLine.Push("Pourquoi alors ?");
			textLine.Push("Dites-moi tout.");
			choices.Push("A propos de l'eau du village...");
			choices.Push("Je passais simplement");
			textLineEn.Push("Why then ?");
			textLineEn.Push("Tell me.");
			choicesEn.Push("About the village water...");
			choicesEn.Push("I was just going trough");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) Jump(11);
				// Ending on 10 makes the next conversation reopen on "Why then?" instead of the
				// greeting.
				if (choixFait == 1) End(10);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Je sais ce que vous vous dites...");
			textLine.Push("Non, ce n'est pas moi qui ait fait ça.");
			choices.Push("D'accord");
			textLineEn.Push("I know what you're saying...");
			textLineEn.Push("No, I'm not the one who did that");
			choicesEn.Push("Alright");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(12);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			// This block only routes. It shows blank lines, validates at once without waiting for
			// Enter, and jumps by the "magicLearnt" switch: to 9 if it is set, otherwise to 5.
			textLine.Push(" ");
			textLine.Push(" ");
			if (Switches.HasSwitch("magicLearnt")) choices.Push(" ");
			else choices.Push(" ");
			if (!Switches.HasSwitch("magicLearnt")) choices.Push(" ");
			else choices.Push(" ");
			textLineEn.Push(" ");
			textLineEn.Push(" ");
			if (Switches.HasSwitch("magicLearnt")) choicesEn.Push(" ");
			else choicesEn.Push(" ");
			if (!Switches.HasSwitch("magicLearnt")) choicesEn.Push(" ");
			else choicesEn.Push(" ");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new UnityScript.Lang.Array();
				choices = new UnityScript.Lang.Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new UnityScript.Lang.Array();
				choicesEn = new UnityScript.Lang.Array();
			}
			// The returned choice is not used. The branch below depends only on the switch.
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (Switches.HasSwitch("magicLearnt")) Jump(9);
			else if (!Switches.HasSwitch("magicLearnt")) Jump(5);
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@gamestudio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@gamestudio.example ###";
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
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(0);
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logged on every frame this block is shown, not only on Enter.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n\'est pas assigné"));
		}
		else
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: support@gamestudio.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: support@gamestudio.example ###";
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
			textLine = new UnityScript.Lang.Array();
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0) End(0);
				else if (choixFait == 1)
				{
					print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logged on every frame while an unknown block number is shown, with that number, to
			// trace bad Jump or End targets.
			Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n\'existe pas"));
		}
	}

	/// <summary>
	/// Choice arrays come back sized to numberOfChoicesMax and filled with empty strings. Text
	/// arrays come back empty, so the loop over textLine does nothing.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = String.Empty;
		}
		for (int i = 0; i < textLine.length; i++)
		{
			textLine[i] = String.Empty;
		}
	}

	/// <summary>
	/// Changing blocDisplayed is enough; the next Update draws the new block. Nothing is saved
	/// here.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Hides the box, stores the block the next conversation will open on, then saves. The
	/// coroutine is started before the new block is stored, but only its first step runs before the
	/// assignment.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine_Auto(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five flags are cleared first, so at most one faction is set afterwards. An unrecognised
	/// name leaves the NPC with no faction. The hostile factions, evilNPC and monster, also switch
	/// the dialogue off.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC") scriptPNJ.npcFaction = true;
		else if (faction == "madNPC") scriptPNJ.madNPCFaction = true;
		else if (faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if (faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
	}

	/// <summary>
	/// PNJ always gets both names. PNJDialogue refreshes its label only when the name it shows
	/// matches neither new name, which avoids moving the label when nothing changed.
	/// </summary>
	public virtual void ChangeName(string newName, string newNameEn)
	{
		scriptPNJ.nameOf = newName;
		scriptPNJ.nameOfEn = newNameEn;
		if (scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.GetName();
		}
	}

	/// <summary>
	/// The language is read again on click, so a language change in the settings applies when
	/// talking starts.
	/// </summary>
	public virtual void OnMouseDown()
	{
		language = PlayerPrefs.GetInt("Language", 0);
	}

	/// <summary>
	/// The root tag is checked so a collider on any child of the player counts. The player
	/// references are refreshed on each entry.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			object playerNameValue = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(playerNameValue is string)) playerNameValue = RuntimeServices.Coerce(playerNameValue, typeof(string));
			playerName = (string) playerNameValue;
			Switches = ((Switches) col.transform.root.GetComponent("Switches"));
			Inventaire = ((Inventory) col.transform.root.GetComponent("Inventory"));
			scriptStatsPlayer = ((StatsPlayer) col.transform.root.GetComponent("StatsPlayer"));
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class codes are 0 mage, 1 archer, 2 knight. A matching flag disables this component, which
	/// stops Update from driving the dialogue. The class is stored either way.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage) enabled = false;
		else if (classeJoueur == 1 && disableIfArcher) enabled = false;
		else if (classeJoueur == 2 && disableIfKnight) enabled = false;
		playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
