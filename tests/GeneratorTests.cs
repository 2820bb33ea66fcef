/*
 * Checks that levels built from map text files come out as expected: a dungeon and a town.
 * CopyData finds the data folder by walking up from the test binary's directory and copies it into
 * the run's directory. Entrance builds a script that spawns a map-changing trigger under the
 * player. Placed takes a sorted snapshot of object names and x,z positions, so a level can be
 * compared before leaving it and after coming back. The dungeon test enters, checks the saved map
 * files, fights, loots, leaves by the stairs and compares the rebuilt level. The town test counts
 * the placed pieces and reads the texture offsets the walls chose.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GeneratorTests
{
	/// <summary>Copies the project's data folder into the run's working directory, where the game reads it.</summary>
	internal static void CopyData(GameRun game, string folder)
	{
		// Climbs parent directories until one holds the folder; if no ancestor does, root
		// eventually becomes null and Path.Combine throws.
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, folder))) root = Path.GetDirectoryName(root);
		foreach (string file in Directory.GetFiles(Path.Combine(root, folder), "*", SearchOption.AllDirectories))
		{
			// The relative path starts at root, so it keeps the folder name:
			// root/Txtfiles/Donjons/donjon0.txt lands at dir/Txtfiles/Donjons/donjon0.txt, the
			// path the test reads back.
			string dest = Path.Combine(game.dir, Path.GetRelativePath(root, file));
			Directory.CreateDirectory(Path.GetDirectoryName(dest));
			// File.Copy without overwrite throws if the file already exists in the run's
			// directory.
			File.Copy(file, dest);
		}
	}

	static string Placed(string prefix)
	{
		// FindObjectsOfType gives no fixed order, so the entries are sorted ordinally to make the
		// string comparable between visits; y is left out, e.g. "Mur0(Clone)@10,10".
		return string.Join(" ", UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith(prefix))
			.Select(g => g.name + "@" + g.transform.position.x + "," + g.transform.position.z).OrderBy(s => s, StringComparer.Ordinal));
	}

	/// <summary>A passage into the level, where the player stands (x, z).</summary>
	static string[] Entrance(string level, int x, int z)
	{
		// The trigger sends the player to the given level at 20,20 (the position checked after
		// entry), and the 3 second wait lets the new level load before the next command.
		return new[] { "spawn Entree Untagged " + x + " " + z + " ChangeZone BoxCollider", "set Entree BoxCollider.isTrigger True",
			"set Entree ChangeZone.changeMap True", "set Entree ChangeZone.newMap " + level, "set Entree ChangeZone.newCoords 20 20", "wait 3" };
	}

	[Fact]
	public void ADungeonIsBuiltFromItsMapSavedAndRebuiltOnReturn()
	{
		using (GameRun game = ProjectileTests.Run())
		{
			CopyData(game, "Txtfiles");
			game.NewGame("Bob", "Mage");
			game.Run(Entrance("Donjon", 0, 0));
			Assert.Equal("Donjon", Application.loadedLevelName);
			// The dungeon's map file is saved unchanged under the profile, next to a style file of
			// three lines.
			Assert.Equal(File.ReadAllText("Txtfiles/Donjons/donjon0.txt"), File.ReadAllText("Saves/Bob/Donjon_0_dungeon.sotm"));
			Assert.Equal(3, File.ReadAllLines("Saves/Bob/Donjon_0_dungeonStyle.sotm").Length);
			Assert.Equal(new Vector3(20, 1, 20), GameRun.Player.transform.position);
			// The three floor kinds are joined without a separator; the result is only compared
			// for equality after the return.
			string walls = Placed("Mur"), floors = Placed("Sol") + Placed("Moquette") + Placed("Couloir");
			Assert.Equal(40, walls.Split(' ').Length);
			Assert.Contains("Mur0(Clone)@10,10", walls);
			Assert.Equal("Coffre67-3@30,30", Placed("Coffre"));
			Assert.Equal("Gardien(Clone)70-4 Prisonnier(Clone) Squelette(Clone)68-13 Squelette(Clone)68-5",
				string.Join(" ", GameObject.FindGameObjectsWithTag("Creature").Select(g => g.name).OrderBy(s => s, StringComparer.Ordinal)));

			// a creature of the map hit by a fire ball from 10 units shows its damage and dies; a bookshelf opens
			GameObject squelette = GameObject.Find("Squelette(Clone)68-13");
			// At zero speed the skeleton stays where it is placed, so the click hits it.
			squelette.GetComponent<PNJ>().speed = 0;
			squelette.transform.position = new Vector3(140, 0.9f, 40);
			Voyage.WalkTo(game, 130, 40);
			game.Run("clickat 840 360", "wait 1");
			Assert.True(squelette.GetComponent<PNJ>().life <= 0);
			Assert.Contains("GUIText \"- ", game.Screen());
			Voyage.WalkTo(game, 20, 45);
			game.Run("clickon Bibliotheque(Clone)");
			Assert.Same(GameObject.Find("Bibliotheque(Clone)"), GameRun.Player.GetComponent<Inventory>().contenerOpened);
			game.Run("press Return", "clickon Bibliotheque(Clone)");
			// Puts the player back at the entry point, near the chest at 30,30.
			GameRun.Player.transform.position = new Vector3(20, 1, 20);
			game.Run("clickon Coffre67-3", "wait 0.5");
			Contener coffre = GameObject.Find("Coffre67-3").GetComponent<Contener>();
			Assert.True(coffre.alreadyOpened);
			// Gold and items are kept so the chest rebuilt on return can be compared with them.
			int gold = coffre.goldLooted;
			string loot = string.Join(",", coffre.objets);

			// the stairs lead out to the map and place the generator names
			GameRun.Player.transform.position = GameObject.Find("Escalier(Clone)").transform.position;
			game.Run("wait 3");
			Assert.Equal("Horn", Application.loadedLevelName);
			Assert.Equal(new Vector2(20, 20), new Vector2(GameRun.Player.transform.position.x, GameRun.Player.transform.position.z));

			game.Run(Entrance("Donjon", 20, 20));
			Assert.Equal("Donjon", Application.loadedLevelName);
			// Exact equality with the first visit's strings shows the rebuilt walls and floors
			// match the first layout, not a new one.
			Assert.Equal(walls, Placed("Mur"));
			Assert.Equal(floors, Placed("Sol") + Placed("Moquette") + Placed("Couloir"));
			coffre = GameObject.Find("Coffre67-3").GetComponent<Contener>();
			Assert.True(coffre.alreadyOpened);
			Assert.Equal(gold, coffre.goldLooted);
			Assert.Equal(loot, string.Join(",", coffre.objets));
			Assert.DoesNotContain(Engine.errors, e => e.Contains("DungeonGenerator") || e.Contains("Contener") || e.Contains("ChangeZone") || e.Contains("PNJ"));
		}
	}

	static Vector2 Cell(string name, float x, float z)
	{
		// Tiles are matched by exact float position; First throws if no tile is at that spot.
		GameObject tile = UnityEngine.Object.FindObjectsOfType<GameObject>().First(g => g.name == name && g.transform.position.x == x && g.transform.position.z == z);
		// The texture offset selects which part of the wall texture the tile shows, so it reveals
		// the cell each wall picked.
		return tile.renderer.material.mainTextureOffset;
	}

	[Fact]
	public void ATownIsBuiltFromItsMapAndItsWallsPickTheirCellsFromTheirNeighbours()
	{
		using (GameRun game = new GameRun())
		{
			CopyData(game, "Txtfiles");
			game.NewGame("Bob", "Mage");
			game.Run(Entrance("Village", 0, 0));
			// Another 6 seconds on top of the entrance's 3, so the town has finished building
			// before the pieces are counted.
			game.Run("wait 6");
			Assert.Equal("Village", Application.loadedLevelName);
			// Groups clones by their name without "(Clone)" and prints name=count in ordinal
			// order.
			Func<string> counts = () => string.Join(" ", UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name.EndsWith("(Clone)"))
				.GroupBy(g => g.name.Replace("(Clone)", "")).OrderBy(g => g.Key, StringComparer.Ordinal).Select(g => g.Key + "=" + g.Count()));
			Assert.Equal("Arbre=3 Barriere=5 BarriereVerticale=3 Chemin=11 CheminPrincipal=26 Eau=15 Facade=5 Facade2=4 Mur=24 Porte=1 Sable=15 Sol=154 Toit1=1 Toit2=3 Toit3=1", counts());
			Assert.Equal(new Vector3(40, 2.1f, -60), GameObject.Find("Porte(Clone)").transform.position);
			// an L of walls: corner, top middle, right end, left middle, bottom end
			Assert.Equal(new Vector2(0, 0.8f), Cell("Mur(Clone)", 20, -90));
			Assert.Equal(new Vector2(0.2f, 0.8f), Cell("Mur(Clone)", 30, -90));
			Assert.Equal(new Vector2(0.6f, 0.2f), Cell("Mur(Clone)", 40, -90));
			Assert.Equal(new Vector2(0, 0.6f), Cell("Mur(Clone)", 20, -100));
			Assert.Equal(new Vector2(0.8f, 0.8f), Cell("Mur(Clone)", 20, -110));
			// the facade: its left end, and the cell above the door
			Assert.Equal(new Vector2(0.25f, 0.5f), Cell("Facade(Clone)", 20, -50));
			Assert.Equal(new Vector2(0.5f, 0.875f), Cell("Facade(Clone)", 40, -50));
			// a wall with neighbours on its four sides takes the middle cell
			game.Run(new[] { "500 500", "510 500", "490 500", "500 510", "500 490" }.Select(at => "spawn Croix Untagged " + at + " WallsComplete MeshRenderer BoxCollider")
				.Concat(new[] { "wait 1" }).ToArray());
			Assert.Equal(new Vector2(0.2f, 0.6f), Cell("Croix", 500, 500));
			// Running the generator again from its menu adds a second set of walls: 24 becomes 48.
			game.Run("menu SimpleGenerator Generate the map");
			Assert.Contains(" Mur=48 ", counts());
			Assert.DoesNotContain(Engine.errors, e => e.Contains("Generator") || e.Contains("Complete"));
		}
	}
}
