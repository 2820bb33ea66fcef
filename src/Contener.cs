/*
 * Runs a lootable container in the scene: its slot contents are rolled once, it highlights under
 * the cursor, and a click within reach opens a grid window beside the player's inventory. Awake
 * sizes and clears the slot arrays, Start rolls the contents unless the container is flagged as
 * already opened, and Initialize caches the player's components and icons after a short delay.
 * OnMouseDown calls Open, which toggles the window, pauses the game and registers the container
 * with the inventory. While the window is shown, OnGUI draws the slots and moves items and gold to
 * the inventory, and InfosBox shows details of the hovered item. Loot-tagged containers destroy
 * themselves through DestroyIfEmpty once no items or gold are left.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/Contener")]
public class Contener : MonoBehaviour
{
	/// <summary>
	/// Player components below are null until Initialize has run after its 0.1 second wait, so
	/// mouse handlers that use them depend on that delay having passed.
	/// </summary>
	private StatsPlayer scriptStatsPlayer;

	private InfoItem scriptInfoItem;

	private Inventory Inventaire;

	private CurseurSouris Curseur;

	/// <summary>
	/// Read from the "Language" preference; 1 selects French labels in InfosBox and any other value
	/// selects English.
	/// </summary>
	private int language;

	public AudioClip openSound;

	public AudioClip closeSound;

	/// <summary>
	/// Item name held in each slot; an empty string marks a free slot. Awake erases whatever the
	/// inspector set, so contents come only from RandomizeLoot, AjouterObjet, AddItem or the shared
	/// personal chest arrays.
	/// </summary>
	public string[] objets;

	[HideInInspector]
	public int[] quantity;

	/// <summary>
	/// Candidate random items; maxLoots holds the highest stack size for the entry at the same
	/// index.
	/// </summary>
	public string[] possibleLoots;

	public int[] maxLoots;

	/// <summary>
	/// Percent chance per free slot of rolling a random item; -1 means Awake derives it from the
	/// slot count.
	/// </summary>
	public int chanceLoot;

	/// <summary>
	/// Items always placed before random rolls, each with quantity 1.
	/// </summary>
	public string[] hasToLoot;

	public int goldMin;

	public int goldMax;

	[HideInInspector]
	public int goldLooted;

	/// <summary>
	/// Once true, Start skips RandomizeLoot and Open grants no skill gold bonus; Open sets it on
	/// the first opening.
	/// </summary>
	public bool alreadyOpened;

	private GameObject player;

	/// <summary>
	/// True while this container's window is drawn; Open toggles it and Hide sets it directly.
	/// </summary>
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

	/// <summary>
	/// When true, DestroyIfEmpty never removes the object even after it is emptied.
	/// </summary>
	public bool notDestroyedOnLoot;

	/// <summary>
	/// When true, the slot arrays are exchanged with the inventory's personal chest arrays on each
	/// open and close.
	/// </summary>
	public bool coffrePersonnel;

	/// <summary>
	/// Four slots by default; the -1 chance is a marker replaced in Awake.
	/// </summary>
	public Contener()
	{
		objets = new string[4];
		chanceLoot = -1;
	}

	/// <summary>
	/// Prepares the slot arrays before Start rolls loot, so the order Awake then Start is required.
	/// </summary>
	public virtual void Awake()
	{
		// Every slot is reset to empty with quantity 0, so RandomizeLoot starts from a blank
		// container.
		quantity = new int[Extensions.get_length(objets)];
		int i = 0;
		int length = Extensions.get_length(objets);
		while (i < length)
		{
			objets[i] = string.Empty;
			quantity[i] = 0;
			i++;
		}
		if (chanceLoot == -1)
		{
			// Example: with 4 slots the chance becomes 40, so each roll of 0 to 100 succeeds on 41
			// of 101 values.
			chanceLoot = Extensions.get_length(objets) * 10;
		}
		// A mismatched maxLoots is replaced by a zeroed array, which the loop below turns into all
		// 1s.
		if (maxLoots.Length != possibleLoots.Length)
		{
			maxLoots = new int[possibleLoots.Length];
		}
		i = 0;
		length = Extensions.get_length(maxLoots);
		while (i < length)
		{
			// A maximum of 0 would make Random.Range(1, 1) always return 1, so 0 is normalized to
			// 1 here for a clear lower bound.
			if (maxLoots[i] == 0)
			{
				maxLoots[i] = 1;
			}
			i++;
		}
	}

	/// <summary>
	/// Initialize runs as a coroutine and finishes later, while the loot roll happens immediately
	/// in this frame.
	/// </summary>
	public virtual void Start()
	{
		StartCoroutine(Initialize());
		if (!alreadyOpened)
		{
			RandomizeLoot();
		}
	}

	/// <summary>
	/// Waits 0.1 seconds so the object tagged Player exists before its components are looked up;
	/// every icon and texture is copied from those components.
	/// </summary>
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

	/// <summary>
	/// Tracks whether the inventory also has a selected item while this window shows a hovered
	/// item; the highlight check runs every frame regardless.
	/// </summary>
	public virtual void Update()
	{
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

	/// <summary>
	/// Brightens the material while the cursor ray hits this object (if the "Surbrillance"
	/// preference is on, default 1) or while F1 is held, and restores it otherwise.
	/// </summary>
	public virtual void Surbrillance()
	{
		if (!Camera.main)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo = default(RaycastHit);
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
			if (Physics.Raycast(ray, out hitInfo, 1000f) && hitInfo.collider.gameObject == gameObject)
			{
				return;
			}
			changeSurbrillance(1f);
		}
	}

	/// <summary>
	/// Scales the material's red, green and blue channels to the same value; 1.5 brightens and 1
	/// restores the normal tint. Alpha is left untouched.
	/// </summary>
	public virtual void changeSurbrillance(float valeur)
	{
		if ((bool)renderer)
		{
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

	/// <summary>
	/// Opens or closes the window when the player has a clear line to the container, stands within
	/// 20 units, the object has no Conditions component, and no other container is open.
	/// </summary>
	public virtual void OnMouseDown()
	{
		if (!base.enabled)
		{
			return;
		}
		// 256 is the bit for layer 8; inverting it makes the linecast test every layer except that
		// one.
		int mask = 256;
		mask = ~mask;
		RaycastHit hitInfo = default(RaycastHit);
		// A hit on something other than this container's own hierarchy blocks the click, unless
		// the hit root carries a HideDecor component.
		if (Physics.Linecast(player.transform.position, base.transform.position, out hitInfo, mask) && hitInfo.transform.root != base.transform && !(HideDecor)hitInfo.transform.root.GetComponent(typeof(HideDecor)))
		{
			return;
		}
		float distanceToPlayer = Vector3.Distance(base.transform.position, player.transform.position);
		// Inventaire.contenerOpened being this object lets the same click path also close the
		// window through Open's toggle.
		if (!(distanceToPlayer > 20f) && !(bool)(Conditions)GetComponent(typeof(Conditions)) && (Inventaire.contenerOpened == base.gameObject || Inventaire.contenerOpened == null))
		{
			Open();
			Curseur.Change(-1);
		}
	}

	/// <summary>
	/// Sets the cursor to state 0 when the container is reachable and to -1 when it is blocked or
	/// farther than 20 units, using the same tests as OnMouseDown.
	/// </summary>
	public virtual void OnMouseOver()
	{
		if (!base.enabled)
		{
			return;
		}
		// If the delayed Initialize has not found the player yet, it is started again and this
		// frame is skipped.
		if (!player)
		{
			StartCoroutine(Initialize());
			return;
		}
		int mask = 256;
		mask = ~mask;
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Linecast(player.transform.position, base.transform.position, out hitInfo, mask) && hitInfo.transform.root != base.transform && !(HideDecor)hitInfo.transform.root.GetComponent(typeof(HideDecor)))
		{
			Curseur.Change(-1);
			return;
		}
		float distanceToPlayer = Vector3.Distance(base.transform.position, player.transform.position);
		if (distanceToPlayer > 20f)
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

	/// <summary>
	/// Fills the container once: gold first, then every hasToLoot item, then random picks from
	/// possibleLoots for the remaining free slots.
	/// </summary>
	public virtual void RandomizeLoot()
	{
		int lootIndex = 0;
		// Random.Range on integers excludes its upper bound, hence the +1; goldMin 5 and goldMax
		// 10 give 5 to 10.
		goldLooted = UnityEngine.Random.Range(goldMin, goldMax + 1);
		for (lootIndex = 0; lootIndex < Extensions.get_length(hasToLoot); lootIndex++)
		{
			// Each forced item takes quantity 1 and stacks with an identical earlier entry; a full
			// container only prints a message.
			if (!AjouterObjet(hasToLoot[lootIndex], 1))
			{
				print("Pas assez de place pour looter tous les HasToLoot");
			}
		}
		if (Extensions.get_length(possibleLoots) <= 0)
		{
			return;
		}
		lootIndex = 0;
		int tries = 0;
		int lootsAdded = 0;
		// The loop runs once per slot still free after the forced items, e.g. 4 slots with 1
		// forced item give 3 rolls.
		int filledSlots = Extensions.get_length(objets) - HowMuchPlace();
		int i = filledSlots;
		int j = Extensions.get_length(objets);
		while (i < j)
		{
			// No more random additions than there are entries in possibleLoots.
			if (lootsAdded >= Extensions.get_length(possibleLoots))
			{
				break;
			}
			int roll = UnityEngine.Random.Range(0, 101);
			if (roll <= chanceLoot)
			{
				// Rerolls up to 1000 times while the picked item already sits in a slot at or
				// after the index equal to the hasToLoot count; after that the last pick is used
				// anyway.
				lootIndex = UnityEngine.Random.Range(0, Extensions.get_length(possibleLoots));
				tries = 0;
				while (Possede(Extensions.get_length(hasToLoot), possibleLoots[lootIndex]) && tries < 1000)
				{
					lootIndex = UnityEngine.Random.Range(0, Extensions.get_length(possibleLoots));
					tries++;
				}
				if (tries >= 900)
				{
					print("Soucis ici");
				}
				if (maxLoots.Length == Extensions.get_length(possibleLoots))
				{
					// The quantity is 1 to maxLoots[lootIndex] inclusive, so a maximum of 3 gives 1, 2
					// or 3.
					AjouterObjet(possibleLoots[lootIndex], UnityEngine.Random.Range(1, maxLoots[lootIndex] + 1));
				}
				else
				{
					AjouterObjet(possibleLoots[lootIndex], 1);
				}
				// AjouterObjet stacks onto an identical slot, so a successful roll does not always
				// occupy a new slot.
				lootsAdded++;
			}
			i++;
		}
	}

	/// <summary>
	/// Linear search of slots from posStart to the end; a posStart at or past the slot count
	/// returns false.
	/// </summary>
	public virtual bool Possede(int posStart, string objet)
	{
		int i = posStart;
		int slotCount = Extensions.get_length(objets);
		while (true)
		{
			if (i < slotCount)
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
	/// Returns the index of the first slot holding the item, or -1 when none does.
	/// </summary>
	public virtual int GetPosition(string objet)
	{
		int i = 0;
		int slotCount = Extensions.get_length(objets);
		while (i < slotCount)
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
	/// Scans slots in order and stops at the first one that is either empty or holds the same item,
	/// so an empty slot before a matching one gets a new stack. Example: slots ["", "x"] and adding
	/// "x" fills slot 0. Returns false only when every slot is taken by other items.
	/// </summary>
	public virtual bool AjouterObjet(string objet, int quantityToAdd)
	{
		int i = 0;
		int slotCount = Extensions.get_length(objets);
		while (true)
		{
			if (i < slotCount)
			{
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

	/// <summary>
	/// Counts slots holding the item, not the sum of their quantities.
	/// </summary>
	public virtual int HowManyItems(string item)
	{
		int count = default(int);
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			if (objets[i] == item)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts slots equal to the empty string; null slots are not counted as free.
	/// </summary>
	public virtual int HowMuchPlace()
	{
		int freeSlots = default(int);
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			if (objets[i] == string.Empty)
			{
				freeSlots++;
			}
		}
		return freeSlots;
	}

	/// <summary>
	/// Moves one whole stack to the inventory; a result of -1 from the inventory leaves the slot as
	/// it was.
	/// </summary>
	public virtual void Prendre(int position)
	{
		if (Inventaire.AjouterObjet(objets[position], quantity[position], true) != -1)
		{
			objets[position] = string.Empty;
			quantity[position] = 0;
		}
		// Loot-tagged containers check after every take whether they can now be destroyed.
		if (gameObject.tag == "Loot")
		{
			DestroyIfEmpty();
		}
	}

	/// <summary>
	/// Acts as a toggle: when the window is shown it closes and unpauses; otherwise it opens,
	/// pauses and claims the inventory's container reference.
	/// </summary>
	public virtual void Open()
	{
		if (((Skills)player.GetComponent(typeof(Skills))).survieSkills[4] && !alreadyOpened)
		{
			// Example: goldMax 50 gives a bonus between 0 and 10, truncated toward zero when
			// added.
			float goldBonus = UnityEngine.Random.Range(0f, (0f + goldMax) / 100f * 20f);
			goldLooted = (int)(goldLooted + goldBonus);
		}
		if (displayed)
		{
			if (coffrePersonnel)
			{
				// The arrays are assigned by reference, so the inventory keeps the very arrays
				// this window edited.
				Inventaire.inventaireCoffrePerso = objets;
				Inventaire.quantityCoffrePerso = quantity;
			}
			if ((bool)closeSound)
			{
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
			// Both arrays are replaced by the inventory's, so objets and quantity must be kept the
			// same length there.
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
		GameObject.FindGameObjectWithTag("Player").SendMessage("PauseTotale", true);
		// If the inventory window was closed, other windows are closed by message first and the
		// inventory is then shown alongside this one.
		if (!Inventaire.displayed)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("CloseWindow");
			Inventaire.displayed = true;
		}
		displayed = true;
		Inventaire.contenerOpened = gameObject;
	}

	/// <summary>
	/// Destroys the container only when notDestroyedOnLoot is false, no gold remains and every slot
	/// is empty or null; the unpause message is sent first because the open window disappears with
	/// the object.
	/// </summary>
	public virtual void DestroyIfEmpty()
	{
		if (!notDestroyedOnLoot)
		{
			if (goldLooted != 0)
			{
				return;
			}
			string[] slots = objets;
			int i = 0;
			int slotCount = slots.Length;
			while (i < slotCount)
			{
				if (slots[i] != string.Empty && slots[i] != null)
				{
					return;
				}
				i++;
			}
			GameObject.FindGameObjectWithTag("Player").SendMessage("PauseTotale", false);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Draws the container grid to the right of the inventory window, three cells per row: the item
	/// slots, then the gold cell, then the "Loot !" button.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!displayed)
		{
			return;
		}
		GUI.skin = skinInventory;
		Texture2D image = null;
		int sizeCase = 64;
		int padding = 20;
		// Integer division on screen width; with a 1920 wide screen, X is 960 - 320 - 50 - 96 =
		// 494, the inventory width is 680 and the grid starts at 494 + 680 + 40 = 1214.
		float posInventoryX = Screen.width / 2 - 10 * sizeCase / 2 - 50 - 96;
		int widthInventory = 10 * sizeCase + 2 * padding;
		float posContenerX = posInventoryX + widthInventory + 2 * padding;
		float posContenerY = 340f;
		// Row count is slots / 3 + 1; 4 slots give 2 rows, enough for the 4 slots plus the gold
		// and loot cells.
		GUI.Box(new Rect(posContenerX - padding, posContenerY - padding, 3 * sizeCase + 2 * padding, (Extensions.get_length(objets) / 3 + 1) * sizeCase + 2 * padding), string.Empty);
		GUI.BeginGroup(new Rect(posContenerX, posContenerY, 10 * sizeCase, 7 * sizeCase), string.Empty);
		int row = 0;
		int column = 0;
		for (int i = 0; i < Extensions.get_length(objets); i++)
		{
			GUI.DrawTexture(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), caseTexture);
			object imageInfo = scriptInfoItem.GetInfo(objets[i], "Image");
			if (!(imageInfo is Texture2D))
			{
				imageInfo = RuntimeServices.Coerce(imageInfo, typeof(Texture2D));
			}
			image = (Texture2D)imageInfo;
			// The item name goes in the tooltip, which is how the hovered item reaches
			// objectSelected after the group ends.
			if (GUI.Button(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), new GUIContent(image, objets[i])))
			{
				// A null slot, or an empty slot while the inventory holds a selected item, opens
				// the inventory's quantity box aimed at this container unless an equipped item is
				// selected; any other click takes the slot.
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
			// Counts are drawn in dark grey and only for positive quantities; the previous content
			// colour is restored afterwards.
			if (quantity[i] > 0)
			{
				GUI.Label(new Rect(column * sizeCase + 10, row * sizeCase - 8, sizeCase, sizeCase), RuntimeServices.op_Addition(string.Empty, quantity[i]));
			}
			GUI.contentColor = contentColor;
			column++;
			// Wraps to the next row after every third cell.
			if (column % 3 == 0)
			{
				column = 0;
				row++;
			}
		}
		GUI.DrawTexture(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), caseTextureGold);
		// Clicking the gold cell hands the whole amount to the inventory and zeroes it; with no
		// gold an empty inert button is drawn.
		if (goldLooted > 0)
		{
			object goldImageInfo = scriptInfoItem.GetInfo("gold", "Image");
			if (!(goldImageInfo is Texture2D))
			{
				goldImageInfo = RuntimeServices.Coerce(goldImageInfo, typeof(Texture2D));
			}
			image = (Texture2D)goldImageInfo;
			if (GUI.Button(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), new GUIContent(image, "gold")))
			{
				Inventaire.GetGold(goldLooted);
				goldLooted = 0;
				if (gameObject.tag == "Loot")
				{
					DestroyIfEmpty();
				}
			}
			GUI.Label(new Rect(column * sizeCase + 10, row * sizeCase - 7, sizeCase, sizeCase), RuntimeServices.op_Addition(string.Empty, goldLooted));
		}
		else
		{
			GUI.Button(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), string.Empty);
		}
		// The loot button takes the cell after gold, wrapping like the item cells.
		column++;
		if (column % 3 == 0)
		{
			column = 0;
			row++;
		}
		if (GUI.Button(new Rect(column * sizeCase, row * sizeCase, sizeCase, sizeCase), "Loot !"))
		{
			int id = default(int);
			bool popPlayed = default(bool);
			// Moves every slot that the inventory accepts, playing the "Pop" sound once for the
			// first non-empty one; rejected slots stay in the container.
			for (; id < Extensions.get_length(objets); id++)
			{
				if (Inventaire.AjouterObjet(objets[id], quantity[id], false) != -1)
				{
					if (objets[id] != string.Empty && objets[id] != null && !popPlayed)
					{
						((AudioPlayer)player.GetComponent(typeof(AudioPlayer))).PlaySound("Pop");
						popPlayed = true;
					}
					objets[id] = string.Empty;
					quantity[id] = 0;
				}
			}
			Inventaire.GetGold(goldLooted);
			goldLooted = 0;
			objectSelected = string.Empty;
			// Displayed is still true here, so Open closes the window.
			Open();
			if (gameObject.tag == "Loot")
			{
				DestroyIfEmpty();
			}
		}
		GUI.EndGroup();
		// GUI.tooltip holds the tooltip of the control under the mouse, so the info box appears
		// only while an item or gold cell is hovered.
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

	/// <summary>
	/// Draws a 450 by 200 details panel near the cursor for objectSelected, with data pulled from
	/// InfoItem by key.
	/// </summary>
	public virtual void InfosBox()
	{
		GUI.depth = 1;
		int posValueY = 140;
		int widthBox = 450;
		Rect position = default(Rect);
		int heightBox = 200;
		float x = Input.mousePosition.x - 350f;
		float y = Screen.height;
		Vector2 mousePosition = Input.mousePosition;
		// Input.mousePosition counts Y from the bottom while GUI counts from the top, so Y is
		// flipped by subtracting from the screen height.
		position = new Rect(x, y - mousePosition.y, widthBox, heightBox);
		GUI.Box(position, string.Empty);
		GUI.BeginGroup(position, string.Empty);
		GUI.skin = skinMenu;
		int posIconX = 15;
		int posIconY = 15;
		int sizeIcon = 32;
		object ingredientInfo = scriptInfoItem.GetInfo(objectSelected, "Ingredient?");
		if (!(ingredientInfo is string))
		{
			ingredientInfo = RuntimeServices.Coerce(ingredientInfo, typeof(string));
		}
		string ingredientCategories = (string)ingredientInfo;
		// Each crafting category found in the "Ingredient?" text adds an icon, moving 47 pixels
		// right each time.
		if (ingredientCategories.Contains("Cuisine"))
		{
			GUI.DrawTexture(new Rect(posIconX, posIconY, sizeIcon, sizeIcon), cookingIcon);
			posIconX += sizeIcon + 15;
		}
		if (ingredientCategories.Contains("Alchimie"))
		{
			GUI.DrawTexture(new Rect(posIconX, posIconY, sizeIcon, sizeIcon), alchemyIcon);
			posIconX += sizeIcon + 15;
		}
		if (ingredientCategories.Contains("Atelier"))
		{
			GUI.DrawTexture(new Rect(posIconX, posIconY, sizeIcon, sizeIcon), atelierIcon);
			posIconX += sizeIcon + 15;
		}
		object typeInfo = scriptInfoItem.GetInfo(objectSelected, "Type");
		if (!(typeInfo is UnityScript.Lang.Array))
		{
			typeInfo = RuntimeServices.Coerce(typeInfo, typeof(UnityScript.Lang.Array));
		}
		// "Type" and "Force" are read as parallel lists: the effect at index i shows the value at
		// the same index of the force array.
		typeObjectSelected = (UnityScript.Lang.Array)typeInfo;
		object forceInfo = scriptInfoItem.GetInfo(objectSelected, "Force");
		if (!(forceInfo is int[]))
		{
			forceInfo = RuntimeServices.Coerce(forceInfo, typeof(int[]));
		}
		puissanceObjectSelected = (int[])forceInfo;
		posIconX = 15;
		posIconY = 140;
		int offsetLabelY = 27;
		int spacingVitals = 3;
		int i = 0;
		// Vital effects are drawn along Y 140, each icon 35 pixels right of the previous one;
		// unmatched types are skipped without moving.
		while (i < typeObjectSelected.length)
		{
			if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Vie"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), hearthIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "RegenVie"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), regenVieIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Mana"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), manaIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "RegenMana"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), regenManaIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Energie"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), energyIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			else if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "RegenEnergie"))
			{
				GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), regenEnergieIcon);
				GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
				posIconX += sizeIcon + spacingVitals;
			}
			i++;
		}
		// Equipment icons start again at X 15 and step 62 pixels right, while attribute labels
		// start at X 400 and step 37 pixels left.
		posIconX = 15;
		offsetLabelY = 27;
		int posAttributeX = widthBox - 50;
		int spacingAttributes = 37;
		object equipementEffetInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementEffet");
		if (!(equipementEffetInfo is UnityScript.Lang.Array))
		{
			equipementEffetInfo = RuntimeServices.Coerce(equipementEffetInfo, typeof(UnityScript.Lang.Array));
		}
		typeObjectSelected = (UnityScript.Lang.Array)equipementEffetInfo;
		if (typeObjectSelected != null)
		{
			i = 0;
			while (i < typeObjectSelected.length)
			{
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "DegatsCac"))
				{
					// "EquipementForce" is read again for each matching effect and indexed by the
					// same i as "EquipementEffet".
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), damageIcon);
					GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posIconX += sizeIcon + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "DegatsDistance"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), damageDistanceIcon);
					GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posIconX += sizeIcon + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Armure"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.DrawTexture(new Rect(posIconX + 2, posIconY - 2, sizeIcon, sizeIcon), armorIcon);
					GUI.Label(new Rect(posIconX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posIconX += sizeIcon + 30;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Intelligence"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Int");
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				// Several spellings, with and without accents, are accepted for the same
				// attribute.
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Volonte") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Volonté"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					if (language == 1)
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Vol");
					}
					else
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Wil");
					}
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Force"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					if (language == 1)
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "For");
					}
					else
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Str");
					}
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Dexterite") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Dexterité") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Dextérité"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Dex");
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Agilite") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Agilité"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Agi");
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				if (RuntimeServices.EqualityOperator(typeObjectSelected[i], "Celerite") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Celerité") || RuntimeServices.EqualityOperator(typeObjectSelected[i], "Célérité"))
				{
					object equipementForceInfo = scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if (!(equipementForceInfo is int[]))
					{
						equipementForceInfo = RuntimeServices.Coerce(equipementForceInfo, typeof(int[]));
					}
					puissanceObjectSelected = (int[])equipementForceInfo;
					if (language == 1)
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Cel");
					}
					else
					{
						GUI.Label(new Rect(posAttributeX + 2, posIconY, sizeIcon, sizeIcon), "Swi");
					}
					GUI.Label(new Rect(posAttributeX, posIconY + offsetLabelY, sizeIcon, sizeIcon), RuntimeServices.op_Addition(string.Empty, puissanceObjectSelected[i]));
					posAttributeX -= spacingAttributes;
				}
				i++;
			}
		}
		// GetInfo returns an object, so the name label is drawn through a runtime dynamic call
		// instead of a typed GUI.Label.
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
		{
			new Rect(0f, 25f, widthBox, 40f),
			scriptInfoItem.GetInfo(objectSelected, "Nom")
		}, typeof(MonoBehaviour));
		int marketValue = RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objectSelected, "Valeur marchande"));
		// A market value of 0 marks an item that cannot be sold.
		if (marketValue == 0)
		{
			string notSellableLabel = null;
			if (language == 1)
			{
				notSellableLabel = "Ne peux pas être vendu";
			}
			else
			{
				notSellableLabel = "Cannot be sold";
			}
			GUI.Label(new Rect(0f, posValueY, widthBox, 40f), notSellableLabel);
		}
		else if (language == 1)
		{
			// For the "gold" entry, the container's gold amount is shown instead of a price.
			if (objectSelected != "gold")
			{
				GUI.Label(new Rect(0f, posValueY, widthBox, 40f), RuntimeServices.op_Addition("Valeur de vente: ", marketValue));
			}
			else
			{
				GUI.Label(new Rect(0f, posValueY, widthBox, 40f), RuntimeServices.op_Addition("Quantité: ", goldLooted));
			}
		}
		else if (objectSelected != "gold")
		{
			GUI.Label(new Rect(0f, posValueY, widthBox, 40f), RuntimeServices.op_Addition("Selling value: ", marketValue));
		}
		else
		{
			GUI.Label(new Rect(0f, posValueY, widthBox, 40f), RuntimeServices.op_Addition("Quantity: ", goldLooted));
		}
		// The description is drawn with the inventory skin over the panel, then the menu skin is
		// restored before the group ends.
		GUI.skin = skinInventory;
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
		{
			new Rect(25f, 0f, widthBox - 50, heightBox),
			scriptInfoItem.GetInfo(objectSelected, "Description")
		}, typeof(MonoBehaviour));
		GUI.skin = skinMenu;
		GUI.EndGroup();
	}

	/// <summary>
	/// Inverted flag: true hides the window and false shows it, without sounds, pause or inventory
	/// changes.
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
	/// Puts the item with quantity 1 into the first empty or null slot, never stacking onto an
	/// existing entry as AjouterObjet does; returns false when every slot is occupied.
	/// </summary>
	public virtual bool AddItem(string item)
	{
		int i = 0;
		int slotCount = Extensions.get_length(objets);
		while (true)
		{
			if (i < slotCount)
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
