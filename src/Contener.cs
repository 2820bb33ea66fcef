using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/Contener")]
public class Contener : MonoBehaviour
{
	private StatsPlayer scriptStatsPlayer;

	private InfoItem scriptInfoItem;

	private Inventory Inventaire;

	private CurseurSouris Curseur;

	private int language;

	public AudioClip openSound;

	public AudioClip closeSound;

	public string[] objets;

	[HideInInspector]
	public int[] quantity;

	public string[] possibleLoots;

	public int[] maxLoots;

	public int chanceLoot;

	public string[] hasToLoot;

	public int goldMin;

	public int goldMax;

	[HideInInspector]
	public int goldLooted;

	public bool alreadyOpened;

	private GameObject player;

	private bool displayed;

	private bool inventaireSelection;

	public GUISkin skinInventory;

	public GUISkin skinMenu;

	private Texture2D caseTexture;

	private Texture2D caseTextureGold;

	private Texture2D cookingIcon;

	private Texture2D alchemyIcon;

	private Texture2D atelierIcon;

	private Texture2D hearthIcon;

	private Texture2D regenVieIcon;

	private Texture2D maxVieIcon;

	private Texture2D regenManaIcon;

	private Texture2D maxManaIcon;

	private Texture2D regenEnergieIcon;

	private Texture2D maxEnergieIcon;

	private Texture2D manaIcon;

	private Texture2D energyIcon;

	private Texture2D damageIcon;

	private Texture2D damageDistanceIcon;

	private Texture2D armorIcon;

	private UnityScript.Lang.Array typeObjectSelected;

	private int[] puissanceObjectSelected;

	private string objectSelected;

	private int positionSelected;

	public bool notDestroyedOnLoot;

	public bool coffrePersonnel;

	public Contener()
	{
		objets = new string[4];
		chanceLoot = -1;
	}

	public virtual void Awake()
	{
		// Slots are sized from the inspector length of objets, then every name is cleared, so any
		// names set in the inspector are dropped and the container starts empty until
		// RandomizeLoot fills it.
		quantity = new int[Extensions.get_length(objets)];
		int i = 0;
		int num = Extensions.get_length(objets);
		while (i < num)
		{
			objets[i] = string.Empty;
			quantity[i] = 0;
			i++;
		}
		// A chanceLoot of -1, set in the constructor, means "not set": it becomes ten per slot, so
		// four slots give 40, compared against a roll of 0 to 100.
		if (chanceLoot == -1)
		{
			chanceLoot = Extensions.get_length(objets) * 10;
		}
		// maxLoots must line up index for index with possibleLoots; on a length mismatch it is
		// replaced by a zeroed array, which the next loop turns into all ones.
		if (maxLoots.Length != possibleLoots.Length)
		{
			maxLoots = new int[possibleLoots.Length];
		}
		i = 0;
		num = Extensions.get_length(maxLoots);
		while (i < num)
		{
			// A zero maximum becomes 1, so every possible loot can yield at least one unit when
			// picked.
			if (maxLoots[i] == 0)
			{
				maxLoots[i] = 1;
			}
			i++;
		}
	}

	public virtual void Start()
	{
		// Initialize waits 0.1 s before looking up the player, so player, Inventaire and the icons
		// are null during the first frames; OnMouseOver restarts it while player is still unset.
		StartCoroutine(Initialize());
		if (!alreadyOpened)
		{
			// Loot is rolled only for a container not yet opened, so one flagged alreadyOpened
			// keeps whatever its slots hold.
			RandomizeLoot();
		}
	}

	public virtual IEnumerator Initialize()
	{
		yield return new WaitForSeconds(0.1f);
		player = GameObject.FindGameObjectWithTag("Player");
		Curseur = (CurseurSouris)player.GetComponent(typeof(CurseurSouris));
		scriptStatsPlayer = (StatsPlayer)player.GetComponent(typeof(StatsPlayer));
		scriptInfoItem = (InfoItem)player.GetComponent(typeof(InfoItem));
		Inventaire = (Inventory)player.GetComponent(typeof(Inventory));
		cookingIcon = scriptInfoItem.cookingIcon;
		alchemyIcon = scriptInfoItem.alchemyIcon;
		atelierIcon = scriptInfoItem.atelierIcon;
		hearthIcon = scriptInfoItem.hearthIcon;
		manaIcon = (Texture2D)scriptStatsPlayer.manaTexture;
		energyIcon = (Texture2D)scriptStatsPlayer.energieTexture;
		maxVieIcon = scriptStatsPlayer.maxVieIcon;
		regenVieIcon = scriptStatsPlayer.regenVieIcon;
		maxManaIcon = scriptStatsPlayer.maxManaIcon;
		regenManaIcon = scriptStatsPlayer.regenManaIcon;
		maxEnergieIcon = scriptStatsPlayer.maxEnergieIcon;
		regenEnergieIcon = scriptStatsPlayer.regenEnergieIcon;
		manaIcon = (Texture2D)scriptStatsPlayer.manaTexture;
		energyIcon = (Texture2D)scriptStatsPlayer.energieTexture;
		damageIcon = Inventaire.damageIcon;
		damageDistanceIcon = Inventaire.damageDistanceIcon;
		armorIcon = Inventaire.armorIcon;
		caseTexture = Inventaire.caseTexture;
		caseTextureGold = Inventaire.caseTextureGold;
		language = PlayerPrefs.GetInt("Language", 0);
	}

	public virtual void Update()
	{
		// inventaireSelection mirrors whether the inventory also has an item selected, and is
		// refreshed only while the panel is shown and a tooltip is active.
		if (displayed && objectSelected != string.Empty)
		{
			if (Inventaire.objectSelected != string.Empty)
			{
				inventaireSelection = true;
			}
			else
			{
				inventaireSelection = false;
			}
		}
		Surbrillance();
	}

	public virtual void Surbrillance()
	{
		if (!Camera.main)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo = default(RaycastHit);
		// Highlighting on hover respects the "Surbrillance" preference (default 1 = on); holding
		// F1 highlights regardless of that preference.
		if (Physics.Raycast(ray, out hitInfo, 1000f) && PlayerPrefs.GetInt("Surbrillance", 1) == 1 && hitInfo.collider.gameObject == gameObject)
		{
			changeSurbrillance(1.5f);
		}
		if (Input.GetKey(KeyCode.F1))
		{
			changeSurbrillance(1.5f);
		}
		else if (renderer.material.color.r != 1f)
		{
			// While the mouse is still on this object, the tint is kept so hover and F1 release do
			// not flicker.
			if (Physics.Raycast(ray, out hitInfo, 1000f) && hitInfo.collider.gameObject == gameObject)
			{
				return;
			}
			changeSurbrillance(1f);
		}
	}

	public virtual void changeSurbrillance(float valeur)
	{
		if ((bool)renderer)
		{
			// Each channel is written back separately; the end result is a grey multiplier of
			// valeur on r, g and b, with alpha left unchanged.
			Color color = renderer.material.color;
			color.r = valeur;
			renderer.material.color = color;
			color = renderer.material.color;
			color.g = valeur;
			renderer.material.color = color;
			color = renderer.material.color;
			color.b = valeur;
			renderer.material.color = color;
		}
	}

	public virtual void OnMouseDown()
	{
		if (!base.enabled)
		{
			return;
		}
		// Inverting the mask makes the linecast test every layer except the one in that bit.
		int mask = 256;
		mask = ~mask;
		RaycastHit hitInfo = default(RaycastHit);
		// Opening is refused when something other than this object, and not carrying HideDecor,
		// lies between player and container.
		if (Physics.Linecast(player.transform.position, base.transform.position, out hitInfo, mask) && hitInfo.transform.root != base.transform && !(HideDecor)hitInfo.transform.root.GetComponent(typeof(HideDecor)))
		{
			return;
		}
		float num = Vector3.Distance(base.transform.position, player.transform.position);
		// Opening also needs the player within 20 units, no Conditions component here, and either
		// no container open in the inventory or this one already open.
		if (!(num > 20f) && !(bool)(Conditions)GetComponent(typeof(Conditions)) && ((Inventaire.contenerOpened == base.gameObject || Inventaire.contenerOpened == null) ? true : false))
		{
			Open();
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseOver()
	{
		if (!base.enabled)
		{
			return;
		}
		if (!player)
		{
			StartCoroutine(Initialize());
			return;
		}
		// Same line-of-sight and 20-unit rules as OnMouseDown, so the cursor shape matches whether
		// a click would open the container.
		int mask = 256;
		mask = ~mask;
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Linecast(player.transform.position, base.transform.position, out hitInfo, mask) && hitInfo.transform.root != base.transform && !(HideDecor)hitInfo.transform.root.GetComponent(typeof(HideDecor)))
		{
			Curseur.Change(-1);
			return;
		}
		float num = Vector3.Distance(base.transform.position, player.transform.position);
		if (num > 20f)
		{
			Curseur.Change(-1);
		}
		else
		{
			Curseur.Change(0);
		}
	}

	public virtual void OnMouseExit()
	{
		if ((bool)Curseur)
		{
			Curseur.Change(-1);
		}
	}

	public virtual void RandomizeLoot()
	{
		int num = 0;
		// Range on ints excludes the upper bound, hence the + 1: goldMin 5 and goldMax 10 give 5
		// to 10 inclusive.
		goldLooted = UnityEngine.Random.Range(goldMin, goldMax + 1);
		for (num = 0; num < Extensions.get_length(hasToLoot); num++)
		{
			// Guaranteed items go in first, one unit each; when slots run out the item is only
			// reported, not stored.
			if (!AjouterObjet(hasToLoot[num], 1))
			{
				print("Pas assez de place pour looter tous les HasToLoot");
			}
		}
		if (Extensions.get_length(possibleLoots) <= 0)
		{
			return;
		}
		num = 0;
		int num2 = 0;
		int num3 = 0;
		// Random loot is attempted once per slot still free after the guaranteed items: four slots
		// with one used gives three rolls.
		int num4 = Extensions.get_length(objets) - HowMuchPlace();
		int i = num4;
		int j = Extensions.get_length(objets);
		while (i < j)
		{
			// Picks stop once as many random items as possibleLoots entries have been added.
			if (num3 >= Extensions.get_length(possibleLoots))
			{
				break;
			}
			// Range(0, 101) yields 0 to 100, so the chance is (chanceLoot + 1) in 101.
			int num5 = UnityEngine.Random.Range(0, 101);
			if (num5 <= chanceLoot)
			{
				num = UnityEngine.Random.Range(0, Extensions.get_length(possibleLoots));
				num2 = 0;
				// Rerolls while the pick is found in the slots from the given start index, capped
				// at 1000 tries so the loop always ends.
				while (Possede(Extensions.get_length(hasToLoot), possibleLoots[num]) && num2 < 1000)
				{
					num = UnityEngine.Random.Range(0, Extensions.get_length(possibleLoots));
					num2++;
				}
				if (num2 >= 900)
				{
					print("Soucis ici");
				}
				if (maxLoots.Length == Extensions.get_length(possibleLoots))
				{
					// The quantity is 1 to maxLoots[num] inclusive, so a maximum of 3 gives 1, 2
					// or 3.
					AjouterObjet(possibleLoots[num], UnityEngine.Random.Range(1, maxLoots[num] + 1));
				}
				else
				{
					AjouterObjet(possibleLoots[num], 1);
				}
				num3++;
			}
			i++;
		}
	}

	/// <summary>
	/// Searches objets from posStart to the end; a start at or past the length returns false.
	/// </summary>
	public virtual bool Possede(int posStart, string objet)
	{
		int i = posStart;
		int num = Extensions.get_length(objets);
		while (true)
		{
			if (i < num)
			{
				if (objets[i] == objet)
				{
					break;
				}
				i++;
				continue;
			}
			return false;
		}
		return true;
	}

	public virtual bool Possede(string objet)
	{
		return Possede(0, objet);
	}

	/// <summary>
	/// Returns the first slot holding objet, or -1 when none does.
	/// </summary>
	public virtual int GetPosition(string objet)
	{
		int i = 0;
		int num = Extensions.get_length(objets);
		while (i < num)
		{
			if (objets[i] == objet)
			{
				return i;
			}
			i++;
		}
		return -1;
	}

	/// <summary>
	/// Scans in order and uses whichever comes first: an empty slot takes the item, or a slot
	/// already holding it adds to its stack. Returns false only when every slot is filled with
	/// other items.
	/// </summary>
	public virtual bool AjouterObjet(string objet, int quantityToAdd)
	{
		int i = 0;
		int num = Extensions.get_length(objets);
		while (true)
		{
			if (i < num)
			{
				// Only string.Empty counts as free here, not null.
				if (objets[i] == string.Empty)
				{
					objets[i] = objet;
					quantity[i] = quantityToAdd;
					return true;
				}
				if (objets[i] == objet)
				{
					quantity[i] = quantity[i] + quantityToAdd;
					return true;
				}
				i++;
				continue;
			}
			return false;
		}
	}

	public virtual int HowManyItems(string item)
	{
		int num = default(int);
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			if (objets[i] == item)
			{
				num++;
			}
		}
		return num;
	}

	public virtual int HowMuchPlace()
	{
		int num = default(int);
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			if (objets[i] == string.Empty)
			{
				num++;
			}
		}
		return num;
	}

	public virtual void Prendre(int position)
	{
		// The slot is cleared only when the inventory accepts the item (result not -1); otherwise
		// it stays in the container.
		if (Inventaire.AjouterObjet(objets[position], quantity[position], true) != -1)
		{
			objets[position] = string.Empty;
			quantity[position] = 0;
		}
		// Only objects tagged "Loot" remove themselves once emptied.
		if (gameObject.tag == "Loot")
		{
			DestroyIfEmpty();
		}
	}

	public virtual void Open()
	{
		// The fifth survival skill adds a one-time bonus on the first opening of 0 to 20 % of
		// goldMax: goldMax 50 adds up to 10 gold, truncated to int.
		if (((Skills)player.GetComponent(typeof(Skills))).survieSkills[4] && !alreadyOpened)
		{
			float num = UnityEngine.Random.Range(0f, (0f + goldMax) / 100f * 20f);
			goldLooted = (int)(goldLooted + num);
		}
		// Open toggles: when already shown it closes, storing the personal chest arrays back to
		// the inventory, unpausing and clearing contenerOpened.
		if (displayed)
		{
			if (coffrePersonnel)
			{
				Inventaire.inventaireCoffrePerso = objets;
				Inventaire.quantityCoffrePerso = quantity;
			}
			if ((bool)closeSound)
			{
				// The volume preference is stored 0 to 10 (default 7) and mapped to 0.0 to 1.0.
				audio.volume = PlayerPrefs.GetInt("VolumeSound", 7) / 10f;
				audio.PlayOneShot(closeSound);
			}
			displayed = false;
			Inventaire.contenerOpened = null;
			GameObject.FindGameObjectWithTag("Player").SendMessage("PauseTotale", false);
			Inventaire.CloseWindow();
			return;
		}
		if (coffrePersonnel)
		{
			// A personal chest shows the inventory's shared arrays rather than its own, so all
			// such chests share one content.
			objets = Inventaire.inventaireCoffrePerso;
			quantity = Inventaire.quantityCoffrePerso;
		}
		if ((bool)openSound)
		{
			audio.volume = PlayerPrefs.GetInt("VolumeSound", 7) / 10f;
			audio.PlayOneShot(openSound);
		}
		alreadyOpened = true;
		language = PlayerPrefs.GetInt("Language", 0);
		// Opening pauses the game; every closing path must send PauseTotale false to undo it.
		GameObject.FindGameObjectWithTag("Player").SendMessage("PauseTotale", true);
		if (!Inventaire.displayed)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("CloseWindow");
			Inventaire.displayed = true;
		}
		displayed = true;
		Inventaire.contenerOpened = gameObject;
	}

	public virtual void DestroyIfEmpty()
	{
		// A container is destroyed only when notDestroyedOnLoot is off, its gold is 0 and every
		// slot is empty or null; it unpauses first since its panel is gone.
		if (!notDestroyedOnLoot)
		{
			if (goldLooted != 0)
			{
				return;
			}
			string[] array = objets;
			int i = 0;
			int num = array.Length;
			while (i < num)
			{
				if (array[i] != string.Empty && array[i] != null)
				{
					return;
				}
				i++;
			}
			GameObject.FindGameObjectWithTag("Player").SendMessage("PauseTotale", false);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (!displayed)
		{
			return;
		}
		GUI.skin = skinInventory;
		Texture2D image = null;
		int num = 64;
		int num2 = 20;
		// Layout in 64-pixel cells: the panel sits right of an inventory area ten cells wide,
		// three cells per row, at y 340.
		float num3 = Screen.width / 2 - 10 * num / 2 - 50 - 96;
		int num4 = 10 * num + 2 * num2;
		float num5 = num3 + num4 + 2 * num2;
		float num6 = 340f;
		// Rows are length / 3 + 1, leaving room for the gold cell and the Loot button after the
		// items.
		GUI.Box(new Rect(num5 - num2, num6 - num2, 3 * num + 2 * num2, (Extensions.get_length(objets) / 3 + 1) * num + 2 * num2), string.Empty);
		GUI.BeginGroup(new Rect(num5, num6, 10 * num, 7 * num), string.Empty);
		int num7 = 0;
		int num8 = 0;
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			GUI.DrawTexture(new Rect(num8 * num, num7 * num, num, num), caseTexture);
			object obj = scriptInfoItem.GetInfo(objets[i], "Image");
			if (!(obj is Texture2D))
			{
				obj = RuntimeServices.Coerce(obj, typeof(Texture2D));
			}
			image = (Texture2D)obj;
			// The item name is the tooltip, which feeds objectSelected and the info box after the
			// group ends.
			if (GUI.Button(new Rect(num8 * num, num7 * num, num, num), new GUIContent(image, objets[i])))
			{
				// Clicking an empty slot while the inventory holds a selected item asks how many
				// to drop in, unless the selection is equipment; any other click takes the slot.
				if (objets[i] == null || (objets[i] == string.Empty && Inventaire.objectSelected != string.Empty && Inventaire.objectSelected != null))
				{
					if (!Inventaire.equipSelected)
					{
						Inventaire.scriptHowMany = this;
						Inventaire.GetHowManyBox();
					}
				}
				else
				{
					Prendre(i);
				}
			}
			Color contentColor = GUI.contentColor;
			GUI.contentColor = new Color(0.2f, 0.2f, 0.2f);
			// Quantity shows only for positive stacks, drawn in dark grey with the previous colour
			// restored afterwards.
			if (quantity[i] > 0)
			{
				GUI.Label(new Rect(num8 * num + 10, num7 * num - 8, num, num), RuntimeServices.op_Addition(string.Empty, quantity[i]));
			}
			GUI.contentColor = contentColor;
			num8++;
			if (num8 % 3 == 0)
			{
				num8 = 0;
				num7++;
			}
		}
		GUI.DrawTexture(new Rect(num8 * num, num7 * num, num, num), caseTextureGold);
		if (goldLooted > 0)
		{
			object obj2 = scriptInfoItem.GetInfo("gold", "Image");
			if (!(obj2 is Texture2D))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(Texture2D));
			}
			image = (Texture2D)obj2;
			if (GUI.Button(new Rect(num8 * num, num7 * num, num, num), new GUIContent(image, "gold")))
			{
				Inventaire.GetGold(goldLooted);
				goldLooted = 0;
				if (gameObject.tag == "Loot")
				{
					DestroyIfEmpty();
				}
			}
			GUI.Label(new Rect(num8 * num + 10, num7 * num - 7, num, num), RuntimeServices.op_Addition(string.Empty, goldLooted));
		}
		else
		{
			GUI.Button(new Rect(num8 * num, num7 * num, num, num), string.Empty);
		}
		num8++;
		if (num8 % 3 == 0)
		{
			num8 = 0;
			num7++;
		}
		if (GUI.Button(new Rect(num8 * num, num7 * num, num, num), "Loot !"))
		{
			int id = default(int);
			bool flag = default(bool);
			// Loot all: each slot the inventory accepts is cleared, and the "Pop" sound plays at
			// most once per click, only for a real item.
			for (; id < Extensions.get_length(objets); id++)
			{
				if (Inventaire.AjouterObjet(objets[id], quantity[id], false) != -1)
				{
					if (objets[id] != string.Empty && objets[id] != null && !flag)
					{
						((AudioPlayer)player.GetComponent(typeof(AudioPlayer))).PlaySound("Pop");
						flag = true;
					}
					objets[id] = string.Empty;
					quantity[id] = 0;
				}
			}
			Inventaire.GetGold(goldLooted);
			goldLooted = 0;
			objectSelected = string.Empty;
			// Calling Open while displayed closes the panel.
			Open();
			if (gameObject.tag == "Loot")
			{
				DestroyIfEmpty();
			}
		}
		GUI.EndGroup();
		// GUI.tooltip holds the content tooltip under the mouse after EndGroup, so the info box
		// follows the hovered slot.
		objectSelected = GUI.tooltip;
		if (objectSelected == null || !(objectSelected != string.Empty))
		{
			return;
		}
		if (objectSelected != string.Empty)
		{
			InfosBox();
		}
	}

	public virtual void InfosBox()
	{
		GUI.depth = 1;
		int num = 140;
		int num2 = 450;
		Rect position = default(Rect);
		int num3 = 200;
		// The box is placed 350 pixels left of the mouse; GUI y grows downward while mouse y grows
		// upward, hence height minus mouse y.
		float x = Input.mousePosition.x - 350f;
		float y = Screen.height;
		Vector2 vector = Input.mousePosition;
		position = new Rect(x, y - vector.y, num2, num3);
		GUI.Box(position, string.Empty);
		GUI.BeginGroup(position, string.Empty);
		GUI.skin = skinMenu;
		int num4 = 15;
		int num5 = 15;
		int num6 = 32;
		// Crafting-use icons are laid left to right, each 47 pixels apart.
		object obj = scriptInfoItem.GetInfo(objectSelected, "Ingredient?");
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		string text = (string)obj;
		if (text.Contains("Cuisine"))
		{
			GUI.DrawTexture(new Rect(num4, num5, num6, num6), cookingIcon);
			num4 += num6 + 15;
		}
		if (text.Contains("Alchimie"))
		{
			GUI.DrawTexture(new Rect(num4, num5, num6, num6), alchemyIcon);
			num4 += num6 + 15;
		}
		if (text.Contains("Atelier"))
		{
			GUI.DrawTexture(new Rect(num4, num5, num6, num6), atelierIcon);
			num4 += num6 + 15;
		}
		object obj2 = scriptInfoItem.GetInfo(objectSelected, "Type");
		if (!(obj2 is UnityScript.Lang.Array))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(UnityScript.Lang.Array));
		}
		typeObjectSelected = (UnityScript.Lang.Array)obj2;
		object obj3 = scriptInfoItem.GetInfo(objectSelected, "Force");
		if (!(obj3 is int[]))
		{
			obj3 = RuntimeServices.Coerce(obj3, typeof(int[]));
		}
		puissanceObjectSelected = (int[])obj3;
		num4 = 15;
		num5 = 140;
		int num7 = 27;
		int num8 = 3;
		int num9 = 0;
		// Consumable effects: names in "Type" pair index for index with values in "Force".
		while (num9 < typeObjectSelected.length)
		{
			if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Vie"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), hearthIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "RegenVie"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), regenVieIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Mana"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), manaIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "RegenMana"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), regenManaIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Energie"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), energyIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "RegenEnergie"))
			{
				GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), regenEnergieIcon);
				GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
				num4 += num6 + num8;
			}
			num9++;
		}
		num4 = 15;
		num7 = 27;
		int num10 = num2 - 50;
		int num11 = 37;
		object obj4 = scriptInfoItem.GetInfo(objectSelected, "EquipementEffet");
		if (!(obj4 is UnityScript.Lang.Array))
		{
			obj4 = RuntimeServices.Coerce(obj4, typeof(UnityScript.Lang.Array));
		}
		typeObjectSelected = (UnityScript.Lang.Array)obj4;
		// Equipment effects pair with "EquipementForce" by index; combat stats go left to right,
		// attributes right to left from 400 in 37-pixel steps.
		if (typeObjectSelected != null)
		{
			num9 = 0;
			while (num9 < typeObjectSelected.length)
			{
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "DegatsCac"))
				{
					object obj5 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj5 is int[]))
					{
						obj5 = RuntimeServices.Coerce(obj5, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj5;
					GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), damageIcon);
					GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num4 += num6 + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "DegatsDistance"))
				{
					object obj6 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj6 is int[]))
					{
						obj6 = RuntimeServices.Coerce(obj6, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj6;
					GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), damageDistanceIcon);
					GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num4 += num6 + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Armure"))
				{
					object obj7 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj7 is int[]))
					{
						obj7 = RuntimeServices.Coerce(obj7, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj7;
					GUI.DrawTexture(new Rect(num4 + 2, num5 - 2, num6, num6), armorIcon);
					GUI.Label(new Rect(num4, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num4 += num6 + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Intelligence"))
				{
					object obj8 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj8 is int[]))
					{
						obj8 = RuntimeServices.Coerce(obj8, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj8;
					GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Int");
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				// Accented and unaccented spellings are both accepted for the same attribute.
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Volonte") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Volonté"))
				{
					object obj9 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj9 is int[]))
					{
						obj9 = RuntimeServices.Coerce(obj9, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj9;
					// Language 1 uses French labels; every other value uses English.
					if (language == 1)
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Vol");
					}
					else
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Wil");
					}
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Force"))
				{
					object obj10 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj10 is int[]))
					{
						obj10 = RuntimeServices.Coerce(obj10, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj10;
					if (language == 1)
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "For");
					}
					else
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Str");
					}
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Dexterite") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Dexterité") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Dextérité"))
				{
					object obj11 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj11 is int[]))
					{
						obj11 = RuntimeServices.Coerce(obj11, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj11;
					GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Dex");
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Agilite") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Agilité"))
				{
					object obj12 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj12 is int[]))
					{
						obj12 = RuntimeServices.Coerce(obj12, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj12;
					GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Agi");
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Celerite") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Celerité") || RuntimeServices.EqualityOperator(typeObjectSelected[num9], "Célérité"))
				{
					object obj13 = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(obj13 is int[]))
					{
						obj13 = RuntimeServices.Coerce(obj13, typeof(int[]));
					}
					puissanceObjectSelected = (int[])obj13;
					if (language == 1)
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Cel");
					}
					else
					{
						GUI.Label(new Rect(num10 + 2, num5, num6, num6), "Swi");
					}
					GUI.Label(new Rect(num10, num5 + num7, num6, num6), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[num9]));
					num10 -= num11;
				}
				num9++;
			}
		}
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
		{
			new Rect(0f, 25f, num2, 40f),
			scriptInfoItem.GetInfo(objectSelected, "Nom")
		}, typeof(MonoBehaviour));
		int num14 = RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objectSelected, "Valeur marchande"));
		// A market value of 0 is shown as not sellable; for "gold" the line shows the amount in
		// this container instead of a price.
		if (num14 == 0)
		{
			string text2 = null;
			if (language == 1)
			{
				text2 = "Ne peux pas être vendu";
			}
			else
			{
				text2 = "Cannot be sold";
			}
			GUI.Label(new Rect(0f, num, num2, 40f), text2);
		}
		else if (language == 1)
		{
			if (objectSelected != "gold")
			{
				GUI.Label(new Rect(0f, num, num2, 40f), RuntimeServices.op_Addition("Valeur de vente: ", num14));
			}
			else
			{
				GUI.Label(new Rect(0f, num, num2, 40f), RuntimeServices.op_Addition("Quantité: ", goldLooted));
			}
		}
		else if (objectSelected != "gold")
		{
			GUI.Label(new Rect(0f, num, num2, 40f), RuntimeServices.op_Addition("Selling value: ", num14));
		}
		else
		{
			GUI.Label(new Rect(0f, num, num2, 40f), RuntimeServices.op_Addition("Quantity: ", goldLooted));
		}
		GUI.skin = skinInventory;
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
		{
			new Rect(25f, 0f, num2 - 50, num3),
			scriptInfoItem.GetInfo(objectSelected, "Description")
		}, typeof(MonoBehaviour));
		GUI.skin = skinMenu;
		GUI.EndGroup();
	}

	/// <summary>
	/// true hides the panel, false shows it again; nothing else changes.
	/// </summary>
	public virtual void Hide(bool state)
	{
		if (state)
		{
			displayed = false;
		}
		else
		{
			displayed = true;
		}
	}

	/// <summary>
	/// Unlike AjouterObjet, this never stacks and treats null slots as free; each call fills one
	/// slot with a quantity of 1.
	/// </summary>
	public virtual bool AddItem(string item)
	{
		int i = 0;
		int num = Extensions.get_length(objets);
		while (true)
		{
			if (i < num)
			{
				if (objets[i] == string.Empty || objets[i] == null)
				{
					objets[i] = item;
					quantity[i] = 1;
					return true;
				}
				i++;
				continue;
			}
			return false;
		}
	}
}
