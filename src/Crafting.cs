/*
 * Turns a world object into a crafting station: a cooking fire, an alchemy bench or a workshop,
 * picked by its three flags, which the player opens by clicking it from no more than 20 units away
 * with a clear line of sight. While the window is open, Update works out the finished products
 * from the ingredient slots again every frame by matching item names. OnGUI draws the slots and
 * products beside the player's inventory, and Prendre moves a product or an ingredient into the
 * inventory. Items come in through the inventory's PutInCraft, and EmptyAll clears the bench after
 * a successful craft. Initialize must have fetched the player's components before the mouse, GUI
 * and Open handlers can use them, and Open and CloseWindow switch the inventory's shared modeCraft
 * state and pause or resume the player.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Crafting : MonoBehaviour
{
	/// <summary>
	/// Item database on the player; OnGUI and InfosBox get each item's image, name, stats and
	/// description from it by item name through GetInfo.
	/// </summary>
	private InfoItem scriptInfoItem;
	/// <summary>
	/// The player's inventory, shared with this station: it holds modeCraft, contenerOpened and the
	/// selected item, and it receives every product and returned ingredient.
	/// </summary>
	private Inventory Inventaire;
	public Artisanat scriptArtisanat;
	/// <summary>
	/// Cursor controller on the player; the mouse handlers pass it a code for each station kind and
	/// -1 when the station can't be used from where the player stands.
	/// </summary>
	private CurseurSouris Curseur;
	private GameObject player;
	public GUISkin skinInventory;
	public GUISkin skinMenu;
	/// <summary>
	/// True while this station's window is open; Update only works out recipes, Escape only closes
	/// and OnGUI only draws while it is set, and Open and CloseWindow are the only places that
	/// change it.
	/// </summary>
	private bool displayed;
	public Texture2D flecheTexture;
	public Texture2D flechesCroiseesTexture;
	public Texture2D plusTexture;
	/// <summary>
	/// Tells how several products are taken: true means one click takes all of them together
	/// through Prendre(-10), false means each product is a separate choice through Prendre(-1) or
	/// Prendre(-2). CleanPF does not reset it, so it keeps its last value until a recipe sets it
	/// again.
	/// </summary>
	public bool andState;
	/// <summary>
	/// Language setting copied from PlayerPrefs each time Open runs; InfosBox shows French labels
	/// when it is 1 and English ones for any other value.
	/// </summary>
	private int language;
	private Texture2D caseTexture;
	private Texture2D caseSurbrillanceTexture;
	private Texture2D cookingIcon;
	private Texture2D alchemyIcon;
	private Texture2D atelierIcon;
	private Texture2D hearthIcon;
	private Texture2D damageIcon;
	private Texture2D damageDistanceIcon;
	private Texture2D armorIcon;
	private Texture2D manaIcon;
	private Texture2D energyIcon;
	private Texture2D regenVieIcon;
	private Texture2D maxVieIcon;
	private Texture2D regenManaIcon;
	private Texture2D maxManaIcon;
	private Texture2D regenEnergieIcon;
	private Texture2D maxEnergieIcon;
	/// <summary>
	/// Stat names of the hovered item, filled in by InfosBox; entry j goes with
	/// puissanceObjectSelected[j], so the two arrays must come from GetInfo in the same order.
	/// </summary>
	private UnityScript.Lang.Array typeObjectSelected;
	/// <summary>
	/// Stat values paired by index with typeObjectSelected, read from the item's Force entry or
	/// EquipementForce entry.
	/// </summary>
	private int[] puissanceObjectSelected;
	/// <summary>
	/// Name of the item under the mouse, taken from GUI.tooltip at the end of each OnGUI; it picks
	/// the highlighted slot and the item whose InfosBox is drawn, and an empty string means nothing
	/// is hovered.
	/// </summary>
	private string objectSelected;
	/// <summary>
	/// Item names in the bench slots; the empty string marks an empty slot, and every recipe counts
	/// only the slots that are not empty.
	/// </summary>
	public string[] ingredient;
	/// <summary>
	/// Finished product names found by the last recipe run, in display order; index 0 goes with
	/// Prendre(-1), index 1 with Prendre(-2), and Prendre(-10) takes them all.
	/// </summary>
	private UnityScript.Lang.Array produitFini;
	/// <summary>
	/// Amount for each entry of produitFini by index; 0 means no amount was set and is raised to 1
	/// when the product is taken, and OnGUI only shows a number when it is above 1.
	/// </summary>
	private int[] quantityPF;
	/// <summary>
	/// Station kind flags set in the Inspector; each one enables its recipe method in Update, its
	/// cursor code and the ingredient tag it accepts in OnGUI.
	/// </summary>
	public bool cooking;
	public bool alchemy;
	public bool atelier;
	/// <summary>
	/// Optional texture drawn behind the slot area; when it is not set, only the GUI box is shown.
	/// </summary>
	public Texture2D backgroundBox;
	
	/// <summary>
	/// Sizes the bench to three ingredient slots and three product amounts. The loops, OnGUI's box
	/// width and the three-ingredient recipes all work from the length of these arrays, and Prendre
	/// reads quantityPF up to index 2, so quantityPF needs at least three entries.
	/// </summary>
	public Crafting()
	{
		this.ingredient = new string[3];
		this.quantityPF = new int[3];
	}
	
	/// <summary>
	/// Replaces any null slot with the empty string, because the recipe counts and OnGUI treat only
	/// the empty string as an empty slot, and the Contains calls in AtelierRecipe would throw on
	/// null. It then starts Initialize as a coroutine.
	/// </summary>
	public virtual void Start()
	{
		this.produitFini = new UnityScript.Lang.Array();
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(this.ingredient); i++)
		{
			if (this.ingredient[i] == null)
			{
				this.ingredient[i] = string.Empty;
			}
		}
		// Turning on both flags is only logged, not blocked; Update would then run both recipe
		// methods, and the alchemy result would replace the cooking one.
		if (this.alchemy && this.cooking)
		{
			UnityEngine.Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.op_Addition(gameObject.name, " : alchimie + Cooking interdit"));
		}
		StartCoroutine_Auto(this.Initialize());
	}
	
	/// <summary>
	/// Coroutine that waits 0.1 seconds, finds the object tagged Player and copies references and
	/// icons from its components. Until it finishes, player and the other component fields are null
	/// and only the Inspector textures are set; OnMouseOver starts it again whenever player is
	/// still unset.
	/// </summary>
	public virtual IEnumerator Initialize()
	{
		yield return new WaitForSeconds((float)0.1f);
		this.player = GameObject.FindGameObjectWithTag("Player");
		// The cursor, item database, inventory and skill component all have to sit on the same
		// Player object; GetComponent gives null for any that is missing, and the later calls on
		// it would fail.
		this.Curseur = (CurseurSouris)this.player.GetComponent(typeof(CurseurSouris));
		this.scriptInfoItem = (InfoItem)this.player.GetComponent(typeof(InfoItem));
		this.Inventaire = (Inventory)this.player.GetComponent(typeof(Inventory));
		this.scriptArtisanat = (Artisanat)this.player.GetComponent(typeof(Artisanat));
		// Station icons that InfosBox shows for an item tagged as a Cuisine, Alchimie or Atelier
		// ingredient.
		this.cookingIcon = this.scriptInfoItem.cookingIcon;
		this.alchemyIcon = this.scriptInfoItem.alchemyIcon;
		this.atelierIcon = this.scriptInfoItem.atelierIcon;
		this.hearthIcon = this.scriptInfoItem.hearthIcon;
		// Stat icons drawn in InfosBox, one for each stat name the hovered item lists.
		StatsPlayer scriptStatsPlayer = (StatsPlayer)this.player.GetComponent(typeof(StatsPlayer));
		this.manaIcon = (Texture2D)scriptStatsPlayer.manaTexture;
		this.energyIcon = (Texture2D)scriptStatsPlayer.energieTexture;
		this.regenVieIcon = scriptStatsPlayer.regenVieIcon;
		this.maxManaIcon = scriptStatsPlayer.maxManaIcon;
		this.regenManaIcon = scriptStatsPlayer.regenManaIcon;
		this.maxEnergieIcon = scriptStatsPlayer.maxEnergieIcon;
		this.regenEnergieIcon = scriptStatsPlayer.regenEnergieIcon;
		// Equipment icons for InfosBox and the normal and highlighted slot textures for OnGUI come
		// from the inventory, so the bench looks like the inventory grid.
		this.damageIcon = this.Inventaire.damageIcon;
		this.damageDistanceIcon = this.Inventaire.damageDistanceIcon;
		this.armorIcon = this.Inventaire.armorIcon;
		this.caseTexture = this.Inventaire.caseTexture;
		this.caseSurbrillanceTexture = this.Inventaire.caseSurbrillanceTexture;
	}
	
	/// <summary>
	/// Works out produitFini from the current slots every frame while the window is open, so the
	/// result changes as soon as an ingredient is added or removed. Each recipe method starts with
	/// CleanPF, so when more than one flag is set the method run last wins: atelier over alchemy,
	/// alchemy over cooking.
	/// </summary>
	public virtual void Update()
	{
		if (this.displayed)
		{
			if (this.cooking)
			{
				this.CookingRecipe();
			}
			if (this.alchemy)
			{
				this.AlchemyRecipe();
			}
			if (this.atelier)
			{
				this.AtelierRecipe();
			}
		}
		// Open toggles, so while the window is shown Escape closes it through the same path as a
		// second click.
		if (Input.GetKeyDown(KeyCode.Escape) && this.displayed)
		{
			this.Open();
		}
		// Runs every frame, even when the window is closed, so the hover tint also works on a
		// closed station.
		this.Surbrillance();
	}
	
	public virtual void OnMouseDown()
	{
		// 256 sets a single layer bit; after inverting it, the linecast tests every layer except
		// that one.
		int layerMask = 256;
		layerMask = ~layerMask;
		RaycastHit hit = default(RaycastHit);
		// The click is ignored when the line from the player to the station's pivot first hits a
		// collider whose root is not this transform; a hit on this object's own hierarchy does not
		// block it.
		if (Physics.Linecast(this.player.transform.position, transform.position, out hit, layerMask) && hit.transform.root != transform)
		{
			return;
		}
		// The limit includes 20: a distance of exactly 20 still opens the station, and 20.01 does
		// not.
		float distance = Vector3.Distance(transform.position, this.player.transform.position);
		if (!(distance > 20f))
		{
			// Opens only when the object has no Conditions component and the inventory has no open
			// container or has this station as its open container.
			if (!((Conditions)GetComponent(typeof(Conditions)))) if (this.Inventaire.contenerOpened == gameObject || this.Inventaire.contenerOpened == null)
			{
				this.Open();
				// Sets the cursor code -1 once the window has been toggled, the same code used
				// when hovering out of range.
				this.Curseur.Change(-1);
			}
		}
	}
	
	public virtual void OnMouseOver()
	{
		// Hovering before Initialize has found the player starts it again instead of using the
		// null references; the cursor stays as it was for that frame.
		if (!this.player)
		{
			StartCoroutine_Auto(this.Initialize());
		}
		else
		{
			int layerMask = 256;
			layerMask = ~layerMask;
			RaycastHit hit = default(RaycastHit);
			// Same line-of-sight test as OnMouseDown: a blocked line sets cursor code -1 whatever
			// the distance.
			if (Physics.Linecast(this.player.transform.position, transform.position, out hit, layerMask) && hit.transform.root != transform)
			{
				this.Curseur.Change(-1);
			}
			else
			{
				float distance = Vector3.Distance(transform.position, this.player.transform.position);
				// Inside the 20-unit limit the cursor code depends on the station kind; cooking is
				// checked first, so a station with several flags shows the cooking code, and a
				// station with no flag leaves the cursor as it is.
				if (!(distance > 20f))
				{
					if (this.cooking)
					{
						this.Curseur.Change(3);
					}
					else if (this.atelier)
					{
						this.Curseur.Change(4);
					}
					else if (this.alchemy)
					{
						this.Curseur.Change(5);
					}
				}
				else
				{
					this.Curseur.Change(-1);
				}
			}
		}
	}
	
	public virtual void OnMouseExit()
	{
		// Uses the Curseur reference, so it depends on Initialize having run, like the other mouse
		// handlers.
		this.Curseur.Change(-1);
	}
	
	/// <summary>
	/// Decides the station's tint each frame. Hovering it with the Surbrillance preference at 1
	/// (the default when the key is missing) sets 1.5, holding F1 sets 1.5 whether it is hovered or
	/// not, and otherwise the tint goes back to 1 unless the station is hovered. When hovered with
	/// the preference at 0 and F1 not held, the method returns early, so the tint stays at its last
	/// value.
	/// </summary>
	public virtual void Surbrillance()
	{
		// Without a camera tagged MainCamera there is no ray to cast, so the tint is left as it
		// is.
		if (!Camera.main)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = default(RaycastHit);
		// The ray reaches 1000 units and counts only when its first hit is this object's own
		// collider; a hit on a child collider does not count.
		if (Physics.Raycast(ray, out hit, 1000f) && PlayerPrefs.GetInt("Surbrillance", 1) == 1 && hit.collider.gameObject == gameObject)
		{
			this.changeSurbrillance((float)1.5);
		}
		if (Input.GetKey(KeyCode.F1))
		{
			this.changeSurbrillance((float)1.5);
		}
		else
		{
			// The ray is cast a second time here; a hover on this object returns early so the 1.5
			// set above is not overwritten by the reset below.
			if (Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == gameObject)
			{
				return;
			}
			this.changeSurbrillance(1f);
		}
	}
	
	/// <summary>
	/// Sets the red, green and blue of the material color to the same value and keeps alpha,
	/// writing one channel at a time and reading the color back between writes. In Unity, reading
	/// renderer.material gives this renderer its own material instance, so other objects using the
	/// shared material keep their color. Without a renderer of its own, only direct children that
	/// have a renderer are tinted; grandchildren are not.
	/// </summary>
	public virtual void changeSurbrillance(float valeur)
	{
		if (renderer)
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
		else
		{
			foreach (Transform i in transform)
			{
				if (i.renderer)
				{
					Color color = i.renderer.material.color;
					color.r = valeur;
					i.renderer.material.color = color;
					color = i.renderer.material.color;
					color.g = valeur;
					i.renderer.material.color = color;
					color = i.renderer.material.color;
					color.b = valeur;
					i.renderer.material.color = color;
				}
			}
		}
	}
	
	/// <summary>
	/// Cooking recipes keyed on how many slots are filled. One raw item turns into its cooked or
	/// burned form; two slots give prepared meat when one is raw or cooked meat and the other is
	/// one of the listed vegetables or mushrooms. Any other mix leaves produitFini empty, because
	/// the method starts with CleanPF.
	/// </summary>
	public virtual void CookingRecipe()
	{
		int ingredientCount = default(int);
		this.CleanPF();
		int i = 0;
		// Counts the slots that are not empty; positions don't matter, so ["", "viandeCrue", ""]
		// counts 1 just like ["viandeCrue", "", ""].
		while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
		{
			if (this.ingredient[i] != string.Empty)
			{
				ingredientCount++;
			}
			i++;
		}
		// With one filled slot only that slot can match, so ["", "viandeCrue", ""] gives
		// ["viandeCuite"]; an unknown single item gives nothing.
		if (ingredientCount == 1)
		{
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "viandeCrue")
				{
					this.CleanPF();
					this.produitFini.push("viandeCuite");
				}
				else if (this.ingredient[i] == "cervelleBoucherCrue")
				{
					this.CleanPF();
					this.produitFini.push("cervelleBoucherBurned");
				}
				i++;
			}
		}
		// Example: ["viandeCrue", "tomate", ""] matches at i=0 and j=1, and CleanPF before the
		// push leaves the single entry ["viandePreparee"]. Two meats such as ["viandeCrue",
		// "viandeCuite", ""] give nothing, because no slot holds a vegetable. The meat and
		// vegetable names differ, so one slot can never count as both halves even though j is not
		// kept apart from i.
		if (ingredientCount == 2)
		{
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "viandeCrue" || this.ingredient[i] == "viandeCuite")
				{
					for (int j = 0; j < UnityScript.Lang.Extensions.get_length(this.ingredient); j++)
					{
						if (this.ingredient[j] == "carotte" || this.ingredient[j] == "tomate" || this.ingredient[j] == "champignonRouge" || this.ingredient[j] == "champignonJaune" || this.ingredient[j] == "champignonBleu")
						{
							this.CleanPF();
							this.produitFini.push("viandePreparee");
						}
					}
				}
				i++;
			}
		}
	}
	
	/// <summary>
	/// Alchemy recipes keyed on the number of filled slots: one herb turns into its powder, two
	/// slots follow the pair recipes below, and three slots make the large potions. Each pair or
	/// triple block scans every ordered combination of distinct slots, clears the result and pushes
	/// its product, so matching the same pair from both directions still leaves one product, and
	/// when two blocks could both match, the one later in the method wins.
	/// </summary>
	public virtual void AlchemyRecipe()
	{
		int ingredientCount = default(int);
		this.CleanPF();
		int i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
		{
			if (this.ingredient[i] != string.Empty)
			{
				ingredientCount++;
			}
			i++;
		}
		// Only one slot is filled here, so at most one push happens, and the CleanPF at the start
		// of the method is enough.
		if (ingredientCount == 1)
		{
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "herbeVerte")
				{
					this.produitFini.push("poudreVerte");
				}
				else if (this.ingredient[i] == "herbeRouge")
				{
					this.produitFini.push("poudreRouge");
				}
				else if (this.ingredient[i] == "herbeBleue")
				{
					this.produitFini.push("poudreBleue");
				}
				i++;
			}
		}
		int j;
		// The i != j test makes the two halves of a pair come from different slots. Example:
		// ["fioleEau", "", "champignonRouge"] matches at i=0, j=2 and gives potionSoinPetite;
		// putting that potion with herbeRouge on the bench then gives potionSoin, so recipes can
		// build on each other's products.
		if (ingredientCount == 2)
		{
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionSoinPetite")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "herbeRouge" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionSoin");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionManaPetite")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "herbeBleue" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionMana");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionEnergiePetite")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonJaune" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionEnergie");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			// Three blocks start from fioleEau: a red mushroom gives the small healing potion, a
			// blue one the small mana potion and a yellow one the small energy potion.
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "fioleEau")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonRouge" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionSoinPetite");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "fioleEau")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonBleu" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionManaPetite");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "fioleEau")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonJaune" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("potionEnergiePetite");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			// A yellow mushroom also pairs with orMinerai; the product name is not built from
			// either ingredient, so it has to be looked up in the item database like any other
			// product.
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "champignonJaune")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "orMinerai" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("GoldStrike");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			// Each powder with fioleEau gives the dye of the same color; these dyes are workshop
			// ingredients for the colored tunics.
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "poudreVerte")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "fioleEau" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("teintureVerte");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "poudreRouge")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "fioleEau" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("teintureRouge");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "poudreBleue")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "fioleEau" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("teintureBleue");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "joyaux")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "potionManaGrande" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("orbeMagique");
						}
						j++;
					}
				}
				i++;
			}
		}
		// Three-slot recipes need all three indices to be different. Example: potionEnergie with
		// two champignonJaune in slots 1 and 2 matches as (0,1,2) and (0,2,1); each match clears
		// and pushes again, so the result is the single entry potionEnergieGrande. Two mushrooms
		// plus a potion in any slot order give the same result.
		if (ingredientCount == 3)
		{
			i = 0;
			int k;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionSoin")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonRouge" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								// i != j is already true when this line is reached; the added
								// tests keep k apart from both of the other slots.
								if (this.ingredient[k] == "herbeRouge" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("potionSoinGrande");
								}
								k++;
							}
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionMana")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonBleu" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "herbeBleue" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("potionManaGrande");
								}
								k++;
							}
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "potionEnergie")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "champignonJaune" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "champignonJaune" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("potionEnergieGrande");
								}
								k++;
							}
						}
						j++;
					}
				}
				i++;
			}
		}
	}
	
	/// <summary>
	/// Replaces produitFini with a new empty array and sets every product amount to 0. Recipes that
	/// set an amount must do it after calling this, as the workshop recipes do, or the amount is
	/// wiped. andState is left as it is.
	/// </summary>
	public virtual void CleanPF()
	{
		this.produitFini = new UnityScript.Lang.Array();
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(this.quantityPF); i++)
		{
			this.quantityPF[i] = 0;
		}
	}
	
	/// <summary>
	/// Workshop recipes keyed on the number of filled slots. The single-slot branch maps one item
	/// to its salvage or smelting result, the two-slot and three-slot branches scan ordered pairs
	/// and triples of distinct slots the same way as AlchemyRecipe, and some recipes also give back
	/// a tool or set andState and an amount above 1. An amount left at 0 counts as 1 when the
	/// product is taken.
	/// </summary>
	public virtual void AtelierRecipe()
	{
		int ingredientCount = default(int);
		this.CleanPF();
		int i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
		{
			if (this.ingredient[i] != string.Empty)
			{
				ingredientCount++;
			}
			i++;
		}
		// Single-item table. Clothing whose name only contains calecon or chaussette gives tissu
		// through a substring match, so any variant with those words matches. The other names must
		// match exactly: for example fer gives ferLingot, and a lone ferLingot gives ciseaux.
		if (ingredientCount == 1)
		{
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i].Contains("calecon") || this.ingredient[i].Contains("chaussette"))
				{
					this.produitFini.push("tissu");
				}
				else if (this.ingredient[i] == "tunique" || this.ingredient[i] == "guenilles")
				{
					this.produitFini.push("tissu");
				}
				else if (this.ingredient[i] == "robe")
				{
					this.produitFini.push("tissu");
				}
				else if (this.ingredient[i] == "tuniqueCuir")
				{
					this.produitFini.push("cuir");
				}
				else if (this.ingredient[i] == "masqueBois")
				{
					this.produitFini.push("bois");
				}
				else if (this.ingredient[i] == "fer")
				{
					this.produitFini.push("ferLingot");
				}
				else if (this.ingredient[i] == "ferLingot")
				{
					this.produitFini.push("ciseaux");
				}
				else if (this.ingredient[i] == "argent")
				{
					this.produitFini.push("argentLingot");
				}
				else if (this.ingredient[i] == "orMinerai")
				{
					this.produitFini.push("orLingot");
				}
				else if (this.ingredient[i] == "cuivre")
				{
					this.produitFini.push("cuivreLingot");
				}
				else if (this.ingredient[i] == "boutTuyau")
				{
					// boutTuyau yields two products together and sets andState, so one click in
					// OnGUI takes both through Prendre(-10), each with an amount of 1.
					this.produitFini.push("cuivre");
					this.produitFini.push("fer");
					this.andState = true;
				}
				else if (this.ingredient[i] == "bois")
				{
					this.produitFini.push("quiver");
				}
				i++;
			}
		}
		else if (ingredientCount == 2)
		{
			i = 0;
			int j;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierreCoupante" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tissu");
							this.quantityPF[0] = 2;
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						// With scissors instead of the sharp stone the scissors come back as a
						// second product. quantityPF[1] stays 0, so Prendre(-10) raises it to 1
						// and gives back tissu x2 and ciseaux x1.
						if (this.ingredient[j] == "ciseaux" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tissu");
							this.quantityPF[0] = 2;
							this.produitFini.push("ciseaux");
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "robe")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierreCoupante" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tissu");
							this.quantityPF[0] = 2;
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "robe")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ciseaux" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tissu");
							this.quantityPF[0] = 2;
							this.produitFini.push("ciseaux");
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				// An oversized leather tunic gives back a fitted tuniqueCuir plus a leftover cuir;
				// with scissors the scissors are also returned as a third product, which
				// Prendre(-10) adds because produitFini then has more than two entries.
				if (this.ingredient[i] == "tuniqueCuirTropGrande")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierreCoupante" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tuniqueCuir");
							this.produitFini.push("cuir");
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tuniqueCuirTropGrande")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ciseaux" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tuniqueCuir");
							this.produitFini.push("cuir");
							this.produitFini.push("ciseaux");
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tuniqueCuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierreCoupante" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("cuir");
							this.quantityPF[0] = 2;
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tuniqueCuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ciseaux" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("cuir");
							this.quantityPF[0] = 2;
							this.produitFini.push("ciseaux");
							this.andState = true;
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "charbon")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("kitFeu");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tissu")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "herbeVerte" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("bandage");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "etain")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuivre" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("bronzeLingot");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "teintureVerte" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tuniqueVerte");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "teintureBleue" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tuniqueBleue");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tuniqueCuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuir" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tuniqueCuirRenforcee");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "bois")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuir" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("mancheBois");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				// A pair of the same name needs two separate slots both holding ferLingot, since i
				// != j keeps one slot from matching itself; ["ferLingot", "", ""] has a count of 1
				// and goes to the single-item table instead.
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ferLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueFer");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "cuivreLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuivreLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueFermeCuivre");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "orLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "orLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueFermeOr");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "argentLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueFerArgent");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "cuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "tissu" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("banditHood");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "cuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuir" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueCuir");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "mancheBois" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("dagueFer");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				// This block pushes without calling CleanPF first. With one ferLingot and one
				// tissu, only the ferLingot slot can be i, so it pushes once and produitFini holds
				// just capucheRenforcee.
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "tissu" && i != j)
						{
							this.produitFini.push("capucheRenforcee");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "cotteMailleFer")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "tissu" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("cotteMailleFerCape");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "joyaux")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "orLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tiareBleue");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "joyaux")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "argentLingot" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tiareJaune");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "tissu")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "poulet" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("armurePoulet");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "pierre")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierre" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("pierreCoupante");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "chapeauInstructeur")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "potionMana" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("chapeauInstructeurMagique");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				if (this.ingredient[i] == "bois")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("casqueBois");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				// The tunic test is a substring test that leaves out leather. Example:
				// ["tuniqueVerte", "pierre", ""] contains "tunique" and no "Cuir" or "cuir", so it
				// gives back a plain tunique; "tuniqueCuir" with pierre gives nothing here.
				if (this.ingredient[i].Contains("tunique") && !this.ingredient[i].Contains("Cuir") && !this.ingredient[i].Contains("cuir"))
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "pierre" && i != j)
						{
							this.CleanPF();
							this.produitFini.push("tunique");
						}
						j++;
					}
				}
				i++;
			}
			i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				// Also a substring test: "cotteMailleFerRobe" contains "Robe" and no leather, so
				// with pierre it gives back a plain robe, just as "robe" itself does.
				if (this.ingredient[i].Contains("robe") || this.ingredient[i].Contains("Robe"))
				{
					if (!this.ingredient[i].Contains("Cuir") && !this.ingredient[i].Contains("cuir"))
					{
						j = 0;
						while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
						{
							if (this.ingredient[j] == "pierre" && i != j)
							{
								this.CleanPF();
								this.produitFini.push("robe");
							}
							j++;
						}
					}
				}
				i++;
			}
		}
		else if (ingredientCount == 3)
		{
			// All three-slot tests sit in one loop over i, so for a given i a later block replaces
			// an earlier match, and a later i can replace the result of an earlier one. Each match
			// clears and pushes, so the last match found is what remains.
			i = 0;
			int j;
			while (i < UnityScript.Lang.Extensions.get_length(this.ingredient))
			{
				int k;
				if (this.ingredient[i] == "cuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuir" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								// Contains matches every name that has potionMana in it, so the
								// plain, small and large mana potions all complete this recipe
								// with two cuir.
								if (this.ingredient[k].Contains("potionMana") && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("poupeeVaudou");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "cuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "tissu" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								// cuir with two tissu gives a choice between two products:
								// andState is set to false, so OnGUI shows the crossed arrows and
								// each product button takes only its own product through
								// Prendre(-1) or Prendre(-2).
								if (this.ingredient[k] == "tissu" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("tunique");
									this.produitFini.push("robe");
									this.andState = false;
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ferLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "ferLingot" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("armureFer");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "cuivreLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuivreLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "cuivreLingot" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("armureCuivre");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "chapeauInstructeurBurned")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "tissu" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "tissu" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("chapeauInstructeur");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "orLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "orLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "orLingot" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("armureOr");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ferLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "ferLingot" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("cotteMailleFer");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "robe")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ferLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "ferLingot" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("cotteMailleFerRobe");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "cuir")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuir" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								// Two cuir with one tissu gives tuniqueCuir; this differs from the
								// block above, which needs one cuir and two tissu, so the same
								// three kinds of items never meet both tests.
								if (this.ingredient[k] == "tissu" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("tuniqueCuir");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "ferLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "mancheBois" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("epeeFer");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "cuivreLingot")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "cuivreLingot" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "mancheBois" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("epeeCuivre");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "ferLingot")
				{
					j = 0;
					// ferLingot with two bois gives a spear, while three bois (further down) give
					// batonSimple and two bois with a mancheBois give arcBase, so the number of
					// wood pieces selects the recipe.
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "bois" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("lanceFer");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "bois")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "mancheBois" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("arcBase");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "bois")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "bois" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("batonSimple");
								}
								k++;
							}
						}
						j++;
					}
				}
				// batonSimple, bois and orbeMagique give batonQualite; the orb itself comes from
				// the alchemy pair joyaux with potionManaGrande, so this needs the output of both
				// station kinds.
				if (this.ingredient[i] == "batonSimple")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "bois" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "orbeMagique" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("batonQualite");
								}
								k++;
							}
						}
						j++;
					}
				}
				if (this.ingredient[i] == "tunique")
				{
					j = 0;
					while (j < UnityScript.Lang.Extensions.get_length(this.ingredient))
					{
						if (this.ingredient[j] == "teintureBleue" && i != j)
						{
							k = 0;
							while (k < UnityScript.Lang.Extensions.get_length(this.ingredient))
							{
								if (this.ingredient[k] == "tissu" && i != j && i != k && j != k)
								{
									this.CleanPF();
									this.produitFini.push("tuniqueCapeBrune");
								}
								k++;
							}
						}
						j++;
					}
				}
				i++;
			}
		}
	}
	
	/// <summary>
	/// Toggles the window. Closing clears this station's flags, switches the inventory out of craft
	/// and sell mode, resumes the player and removes the inventory's link to this station. Opening
	/// is refused while the player's Deplacement component reports it cannot move; otherwise it
	/// asks the player's components to close their windows, opens the inventory in craft mode,
	/// links the inventory to this station and pauses the player. OpenInventory runs on close when
	/// the inventory is shown and on open when it is hidden.
	/// </summary>
	public virtual void Open()
	{
		// language is read again on every call, so a language change takes effect in InfosBox the
		// next time the window is opened or closed.
		this.language = PlayerPrefs.GetInt("Language", 0);
		if (this.displayed)
		{
			this.displayed = false;
			this.Inventaire.modeCraft = false;
			this.Inventaire.modeSell = false;
			if (this.Inventaire.displayed)
			{
				StartCoroutine_Auto(this.Inventaire.OpenInventory());
			}
			this.player.SendMessage("PauseTotale", false);
			// Clearing the link matters because the inventory uses scriptCrafting to know which
			// station PutInCraft fills.
			this.Inventaire.scriptCrafting = null;
		}
		else
		{
			// Opening is refused while the player can't move; the window stays closed and nothing
			// else changes.
			if (!((Deplacement)this.player.GetComponent(typeof(Deplacement))).canMove)
			{
				return;
			}
			this.language = PlayerPrefs.GetInt("Language", 0);
			// When the inventory is closed, the CloseWindow message is sent to the player object's
			// components before this window opens.
			if (!this.Inventaire.displayed)
			{
				this.player.SendMessage("CloseWindow");
			}
			this.displayed = true;
			this.Inventaire.modeCraft = true;
			if (!this.Inventaire.displayed)
			{
				StartCoroutine_Auto(this.Inventaire.OpenInventory());
			}
			this.Inventaire.scriptCrafting = this;
			this.player.SendMessage("PauseTotale", true);
		}
	}
	
	/// <summary>
	/// Moves something from the bench into the inventory. position -1 takes the first product, -2
	/// the second, and -10 takes every product together; any other value is a slot index whose
	/// ingredient goes back to the inventory. Nothing happens unless Inventaire.GetPlace(true) is
	/// above 0, and that test also applies to giving back an ingredient.
	/// </summary>
	public virtual void Prendre(int position)
	{
		AudioPlayer scriptAudioPlayer = (AudioPlayer)this.player.GetComponent(typeof(AudioPlayer));
		if (this.Inventaire.GetPlace(true) > 0)
		{
			// For the first product, an amount of 0 is raised to 1, and the potionsPreparees
			// switch is added for every station kind before the skill roll, so it is set even when
			// the roll fails.
			if (position == -1)
			{
				if (this.quantityPF[0] == 0)
				{
					this.quantityPF[0] = 1;
				}
				((Switches)this.player.GetComponent(typeof(Switches))).AddSwitch("potionsPreparees");
				Inventory inventaire = this.Inventaire;
				object produitFini = this.produitFini[0];
				if (!(produitFini is string))
					produitFini = Boo.Lang.Runtime.RuntimeServices.Coerce(produitFini, typeof(string));
				// Cooking and alchemy roll the player's skill first: a failure (-1) uses up the
				// ingredients and makes nothing.
				if ((this.cooking && this.scriptArtisanat.Cuisine() == -1) || (this.alchemy && this.scriptArtisanat.Alchimie() == -1))
				{
					this.EmptyAll();
				}
				else if (inventaire.AjouterObjet((string)produitFini, this.quantityPF[0], false) == 1)
				{
					// Only alchemy and atelier play a sound; a successful cooking craft is silent.
					// EmptyAll runs only after AjouterObjet returned 1, so a refused product
					// leaves the ingredients on the bench.
					if (this.alchemy)
					{
						scriptAudioPlayer.PlaySound("Alchimie");
					}
					else if (this.atelier)
					{
						scriptAudioPlayer.PlaySound("Hammer");
					}
					this.EmptyAll();
				}
			}
			else if (position == -2)
			{
				// The second product has no skill roll, unlike the first; the only check is
				// AjouterObjet returning 1.
				if (this.quantityPF[1] == 0)
				{
					this.quantityPF[1] = 1;
				}
				Inventory inventario = this.Inventaire;
				object produitFini2 = this.produitFini[1];
				if (!(produitFini2 is string))
					produitFini2 = Boo.Lang.Runtime.RuntimeServices.Coerce(produitFini2, typeof(string));
				if (inventario.AjouterObjet((string)produitFini2, this.quantityPF[1], false) == 1)
				{
					if (this.alchemy)
					{
						scriptAudioPlayer.PlaySound("Alchimie");
					}
					else if (this.atelier)
					{
						scriptAudioPlayer.PlaySound("Hammer");
					}
					this.EmptyAll();
				}
			}
			else if (position == -10)
			{
				// Every amount that is still 0 becomes 1 before anything is added; for tunique
				// with ciseaux that gives tissu x2 and ciseaux x1.
				if (this.quantityPF[1] == 0)
				{
					this.quantityPF[1] = 1;
				}
				if (this.quantityPF[0] == 0)
				{
					this.quantityPF[0] = 1;
				}
				if (this.quantityPF[2] == 0)
				{
					this.quantityPF[2] = 1;
				}
				// Space is checked once, against the number of products: with three products
				// GetPlace(false) must be at least 3. The AjouterObjet results are not checked
				// after that, and EmptyAll follows.
				if (this.Inventaire.GetPlace(false) >= this.produitFini.length)
				{
					Inventory inventaire2 = this.Inventaire;
					object produitFini3 = this.produitFini[0];
					if (!(produitFini3 is string))
						produitFini3 = Boo.Lang.Runtime.RuntimeServices.Coerce(produitFini3, typeof(string));
					inventaire2.AjouterObjet((string)produitFini3, this.quantityPF[0], false);
					Inventory inventaire3 = this.Inventaire;
					object produitFini4 = this.produitFini[1];
					if (!(produitFini4 is string))
						produitFini4 = Boo.Lang.Runtime.RuntimeServices.Coerce(produitFini4, typeof(string));
					inventaire3.AjouterObjet((string)produitFini4, this.quantityPF[1], false);
					// The third product is added only when produitFini has more than two entries,
					// so two-product recipes such as boutTuyau never read index 2.
					if (this.produitFini.length > 2)
					{
						Inventory inventaire4 = this.Inventaire;
						object produitFini5 = this.produitFini[2];
						if (!(produitFini5 is string))
							produitFini5 = Boo.Lang.Runtime.RuntimeServices.Coerce(produitFini5, typeof(string));
						inventaire4.AjouterObjet((string)produitFini5, this.quantityPF[2], false);
					}
					if (this.alchemy)
					{
						scriptAudioPlayer.PlaySound("Alchimie");
					}
					else if (this.atelier)
					{
						scriptAudioPlayer.PlaySound("Hammer");
					}
					this.EmptyAll();
				}
			}
			else if (this.Inventaire.AjouterObjet(this.ingredient[position]) == 1)
			{
				// The slot is cleared only when AjouterObjet returned 1; otherwise the ingredient
				// stays on the bench.
				this.ingredient[position] = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Empties every slot and the product list and forgets the hovered item name. quantityPF and
	/// andState keep their values, but the next recipe run in Update starts with CleanPF, which
	/// zeroes the amounts again.
	/// </summary>
	public virtual void EmptyAll()
	{
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(this.ingredient); i++)
		{
			this.ingredient[i] = string.Empty;
		}
		this.produitFini = new UnityScript.Lang.Array();
		this.objectSelected = string.Empty;
	}
	
	/// <summary>
	/// Draws the bench while the window is open: a row of ingredient buttons, an arrow, then the
	/// product row, all inside one group placed to the right of the inventory. Clicks are handled
	/// right away: a filled slot calls Prendre, an empty slot takes the inventory's selected item
	/// if it carries this station's tag, and a product button calls Prendre with the code for all
	/// products or for a single one. The hovered item's name travels through the GUIContent tooltip
	/// and decides the highlight and the info box.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.displayed)
		{
			// Nothing of the bench is drawn while the inventory is showing its text display.
			if (this.Inventaire.texteDisplayed)
			{
				return;
			}
			GUI.skin = this.skinInventory;
			Texture2D icon = null;
			int width = 64;
			int marge = 20;
			// Screen.width / 2 is integer division. With width 64 the subtracted part is 320 + 50
			// + 96 = 466, so on a 1920-pixel screen xInventory = 960 - 466 = 494.
			float xInventory = Screen.width / 2 - 10 * width / 2 - 50 - 96;
			int heightInventory = 10 * width + 2 * marge;
			// heightInventory is 10 * 64 + 40 = 680, so x = 494 + 680 + 40 = 1214 on a 1920-pixel
			// screen; the bench sits a fixed distance to the right of where the inventory starts.
			float x = xInventory + heightInventory + 2f * marge;
			float y = 340f;
			// The box is as wide as the slots plus the margin on both sides: 3 * 64 + 40 = 232
			// pixels, and it is three cells tall (232), starting 20 pixels above and to the left
			// of the group.
			GUI.Box(new Rect(x - marge, y - marge, UnityScript.Lang.Extensions.get_length(this.ingredient) * width + 2 * marge, 3 * width + 2 * marge), string.Empty);
			// Every later Rect is relative to this group, whose top left corner is (x, 340): slots
			// on row y=0, the arrow at (64, 64), and products on row y=128.
			GUI.BeginGroup(new Rect(x, y, 10 * width, 7 * width), string.Empty);
			if (this.backgroundBox)
			{
				GUI.DrawTexture(new Rect(0f, 0f, UnityScript.Lang.Extensions.get_length(this.ingredient) * width, 3 * width), backgroundBox);
			}
			int i;
			for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.ingredient); i++)
			{
				// The highlight goes by name, so two slots holding the same item both light up
				// while either is hovered; objectSelected comes from the previous frame's tooltip.
				if (this.objectSelected == this.ingredient[i] && this.objectSelected != null && this.objectSelected != string.Empty)
				{
					GUI.DrawTexture(new Rect(width * i, 0f, width, width), caseSurbrillanceTexture);
				}
				else
				{
					GUI.DrawTexture(new Rect(width * i, 0f, width, width), caseTexture);
				}
				// GetInfo returns object, so the image is coerced to Texture2D before it becomes
				// the button icon; an empty slot asks GetInfo about the empty string.
				object image = this.scriptInfoItem.GetInfo(this.ingredient[i], "Image");
				if (!(image is Texture2D))
					image = Boo.Lang.Runtime.RuntimeServices.Coerce(image, typeof(Texture2D));
				icon = (Texture2D)image;
				// The tooltip text is the slot's item name, which GUI.tooltip hands back after the
				// group ends to pick the hovered item.
				if (GUI.Button(new Rect(width * i, 0f, width, width), new GUIContent(icon, this.ingredient[i])))
				{
					// Clicking a filled slot tries to give its item back to the inventory.
					if (this.ingredient[i] != string.Empty)
					{
						// Prendre clears the slot only when the inventory took the item back.
						this.Prendre(i);
					}
					else if (this.Inventaire.objectSelected != string.Empty)
					{
						// An empty slot accepts the inventory's selected item only when its
						// ingredient tag names this station kind: Cuisine for cooking, Alchimie
						// for alchemy, Atelier for the workshop. PutInCraft(i) then fills slot i.
						if ((this.Inventaire.selectedIngredient.Contains("Cuisine") && this.cooking) || (this.Inventaire.selectedIngredient.Contains("Alchimie") && this.alchemy) || this.Inventaire.selectedIngredient.Contains("Atelier") && this.atelier)
						{
							this.Inventaire.PutInCraft(i);
						}
					}
				}
			}
			// The arrow is drawn in the middle cell of row 1, under the second ingredient slot and
			// above the product row.
			GUI.DrawTexture(new Rect(width, width, width, width), flecheTexture);
			// X position of each product cell inside the group: a single product sits at 64, under
			// the arrow.
			int[] labelWidth = new int[3];
			labelWidth[0] = width;
			Color savedColor = GUI.contentColor;
			// With two or more products they go to x=0 and x=128 on each side of the plus or
			// crossed-arrows icon at x=64; a third product is drawn at x=64, on top of that icon.
			if (this.produitFini.length > 1)
			{
				labelWidth[0] = 0;
				labelWidth[1] = width * 2;
				labelWidth[2] = width;
				// The plus icon means all products are taken together (andState true); the crossed
				// arrows mean a choice between them.
				if (this.andState)
				{
					GUI.DrawTexture(new Rect(width, width * 2, width, width), plusTexture);
				}
				else
				{
					GUI.DrawTexture(new Rect(width, width * 2, width, width), flechesCroiseesTexture);
				}
				i = 0;
				while (i < this.produitFini.length)
				{
					GUI.DrawTexture(new Rect(labelWidth[i], width * 2, width, width), caseTexture);
					object infoImage = this.scriptInfoItem.GetInfo((string)this.produitFini[i], "Image");
					if (!(infoImage is Texture2D))
						infoImage = Boo.Lang.Runtime.RuntimeServices.Coerce(infoImage, typeof(Texture2D));
					icon = (Texture2D)infoImage;
					if (GUI.Button(new Rect(labelWidth[i], width * 2, width, width), new GUIContent(icon, (string)this.produitFini[i])))
					{
						if (this.andState)
						{
							// With andState set, a click on any product button takes them all at
							// once.
							this.Prendre(-10);
						}
						else
						{
							// A choice: -1 takes the first product, -2 the second.
							this.Prendre(-1 - i);
						}
					}
					savedColor = GUI.contentColor;
					// Amounts are drawn in dark grey in the top left of the cell and only when
					// above 1, since 0 and 1 both mean a single item; the previous content color
					// is restored afterwards.
					GUI.contentColor = new Color((float)0.2, (float)0.2, (float)0.2);
					if (this.quantityPF[i] > 1)
					{
						GUI.Label(new Rect(labelWidth[i] + 10, width * 2 - 8, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.quantityPF[i]));
					}
					GUI.contentColor = savedColor;
					i++;
				}
			}
			else
			{
				// One or no product: a single cell under the arrow, and its button takes the first
				// product through Prendre(-1).
				GUI.DrawTexture(new Rect(width, width * 2, width, width), caseTexture);
				if (this.produitFini.length > 0)
				{
					object infoImage2 = this.scriptInfoItem.GetInfo((string)this.produitFini[0], "Image");
					if (!(infoImage2 is Texture2D))
						infoImage2 = Boo.Lang.Runtime.RuntimeServices.Coerce(infoImage2, typeof(Texture2D));
					icon = (Texture2D)infoImage2;
					if (GUI.Button(new Rect(labelWidth[0], width * 2, width, width), new GUIContent(icon, (string)this.produitFini[0])))
					{
						this.Prendre(-1);
					}
				}
				else
				{
					// With no product an empty button is still drawn, which keeps the cell looking
					// like a slot; clicking it does nothing.
					GUI.Button(new Rect(labelWidth[0], width * 2, width, width), string.Empty);
				}
				savedColor = GUI.contentColor;
				GUI.contentColor = new Color((float)0.2, (float)0.2, (float)0.2);
				if (this.quantityPF[0] > 1)
				{
					GUI.Label(new Rect(labelWidth[0] + 10, width * 2 - 8, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.quantityPF[0]));
				}
				GUI.contentColor = savedColor;
			}
			GUI.EndGroup();
			// GUI.tooltip holds the tooltip of the control under the mouse in this frame, so
			// objectSelected becomes the name of the hovered slot or product, or empty when none
			// is hovered.
			this.objectSelected = GUI.tooltip;
			if (this.objectSelected != null && this.objectSelected != string.Empty)
			{
				if (this.objectSelected != string.Empty)
				{
					// The info box is drawn last, after the group has ended, so it uses screen
					// coordinates and appears over the bench.
					this.InfosBox();
				}
			}
		}
	}
	
	/// <summary>
	/// Draws a tooltip panel for objectSelected next to the mouse. It shows the item name, station
	/// icons for the kinds that accept it as an ingredient, its stat values with icons, equipment
	/// bonuses, the selling value and the description, all read from the item database by name. The
	/// stat and equipment loops expect each name array from GetInfo and its value array to line up
	/// by index.
	/// </summary>
	public virtual void InfosBox()
	{
		// GUI.depth 1 is set before drawing the panel.
		GUI.depth = 1;
		int y = 140;
		int widthBox = 400;
		Rect positionBox = default(Rect);
		// The gold entry gets a box 145 pixels tall instead of 200.
		if (this.objectSelected == "gold")
		{
			// Input.mousePosition counts y from the bottom and the GUI counts it from the top, so
			// Screen.height - y converts it. Example: mouse at (800, 300) on a 1080-pixel screen
			// gives a box at (450, 780), 400 pixels wide, opening 350 pixels to the left of the
			// cursor.
			positionBox = new Rect(Input.mousePosition.x - 350f, Screen.height - Input.mousePosition.y, widthBox, 145f);
		}
		else
		{
			positionBox = new Rect(Input.mousePosition.x - 350f, Screen.height - Input.mousePosition.y, widthBox, 200f);
		}
		GUI.Box(positionBox, string.Empty);
		GUI.BeginGroup(positionBox, string.Empty);
		GUI.skin = this.skinMenu;
		// GetInfo returns object, so GUI.Label is called by runtime dispatch, which picks the
		// overload that fits the actual value (text or content).
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {new Rect(0f, 25f, widthBox, 40f), this.scriptInfoItem.GetInfo(this.objectSelected, "Nom")}, typeof(MonoBehaviour));
		int margeX = 15;
		int margeY = 15;
		int width = 32;
		// The Ingredient? entry is a text whose substrings Cuisine, Alchimie and Atelier say which
		// station kinds accept the item; each match adds a 32-pixel icon, moving 47 pixels to the
		// right each time.
		object ingredientYet = this.scriptInfoItem.GetInfo(this.objectSelected, "Ingredient?");
		if (!(ingredientYet is string))
			ingredientYet = Boo.Lang.Runtime.RuntimeServices.Coerce(ingredientYet, typeof(string));
		if (((string)ingredientYet).Contains("Cuisine"))
		{
			GUI.DrawTexture(new Rect(margeX, margeY, width, width), cookingIcon);
			margeX += width + 15;
		}
		if (((string)ingredientYet).Contains("Alchimie"))
		{
			GUI.DrawTexture(new Rect(margeX, margeY, width, width), alchemyIcon);
			margeX += width + 15;
		}
		if (((string)ingredientYet).Contains("Atelier"))
		{
			GUI.DrawTexture(new Rect(margeX, margeY, width, width), atelierIcon);
			margeX += width + 15;
		}
		// Type names the consumable stats and Force holds their values; both are coerced from
		// object before indexing.
		object Type = this.scriptInfoItem.GetInfo(this.objectSelected, "Type");
		if (!(Type is UnityScript.Lang.Array))
			Type = Boo.Lang.Runtime.RuntimeServices.Coerce(Type, typeof(UnityScript.Lang.Array));
		this.typeObjectSelected = (UnityScript.Lang.Array)Type;
		object Force = this.scriptInfoItem.GetInfo(this.objectSelected, "Force");
		if (!(Force is int[]))
			Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
		this.puissanceObjectSelected = (int[])Force;
		margeX = 15;
		y = 140;
		int margeInterne = 27;
		int margeExterne = 3;
		int j;
		// Each known stat draws its icon and value at y=140, and margeX grows by 35 (32 + 3) per
		// stat: 15, 50, 85. Names that match none of the known stats are skipped and take no
		// space.
		for (j = 0; j < this.typeObjectSelected.length; j++)
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Vie"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), hearthIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "RegenVie"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), regenVieIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Mana"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), manaIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "RegenMana"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), regenManaIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Energie"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), energyIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "RegenEnergie"))
			{
				GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), regenEnergieIcon);
				GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
				margeX += width + margeExterne;
			}
		}
		// Equipment effects start again at x=15 on the same row at y=140; damage and armor icons
		// take 62 pixels each, while attribute abbreviations fill from the right.
		margeX = 15;
		margeInterne = 27;
		// 400 - 50 gives x=350 for the first attribute, and each further one moves 37 pixels to
		// the left: 350, 313, 276.
		int xTypeEquip = widthBox - 50;
		int margeBetweenType = 37;
		Type = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementEffet");
		if (!(Type is UnityScript.Lang.Array))
			Type = Boo.Lang.Runtime.RuntimeServices.Coerce(Type, typeof(UnityScript.Lang.Array));
		this.typeObjectSelected = (UnityScript.Lang.Array)Type;
		// Items without equipment effects give null here once coerced, and this check skips the
		// whole equipment section for them.
		if (this.typeObjectSelected != null)
		{
			j = 0;
			while (j < this.typeObjectSelected.length)
			{
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "DegatsCac"))
				{
					// EquipementForce is read again for each effect; the value shown is entry j,
					// paired with effect name j.
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), damageIcon);
					GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					margeX += width + 30;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "DegatsDistance"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), damageDistanceIcon);
					GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					margeX += width + 30;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Armure"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.DrawTexture(new Rect(margeX + 2, y - 2, width, width), armorIcon);
					GUI.Label(new Rect(margeX, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					margeX += width + 30;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Intelligence"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Int");
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				// Several spellings, with and without accents, are accepted for the same
				// attribute, so data written either way shows up.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Volonte") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Volonté"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					// language 1 gives the French abbreviation and any other value the English
					// one; attributes whose abbreviation is the same in both languages skip this
					// test.
					if (this.language == 1)
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Vol");
					}
					else
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Wil");
					}
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Force"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					if (this.language == 1)
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "For");
					}
					else
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Str");
					}
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Dexterite") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Dexterité") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Dextérité"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Dex");
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Agilite") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Agilité"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Agi");
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Celerite") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Celerité") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.typeObjectSelected[j], "Célérité"))
				{
					Force = this.scriptInfoItem.GetInfo(this.objectSelected, "EquipementForce");
					if (!(Force is int[]))
						Force = Boo.Lang.Runtime.RuntimeServices.Coerce(Force, typeof(int[]));
					this.puissanceObjectSelected = (int[])Force;
					if (this.language == 1)
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Cel");
					}
					else
					{
						GUI.Label(new Rect(xTypeEquip + 2, y, width, width), "Swi");
					}
					GUI.Label(new Rect(xTypeEquip, y + margeInterne, width, width), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.puissanceObjectSelected[j]));
					xTypeEquip -= margeBetweenType;
				}
				j++;
			}
		}
		// A selling value of 0 means the item can't be sold, and a line saying so replaces the
		// price. The value is unboxed directly as an int, with no coercion.
		int valeurMarchande = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.scriptInfoItem.GetInfo(this.objectSelected, "Valeur marchande"));
		if (valeurMarchande == 0)
		{
			string labelMarchand = null;
			if (this.language == 1)
			{
				labelMarchand = "Ne peux pas être vendu";
			}
			else
			{
				labelMarchand = "Cannot be sold";
			}
			GUI.Label(new Rect(0f, y, widthBox, 40f), labelMarchand);
		}
		else if (this.language == 1)
		{
			GUI.Label(new Rect(0f, y, widthBox, 40f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Valeur de vente: ", valeurMarchande));
		}
		else
		{
			GUI.Label(new Rect(0f, y, widthBox, 40f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Selling value: ", valeurMarchande));
		}
		// The description is drawn with the inventory skin across almost the full box width, then
		// the skin is set back to skinMenu; OnGUI sets skinInventory again at the start of each
		// frame the window is shown.
		GUI.skin = this.skinInventory;
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {new Rect(25f, 0f, widthBox - 50, 200f), this.scriptInfoItem.GetInfo(this.objectSelected, "Description")}, typeof(MonoBehaviour));
		GUI.skin = this.skinMenu;
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Close-only version of Open's closing path: it does nothing when the window is already
	/// closed. It does not clear the inventory's scriptCrafting link and does not read the language
	/// setting again.
	/// </summary>
	public virtual void CloseWindow()
	{
		if (this.displayed)
		{
			this.displayed = false;
			this.Inventaire.modeCraft = false;
			this.Inventaire.modeSell = false;
			// As in Open, OpenInventory runs only while the inventory is shown, so closing the
			// bench also closes the inventory.
			if (this.Inventaire.displayed)
			{
				StartCoroutine_Auto(this.Inventaire.OpenInventory());
			}
			// Resumes the player through the same PauseTotale message that Open sent when the
			// window was opened.
			this.player.SendMessage("PauseTotale", false);
		}
	}
	
}
