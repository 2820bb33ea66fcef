using System.IO;
using UnityEngine;
using Xunit;

public class DeathmatchTests
{
	// The Multiplayer panel's buttons (screen coordinates): each slot's class and on/off, the players' lives.
	static string ClassOf(int slot) { return "clickat " + (651 + 126 * slot) + " 437"; }
	static string OnOff(int slot) { return "clickat " + (651 + 126 * slot) + " 564"; }
	const string FewerLives = "clickat 714 367";

	static GameObject Player(int n) { return GameObject.Find("- Player " + n); }

	[Fact]
	public void TwoPlayersFightUntilTheLoserHasNoLivesLeftAndTheRankingShows()
	{
		using (GameRun game = new GameRun())
		{
			game.Run("click Multiplayer", ClassOf(0), FewerLives, FewerLives, "click Start", "wait 1");
			Assert.Equal("2 True 1 True 1 False 2 False 3 1 0", File.ReadAllText("ConfigTemp/multi.sotm").Replace("\n", " ").Trim());
			Assert.Equal("DM-Forts", Application.loadedLevelName);
			Assert.Equal(60, Player(0).GetComponent<StatsPlayer>().lifeMax);
			// both mages: the first player too gets the class's mana once its own start has run
			Assert.Equal(15, Player(0).GetComponent<StatsPlayer>().manaMax);
			Assert.Equal(15, Player(1).GetComponent<StatsPlayer>().manaMax);
			Assert.Equal(new Rect(0, 0, 1, 0.5f), GameObject.Find("Camera P2").camera.rect);
			Assert.Contains("Player 2", game.Run("hold Tab", "frames 1", "release Tab", "screen"));

			// The player above shoots down (both face down) with his first skill key until the other is out.
			bool zeroAbove = Player(0).transform.position.z > Player(1).transform.position.z;
			string killer = zeroAbove ? "Player 0" : "Player 1", key = zeroAbove ? "Alpha1" : "Alpha4";
			int loser = zeroAbove ? 1 : 0;
			string log = "";
			for (int i = 0; i < 150 && !log.Contains("Game Over"); i++) log += game.Run("press " + key, "wait 0.5");
			Assert.Equal(2, log.Split("got killed by - " + killer).Length - 1);
			Assert.Contains(loser + " dismissed !", log);
			Assert.Contains("Game Over 2", log);
			string ranking = game.Screen();
			Assert.True(ranking.IndexOf("Player " + (2 - loser)) < ranking.IndexOf("Player " + (loser + 1)));
			Assert.Contains("Label \"2\" @640,307", ranking);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void TheChoicesReachThePlayersInSlotOrderAndAreKeptAtTheNextStart()
	{
		using (GameRun game = new GameRun())
		{
			game.Run("click Multiplayer", OnOff(0), OnOff(2), ClassOf(2), "click Start", "wait 1");
			Assert.Equal(60, Player(0).GetComponent<StatsPlayer>().lifeMax);
			Assert.Equal(70, Player(1).GetComponent<StatsPlayer>().lifeMax);
			Assert.Null(Player(2));
			Assert.Equal(KeyCode.T, Player(1).GetComponent<InputC>().touches[0]);
			// each wears its class's outfit, whether it had started before its class came or not
			Assert.Equal("chapeauMultiplayer1", Player(0).GetComponent<Inventory>().equipement[0]);
			Assert.Equal("armureMultiplayer3", Player(1).GetComponent<Inventory>().equipement[1]);
			// a death with no killer left to credit: the player comes back all the same
			StatsPlayer first = Player(0).GetComponent<StatsPlayer>();
			first.TakeDamage(999, "Poison", null);
			game.Run("wait 5");
			Assert.Equal(first.lifeMax, first.life);
			game.Start();
			string panel = game.Run("click Multiplayer", "screen");
			Assert.Contains("imagesClasses[0]\" @603", panel);
			Assert.Contains("imagesClasses[3]\" @855", panel);
			game.Run("click Start", "wait 1");
			Assert.Equal(70, Player(1).GetComponent<StatsPlayer>().lifeMax);
		}
	}
}
