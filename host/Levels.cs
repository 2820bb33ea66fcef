/*
 * Builds the Tyluri scene's interactive objects, lights, sounds and trigger zones when Build is
 * given that level's name, and does nothing for any other level. Every object goes through Objet,
 * which passes a name, a tag, a ground position at y 0 and a component list to Game.Place. Porte
 * and Zone are wrappers that add a door's or a trigger zone's usual components. Build then fills
 * in the fields of the returned components, so each object's setup runs after Place has attached
 * them.
 */
using System;
using UnityEngine;

/// <summary>
/// The objects that a few scenes hold beside the camera and the spawner: Tyluri, a town with what a
/// level saves (a door, a chest, a lever, a pick-up, a cracked wall, a villager), its lights, water,
/// fountain, a cave (dark zones), a tavern (its music) and the passage back to the academy.
/// </summary>
public static class Levels
{
	public static void Build(string level)
	{
		if (level != "Tyluri") return;
		// The scene needs a camera tagged MainCamera; FindWithTag returns null otherwise, and
		// AddComponent then throws.
		GameObject.FindWithTag("MainCamera").AddComponent<Eclairage>();

		Porte("Porte_Maison", 10, 10);
		Door cellier = Porte("Porte_Cellier", 20, -20).GetComponent<Door>();
		// cleCrypteGardes is an item id of the catalogue, and Door.Open checks the player's
		// inventory for it.
		cellier.locked = true;
		cellier.key = "cleCrypteGardes";
		GameObject coffre = Objet("Coffre_Maison", "Contener", -10, 10, typeof(Contener), typeof(BoxCollider), typeof(MeshRenderer));
		// The slot arrays have the same length of four; goldMin equal to goldMax fixes the gold at
		// 10.
		coffre.GetComponent<Contener>().objets = new[] { "", "", "", "" };
		coffre.GetComponent<Contener>().quantity = new int[4];
		coffre.GetComponent<Contener>().hasToLoot = new[] { "potionSoin" };
		coffre.GetComponent<Contener>().goldMin = 10;
		coffre.GetComponent<Contener>().goldMax = 10;
		Objet("Levier_Maison", "Levier", 10, -10, typeof(Levier), typeof(AudioSource), typeof(BoxCollider), typeof(MeshRenderer));
		Objet("Champignon_Foret", "ObjetRamassable", -10, -10, typeof(PickUpObject), typeof(BoxCollider), typeof(MeshRenderer))
			.GetComponent<PickUpObject>().objet = "champignonRouge";
		Objet("Mur_Fissure", "StructureAbimee", 20, 0, typeof(StructureComplete), typeof(BoxCollider), typeof(MeshRenderer));
		GameObject villageois = Objet("Villageois", "Creature", 0, 20, typeof(PNJ), typeof(Timer), typeof(AudioSource), typeof(AudioPlayer),
			typeof(MessageDisplayOverHead), typeof(CapsuleCollider), typeof(Rigidbody), typeof(MeshRenderer));
		PNJ pnj = villageois.GetComponent<PNJ>();
		pnj.atlasTextures = new Texture2D[0];
		pnj.nameOf = "Villageois";
		pnj.immobile = true;
		pnj.npcFaction = true;
		// The chained assignment sets lifeMax to 20, then life to the same value.
		pnj.life = pnj.lifeMax = 20;
		// Kinematic, so physics forces do not move the villager, which keeps it in place together
		// with immobile.
		villageois.GetComponent<Rigidbody>().isKinematic = true;
		villageois.GetComponent<MessageDisplayOverHead>().textGUI = Game.NamedPrefab("textGUI");

		for (int i = 0; i < 2; i++)
			Objet("Lanterne" + i, "Eclairage", 30 + 300 * i, 30, typeof(Light));
		Objet("Riviere", "Untagged", -30, 30, typeof(Water), typeof(Timer), typeof(MeshRenderer));
		Objet("Fontaine", "Untagged", -30, -30, typeof(AudioSource), typeof(AudioVolume)).GetComponent<AudioVolume>().loop = true;
		Objet("Cloche", "Untagged", 0, 30, typeof(AudioSource), typeof(Son));
		Objet("Rempart", "Untagged", 30, 0, typeof(ActiveDesactiveObjects), typeof(ChangeAllObjects));
		GameObject feu = Objet("Feu", "Untagged", 30, -30, typeof(Animation2D), typeof(MeshRenderer), typeof(DecorStates));
		feu.GetComponent<Animation2D>().frames = new Texture2D[] { new Texture2D(1, 1) { name = "feu0" }, new Texture2D(1, 1) { name = "feu1" } };

		// Only the entry zone sets dark; the exit zone keeps the field's default.
		Zone("EntreeGrotte", -40, 0, typeof(EnterLeaveDark)).GetComponent<EnterLeaveDark>().dark = true;
		Zone("SortieGrotte", -50, 0, typeof(EnterLeaveDark));
		TriggerSwitches taverne = Zone("PorteTaverne", 40, 0, typeof(TriggerSwitches)).GetComponent<TriggerSwitches>();
		taverne.surPassage = taverne.taverneOn = true;
		// The same variable is reused for the exit zone once the entry zone is set up.
		taverne = Zone("SortieTaverne", 50, 0, typeof(TriggerSwitches)).GetComponent<TriggerSwitches>();
		taverne.surPassage = taverne.taverneOff = true;

		ChangeZone passage = Zone("Porte_Academie", 0, -40, typeof(ChangeZone)).GetComponent<ChangeZone>();
		passage.changeMap = true;
		passage.newMap = "AcademieMage";
		// The Vector2's y is used as z: ChangeZone.Passage loads AcademieMage, waits 0.3 s, then
		// puts the player at x 0, z 5 at the height it already had.
		passage.newCoords = new Vector2(0, 5);
	}

	static GameObject Porte(string name, float x, float z)
	{
		return Objet(name, "Porte", x, z, typeof(Door), typeof(BoxCollider), typeof(MeshRenderer));
	}

	/// <summary>A trigger zone of 2 x 2.</summary>
	static GameObject Zone(string name, float x, float z, Type component)
	{
		GameObject go = Objet(name, "Untagged", x, z, component, typeof(BoxCollider));
		// A trigger collider makes the component's OnTriggerEnter fire instead of blocking the
		// player.
		go.GetComponent<BoxCollider>().isTrigger = true;
		go.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		return go;
	}

	/// <summary>A scene object on the ground at x, z.</summary>
	static GameObject Objet(string name, string tag, float x, float z, params Type[] components)
	{
		return Game.Place(name, tag, new Vector3(x, 0, z), components);
	}
}
