/*
 * Drives a branching conversation with an NPC who ferries the player between the port and a prison
 * island, on top of the PNJDialogue component on the same object. While the dialogue is displayed,
 * Update calls Dialogue every frame. Dialogue reads PNJDialogue.blocDisplayed as the current node,
 * pushes that node's lines and choices, and hands them to PNJDialogue. On Return or keypad Enter
 * it maps the validated choice index to the next node. Jump moves to another node within the same
 * conversation, while End closes it, stores the node to resume from and saves. Reaching the ferry
 * with a pass and 15 gold opens the Door component on this object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/marinVersPhare")]
public class marinVersPhare : MonoBehaviour
{
	private Switches Switches;

	/// <summary>
	/// Dialogue component on this object; its blocDisplayed is the single shared cursor of the
	/// conversation, read by Dialogue and written by Jump and End.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	private PNJ scriptPNJ;

	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player inventory, queried in blocs 4 and 11 for the prison pass and gold; it stays null
	/// until Start or OnTriggerEnter finds the player.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French lines for the current node, rebuilt every frame and replaced with a new array once
	/// handed to PNJDialogue.
	/// </summary>
	private UnityScript.Lang.Array textLine;

	/// <summary>
	/// Counterpart of textLine, shown when language is not 1; each node pushes two empty strings
	/// into it.
	/// </summary>
	private UnityScript.Lang.Array textLineEn;

	/// <summary>
	/// Index returned by PNJDialogue.ValidateChoice on the frame Enter is pressed, compared against
	/// the position of each choice slot.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Slot count ClearArrays gives the choice arrays; 4 by default, which matches bloc 4, the node
	/// with the most choice slots.
	/// </summary>
	public int numberOfChoicesMax;

	private UnityScript.Lang.Array choices;

	private UnityScript.Lang.Array choicesEn;

	/// <summary>
	/// Copy of the Language player pref; 1 selects the French arrays, and any other value,
	/// including the default 0, selects the other set.
	/// </summary>
	private int language;

	private string playerName;

	/// <summary>
	/// Flags read by VerifyClass to switch this component off for player class 0, 1 or 2
	/// respectively.
	/// </summary>
	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	private int playerClass;

	/// <summary>
	/// The arrays are created here so that Dialogue can push into them on its first frame, before
	/// any ClearArrays call.
	/// </summary>
	public marinVersPhare()
	{
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		numberOfChoicesMax = 4;
		choices = new UnityScript.Lang.Array();
		choicesEn = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Caches the two NPC components from this object; the player lookups only run when the
	/// dialogue opens immediately, otherwise OnTriggerEnter does them when the player arrives.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			// playerName is read through the Boo runtime by property name and coerced to string,
			// not through a typed field access.
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(player.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue is polled every frame while shown, so each node's text is rebuilt and resent every
	/// frame, and keys are tested with GetKeyDown, which is true only on the frame the key goes
	/// down.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// Every node follows the same pattern: push lines and choices, send one language set to
	/// PNJDialogue, replace the sent arrays, then on Enter read the choice, clear everything and
	/// Jump or End. Nodes are tested in order with early returns, and an unknown node ends in the
	/// error display at the bottom.
	/// </summary>
	public virtual void Dialogue()
	{
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push("Salut mon gars !");
			textLine.Push("Je peux t'aider ?");
			choices.Push("Vous transportez des passagers ?");
			choices.Push("Non, je passais juste");
			textLineEn.Push(string.Empty);
			textLineEn.Push(string.Empty);
			if (language == 1)
			{
				// The sent arrays are swapped for new ones at once; otherwise the next frame's
				// pushes would add the same lines to the arrays already sent.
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
				// ValidateChoice gives the selected slot index; ClearArrays runs before branching
				// so the next node starts from empty arrays.
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				if (choixFait == 0)
				{
					Jump(1);
				}
				if (choixFait == 1)
				{
					// End(0) closes the talk with bloc 0 stored, so the next talk opens on this
					// first greeting again.
					End(0);
				}
			}
		}
		else
		{
			if (scriptPNJDial.blocDisplayed == 1)
			{
				textLine.Push("Oui !");
				textLine.Push("Je fais la navette entre la prison et ce port.");
				choices.Push("La prison ?");
				choices.Push("Vous pouvez m'y emmener");
				choices.Push("D'accord. Au revoir");
				textLineEn.Push(string.Empty);
				textLineEn.Push(string.Empty);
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
						Jump(2);
					}
					if (choixFait == 1)
					{
						// Choice 1 skips the prison description and goes straight to the ferry
						// terms in bloc 4.
						Jump(4);
					}
					if (choixFait == 2)
					{
						// End(3) stores bloc 3, the shorter returning greeting, as the opening
						// node of the next conversation.
						End(3);
					}
				}
				return;
			}
			if (scriptPNJDial.blocDisplayed == 2)
			{
				// Choice 0 leads to the ferry terms, choice 1 closes with the returning greeting
				// stored.
				textLine.Push("La prison de Syl, elle se situe sur une île au Sud d'ici.");
				textLine.Push("C'est là que finissent la plupart des bandits.");
				choices.Push("Vous pouvez m'y emmener ?");
				choices.Push("D'accord, merci pour ces informations");
				textLineEn.Push(string.Empty);
				textLineEn.Push(string.Empty);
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
						Jump(4);
					}
					if (choixFait == 1)
					{
						End(3);
					}
				}
			}
			else
			{
				if (scriptPNJDial.blocDisplayed == 3)
				{
					// Returning greeting reached after any End(3); its three choices lead to the
					// same targets as bloc 1.
					textLine.Push("Salut !");
					textLine.Push("Je peux t'aider ?");
					choices.Push("Parlez-moi de la prison");
					choices.Push("Vous pouvez m'emmener à la prison ?");
					choices.Push("Non, je passais simplement");
					textLineEn.Push(string.Empty);
					textLineEn.Push(string.Empty);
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
							Jump(2);
						}
						if (choixFait == 1)
						{
							Jump(4);
						}
						if (choixFait == 2)
						{
							End(3);
						}
					}
					return;
				}
				if (scriptPNJDial.blocDisplayed == 4)
				{
					// Ferry terms; the choice list always has four slots so that choixFait indexes
					// stay fixed whatever the player owns.
					textLine.Push("Seulement si tu as un laissez-passer et les 15 pièces d'or que coûte l'aller-retour.");
					textLine.Push("L'île est sous haute surveillance.");
					// Slots 0 and 1 carry text only without the pass, and slot 2 only with the
					// pass and at least 15 gold; otherwise a single space fills the slot.
					if (!Inventaire.Possede("laissezPasserPrison"))
					{
						choices.Push("Comment puis-je me procurer un laissez-passer ?");
					}
					else
					{
						choices.Push(" ");
					}
					if (!Inventaire.Possede("laissezPasserPrison"))
					{
						choices.Push("Je n'en ai pas, je repasserai");
					}
					else
					{
						choices.Push(" ");
					}
					if (Inventaire.HasGold(15) && Inventaire.Possede("laissezPasserPrison"))
					{
						choices.Push("Voici mon laissez-passer, en route !");
					}
					else
					{
						choices.Push(" ");
					}
					choices.Push("J'ai changé d'avis. Au revoir");
					textLineEn.Push(string.Empty);
					textLineEn.Push(string.Empty);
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
						// Picking a blank slot re-enters bloc 4 through Jump(4), which just
						// redraws this node. For example, with the pass but only 10 gold, slots 0
						// to 2 are blank, slot 2 falls to the Jump(4) below, and only slot 3
						// leaves.
						if (choixFait == 0 && !Inventaire.Possede("laissezPasserPrison"))
						{
							Jump(5);
						}
						else
						{
							if (choixFait == 0 && Inventaire.Possede("laissezPasserPrison"))
							{
								Jump(4);
							}
						}
						if (choixFait == 1 && !Inventaire.Possede("laissezPasserPrison"))
						{
							End(3);
						}
						else
						{
							if (choixFait == 1 && Inventaire.Possede("laissezPasserPrison"))
							{
								Jump(4);
							}
						}
						if (choixFait == 2 && Inventaire.HasGold(15) && Inventaire.Possede("laissezPasserPrison"))
						{
							// The fare is applied by passing -15 to GetGold, after HasGold(15) has
							// confirmed the amount in the condition above.
							scriptStatsPlayer.GetGold(-15);
							// The dialogue closes with bloc 10 stored as the next opening node,
							// and the Door component on this same object is then opened.
							End(10);
							((Door)GetComponent(typeof(Door))).Open();
							End(10);
						}
						else
						{
							if (choixFait == 2)
							{
								if (!Inventaire.HasGold(15) || !Inventaire.Possede("laissezPasserPrison"))
								{
									Jump(4);
								}
							}
						}
						if (choixFait == 3)
						{
							End(3);
						}
					}
					return;
				}
				if (scriptPNJDial.blocDisplayed == 5)
				{
					// Reached only from bloc 4 without the pass; explains where passes come from
					// and offers two follow-up nodes.
					textLine.Push("Ils sont délivrés par la garde. Tu devrais demander à la caserne.");
					textLine.Push("Bien entendu ils ne t'en donneront pas sans une bonne raison.");
					choices.Push("D'accord, merci");
					choices.Push("Où puis-je trouver la caserne ?");
					choices.Push("Quel genre de bonne raison ?");
					textLineEn.Push(string.Empty);
					textLineEn.Push(string.Empty);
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
							End(3);
						}
						if (choixFait == 1)
						{
							Jump(6);
						}
						if (choixFait == 2)
						{
							Jump(7);
						}
					}
				}
				else
				{
					if (scriptPNJDial.blocDisplayed == 6)
					{
						textLine.Push("Vous êtes vraiment nouveau ici, vous !");
						textLine.Push("Elle se trouve dans la ville haute.");
						choices.Push("D'accord");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								End(3);
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 7)
					{
						// Choice 0 leads to the refusal in bloc 8, choice 1 to the hint in bloc 9;
						// both of those close with End(3).
						textLine.Push("...");
						textLine.Push("* L'air méfiant * Pour quelle raison tu veux te rendre là-bas exactement ?");
						choices.Push("J'aime bien tout explorer, voilà tout");
						choices.Push("Je dois y voir quelqu'un");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								Jump(8);
							}
							if (choixFait == 1)
							{
								Jump(9);
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 8)
					{
						textLine.Push("Alors je doute que les gardes ne te laissent y aller.");
						textLine.Push("Comme je l'ai dit la prison est sous haute surveillance.");
						choices.Push("D'accord. A plus tard !");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								End(3);
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 9)
					{
						textLine.Push("Hmmm... Si tu as une bonne raison de voir cette personne...");
						textLine.Push("Oui... Hmmm... Il y a peut-être moyen qu'ils te donnent un passe...");
						choices.Push("Chouette ! A plus tard alors !");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								End(3);
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 10)
					{
						// Opening node after a ferry departure or after bloc 12; choice 1 closes
						// while keeping bloc 10 as the next opening node.
						textLine.Push("Vous revoilà !");
						textLine.Push("Prêt à démarrer ?");
						choices.Push("Oui oui, partons d'ici");
						choices.Push("J'ai encore des choses à faire ici");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								Jump(11);
							}
							if (choixFait == 1)
							{
								End(10);
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 11)
					{
						// Checks the pass again before leaving; slot 0 has text only with the pass
						// and slot 1 only without it, the other slot holding a single space.
						textLine.Push("Vous avez bien votre laissez-passer avec vous ?");
						textLine.Push("Ce serait dommage de l'oublier ici.");
						if (Inventaire.Possede("laissezPasserPrison"))
						{
							choices.Push("Oui, je l'ai toujours");
						}
						else
						{
							choices.Push(" ");
						}
						if (!Inventaire.Possede("laissezPasserPrison"))
						{
							choices.Push("Ah zut, je l'ai laissé quelque part");
						}
						else
						{
							choices.Push(" ");
						}
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
							// A blank slot re-enters bloc 11; with the pass, slot 0 closes with
							// bloc 10 stored and opens the Door, without it slot 1 goes to bloc
							// 12. No gold is checked or taken in this node.
							if (choixFait == 0 && Inventaire.Possede("laissezPasserPrison"))
							{
								End(10);
								((Door)GetComponent(typeof(Door))).Open();
								End(10);
							}
							else
							{
								if (choixFait == 0 && !Inventaire.Possede("laissezPasserPrison"))
								{
									Jump(11);
								}
							}
							if (choixFait == 1 && !Inventaire.Possede("laissezPasserPrison"))
							{
								Jump(12);
							}
							else
							{
								if (choixFait == 1 && Inventaire.Possede("laissezPasserPrison"))
								{
									Jump(11);
								}
							}
						}
						return;
					}
					if (scriptPNJDial.blocDisplayed == 12)
					{
						// End(10) brings the player back to the ready-to-leave node on the next
						// talk.
						textLine.Push("D'accord.");
						textLine.Push("Revenez quand vous l'aurez retrouvé.");
						choices.Push("A tout de suite !");
						textLineEn.Push(string.Empty);
						textLineEn.Push(string.Empty);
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
								End(10);
							}
						}
						return;
					}
					// Bloc 2000 and every other unknown node show a fixed error text with two
					// choices, both closing the dialogue with bloc 0 stored; the warning is logged
					// on each frame the node is shown.
					if (scriptPNJDial.blocDisplayed == 2000)
					{
						ClearArrays();
						textLine[0] = "### Erreur dans le dialogue ###";
						textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
						choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
						choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
						textLineEn[0] = "### Error in the dialogue ###";
						textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
							if (choixFait == 0)
							{
								End(0);
							}
							else
							{
								if (choixFait == 1)
								{
									MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
									End(0);
								}
							}
						}
						Debug.LogWarning(base.name + ".js | Un choix n'est pas assigné");
					}
					else
					{
						ClearArrays();
						textLine[0] = "### Erreur dans le dialogue ###";
						textLine[1] = "### Merci de le signaler au développeur du jeu: support@studio.example ###";
						choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
						choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
						textLineEn[0] = "### Error in the dialogue ###";
						textLineEn[1] = "### Thanks to feed back to the dev: support@studio.example ###";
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
							if (choixFait == 0)
							{
								End(0);
							}
							else
							{
								if (choixFait == 1)
								{
									MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
									End(0);
								}
							}
						}
						// The log names the missing node number, so the branch that should handle
						// it can be found in Dialogue.
						Debug.LogWarning(base.name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds both choice arrays with numberOfChoicesMax slots from a string array and empties both
	/// line arrays; the French choice slots are then set to empty strings, while the other choice
	/// slots are left as created.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		choicesEn = (UnityScript.Lang.Array)new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		for (int i = 0; choices.length > i; i++)
		{
			choices[i] = string.Empty;
		}
		for (int j = 0; textLine.length > j; j++)
		{
			textLine[j] = string.Empty;
		}
	}

	/// <summary>
	/// Only moves the cursor; the dialogue stays open and the next Update renders the new node, so
	/// the reply appears one frame after Enter.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the PNJDialogue.Display(false) coroutine to hide the window, stores nextHop as the
	/// node to open next time, clears the arrays and then saves, so the resume node is already set
	/// when Save runs.
	/// </summary>
	public virtual void End(int nextHop)
	{
		StartCoroutine_Auto(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Sets the hatePlayer flag on the PNJ component of this object.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
	}

	/// <summary>
	/// All five faction flags are cleared first, so at most one ends up set; a string outside the
	/// five known names leaves the NPC in no faction.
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
		}
		else
		{
			if (faction == "madNPC")
			{
				scriptPNJ.madNPCFaction = true;
			}
			else
			{
				if (faction == "evilNPC")
				{
					scriptPNJ.evilNPCFaction = true;
				}
				else
				{
					if (faction == "monster")
					{
						scriptPNJ.monsterFaction = true;
					}
					else
					{
						if (faction == "passiveMonster")
						{
							scriptPNJ.passiveMonsterFaction = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// ChangeNamePosition runs before the new name is stored and only when the name differs, so
	/// repeated calls with the same name do nothing.
	/// </summary>
	public virtual void ChangeName(string newName)
	{
		if (scriptPNJDial.nameOf != newName)
		{
			scriptPNJDial.ChangeNamePosition();
			scriptPNJDial.nameOf = newName;
		}
	}

	/// <summary>
	/// Tests the root of the entering collider, so a player built from child colliders is
	/// recognised by the tag on its top object; the same lookups as Start are repeated on each
	/// entry.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Codes 0, 1 and 2 are matched against the mage, archer and knight flags; disabling the
	/// component stops Update and with it the dialogue. The code is stored in playerClass in every
	/// case, even when nothing is disabled.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if (classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else
		{
			if (classeJoueur == 1 && disableIfArcher)
			{
				enabled = false;
			}
			else
			{
				if (classeJoueur == 2 && disableIfKnight)
				{
					enabled = false;
				}
			}
		}
		playerClass = classeJoueur;
	}
}
