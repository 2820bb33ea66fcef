using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Projectile: what every spell, arrow, trap shot and creature shot does to what it touches.</summary>
public class ProjectileTests
{
	/// <summary>The errors logged by the scripts of the fight (the inventory's GUI is another job's).</summary>
	public static string[] FightErrors()
	{
		string[] mine = { "Projectile", "PNJ", "PerceptionBox", "AttackBox", "Contener", "Trap", "Levier", "Skills", "Boss", "Grapin", "Fluffy", "Conditions", "SaveLoad" };
		return Engine.errors.Where(e => mine.Any(m => e.Contains(" at " + m) || e.Contains("<- at " + m))).ToArray();
	}


	/// <summary>A run of the game whose dice (dodges, blocks, wanderings) fall the same way each time.</summary>
	public static GameRun Run()
	{
		GameRun game = new GameRun();
		UnityEngine.Random.seed = 12;
		return game;
	}

	[Fact]
	public void AFireBallCastFromTheHotbarKillsACreatureInItsPathAndTheXPGoesToThePlayer()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			float xp = stats.experience;
			game.Run("spawn Rat Creature 30 0 PNJ", "set Rat PNJ.life 10", "set Rat PNJ.lifeMax 10", "set Rat PNJ.xpDrop 7",
				"set Rat PNJ.immobile true", "wait 1");
			// a use-key lever on the way and a walk-in zone where the player stands take no shots: the ball flies on
			game.Run("spawn Levier Levier 3 0 Levier BoxCollider", "spawn Zone Untagged 0 0 TriggerSwitches BoxCollider",
				"set Zone BoxCollider.isTrigger true", "set Zone BoxCollider.size 4 4 4", "set Zone TriggerSwitches.surPassage true", "frames 2");
			// the hotbar's left click casts the mage's fire ball toward the cursor, here 10 units right of the player
			string said = game.Run("clickat 840 360", "wait 1");
			Assert.Contains("Projectile.soundStart", said);
			Assert.True(GameRun.Get<PNJ>("Rat").life < 10);
			Assert.Contains("GUIText \"- ", game.Screen());
			game.Run("clickat 840 360", "wait 1");
			Assert.True(GameRun.Get<PNJ>("Rat").life <= 0);
			Assert.Equal(xp + 7, stats.experience);
			Assert.Contains("GUIText \"+ 7 XP\"", game.Screen());
			Assert.Empty(FightErrors());
		}
	}

	[Fact]
	public void AnArcherArrowPullsALeverAndATrapShotHurtsThePlayer()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Archer");
			game.Run("spawn Levier Levier 0 15 Levier MeshRenderer BoxCollider AudioSource", "set Levier Levier.surProjectileRecu true",
				"set Levier BoxCollider.size 2 4 2", "wait 0.5");
			Assert.False(GameRun.Get<Levier>("Levier").activated);
			game.Run("clickat 640 160", "wait 1");
			Assert.True(GameRun.Get<Levier>("Levier").activated);
			Assert.Equal(29, GameRun.Player.GetComponent<Inventory>().GetQuantity("arrow"));
			// a trigger zone that a shot sets off
			game.Run("spawn Cible Untagged -15 0 TriggerSwitches MeshRenderer BoxCollider", "set Cible TriggerSwitches.surProjectileRecu true",
				"set Cible TriggerSwitches.switchToAdd cibleTouchee", "set Cible BoxCollider.size 2 4 2", "wait 0.5", "clickat 340 360", "wait 1");
			Assert.True(GameRun.Player.GetComponent<Switches>().HasSwitch("cibleTouchee"));

			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			game.Run("spawn Piege Untagged 20 0 Trap Timer", "set Piege Trap.projectiles arrow", "set Piege Trap.gauche true",
				"set Piege Trap.level 4", "set Piege Trap.repeat 1 1", "set Piege Trap.playerDistMin 30", "wait 4");
			Assert.True(stats.life < stats.lifeMax);
			Assert.Empty(FightErrors());
		}
	}

	[Fact]
	public void ACreatureShotPassesThroughACreatureOfItsFactionAndHitsThePlayer()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			game.Run("spawn Rat Creature 45 0 PNJ PNJSkills", "set Rat PNJ.monsterFaction true", "set Rat PNJ.speed 0",
				"set Rat PNJSkills.projectileRegulier fireball", "set Rat PNJSkills.puissanceSkillRegulier 3",
				"spawn Blob Creature 35 0 PNJ", "set Blob PNJ.monsterFaction true", "set Blob PNJ.immobile true", "set Blob PNJ.canAttack false",
				"set Blob PNJ.life 20", "set Blob PNJ.lifeMax 20", "wait 0.5");
			// the player walks into the rat's sight; the blob stands between them
			game.Run("hold D", "wait 1", "release D", "wait 5");
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			Assert.True(stats.life < stats.lifeMax);
			Assert.Equal(20, GameRun.Get<PNJ>("Blob").life);
			Assert.Empty(FightErrors());
		}
	}

	[Fact]
	public void TheArchersMeleeSkillsCarryTheirStunAndPoison()
	{
		using (GameRun game = Run())
		{
			game.NewGame("Bob", "Archer");
			GameObject player = GameRun.Player;
			game.Run("spawn Rat Creature 4 0 PNJ", "set Rat PNJ.life 100", "set Rat PNJ.lifeMax 100", "set Rat PNJ.speed 0");
			Input.HostMouse(new Vector3(900, 360, 0));
			game.Run("wait 0.5");
			PNJ rat = GameRun.Get<PNJ>("Rat");
			StatsPlayer stats = player.GetComponent<StatsPlayer>();
			Skills skills = player.GetComponent<Skills>();
			// as the hotbar's slots call them: the whirl stuns, the poisoned hit poisons
			stats.energie = 10;
			skills.Tornade();
			game.Run("frames 2");
			Assert.False(rat.canAttack);
			Assert.True(rat.life < 100);
			game.Run("wait 3.5");
			Assert.True(rat.canAttack);
			int life = rat.life;
			skills.CacPoisonArcher();
			game.Run("frames 2");
			Assert.NotNull(GameObject.Find("poisonEffet(Clone)"));
			int hit = rat.life;
			Assert.True(hit < life);
			game.Run("wait 2.6");
			Assert.True(rat.life < hit);
			Assert.Empty(FightErrors());
		}
	}
}
