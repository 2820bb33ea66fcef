/*
 * Tests the saving and loading of the player and of each level's objects across scripted runs.
 * Voyage provides the ways between levels: Stairs spawns a ChangeZone 15 units right of the
 * player, aimed at a level and coordinates, and moves the player onto it; WalkTo sets the position
 * directly. The tests then check files under Saves, the loaded level and the restored components
 * after Continue, Load game, a death, a return scroll or the developer panel. Most tests end by
 * asserting that no script listed in paths logged an error.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Ways through the levels, as the scenes hold them.</summary>
public static class Voyage
{
	/// <summary>
	/// Static, so it keeps counting across every call in the test process, and each spawned stairs
	/// gets a new name: Escalier1, Escalier2 and so on.
	/// </summary>
	static int stairs;

	/// <summary>Stairs to level beside the player, leading to x, z there (as the dungeon's stairs: a ChangeZone); the player walks on them, then 3 s.</summary>
	public static void Stairs(GameRun game, string level, float x, float z)
	{
		// The stairs sit 15 units along x from the player, and the player's y is not used.
		Vector3 p = GameRun.Player.transform.position + new Vector3(15, 0, 0);
		string name = "Escalier" + ++stairs;
		// F formats the numbers with the invariant culture, so the decimals in the commands keep a
		// dot whatever the machine's culture.
		game.Run(F("spawn {0} Untagged {1} {2} ChangeZone BoxCollider", name, p.x, p.z), "set " + name + " BoxCollider.isTrigger true",
			"set " + name + " ChangeZone.changeMap true", "set " + name + " ChangeZone.newMap " + level, F("set {0} ChangeZone.newCoords {1} {2}", name, x, z));
		WalkTo(game, p.x, p.z);
		// Three seconds pass for the level change before the caller goes on.
		game.Run("wait 3");
	}

	/// <summary>The player walks to x, z (walking itself is another job's).</summary>
	public static void WalkTo(GameRun game, float x, float z)
	{
		// Keeps the player's y and moves only x and z. The two frames let a trigger at the new
		// place, such as the stairs, fire.
		GameRun.Player.transform.position = new Vector3(x, GameRun.Player.transform.position.y, z);
		game.Run("frames 2");
	}

	static string F(string format, params object[] args) { return string.Format(CultureInfo.InvariantCulture, format, args); }

}

public class SaveTests
{
	/// <summary>
	/// The scripts whose logged errors the tests of this class check.
	/// </summary>
	static readonly string[] paths = { "SaveLoad", "Spawner", "Spawner.Player", "MainMenu", "ChangeZone", "Door", "Timer", "DevPannel", "StatsPlayer", "TimeSotm" };

	[Fact]
	public void ContinueAndLoadBringBackTheSavedGameInANewRun()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Voyage.Stairs(game, "Tyluri", 10, 8);
			game.Run("press Space");
			GameObject p = GameRun.Player;
			// Several components are set by hand so that each one can be compared after the
			// reload.
			p.GetComponent<StatsPlayer>().force = 9;
			p.GetComponent<Skills>().fireSkills[1] = true;
			p.GetComponent<Inventory>().gold = 321;
			p.GetComponent<Inventory>().AjouterObjet("potionSoin", 3, false);
			p.GetComponent<Inventory>().equipement[0] = "chapeauMageNoir";
			p.GetComponent<Hotbar>().AddItem("potionSoin", 3, null);
			p.GetComponent<Artisanat>().alchimie = 4;
			p.GetComponent<GameMaster>().respawnMap = "Tyluri";
			p.GetComponent<GameMaster>().respawnX = 3;
			p.GetComponent<TimeSotm>().heure = 15;
			// The point 0, -40 leads out of Tyluri to AcademieMage, as the third test checks. The
			// stairs then bring the player back to Tyluri at 12, -3, which is where the reload
			// must place it.
			Voyage.WalkTo(game, 0, -40);
			game.Run("wait 3");
			Voyage.Stairs(game, "Tyluri", 12, -3);
			Assert.Empty(GameRun.ErrorsFrom(paths));

			// Each pass starts a fresh menu and loads either through Continue or through Load game
			// and then the Bob profile. The | splits the second way into its two clicks.
			foreach (string load in new[] { "click Continue", "click Load game|click Bob" })
			{
				game.Start();
				game.Run(load.Split('|'));
				game.Run("wait 5");
				p = GameRun.Player;
				Assert.Equal("Tyluri", Application.loadedLevelName);
				Assert.Equal(new Vector3(12, 0, -3), p.transform.position);
				Assert.Equal("Bob", p.GetComponent<StatsPlayer>().playerName);
				Assert.Equal(9, p.GetComponent<StatsPlayer>().force);
				Assert.True(p.GetComponent<Skills>().fireSkills[1]);
				Assert.Equal(321, p.GetComponent<Inventory>().gold);
				Assert.Equal(3, p.GetComponent<Inventory>().GetQuantity("potionSoin"));
				Assert.Equal("chapeauMageNoir", p.GetComponent<Inventory>().equipement[0]);
				// The potions that AddItem put in slot 3 come back in contenuCase[3].
				Assert.Equal("potionSoin", p.GetComponent<Hotbar>().contenuCase[3]);
				Assert.Equal(4, p.GetComponent<Artisanat>().alchimie);
				Assert.Equal("Tyluri", p.GetComponent<GameMaster>().respawnMap);
				Assert.Equal(3, p.GetComponent<GameMaster>().respawnX);
				Assert.Equal(15, p.GetComponent<TimeSotm>().heure);
				Assert.True(GameRun.Get<Door>("Porte_Maison").open);
				Assert.Empty(GameRun.ErrorsFrom(paths));
			}
		}
	}

	[Fact]
	public void DeletingAProfileRemovesItsLineAndItsSaves()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// The next run's name field holds the last name: typed on, it gives Bobby.
			game.Start();
			game.NewGame("by", "Archer");
			game.Start();
			game.Run("click Load game", "click Delete a profile", "frames 1");
			// After Bob is deleted, profiles.sotm holds only Bobby and profilesC.sotm a single
			// line, 1. Bob's folder is gone and Bobby's save remains.
			DeleteProfile(game, "Bob");
			Assert.Equal(new[] { "Bobby" }, File.ReadAllLines("Saves/profiles.sotm"));
			Assert.Equal(new[] { "1" }, File.ReadAllLines("Saves/profilesC.sotm"));
			Assert.False(Directory.Exists("Saves/Bob"));
			Assert.True(File.Exists("Saves/Bobby/player.sotm"));
			Assert.Contains("As Bobby", game.Screen());
			// Deleting the profile that Continue offers takes Continue, and with the last profile Load game, away.
			DeleteProfile(game, "Bobby");
			Assert.False(Directory.Exists("Saves/Bobby"));
			Assert.DoesNotContain("Continue", game.Screen());
			Assert.DoesNotContain("Load game", game.Screen());
		}
	}

	/// <summary>Clicks the Delete button on the row of a profile of the load panel.</summary>
	static void DeleteProfile(GameRun game, string profile)
	{
		// The profile's button gives its row's y, and the Delete button is the one on the same y.
		// The click lands 5 pixels inside that button's corner: for a profile at y 300 and a
		// Delete at x 900, the click is at 905, 305.
		Match row = Regex.Match(game.Screen(), "Button \"" + profile + "\" @\\d+,(\\d+) ");
		Match delete = Regex.Match(game.Screen(), "Button \"Delete\" @(\\d+)," + row.Groups[1].Value + " ");
		game.Run("clickat " + (int.Parse(delete.Groups[1].Value) + 5) + " " + (int.Parse(row.Groups[1].Value) + 5), "frames 1");
	}

	[Fact]
	public void LeavingALevelSavesItsObjectsAndComingBackRestoresThem()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Voyage.Stairs(game, "Tyluri", 10, 8);
			// a creature of the scene that no PNJ drives is neither saved nor loaded
			game.Run("spawn Statue Creature 20 20 BoxCollider", "press Space");
			Voyage.WalkTo(game, 10, -8);
			game.Run("press Space");
			Voyage.WalkTo(game, -10, 0);
			// Clicking the forest mushroom takes it. After the return, the mushroom reads as taken
			// and the inventory holds one champignonRouge.
			game.Run("clickon Champignon_Foret");
			// The chest was looted, a bomb broke the wall, the villager was killed and left a bag.
			Voyage.WalkTo(game, -10, 5);
			// The chest is opened, emptied with Loot ! and clicked again. It gave 10 gold and one
			// healing potion.
			game.Run("clickon Coffre_Maison", "click Loot !", "clickon Coffre_Maison");
			Assert.Equal(10, GameRun.Player.GetComponent<Inventory>().gold);
			Assert.Equal(1, GameRun.Player.GetComponent<Inventory>().GetQuantity("potionSoin"));
			// These are set by hand: the wall's explosed flag, the villager's life of 0 and
			// Desactive, and a sacButin from SaveLoad placed at 3, 0, 3 and filled with one
			// chapeauBrun.
			GameRun.Get<StructureComplete>("Mur_Fissure").explosed = true;
			GameRun.Get<PNJ>("Villageois").life = 0;
			GameRun.Get<PNJ>("Villageois").Desactive();
			GameObject sac = (GameObject)UnityEngine.Object.Instantiate(GameRun.Player.GetComponent<SaveLoad>().sacButin, new Vector3(3, 0, 3), Quaternion.identity);
			sac.GetComponent<Contener>().alreadyOpened = true;
			sac.GetComponent<Contener>().objets[0] = "chapeauBrun";
			sac.GetComponent<Contener>().quantity[0] = 1;
			Voyage.WalkTo(game, 0, -40);
			game.Run("wait 3");
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			// The door's save file has four lines: 0, True, False and an empty one. A copy is also
			// written under Saves/%Backup% in a folder named by today's date in MM-dd-yyyy form.
			Assert.Equal(new[] { "0", "True", "False", "" }, File.ReadAllLines("Saves/Bob/Tyluri/Porte_Maison.sotm"));
			Assert.True(File.Exists("Saves/%Backup%/" + DateTime.Now.ToString("MM-dd-yyyy") + "/Bob/Tyluri/Porte_Maison.sotm"));

			// Back in Tyluri, each change is restored: the open door, the cellar door still
			// locked, the lever, the emptied chest with no gold left, the mushroom, the wall, and
			// the dead, disabled villager.
			Voyage.Stairs(game, "Tyluri", 5, 5);
			Assert.True(GameRun.Get<Door>("Porte_Maison").open);
			Assert.True(GameRun.Get<Door>("Porte_Cellier").locked);
			Assert.True(GameRun.Get<Levier>("Levier_Maison").activated);
			Contener coffre = GameRun.Get<Contener>("Coffre_Maison");
			Assert.True(coffre.alreadyOpened);
			Assert.Equal("", coffre.objets[0]);
			Assert.Equal(0, coffre.goldLooted);
			Assert.True(GameRun.Get<PickUpObject>("Champignon_Foret").taken);
			Assert.True(GameRun.Get<StructureComplete>("Mur_Fissure").explosed);
			Assert.Equal(0, GameRun.Get<PNJ>("Villageois").life);
			Assert.False(GameRun.Get<PNJ>("Villageois").enabled);
			// The bag comes back named SACBUTIN_1 at its place with its hat, and it is the only
			// object tagged Loot, so it was not created twice.
			GameObject bag = GameObject.Find("SACBUTIN_1");
			Assert.Equal(new Vector3(3, 0, 3), bag.transform.position);
			Assert.Equal("chapeauBrun", bag.GetComponent<Contener>().objets[0]);
			Assert.Single(GameObject.FindGameObjectsWithTag("Loot"));
			Assert.Equal(1, GameRun.Player.GetComponent<Inventory>().GetQuantity("champignonRouge"));
			Assert.Empty(GameRun.ErrorsFrom(paths));
		}
	}

	[Fact]
	public void DeathTheReturnScrollAndTheDevPanelGoThroughLoadLevel()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// The first checkpoint's respawn point comes back with a Continue.
			game.Start();
			game.Run("click Continue", "wait 3");
			// A Continue right after the new game brings back AcademieMage as the respawn map.
			Assert.Equal("AcademieMage", GameRun.Player.GetComponent<GameMaster>().respawnMap);
			Voyage.Stairs(game, "Tyluri", 10, 8);
			game.Run("press Space");
			// no dodge and no parry: the blow kills
			GameRun.Player.GetComponent<StatsPlayer>().agilite = -1;
			GameRun.Player.GetComponent<StatsPlayer>().puissanceArmeCac = 0;
			// The 999 Normal damage kills the player. The 8 s cover the death and the return to
			// the origin of AcademieMage.
			GameRun.Player.GetComponent<StatsPlayer>().TakeDamage(999, "Normal", null);
			game.Run("wait 8");
			// Back at the respawn point, the level left saved.
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			Assert.Equal(Vector3.zero, GameRun.Player.transform.position);
			Assert.True(GameRun.Player.GetComponent<StatsPlayer>().life > 0);
			Assert.Equal("True", File.ReadAllLines("Saves/Bob/Tyluri/Porte_Maison.sotm")[1]);

			Voyage.Stairs(game, "Tyluri", 5, 5);
			// The return scroll is added and put on slot 0. Alpha1 uses it, which takes the player
			// to AcademieMage and spends the scroll.
			GameRun.Player.GetComponent<Inventory>().AjouterObjet("parcheminRetour", 1, false);
			GameRun.Player.GetComponent<Hotbar>().AddItem("parcheminRetour", 0, null);
			game.Run("press Alpha1", "wait 3");
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			Assert.Equal(0, GameRun.Player.GetComponent<Inventory>().GetQuantity("parcheminRetour"));

			// The developer panel's "Load level" with a level typed in.
			GameRun.Player.GetComponent<DevPannel>().password = "dev";
			// With the password set to dev, LeftShift+F12 and typing dev open the panel. The click
			// at 1180, 387 picks its level field, where Tyluri is typed before Load level.
			game.Run("hold LeftShift", "press F12", "release LeftShift", "type dev", "frames 1", "clickat 1180 387", "type Tyluri", "click Load level", "wait 3");
			Assert.Equal("Tyluri", Application.loadedLevelName);
			Assert.True(GameRun.Get<Door>("Porte_Maison").open);
			Assert.Empty(GameRun.ErrorsFrom(paths));
		}
	}
}
