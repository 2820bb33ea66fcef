/*
 * Builds the generated levels for Game.BuildScene: Dungeon places a DungeonGenerator, with its
 * cave flag set for Grotte, and Town places a SimpleGenerator. Each then fills its generator's
 * fields with prefabs. Game.Prefab makes a new prefab on every call, so the tiles, creatures,
 * chest and stairs here are rebuilt each time such a level loads. The fireball comes instead from
 * Game.NamedPrefab's cache.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes of the map builders as Unity would load them: a dungeon or a cave (DungeonGenerator, maps in
/// Txtfiles/Donjons/ and Txtfiles/Grottes/) and a town (SimpleGenerator, map Txtfiles/village.txt), with the
/// prefabs their fields name (blank art; creatures, chests, stairs and tiles with the components the code looks up).
/// </summary>
public static class Generators
{
	public const string TownMap = "Txtfiles/village.txt";

	static GameObject[] Tiles(string name, int count)
	{
		GameObject[] tiles = new GameObject[count];
		// Each tile is named after its index: Tiles("Sol", 2) gives Sol0 and Sol1, each holding
		// only a MeshRenderer.
		for (int i = 0; i < count; i++) tiles[i] = Game.Prefab(name + i, typeof(MeshRenderer));
		return tiles;
	}

	/// <summary>A creature: PNJ with the outfit of a spawned one (its body, its perception and attack fields, the prefabs its fields name).</summary>
	static GameObject Creature(string name, int boss)
	{
		GameObject go = Game.Prefab(name, typeof(PNJ), typeof(MeshRenderer));
		go.tag = "Creature";
		// With isPrefab true, Outfit builds the creature's body parts through Engine.CreatePrefab
		// rather than as new scene objects.
		Creatures.Outfit(go, true);
		// The boss value is passed through unchanged: -1 for the enemy and the prisoner, 1 for the
		// guardian.
		go.GetComponent<PNJ>().boss = boss;
		go.GetComponent<PNJ>().nameOf = name;
		return go;
	}

	public static void Dungeon(bool grotte)
	{
		GameObject go = Game.Place("- DungeonGenerator", "Untagged", Vector3.zero, typeof(DungeonGenerator));
		DungeonGenerator g = go.GetComponent<DungeonGenerator>();
		g.grotte = grotte;
		g.mapAssociee = "Horn";
		g.coordAssociee = new Vector2(20, 20);
		g.sols = Tiles("Sol", 2);
		g.moquettes = Tiles("Moquette", 2);
		g.solsCorridor = Tiles("Couloir", 2);
		g.murs = Tiles("Mur", 1);
		// a bookshelf as the game's: a container of books
		g.biblio = new[] { Game.Prefab("Bibliotheque", typeof(Contener), typeof(Bibliotheque), typeof(BoxCollider), typeof(MeshRenderer)) };
		g.biblio[0].tag = "Contener";
		g.water = Tiles("Eau", 1);
		g.diversObjetsSol = new GameObject[0];
		GameObject lanceur = Game.Prefab("Lanceur", typeof(Trap), typeof(Timer), typeof(MeshRenderer));
		// The trap's projectile is the cached "fireball" from Game.NamedPrefab, a kinematic
		// trigger Projectile built there.
		lanceur.GetComponent<Trap>().projectiles = new[] { Game.NamedPrefab("fireball") };
		g.magicLaunchers = new[] { lanceur };
		g.spawn = Game.Prefab("Spawn");
		g.playerToSpawn = Game.playerPrefab;
		// Each list holds a single prefab: one enemy kind, one NPC kind and one boss kind.
		g.enemies = new[] { Creature("Squelette", -1) };
		g.npc = new[] { Creature("Prisonnier", -1) };
		g.boss = new[] { Creature("Gardien", 1) };
		g.nombreNPC = 1;
		g.nombreBoss = 1;
		g.levelMin = 1;
		g.levelMax = 3;
		GameObject coffre = Game.Prefab("Coffre", typeof(Contener), typeof(AudioSource), typeof(BoxCollider), typeof(MeshRenderer));
		coffre.GetComponent<AudioSource>().playOnAwake = false;
		Contener c = coffre.GetComponent<Contener>();
		// The chest prefab's own loot lists are set empty; the loot names and the gold range from
		// 1 to 1000 are set on the generator below.
		c.possibleLoots = new string[0];
		c.maxLoots = new int[0];
		c.hasToLoot = new string[0];
		g.coffres = new[] { coffre };
		g.possibleLoots = new[] { "fioleVide", "epeeFer" };
		g.goldMin = 1;
		g.goldMax = 1000;
		GameObject escalier = Game.Prefab("Escalier", typeof(ChangeZone), typeof(BoxCollider), typeof(MeshRenderer));
		// The stairs' 4×4×4 box is a trigger, so the player passes into it instead of being
		// stopped by it.
		escalier.GetComponent<BoxCollider>().isTrigger = true;
		escalier.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		g.escalierUp = escalier;
	}

	public static void Town()
	{
		GameObject go = Game.Place("- SimpleGenerator", "Untagged", Vector3.zero, typeof(SimpleGenerator));
		SimpleGenerator g = go.GetComponent<SimpleGenerator>();
		g.file = TownMap;
		g.dimensions = 16;
		g.sable = Game.Prefab("Sable", typeof(MeshRenderer));
		g.eau = Game.Prefab("Eau", typeof(MeshRenderer));
		g.cheminPrincipal = Game.Prefab("CheminPrincipal", typeof(MeshRenderer));
		g.chemin2 = Game.Prefab("Chemin", typeof(MeshRenderer));
		g.solBase = Game.Prefab("Sol", typeof(MeshRenderer));
		g.arbre = Game.Prefab("Arbre", typeof(MeshRenderer), typeof(BoxCollider));
		g.barriere = Game.Prefab("Barriere", typeof(MeshRenderer), typeof(BoxCollider));
		g.barriereVerticale = Game.Prefab("BarriereVerticale", typeof(MeshRenderer), typeof(BoxCollider));
		g.toit1 = Game.Prefab("Toit1", typeof(MeshRenderer));
		g.toit2 = Game.Prefab("Toit2", typeof(MeshRenderer));
		g.toit3 = Game.Prefab("Toit3", typeof(MeshRenderer));
		g.bordureMaison1 = Game.Prefab("Facade", typeof(MeshRenderer), typeof(BoxCollider), typeof(FacadeComplete));
		g.bordureMaison2 = Game.Prefab("Facade2", typeof(MeshRenderer), typeof(BoxCollider), typeof(FacadeComplete));
		g.mur1 = Game.Prefab("Mur", typeof(MeshRenderer), typeof(BoxCollider), typeof(WallsComplete));
		// The door is a trigger holding ChangeZone, like the dungeon's stairs.
		g.porte = Game.Prefab("Porte", typeof(MeshRenderer), typeof(BoxCollider), typeof(ChangeZone));
		g.porte.GetComponent<BoxCollider>().isTrigger = true;
		g.bordureMaison1.GetComponent<FacadeComplete>().porte = new bool[0];
		g.bordureMaison2.GetComponent<FacadeComplete>().porte = new bool[0];
	}
}
