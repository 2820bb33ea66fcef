/*
 * Drives two boss fights through the GameRun from ProjectileTests.Run: each boss is spawned and
 * set up by script commands, time moves on with waits, and TakeDamage lowers its life to push it
 * into the next phase. Each phase is checked by the projectiles that appeared since the last
 * check, read through NewShots and compared as sorted yaw angles from Angles. The final-boss test
 * also checks its trap doors, its warning text, the respawn point saved at its death and the
 * music.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The bosses: timed patterns by life phase, and what their death leaves.</summary>
public class BossTests
{
	/// <summary>
	/// Static, so both tests share it; it holds every projectile NewShots has already returned, and
	/// each test clears it before spawning its boss.
	/// </summary>
	static readonly HashSet<Projectile> seen = new HashSet<Projectile>();

	/// <summary>The shots launched since the last call.</summary>
	static Projectile[] NewShots()
	{
		// HashSet.Add returns false for a projectile already seen, so this one pass keeps only new
		// shots and also records them; ToArray forces the pass to run right away.
		Projectile[] shots = Object.FindObjectsOfType<Projectile>().Where(p => seen.Add(p)).ToArray();
		return shots;
	}

	/// <summary>
	/// Rounding and then taking modulo 360 makes a yaw of 359.7 read as 0. Sorting makes the result
	/// independent of the order FindObjectsOfType returns.
	/// </summary>
	static int[] Angles(Projectile[] shots) { return shots.Select(p => Mathf.RoundToInt(p.transform.eulerAngles.y) % 360).OrderBy(a => a).ToArray(); }

	[Fact]
	public void ThePlantBossShootsItsPatternsByLifePhaseUntilItDies()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			seen.Clear();
			game.NewGame("Bob", "Mage");
			game.Run("spawn Plante Creature 0 60 PNJ BossPlantePatterns", "set Plante PNJ.boss 1", "set Plante PNJ.life 12", "set Plante PNJ.lifeMax 12",
				"set Plante PNJ.immobile true", "set Plante BossPlantePatterns.projectiles fireball,arrow", "wait 0.3");
			GameObject plante = GameObject.Find("Plante");
			// phase 0: a straight cross of 14, then a diagonal one of 13, 1.5 s apart
			Projectile[] shots = NewShots();
			Assert.Equal(new[] { 0, 90, 180, 270 }, Angles(shots));
			Assert.All(shots, p => Assert.True(p.puissance == 14 && p.monsterFaction && p.lanceur == plante && p.name == "fireball(Clone)"));
			game.Run("wait 1.5");
			shots = NewShots();
			Assert.Equal(new[] { 45, 135, 225, 315 }, Angles(shots));
			Assert.All(shots, p => Assert.True(p.puissance == 13 && p.name == "arrow(Clone)"));
			Assert.Contains("Texture \"StatsPlayer.bossEmptyFull[1]\" @345,60 590x30", game.Screen());

			// phase 1 at 8 life: both crosses of 15 every 1.3 s
			PNJ pnj = plante.GetComponent<PNJ>();
			// 12 life minus 4 leaves 8, the life at which phase 1 begins.
			pnj.TakeDamage(4, "Precise", null);
			game.Run("wait 1.5");
			shots = NewShots();
			Assert.Equal(new[] { 0, 45, 90, 135, 180, 225, 270, 315 }, Angles(shots));
			Assert.All(shots, p => Assert.Equal(15, p.puissance));
			// The bar's width scales with life: 590 × 8/12 ≈ 393.
			Assert.Contains("Texture \"StatsPlayer.bossEmptyFull[1]\" @345,60 393x30", game.Screen());

			// phase 2 at 4 life: a spiral of four shots every 0.3 s, turning 5 degrees each time
			pnj.TakeDamage(4, "Precise", null);
			game.Run("wait 1.3");
			// Drops whatever was launched during the change of phase, so the next read holds only
			// one spiral volley.
			NewShots();
			game.Run("wait 0.3");
			int[] spiral = Angles(NewShots());
			Assert.Equal(4, spiral.Length);
			game.Run("wait 0.3");
			// Adding 5 modulo 360 keeps the check valid across the wrap, for example 357 becomes
			// 2, and the result is sorted again to match Angles.
			Assert.Equal(spiral.Select(a => (a + 5) % 360).OrderBy(a => a), Angles(NewShots()));

			// 10 is more than the remaining 4, so the boss dies; the empty read after 2 s shows
			// its patterns stopped.
			pnj.TakeDamage(10, "Precise", null);
			game.Run("wait 2");
			Assert.Empty(NewShots());
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void TheFinalBossThrowsFistsTogglesTrapsFiresLasersAndItsDeathSavesTheRespawnAndStopsTheMusic()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			seen.Clear();
			game.NewGame("Bob", "Mage");
			game.Run("spawn Boss Creature 0 10 PNJ BossFinalWLBPattern", "set Boss PNJ.boss 2", "set Boss PNJ.lifeMax 3000", "set Boss PNJ.life 3000",
				"set Boss PNJ.immobile true", "wait 0.3");
			GameObject trappe = GameObject.Find("Trappe0");
			Assert.True(trappe.transform.GetChild(0).gameObject.activeSelf);
			Assert.True(trappe.transform.GetChild(1).collider.enabled);
			// after 8 s the fists, high then low, each with a ghost's warning while the boss is strong
			game.Run("wait 8");
			Projectile fist = NewShots().Single();
			Assert.Equal("poing(Clone)", fist.name);
			Assert.Equal(GameObject.Find("SpawnerPoing0").transform.position.x, fist.transform.position.x);
			Assert.Equal(90, Mathf.RoundToInt(fist.transform.eulerAngles.y));
			Assert.Contains("GUIText \"Attention !\"", game.Screen());
			game.Run("wait 1.5");
			Assert.Equal(GameObject.Find("SpawnerPoing1").transform.position.x, NewShots().Single().transform.position.x);
			// then the trap doors close (their animation, their hurtbox and their passage)
			game.Run("wait 1.5");
			Assert.False(trappe.transform.GetChild(0).gameObject.activeSelf);
			Assert.False(trappe.transform.GetChild(1).collider.enabled);
			Assert.Equal(new Vector2(2, 1), trappe.GetComponent<ae>().posColRang);
			Assert.Empty(NewShots());

			// below 500 life the lasers join the trap doors
			PNJ boss = GameObject.Find("Boss").GetComponent<PNJ>();
			// 3000 minus 2600 leaves 400, under the 500 at which the lasers start.
			boss.TakeDamage(2600, "Precise", null);
			game.Run("wait 4.5");
			Projectile[] shots = NewShots();
			Assert.Equal(2, shots.Count(p => p.name == "lazer(Clone)"));
			Assert.True(trappe.transform.GetChild(0).gameObject.activeSelf);

			// The player is moved before the killing blow, so the respawn point saved at the
			// boss's death is expected at x 3 and z -4.
			GameRun.Player.transform.position = new Vector3(3, 0, -4);
			Assert.True(GameObject.Find("- Music").audio.isPlaying);
			boss.TakeDamage(1000, "Precise", null);
			GameMaster master = GameRun.Player.GetComponent<GameMaster>();
			Assert.Equal(new object[] { "AcademieMage", 3f, -4f }, new object[] { master.respawnMap, master.respawnX, master.respawnZ });
			Assert.False(GameObject.Find("- Music").audio.isPlaying);
			game.Run("wait 5");
			Assert.Empty(NewShots());
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}
}
