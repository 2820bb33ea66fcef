/*
 * Checks the menus: options stored in PlayerPrefs and kept across a restart with game.Start, the
 * credits after a won game, the profile and save files a new game writes, a new game refused for a
 * name that already has a profile, and the in-game menu that stops shooting and can return to the
 * main menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OptionsAreSavedAndKeptAtTheNextStart()
	{
		using (GameRun game = new GameRun())
		{
			Assert.Contains("Button \"New game\"", game.Screen());
			// The clicks at fixed screen points change the language, music volume and
			// highlighting; the asserts that follow show the values stored.
			game.Run("click Options", "clickat 1017 556", "clickat 880 215", "clickat 608 513", "wait 0.1");
			Assert.Equal(1, PlayerPrefs.GetInt("Language"));
			Assert.Equal(5, PlayerPrefs.GetInt("VolumeMusic"));
			Assert.Equal(0, PlayerPrefs.GetInt("Surbrillance"));
			Assert.Contains("Nouvelle partie", game.Screen());
			// Restarting keeps PlayerPrefs, so the French labels must come back.
			game.Start();
			Assert.Contains("Nouvelle partie", game.Screen());
			game.Run("wait 3");
			// The stored music volume of 5 shows up as a source volume of 0.5 after the restart.
			Assert.Equal(0.5f, GameObject.Find("- Music").audio.volume);
			game.Run("click Quitter");
			Assert.True(Engine.quitRequested);
		}
	}

	[Fact]
	public void TheCreditsScrollAfterAWonGame()
	{
		using (GameRun game = new GameRun())
		{
			// Set before Start so the starting menu reads it and runs the credits.
			PlayerPrefs.SetInt("GameWon", 1);
			game.Start();
			game.Run("wait 5");
			Assert.Contains("Those damn villagers...", game.Screen());
		}
	}

	[Fact]
	public void ANewGameSpawnsThePlayerInTheStartSceneOfItsClass()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			Assert.Equal("Bob", GameRun.Player.GetComponent<StatsPlayer>().playerName);
			Assert.Null(GameObject.Find("- MainMenu"));
			Assert.Equal("Bob", File.ReadAllText("Saves/profiles.sotm").Trim());
			Assert.True(File.Exists("Saves/Bob/player.sotm"));
			Assert.True(File.Exists("Saves/Bob/AcademieMage_level.sotm"));
			Assert.Equal(0, PlayerPrefs.GetInt("classOfLastPlayer"));
		}
	}

	[Fact]
	public void ANewGameNeedsANameThatHasNoProfile()
	{
		using (GameRun game = new GameRun())
		{
			// Without a typed name, the click does not open the quest start.
			game.Run("click New game", "clickat 985 335");
			Assert.DoesNotContain("Begin your quest", game.Screen());
			game.Run("type Bob", "click Begin", "wait 3");
			Assert.Equal("Horn", Application.loadedLevelName);
			// After the restart, "Bob" already has a profile, so a new game is refused.
			game.Start();
			game.Run("click New game");
			Assert.Contains("this profile already exists", game.Screen());
		}
	}

	[Fact]
	public void EscapeOpensTheInGameMenuThatGoesBackToTheMainMenu()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			game.Run("press Escape");
			// While the menu is open the player cannot shoot; closing it brings shooting back.
			Assert.False(GameRun.Player.GetComponent<Skills>().canShoot);
			game.Run("click Back to game", "frames 1");
			Assert.True(GameRun.Player.GetComponent<Skills>().canShoot);
			Assert.DoesNotContain("Back to game", game.Screen());
			game.Run("press Escape", "click Main menu", "frames 2");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			// Going back to the main menu removes the player object.
			Assert.Null(GameRun.Player);
			Assert.Contains("Continue", game.Screen());
		}
	}
}
