using System;
using UnityEngine;

/// <summary>
/// The player's bar of 14 slots, each holding a skill ("Skill") or an item ("Item"). A slot's key
/// (InputC 8 + slot) casts its skill through Skills while held, when mana, energy, ammunition, the
/// weapon and the cooldown allow (the skill itself pays), or uses its item once per press through
/// Inventory.UtiliserExterne. Clicking a slot while an item is selected in the inventory links it.
/// </summary>
[Serializable]
public class Hotbar : MonoBehaviour
{
	private Skills scriptSkills;

	private Inventory Inventaire;

	private InputC InputC;

	private Timer Timers;

	private CurseurSouris Curseur;

	[HideInInspector]
	public int manaDispo;

	[HideInInspector]
	public int energieDispo;

	// false while the mouse is over the in-game menu strip (InGameGUI)
	[HideInInspector]
	public bool canShootFromIGM = true;

	// "Skill", "Item" or empty, and the skill's action or the item's name
	[HideInInspector]
	public string[] typeCase = new string[14];

	[HideInInspector]
	public string[] contenuCase = new string[14];

	public Texture2D caseTexture;

	private Texture2D[] images = new Texture2D[14];

	private int[] quantite = new int[14];

	private int[] manaCase = new int[14];

	private int[] energieCase = new int[14];

	private string[] munition = new string[14];

	private int[] coutMunition = new int[14];

	private bool[] arcRequis = new bool[14];

	private int[] timerCase = new int[14];

	private bool arcEquipe;

	private bool sourisSurBarre;

	private bool multiplayer;

	private int numero;

	private int nombreJoueurs = 1;

	public virtual void Start()
	{
		scriptSkills = (Skills)GetComponent(typeof(Skills));
		Inventaire = (Inventory)GetComponent(typeof(Inventory));
		InputC = (InputC)GetComponent(typeof(InputC));
		Timers = (Timer)GetComponent(typeof(Timer));
		Curseur = (CurseurSouris)GetComponent(typeof(CurseurSouris));
		UpdateWeaponNeeded();
		UpdateQuantity();
	}

	public virtual void Update()
	{
		// Nothing while a window or a dialogue has paused the skills. A click does nothing either
		// while the mouse is on the menu strip or on the bar, or the cursor shows an object to
		// click: the click is for them.
		if (!scriptSkills.canShoot)
		{
			return;
		}
		bool clicLibre = canShootFromIGM && !sourisSurBarre && Curseur.CanShoot();
		for (int i = 0; i < typeCase.Length; i++)
		{
			if (InputC.touches[8 + i] >= KeyCode.Mouse0 && InputC.touches[8 + i] <= KeyCode.Mouse6 && !clicLibre)
			{
				continue;
			}
			if (typeCase[i] == "Skill" && InputC.isInput[8 + i])
			{
				Lancer(i);
			}
			else if (typeCase[i] == "Item" && InputC.isInputDown[8 + i])
			{
				Inventaire.UtiliserExterne(contenuCase[i]);
			}
		}
	}

	/// <summary>
	/// The action of each skill of a tree, by place in the tree (Skills.Tooltips.cs). Passive
	/// skills have none.
	/// </summary>
	public virtual string NomSkill(string type, int posTree)
	{
		string[] noms;
		if (type == "Fire")
		{
			noms = new string[] { "FireBall", "FireStrikes", string.Empty, "FireWall", "Fireball" };
		}
		else if (type == "Ice")
		{
			noms = new string[] { "IceBolt", "FreezeBolt", string.Empty, "Patinoire", "Heal" };
		}
		else if (type == "Thunder")
		{
			noms = new string[] { "Vortex", "Orage", string.Empty, "ChuteTension", "Familier" };
		}
		else if (type == "Arc")
		{
			noms = new string[] { "ShootArrow", "PoisonArrow", "KnockArrow", "PreciseArrow", "ArrowVolley" };
		}
		else if (type == "CacArcher")
		{
			noms = new string[] { "CacBaseArcher", "CacPoisonArcher", "Grappin", "Tornade", "KnifeHit" };
		}
		else if (type == "Survie")
		{
			noms = new string[] { "FeuDeCamp", "FirstAid", "WolfTrap", "EvasionCircle", string.Empty };
		}
		else
		{
			return string.Empty;
		}
		return noms[posTree];
	}

	public virtual void AddSkill(string type, int posTree, int posBar, Texture2D icon, int mana, int energie)
	{
		AddSkill(type, posTree, posBar, icon, mana, energie, string.Empty, 0);
	}

	/// <summary>
	/// Bow skills also give their ammunition and how many of it a shot takes.
	/// </summary>
	public virtual void AddSkill(string type, int posTree, int posBar, Texture2D icon, int mana, int energie, string ammo, int ammoCost)
	{
		typeCase[posBar] = "Skill";
		contenuCase[posBar] = NomSkill(type, posTree);
		images[posBar] = icon;
		manaCase[posBar] = mana;
		energieCase[posBar] = energie;
		munition[posBar] = ammo;
		coutMunition[posBar] = ammoCost;
		arcRequis[posBar] = type == "Arc";
		// The first skill of each attack tree uses Skills' timer 7, the others (and every survival
		// skill) timer 9.
		if (posTree == 0 && type != "Survie")
		{
			timerCase[posBar] = 7;
		}
		else
		{
			timerCase[posBar] = 9;
		}
		UpdateQuantity();
	}

	public virtual void AddItem(string item, int slot, Texture2D image)
	{
		typeCase[slot] = "Item";
		contenuCase[slot] = item;
		images[slot] = image;
		UpdateQuantity();
	}

	/// <summary>
	/// Counts again the items of the item slots and the ammunition of the bow skills.
	/// </summary>
	public virtual void UpdateQuantity()
	{
		if (!Inventaire)
		{
			Inventaire = (Inventory)GetComponent(typeof(Inventory));
		}
		for (int i = 0; i < typeCase.Length; i++)
		{
			if (typeCase[i] == "Item")
			{
				quantite[i] = Inventaire.GetQuantity(contenuCase[i]);
			}
			else if (typeCase[i] == "Skill" && !string.IsNullOrEmpty(munition[i]))
			{
				quantite[i] = Inventaire.GetQuantity(munition[i]);
			}
		}
	}

	/// <summary>
	/// Bow skills need a weapon whose "Type Arme" is "Arc"; called when the equipment changes.
	/// </summary>
	public virtual void UpdateWeaponNeeded()
	{
		if (!Inventaire)
		{
			Inventaire = (Inventory)GetComponent(typeof(Inventory));
		}
		arcEquipe = object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc");
	}

	/// <summary>
	/// Casts the skill of the slot if the player has its mana, energy and ammunition (or a quiver),
	/// the bow it needs, and its timer is free. The skill checks and pays again itself. In
	/// deathmatch the skills decide on arrows themselves.
	/// </summary>
	public virtual void Lancer(int slot)
	{
		if (manaDispo < manaCase[slot] || energieDispo < energieCase[slot])
		{
			return;
		}
		if (!multiplayer && !string.IsNullOrEmpty(munition[slot]) && !Inventaire.Possede(munition[slot], coutMunition[slot]) && !Inventaire.Possede("quiver", 1))
		{
			return;
		}
		if (arcRequis[slot] && !arcEquipe)
		{
			return;
		}
		if (Timers.startedTime[timerCase[slot]] != -1)
		{
			return;
		}
		// Where two methods do one skill (Mitraille/ArrowVolley, LancerCouteaux/KnifeHit,
		// Evasion/EvasionCircle, CircleOfFire/Fireball) the fuller one is called.
		switch (contenuCase[slot])
		{
			case "FireBall": scriptSkills.FireBall(); break;
			case "FireStrikes": scriptSkills.FireStrikes(); break;
			case "FireWall": scriptSkills.FireWall(); break;
			case "Fireball": scriptSkills.StartCoroutine(scriptSkills.Fireball()); break;
			case "IceBolt": scriptSkills.IceBolt(); break;
			case "FreezeBolt": scriptSkills.FreezeBolt(); break;
			case "Patinoire": scriptSkills.Patinoire(); break;
			case "Heal": scriptSkills.Heal(); break;
			case "Vortex": scriptSkills.Vortex(); break;
			case "Orage": scriptSkills.Orage(); break;
			case "ChuteTension": scriptSkills.ChuteTension(); break;
			case "Familier": scriptSkills.Familier(); break;
			case "ShootArrow": scriptSkills.ShootArrow(); break;
			case "PoisonArrow": scriptSkills.PoisonArrow(); break;
			case "KnockArrow": scriptSkills.KnockArrow(); break;
			case "PreciseArrow": scriptSkills.PreciseArrow(); break;
			case "ArrowVolley": scriptSkills.StartCoroutine(scriptSkills.ArrowVolley()); break;
			case "CacBaseArcher": scriptSkills.CacBaseArcher(); break;
			case "CacPoisonArcher": scriptSkills.CacPoisonArcher(); break;
			case "Grappin": scriptSkills.Grappin(); break;
			case "Tornade": scriptSkills.Tornade(); break;
			case "KnifeHit": scriptSkills.StartCoroutine(scriptSkills.KnifeHit()); break;
			case "FeuDeCamp": scriptSkills.FeuDeCamp(true); break;
			case "FirstAid": scriptSkills.FirstAid(); break;
			case "WolfTrap": scriptSkills.WolfTrap(); break;
			case "EvasionCircle": scriptSkills.StartCoroutine(scriptSkills.EvasionCircle()); break;
		}
	}

	/// <summary>
	/// args: player index and player count (Spawner). The bar then sits in the player's part of
	/// the screen.
	/// </summary>
	public virtual void Multiplayer(int[] args)
	{
		multiplayer = true;
		numero = args[0];
		nombreJoueurs = args[1];
	}

	/// <summary>
	/// The bar at the bottom of the screen (of the player's part in deathmatch): each slot with a
	/// key, its icon, its key and the quantity of its item or ammunition.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = 2;
		Rect zone = new Rect(0, 0, Screen.width, Screen.height);
		if (multiplayer)
		{
			zone = new Rect(0, 0, Screen.width / 2, Screen.height / 2);
			if (numero == 1 || numero == 3)
			{
				zone.y = Screen.height / 2;
			}
			if (numero == 2 || numero == 3)
			{
				zone.x = Screen.width / 2;
			}
			if (nombreJoueurs <= 2)
			{
				zone.width = Screen.width;
			}
		}
		int taille = 48;
		int ecart = 4;
		int nombre = 0;
		for (int i = 0; i < typeCase.Length; i++)
		{
			if (InputC.touches[8 + i] != KeyCode.None)
			{
				nombre++;
			}
		}
		Rect barre = new Rect(zone.x + zone.width / 2 - nombre * (taille + ecart) / 2, zone.y + zone.height - taille - 10, nombre * (taille + ecart), taille);
		Vector3 souris = Input.mousePosition;
		souris.y = Screen.height - souris.y;
		sourisSurBarre = barre.Contains(souris);
		int n = 0;
		for (int i = 0; i < typeCase.Length; i++)
		{
			if (InputC.touches[8 + i] == KeyCode.None)
			{
				continue;
			}
			Rect rectCase = new Rect(barre.x + n * (taille + ecart), barre.y, taille, taille);
			n++;
			if (caseTexture)
			{
				GUI.DrawTexture(rectCase, caseTexture);
			}
			// Inventory's help: select an item, then click a slot of the bar to link it.
			if (GUI.Button(rectCase, string.Empty) && Inventaire.displayed && !string.IsNullOrEmpty(Inventaire.objectSelected))
			{
				AddItem(Inventaire.objectSelected, i, (Texture2D)((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.objectSelected, "Image"));
			}
			if ((typeCase[i] == "Skill" || typeCase[i] == "Item") && images[i])
			{
				GUI.DrawTexture(rectCase, images[i]);
			}
			GUI.Label(new Rect(rectCase.x + 2, rectCase.y, taille, 20), InputC.NomTouche(InputC.touches[8 + i]));
			if (typeCase[i] == "Item" || (typeCase[i] == "Skill" && !string.IsNullOrEmpty(munition[i])))
			{
				GUI.Label(new Rect(rectCase.x + taille - 24, rectCase.y + taille - 20, 24, 20), string.Empty + quantite[i]);
			}
		}
	}
}
