/*
 * Spawns creatures, sets them up with host commands in a mage game, fights them, and checks the
 * results. The results are read from their PNJ fields, the player's stats and switches, the
 * objects left in the scene, and the screen text. Damage comes either from clicks that cast the
 * player's fire ball, aimed with ClickAt, or from direct calls on the components. Each test ends
 * by asserting that ProjectileTests.FightErrors is empty.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Fighting creatures: perception, chase, melee, shots, damage and effects, death.</summary>
public class FightTests
{
	/// <summary>The host command that clicks on the screen where an object of the world is.</summary>
	public static string ClickAt(GameObject target)
	{
		// WorldToScreenPoint counts y from the bottom of the screen while clickat counts from the
		// top, so y is flipped with Screen.height; the invariant culture and the 0:0 format give
		// whole pixels with no locale separators.
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		return string.Format(CultureInfo.InvariantCulture, "clickat {0:0} {1:0}", p.x, Screen.height - p.y);
	}

	[Fact]
	public void ACreatureSeesThePlayerChasesAndHitsThenDiesToFireBallsAndDropsItsLoot()
	{
		using (GameRun game = ProjectileTests.Run())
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
			// Up to six more shots, stopping as soon as life reaches zero, so the test does not
			// fix how many shots 24 life needs.
			for (int i = 0; i < 6 && pnj.life > 0; i++) game.Run(ClickAt(rat), "wait 0.5");
			Assert.True(pnj.life <= 0);
			// Only the player hurt the rat, so the whole xpDrop of 5 goes to him.
			Assert.Equal(xp + 5, stats.experience);
			Assert.True(GameRun.Player.GetComponent<Switches>().HasSwitch("ratTue"));
			Assert.NotNull(GameObject.Find("effetMort(Clone)"));
			GameObject bag = GameObject.FindWithTag("Loot");
			Assert.Equal("potionSoin", bag.GetComponent<Contener>().objets[0]);
			Assert.Empty(pnj.enemies);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	static PNJ Pnj(string name) { return GameRun.Get<PNJ>(name); }

	[Fact]
	public void FactionsAndWallsDecideWhoTakesWhomForAnEnemy()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			// pairs of creatures, each pair within sight and far from the others
			string[][] pairs =
			{
				new[] { "Loup monsterFaction", "Villageois npcFaction" }, new[] { "Orc1 monsterFaction", "Orc2 monsterFaction" },
				new[] { "Sbire1 evilNPCFaction", "Sbire2 evilNPCFaction" }, new[] { "Fou madNPCFaction", "Garde npcFaction" },
				new[] { "Lapin passiveMonsterFaction", "Ours monsterFaction" }, new[] { "Loup2 monsterFaction", "Berger npcFaction" },
			};
			// Pair i stands at x = 100 × (i + 1), with its second member 15 further on: pair 0 at
			// 100 and 115, pair 5 at 600 and 615, so the wall at 607 falls between the last pair.
			for (int i = 0; i < pairs.Length; i++)
				for (int j = 0; j < 2; j++)
				{
					string[] w = pairs[i][j].Split(' ');
					game.Run("spawn " + w[0] + " Creature " + (100 * (i + 1) + 15 * j) + " 0 PNJ", "set " + w[0] + " PNJ." + w[1] + " true",
						"set " + w[0] + " PNJ.immobile true");
				}
			// a wall between the last pair
			game.Run("spawn Mur Untagged 607 0 MeshRenderer BoxCollider", "set Mur BoxCollider.size 2 10 10", "wait 1");
			// Of the six pairs, only the wolf and the villager, a monster and an NPC with nothing
			// between them, each end with the other as sole enemy; the same pairing behind the
			// wall stays at peace.
			Assert.Equal(new[] { GameObject.Find("Villageois") }, Pnj("Loup").enemies);
			Assert.Equal(new[] { GameObject.Find("Loup") }, Pnj("Villageois").enemies);
			foreach (string name in new[] { "Orc1", "Orc2", "Sbire1", "Sbire2", "Fou", "Garde", "Lapin", "Ours", "Loup2", "Berger" })
				Assert.Empty(Pnj(name).enemies);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void DamageTypesEffectsPoisonAndTheXPShareAmongAttackers()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			GameObject player = GameRun.Player;
			game.Run("spawn Cible Creature 100 0 PNJ", "set Cible PNJ.life 100", "set Cible PNJ.lifeMax 100", "set Cible PNJ.armure 6",
				"set Cible PNJ.resFeu 3", "set Cible PNJ.immobile true", "wait 1");
			PNJ cible = Pnj("Cible");
			// Armour 6 gives a third of 2, so 10 - 3 - 2 = 5 and life goes from 100 to 95.
			cible.TakeDamage(10, "Feu", null); // 10 - 3 of fire resistance - a third of the armour
			Assert.Equal(95, cible.life);
			// 10 - 6 = 4, so life goes from 95 to 91.
			cible.TakeDamage(10, "", null); // all the armour
			Assert.Equal(91, cible.life);
			cible.TakeDamage(2, "", null); // never heals
			Assert.Equal(91, cible.life);
			cible.Debuff(); // a resistance above zero always loses a point
			Assert.Equal(2, cible.resFeu);
			cible.GiveEffect("Resi-1");
			Assert.Equal(new[] { -1, -1, -1 }, new[] { cible.resFeu, cible.resGlace, cible.resEclair });

			cible.GiveEffect("Gel");
			Assert.False(cible.canMove);
			Assert.NotNull(GameObject.Find("icePrison(Clone)"));
			game.Run("wait 0.1");
			// resGlace is now -1, which adds a point, and a third of the armour takes 2: 7 + 1 - 2
			// = 6, so 91 becomes 85.
			cible.TakeDamage(7, "Glace", null); // the hit breaks the ice: 7 + 1 - 2
			Assert.Equal(85, cible.life);
			Assert.True(cible.canMove);
			game.Run("wait 0.1");
			Assert.Null(GameObject.Find("icePrison(Clone)"));

			cible.GiveEffect("Stun");
			Assert.False(cible.canAttack);
			game.Run("wait 3.2");
			Assert.True(cible.canAttack);

			cible.Poison(2, player); // two ticks of 5 - 2, 2.5 s apart
			game.Run("wait 5.2");
			// Two ticks of 3 from 85 leave 79; the 5.2 s wait covers both.
			Assert.Equal(79, cible.life);

			// the XP is shared among those who hit it; the killer takes a second share
			game.Run("spawn Ami Creature 130 0 PNJ", "set Ami PNJ.playerFaction true", "set Ami PNJ.immobile true",
				"spawn Proie Creature 160 0 PNJ", "set Proie PNJ.xpDrop 9", "set Proie PNJ.life 5", "set Proie PNJ.lifeMax 5", "set Proie PNJ.immobile true", "wait 1");
			StatsPlayer stats = player.GetComponent<StatsPlayer>();
			float xp = stats.experience;
			// Ami's hit of 1 leaves Proie with 4 life, so the player's hit of 10 is the one that
			// kills it.
			Pnj("Proie").TakeDamage(1, "Precise", GameObject.Find("Ami"));
			Pnj("Proie").TakeDamage(10, "Precise", player);
			// From 9 XP, the player, who hit and killed, gains 8, and Ami, who only hit, gains 4.
			Assert.Equal(xp + 8, stats.experience);
			Assert.Equal(4, Pnj("Ami").experience);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void ACasterSaysItsLineThenShootsItsSpecialFanAtItsEnemy()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			game.Run("spawn Sorcier Creature 30 0 PNJ PNJSkills", "set Sorcier PNJ.monsterFaction true", "set Sorcier PNJ.speed 0",
				"set Sorcier PNJ.life 100", "set Sorcier PNJ.lifeMax 100", "set Sorcier PNJSkills.projectiles fireball",
				"set Sorcier PNJSkills.nombreShots 3", "set Sorcier PNJSkills.ecartRotationSkills 0", "set Sorcier PNJSkills.puissanceSpecial 2",
				"set Sorcier PNJSkills.frequenceLancer 3 3", "set Sorcier PNJSkills.phraseEn Burn!", "set Sorcier PNJSkills.phraseFr Brule !", "wait 0.5");
			// hit by the player's fire ball, it takes the player for an enemy
			game.Run("clickat 840 360", "wait 2.4");
			Assert.Contains("GUIText \"Burn!\"", game.Screen());
			game.Run("frames 4");
			// FindObjectsOfType counts every Projectile in the scene, so exactly three means the
			// player's fire ball is already gone and only the fan is left.
			Projectile[] fan = Object.FindObjectsOfType<Projectile>();
			Assert.Equal(3, fan.Length);
			// Each shot carries the puissanceSpecial of 2 set on the caster.
			Assert.Equal(new[] { 2, 2, 2 }, fan.Select(p => p.puissance));
			Assert.All(fan, p => Assert.True(p.monsterFaction && !p.playerFaction && p.lanceur == GameObject.Find("Sorcier")));
			// Although ecartRotationSkills is 0, the three shots have three different yaw angles
			// once rounded to whole degrees.
			Assert.Equal(3, fan.Select(p => Mathf.RoundToInt(p.transform.eulerAngles.y)).Distinct().Count());
			StatsPlayer stats = GameRun.Player.GetComponent<StatsPlayer>();
			game.Run("wait 1");
			Assert.True(stats.life < stats.lifeMax);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void AnEquippedBanditDropsWhatItWearsAndItsDeathSetsItsSwitches()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			game.Run("spawn Bandit Creature 30 0 PNJ CorpsPieces Equipement PNJEquipement MultiCreature SwitchMonster",
				"set Bandit PNJEquipement.armure tuniqueCuir", "set Bandit PNJEquipement.chapeau chapeauPirate", "set Bandit PNJEquipement.arme epeeFer",
				"set Bandit MultiCreature.sangliOurs true", "set Bandit SwitchMonster.switchAdded banditMort", "set Bandit PNJ.life 5",
				"set Bandit PNJ.lifeMax 5", "set Bandit PNJ.immobile true", "wait 1");
			PNJ bandit = Pnj("Bandit");
			CorpsPieces corps = GameRun.Get<CorpsPieces>("Bandit");
			// The loots come in the order armure, chapeau, arme.
			Assert.Equal(new[] { "tuniqueCuir", "chapeauPirate", "epeeFer" }, bandit.possibleLoots);
			// Assert.Same checks reference identity: the corpse's weapon texture is the very
			// object held first in the player's Equipement.epeeFer.
			Assert.Same(GameRun.Player.GetComponent<_Script.Equipement>().epeeFer[0], corps.armeTextures[0]);
			game.Run("clickat 840 360", "wait 1");
			Assert.True(bandit.life <= 0);
			Switches switches = GameRun.Player.GetComponent<Switches>();
			// With sangliOurs set, the death adds bearKilled and creatureKilled besides
			// SwitchMonster's banditMort, but not sanglionKilled.
			Assert.True(switches.HasSwitch("banditMort") && switches.HasSwitch("bearKilled") && switches.HasSwitch("creatureKilled"));
			Assert.False(switches.HasSwitch("sanglionKilled"));
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}
}
