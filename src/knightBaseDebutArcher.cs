/*
 * Runs a branching, two-language NPC conversation for a Unity object that also carries PNJDialogue
 * and PNJ components. Start or OnTriggerEnter caches the player's Switches, StatsPlayer and
 * Inventory and the language preference, and Update calls Dialogue on every frame while the
 * dialogue is displayed. Dialogue treats PNJDialogue.blocDisplayed as its current state: each bloc
 * rebuilds its lines and choices, hands one language's set to PNJDialogue, and on an Enter press
 * reads the chosen index and either Jumps to another bloc or Ends the conversation. End stores the
 * bloc where the next conversation resumes and saves, while switches and quests added along the
 * way decide which branch later talks take. Other helpers let outside code change the NPC's
 * faction, name, hostility and class-based availability.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts/- Dialogues/knightBaseDebutArcher")]
public class knightBaseDebutArcher : MonoBehaviour
{
	/// <summary>
	/// Player-side switch and quest store taken from the player object; blocs 0 and 12 read it to
	/// pick a route, and blocs 7 and 20 write new switches and quests into it.
	/// </summary>
	private Switches Switches;

	/// <summary>
	/// Dialogue component on this same object; its blocDisplayed field is the state this script
	/// reads and writes, and its Text, Choice, ValidateChoice, Display and Save calls do the
	/// showing and persisting.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// NPC component on this same object, changed here only by AttackPlayer, ChangeFaction and
	/// ChangeName.
	/// </summary>
	private PNJ scriptPNJ;

	/// <summary>
	/// Player stats, read for the player name and used by bloc 24 to grant gold.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;

	/// <summary>
	/// Player inventory, cached together with the other player components whenever the player is
	/// found.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// French text lines pushed by the current bloc; handed to PNJDialogue.Text when language is 1.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();

	/// <summary>
	/// English counterpart of textLine, handed over when language is any value other than 1.
	/// </summary>
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Index returned by the last ValidateChoice call; the blocs compare it with 0 or 1 to pick the
	/// next bloc.
	/// </summary>
	private int choixFait;

	/// <summary>
	/// Slot count of the choice arrays that ClearArrays builds; the error blocs write choice slots
	/// 0 and 1, so this needs to be at least 2.
	/// </summary>
	public int numberOfChoicesMax = 4;

	/// <summary>
	/// French choice labels for the current bloc, in the order whose index ValidateChoice returns.
	/// </summary>
	private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();

	/// <summary>
	/// English choice labels, kept in the same order as choices so one index means the same answer
	/// in both languages.
	/// </summary>
	private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();

	/// <summary>
	/// Copied from the Language player preference; 1 selects the French arrays, and every other
	/// value, including the 0 that PlayerPrefs.GetInt returns for a missing key, selects English.
	/// </summary>
	private int language;

	/// <summary>
	/// Player name from StatsPlayer, refreshed whenever the player components are fetched.
	/// </summary>
	private string playerName;

	/// <summary>
	/// Inspector flag; VerifyClass turns this component off when it receives class index 0 and this
	/// is true.
	/// </summary>
	public bool disableIfMage;

	/// <summary>
	/// Inspector flag; VerifyClass turns this component off for class index 1 when this is true.
	/// </summary>
	public bool disableIfArcher;

	/// <summary>
	/// Inspector flag; VerifyClass turns this component off for class index 2 when this is true.
	/// </summary>
	public bool disableIfKnight;

	/// <summary>
	/// Last class index passed to VerifyClass, stored whether or not a disable flag matched.
	/// </summary>
	private int playerClass;

	/// <summary>
	/// Caches the two same-object components first, since Update dereferences scriptPNJDial from
	/// the first frame. Player components are fetched here only when the dialogue is shown right
	/// away; otherwise OnTriggerEnter fetches them when the player arrives, and Dialogue needs
	/// Switches before blocs 0 or 12 can run.
	/// </summary>
	public virtual void Start()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		if (scriptPNJDial.displayRightAway)
		{
			GameObject player = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)player.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)player.GetComponent("Switches");
			Inventaire = (Inventory)player.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)player.GetComponent("StatsPlayer");
			// Language is read once here; a later change to the preference takes effect only when
			// OnTriggerEnter reads it again.
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Calls Dialogue on every frame while PNJDialogue reports the box as displayed, so each bloc
	/// re-pushes its lines every frame and reacts to input only on the frame Enter goes down.
	/// </summary>
	public virtual void Update()
	{
		if (scriptPNJDial.displayed)
		{
			Dialogue();
		}
	}

	/// <summary>
	/// State machine over scriptPNJDial.blocDisplayed. Most blocs push two text lines and one or
	/// two choices in both languages, pass the set matching language to Text and Choice, then
	/// replace the passed arrays with fresh ones so the next frame's pushes do not append to them.
	/// A choice index with no matching branch leaves the bloc unchanged. First talk runs 0, 29,
	/// then 1 or 10, and reaches 7, which Ends at 12.
	/// </summary>
	public virtual void Dialogue()
	{
		// Entry bloc of the first conversation: it waits for no key press, and in the same frame
		// routes on the portal switch alone, not on choixFait, to 12 when portailDebutArcherPrit
		// is set and otherwise to the opening bloc 29.
		if (scriptPNJDial.blocDisplayed == 0)
		{
			textLine.Push(".");
			textLine.Push(".");
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				choices.Push(".");
			}
			else
			{
				// The first choice slot gets a different filler depending on the same switch that
				// picks the route below.
				choices.Push(" ");
			}
			choices.Push(".");
			textLineEn.Push(".");
			textLineEn.Push(".");
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push(".");
			// Language 1 shows the French set and any other value the English one; only the two
			// arrays just handed over are replaced here.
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
			// Called without waiting for Enter; the route below does not use this value, and every
			// later read of choixFait follows a fresh ValidateChoice call.
			choixFait = scriptPNJDial.ValidateChoice();
			// Rebuilds all four arrays before the state changes, so the next bloc starts from
			// fresh arrays.
			ClearArrays();
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				Jump(12);
			}
			else
			{
				Jump(29);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 1)
		{
			// Bloc 1, reached from bloc 29 by choice 0; its single choice leads to bloc 2, where
			// bloc 11 also joins, so both opening branches merge there.
			textLine.Push("Ca a l'air magique en tout cas...");
			textLine.Push("Vaut mieux pas y toucher !");
			choices.Push("Oui, je vais chercher un adulte");
			textLineEn.Push("Anyway... it seems to be magic...");
			textLineEn.Push("Better not touch it");
			choicesEn.Push("Yes, I'm gonna call an adult");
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
			// Input.GetKeyDown is true only on the frame the key goes down, so one press of Return
			// or keypad Enter advances exactly one bloc even though Dialogue runs every frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				choixFait = scriptPNJDial.ValidateChoice();
				ClearArrays();
				// With one choice shown, 0 is the only index this bloc acts on; any other value
				// keeps bloc 1 on screen.
				if (choixFait == 0)
				{
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2)
		{
			// Bloc 2, the merge point of both opening branches (from 1 and 11); choice 0 leads to
			// bloc 3.
			textLine.Push("Non !!");
			textLine.Push("Si mon père apprend qu'on est descendu ici il va nous tuer !");
			choices.Push("Surtout avec ce mur que tu as cassé...");
			textLineEn.Push("No !!");
			textLineEn.Push("If my father knows that we came here, he's gonna kill us !");
			choicesEn.Push("Especially with that wall you broke...");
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
					Jump(3);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 3)
		{
			// Bloc 3, a linear step: choice 0 moves to bloc 4.
			textLine.Push("Hey ! Je me suis juste \"appuyé\" dessus !");
			textLine.Push("C'est pas de ma faute s'il ne tenait pas !");
			choices.Push("D'accord, d'accord... Qu'est-ce qu'on fait?");
			textLineEn.Push("Hey I just \"supported myself\" on that wall.");
			textLineEn.Push("That's not my fault if it was not strong enough.");
			choicesEn.Push("Alright, alright... What do we do ?");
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
			}
		}
		else if (scriptPNJDial.blocDisplayed == 4)
		{
			// Bloc 4, a linear step: choice 0 moves to bloc 5.
			textLine.Push("On pourrait remonter sans rien dire à personne.");
			textLine.Push("Ils penseront que le mur s'est effondré tout seul... peut-être...");
			choices.Push("Non ! Ce truc est magique, on devrais le détruire sans tarder !");
			textLineEn.Push("We could just get back upstairs without telling anyone.");
			textLineEn.Push("They will think that the wall collapsed on its own... Maybe...");
			choicesEn.Push("That's a magic thing, we should destroy it immediately !");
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
					Jump(5);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 5)
		{
			// Bloc 5 offers two choices: index 0 goes to bloc 6 and index 1 skips straight to bloc
			// 7.
			textLine.Push("Oui, sans doute...");
			textLine.Push("Mais comment ?");
			choices.Push("Tu pourrais le frapper avec ton épée");
			choices.Push("Je pourrais planter ma dague dedans, voir ce qu'il se passe");
			textLineEn.Push("Yes, probably...");
			textLineEn.Push("But how ?");
			choicesEn.Push("You could hit it with your sword");
			choicesEn.Push("I could stick a dagger in it, to see what happens");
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
					Jump(6);
				}
				// A separate if rather than else-if; choixFait holds one value, so at most one of
				// the two branches fires.
				if (choixFait == 1)
				{
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 6)
		{
			// Bloc 6, reached by choice 0 of bloc 5; its only choice rejoins the path at bloc 7.
			textLine.Push("Wow wow wow ! Du calme !");
			textLine.Push("Je ne touche pas à ce truc, ça pourrait être un portail vers Obscuria pour ce que j'en sais !");
			choices.Push("C'est ça oui... Bon, je vais le faire !");
			textLineEn.Push("Wow wow wow ! Calm down !");
			textLineEn.Push("I will not touch that thing, it could be a portal to Obscuria for what I know !");
			choicesEn.Push("Right... Well, I'm gonna do it !");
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
					Jump(7);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 7)
		{
			// Bloc 7 closes the first conversation and is the only place the portailArcherKnight
			// switch and qPortailArcher quest are added here.
			textLine.Push("D'accord... Heu...");
			textLine.Push("Fais attention à toi surtout !");
			choices.Push("Je vais essayer");
			textLineEn.Push("Alright... Err...");
			textLineEn.Push("Take care please !");
			choicesEn.Push("I'll try");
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
					// The switch and quest are added before End runs, so the Save inside End
					// happens after they are set.
					Switches.AddSwitch("portailArcherKnight");
					Switches.AddQuest("qPortailArcher");
					// End rather than Jump: the dialogue box closes and the next talk resumes at
					// the routing bloc 12.
					End(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 8)
		{
			// Bloc 8, reached from bloc 12 while the portal switch is still missing, and also
			// reopened directly by End(8) from bloc 9.
			textLine.Push("Hé ben? T'as peur ou quoi?");
			textLine.Push("Frappe ce portail !");
			choices.Push("Ce n'est sans doute pas un portail !");
			choices.Push("Ouais ouais...");
			textLineEn.Push("Are you scared, or what ?");
			textLineEn.Push("Hit that portal !");
			choicesEn.Push("That's probably not a portal !");
			choicesEn.Push("Yeah, yeah...");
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
				// Choice 0 continues to bloc 9; choice 1 closes and resumes next time at bloc 12,
				// which routes back here as long as the switch stays unset.
				if (choixFait == 0)
				{
					Jump(9);
				}
				if (choixFait == 1)
				{
					End(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 9)
		{
			// Bloc 9: both choices close the dialogue; choice 0 makes the next talk open on bloc
			// 8, choice 1 on bloc 12.
			textLine.Push("Ah oui?");
			textLine.Push("Et qu'est-ce que c'est alors?");
			choices.Push("Heu...");
			choices.Push("Bon, détruisons-le !");
			textLineEn.Push("Oh yeah ?");
			textLineEn.Push("And what is it then ?");
			choicesEn.Push("Err...");
			choicesEn.Push("Well, let's destroy it !");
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
					End(8);
				}
				if (choixFait == 1)
				{
					End(12);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 10)
		{
			// Bloc 10, reached from bloc 29 by choice 1; leads to bloc 11.
			textLine.Push("Oui... Tu crois que...");
			textLine.Push("Que c'est dangereux?");
			choices.Push("Je viens de le dire, c'est magique...");
			textLineEn.Push("Yes... Do you think that...");
			textLineEn.Push("That it's dangerous ?");
			choicesEn.Push("I just told you, it's magic...");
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
			}
		}
		else if (scriptPNJDial.blocDisplayed == 11)
		{
			textLine.Push("Ouais, c'est très probablement dangereux donc...");
			textLine.Push("Vaut mieux pas y toucher !");
			choices.Push("Ok, je vais prévenir un adulte");
			textLineEn.Push("Yes, it's probably very dangerous then...");
			textLineEn.Push("Better not touch it !");
			choicesEn.Push("Ok, I'll go call an adult");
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
					// Jumps into the shared path at bloc 2 rather than to bloc 1, so this branch
					// skips bloc 1's lines.
					Jump(2);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 12)
		{
			// Routing bloc for later conversations, set by End(12) from blocs 7, 8 and 9. Like
			// bloc 0 it needs no key press: with portailDebutArcherPrit set it moves to bloc 13,
			// otherwise to bloc 8.
			textLine.Push(".");
			textLine.Push(".");
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				choices.Push(".");
			}
			else
			{
				choices.Push(" ");
			}
			choices.Push(".");
			textLineEn.Push(".");
			textLineEn.Push(".");
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				choicesEn.Push(".");
			}
			else
			{
				choicesEn.Push(" ");
			}
			choicesEn.Push(".");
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
			choixFait = scriptPNJDial.ValidateChoice();
			ClearArrays();
			if (Switches.HasSwitch("portailDebutArcherPrit"))
			{
				Jump(13);
			}
			else
			{
				Jump(8);
			}
		}
		else if (scriptPNJDial.blocDisplayed == 13)
		{
			// Bloc 13 opens the chain 13, 14, 15, 16, 17, 18, 19, 20, each step advancing on
			// choice 0.
			textLine.Push("Ouf ! Te revoilà !");
			textLine.Push("Tu as disparu pendant plus d'une heure ! J'étais super inquiet !");
			choices.Push("Le portail m'a ramené en arrière dans le temps");
			textLineEn.Push("Phew ! You're back !");
			textLineEn.Push("You disapeared for more than one hour ! I was so worried !");
			choicesEn.Push("The portal took me back in time");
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
					Jump(14);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 14)
		{
			textLine.Push("Hein ?!");
			textLine.Push("Heu, t'es tombée sur la tête ?!");
			choices.Push("Non non, il m'a ramené en arrière, chez moi");
			textLineEn.Push("Huh ?!");
			textLineEn.Push("Are you out of your mind ?!");
			choicesEn.Push("No, no, it took me back, to my place");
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
					Jump(15);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 15)
		{
			textLine.Push("Chez toi?");
			textLine.Push("Tu veux parler d'Ash Valley?");
			choices.Push("C'est ça ! Mais c'était avant l'incendie... Enfin, pendant");
			textLineEn.Push("Your place ?");
			textLineEn.Push("You mean Ash Valley ?");
			choicesEn.Push("That's it ! But that was before the fire... Well, during the fire");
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
					Jump(16);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 16)
		{
			// Bloc 16 shows two choices, but both indexes lead to bloc 17, so the pick only
			// changes which answer the player gives.
			textLine.Push("Tu...");
			textLine.Push("Tu as vu tes parents?");
			choices.Push("Oui... Mais c'était trop tard...");
			choices.Push("[Changer de sujet] Tout était en feu, c'était horrible");
			textLineEn.Push("You...");
			textLineEn.Push("You saw your parents?");
			choicesEn.Push("Yes... But that was too late...");
			choicesEn.Push("[Change subject] Everything was in flames, that was awful");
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
					Jump(17);
				}
				if (choixFait == 1)
				{
					Jump(17);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 17)
		{
			textLine.Push("Oh...");
			textLine.Push("Pourquoi le portail t'as envoyé là ?");
			choices.Push("Peut-être pour que je sache ce qui a causé l'incendie...");
			textLineEn.Push("Oh...");
			textLineEn.Push("Why did the portal take you there ?");
			choicesEn.Push("Maybe so I can discover what caused the fire");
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
					Jump(18);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 18)
		{
			textLine.Push("Ben, c'était une attaque des bandits.");
			textLine.Push("Non?");
			choices.Push("Non, c'était des mages ! Et il ont kidnappé un bébé");
			textLineEn.Push("Well, It was a bandit attack.");
			textLineEn.Push("Wasn't it ?");
			choicesEn.Push("No, some mages did it ! And they kidnapped a baby too");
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
					Jump(19);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 19)
		{
			textLine.Push("Hmmm... Ces maudits mages !");
			textLine.Push("Ils sont toujours derrière tous les problèmes et autres \"accidents\" !");
			choices.Push("...");
			textLineEn.Push("Damned mages !");
			textLineEn.Push("They are always behind all the problems and other \"accidents\" !");
			choicesEn.Push("...");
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
					Jump(20);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 20)
		{
			textLine.Push("Et maintenant ?");
			textLine.Push(" Qu'est-ce que tu comptes faire ?");
			choices.Push("Je vais tâcher de retrouver le chef de ces mages");
			textLineEn.Push("And now ?");
			textLineEn.Push("What are you gonna do ?");
			choicesEn.Push("I'll try to find those mages leader");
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
					// Grants the stairs switch and the new quest as choice 0 is confirmed, before
					// the jump to bloc 21.
					Switches.AddSwitch("canUseStairsCastle");
					Switches.AddQuest("tuerInstructeurArcher");
					Jump(21);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 21)
		{
			// Bloc 21: choice 0 goes to bloc 28 and choice 1 to bloc 22; both paths then continue
			// at bloc 23.
			textLine.Push("Tu...");
			textLine.Push("Tu comptes le tuer ?");
			choices.Push("Oui !");
			choices.Push("Je ne sais pas, mais je dois le retrouver !");
			textLineEn.Push("You...");
			textLineEn.Push("You're going to kill him ?");
			choicesEn.Push("Yes !");
			choicesEn.Push("I don't know, but I have to find him !");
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
					Jump(28);
				}
				if (choixFait == 1)
				{
					Jump(22);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 22)
		{
			// Bloc 22, reached by choice 1 of bloc 21; leads to bloc 23.
			textLine.Push("Et bien bonne chance !");
			textLine.Push("Tu devrais commencer par visiter l'Académie des Mages.");
			choices.Push("Heu... L'Académie des quoi?");
			textLineEn.Push("Well, good luck !");
			textLineEn.Push("You should begin by visiting the Magic Academy.");
			choicesEn.Push("Err... The what Academy ?");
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
					Jump(23);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 23)
		{
			// Bloc 23, shared by blocs 22 and 28; leads to bloc 24.
			textLine.Push("L'Académie des Mages. Elle se trouve dans la Province de Rork.");
			textLine.Push("Mais j'ai entendu dire qu'il y avait des portails un peu partout pour y accéder.");
			choices.Push("C'est noté");
			textLineEn.Push("The Magic Academy. It's in Rork province.");
			textLineEn.Push("But I heard there were portals everywhere to get to it.");
			choicesEn.Push("Understood");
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
					Jump(24);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 24)
		{
			textLine.Push("Un ami m'a parlé d'un portail se trouvant à Tyluri, en Sydoril Occidental.");
			textLine.Push("Tu trouveras surement un marin pour t'y emmener, au port.");
			choices.Push("D'accord, je vais m'y rendre !");
			textLineEn.Push("A friend told me about a portal in Tyluri, in Western Sydoril.");
			textLineEn.Push("You will surely find a sailor to get you there, in the harbor.");
			choicesEn.Push("Alright, I'm getting there !");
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
					// Calls GetGold with 8 as bloc 24 is confirmed, so the gold is already granted
					// when bloc 25's lines are shown.
					scriptStatsPlayer.GetGold(8);
					Jump(25);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 25)
		{
			textLine.Push("Je sais que c'est pas grand chose mais...");
			textLine.Push("Prend ça, ça devrais t'être utile.");
			choices.Push("Merci !");
			textLineEn.Push("I know that's not a lot, but...");
			textLineEn.Push("Take this, it may help you.");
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
					// Closes the dialogue and makes bloc 26 the opening of every later
					// conversation.
					End(26);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 26)
		{
			// Bloc 26, the repeating end state: choice 0 closes again at 26, and choice 1 shows
			// the reminder bloc 27, which also closes at 26.
			textLine.Push("Encore là ?! Depêche toi de te rendre à l'Académie des Mages.");
			textLine.Push(" Je vais tâcher de faire le ménage ici...");
			choices.Push("Ok");
			choices.Push("Comment je peux me rendre là-bas déja?");
			textLineEn.Push("Still there? Hurry up. Go to the Magic Academy.");
			textLineEn.Push("I'm gonna try tidy this place");
			choicesEn.Push("Ok");
			choicesEn.Push("How can I get there already ? I forgot...");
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
					End(26);
				}
				if (choixFait == 1)
				{
					Jump(27);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 27)
		{
			textLine.Push("Il doit y avoir un portail près de Tyluri, en Sydoril Occidental.");
			textLine.Push("Tu peux probablement t'y rendre par le port au Sud de cette île.");
			choices.Push("Merci");
			textLineEn.Push("There must be a portal in Tyluri, in Western Sydoril.");
			textLineEn.Push("You can probably get there by the harbor, south of this island.");
			choicesEn.Push("Thanks");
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
					// Keeps the entry point at 26 so the reminder loop continues on later talks.
					End(26);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 28)
		{
			// Bloc 28, reached by choice 0 of bloc 21; its only choice joins bloc 23.
			textLine.Push("...");
			textLine.Push("Tu devrais commencer par te renseigner auprès de l'Académie des Mages.");
			choices.Push("Heu... L'Académie des quoi?");
			textLineEn.Push("...");
			textLineEn.Push("You should start getting information at the Academy of Magic.");
			choicesEn.Push("Err... The Academy of what ?");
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
					Jump(23);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 29)
		{
			// Bloc 29, the opening reached from bloc 0 while the portal switch is unset: choice 0
			// leads to bloc 1, choice 1 to bloc 10.
			textLine.Push("Wow !");
			textLine.Push("Qu'est-ce que c'est que ce truc brillant ?!");
			choices.Push("Je ne sais pas");
			choices.Push("Ca a l'air magique");
			textLineEn.Push("Wow !");
			textLineEn.Push("What's that shinny thing ?!");
			choicesEn.Push("I don't know ");
			choicesEn.Push("It seems to be magic");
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
					Jump(1);
				}
				if (choixFait == 1)
				{
					Jump(10);
				}
			}
		}
		else if (scriptPNJDial.blocDisplayed == 2000)
		{
			// Bloc 2000 shows a fixed error message; ClearArrays runs first so the slot writes
			// below go into freshly built arrays, and choice slots 0 and 1 exist because
			// ClearArrays sizes them to numberOfChoicesMax.
			ClearArrays();
			textLine[0] = "### Erreur dans le dialogue ###";
			textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
			choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
			choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
			textLineEn[0] = "### Error in the dialogue ###";
			textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
				// Both choices close the dialogue and reset the entry bloc to 0; choice 1 also
				// prints a hint to the console.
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
			// Logged on every frame this bloc stays displayed, prefixed with the object's name.
			Debug.LogWarning(RuntimeServices.op_Addition(name, ".js | Un choix n'est pas assigné"));
		}
        else
        {
            // Fallback for any blocDisplayed value with no branch above, such as a Jump or End to
            // a number that has no bloc; shows the same error message as bloc 2000.
            ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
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
                else if (choixFait == 1)
                {
                    print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    End(0);
                }
            }
            // Adds the offending bloc number to the warning; for a stray value of 30 the message
            // names bloc 30, once per displayed frame.
            Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, ".js | Le bloc de texte "), scriptPNJDial.blocDisplayed), " n'existe pas"));
        }
    }

	/// <summary>
	/// Replaces all four arrays: the choice arrays become numberOfChoicesMax slots (4 by default)
	/// and the text arrays become empty. Called after every ValidateChoice and by End, so each new
	/// bloc starts from fresh arrays.
	/// </summary>
	public virtual void ClearArrays()
	{
		choices = new string[numberOfChoicesMax];
		choicesEn = new string[numberOfChoicesMax];
		textLine = new UnityScript.Lang.Array();
		textLineEn = new UnityScript.Lang.Array();
		// Fills each French choice slot with an empty string, so with the default of 4 the slots
		// read as empty text rather than null.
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
	/// Moves the conversation to another bloc while leaving it open; the next frame's Dialogue call
	/// renders the new bloc.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Closes the conversation: starts the Display(false) coroutine, stores nextHop as the bloc the
	/// next conversation opens on, clears the arrays and saves through PNJDialogue. Example:
	/// End(26) from bloc 25 makes every later talk start at bloc 26.
	/// </summary>
	public virtual void End(int nextHop)
	{
		// Started with this component's StartCoroutine, so the coroutine runs under this script
		// rather than under PNJDialogue.
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Makes the NPC hostile: sets hatePlayer and starts AddToEnemies on this component with the
	/// object tagged Player.
	/// </summary>
	public virtual void AttackPlayer()
	{
		scriptPNJ.hatePlayer = true;
		StartCoroutine(scriptPNJ.AddToEnemies(GameObject.FindWithTag("Player")));
	}

	/// <summary>
	/// Clears all five faction flags before setting one, so at most one stays true; an unrecognised
	/// name leaves all five false.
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
		else if (faction == "madNPC")
		{
			scriptPNJ.madNPCFaction = true;
		}
		else if (faction == "evilNPC")
		{
			scriptPNJ.evilNPCFaction = true;
			// The evilNPC branch and the monster branch also disable PNJDialogue, so these two
			// factions lose their dialogue component.
			scriptPNJDial.enabled = false;
		}
		else if (faction == "monster")
		{
			scriptPNJ.monsterFaction = true;
			scriptPNJDial.enabled = false;
		}
		else if (faction == "passiveMonster")
		{
			scriptPNJ.passiveMonsterFaction = true;
		}
	}

	/// <summary>
	/// Sets both language names on PNJ; the reposition and name refresh on PNJDialogue run only
	/// when its current name matches neither new name, so renaming to the name already shown skips
	/// that work.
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
	/// Fetches player components from the root of the entering collider, so a child collider on the
	/// player also counts; runs on every entry, which also refreshes language.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Player")
		{
			playerName = ((StatsPlayer)col.transform.root.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)col.transform.root.GetComponent("Switches");
			Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language");
		}
	}

	/// <summary>
	/// Class indexes 0, 1 and 2 are checked against the matching disable flag; disabling this
	/// component stops Update, so Dialogue no longer runs. Example: VerifyClass(1) with
	/// disableIfArcher set turns the script off, while any other index disables nothing.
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
		// Stored whether or not the component was disabled above.
		playerClass = classeJoueur;
	}

	public virtual void Main()
	{
	}
}
