/*
 * Checks quests, switches and the journal in two ways. One is scripted play (dialogues through
 * Npc.Talk and Npc.Validate, pick-ups, a level change, a Continue), read back from the screen. The
 * other is direct calls on the player's Switches and InfoQuest components. Journal opens the
 * journal with J, optionally clicks a quest button, captures game.Screen() and closes it again, so
 * the asserts compare the captured text. Several tests note Engine.errors.Count at the start and
 * then assert that nothing was logged after it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Quests, switches and the journal.</summary>
public class QuestTests
{
	/// <summary>Opens the journal with J, clicks a quest of the list if one is named, and gives the screen; J closes it again.</summary>
	static string Journal(GameRun game, string quest = null)
	{
		game.Run("press J", "wait 0.2");
		if (quest != null) game.Run("click " + quest);
		// The screen is captured while the journal is still open, before the second J closes it.
		string screen = game.Screen();
		game.Run("press J", "wait 0.5");
		return screen;
	}

	[Fact]
	public void TheJournalFollowsAQuestFromTheDialogueThatGivesItToItsEndAndThroughAContinue()
	{
		using (GameRun game = new GameRun())
		{
			// Language 1 selects the French texts that the asserts below look for.
			PlayerPrefs.SetInt("Language", 1);
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			// The error count and the gold are noted now, so later asserts look only at what the
			// quest adds.
			int errors = Engine.errors.Count, gold = inventory.gold;
			Npc.Talk(game, "Archeologue", "archeologue");
			Npc.Validate(game);
			// Two S presses move the dialogue's choice down before Validate confirms it.
			game.Run("press S", "press S");
			Npc.Validate(game, 3);
			game.Run("wait 2.5");
			Assert.Contains("GUIText \"Nouvelle quête: Le chat de l'archéologue\"", game.Screen());
			string journal = Journal(game, "chat");
			Assert.Contains("Button \"Le chat de l'archéologue\"", journal);
			Assert.Contains("Label \"Archéologue\"", journal);
			Assert.Contains("Label \"Chat retrouvé\"", journal);
			Assert.Contains("Texture \"checkBoxOff\"", journal);

			// the cat, once carried, ticks its objective
			game.Run("spawn Chat Untagged 2 0 PickUpObject SphereCollider", "set Chat PickUpObject.objet chatArcheologue", "wait 0.5", "clickon Chat");
			Assert.Contains("Texture \"checkBoxOn\"", Journal(game, "chat"));

			// brought back: the quest ends, the advance is paid and the relics are asked for
			game.Run("clickon Archeologue", "wait 2.5", "press S");
			Npc.Validate(game, 5);
			Npc.Validate(game, 2);
			game.Run("press S", "press S", "press S");
			Npc.Validate(game);
			game.Run("wait 2.5");
			// Ending the quest pays 100 gold, and the journal lists the relic quest in place of
			// the cat's.
			Assert.Equal(gold + 100, inventory.gold);
			journal = Journal(game, "Coiffe");
			Assert.DoesNotContain("Button \"Le chat de l'archéologue\"", journal);
			Assert.Contains("Label \"Coiffe de Tork\"", journal);
			Assert.Contains("Texture \"checkBoxOff\"", journal);
			Assert.Empty(Engine.errors.Skip(errors));

			// saved on the way to another level, and there again after a continue
			game.Run("spawn Passage Untagged 0 0 ChangeZone BoxCollider", "set Passage BoxCollider.isTrigger true", "set Passage ChangeZone.changeMap true",
				"set Passage ChangeZone.newMap Horn", "wait 4");
			// A ChangeZone under the player sends it to Horn. Start then returns to the menu, and
			// Continue reloads the saved game.
			game.Start();
			game.Run("click Continuer", "wait 4");
			journal = Journal(game);
			Assert.Contains("Button \"Reliques perdues : la Coiffe de Tork\"", journal);
			Assert.DoesNotContain("Button \"Le chat de l'archéologue\"", journal);
			Assert.DoesNotContain(Engine.errors, e => e.Contains("Switches") || e.Contains("InfoQuest"));
		}
	}

	[Fact]
	public void SwitchesAndQuestsKeepTheirRulesAndSayWhatTheyDo()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			game.Run("wait 1");
			Switches switches = GameRun.Player.GetComponent<Switches>();
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			UnityScript.Lang.Array said = GameRun.Player.GetComponent<MessageDisplayOverHead>().queue;
			int errors = Engine.errors.Count, gold = inventory.gold;
			float xp = stats.experience;

			// Adding a switch twice and removing it once leaves it absent. Removing the absent
			// switch a second time logs no error, as the last assert shows.
			switches.AddSwitch("leverDown");
			switches.AddSwitch("leverDown");
			switches.RemoveSwitch("leverDown");
			Assert.False(switches.HasSwitch("leverDown"));
			switches.RemoveSwitch("leverDown");

			// The message queue below shows a single New quest and a single + 20 XP for the two
			// AddQuest calls, so the second call adds nothing. FailQuest then removes the switch.
			switches.AddQuest("leBoucher");
			switches.AddQuest("leBoucher");
			switches.FailQuest("leBoucher");
			Assert.False(switches.HasSwitch("leBoucher"));
			Assert.Equal(xp + 20, stats.experience);

			switches.AddQuest("leBoucher");
			switches.AddQuest("jimmyStory");
			// EndOfQuest is a coroutine started on Switches. Its gold and messages are already
			// there when the asserts run right after.
			switches.StartCoroutine(switches.EndOfQuest("leBoucher"));
			switches.StartCoroutine(switches.EndOfQuest("jimmyStory"));
			// a quest that is not active gives nothing
			switches.StartCoroutine(switches.EndOfQuest("traireMoutmouts"));
			// The queue is compared item by item in order, with each message exactly as it was
			// queued.
			Assert.Equal(gold + 17, inventory.gold);
			Assert.Equal(new object[] { "New quest: The Butcher", "+ 20 XP", "Quest failed: The Butcher", "New quest: The Butcher", "New quest: His name was Jimmy",
				"Quest succeeded: The Butcher", "+ 20 XP", "Quest succeeded: His name was Jimmy", "+ 25 XP", "Level Up !", "Quest succeeded: Milking Way" }, said.Cast<object>());
			// Ending jimmyStory sets the jimmyTruthDiscovered switch.
			Assert.True(switches.HasSwitch("jimmyTruthDiscovered"));
			// the journal's ticks read the switches
			InfoQuest journal = GameRun.Player.GetComponent<InfoQuest>();
			// GetInfo returns an object, so Acomplissement is cast to bool[]. Its first entry
			// follows the mauvaiseHerbeKilled switch.
			Assert.False(((bool[])journal.GetInfo("mauvaiseHerbe", "Acomplissement"))[0]);
			switches.AddSwitch("mauvaiseHerbeKilled");
			Assert.True(((bool[])journal.GetInfo("mauvaiseHerbe", "Acomplissement"))[0]);
			// Neither the ended quest nor the failed one keeps its switch.
			Assert.False(switches.HasSwitch("leBoucher") || switches.HasSwitch("jimmyStory"));
			Assert.Empty(Engine.errors.Skip(errors));
		}
	}

	[Fact]
	public void EveryQuestThatTheGameStartsHasItsPageInTheJournal()
	{
		// Each of these is added as a plain switch, and GetActiveQuests must then return exactly
		// this set.
		string[] quests =
		{
			"bertieLove", "breakingBad", "ceintureCubert", "chatArcheologue", "cueilletteChampis", "cultureHorn", "edgarAlanPoe", "findHairyPolter",
			"fleursSaly", "fontaineJouvance", "jimmyStory", "leBoucher", "maitreLoge", "mauvaiseHerbe", "oursToujours", "prisonWLB", "qPortailArcher",
			"ratAcademie", "reineHorn", "reliquePerdue1", "reliquePerdue2", "reliquePerdue3", "serrurierHorn", "tombeMageValara", "traireMoutmouts",
			"tuerInstructeur", "tuerInstructeurArcher",
		};
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Switches switches = GameRun.Player.GetComponent<Switches>();
			InfoQuest journal = GameRun.Player.GetComponent<InfoQuest>();
			foreach (string quest in quests) switches.AddSwitch(quest);
			// Both sides are sorted, so the order that GetActiveQuests returns does not matter.
			Assert.Equal(quests.OrderBy(q => q), switches.GetActiveQuests().Cast<string>().OrderBy(q => q));
			// For each of languages 0 and 1, every quest needs a name that is not empty, a place
			// and a description that are strings, and no more objectives than entries in
			// Acomplissement.
			for (int language = 0; language < 2; language++)
			{
				PlayerPrefs.SetInt("Language", language);
				foreach (string quest in quests)
				{
					Assert.False(string.IsNullOrEmpty(journal.GetInfo(quest, "Name") as string), quest);
					Assert.NotNull(journal.GetInfo(quest, "Lieu") as string);
					Assert.NotNull(journal.GetInfo(quest, "Description") as string);
					Assert.True(((string[])journal.GetInfo(quest, "Objectifs")).Length <= ((bool[])journal.GetInfo(quest, "Acomplissement")).Length, quest);
				}
			}
		}
	}

	[Fact]
	public void TheJournalShowsSevenQuestsAPageAndTheNotesOfAQuest()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Switches switches = GameRun.Player.GetComponent<Switches>();
			foreach (string quest in new[] { "tuerInstructeur", "findHairyPolter", "fontaineJouvance", "jimmyStory", "ratAcademie", "cueilletteChampis", "breakingBad" })
				switches.AddSwitch(quest);
			// Seven quests fit on one page, so no Next button is shown. The eighth, mainWLB, adds
			// one.
			Assert.DoesNotContain("Next", Journal(game));
			switches.AddSwitch("mainWLB");
			// the HUD's quest-log button opens it too (the pointer is over the button, then clicks)
			game.Run("clickat 1300 390", "clickat 1300 390", "wait 0.2");
			// Quest buttons are the screen lines that start with Button and are placed at x 287.
			// The first page holds seven of them.
			Assert.Equal(7, game.Screen().Split('\n').Count(l => l.StartsWith("Button") && l.Contains("@287,")));
			// Next shows the eighth quest, What Lies Beneath, with a Previous button and no
			// further Next.
			game.Run("click Next", "frames 1");
			Assert.Contains("Button \"What Lies Beneath\"", game.Screen());
			Assert.Contains("Button \"Previous\"", game.Screen());
			Assert.DoesNotContain("Next", game.Screen());
			// another window closes it
			game.Run("press Escape");
			Assert.DoesNotContain("880x880", game.Screen());
			game.Run("press Escape", "wait 0.5");

			// the drunkard's lead, kept in the journal's notes, once
			string note = "An old alcoholic told me of a dungeon in the area, he told me that the murerer of Flufinette was there.";
			for (int talk = 0; talk < 2; talk++)
			{
				// The two drunkards are named Ivrogne0 and Ivrogne1 and placed at 3, 3 and -3, 3
				// (x is 3 - 6 * talk), so each talk is with a fresh NPC using the same dialogue.
				Npc.Talk(game, "Ivrogne" + talk, "alcooliqueWLB", "", (3 - 6 * talk) + " 3");
				// J is pressed during the dialogue, and the check after the loop finds the journal
				// not open.
				game.Run("press S", "press S", "press J");
				Npc.Validate(game, 2);
				game.Run("wait 2.5");
			}
			Assert.DoesNotContain("880x880", game.Screen());
			// After two talks, the note files hold two lines in both English and French, and the
			// first English line is not the lead.
			string[] lines = File.ReadAllLines("Saves/Bob/Journal/EN/mainWLB.sotm");
			Assert.Equal(2, lines.Length);
			Assert.DoesNotContain("alcoholic", lines[0]);
			Assert.Equal(2, File.ReadAllLines("Saves/Bob/Journal/FR/mainWLB.sotm").Length);
			// Reopens the journal on page two, picks What Lies Beneath and its Notes tab, where
			// the lead and the line after it are shown.
			game.Run("press J", "wait 0.2", "click Next", "frames 1", "click What Lies", "click Notes", "frames 1");
			Assert.Contains("Label \"" + note + "\"", game.Screen());
			Assert.Contains("Label \"He was probably talking nonsense. But this is my only lead...\"", game.Screen());
		}
	}
}
