using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: builds the objects that the scenes and prefabs would
/// hold (art fields get blank placeholders) and loads the first scene.
/// </summary>
public static class Game
{
	public const int ArtArrayLength = 40;
	public static GameObject playerPrefab, spawnerPrefab;
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>What the typed commands placed in each level (spawn, then set): the level holds it again each time it loads.</summary>
	public static readonly Dictionary<string, List<Action>> typedObjects = new Dictionary<string, List<Action>>();
	static readonly HashSet<string> typedNames = new HashSet<string>();

	/// <summary>Starts the game as Unity would: the MainMenu scene and its first frame.</summary>
	public static void Start()
	{
		Engine.Reset();
		prefabs.Clear();
		typedObjects.Clear();
		typedNames.Clear();
		Engine.levels = new List<string> { "MainMenu", "AcademieMage", "Horn", "WLBStart", "DM-Forts" };
		Engine.sceneBuilder = BuildScene;
		playerPrefab = PlayerPrefab();
		spawnerPrefab = SpawnerPrefab(false);
		Engine.LoadLevel("MainMenu");
		Engine.Frame();
	}

	// ---- scenes ----
	static void BuildScene(string level)
	{
		MainCamera();
		if (level == "MainMenu")
		{
			GameObject menu = Place("- MainMenu", "Untagged", Vector3.zero, typeof(MainMenu), typeof(Timer), typeof(SaveLoad));
			menu.GetComponent<MainMenu>().spawner = spawnerPrefab;
			GameObject music = Place("- Music", "Untagged", Vector3.zero, typeof(Music), typeof(AudioSource));
			music.GetComponent<AudioSource>().playOnAwake = false;
			Texture2D[] classes = new Texture2D[4];
			for (int i = 0; i < classes.Length; i++) classes[i] = new Texture2D(1, 1) { name = "MainMenu.imagesClasses[" + i + "]" };
			menu.GetComponent<MainMenu>().imagesClasses = classes;
		}
		else if (level == "DM-Forts")
			Deathmatch();
		else if (level == "Donjon" || level == "Grotte")
			Generators.Dungeon(level == "Grotte");
		else if (level == "Village")
			Generators.Town();
		else
		{
			GameObject spawner = Place("- Spawner", "Untagged", Vector3.zero, typeof(Spawner));
			spawner.GetComponent<Spawner>().playerPrefab = playerPrefab;
			spawner.GetComponent<Spawner>().fromMenu = true;
			Levels.Build(level);
		}
		List<Action> typed;
		if (typedObjects.TryGetValue(level, out typed))
			foreach (Action a in typed) a();
	}

	/// <summary>Does a typed placing (or a value of a typed object) and keeps it in the running level.</summary>
	public static void Typed(string name, Action a)
	{
		typedNames.Add(Application.loadedLevelName + "/" + name);
		List<Action> typed;
		if (!typedObjects.TryGetValue(Application.loadedLevelName, out typed))
			typedObjects[Application.loadedLevelName] = typed = new List<Action>();
		typed.Add(a);
		a();
	}

	public static bool IsTyped(string name) { return typedNames.Contains(Application.loadedLevelName + "/" + name); }

	/// <summary>The deathmatch arena: the master Spawner that spawns the players and their cameras, and two spawn points face to face.</summary>
	static void Deathmatch()
	{
		Spawner master = Place("- Spawner Master", "Untagged", Vector3.zero, typeof(Spawner)).GetComponent<Spawner>();
		master.multiplayer = true;
		master.multiMaster = true;
		master.playerPrefab = playerPrefab;
		master.cameraMulti = Prefab("cameraMulti", typeof(Camera), typeof(CameraPlayer));
		master.icones = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		master.players = new GameObject[0];
		Place("Spawn point 1", "Spawner", new Vector3(0, 0, 9));
		Place("Spawn point 2", "Spawner", new Vector3(0, 0, -9));
	}

	static void MainCamera()
	{
		GameObject cam = Place("Main Camera", "MainCamera", new Vector3(0, 100, 0), typeof(Camera), typeof(CameraPlayer), typeof(AudioListener));
		cam.transform.eulerAngles = new Vector3(90, 0, 0);
	}

	/// <summary>A scene object with its components, art placeholders, a renderer and a collider.</summary>
	public static GameObject Place(string name, string tag, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		Equip(go, components);
		Creatures.SceneObject(go);
		return go;
	}

	static void Equip(GameObject go, Type[] components)
	{
		foreach (Type t in components) go.AddComponent(t);
		foreach (Type t in components)
			foreach (Type part in PartsUsed(t))
				if (go.GetComponent(part) == null) go.AddComponent(part == typeof(Renderer) ? typeof(MeshRenderer) : part);
		foreach (Component c in go.GetComponents(typeof(Component))) Fill(c);
	}

	/// <summary>The engine's shortcuts to an object's sound and look: a script that calls them plays or tints through its own object.</summary>
	static readonly MethodInfo[] shortcuts =
	{
		typeof(Component).GetProperty("audio").GetGetMethod(), typeof(GameObject).GetProperty("audio").GetGetMethod(),
		typeof(Component).GetProperty("renderer").GetGetMethod(), typeof(GameObject).GetProperty("renderer").GetGetMethod(),
	};
	static readonly Dictionary<Type, HashSet<Type>> partsUsed = new Dictionary<Type, HashSet<Type>>();

	/// <summary>
	/// What a script reaches through the shortcuts `audio` and `renderer` (in its code, its base scripts' and its
	/// coroutines'): its prefab holds an AudioSource and a renderer for it, as a chest holds the source of its sounds.
	/// </summary>
	static HashSet<Type> PartsUsed(Type script)
	{
		HashSet<Type> parts;
		if (partsUsed.TryGetValue(script, out parts)) return parts;
		parts = new HashSet<Type>();
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		if (typeof(MonoBehaviour).IsAssignableFrom(script) && script != typeof(MonoBehaviour))
		{
			parts.UnionWith(PartsUsed(script.BaseType));
			foreach (Type nested in script.GetNestedTypes(all)) parts.UnionWith(PartsUsed(nested));
		}
		if (script.Assembly != typeof(MonoBehaviour).Assembly)
			foreach (MethodBase m in script.GetMethods(all).Concat<MethodBase>(script.GetConstructors(all)))
			{
				byte[] il = m.GetMethodBody() == null ? new byte[0] : m.GetMethodBody().GetILAsByteArray();
				// call or callvirt of a member of another assembly (a MemberRef token, 0x0A……)
				for (int i = 0; i + 4 < il.Length; i++)
					if ((il[i] == 0x28 || il[i] == 0x6F) && il[i + 4] == 0x0A)
					{
						MethodBase called;
						try { called = m.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1)); }
						catch (ArgumentException) { continue; }
						if (Array.IndexOf(shortcuts, called) >= 0) parts.Add(((MethodInfo)called).ReturnType);
					}
			}
		partsUsed[script] = parts;
		return parts;
	}

	// ---- prefabs ----
	public static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Engine.CreatePrefab(name);
		Equip(go, components);
		return go;
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Engine.CreatePrefab(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		Equip(go, components);
		return go;
	}

	static GameObject SpawnerPrefab(bool fromMenu)
	{
		GameObject go = Prefab("- Spawner", typeof(Spawner));
		go.GetComponent<Spawner>().playerPrefab = playerPrefab;
		go.GetComponent<Spawner>().fromMenu = fromMenu;
		return go;
	}

	// Classes sets the class before StatsPlayer and Skills start; Skills reads C before StatsPlayer opens the sheet (both toggle it)
	static readonly Type[] playerComponents =
	{
		typeof(InputC), typeof(Switches), typeof(Inventory), typeof(InfoItem), typeof(Hotbar), typeof(Timer),
		typeof(TimeSotm), typeof(MainMenu), typeof(InGameGUI), typeof(SaveLoad), typeof(InfoQuest), typeof(Classes), typeof(Skills), typeof(StatsPlayer),
		typeof(Deplacement), typeof(_Script.Equipement), typeof(GameMaster), typeof(AudioPlayer), typeof(CurseurSouris), typeof(MessageDisplay),
		typeof(MessageDisplayOverHead), typeof(Artisanat), typeof(DevPannel), typeof(firstPlay), typeof(CorpsPieces),
		typeof(Rigidbody), typeof(AudioSource), typeof(CapsuleCollider), typeof(MeshRenderer), typeof(Animation),
	};

	static GameObject PlayerPrefab()
	{
		GameObject p = Prefab("- Player", playerComponents);
		p.tag = "Player";
		p.layer = 8;
		p.GetComponent<MainMenu>().onPlayer = true;
		p.GetComponent<SaveLoad>().onPlayer = true;
		p.GetComponent<MainMenu>().displayed = false;
		p.GetComponent<Deplacement>().canMove = true;
		// every class knows the simple strike that Skills.Start binds; Fire Danse throws in all directions (its tooltip); a corpse per class
		p.GetComponent<Skills>().cacArcherSkills[0] = true;
		p.GetComponent<Skills>().angleOnFireball = true;
		p.GetComponent<StatsPlayer>().corps = new[] { NamedPrefab("corps0"), NamedPrefab("corps1"), NamedPrefab("corps2"), NamedPrefab("corps3") };
		p.GetComponent<AudioSource>().playOnAwake = false;
		// The body reaches the height the scenes' shots fly at (traps shoot at 3).
		p.GetComponent<CapsuleCollider>().center = new Vector3(0, 1.5f, 0);
		p.GetComponent<CapsuleCollider>().height = 4;
		p.GetComponent<Inventory>().inventaireCoffrePerso = new string[12]; // the personal chest's cells, as the inspector sizes them
		Fill(p.GetComponent<Inventory>());
		// The cheat panel's password is the developers' own and isn't shipped: the panel stays shut until one is set.
		p.GetComponent<DevPannel>().password = null;
		p.GetComponent<Timer>().startedTime = new float[0];
		GameObject action = Child(p, "ActionField", typeof(SphereCollider));
		action.layer = 8;
		action.GetComponent<SphereCollider>().isTrigger = true;
		action.GetComponent<SphereCollider>().radius = 3f;
		Child(p, "Lumière", typeof(Light));
		GameObject corps = Child(p, "CorpsPieces");
		CorpsPieces pieces = p.GetComponent<CorpsPieces>();
		foreach (FieldInfo f in typeof(CorpsPieces).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(pieces, Child(corps, f.Name, typeof(MeshRenderer)));
		foreach (Component c in p.GetComponents(typeof(MonoBehaviour))) PrefabFields(c);
		p.GetComponent<InfoQuest>().checkBoxOn.name = "checkBoxOn"; // the journal's ticks, named so that the screen shows them
		p.GetComponent<InfoQuest>().checkBoxOff.name = "checkBoxOff";
		Creatures.LifeBars(p.GetComponent<StatsPlayer>());
		return p;
	}

	/// <summary>The player's fields that name prefabs (the others hold what the game sets while it runs).</summary>
	static readonly string[] playerPrefabFields = { "textGUI", "corpsMulti", "icePrison", "fireShieldGO", "sacButin", "dropBag" };

	/// <summary>The prefabs that a component's GameObject fields name: each a blank object with what its users look up.</summary>
	static void PrefabFields(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			bool prefab = c is Skills || System.Array.IndexOf(playerPrefabFields, f.Name) >= 0;
			if (prefab && f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(c) == null)
				f.SetValue(c, NamedPrefab(f.Name));
			else if (f.FieldType == typeof(GameObject[]) && f.GetValue(c) == null)
				f.SetValue(c, new GameObject[0]);
		}
	}

	static readonly HashSet<string> projectiles = new HashSet<string>
	{
		"arrow", "knockArrow", "daggerHit", "knife", "fireball", "fireballRound", "fireWallPart", "iceBolt", "freezeBolt",
		"patinoire", "vortex", "thunderBolt", "orage", "piegeLoup", "poing", "lazer",
	};

	/// <summary>The projectiles that a skill places where they stay (a wall, a rink, a storm, a trap).</summary>
	static readonly HashSet<string> placed = new HashSet<string> { "fireWallPart", "patinoire", "orage", "piegeLoup" };

	public static GameObject NamedPrefab(string name)
	{
		GameObject go;
		if (prefabs.TryGetValue(name, out go)) return go;
		if (projectiles.Contains(name))
		{
			go = Prefab(name, typeof(Projectile), typeof(SphereCollider), typeof(Rigidbody), typeof(MeshRenderer));
			go.GetComponent<SphereCollider>().isTrigger = true;
			go.GetComponent<SphereCollider>().radius = 2.5f; // reaches the bodies from the heights shots fly at (traps shoot from 3)
			go.GetComponent<Rigidbody>().isKinematic = true;
			if (placed.Contains(name)) go.GetComponent<Projectile>().speed = 0;
			// Skills.Vortex gives its vortex no launcher and no faction: the prefab holds the player's factions
			if (name == "vortex") go.GetComponent<Projectile>().playerFaction = go.GetComponent<Projectile>().npcFaction = true;
		}
		else if (name == "textGUI")
			go = Prefab(name, typeof(GUIText), typeof(TextOverObject));
		else if (name == "feuDeCamp")
		{
			// the campfire of the fire kit and the survival skill: a cooking station
			go = Prefab(name, typeof(Crafting), typeof(BoxCollider), typeof(MeshRenderer));
			go.GetComponent<Crafting>().cooking = true;
		}
		else if (name == "dropBag")
		{
			// the bag the inventory's "Deposer" leaves on the ground: a container, saved with the loot
			go = Prefab(name, typeof(Contener), typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource));
			go.tag = "Loot";
		}
		else
			go = Creatures.NamedPrefab(name) ?? Prefab(name, typeof(MeshRenderer));
		prefabs[name] = go;
		return go;
	}

	// ---- blank art ----
	static bool Art(Type t)
	{
		return typeof(Texture).IsAssignableFrom(t) || t == typeof(AudioClip) || t == typeof(Material) || t == typeof(GUISkin) || t == typeof(Font);
	}

	static UnityEngine.Object Blank(Type t, string name)
	{
		if (t == typeof(AudioClip)) return new AudioClip { name = name };
		if (t == typeof(Material)) return new Material((Shader)null);
		if (t == typeof(GUISkin)) return ScriptableObject.CreateInstance<GUISkin>();
		if (t == typeof(Font)) return new Font();
		return new Texture2D(1, 1);
	}

	/// <summary>Gives every art field of a component that the scene would fill a blank placeholder (sounds are named after their field).</summary>
	public static void Fill(Component c)
	{
		if (c is Renderer && ((Renderer)c).sharedMaterial == null) ((Renderer)c).sharedMaterial = new Material((Shader)null);
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			string name = c.GetType().Name + "." + f.Name;
			if (Art(t))
			{
				if ((UnityEngine.Object)f.GetValue(c) == null) f.SetValue(c, Blank(t, name));
			}
			else if (t.IsArray && Art(t.GetElementType()))
			{
				System.Array a = (System.Array)f.GetValue(c);
				if (a == null || a.Length == 0) a = System.Array.CreateInstance(t.GetElementType(), ArtArrayLength);
				for (int i = 0; i < a.Length; i++)
					if ((UnityEngine.Object)a.GetValue(i) == null) a.SetValue(Blank(t.GetElementType(), name + "[" + i + "]"), i);
				f.SetValue(c, a);
			}
			// As Unity's serializer: a public string or array is never null in a scene or prefab, nor a string in an array.
			else if (t == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			else if (t.IsArray && f.GetValue(c) == null) f.SetValue(c, System.Array.CreateInstance(t.GetElementType(), 0));
			else if (t == typeof(string[])) Array.ConvertAll((string[])f.GetValue(c), x => x ?? "").CopyTo((string[])f.GetValue(c), 0);
		}
	}
}
