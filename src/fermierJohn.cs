/*
 * Runs a branching conversation with an NPC about harvesting vegetables, one block at a time, on
 * top of a PNJDialogue component on the same object. While that component reports it is displayed,
 * Update calls Dialogue every frame. Dialogue reads the current block number from
 * PNJDialogue.blocDisplayed, pushes that block's French and English lines and choices, and hands
 * the set for the active language to PNJDialogue. When Return or keypad Enter is pressed, the
 * chosen index is read back, and the conversation either moves to another block with Jump or
 * closes with End, which also records the block to resume from and saves. The player's Switches,
 * Inventory and StatsPlayer are cached in Start when the dialogue shows right away, or otherwise
 * when the player enters this object's trigger, and Dialogue relies on them being set.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;
using KeyCode = UnityEngine.KeyCode;

[Serializable]
[global::UnityEngine.AddComponentMenu("Scripts/- Dialogues/fermierJohn")]
public class fermierJohn : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Player's quest and switch store, cached from the player object; blocks 4, 6, 7 and 9 write
	/// to it.
	/// </summary>
	private Switches Switches;

	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player inventory, queried in block 5 for five "tomate" and five "carotte".
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current block. They are refilled every frame and replaced with a new
	/// Array once handed to PNJDialogue, so pushes from one frame do not pile onto the next.
	/// </summary>
	private Array textLine;

	private Array textLineEn;

	/// <summary>
	/// Index returned by ValidateChoice on the last confirm, where 0 is the first listed choice.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Size of the choice arrays created by ClearArrays, 4 unless changed in the inspector.
	/// </summary>
	public int numberOfChoicesMax;

	private Array choices;

	private Array choicesEn;

	/// <summary>
	/// Language code read from PlayerPrefs "Language". Only 1 selects the French arrays; any other
	/// value, including the default 0, selects English.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Checked by VerifyClass to switch this component off for player class 0, 1 or 2.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// Last class number passed to VerifyClass, stored whether or not the component was disabled.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// The arrays start empty so the first Dialogue call can Push into them.
	/// </summary>
	public fermierJohn()
	{
		textLine = new Array();
		textLineEn = new Array();
		numberOfChoicesMax = 4;
		choices = new Array();
		choicesEn = new Array();
	}

	/// <summary>
	/// Player components are cached here only when PNJDialogue shows the dialogue right away, with
	/// the player found by the "Player" tag; otherwise OnTriggerEnter caches them later.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			global::UnityEngine.GameObject gameObject = global::UnityEngine.GameObject.FindWithTag("Player");
			// playerName is fetched through a runtime property lookup by name and coerced to
			// string when the value is not already one.
			object name = UnityRuntimeServices.GetProperty(gameObject.GetComponent("StatsPlayer"), "playerName");
			if (!(name is string))
			{
				name = RuntimeServices.Coerce(name, typeof(string));
			}
			playerName = (string)name;
			Switches = (Switches)gameObject.GetComponent("Switches");
			Inventaire = (Inventory)gameObject.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)gameObject.GetComponent("StatsPlayer");
			language = global::UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Because Dialogue runs every frame while the dialogue is shown, each block rebuilds and
	/// resends its text every frame until a choice is confirmed.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Every block follows the same steps: push both languages, send one set, replace the sent
	/// arrays, then on confirm read the choice, clear, and Jump or End. Block graph: 0→1→2→(3 or
	/// 11)→4→End(5); 5→6 with the vegetables; 6→End(8) or 7; 7→End(10) or 9; 9→End(10).
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Ouuuuch....");
			textLine.Push("Mon dos...");
			choices.Push("Ca va?");
			textLineEn.Push("Arrrrrrrg....");
			textLineEn.Push("My back !");
			choicesEn.Push("Are you okay ?");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			// GetKeyDown is true only on the frame the key goes down, so one press confirms one
			// choice.
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				// The choice has to be read before ClearArrays and before the block changes, since
				// it decides the next block.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Block 0 offers a single choice, which leads to block 1.
					Jump(1);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			textLine.Push("Est-ce que ça a l'air d'aller?!");
			textLine.Push("J'ai terriblement mal au dos, et pour ne rien arranger j'ai un paquet de travail à faire...");
			choices.Push("Laissez-moi deviner...");
			choices.Push("Bon, hé bien je vais vous laisser *Marche lentement vers la porte*");
			textLineEn.Push("Do I look ok to you ?!");
			textLineEn.Push("I have a terrible sore back, and to make matters worse I got a bunch of work to do...");
			choicesEn.Push("Let me guess...");
			choicesEn.Push("Well, I leave *Walk slowly towards the door*");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Both answers lead to block 2.
				if (choixFait == 0)
				{
					Jump(2);
				}
				if (choixFait == 1)
				{
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			textLine.Push("...");
			textLine.Push("Vous ne voudriez pas m'aider par hasard ?");
			choices.Push("Et voilà, je le savais !");
			choices.Push("En quoi consiste le travail ?");
			textLineEn.Push("...");
			textLineEn.Push("You wouldn't help me, by any chance ?");
			choicesEn.Push("I knew it !");
			choicesEn.Push("In what consists the job?");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(11);
				}
				if (choixFait == 1)
				{
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			textLine.Push("Oh, c'est très simple, vous devez simplement m'aider à récolter des légumes.");
			textLine.Push("Il y a des carottes et des tomates dans le potager dehors.");
			choices.Push("Ok, je vais le faire");
			choices.Push("Je vais voir ce que je peux faire");
			textLineEn.Push("Oh, it's very simple, you just have to help me harvest some vegetables.");
			textLineEn.Push("There are carrots and tomatoes in the garden, outside.");
			choicesEn.Push("Ok, I'll do it");
			choicesEn.Push("I'll see what I can do");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// Either answer leads to block 4.
				if (choixFait == 0)
				{
					Jump(4);
				}
				if (choixFait == 1)
				{
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			textLine.Push("Ramenez m'en 5 de chaque sorte, ça devrait suffire pour le moment.");
			textLine.Push("Vous pourrez garder l'excédent s'il y en a.");
			choices.Push("Super !");
			textLineEn.Push("Bring me 5 of each, it should be enough for now.");
			textLineEn.Push("You can keep the surplus, if there is.");
			choicesEn.Push("Great !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Accepting registers the quest "cultureHorn" and closes; End(5) makes the
					// next conversation open at the vegetable check in block 5.
					Switches.AddQuest("cultureHorn");
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			textLine.Push("Vous revoilà.");
			textLine.Push("Vous avez mes légumes?");
			// The first choice only gets text when the inventory reports 5 tomatoes and 5 carrots.
			// Otherwise a blank " " fills its slot so that "not yet" keeps index 1.
			if (Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choices.Push("Cinq de chaque, comme demandé !");
			}
			else
			{
				choices.Push(" ");
			}
			choices.Push("Pas encore");
			textLineEn.Push("You're back.");
			textLineEn.Push("Do you have some vegetables ?");
			if (Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
			{
				choicesEn.Push("Five of each sort, as requested !");
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push("Not yet");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// The inventory is checked again on confirm, so picking the blank first entry
				// without the vegetables stays in block 5 through Jump(5) instead of advancing.
				if (choixFait == 0 && Inventaire.Possede("tomate", 5) && Inventaire.Possede("carotte", 5))
				{
					Jump(6);
				}
				else if (choixFait == 0)
				{
					if (!Inventaire.Possede("tomate", 5) || !Inventaire.Possede("carotte", 5))
					{
						Jump(5);
					}
				}
				if (choixFait == 1)
				{
					// "Not yet" closes the dialogue, again resuming at block 5 next time.
					End(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			textLine.Push("Merci ! On pourra tous manger sainement ce soir.");
			textLine.Push("Allez donc les porter aux cuisines du chateau.");
			choices.Push("D'accord");
			choices.Push("Hey ! J'ai pas signé pour ça !");
			textLineEn.Push("Thank you ! We should all eat healthy tonight.");
			textLineEn.Push("Go take them to the castle kitchens.");
			choicesEn.Push("Ok");
			choicesEn.Push("Hey, I did not sign for this !");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Agreeing sets the switch "legumesHornValidés" and closes; later
					// conversations open at block 8.
					Switches.AddSwitch("legumesHornValidés");
					End(8);
				}
				if (choixFait == 1)
				{
					// Objecting leads to block 7 for more persuasion.
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			textLine.Push("Ne faites pas l'enfant...");
			textLine.Push("Vous avez deux mètres à parcourir !");
			choices.Push("Bon bon, ok");
			choices.Push("C'est vous qui payez mes semelles?!");
			textLineEn.Push("Oh, grow up !");
			textLineEn.Push("You have two meters to go !");
			choicesEn.Push("Ok, ok...");
			choicesEn.Push("Are you paying for my soles ?!");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Same switch as block 6, but the conversation ends on block 10, the grudging
					// thanks.
					Switches.AddSwitch("legumesHornValidés");
					End(10);
				}
				if (choixFait == 1)
				{
					// A second objection leads to block 9 and the offer of 3 gold.
					Jump(9);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Block 8 ends on itself, so every later conversation shows the same thanks.
			textLine.Push("Merci pour votre aide !");
			textLine.Push("J'aimerais que les gens par ici soient tous aussi serviables que vous...");
			choices.Push("Merci");
			textLineEn.Push("Thanks for your help !");
			textLineEn.Push("I wish people here were all as helpful as you...");
			choicesEn.Push("Thanks");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(8);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			textLine.Push("Très bien, très bien...");
			textLine.Push("Si je vous donne 3 pièces d'or, vous le ferez?");
			choices.Push("Hmm... J'imagine que oui");
			textLineEn.Push("Alright, alright...");
			textLineEn.Push("If I give you three gold coins, you'll do it ?");
			choicesEn.Push("Hmm... I guess yes");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// The player receives 3 gold before the switch is set and the conversation
					// closes on block 10.
					scriptStatsPlayer.GetGold(3);
					Switches.AddSwitch("legumesHornValidés");
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			// Block 10, like block 8, ends on itself for all later conversations.
			textLine.Push("Merci pour votre aide...");
			textLine.Push("...bien qu'un peu forcée.");
			choices.Push("De rien");
			textLineEn.Push("Thanks for your help...");
			textLineEn.Push("Even if it's a little forced...");
			choicesEn.Push("You're welcome...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Ne vous en faites pas, c'est très simple. Vous devez simplement m'aider à récolter des légumes.");
			textLine.Push("Il y a des carottes et des tomates dans le potager dehors.");
			choices.Push("Ok, je vais le faire");
			choices.Push("Je vais voir ce que je peux faire");
			textLineEn.Push("Don't worry, it's very simple. You just need to help me harvest some vegetables.");
			textLineEn.Push("There are carrots and tomatoes in the garden outside.");
			choicesEn.Push("Ok, I'll do it");
			choicesEn.Push("I'll see what I can do...");
			if (language == 1)
			{
				scriptPNJDial.Text(textLine);
				scriptPNJDial.Choice(choices);
				textLine = new Array();
				choices = new Array();
			}
			else
			{
				scriptPNJDial.Text(textLineEn);
				scriptPNJDial.Choice(choicesEn);
				textLineEn = new Array();
				choicesEn = new Array();
			}
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(4);
				}
				if (choixFait == 1)
				{
					Jump(4);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// The arrays are replaced before slots 0 and 1 are assigned, so nothing from a
			// previous block is shown with the error.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@gamedev.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@gamedev.example ###";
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
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					// Either choice closes the dialogue and resets it to block 0. The second
					// choice also prints a console hint first.
					End(0);
				}
				else if (choixFait == 1)
				{
					global::UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// name here is the inherited object name, so the warning identifies which NPC lacks an
			// assigned choice. It is logged on every frame this block is shown.
			global::UnityEngine.Debug.LogWarning(RuntimeServices.Coerce(name, typeof(string)) + ".js | Un choix n'est pas assigné");
		}
		else
		{
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: contact@gamedev.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: contact@gamedev.example ###";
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
			if (global::UnityEngine.Input.GetKeyDown(KeyCode.Return) || global::UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					End(0);
				}
				else if (choixFait == 1)
				{
					global::UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
					End(0);
				}
			}
			// Logs the missing block number together with the object's name, on every frame the
			// fallback is shown.
			global::UnityEngine.Debug.LogWarning(RuntimeServices.Coerce(name, typeof(string)) + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		}
	}

	/// <summary>
	/// Replaces all four arrays. The choice arrays get numberOfChoicesMax slots, and the French
	/// slots are filled with empty strings; the text arrays start empty.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new Array();
		textLineEn = new Array();
		for (int i = 0; i < choices.length; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; j < textLine.length; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Only the block number changes. The dialogue stays open, and the next frame's Dialogue call
	/// draws the new block.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Hides the dialogue through the Display(false) coroutine and stores nextHop as the block to
	/// reopen on. Save is called after the block number is set, so the new block is included in
	/// what gets saved.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC as hating the player and starts a coroutine that adds the tagged player to its
	/// enemies.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(global::UnityEngine.GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// All five faction flags are cleared first, so at most one ends up true. An unrecognised
	/// faction string leaves the NPC with none set.
	/// </summary>
	public virtual void ChangeFaction(string faction)
	{
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		if (faction == "NPC")
		{
			scriptPNJ.npcFaction = true;
			return;
		}
		if (faction == "madNPC")
		{
			scriptPNJ.madNPCFaction = true;
			return;
		}
		if (faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
			return;
		}
		if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
			return;
		}
		if (faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
			return;
		}
	}

	/// <summary>
	/// Both names are stored on PNJ. PNJDialogue's name display is refreshed only when its current
	/// name matches neither new name; renaming to the name already shown skips the refresh.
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

	public virtual void OnTriggerEnter(global::UnityEngine.Collider col)
	{
		// The check goes by the tag of the collider's root object, so colliders on child objects
		// of the player also count. Each entry recaches the components and rereads the language,
		// so a changed language setting takes effect on the next approach.
		if (col.transform.root.tag == "Player")
		{
			object name = UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName");
			if (!(name is string))
			{
				name = RuntimeServices.Coerce(name, typeof(string));
			}
			playerName = (string)name;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = global::UnityEngine.PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Class 0, 1 or 2 disables this component when the matching flag is set. Unity then stops
	/// calling Update, so Dialogue is no longer driven for that player.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher)
		{
			enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight)
		{
			enabled = false;
		}
		playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
