/*
 * Plays the player's controls through GameRun's scripted commands (press, hold, mouse, clickat at
 * screen pixels) and reads components of GameRun.Player through Get. Most tests start a new Mage
 * game; an archer is made through the menu where the class matters. The asserts cover positions,
 * stats, the hotbar's contenuCase slots, the GUI lines of game.Screen and the errors logged by
 * named scripts. Many clicks hit fixed pixels of the sheet, options window and HUD, so they follow
 * those windows' layout. LearnFireAndBind chains the sheet steps that learn and bind a fire skill.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player: move, the sheet, learn and bind skills, cast them, take damage, die; its keys (InputC), camera and bar (Hotbar).</summary>
public class PlayerTests
{
	/// <summary>
	/// Reads GameRun.Player on every call, so it returns the component of whatever object is the
	/// player at that moment, including after a new game or a reload.
	/// </summary>
	static T Get<T>() where T : Component { return GameRun.Player.GetComponent<T>(); }

	/// <summary>On the sheet: learns the skill of the fire tree at this place (its banner, then its icon) and binds it to a key.</summary>
	static void LearnFireAndBind(GameRun game, int x, int y, string key)
	{
		// The banner is clicked 40 pixels above the given icon position, for example at 910, 370
		// for the icon at 910, 410. The key is pressed while the sheet is still open, and only
		// then does C close it.
		game.Run("press C", "clickat " + x + " " + (y - 40), "frames 1", "clickat " + x + " " + y, "press " + key, "press C", "frames 3");
	}

	[Fact]
	public void TheMovementKeysMoveThePlayerFacingTheCursorSlowerBackwards()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// The cursor at y 100 lies above the screen's middle, so the player faces Haut. Twenty
			// frames of Z then take it to z 27, which is 1.35 a frame.
			game.Run("mouse 640 100", "hold Z", "frames 20", "release Z", "frames 1");
			Assert.Equal(27f, GameRun.Player.transform.position.z, 1);
			Assert.Equal("Haut", Get<Deplacement>().directionLook);
			// each frame asks for a step: the one still playing stays at a fifth of the sound volume
			Assert.True(GameRun.Player.audio.isPlaying);
			Assert.Equal(0.14f, GameRun.Player.audio.volume, 3);
			// Going backwards, 20 frames of S take the player back only 18 of the 27 units, to z
			// 9. That is 0.9 a frame, two thirds of the forward speed.
			game.Run("hold S", "frames 20", "release S", "frames 1");
			Assert.Equal(9f, GameRun.Player.transform.position.z, 1);
			// With the cursor on the right the player faces Droite, so Q walks it backwards. Ten
			// frames give x -9, the same 0.9 a frame as S.
			game.Run("mouse 1200 360", "hold Q", "frames 10", "release Q", "frames 1");
			Assert.Equal(-9f, GameRun.Player.transform.position.x, 1);
			Assert.Equal("Droite", Get<Deplacement>().directionLook);
			// The camera's x and z match the player's position of -9, 9.
			Assert.Equal(-9f, Camera.main.transform.position.x, 1);
			Assert.Equal(9f, Camera.main.transform.position.z, 1);
			Assert.Empty(GameRun.ErrorsFrom("Deplacement", "InputC", "CameraPlayer"));
		}
	}

	[Fact]
	public void ADialogueStopsTheMovesAndItsChoicesFollowUpAndDown()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// Spawns an NPC with PNJDialogue and the mageWLB dialogue 3 units away. Clicking it
			// and pressing Return twice reaches a question with two choices.
			game.Run("spawn Npc Untagged 3 0 PNJDialogue mageWLB", "wait 0.5", "clickon Npc", "wait 1", "press Return", "wait 1", "press Return", "wait 1");
			PNJDialogue dialogue = GameObject.Find("Npc").GetComponent<PNJDialogue>();
			Assert.Equal(2, dialogue.localChoices.Length);
			Assert.False(Get<Deplacement>().canMove);
			// While the dialogue is open, S and Z move choixEnCours down and up instead of
			// walking, and holding Z leaves the player at the origin.
			game.Run("press S");
			Assert.Equal(1, dialogue.choixEnCours);
			game.Run("press Z");
			Assert.Equal(0, dialogue.choixEnCours);
			game.Run("hold Z", "frames 10", "release Z");
			Assert.Equal(Vector3.zero, GameRun.Player.transform.position);
		}
	}

	[Fact]
	public void IAndJOpenTheInventoryAndTheJournal()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// Each window is read after 3 frames. While either window is open canShoot is false,
			// and closing the window sets it back to true.
			game.Run("press I", "frames 3");
			Assert.True(Get<Inventory>().displayed);
			Assert.False(Get<Skills>().canShoot);
			game.Run("press I", "frames 3");
			Assert.False(Get<Inventory>().displayed);
			Assert.True(Get<Skills>().canShoot);
			game.Run("press J", "frames 3");
			// The journal is recognised by its 880x880 image box at 200,-80.
			Assert.Contains("Box \"[image]\" @200,-80 880x880", game.Screen());
			Assert.False(Get<Skills>().canShoot);
			game.Run("press J", "frames 3");
			Assert.DoesNotContain("880x880", game.Screen());
			Assert.True(Get<Skills>().canShoot);
		}
	}

	[Fact]
	public void TheOptionsKeyboardButtonRebindsAKey()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// The click at 930, 515 opens the keyboard settings of the options window, where the
			// Up binding reads Z.
			game.Run("press Escape", "click Options", "clickat 930 515", "frames 1");
			Assert.Contains("Button \"Up : Z\"", game.Screen());
			game.Run("click Up", "frames 1");
			Assert.Contains("Up : Press a key...", game.Screen());
			// The new key is stored in PlayerPrefs under Touche0_0 once the window closes.
			// Afterwards only W moves the player: Z adds nothing and 10 frames of W give z 9.
			game.Run("press W", "frames 1", "click Close", "frames 3");
			Assert.Equal("W", PlayerPrefs.GetString("Touche0_0"));
			game.Run("hold Z", "frames 10", "release Z", "hold W", "frames 10", "release W", "frames 1");
			Assert.Equal(9f, GameRun.Player.transform.position.z, 1);
		}
	}

	[Fact]
	public void TheSheetOpensWithCOrItsButtonAndAPointBuysLife()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = Get<StatsPlayer>();
			stats.pointsDispo = 1;
			game.Run("press C");
			Assert.True(stats.charSheetOpen);
			Assert.False(Get<Skills>().canShoot);
			Assert.Contains("Label \"Left points\"", game.Screen());
			// The click at 331, 183 hits the life button. Buying with the one point raises both
			// lifeMax and life to 35 and leaves no points.
			game.Run("clickat 331 183");
			Assert.Equal(35, stats.lifeMax);
			Assert.Equal(35, stats.life);
			Assert.Equal(0, stats.pointsDispo);
			game.Run("press C", "frames 3");
			Assert.False(stats.charSheetOpen);
			Assert.True(Get<Skills>().canShoot);
			// The HUD button at 1300, 470 opens the sheet as well. Mana is still the new Mage's 5.
			game.Run("mouse 1300 470", "clickat 1300 470");
			Assert.True(stats.charSheetOpen);
			Assert.Equal(5, stats.mana);
		}
	}

	[Fact]
	public void AStatStopsAtItsCapAndNoPointBuysNothing()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = Get<StatsPlayer>();
			stats.pointsDispo = 3;
			stats.intelligence = 9;
			// With intelligence at 9 and 3 points, the first click reaches the cap of 10 and
			// manaMax reads 15. The second click buys nothing and keeps the point, so 2 points
			// remain.
			game.Run("press C", "clickat 278 319", "frames 1", "clickat 278 319", "frames 1");
			Assert.Equal(10, stats.intelligence);
			Assert.Equal(15, stats.manaMax);
			Assert.Equal(2, stats.pointsDispo);
			// The first two of three clicks on the mana button spend the 2 points left, bringing
			// manaMaxBase to 15. The third click, with 0 points, changes nothing, and no +5 label
			// is shown.
			game.Run("clickat 431 183", "frames 1", "clickat 431 183", "frames 1", "clickat 431 183", "frames 1");
			Assert.Equal(15, stats.manaMaxBase);
			Assert.Equal(0, stats.pointsDispo);
			Assert.DoesNotContain("Label \"+5\"", game.Screen());
		}
	}

	[Fact]
	public void ASkillLearnedOnTheSheetIsBoundToAKeyAndCastByIt()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Get<StatsPlayer>().pointsDispo = 1;
			// The click at 800, 370 learns the fire tree's place of index 1 for the one point. The
			// click at 800, 410 below it selects that skill, and the screen shows its name.
			game.Run("press C", "clickat 800 370", "frames 1");
			Assert.True(Get<Skills>().fireSkills[1]);
			Assert.Equal(0, Get<StatsPlayer>().pointsDispo);
			game.Run("clickat 800 410", "frames 1");
			Assert.Contains("Label \"Burning Trinity\"", game.Screen());
			// Alpha1 is pressed once with the sheet open, to bind the skill, and once after
			// closing it, to cast. FireStrikes launches three projectiles and takes mana from 5 to
			// 2.
			game.Run("press Alpha1", "press C", "frames 3", "press Alpha1");
			Assert.Equal("FireStrikes", Get<Hotbar>().contenuCase[0]);
			Assert.Equal(3, Object.FindObjectsOfType<Projectile>().Length);
			Assert.Equal(2, Get<StatsPlayer>().mana);
			Assert.Empty(GameRun.ErrorsFrom("Skills", "Skills.ThunderAndSheet", "Skills.Tooltips", "Hotbar"));
		}
	}

	[Fact]
	public void EachClassStartsWithItsFirstSkillsBound()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// Slots 6 and 7 hold each class's first skills.
			Assert.Equal(new[] { "FireBall", "CacBaseArcher" }, Get<Hotbar>().contenuCase.Skip(6).Take(2));
			Assert.Equal(5, Get<StatsPlayer>().manaMax);
			game.Start();
			// Start returns to the menu, and the click at 985, 335 picks the class whose slots
			// hold ShootArrow. That class has no mana and 5 energy, and the hotbar's energieDispo
			// matches the energy.
			game.Run("click New game", "type Tom", "clickat 985 335", "click Begin", "wait 3");
			Assert.Equal(new[] { "ShootArrow", "CacBaseArcher" }, Get<Hotbar>().contenuCase.Skip(6).Take(2));
			Assert.Equal(0, Get<StatsPlayer>().manaMax);
			Assert.Equal(5, Get<StatsPlayer>().energie);
			Assert.Equal(5, Get<Hotbar>().energieDispo);
			// SetClassMulti is a coroutine, so the test starts it on Skills and waits 0.6 s before
			// reading slots 0 to 2.
			Get<Skills>().StartCoroutine(Get<Skills>().SetClassMulti(1));
			game.Run("wait 0.6");
			Assert.Equal(new[] { "FireBall", "Patinoire", "Fireball" }, Get<Hotbar>().contenuCase.Take(3));
		}
	}

	[Fact]
	public void ASlotKeyCastsTowardTheCursorWhenTheCooldownAndManaAllow()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// Mouse0 casts the fire ball toward the cursor, which sits right of the screen's
			// middle. The cast takes mana from 5 to 4, and 2 frames later the ball is past x 5
			// with z near 0.
			game.Run("mouse 1000 360", "press Mouse0");
			Projectile fireball = Object.FindObjectOfType<Projectile>();
			Assert.Equal(4, Get<StatsPlayer>().mana);
			game.Run("frames 2");
			Assert.True(fireball.transform.position.x > 5 && Mathf.Abs(fireball.transform.position.z) < 0.1f);
			// A second press inside the cooldown spends nothing. After 1.1 s the next press casts
			// and spends 1.
			game.Run("press Mouse0");
			Assert.Equal(4, Get<StatsPlayer>().mana);
			game.Run("wait 1.1", "press Mouse0");
			Assert.Equal(3, Get<StatsPlayer>().mana);
			// Both the stat and the hotbar's manaDispo are emptied. After that, a press once the
			// cooldown is over makes no projectile.
			Get<StatsPlayer>().mana = 0;
			Get<Hotbar>().manaDispo = 0;
			game.Run("wait 1.1", "press Mouse0");
			Assert.Equal(0, Get<StatsPlayer>().mana);
			Assert.Empty(Object.FindObjectsOfType<Projectile>());
		}
	}

	[Fact]
	public void ATargetTooFarOrBehindAWallIsRefusedForFree()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Get<StatsPlayer>().pointsDispo = 1;
			// Learns the skill at 910, 410, which is FireWall, and binds it to Alpha2, slot 1.
			LearnFireAndBind(game, 910, 410, "Alpha2");
			Assert.Equal("FireWall", Get<Hotbar>().contenuCase[1]);
			// A cursor at x 3000 is out of reach, so the cast is refused with a line on screen.
			game.Run("mouse 3000 360", "press Alpha2", "frames 2");
			Assert.Contains("\"It's too far !\"", game.Screen());
			// A box collider at x 5 stands between the player and the cursor at 900, so that cast
			// is refused too. Mana is still 5 after both refusals.
			game.Run("spawn Mur Untagged 5 0 BoxCollider", "wait 1", "mouse 900 360", "press Alpha2", "frames 3");
			Assert.Contains("\"I don't see anything !\"", game.Screen());
			Assert.Equal(5, Get<StatsPlayer>().mana);
			// The cursor at 640, 500, below the middle and away from the box, is accepted. The
			// wall costs 3 mana and places its parts.
			game.Run("mouse 640 500", "press Alpha2");
			Assert.Equal(2, Get<StatsPlayer>().mana);
			Assert.NotNull(GameObject.Find("fireWallPart(Clone)"));
			// a high intelligence fills the wall's seven parts and no more
			System.Func<int> parts = () => Object.FindObjectsOfType<GameObject>().Count(o => o.name == "fireWallPart(Clone)");
			// The parts already standing are counted first, so that only the parts of the new wall
			// are compared.
			int before = parts();
			Get<StatsPlayer>().intelligence = 20;
			Get<StatsPlayer>().mana = Get<Hotbar>().manaDispo = 5;
			// Both mana copies are refilled and 5 s pass before the wall is cast again with
			// intelligence at 20.
			game.Run("wait 5", "mouse 640 220", "press Alpha2");
			Assert.Equal(7, parts() - before);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void BowSkillsNeedABowAndArrowsOrAQuiver()
	{
		using (GameRun game = new GameRun())
		{
			// A new game made through the menu, with the class at 985, 335 and the name Bob.
			game.Run("click New game", "type Bob", "clickat 985 335", "click Begin", "wait 3");
			Inventory inventory = Get<Inventory>();
			// One shot spends an arrow, leaving 29.
			game.Run("mouse 1000 360", "press Mouse0", "wait 1.1");
			Assert.Equal(29, inventory.GetQuantity("arrow"));
			inventory.RetirerObjet("arrow", 29);
			game.Run("press Mouse0", "wait 1.1");
			Assert.Empty(Object.FindObjectsOfType<Projectile>());
			// Once all arrows are removed, a quiver is added. The next shot uses the quiver up and
			// leaves 19 arrows, so the quiver gave 20.
			inventory.AjouterObjet("quiver");
			game.Run("press Mouse0", "wait 1.1");
			Assert.Equal(0, inventory.GetQuantity("quiver"));
			Assert.Equal(19, inventory.GetQuantity("arrow"));
			// DesequiperEtSupprimer(2) removes equipment slot 2. After that, Mouse0 makes no
			// projectile and spends no arrow.
			inventory.DesequiperEtSupprimer(2);
			game.Run("press Mouse0");
			Assert.Empty(Object.FindObjectsOfType<Projectile>());
			Assert.Equal(19, inventory.GetQuantity("arrow"));
		}
	}

	[Fact]
	public void DeathLeavesACorpseCostsXPAndGoldAndRespawnsAtTheRespawnMap()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = Get<StatsPlayer>();
			// Gold 50 and 20 XP are set so that the cost of dying shows: XP goes to 10 and gold to
			// 45.
			Get<Inventory>().gold = 50;
			stats.experience = 20;
			stats.agilite = -1;
			stats.puissanceArmeCac = 0;
			// The respawn map and point are set on GameMaster first. Then a motionless trigger
			// Projectile of power 100, spawned at the player's place, kills the player within 2
			// frames.
			game.Run("set - Player GameMaster.respawnMap Horn", "set - Player GameMaster.respawnX 4", "set - Player GameMaster.respawnZ 6",
				"spawn Dart Untagged 0 0 Projectile SphereCollider Rigidbody", "set Dart SphereCollider.isTrigger True",
				"set Dart Rigidbody.isKinematic True", "set Dart Projectile.speed 0", "set Dart Projectile.puissance 100", "frames 2");
			Assert.Equal(0, stats.life);
			Assert.False(Get<Deplacement>().canMove);
			Assert.NotNull(GameObject.Find("corps0(Clone)"));
			Assert.Equal(10, stats.experience);
			Assert.Equal(45, Get<Inventory>().gold);
			// Six seconds later the player is in Horn at 4, 6 with 20 life and can move, and the
			// corpse is gone.
			game.Run("wait 6");
			Assert.Equal("Horn", Application.loadedLevelName);
			Assert.Equal(4f, GameRun.Player.transform.position.x, 1);
			Assert.Equal(6f, GameRun.Player.transform.position.z, 1);
			Assert.Equal(20, stats.life);
			Assert.True(Get<Deplacement>().canMove);
			Assert.Null(GameObject.Find("corps0(Clone)"));
			Assert.Empty(GameRun.ErrorsFrom("StatsPlayer", "Projectile"));
		}
	}

	[Fact]
	public void AVoodooDollCancelsDeath()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = Get<StatsPlayer>();
			Get<Inventory>().AjouterObjet("poupeeVaudou");
			stats.agilite = -1;
			stats.puissanceArmeCac = 0;
			// A hit of 100 taken while the inventory holds the doll leaves life at 30. It uses up
			// the doll, keeps the player free to move, and leaves no corpse.
			stats.TakeDamage(100, "Normal", null);
			game.Run("frames 2");
			Assert.Equal(30, stats.life);
			Assert.False(Get<Inventory>().Possede("poupeeVaudou"));
			Assert.True(Get<Deplacement>().canMove);
			Assert.Null(GameObject.Find("corps0(Clone)"));
		}
	}

	[Fact]
	public void DodgeFreezeSlowAndBlindShapeTheHits()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			StatsPlayer stats = Get<StatsPlayer>();
			// With no armour and agilite 30, a Normal hit of 10 leaves life at 30, while Poison
			// damage of 5 lowers it to 25.
			stats.valeurArmure = 0;
			stats.agilite = 30;
			stats.TakeDamage(10, "Normal", null);
			Assert.Equal(30, stats.life);
			stats.TakeDamage(5, "Poison", null);
			Assert.Equal(25, stats.life);
			// ChanceToFreeze(100) freezes the player, and held Z no longer moves it. The next hit
			// of 10 both hurts and unfreezes it.
			stats.ChanceToFreeze(100);
			Assert.True(stats.frozen);
			game.Run("hold Z", "frames 10", "release Z");
			Assert.Equal(Vector3.zero, GameRun.Player.transform.position);
			stats.TakeDamage(10, "Normal", null);
			Assert.Equal(20, stats.life);
			Assert.False(stats.frozen);
			Assert.True(Get<Deplacement>().canMove);
			// With volonte at 10, a chance of 15 does not freeze.
			stats.volonte = 10;
			stats.ChanceToFreeze(15);
			Assert.False(stats.frozen);
			// Ralentissement brings speed from 27 to 15, and a 2 s blindness sets TimeSotm.blind.
			// After 3.1 s both effects are over.
			stats.GiveEffect("Ralentissement");
			Assert.Equal(15f, Get<Deplacement>().speed);
			stats.GetBlind(2);
			Assert.True(Get<TimeSotm>().blind);
			game.Run("wait 3.1");
			Assert.Equal(27f, Get<Deplacement>().speed);
			Assert.False(Get<TimeSotm>().blind);
			// With fireShield set and volonte at 15, a Poison hit turns the shield on and attaches
			// a fireShieldGO to the player.
			stats.fireShield = true;
			stats.volonte = 15;
			stats.TakeDamage(2, "Poison", null);
			Assert.True(stats.fireShieldActive);
			Assert.Equal(GameRun.Player.transform, GameObject.Find("fireShieldGO(Clone)").transform.parent);
		}
	}
}
