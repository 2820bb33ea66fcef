/*
 * Checks the developer console and the cheat panel in a new mage game. Every step is a host
 * command, and every result is read from the screen text or the player's components. F5 opens the
 * console, which stays locked until "en" is typed and closes after a few idle seconds. Shift+F12
 * opens the cheat panel, which needs its password typed before it can load a level by name.
 */
using UnityEngine;
using Xunit;

public class DevPannelTests
{
	/// <summary>Types a console line: a click into the field, the text, Return, and the frame that shows the answer.</summary>
	static string Console(GameRun game, string text)
	{
		game.Run("clickat 100 635", "type " + text, "press Return", "frames 1");
		return game.Screen();
	}

	[Fact]
	public void TheConsoleUnlocksAndGivesAndTheCheatPanelLoadsALevel()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			game.Run("press F5");
			Assert.Contains("Console Locked", game.Screen());
			Assert.DoesNotContain("Existing commands", Console(game, "/help"));
			Assert.Contains("Console Unlocked", Console(game, "en"));
			Assert.Contains("fioleEau x2 get", Console(game, "/give fioleEau 2"));
			Assert.True(inventory.Possede("fioleEau", 2));
			// life, mana and energy: set to a number, or filled to the maximum
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			Assert.Contains("Life 5", Console(game, "/life 5"));
			Assert.Equal(5, stats.life);
			Console(game, "/life");
			Assert.Equal(stats.lifeMax, stats.life);
			Console(game, "/mana 1");
			Assert.Contains("Mana " + stats.manaMax, Console(game, "/mana"));
			Assert.Equal(stats.manaMax, GameRun.Player.GetComponent<Hotbar>().manaDispo);
			Console(game, "/energy 2");
			Assert.Equal(2, GameRun.Player.GetComponent<Hotbar>().energieDispo);
			// Once a command has run, its line is gone from the screen; three idle seconds later
			// nothing of the console shows, so F5 must open it again.
			Assert.DoesNotContain("/energy", game.Screen());
			game.Run("wait 3");
			Assert.DoesNotContain("Console", game.Screen());
			game.Run("press F5");
			Assert.Contains("Item doesn't exists", Console(game, "/give dragon"));
			// With a count the message ends at "exist", and the closing quote in the expected text
			// pins that end; without a count it reads "exists".
			Assert.Contains("Item doesn't exist\"", Console(game, "/give dragon 3"));
			// "/give" alone gives nothing, and the console goes on
			Console(game, "/give");
			Assert.Contains("fioleEau get", Console(game, "/give fioleEau"));

			game.Run("wait 3", "hold LeftShift", "press F12", "release LeftShift");
			Assert.DoesNotContain("Life 999", game.Screen());
			// Sets the panel's password on the "- Player" object to a known value, then types it
			// into the field at 640 360 before the level name is entered.
			game.Run("set - Player DevPannel.password abc", "clickat 640 360", "type abc", "frames 1");
			game.Run("clickat 1180 387", "type Horn", "click Load level", "wait 3");
			Assert.Equal("Horn", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}
	}
}
