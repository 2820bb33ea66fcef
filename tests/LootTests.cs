/*
 * Checks loot containers: a dropped bag that opens only within reach, is kept with the level when
 * the player leaves, and is removed once emptied; and a chest that needs line of sight, reach and
 * its switch condition before it opens. Both tests start through ProjectileTests.Run and end by
 * checking ProjectileTests.FightErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>Loot: a creature's bag and the chests (Contener), their panel, and their contents kept with the level.</summary>
public class LootTests
{
	[Fact]
	public void ABagIsTakenFromKeptWithTheLevelAndGoneOnceEmptied()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			// goldMin and goldMax are both 5, which fixes the gold, so the saved bag can be
			// expected to hold exactly 5; the Sortie trigger south of the player leads to Horn.
			game.Run("spawn Rat Creature 30 0 PNJ", "set Rat PNJ.life 10", "set Rat PNJ.lifeMax 10", "set Rat PNJ.hasToLoot potionSoin,potionMana",
				"set Rat PNJ.goldMin 5", "set Rat PNJ.goldMax 5", "set Rat PNJ.immobile true",
				"spawn Sortie Untagged 27 -30 ChangeZone BoxCollider", "set Sortie BoxCollider.isTrigger true", "set Sortie BoxCollider.size 10 10 10",
				"set Sortie ChangeZone.changeMap true", "set Sortie ChangeZone.newMap Horn", "wait 1", "clickat 840 360", "wait 1", "clickat 840 360", "wait 1");
			Assert.NotNull(GameObject.Find("contener(Clone)"));
			// too far: the bag stays shut
			game.Run("clickon contener(Clone)", "wait 0.1");
			Assert.DoesNotContain("Loot !", game.Screen());
			// Walking right for a second brings the player close enough for the bag to open.
			game.Run("hold D", "wait 1", "release D", "clickon contener(Clone)", "wait 0.1");
			Assert.Contains("Button \"Loot !\"", game.Screen());
			// the first cell goes to the inventory
			game.Run("clickat 920 370", "wait 0.1");
			Assert.Equal(1, inventory.GetQuantity("potionSoin"));
			game.Run("press Escape", "wait 0.2");
			Assert.DoesNotContain("Loot !", game.Screen());

			// to another map and back: the bag is rebuilt from the level's save
			game.Run("hold S", "wait 1.2", "release S", "wait 1");
			Assert.Equal("Horn", Application.loadedLevelName);
			Vector3 p = GameRun.Player.transform.position;
			// The return trigger is placed 20 units below where the player arrived; ToString("0")
			// writes whole numbers for the command, and newCoords 27 10 puts the player back near
			// the bag.
			game.Run("spawn Retour Untagged " + p.x.ToString("0") + " " + (p.z - 20).ToString("0") + " ChangeZone BoxCollider",
				"set Retour BoxCollider.isTrigger true", "set Retour BoxCollider.size 10 10 10", "set Retour ChangeZone.changeMap true",
				"set Retour ChangeZone.newMap AcademieMage", "set Retour ChangeZone.newCoords 27 10", "hold S", "wait 1", "release S", "wait 1");
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			// The rebuilt bag keeps its four slots, with the taken potion's slot now an empty
			// string.
			Contener bag = GameRun.Get<Contener>("SACBUTIN_1");
			Assert.Equal(new[] { "", "potionMana", "", "" }, bag.objets);
			Assert.Equal(5, bag.goldLooted);
			int gold = inventory.gold;
			// "Loot !" takes the remaining potion and the gold; an emptied bag tagged Loot is then
			// removed.
			game.Run("clickon SACBUTIN_1", "wait 0.1", "click Loot !", "wait 0.1");
			Assert.Equal(1, inventory.GetQuantity("potionMana"));
			Assert.Equal(gold + 5, inventory.gold);
			Assert.Null(GameObject.FindWithTag("Loot"));
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}

	[Fact]
	public void AChestOpensOnlyInReachInSightAndThroughItsConditions()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			game.NewGame("Bob", "Mage");
			// The wall at 0,5 (10 by 10 by 2) stands between the player and the trunk at 0,10; the
			// crate at 0,-25 is farther away than the bag was in the first test.
			game.Run("spawn Coffre Contener 10 0 Contener Conditions MeshRenderer BoxCollider AudioSource MessageDisplayOverHead Timer",
				"set Coffre Contener.hasToLoot potionSoin", "set Coffre Conditions.switchNecessaire coffreOuvert",
				"spawn Malle Contener 0 10 Contener MeshRenderer BoxCollider AudioSource", "set Malle Contener.hasToLoot potionMana",
				"spawn Mur Untagged 0 5 MeshRenderer BoxCollider", "set Mur BoxCollider.size 10 10 2",
				"spawn Caisse Contener 0 -25 Contener MeshRenderer BoxCollider AudioSource", "wait 0.5");
			// a wall hides the trunk, the crate is out of reach
			game.Run("clickon Malle", "wait 0.1", "clickon Caisse", "wait 0.1");
			Assert.DoesNotContain("Loot !", game.Screen());
			// the chest asks its conditions first
			game.Run("clickon Coffre", "wait 1");
			Assert.Contains("GUIText \"Locked\"", game.Screen());
			Assert.DoesNotContain("Loot !", game.Screen());
			// Setting the switch directly meets the chest's condition without playing through it.
			GameRun.Player.GetComponent<Switches>().AddSwitch("coffreOuvert");
			game.Run("clickon Coffre", "wait 0.1", "click Loot !", "wait 0.1");
			Assert.Equal(1, GameRun.Player.GetComponent<Inventory>().GetQuantity("potionSoin"));
			// a chest stays once emptied: only a "Loot" bag goes away
			Assert.NotNull(GameObject.Find("Coffre"));
			// The taken slot is left as an empty string, not removed.
			Assert.Empty(GameRun.Get<Contener>("Coffre").objets[0]);
			Assert.Empty(ProjectileTests.FightErrors());
		}
	}
}
