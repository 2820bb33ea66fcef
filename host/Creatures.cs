using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The fight's part of what scenes and prefabs hold. A creature's scene object holds, besides the
/// scripts named at its spawn, a body (Rigidbody, collider, Timer, the text over its head,
/// Animation), its sprite planes, its "Perception" child (PerceptionBox, trigger sphere, layer 9)
/// and "AttackBox" child (AttackBox, Timer, trigger sphere), and the prefabs its fields name.
/// Creatures live on layer 9, which the sight checks of PerceptionBox and Skills see through.
/// Also: the loot bags, the grappling hook, the pet Fluffy and the final boss's arena.
/// </summary>
public static class Creatures
{
	public const float PerceptionRadius = 20f, AttackRadius = 10f, BodyRadius = 1.5f;

	static bool prefab;

	/// <summary>The prefabs of the fight that fields name (null for the others).</summary>
	public static GameObject NamedPrefab(string name)
	{
		GameObject go;
		if (name == "contener" || name == "sacButin")
		{
			// a loot bag: a creature's (PNJ.contener) or one that SaveLoad puts back in a saved level
			go = Game.Prefab(name, typeof(Contener), typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource));
			if (name == "sacButin") go.tag = "Loot";
		}
		else if (name == "grapin")
		{
			go = Game.Prefab(name, typeof(Grapin));
			Grapin grapin = go.GetComponent<Grapin>();
			grapin.chaine = Game.NamedPrefab("chaine");
			grapin.tetePush = Game.NamedPrefab("tetePush");
			grapin.teteGrip = Game.Prefab("teteGrip", typeof(GrapinTete), typeof(SphereCollider), typeof(MeshRenderer));
			grapin.teteGrip.GetComponent<SphereCollider>().isTrigger = true;
			grapin.teteGrip.GetComponent<SphereCollider>().radius = 2.5f;
		}
		else if (name == "fluffy")
		{
			// Thunder's pet: a creature of the player's side; its lines are named after their fields
			go = Game.Prefab("- Fluffy", typeof(PNJ), typeof(Fluffy));
			go.tag = "Creature";
			go.GetComponent<PNJ>().nameOf = "Fluffy";
			go.GetComponent<PNJ>().playerFaction = true;
			Outfit(go, true);
			Fluffy fluffy = go.GetComponent<Fluffy>();
			foreach (FieldInfo f in typeof(Fluffy).GetFields())
				if (f.FieldType == typeof(string[])) f.SetValue(fluffy, new[] { "Fluffy." + f.Name + "[0]" });
		}
		else
			return null;
		return go;
	}

	/// <summary>The creatures' and bosses' life bars (empty, full), named so that the screen shows them.</summary>
	public static void LifeBars(StatsPlayer stats)
	{
		for (int i = 0; i < 2; i++)
		{
			stats.mobEmptyFull[i].name = "StatsPlayer.mobEmptyFull[" + i + "]";
			stats.bossEmptyFull[i].name = "StatsPlayer.bossEmptyFull[" + i + "]";
		}
	}

	/// <summary>
	/// What Unity's serializer and the scene give a placed object: no null array or string, the
	/// text prefab of its overhead messages, and a creature's outfit.
	/// </summary>
	public static void SceneObject(GameObject go)
	{
		MessageDisplayOverHead head = go.GetComponent<MessageDisplayOverHead>();
		if (head != null && head.textGUI == null) head.textGUI = Game.NamedPrefab("textGUI");
		if (go.GetComponent<PNJ>() != null) Outfit(go);
	}

	/// <summary>Outfits a creature of the scene, or a creature prefab (its children are then prefab parts too).</summary>
	public static void Outfit(GameObject go, bool isPrefab = false)
	{
		prefab = isPrefab;
		go.layer = 9;
		Add(go, typeof(Rigidbody), typeof(CapsuleCollider), typeof(Timer), typeof(MessageDisplayOverHead), typeof(Animation), typeof(AudioSource));
		go.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		go.GetComponent<CapsuleCollider>().radius = BodyRadius;
		go.GetComponent<AudioSource>().playOnAwake = false;
		PNJ pnj = go.GetComponent<PNJ>();
		// drawn with its twelve direction materials: the atlas fields stay empty
		pnj.atlasTexture = null;
		pnj.atlasTextures = new Texture2D[0];
		pnj.idle = Part(go, "Idle");
		pnj.walk = Part(go, "Walk");
		pnj.attack = Part(go, "Attack");

		GameObject perception = Part(go, "Perception", typeof(PerceptionBox), typeof(SphereCollider));
		perception.GetComponent<SphereCollider>().isTrigger = true;
		perception.GetComponent<SphereCollider>().radius = PerceptionRadius;
		GameObject attack = Part(go, "AttackBox", typeof(AttackBox), typeof(Timer), typeof(SphereCollider));
		attack.GetComponent<SphereCollider>().isTrigger = true;
		attack.GetComponent<SphereCollider>().radius = AttackRadius;

		if (go.GetComponent<CorpsPieces>() != null) BodyPieces(go);
		foreach (Component c in go.GetComponentsInChildren(typeof(MonoBehaviour), true))
			Serialized(c);
		if (go.GetComponent<BossFinalWLBPattern>() != null) Arena(go.GetComponent<BossFinalWLBPattern>());
	}

	static void Add(GameObject go, params Type[] types)
	{
		foreach (Type t in types)
			if (go.GetComponent(t) == null) Game.Fill(go.AddComponent(t));
	}

	/// <summary>A child of the creature on its layer, with a renderer and a mesh when it is a sprite plane.</summary>
	static GameObject Part(GameObject parent, string name, params Type[] components)
	{
		GameObject go = prefab ? Engine.CreatePrefab(name) : new GameObject(name);
		go.layer = 9;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		if (components.Length == 0) components = new[] { typeof(MeshRenderer), typeof(MeshFilter) };
		foreach (Type t in components) Game.Fill(go.AddComponent(t));
		return go;
	}

	/// <summary>The "CorpsPieces" child and its pieces, as the player's.</summary>
	public static void BodyPieces(GameObject go)
	{
		GameObject corps = Part(go, "CorpsPieces", typeof(MeshRenderer));
		CorpsPieces pieces = go.GetComponent<CorpsPieces>();
		foreach (FieldInfo f in typeof(CorpsPieces).GetFields())
			if (f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(pieces) == null)
				f.SetValue(pieces, Part(corps, f.Name, typeof(MeshRenderer)));
	}

	/// <summary>
	/// As a scene's serialized values: no array or string is null, and each prefab field holds a
	/// prefab of its name. Fields that name objects of the scene (targetToFollow) stay empty.
	/// </summary>
	static void Serialized(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(GameObject) && !f.IsNotSerialized && (GameObject)f.GetValue(c) == null && f.Name != "targetToFollow")
				f.SetValue(c, Game.NamedPrefab(f.Name));
	}

	/// <summary>
	/// The final boss's arena: two trap doors (ae, a hurtbox child and a passage child that blocks
	/// the player), the spawners of the fists and lasers, and the two ghosts that give hints.
	/// </summary>
	static void Arena(BossFinalWLBPattern boss)
	{
		Vector3 p = boss.transform.position;
		boss.trappesPattern = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject trappe = Game.Place("Trappe" + i, "Untagged", p + new Vector3(-10 + 20 * i, 0, -10), typeof(ae), typeof(MeshRenderer));
			trappe.GetComponent<ae>().nombreCases = new Vector2(2, 1);
			GameObject hurt = Part(trappe, "Hurtbox", typeof(BoxCollider));
			hurt.GetComponent<BoxCollider>().isTrigger = true;
			Part(trappe, "Passage", typeof(BoxCollider));
			boss.trappesPattern[i] = trappe;
		}
		boss.spawnerPoing = new[] { Game.Place("SpawnerPoing0", "Untagged", p + new Vector3(-5, 0, 0)), Game.Place("SpawnerPoing1", "Untagged", p + new Vector3(5, 0, 0)) };
		boss.spawnerLazers = new[] { Game.Place("SpawnerLazer0", "Untagged", p + new Vector3(-10, 0, 0)), Game.Place("SpawnerLazer1", "Untagged", p + new Vector3(10, 0, 0)) };
		boss.fantomes = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			boss.fantomes[i] = Game.Place("Fantome" + i, "Untagged", p + new Vector3(-20 + 40 * i, 0, 0), typeof(Timer), typeof(MessageDisplayOverHead));
		}
	}
}
