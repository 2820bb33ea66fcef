/*
 * Drives two scripted game runs made by ProjectileTests.Run, whose fixed random seed makes the
 * dice fall the same way each time. In the first, a mage summons Fluffy; in the second, an archer
 * throws the grappling hook at two rats that cannot move. Each test edits the player's Skills (the
 * learnt flag, the type and tree place to bind, then AddToHotbar on slot 0) and supplies the
 * skill's cost, so that pressing Alpha1 casts it. It then reads the world through GameObject.Find,
 * the screen text and FightErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>Thunder's pet Fluffy (Familier) and the archer's grappling hook (Grappin).</summary>
public class PetAndHookTests
{
	[Fact]
	public void FamilierSummonsFluffyWhichFollowsThePlayerAndTalksEveryMinute()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			GameObject player = GameRun.Player;
			Skills skills = player.GetComponent<Skills>();
			StatsPlayer stats = player.GetComponent<StatsPlayer>();
			// learnt and bound to the key 1, with the mana it costs
			skills.thunderSkills[4] = true;
			skills.typeToBind = "Thunder";
			skills.posTreeToBind = 4;
			skills.AddToHotbar(0);
			// A cap of 10 lets GetMana(10) fill the mana. The assert after the cast finds 0, so
			// the summon spent all 10.
			stats.manaMaxBase = 10;
			stats.CalculeStats();
			stats.GetMana(10);
			game.Run("press Alpha1", "wait 0.5");
			GameObject fluffy = GameObject.Find("- Fluffy(Clone)");
			Assert.Equal(0, stats.mana);
			PNJ pnj = fluffy.GetComponent<PNJ>();
			// The pet's life grows with the caster's volonte. With a volonte of 2, for example,
			// lifeMax is 70 + 40 = 110.
			Assert.Equal(70 + 20 * stats.volonte, pnj.lifeMax);
			Assert.Same(player, pnj.targetToFollow);
			Assert.NotNull(GameObject.Find("pouf(Clone)"));
			Assert.Contains("GUIText \"Fluffy.phraseInvocationEn[0]\"", game.Screen());

			// Holding D for 1.5 s takes the player past x 30. The 4 s that follow let the pet come
			// within 20 units of the player.
			game.Run("hold D", "wait 1.5", "release D", "wait 4");
			Assert.True(player.transform.position.x > 30);
			Assert.True(Vector3.Distance(fluffy.transform.position, player.transform.position) < 20);
			Assert.DoesNotContain("Fluffy.phrasesEn[0]", game.Screen());
			// About 6 s after the summon the pet has said nothing. After 55 s more, past a minute,
			// its first phrase is on screen.
			game.Run("wait 55");
			Assert.Contains("GUIText \"Fluffy.phrasesEn[0]\"", game.Screen());

			// a new summon sends the old pet away
			stats.GetMana(10);
			// A second cast with fresh mana leaves exactly one Fluffy component in the scene.
			game.Run("press Alpha1", "wait 0.5");
			Assert.Single(Object.FindObjectsOfType<Fluffy>());
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void TheGrapplingHookHoldsTheFirstCreatureItCatchesAndThePlayerForFourSeconds()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Archer");
			GameObject player = GameRun.Player;
			// The rats stand at x 12 and x 17 with speed 0, both on the hook's path. The nearer
			// one is the rat the asserts look for on the hook.
			game.Run("spawn Rat Creature 12 0 PNJ", "set Rat PNJ.speed 0", "spawn Rat2 Creature 17 0 PNJ", "set Rat2 PNJ.speed 0");
			// the cursor right of the player: it faces right
			Input.HostMouse(new Vector3(900, 360, 0));
			game.Run("wait 0.5");
			Assert.Equal("Droite", player.GetComponent<Deplacement>().directionLook);
			// learnt and bound to the key 1; the skill costs 999 energy, which the developer panel gives
			Skills skills = player.GetComponent<Skills>();
			skills.cacArcherSkills[2] = true;
			skills.typeToBind = "CacArcher";
			skills.posTreeToBind = 2;
			skills.AddToHotbar(0);
			StatsPlayer stats = player.GetComponent<StatsPlayer>();
			// The password is set to abc, so the panel opens with LeftShift+F12 and that password
			// typed. Its Energie button gives the 999 that the cast then spends down to 0.
			game.Run("set - Player DevPannel.password abc", "hold LeftShift", "press F12", "clickat 640 360", "type abc", "frames 1",
				"click Energie 999", "press F12", "release LeftShift");
			game.Run("press Alpha1");
			Assert.Equal(0, stats.energie);
			Assert.False(player.GetComponent<Deplacement>().canMove);
			game.Run("wait 1");
			GameObject rat = GameObject.Find("Rat"), rat2 = GameObject.Find("Rat2");
			GameObject head = GameObject.Find("teteGrip(Clone)");
			// The hook's head keeps the caught rat in childOf and becomes its parent. The rat can
			// no longer move, and the farther rat stays unparented.
			Assert.Same(rat, head.GetComponent<GrapinTete>().childOf);
			Assert.Same(head.transform, rat.transform.parent);
			Assert.False(rat.GetComponent<PNJ>().canMove);
			Assert.Null(rat2.transform.parent);
			Assert.True(head.transform.position.x > player.transform.position.x);
			game.Run("hold D", "wait 1", "release D");
			// Since canMove is false, a second of D leaves the player at x 0.
			Assert.Equal(0f, player.transform.position.x);

			// After 1 + 1 + 2.5 s from the cast, past four seconds, the rat is unparented and can
			// move, the player can move, and the hook object is gone.
			game.Run("wait 2.5");
			Assert.Null(rat.transform.parent);
			Assert.True(rat.GetComponent<PNJ>().canMove);
			Assert.True(player.GetComponent<Deplacement>().canMove);
			Assert.Null(GameObject.Find("grapin(Clone)"));
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}
}
