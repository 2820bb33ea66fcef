using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Fighting creatures: perception, chase, melee, shots, damage and effects, death.</summary>
public class FightTests
{
	/// <summary>The host command that clicks on the screen where an object of the world is.</summary>
	public static string ClickAt(GameObject target)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		return string.Format(CultureInfo.InvariantCulture, "clickat {0:0} {1:0}", p.x, Screen.height - p.y);
	}

	[Fact]
	public void ACreatureSeesThePlayerChasesAndHitsThenDiesToFireBallsAndDropsItsLoot()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			game.Run("spawn Rat Creature 35 0 PNJ", "set Rat PNJ.life 24", "set Rat PNJ.lifeMax 24", "set Rat PNJ.puissance 3",
				"set Rat PNJ.latenceAttaque 1", "set Rat PNJ.xpDrop 5", "set Rat PNJ.switchToAdd ratTue", "set Rat PNJ.hasToLoot potionSoin",
				"wait 1");
			GameObject rat = GameObject.Find("Rat");
			PNJ pnj = rat.GetComponent<PNJ>();
			Assert.Empty(pnj.enemies);
			// the player walks into the rat's sight: it takes the player for an enemy, comes and bites
			game.Run("hold D", "wait 1.5", "release D", "wait 0.5");
			Assert.Equal(new[] { GameRun.Player }, pnj.enemies);
			game.Run("wait 6");
			Assert.True(Vector3.Distance(rat.transform.position, GameRun.Player.transform.position) < 15);
			Assert.True(stats.life < stats.lifeMax);

			// fire balls at the rat until it dies; hurt, it shows its life bar
			float xp = stats.experience;
			game.Run(ClickAt(rat), "wait 0.5");
			Assert.True(pnj.life < 24);
			Assert.Contains("Texture \"StatsPlayer.mobEmptyFull[1]\"", game.Screen());
			for (int i = 0; i < 6 && pnj.life > 0; i++) game.Run(ClickAt(rat), "wait 0.5");
			Assert.True(pnj.life <= 0);
			Assert.Equal(xp + 5, stats.experience);
			Assert.True(GameRun.Player.GetComponent<Switches>().HasSwitch("ratTue"));
			Assert.NotNull(GameObject.Find("effetMort(Clone)"));
			GameObject bag = GameObject.FindWithTag("Loot");
			Assert.Equal("potionSoin", bag.GetComponent<Contener>().objets[0]);
			Assert.Empty(pnj.enemies);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}
}
