using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes of the map builders as Unity would load them: a dungeon or a cave (DungeonGenerator, maps in
/// Txtfiles/Donjons/ and Txtfiles/Grottes/) and a town (SimpleGenerator, map Txtfiles/village.txt), with the
/// prefabs their fields name (blank art; creatures, chests, stairs and tiles with the components the code looks up).
/// </summary>
public static class Generators
{
	public const string TownMap = "Txtfiles/village.txt";

	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Engine.CreatePrefab(name);
		foreach (Type t in components) go.AddComponent(t);
		foreach (Component c in go.GetComponents(typeof(Component))) Game.Fill(c);
		return go;
	}

	static GameObject[] Tiles(string name, int count)
	{
		GameObject[] tiles = new GameObject[count];
		for (int i = 0; i < count; i++) tiles[i] = Prefab(name + i, typeof(MeshRenderer));
		return tiles;
	}

	/// <summary>A creature: PNJ with its timers and sounds, a body and its perception and attack fields.</summary>
	static GameObject Creature(string name, int boss)
	{
		GameObject go = Prefab(name, typeof(PNJ), typeof(Timer), typeof(AudioSource), typeof(Animation), typeof(CapsuleCollider), typeof(Rigidbody), typeof(MeshRenderer));
		go.tag = "Creature";
		go.GetComponent<Rigidbody>().isKinematic = true;
		go.GetComponent<AudioSource>().playOnAwake = false;
		PNJ pnj = go.GetComponent<PNJ>();
		pnj.boss = boss;
		pnj.nameOf = name;
		pnj.contener = Game.NamedPrefab("contener");
		// Unity gives a serialized array that the inspector left empty an empty array.
		foreach (FieldInfo f in typeof(PNJ).GetFields())
			if (f.FieldType.IsArray && f.GetValue(pnj) == null) f.SetValue(pnj, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
		pnj.attack = Child(go, "Attack", typeof(MeshFilter), typeof(MeshRenderer));
		pnj.idle = Child(go, "Idle", typeof(MeshFilter), typeof(MeshRenderer));
		pnj.walk = Child(go, "Walk", typeof(MeshFilter), typeof(MeshRenderer));
		foreach (GameObject plane in new[] { pnj.attack, pnj.idle, pnj.walk })
			plane.GetComponent<MeshFilter>().sharedMesh = new Mesh { uv = new Vector2[4] };
		Child(go, "Perception", typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true;
		Child(go, "AttackBox", typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true;
		return go;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject child = Prefab(name, components);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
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
		g.biblio = Tiles("Bibliotheque", 1);
		g.water = Tiles("Eau", 1);
		g.diversObjetsSol = new GameObject[0];
		GameObject lanceur = Prefab("Lanceur", typeof(Trap), typeof(Timer), typeof(MeshRenderer));
		lanceur.GetComponent<Trap>().projectiles = new[] { Game.NamedPrefab("fireball") };
		g.magicLaunchers = new[] { lanceur };
		g.spawn = Prefab("Spawn");
		g.playerToSpawn = Game.playerPrefab;
		g.enemies = new[] { Creature("Squelette", -1) };
		g.npc = new[] { Creature("Prisonnier", -1) };
		g.boss = new[] { Creature("Gardien", 1) };
		g.nombreNPC = 1;
		g.nombreBoss = 1;
		g.levelMin = 1;
		g.levelMax = 3;
		GameObject coffre = Prefab("Coffre", typeof(Contener), typeof(AudioSource), typeof(BoxCollider), typeof(MeshRenderer));
		coffre.GetComponent<AudioSource>().playOnAwake = false;
		Contener c = coffre.GetComponent<Contener>();
		c.possibleLoots = new string[0];
		c.maxLoots = new int[0];
		c.hasToLoot = new string[0];
		g.coffres = new[] { coffre };
		g.possibleLoots = new[] { "fioleVide", "epeeFer" };
		g.goldMin = 1;
		g.goldMax = 1000;
		GameObject escalier = Prefab("Escalier", typeof(ChangeZone), typeof(BoxCollider), typeof(MeshRenderer));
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
		g.sable = Prefab("Sable", typeof(MeshRenderer));
		g.eau = Prefab("Eau", typeof(MeshRenderer));
		g.cheminPrincipal = Prefab("CheminPrincipal", typeof(MeshRenderer));
		g.chemin2 = Prefab("Chemin", typeof(MeshRenderer));
		g.solBase = Prefab("Sol", typeof(MeshRenderer));
		g.arbre = Prefab("Arbre", typeof(MeshRenderer), typeof(BoxCollider));
		g.barriere = Prefab("Barriere", typeof(MeshRenderer), typeof(BoxCollider));
		g.barriereVerticale = Prefab("BarriereVerticale", typeof(MeshRenderer), typeof(BoxCollider));
		g.toit1 = Prefab("Toit1", typeof(MeshRenderer));
		g.toit2 = Prefab("Toit2", typeof(MeshRenderer));
		g.toit3 = Prefab("Toit3", typeof(MeshRenderer));
		g.bordureMaison1 = Prefab("Facade", typeof(MeshRenderer), typeof(BoxCollider), typeof(FacadeComplete));
		g.bordureMaison2 = Prefab("Facade2", typeof(MeshRenderer), typeof(BoxCollider), typeof(FacadeComplete));
		g.mur1 = Prefab("Mur", typeof(MeshRenderer), typeof(BoxCollider), typeof(WallsComplete));
		g.porte = Prefab("Porte", typeof(MeshRenderer), typeof(BoxCollider), typeof(ChangeZone));
		g.porte.GetComponent<BoxCollider>().isTrigger = true;
		g.bordureMaison1.GetComponent<FacadeComplete>().porte = new bool[0];
		g.bordureMaison2.GetComponent<FacadeComplete>().porte = new bool[0];
	}
}
