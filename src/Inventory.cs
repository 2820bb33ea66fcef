/*
 * Keeps the player's items in a 69-slot name array with a parallel count array, plus three
 * equipment slots, two vanity slots, a quiver and gold, and draws the window, shop box, paper
 * reader and gold counter with Unity's immediate-mode GUI. Item facts come from InfoItem.GetInfo
 * by item name, and equipping adds or subtracts item effects on StatsPlayer. ClickOn and
 * ClickOnEquip set the shared selection (objectSelected, positionSelected, equipSelected and the
 * selected flags), and the use, equip, sell, drop and craft methods act on it. Opening broadcasts
 * CloseWindow and Pause by SendMessage, and other components change the contents through
 * AjouterObjet, RetirerObjet, GetGold and OpenShop.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using _Script;

/// <summary>
/// InfoItem, StatsPlayer, Timer, Deplacement, AudioPlayer, Equipement and MessageDisplayOverHead
/// are fetched with GetComponent on this same GameObject, while Hotbar and Skills are reached by
/// name through late-bound Invoke.
/// </summary>
[System.Serializable]
public class Inventory : MonoBehaviour
{
 /// <summary>
 /// Sizes the fixed arrays and sets defaults. inventaire, quantityInv, equipement and
 /// equipementVanity are public serialized fields, so values saved on the component replace these
 /// defaults when Unity deserializes it.
 /// </summary>
 public Inventory()
 {
  // Slot i of inventaire holds an item name and slot i of quantityInv holds its stack size. Every
  // scan indexes both arrays with one counter, so they must keep the same length. A slot counts as
  // empty when its name is empty or null.
  this.inventaire = new string[69];
  this.quantityInv = new int[69];
  // Indices 0, 1 and 2 match the 'Emplacement' value GetInfo gives an item. Equiper sends slot 0
  // to EquipeChapeau, slot 1 to EquipeArmure and slot 2 to EquipeArme1, and it reads typeArme from
  // slot 2.
  this.equipement = new string[3];
  // Vanity slot i only takes an item whose 'Emplacement' is i. While that vanity slot is filled,
  // Equiper and Desequiper leave the Equipement component alone for body slot i, and no stat bonus
  // is ever applied from it.
  this.equipementVanity = new string[2];
  // Starting quiver contents. DrawEquipement draws this name's image in the quiver slot and only
  // replaces it when 'arrow' is selected.
  this.quiver = "arrow";
  // Two backgrounds for the equipment panel, chosen by textureEquipBackground.
  this.equipementBackground = new UnityEngine.Texture2D[2];
  // Text entries of the open paper. OpenPaper fills it, and OnGUI refills it from objectSelected
  // when it is empty.
  this.texte = new UnityScript.Lang.Array();
  // Slider value of the how-many dialog. 1 is also the slider's lower bound, and HowManyBox sets
  // the value back to 1 after an accepted transfer.
  this.howManyNumber = 1;
  // Queue of item names waiting for the pick-up animation. AjouterObjet pushes names onto it, and
  // OnGUI draws the icons and clears the queue.
  this.lootDisplayed = new UnityScript.Lang.Array();
 }
 /// <summary>
 /// Cached by Start from components on the same GameObject.
 /// </summary>
 private InfoItem scriptInfoItem;
 private Deplacement scriptDeplacement;
 private StatsPlayer scriptStatsPlayer;
 private Timer Timers;
 /// <summary>
 /// Typed as object and fetched by component name, so its 'isInputDown' indexer is reached through
 /// runtime late binding. Update repeats the lookup while the field is still unset.
 /// </summary>
 private object InputC;
 [UnityEngine.HideInInspector]
 public Crafting scriptCrafting;
 /// <summary>
 /// With this on, a shift-click on an ingredient goes to ForceInCraft instead of being equipped,
 /// sold or used.
 /// </summary>
 public bool modeCraft;
 [UnityEngine.HideInInspector]
 public UnityEngine.GameObject contenerOpened;
 [UnityEngine.HideInInspector]
 public bool modeSell;
 /// <summary>
 /// Prefab that Drop instantiates when no container is within range.
 /// </summary>
 public UnityEngine.GameObject dropBag;
 /// <summary>
 /// Prefab that GetPlace instantiates to show the inventory-full text over the player.
 /// </summary>
 public UnityEngine.GameObject textGUI;
 /// <summary>
 /// Gold total. GetGold clamps it at 0 and copies it into StatsPlayer.gold.
 /// </summary>
 public int gold;
 public string[] inventaire;
 public int[] quantityInv;
 public string[] equipement;
 public string[] equipementVanity;
 public string quiver;
 /// <summary>
 /// The 'Type Arme' value of the item in equipment slot 2. Equiper refreshes it, and it is cleared
 /// when that slot is emptied. The value 'Arc' makes DrawEquipement show the quiver slot.
 /// </summary>
 public string typeArme;
 /// <summary>
 /// Serialized array of names. Start allocates quantityCoffrePerso with the same length.
 /// </summary>
 public string[] inventaireCoffrePerso;
 [UnityEngine.HideInInspector]
 public int[] quantityCoffrePerso;
 [UnityEngine.HideInInspector]
 public string objectSelected;
 [UnityEngine.HideInInspector]
 public bool equipSelected;
 /// <summary>
 /// Index of the clicked slot in inventaire, or in equipement when equipSelected is set.
 /// SupprimerObjetSelected removes from this index without comparing the name stored there.
 /// </summary>
 private int positionSelected;
 /// <summary>
 /// Set by ClickOn when the item's type list has an entry the Use button can act on.
 /// </summary>
 private bool selectedUsable;
 /// <summary>
 /// Type list of the selected item as given by GetInfo 'Type'. InfosBox overwrites it with the
 /// 'EquipementEffet' list on each draw, and both InfosBox and Utiliser fetch 'Type' again when it
 /// is null.
 /// </summary>
 private UnityScript.Lang.Array typeObjectSelected;
 /// <summary>
 /// Powers from GetInfo 'Force', read at the same index as typeObjectSelected, so entry i of both
 /// lists describes one effect.
 /// </summary>
 private int[] puissanceObjectSelected;
 [UnityEngine.HideInInspector]
 public string selectedIngredient;
 private bool selectedEquipable;
 /// <summary>
 /// True when the selected item's 'Valeur marchande' is above 0. The sell button and shift-click
 /// selling need it together with modeSell.
 /// </summary>
 private bool selectedSell;
 [UnityEngine.HideInInspector]
 public int classeSelected;
 /// <summary>
 /// skinInventory draws boxes and slots, skinMenu draws labels and small buttons, and skinLettre
 /// draws the paper reader. Most drawing methods set the skin they need before they draw.
 /// </summary>
 public UnityEngine.GUISkin skinInventory;
 public UnityEngine.GUISkin skinMenu;
 public UnityEngine.GUISkin skinLettre;
 /// <summary>
 /// Paper background of the open text, taken by OpenPaper from the item's 'Papier' info.
 /// </summary>
 private UnityEngine.Texture2D paperTexture;
 public UnityEngine.Texture2D imagebackground;
 /// <summary>
 /// caseTexture is the normal slot frame, caseSurbrillanceTexture the frame under the selected
 /// slot, and caseTextureGold the frame of the gold cell.
 /// </summary>
 public UnityEngine.Texture2D caseTexture;
 public UnityEngine.Texture2D caseTextureGold;
 public UnityEngine.Texture2D helpButton;
 public UnityEngine.Texture2D exitButton;
 public UnityEngine.Texture2D caseSurbrillanceTexture;
 /// <summary>
 /// Drawn over an action button whose action the current selection does not allow.
 /// </summary>
 public UnityEngine.Texture2D caseGrise;
 public UnityEngine.Texture2D inventaireBouttonTexture;
 /// <summary>
 /// Four action icons, indexed by ActionBox in the order Use, Equip, Sell, Drop.
 /// </summary>
 public UnityEngine.Texture2D[] inventaireBouttonTextures;
 public UnityEngine.Texture2D vanityIcon;
 public UnityEngine.Texture2D quiverIcon;
 /// <summary>
 /// These icons are private copies that Start takes from InfoItem and StatsPlayer.
 /// </summary>
 private UnityEngine.Texture2D cookingIcon;
 private UnityEngine.Texture2D alchemyIcon;
 private UnityEngine.Texture2D atelierIcon;
 private UnityEngine.Texture2D hearthIcon;
 private UnityEngine.Texture2D regenVieIcon;
 private UnityEngine.Texture2D maxVieIcon;
 private UnityEngine.Texture2D manaIcon;
 private UnityEngine.Texture2D regenManaIcon;
 private UnityEngine.Texture2D maxManaIcon;
 private UnityEngine.Texture2D energyIcon;
 private UnityEngine.Texture2D regenEnergieIcon;
 private UnityEngine.Texture2D maxEnergieIcon;
 public UnityEngine.Texture2D damageIcon;
 public UnityEngine.Texture2D damageDistanceIcon;
 public UnityEngine.Texture2D armorIcon;
 /// <summary>
 /// Indexed by textureEquipBackground when OnGUI draws the equipment panel.
 /// </summary>
 public UnityEngine.Texture2D[] equipementBackground;
 [UnityEngine.HideInInspector]
 public int textureEquipBackground;
 /// <summary>
 /// Copy of the 'Language' player preference. 1 selects the French strings and any other value the
 /// English ones. Several methods read the preference again before building text.
 /// </summary>
 private int language;
 /// <summary>
 /// Toggled by the help button. While on, the info box shows HelpBox even with nothing selected.
 /// ClickOn and ClickOnEquip turn it off.
 /// </summary>
 private bool helpMode;
 [UnityEngine.HideInInspector]
 public bool texteDisplayed;
 /// <summary>
 /// Either 'note' or 'journal', set by Utiliser just before OpenPaper. Any other value falls back
 /// to the single-text layout.
 /// </summary>
 private string texteForm;
 private UnityScript.Lang.Array texte;
 /// <summary>
 /// Current journal spread. Spread p shows texte entries 2p and 2p+1.
 /// </summary>
 private int pageJournal;
 /// <summary>
 /// Index 0 is drawn as the next-page arrow and index 2 as the previous-page arrow.
 /// </summary>
 public UnityEngine.Texture2D[] bendingArrow;
 /// <summary>
 /// Set by DisplayGold. It keeps the gold counter on screen even with no recent change.
 /// </summary>
 private bool goldDisplayed;
 /// <summary>
 /// Amount of the last nonzero gold change. OnGUIGold shows it until defilementGold reaches 135.
 /// </summary>
 private int goldReceivedOnDisplay;
 /// <summary>
 /// Pixel offset that slides the gold-change label downward. DefilementGold raises it and resets it
 /// at 135.
 /// </summary>
 private int defilementGold;
 private UnityEngine.Texture2D goldImage;
 /// <summary>
 /// Item and price offered by the shop. A non-empty itemSold makes OnGUI draw the shop box.
 /// </summary>
 private string itemSold;
 private int priceSold;
 /// <summary>
 /// While true, inventory slots are drawn as plain images instead of buttons, so the selection
 /// cannot change underneath the how-many dialog.
 /// </summary>
 private bool howManyBox;
 private int howManyNumber;
 [UnityEngine.HideInInspector]
 public System.Object scriptHowMany;
 /// <summary>
 /// First row drawn on short screens: 0 shows slots 0-39 and 4 shows slots 40-68. OnGUI forces it
 /// back to 0 when all seven rows fit.
 /// </summary>
 public int firstRangeeDisplayed;
 [UnityEngine.HideInInspector]
 public bool displayed;
 /// <summary>
 /// Names still waiting to animate toward the screen corner. OnGUI empties it once the last icon
 /// arrives.
 /// </summary>
 private UnityScript.Lang.Array lootDisplayed;
 /// <summary>
 /// Set by the Multiplayer message. Once set, the keyboard toggle in Update no longer opens the
 /// window.
 /// </summary>
 private bool multiplayer;

 /// <summary>
 /// Caches sibling components, the gold image and the icon textures. Other methods use
 /// scriptInfoItem, scriptStatsPlayer and Timers without null checks, so they depend on Start
 /// having run.
 /// </summary>
 public virtual void  Start () 
 {
		Timers = (Timer)GetComponent(typeof(Timer));
		scriptDeplacement = (Deplacement)GetComponent(typeof(Deplacement));
		// Looked up by name because the field is only used through late binding.
		InputC = GetComponent("InputC");
		scriptInfoItem = (InfoItem)GetComponent(typeof(InfoItem));
		// The gold cell and the gold counter both draw the image of the item entry 'gold'.
		goldImage = (UnityEngine.Texture2D)scriptInfoItem.GetInfo("gold", "Image");
		scriptStatsPlayer = (StatsPlayer)GetComponent(typeof(StatsPlayer));
		// OpenInventory, AjouterObjet and GetPlace read this preference again, so a language
		// change takes effect from their next call.
		language = UnityEngine.PlayerPrefs.GetInt(@"Language", 0);
	// images Craft
		cookingIcon = scriptInfoItem.cookingIcon;
		alchemyIcon = scriptInfoItem.alchemyIcon;
		atelierIcon = scriptInfoItem.atelierIcon;
		hearthIcon = scriptInfoItem.hearthIcon;
		// One count per serialized inventaireCoffrePerso name, all starting at 0.
		quantityCoffrePerso = new int[UnityScript.Lang.Extensions.get_length(inventaireCoffrePerso)];
		// The vital icons are shared with StatsPlayer, so both draw the same images.
		maxVieIcon = scriptStatsPlayer.maxVieIcon;
		regenVieIcon = scriptStatsPlayer.regenVieIcon;
		maxManaIcon = scriptStatsPlayer.maxManaIcon;
		regenManaIcon = scriptStatsPlayer.regenManaIcon;
		maxEnergieIcon = scriptStatsPlayer.maxEnergieIcon;
		regenEnergieIcon = scriptStatsPlayer.regenEnergieIcon;
		manaIcon = (UnityEngine.Texture2D)scriptStatsPlayer.manaTexture;
		energyIcon = (UnityEngine.Texture2D)scriptStatsPlayer.energieTexture;
 }

 /// <summary>
 /// Per-frame input: toggles the window, keeps the game paused in shop mode, closes the paper
 /// reader on a key press and drives the gold-label scroll.
 /// </summary>
 public virtual void  Update () 
 {
		// The name lookup is retried every frame while InputC is still unset.
		if(!Boo.Lang.Runtime.RuntimeServices.ToBool(InputC))
		{
			InputC = GetComponent("InputC");
		}
		// Reads InputC's isInputDown indexer with 5 through late binding. A true result toggles
		// the window unless Multiplayer has been called.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.GetSlice(InputC, "isInputDown", new System.Object[]{5})) && !(bool)((System.Object)multiplayer))
		{
			StartCoroutine(OpenInventory());
		}
		// A right click while the window is shown closes it, because OpenInventory toggles on
		// displayed.
		if((bool)((System.Object)displayed) && UnityEngine.Input.GetMouseButtonDown(1))
		{
			StartCoroutine(OpenInventory());
		}
		// Pause(true) is broadcast to every component on the object on every frame of shop mode,
		// not just once.
		if((bool)((System.Object)modeSell))
		{
			gameObject.SendMessage("Pause", true);
		}
		// Left clicks are excluded, so clicks on the journal's page arrows reach those buttons
		// instead of closing the reader.
		if((bool)((System.Object)texteDisplayed) && UnityEngine.Input.anyKeyDown && !UnityEngine.Input.GetMouseButtonDown(0))
		{
			ClosePaper();
		}
		// A new DefilementGold coroutine starts every frame. See that method for how this sets the
		// scroll speed.
		StartCoroutine(DefilementGold());
 }

 /// <summary>
 /// Slides the gold-change label. If a change is showing, the coroutine waits 0.5 s and adds 1 to
 /// defilementGold, and it resets both fields once the offset reaches 135. Update starts one
 /// coroutine per frame, so the offset climbs about one pixel per frame after a 0.5 s lag. At 60
 /// frames per second the label covers its 135 px in roughly 2.25 s.
 /// </summary>
 public virtual System.Collections.IEnumerator  DefilementGold () 
 {
		if((int)((System.Object)goldReceivedOnDisplay) != 0)
		{
			yield return new UnityEngine.WaitForSeconds(0.5f);
			defilementGold+=1;
		}
		// Once 135 steps have run, goldReceivedOnDisplay returns to 0, so OnGUIGold stops drawing
		// the change label.
		if((int)((System.Object)defilementGold) >= 135)
		{
			goldReceivedOnDisplay = 0;
			defilementGold = 0;
		}
		yield break;
 }

 /// <summary>
 /// Leaves the paper reader and returns to the inventory window. It plays the book or paper sound
 /// according to texteForm, unhides the opened container and goes back to the first journal spread.
 /// texte is left as is until the next OpenPaper replaces it.
 /// </summary>
 public virtual void  ClosePaper () 
 {
		if((string)((System.Object)texteForm) == "journal")
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("BookClose");
		}
		else
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Paper");
		}
		texteDisplayed = false;
		// displayed is set so that closing a note read from the inventory lands back on the
		// inventory window.
		displayed = true;
		if(contenerOpened)
		{
			((Contener)contenerOpened.GetComponent(typeof(Contener))).Hide(false);
		}
		pageJournal = 0;
 }

 /// <summary>
 /// Toggles the inventory window. StartCoroutine runs the body at once up to its first yield, so
 /// opening completes in the same frame, while closing waits 0.1 s before leaving shop mode and
 /// sending Pause(false).
 /// </summary>
 public virtual System.Collections.IEnumerator  OpenInventory () 
 {
		if((bool)((System.Object)displayed))
		{
			CloseWindow();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			modeSell = false;
			gameObject.SendMessage("Pause", false);
		}
		else
		{
			// Opening is refused while Deplacement.canMove is false.
			if(!(bool)((System.Object)scriptDeplacement.canMove))
			{
				yield break;
			}
			// Read again here so the window shows text in the currently chosen language.
			language = UnityEngine.PlayerPrefs.GetInt(@"Language", 0);
			// SendMessage reaches every component on the object, including this one's CloseWindow,
			// which clears the selection, shop mode and crafting state before the window appears.
			// OpenShop must therefore set modeSell after starting this coroutine, or CloseWindow
			// would clear it.
			gameObject.SendMessage("CloseWindow");
			gameObject.SendMessage("Pause", true);
			displayed = true;
		}
		yield break;
 }

 /// <summary>
 /// Selects inventory slot position. With shift it also runs the quick action: crafting input in
 /// craft mode, a sale in shop mode, and use otherwise, and equipment is also equipped directly.
 /// The Use, Equip and Sell flags it computes from GetInfo feed ActionBox on later frames.
 /// </summary>
 public virtual void  ClickOn (int position, bool shift) 
 {
		// Selection flags and cached item data are reset first, so a click on an empty slot leaves
		// nothing usable or equipable.
		selectedEquipable = false;
		selectedUsable = false;
		typeObjectSelected = new UnityScript.Lang.Array();
		puissanceObjectSelected = new int[0];
		helpMode = false;
		// A ctrl-click while an item is selected swaps the two slots' names and counts, then
		// selects the clicked slot, which now holds the old item. Example: with a sword selected
		// in slot 3, a ctrl-click on empty slot 7 moves the sword and its count to slot 7, empties
		// slot 3 and moves the selection to slot 7.
		if(UnityEngine.Event.current != null && UnityEngine.Event.current.control && (string)((System.Object)objectSelected) != string.Empty)
		{
			string tempo;
			int tempo2;
			tempo = inventaire[position];
			tempo2 = quantityInv[position];
			inventaire[position] = inventaire[positionSelected];
			inventaire[positionSelected] = tempo;
			quantityInv[position] = quantityInv[positionSelected];
			quantityInv[positionSelected] = tempo2;
		}
		// positionSelected is updated only after the swap, because the swap still needs the
		// previous index.
		objectSelected = inventaire[position];
		positionSelected = position;
		equipSelected = false;
		selectedEquipable = false;
		// GetInfo is only queried for an occupied slot. On an empty slot typeObjectSelected stays
		// the empty list set above.
		if((string)((System.Object)inventaire[position]) != string.Empty && (string)((System.Object)inventaire[position]) != null)
		{
			selectedIngredient = (string)scriptInfoItem.GetInfo(inventaire[position], "Ingredient?");
			// 'Valeur marchande' is compared with 0 through the runtime operator because GetInfo
			// returns an untyped value.
			if(Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", scriptInfoItem.GetInfo(inventaire[position], "Valeur marchande"), 0)))
			{
				selectedSell = true;
			}
			else
			{
				selectedSell = false;
			}
			typeObjectSelected = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(inventaire[position], "Type");
			puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(inventaire[position], "Force");
		}
		// Every entry of the type list is checked, so one item can be both usable and equipable.
		for(int i = 0; i < typeObjectSelected.length; i+=1)
		{
			// An entry makes the item usable if it contains 'Vie', 'Mana' or 'Energie' as a
			// substring, so 'RegenVie' or 'MaxMana' also qualify. Entries equal to 'Papier',
			// 'Feu', 'Utilisable' or 'Journal' qualify too.
			if(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.Invoke(typeObjectSelected[i], "Contains", new System.Object[]{"Vie"}, typeof(UnityEngine.MonoBehaviour))) || Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.Invoke(typeObjectSelected[i], "Contains", new System.Object[]{"Mana"}, typeof(UnityEngine.MonoBehaviour))) || Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.Invoke(typeObjectSelected[i], "Contains", new System.Object[]{"Energie"}, typeof(UnityEngine.MonoBehaviour))) || (string)typeObjectSelected[i] == "Papier" || (string)typeObjectSelected[i] == "Feu" || (string)typeObjectSelected[i] == "Utilisable" || (string)typeObjectSelected[i] == "Journal")
			{
				selectedUsable = true;
			}
			// A shift-click on equipment equips it at once, except for an ingredient while
			// modeCraft is on.
			if((string)typeObjectSelected[i] == "Equipement")
			{
				selectedEquipable = true;
				if((bool)((System.Object)shift))
				{
					if(!modeCraft || string.IsNullOrEmpty(selectedIngredient))
					{
						Equiper(objectSelected);
					}
				}
			}
		}
		// Shift dispatch in priority order: an ingredient goes into crafting when modeCraft is on,
		// a sellable item is sold when modeSell is on, and anything else goes to Utiliser.
		if((bool)((System.Object)shift))
		{
			if(!string.IsNullOrEmpty(selectedIngredient) && modeCraft)
			{
				ForceInCraft();
			}
			else
			{
				if((bool)((System.Object)selectedSell) && (bool)((System.Object)modeSell))
				{
					Sell(objectSelected);
				}
				else
				{
					Utiliser(objectSelected);
				}
			}
		}
 }

 /// <summary>
 /// Moves one unit of the selected inventory item into crafting slot place if that slot is empty,
 /// and refuses equipment selections. The Hotbar count refresh runs whether or not the slot was
 /// free.
 /// </summary>
 public virtual void  PutInCraft (int place) 
 {
		if((bool)((System.Object)equipSelected))
		{
			return;
		}
		if((string)((System.Object)scriptCrafting.ingredient[place]) == string.Empty || (string)((System.Object)scriptCrafting.ingredient[place]) == null)
		{
			scriptCrafting.ingredient[place] = objectSelected;
			// One unit leaves the stack at positionSelected, so a stack of 4 becomes 3.
			SupprimerObjetSelected();
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
 }

 /// <summary>
 /// Puts one unit of the selected item into the first empty crafting slot, scanning from index 0.
 /// It does nothing when every slot is filled.
 /// </summary>
 public virtual void  ForceInCraft () 
 {
		for(int i = 0; i < UnityScript.Lang.Extensions.get_length(scriptCrafting.ingredient); i+=1)
		{
			if((string)((System.Object)scriptCrafting.ingredient[i]) == string.Empty || (string)((System.Object)scriptCrafting.ingredient[i]) == null)
			{
				scriptCrafting.ingredient[i] = objectSelected;
				SupprimerObjetSelected();
				UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
				break;
			}
		}
 }

 /// <summary>
 /// Shows the window as a shop for one item at price priceS. OpenInventory toggles, so calling this
 /// while the window is already open starts closing it, and that closing coroutine clears modeSell
 /// again after 0.1 s.
 /// </summary>
 public virtual void  OpenShop (string itemS, int priceS) 
 {
		itemSold = itemS;
		priceSold = priceS;
		StartCoroutine(OpenInventory());
		// Set after OpenInventory's opening step, which broadcast CloseWindow and cleared
		// modeSell.
		modeSell = true;
 }

 /// <summary>
 /// Ends the shop. OnGUI stops drawing the shop box once itemSold is empty, and the window is
 /// hidden without going through OpenInventory, so no Pause(false) is sent here.
 /// </summary>
 public virtual void  CloseShop () 
 {
		itemSold = string.Empty;
		displayed = false;
		modeSell = false;
 }

 /// <summary>
 /// Draws the offered item as a buy button with its price underneath and, on hover, the item's
 /// details. A click buys one copy if the player has the gold and the inventory takes it.
 /// </summary>
 public virtual void  ShopGUI (int sizeCase, int padding, float posShopX, float posShopY) 
 {
		UnityEngine.GUI.skin = skinInventory;
		// With sizeCase 64 and padding 20, the box is 104 px wide and (int)(64 × 1.5 + 40) = 136
		// px tall.
		int sizeIBX = sizeCase + 2 * padding;
		int sizeIBY = (int)(sizeCase * 1.5f + 2 * padding);
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(posShopX - padding, posShopY, sizeIBX, sizeIBY), string.Empty);
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, sizeIBX, sizeIBY), string.Empty);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding, padding, sizeCase, sizeCase), caseTexture);
		UnityEngine.Texture2D image = (UnityEngine.Texture2D)scriptInfoItem.GetInfo(itemSold, "Image");
		// The item name is the button's tooltip, and ShopHoverBox later reads it back as the item
		// to describe.
		if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(padding, padding, sizeCase, sizeCase), new UnityEngine.GUIContent(image, itemSold))))
		{
			// The item is added before the price is taken, and gold is only deducted when
			// AjouterObjet did not return -1, so a full inventory costs nothing.
			if((bool)((System.Object)HasGold(priceSold)) && (int)((System.Object)AjouterObjet(itemSold)) != -1)
			{
				GetGold(-priceSold);
			}
		}
		UnityEngine.GUI.Box(new UnityEngine.Rect(padding, padding + sizeCase + 2, sizeCase, sizeCase / 2), string.Empty);
		UnityEngine.GUI.skin = skinMenu;
		UnityEngine.Color temporaryColor = UnityEngine.GUI.contentColor;
		// The price turns red when HasGold(priceSold) is false, and the previous content colour is
		// restored right after.
		if(!(bool)((System.Object)HasGold(priceSold)))
		{
			UnityEngine.GUI.contentColor = UnityEngine.Color.red;
		}
		UnityEngine.GUI.Label(new UnityEngine.Rect(padding, padding + sizeCase + 4, sizeCase, sizeCase / 2), string.Empty + priceSold);
		UnityEngine.GUI.contentColor = temporaryColor;
		UnityEngine.GUI.EndGroup();
		// GUI.tooltip can still carry one of the four action-button tooltips from ActionBox, drawn
		// earlier in the same OnGUI pass. Only another tooltip, the shop item's name, opens the
		// hover box.
		if((string)((System.Object)UnityEngine.GUI.tooltip) != string.Empty)
		{
			if((string)((System.Object)UnityEngine.GUI.tooltip) != "Utiliser")
			{
				if((string)((System.Object)UnityEngine.GUI.tooltip) != "Equiper")
				{
					if((string)((System.Object)UnityEngine.GUI.tooltip) != "Vendre")
					{
						if((string)((System.Object)UnityEngine.GUI.tooltip) != "Deposer")
						{
							ShopHoverBox(UnityEngine.GUI.tooltip);
						}
					}
				}
			}
		}
 }

 /// <summary>
 /// Draws a 450 × 200 details panel for objectHoverShop to the left of the mouse. It shows
 /// ingredient icons, vital effects with powers, equipment effects, the name, the sale value and
 /// the description, all from GetInfo.
 /// </summary>
 public virtual void  ShopHoverBox (string objectHoverShop) 
 {
		UnityEngine.GUI.skin = skinInventory;
		int placeReserved;
		UnityEngine.Rect boxHoverRect;
		int yReserved;
		yReserved = 140;
		int xReserved;
		xReserved = 450;
		int newSizeIBY;
		newSizeIBY = 200;
		// Input.mousePosition counts y from the bottom while GUI rectangles count from the top,
		// hence Screen.height minus y. The box sits 470 px left of the pointer and is centred on
		// it vertically.
		boxHoverRect = new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - xReserved - 20, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - newSizeIBY / 2, xReserved, newSizeIBY);
		UnityEngine.GUI.Box(boxHoverRect, string.Empty);
		UnityEngine.GUI.BeginGroup(boxHoverRect, string.Empty);
		UnityEngine.GUI.skin = skinMenu;
		placeReserved = 15;
		int hearthY;
		hearthY = 15;
		int sizeImageVitals;
		sizeImageVitals = 32;
		string choice;
		choice = (string)scriptInfoItem.GetInfo(objectHoverShop, "Ingredient?");
		// Each of 'Cuisine', 'Alchimie' and 'Atelier' found in 'Ingredient?' adds a 32 px icon and
		// moves the next one 47 px right. For a value containing 'Cuisine' and 'Atelier', the
		// icons land at x 15 and x 62.
		if(choice.Contains("Cuisine"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), cookingIcon);
			placeReserved += sizeImageVitals + 15;
		}
		if(choice.Contains("Alchimie"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), alchemyIcon);
			placeReserved += sizeImageVitals + 15;
		}
		if(choice.Contains("Atelier"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), atelierIcon);
			placeReserved += sizeImageVitals + 15;
		}
		UnityScript.Lang.Array types;
		types = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectHoverShop, "Type");
		int[] forces;
		forces = null;
		forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "Force");
		// Vital effects restart at x 15 on the row at y 140, 35 px apart. Each icon sits at y 138
		// with its power label 27 px lower.
		placeReserved = 15;
		yReserved = 140;
		int yLabelReserved;
		yLabelReserved = 27;
		int sizeVitalsForce;
		sizeVitalsForce = 3;
		int j;
		j = 0;
		
// forces[j] is read at the same index as types[j], so GetInfo must return both lists in step.
for(; j < types.length; j+=1)
{
			if((string)types[j] == "Vie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), hearthIcon);
				UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			else
			{
				if((string)types[j] == "RegenVie")
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), regenVieIcon);
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				else
				{
					if((string)types[j] == "Mana")
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), manaIcon);
						UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
						placeReserved += sizeImageVitals + sizeVitalsForce;
					}
					else
					{
						if((string)types[j] == "RegenMana")
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), regenManaIcon);
							UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
							placeReserved += sizeImageVitals + sizeVitalsForce;
						}
						else
						{
							if((string)types[j] == "Energie")
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), energyIcon);
								UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
								placeReserved += sizeImageVitals + sizeVitalsForce;
							}
							else
							{
								if((string)types[j] == "RegenEnergie")
								{
									UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), regenEnergieIcon);
									UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
									placeReserved += sizeImageVitals + sizeVitalsForce;
								}
							}
						}
					}
				}
			}
		}
		// Equipment effects reuse the types variable and the same row at y 140, restarting at x 15
		// but stepping 52 px.
		types = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectHoverShop, "EquipementEffet");
		if(types != null)
		{
			placeReserved = 15;
			yReserved = 140;
			yLabelReserved = 27;
			sizeVitalsForce = 20;
			int xLabelReserved;
			// Stat labels fill from the right. The first sits at x 400 (plus 2 for its
			// abbreviation), and each next one is 37 px further left.
			xLabelReserved = xReserved - 50;
			int ySkillLabelReserved;
			ySkillLabelReserved = 37;
			j = 0;
			
for(; j < types.length; j+=1)
{
				if((string)types[j] == "DegatsCac")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), damageIcon);
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)types[j] == "DegatsDistance")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), damageDistanceIcon);
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)types[j] == "Armure")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, yReserved - 2, sizeImageVitals, sizeImageVitals), armorIcon);
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(placeReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)types[j] == "Intelligence")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Int");
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
				// Accented and unaccented spellings of the same stat name are all accepted here.
				if((string)types[j] == "Volonte" || (string)types[j] == "Volonté")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					// With language 1 the French abbreviation is used, otherwise the English one.
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Vol");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Wil");
					}
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)types[j] == "Force")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "For");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Str");
					}
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)types[j] == "Dexterite" || (string)types[j] == "Dexterité" || (string)types[j] == "Dextérité")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Dex");
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)types[j] == "Agilite" || (string)types[j] == "Agilité")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Agi");
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)types[j] == "Celerite" || (string)types[j] == "Celerité" || (string)types[j] == "Célérité")
				{
					forces = (int[])scriptInfoItem.GetInfo(objectHoverShop, "EquipementForce");
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Cel");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, yReserved, sizeImageVitals, sizeImageVitals), "Swi");
					}
					UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(xLabelReserved, yReserved + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + forces[j]}, typeof(UnityEngine.MonoBehaviour));
					xLabelReserved -= ySkillLabelReserved;
				}
			}
		}
		// The name row spans the full width at y 25.
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(0, 25, xReserved, 40), scriptInfoItem.GetInfo(objectHoverShop, "Nom")}, typeof(UnityEngine.MonoBehaviour));
		int value;
		// A sale value of 0 prints a cannot-be-sold line instead of the price, on the same row at
		// y 140.
		value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objectHoverShop, "Valeur marchande"));
		string unsellableText;
		unsellableText = null;
		if(value == 0)
		{
			if((int)((System.Object)language) == 1)
			{
				unsellableText = "Ne peux pas être vendu";
			}
			else
			{
				unsellableText = "Cannot be sold";
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved, xReserved, 40), unsellableText);
		}
		else
		{
			if((int)((System.Object)language) == 1)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved, xReserved, 40), "Valeur de vente: " + value);
			}
			else
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved, xReserved, 40), "Selling value: " + value);
			}
		}
		UnityEngine.GUI.skin = skinInventory;
		// The description is drawn with skinInventory over nearly the whole panel, then skinMenu
		// is restored for the caller.
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(25, 0, xReserved - 50, newSizeIBY), scriptInfoItem.GetInfo(objectHoverShop, "Description")}, typeof(UnityEngine.MonoBehaviour));
		UnityEngine.GUI.skin = skinMenu;
		UnityEngine.GUI.EndGroup();
 }

 /// <summary>
 /// Sells the selected item. It adds the item's 'Valeur marchande' to gold, removes one unit from
 /// the inventory or destroys the equipped piece, and clears the selection when no copy remains. An
 /// empty name does nothing.
 /// </summary>
 public virtual void  Sell (string objet) 
 {
		if((string)((System.Object)objet) == string.Empty)
		{
			return;
		}
		int value;
		value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objet, "Valeur marchande"));
		// Example: selling from a stack of 3 worth 15 each gives +15 gold and leaves 2 in the
		// slot.
		GetGold(value);
		// positionSelected indexes equipement when equipSelected is set, so that case goes to
		// DesequiperEtSupprimer instead of SupprimerObjetSelected.
		if(!(bool)((System.Object)equipSelected))
		{
			SupprimerObjetSelected();
		}
		else
		{
			DesequiperEtSupprimer(positionSelected);
		}
		// Possede checks the whole inventory, so the selection survives while another copy exists
		// in any slot.
		if(!(bool)((System.Object)Possede(objet)))
		{
			objectSelected = null;
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
 }

 /// <summary>
 /// Selects equipment slot position, and with shift on a filled slot unequips it at once. It leaves
 /// selectedUsable false and the type data empty, so ActionBox keeps the Use button greyed.
 /// </summary>
 public virtual void  ClickOnEquip (int position, bool shift) 
 {
		helpMode = false;
		selectedIngredient = (string)scriptInfoItem.GetInfo(equipement[position], "Ingredient?");
		typeObjectSelected = new UnityScript.Lang.Array();
		puissanceObjectSelected = new int[0];
		objectSelected = equipement[position];
		equipSelected = true;
		selectedUsable = false;
		positionSelected = position;
		if((bool)((System.Object)shift) && (string)((System.Object)equipement[position]) != string.Empty && (string)((System.Object)equipement[position]) != null)
		{
			Desequiper();
		}
 }

 /// <summary>
 /// Draws the pick-up icon animation first. It then draws either the inventory window (slots, gold
 /// cell, equipment panel, how-many dialog, info or help box, actions) or the paper reader, and
 /// finally the shop box and gold counter. Layout is recomputed on every pass from the screen size.
 /// </summary>
 public virtual void  OnGUI () 
 {
		UnityEngine.Color32 textColor;
		textColor = (UnityEngine.Color32)UnityEngine.GUI.skin.label.normal.textColor;
		UnityEngine.Color32 colorOfBagPlace;
		colorOfBagPlace = new UnityEngine.Color32(50, 50, 50, 255);
		// textColor restores the skin's label colour after dark paper text, so every pass ends
		// with label text at (250, 250, 250).
		textColor = new UnityEngine.Color32(250, 250, 250, 255);
		// Depth 3 keeps this GUI behind controls with a lower depth. ActionBox briefly uses 0
		// while it draws its hover label.
		UnityEngine.GUI.depth = 3;
		if(lootDisplayed.length > 0)
		{
			int widthReserved;
			widthReserved = 50;
			float endPositionX;
			endPositionX = UnityEngine.Screen.width - 75;
			float endPositionY;
			endPositionY = UnityEngine.Screen.height - 200;
			float startPositionX;
			startPositionX = UnityEngine.Screen.width / 2 + widthReserved;
			float startPositionY;
			startPositionY = UnityEngine.Screen.height / 2 - widthReserved / 2;
			float[] currentPositionX;
			currentPositionX = new float[lootDisplayed.length];
			float[] currentPositionY;
			currentPositionY = new float[lootDisplayed.length];
			int p;
			p = 0;
			
for(; p < lootDisplayed.length; p+=1)
{
				// Icon p starts 100 px up and left of icon p−1 and moves 200 px right and down for
				// each second Time.timeSinceLevelLoad gains on Timers.startedTime[10]. On a 1920 ×
				// 1080 screen, icon 0 starts at (1010, 515) and stops at (1845, 880). It reaches
				// the y clamp after about 1.8 s of travel and the x clamp after about 4.2 s.
				currentPositionX[p] = startPositionX - 100 * p - (Timers.startedTime[10] - UnityEngine.Time.timeSinceLevelLoad) * 200;
				currentPositionY[p] = startPositionY - 100 * p - (Timers.startedTime[10] - UnityEngine.Time.timeSinceLevelLoad) * 200;
				if(currentPositionX[p] >= endPositionX)
				{
					currentPositionX[p] = endPositionX;
				}
				if(currentPositionY[p] >= endPositionY)
				{
					currentPositionY[p] = endPositionY;
				}
				// An icon is drawn only after it passes its start point and until it sits at both
				// end points, so later icons appear in turn.
				if(currentPositionX[p] >= startPositionX && currentPositionY[p] >= startPositionY)
				{
					if(currentPositionX[p] != endPositionX || currentPositionY[p] != endPositionY)
					{
						UnityEngine.Rect rect;
						rect = new UnityEngine.Rect(currentPositionX[p], currentPositionY[p], widthReserved, widthReserved);
						UnityEngine.GUI.DrawTexture(rect, (UnityEngine.Texture)scriptInfoItem.GetInfo((string)lootDisplayed[p], "Image"));
					}
				}
				// When the last icon reaches the corner, the queue is emptied and timer 10 is
				// reset, so the next pick-up starts a fresh animation.
				if(currentPositionX[p] >= endPositionX && currentPositionY[p] >= endPositionY && p == lootDisplayed.length - 1)
				{
					lootDisplayed = new UnityScript.Lang.Array();
					Timers.ReinitTimer(10);
				}
			}
		}
		// Layout values are declared outside the window branch so the shop box below can reuse
		// them. They stay 0 when the window is hidden.
		int sizeCase;
		sizeCase = default(int);
		int padding;
		padding = default(int);
		int sizeEquip2;
		sizeEquip2 = default(int);
		int posEquipX;
		posEquipX = default(int);
		int posEquipY;
		posEquipY = default(int);
		if((bool)((System.Object)displayed) && !(bool)((System.Object)texteDisplayed))
		{
			UnityEngine.GUI.skin = skinInventory;
			// Inventory layout: 64 px slots, 20 px padding, ten columns and a 192 px equipment
			// panel.
			sizeCase = 64;
			padding = 20;
			int sizeIBX;
			sizeIBX = 10 * sizeCase + 2 * padding;
			int sizeEquip;
			sizeEquip = 192;
			sizeEquip2 = sizeEquip;
			int posBoxX;
			// Centres the slot grid and the equipment panel together. On a 1920 px screen posBoxX
			// = 960 − 320 − 50 − 96 = 494, the grid box is 680 px wide, and posEquipX = 494 + 680
			// + 40 = 1214.
			posBoxX = UnityEngine.Screen.width / 2 - 10 * sizeCase / 2 - 50 - sizeEquip / 2;
			int posBoxY;
			posBoxY = 100;
			posEquipX = posBoxX + sizeIBX + 2 * padding;
			posEquipY = posBoxY;
			int sizeButton;
			sizeButton = 32;
			int numberLine;
			numberLine = 7;
			// Below 860 px of screen height only five rows fit: four rows of slots and one row for
			// the page controls.
			if(UnityEngine.Screen.height < 860)
			{
				numberLine = 5;
			}
			int sizeIBY;
			sizeIBY = numberLine * sizeCase + 2 * padding;
			// Exit and help buttons stack to the left of the grid box. Exit toggles the window
			// through OpenInventory.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(posBoxX - sizeButton - padding, posBoxY - padding, sizeButton, sizeButton), exitButton);
			if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(posBoxX - sizeButton - padding, posBoxY - padding, sizeButton, sizeButton), string.Empty)))
			{
				StartCoroutine(OpenInventory());
			}
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(posBoxX - sizeButton - padding, posBoxY - padding + sizeButton, sizeButton, sizeButton), helpButton);
			if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(posBoxX - sizeButton - padding, posBoxY - padding + sizeButton, sizeButton, sizeButton), string.Empty)))
			{
				helpMode = !helpMode;
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(posBoxX - padding, posBoxY - padding, sizeIBX, sizeIBY), string.Empty);
			UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(posBoxX, posBoxY, 10 * sizeCase, numberLine * sizeCase), string.Empty);
			// The page label reads 1 / 2 or 2 / 2 from firstRangeeDisplayed / 4 + 1. The '<'
			// button goes back to row 0, and the '>' button moves from row 0 to row 4.
			if(numberLine < 7)
			{
				UnityEngine.GUI.skin = skinMenu;
				int miniButtonSize;
				miniButtonSize = 3 * sizeCase;
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, 4 * sizeCase, sizeIBX - 2 * padding, sizeCase), string.Empty + (firstRangeeDisplayed / 4 + 1) + " / 2");
				if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(miniButtonSize, 4 * sizeCase, sizeCase, sizeCase), "<")))
				{
					if((int)((System.Object)firstRangeeDisplayed) > 0)
					{
						firstRangeeDisplayed = 0;
					}
				}
				if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(sizeIBX - miniButtonSize - padding * 2 - sizeCase, 4 * sizeCase, sizeCase, sizeCase), ">")))
				{
					if((int)((System.Object)firstRangeeDisplayed) < 1)
					{
						firstRangeeDisplayed += 4;
					}
				}
				UnityEngine.GUI.skin = skinInventory;
			}
			else
			{
				// With seven rows the whole inventory fits, so any leftover page offset is
				// dropped.
				if((int)((System.Object)firstRangeeDisplayed) != 0)
				{
					firstRangeeDisplayed = 0;
				}
			}
			int x;
			x = 0;
			int y;
			y = 0;
			int i;
			// Drawing starts at slot firstRangeeDisplayed × 10: slot 0 on the first page and slot
			// 40 on the second.
			i = firstRangeeDisplayed * 10;
			
while(i < UnityScript.Lang.Extensions.get_length(inventaire))
{
				// A slot is placed only while y is below the last usable row, and x and y advance
				// only for placed slots. On five-row screens, slots past the fourth row are
				// therefore skipped. With seven rows, y < 6 or y == 6 admits rows 0 to 6, which
				// hold all 69 slots.
				if(y < numberLine - 1 || y == 6)
				{
					// The highlight needs the slot to be positionSelected and occupied, with a
					// selection that did not come from the equipment panel.
					if((int)((System.Object)i) == (int)((System.Object)positionSelected) && (string)((System.Object)inventaire[i]) != null && (string)((System.Object)inventaire[i]) != string.Empty && (string)((System.Object)objectSelected) != null && (string)((System.Object)objectSelected) != string.Empty && !(bool)((System.Object)equipSelected))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x * sizeCase, y * sizeCase, sizeCase, sizeCase), caseSurbrillanceTexture);
					}
					else
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x * sizeCase, y * sizeCase, sizeCase, sizeCase), caseTexture);
					}
					UnityEngine.Texture2D image;
					image = (UnityEngine.Texture2D)scriptInfoItem.GetInfo(inventaire[i], "Image");
					// While the how-many dialog is open, slots are drawn as images only, inset by
					// 7 px, and no click reaches ClickOn.
					if(howManyBox)
					{
						if((bool)image)
						{
							int paddingReserved;
							paddingReserved = 14;
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x * sizeCase + paddingReserved / 2, y * sizeCase + paddingReserved / 2, sizeCase - paddingReserved, sizeCase - paddingReserved), image);
						}
					}
					else
					{
						// A click passes left shift as the quick-action flag. Ctrl is read inside
						// ClickOn from Event.current.
						if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(x * sizeCase, y * sizeCase, sizeCase, sizeCase), image)))
						{
							if((bool)((System.Object)UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift)))
							{
								ClickOn(i, true);
							}
							else
							{
								ClickOn(i, false);
							}
						}
					}
					// Stack counts are drawn in dark grey near the slot's top left, and only for
					// occupied slots.
					if((string)((System.Object)inventaire[i]) != string.Empty && (string)((System.Object)inventaire[i]) != null)
					{
						UnityEngine.Color colorReserved;
						colorReserved = UnityEngine.GUI.contentColor;
						UnityEngine.GUI.contentColor = new UnityEngine.Color(0.2f, 0.2f, 0.2f);
						UnityEngine.GUI.Label(new UnityEngine.Rect(x * sizeCase + 10, y * sizeCase - 8, sizeCase, sizeCase), string.Empty + quantityInv[i]);
						UnityEngine.GUI.contentColor = colorReserved;
					}
					x+=1;
					if(x % 10 == 0)
					{
						x = 0;
						y+=1;
					}
				}
				i+=1;
			}
			// The gold cell takes the next grid position after the last placed slot. After all 69
			// slots on seven rows that is column 9 of row 6, and on the second short-screen page
			// (slots 40-68) it is column 9 of row 2.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x * sizeCase, y * sizeCase, sizeCase, sizeCase), caseTextureGold);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x * sizeCase + 6, y * sizeCase + 8, sizeCase - 6, sizeCase - 6), goldImage);
			UnityEngine.GUI.Button(new UnityEngine.Rect(x * sizeCase, y * sizeCase, sizeCase, sizeCase), string.Empty);
			UnityEngine.GUI.Label(new UnityEngine.Rect(x * sizeCase + 10, y * sizeCase - 8, sizeCase, sizeCase), string.Empty + gold);
			UnityEngine.GUI.EndGroup();
			UnityEngine.GUI.Box(new UnityEngine.Rect(posEquipX - padding, posEquipY - padding, sizeEquip + 2 * padding, sizeEquip2 + 2 * padding), string.Empty);
			// The equipment panel sits to the right of the grid at posEquipX, with its background
			// chosen by textureEquipBackground.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(posEquipX, posEquipY, sizeEquip, sizeEquip2), equipementBackground[textureEquipBackground]);
			// The group starts 20 px higher than the panel, so each y value in DrawEquipement
			// lands 20 px higher on screen.
			UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(posEquipX, posEquipY - 20, sizeEquip + 2 * padding, sizeEquip2 + 2 * padding), string.Empty);
			DrawEquipement(sizeCase);
			UnityEngine.GUI.EndGroup();
			// The dialog flag is dropped once nothing is selected, for example after the last unit
			// has left.
			if(howManyBox && objectSelected != null && (string)((System.Object)objectSelected) != string.Empty)
			{
				HowManyBox();
			}
			else
			{
				if(objectSelected == null || (string)((System.Object)objectSelected) == string.Empty)
				{
					howManyBox = false;
				}
			}
			// The info box and action column appear when something is selected or help mode is on.
			// With seven rows the info box starts at y = 100 + 448 + 50 − 20 = 578.
			if((string)((System.Object)objectSelected) != string.Empty && objectSelected != null || (bool)((System.Object)helpMode))
			{
				float actionBoxX;
				actionBoxX = posBoxX - padding;
				float actionBoxY;
				actionBoxY = posBoxY + numberLine * sizeCase + 50 - padding;
				float widthActionBox;
				// Width example: 680 − 64 − 10 = 606 px, with the 68 px action column placed at
				// its right edge.
				widthActionBox = sizeIBX - sizeCase - padding / 2;
				float heightActionBox;
				heightActionBox = 3 * sizeCase + padding;
				UnityEngine.GUI.Box(new UnityEngine.Rect(actionBoxX, actionBoxY, widthActionBox, heightActionBox), string.Empty);
				UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(actionBoxX, actionBoxY, widthActionBox, heightActionBox), string.Empty);
				if((bool)((System.Object)helpMode))
				{
					HelpBox((int)widthActionBox);
				}
				else
				{
					InfosBox((int)widthActionBox, (int)heightActionBox);
				}
				UnityEngine.GUI.EndGroup();
				// The action column is drawn after the info group closes, starting at the info
				// box's right edge.
				ActionBox(actionBoxX + widthActionBox, actionBoxY, padding);
			}
		}
		else
		{
			if((bool)((System.Object)texteDisplayed))
			{
				// texte is reloaded from the selected item only when it is empty. OpenPaper
				// normally fills it first.
				if(texte.length == 0)
				{
					texte = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectSelected, "Texte");
				}
				// Paper sizes are 640 × 480 for notes and 800 × 560 for journals, centred on
				// screen.
				UnityEngine.GUI.skin = skinLettre;
				int sizeBoxX;
				sizeBoxX = 640;
				int sizeBoxY;
				sizeBoxY = 480;
				if((string)((System.Object)texteForm) == "journal")
				{
					sizeBoxX = 800;
					sizeBoxY = 560;
				}
				float posInvX;
				posInvX = UnityEngine.Screen.width / 2 - sizeBoxX / 2;
				float posInvY;
				posInvY = UnityEngine.Screen.height / 2 - sizeBoxY / 2;
				int paddingPaper;
				paddingPaper = 50;
				int paddingAbove;
				paddingAbove = 40;
				int paddingInbetweenPerso;
				paddingInbetweenPerso = 10;
				UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(posInvX, posInvY, sizeBoxX, sizeBoxY), string.Empty);
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, sizeBoxX, sizeBoxY), paperTexture);
				// For names containing 'bluePrint', texte is read as four item names, each shown
				// as a 100 px image with its name: three across the top and one lower right. An
				// empty entry leaves its place blank.
				if(objectSelected.Contains("bluePrint"))
				{
					int sizePerso;
					sizePerso = 100;
					UnityEngine.TextAnchor backupAlignment;
					backupAlignment = UnityEngine.GUI.skin.label.alignment;
					UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.UpperCenter;
					if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(texte[0], string.Empty))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(80, 79, sizePerso, sizePerso), (UnityEngine.Texture)scriptInfoItem.GetInfo((string)texte[0], "Image"));
						UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(10, 200, 220, 80), scriptInfoItem.GetInfo((string)texte[0], "Nom")}, typeof(UnityEngine.MonoBehaviour));
					}
					if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(texte[1], string.Empty))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(271, 79, sizePerso, sizePerso), (UnityEngine.Texture)scriptInfoItem.GetInfo((string)texte[1], "Image"));
						UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(sizeBoxX / 2 - 105, 200, 210, 80), scriptInfoItem.GetInfo((string)texte[1], "Nom")}, typeof(UnityEngine.MonoBehaviour));
					}
					if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(texte[2], string.Empty))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(463, 79, sizePerso, sizePerso), (UnityEngine.Texture)scriptInfoItem.GetInfo((string)texte[2], "Image"));
						UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(sizeBoxX - 210 - paddingInbetweenPerso, 200, 210, 80), scriptInfoItem.GetInfo((string)texte[2], "Nom")}, typeof(UnityEngine.MonoBehaviour));
					}
					if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(texte[3], string.Empty))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(367, 302, sizePerso, sizePerso), (UnityEngine.Texture)scriptInfoItem.GetInfo((string)texte[3], "Image"));
						UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(242, 423, 350, 40), scriptInfoItem.GetInfo((string)texte[3], "Nom")}, typeof(UnityEngine.MonoBehaviour));
					}
					UnityEngine.GUI.skin.label.alignment = backupAlignment;
				}
				else
				{
					// A note with more than one entry puts each entry in its own 80 px band.
					if((int)((System.Object)texte.length) > 1 && (string)((System.Object)texteForm) == "note")
					{
						int z;
						z = 0;
						
for(; z < texte.length; z+=1)
{
							UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(paddingPaper, paddingAbove + z * 80, sizeBoxX - paddingPaper * 2, 80), texte[z]}, typeof(UnityEngine.MonoBehaviour));
						}
					}
					else
					{
						// A journal shows entries 2p and 2p+1 as the left and right pages of
						// spread p.
						if((int)((System.Object)texte.length) > 1 && (string)((System.Object)texteForm) == "journal")
						{
							int bendingArrowPos;
							bendingArrowPos = 475;
							UnityEngine.Vector2 bendingArrowX;
							bendingArrowX = new UnityEngine.Vector2(720, 50);
							int ip;
							ip = 0;
							
for(; ip < 2; ip+=1)
{
								System.Object texteModifier;
								texteModifier = texte[ip + pageJournal * 2];
								// An entry containing '[Blue]' is drawn in blue with the marker
								// removed, and other entries use dark grey. The skin colour is put
								// back after each page.
								if(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.Invoke(texteModifier, "Contains", new System.Object[]{"[Blue]"}, typeof(UnityEngine.MonoBehaviour))))
								{
									UnityEngine.GUI.skin.label.normal.textColor = new UnityEngine.Color32(66, 108, 165, 255);
									texteModifier = UnityScript.Lang.UnityRuntimeServices.Invoke(texteModifier, "Replace", new System.Object[]{"[Blue]", string.Empty}, typeof(UnityEngine.MonoBehaviour));
								}
								else
								{
									UnityEngine.GUI.skin.label.normal.textColor = colorOfBagPlace;
								}
								UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(paddingPaper + ip * sizeBoxX / 2, paddingAbove + 15, sizeBoxX / 2 - 2 * paddingPaper, sizeBoxY), texteModifier}, typeof(UnityEngine.MonoBehaviour));
								UnityEngine.GUI.skin.label.normal.textColor = textColor;
							}
							// The next arrow shows while another full spread exists. With 6
							// entries, texte.length / 2 − 1 = 2, so spreads 0 and 1 show it and
							// spread 2 does not.
							if(pageJournal < texte.length / 2 - 1)
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(bendingArrowX.x, bendingArrowPos, 32, 32), bendingArrow[0]);
								if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(bendingArrowX.x, bendingArrowPos, 32, 32), string.Empty, UnityEngine.GUIStyle.none)))
								{
									pageJournal+=1;
								}
							}
							if(pageJournal != 0)
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(bendingArrowX.y, bendingArrowPos, 32, 32), bendingArrow[2]);
								// The previous-page click area is 100 × 40, while its image is 32
								// px square.
								if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(bendingArrowX.y, bendingArrowPos, 100, 40), string.Empty, UnityEngine.GUIStyle.none)))
								{
									pageJournal+=(-1);
								}
							}
						}
						else
						{
							// Any other case, including a note with a single entry, draws only
							// texte[0].
							UnityEngine.GUI.skin.label.normal.textColor = colorOfBagPlace;
							UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(paddingPaper, paddingAbove, sizeBoxX - paddingPaper * 2, sizeBoxY), texte[0]}, typeof(UnityEngine.MonoBehaviour));
							UnityEngine.GUI.skin.label.normal.textColor = textColor;
						}
					}
				}
				UnityEngine.GUI.EndGroup();
			}
		}
		// The shop box is hidden while a paper is being read. It sits under the equipment panel at
		// x = posEquipX + 64 and y = posEquipY + 192 + 40.
		if((string)((System.Object)itemSold) != string.Empty && (string)((System.Object)itemSold) != null)
		{
			if(!(bool)((System.Object)texteDisplayed))
			{
				ShopGUI(sizeCase, padding, posEquipX + sizeCase, posEquipY + sizeEquip2 + 2 * padding);
			}
		}
		// The gold counter shows when DisplayGold turned it on or when a change is still
		// scrolling.
		if((bool)((System.Object)goldDisplayed) || goldReceivedOnDisplay != 0)
		{
			OnGUIGold();
		}
		// Restores the label colour on whichever skin is current at the end of the pass.
		UnityEngine.GUI.skin.label.normal.textColor = textColor;
 }

 /// <summary>
 /// Modal dialog asking how many of the selected item to hand to scriptHowMany. It has a slider
 /// from 1 to GetQuantity of the name, an accept button and a cancel button, centred in a 400 × 150
 /// window.
 /// </summary>
 public virtual void  HowManyBox () 
 {
		UnityEngine.TextAnchor backupAlignment;
		backupAlignment = UnityEngine.GUI.skin.label.alignment;
		UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleCenter;
		UnityEngine.Vector2 windowSize;
		windowSize = new UnityEngine.Vector2(400, 150);
		UnityEngine.Vector2 windowPosition;
		windowPosition = new UnityEngine.Vector2(UnityEngine.Screen.width / 2 - windowSize.x / 2, UnityEngine.Screen.height / 2 - windowSize.y / 2);
		UnityEngine.Vector2 buttonSize;
		buttonSize = new UnityEngine.Vector2(100, 50);
		int xReserved;
		xReserved = 70;
		UnityScript.Lang.Array texteB;
		texteB = new UnityScript.Lang.Array();
		int sizeLabel;
		sizeLabel = 50;
		if((int)((System.Object)language) == 1)
		{
			texteB.push("Accepter");
			texteB.push("Annuler");
		}
		else
		{
			texteB.push("Okay");
			texteB.push("Cancel");
		}
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(windowPosition.x, windowPosition.y, windowSize.x, windowSize.y));
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, windowSize.x, windowSize.y), string.Empty);
		if((int)((System.Object)language) == 1)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, windowSize.x, 80), "Combien ?");
		}
		else
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, windowSize.x, 80), "How many ?");
		}
		UnityEngine.GUI.Label(new UnityEngine.Rect(15, 50, sizeLabel, sizeLabel), string.Empty + howManyNumber);
		// GetQuantity sums every slot holding the name, so the maximum can exceed the selected
		// slot's own count.
		howManyNumber = (int)UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(30 + sizeLabel, 65, windowSize.x - 45 - sizeLabel * 2, 20), howManyNumber, 1, GetQuantity(objectSelected));
		// Example: with 12 arrows and the slider at 5, accepting offers 5 to the container, and if
		// it takes them the inventory drops to 7.
		if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new System.Object[] { new UnityEngine.Rect(xReserved, windowSize.y - buttonSize.y - 15, buttonSize.x, buttonSize.y), texteB[0] }, typeof(UnityEngine.MonoBehaviour)))
		{
			if((bool)((System.Object)howManyBox))
			{
				// The target container receives the count first, then the same count is removed
				// from the inventory by name, only if the container took them.
				if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(scriptHowMany, "AjouterObjet", new System.Object[] { inventaire[positionSelected], howManyNumber }, typeof(UnityEngine.MonoBehaviour)))
				{
					RetirerObjet(inventaire[positionSelected], howManyNumber, false, false);
				}
			}
			// If no copy remains in any slot, the selection is cleared.
			if(!(bool)((System.Object)Possede(objectSelected)))
			{
				objectSelected = string.Empty;
			}
			// Accepting always resets the dialog flag, the target and the count, whether or not
			// the container took the items.
			howManyBox = false;
			scriptHowMany = null;
			howManyNumber = 1;
		}
		// Cancel only closes the dialog; scriptHowMany and howManyNumber keep their values.
		if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new System.Object[] { new UnityEngine.Rect(windowSize.x - buttonSize.x - xReserved, windowSize.y - buttonSize.y - 15, buttonSize.x, buttonSize.y), texteB[1] }, typeof(UnityEngine.MonoBehaviour)))
		{
			howManyBox = false;
		}
		UnityEngine.GUI.EndGroup();
		UnityEngine.GUI.skin.label.alignment = backupAlignment;
 }

 /// <summary>
 /// Starts a transfer of the selection to scriptHowMany. A single item goes at once, a stack goes
 /// whole when left shift is held, and otherwise the how-many dialog opens. Items leave the
 /// inventory only when the target's AjouterObjet returns true.
 /// </summary>
 public virtual void  GetHowManyBox () 
 {
		int getQuantity;
		getQuantity = GetQuantity(objectSelected);
		if(getQuantity > 1)
		{
			if((bool)((System.Object)UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift)))
			{
				if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(scriptHowMany, "AjouterObjet", new System.Object[] { objectSelected, getQuantity }, typeof(UnityEngine.MonoBehaviour)))
				{
					// The full count leaves by name through RetirerObjet without a message, and
					// the selection is cleared.
					RetirerObjet(objectSelected, getQuantity, false, false);
					objectSelected = string.Empty;
				}
			}
			else
			{
				howManyBox = true;
			}
		}
		else
		{
			// With one copy or fewer, a single unit is offered and then taken from
			// positionSelected.
			if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(scriptHowMany, "AjouterObjet", new System.Object[] { objectSelected, 1 }, typeof(UnityEngine.MonoBehaviour)))
			{
				SupprimerObjetSelected();
			}
		}
 }

 /// <summary>
 /// After a scene load and a 1.5 s wait, forces timer 10 to start when pick-up icons are still
 /// queued, because their positions are computed from that timer.
 /// </summary>
 public virtual System.Collections.IEnumerator  OnLevelWasLoaded () 
 {
		yield return new UnityEngine.WaitForSeconds(1.5f);
		if(lootDisplayed.length > 0)
		{
			Timers.ForceStartTimer(10);
		}
		yield break;
 }

 /// <summary>
 /// Draws the three equipment slots, the two vanity slots and, when typeArme is 'Arc', the quiver,
 /// and handles clicks on them. Coordinates are relative to the group OnGUI opens.
 /// </summary>
 public virtual void  DrawEquipement (int sizeCase) 
 {
		int[] x;
		x = new int[3];
		int[] y;
		y = new int[3];
		// Slot 0 sits at (64, 10), slot 1 at (64, 100) and slot 2 at (128, 100).
		x[0] = sizeCase;
		y[0] = 10;
		x[1] = sizeCase;
		y[1] = 100;
		x[2] = sizeCase * 2;
		y[2] = 100;
		int xAroundReserved;
		xAroundReserved = 20;
		int[] yReserved;
		yReserved = new int[2];
		int sizeEquD2;
		// Vanity and quiver slots are three quarters of a slot: 64 / 4 × 3 = 48 px.
		sizeEquD2 = sizeCase / 4 * 3;
		yReserved[0] = 17;
		yReserved[1] = 107;
		UnityEngine.Vector2 xyReserved;
		// Quiver position: (64 × 2 + 10, 107 + 64 − 11) = (138, 160).
		xyReserved = new UnityEngine.Vector2(sizeCase * 2 + 10, yReserved[1] + sizeCase - 11);
		int i;
		i = 0;
		
for(; i < UnityScript.Lang.Extensions.get_length(equipement); i+=1)
{
			if((int)((System.Object)i) == (int)((System.Object)positionSelected) && (string)((System.Object)equipement[i]) != null && (string)((System.Object)equipement[i]) != string.Empty && (bool)((System.Object)equipSelected))
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x[i], y[i], sizeCase, sizeCase), caseSurbrillanceTexture);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x[i], y[i], sizeCase, sizeCase), caseTexture);
			}
			// The button content is the slot item's image from GetInfo, passed through late
			// binding because GetInfo returns an untyped value.
			if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new System.Object[] { new UnityEngine.Rect(x[i], y[i], sizeCase, sizeCase), scriptInfoItem.GetInfo(equipement[i], "Image") }, typeof(UnityEngine.MonoBehaviour)))
			{
				if((bool)((System.Object)UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift)))
				{
					ClickOnEquip(i, true);
				}
				else
				{
					ClickOnEquip(i, false);
				}
			}
		}
		i = 0;
		
// Each vanity slot draws the frame, then vanityIcon, then the item's image button on top.
for(; i < UnityScript.Lang.Extensions.get_length(equipementVanity); i+=1)
{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(xAroundReserved, yReserved[i], sizeEquD2, sizeEquD2), caseTexture);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(xAroundReserved, yReserved[i], sizeEquD2, sizeEquD2), vanityIcon);
			if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new System.Object[] { new UnityEngine.Rect(xAroundReserved, yReserved[i], sizeEquD2, sizeEquD2), scriptInfoItem.GetInfo(equipementVanity[i], "Image") }, typeof(UnityEngine.MonoBehaviour)))
			{
				// Clicking an empty vanity slot while an equipable inventory item is selected
				// tries EquipVanity, and on success takes one unit from the inventory. With any
				// selection at all, the click ends there.
				if(equipementVanity[i] == string.Empty || equipementVanity[i] == null)
				{
					if(objectSelected != string.Empty && objectSelected != null)
					{
						if((bool)((System.Object)selectedEquipable) && !(bool)((System.Object)equipSelected) && (bool)((System.Object)EquipVanity(objectSelected, i)))
						{
							SupprimerObjetSelected();
						}
						continue;
					}
				}
				// Clicking a filled vanity slot returns its item to the inventory, and only if
				// that worked does DesequipVanity clear the slot.
				if(equipementVanity[i] != string.Empty && equipementVanity[i] != null && (int)((System.Object)AjouterObjet(equipementVanity[i])) != -1)
				{
					DesequipVanity(i);
				}
			}
		}
		// The quiver slot exists only while typeArme is 'Arc'. Clicking it with 'arrow' selected
		// sets quiver to 'arrow'.
		if(typeArme == "Arc")
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(xyReserved.x, xyReserved.y, sizeEquD2, sizeEquD2), quiverIcon);
			if((bool)UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new System.Object[] { new UnityEngine.Rect(xyReserved.x, xyReserved.y, sizeEquD2, sizeEquD2), scriptInfoItem.GetInfo(quiver, "Image") }, typeof(UnityEngine.MonoBehaviour)))
			{
				if((string)((System.Object)objectSelected) == "arrow")
				{
					quiver = objectSelected;
				}
			}
		}
 }

 /// <summary>
 /// Puts objet in vanity slot position when its 'Emplacement' equals position, and passes it to
 /// Equipement: slot 0 to EquipeChapeau and any other slot to EquipeArmure. Returns whether the
 /// item was placed. The caller removes it from the inventory, and no stats change.
 /// </summary>
 public virtual bool  EquipVanity (string objet, int position) 
 {
		int tempo;
		if((string)((System.Object)objet) != string.Empty && (string)((System.Object)objet) != null && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scriptInfoItem.GetInfo(objet, "Emplacement"), position))
		{
			equipementVanity[position] = objet;
			if((int)((System.Object)position) == 0)
			{
				((Equipement)GetComponent(typeof(Equipement))).EquipeChapeau(objet);
			}
			else
			{
				((Equipement)GetComponent(typeof(Equipement))).EquipeArmure(objet);
			}
			tempo = 1;
		}
		else
		{
			tempo = 0;
		}
		return tempo != 0;
 }

 /// <summary>
 /// Empties vanity slot position. Equipement is given back the item still in equipement slot 0 or
 /// 1, or told to Desequipe that slot when it is empty. The caller has already moved the vanity
 /// item back to the inventory.
 /// </summary>
 public virtual void  DesequipVanity (int position) 
 {
		if((int)((System.Object)position) == 0)
		{
			if((string)((System.Object)equipement[0]) != null && (string)((System.Object)equipement[0]) != string.Empty)
			{
				((Equipement)GetComponent(typeof(Equipement))).EquipeChapeau(equipement[0]);
			}
			else
			{
				((Equipement)GetComponent(typeof(Equipement))).Desequipe(0);
			}
		}
		else
		{
			if((string)((System.Object)equipement[1]) != null && (string)((System.Object)equipement[1]) != string.Empty)
			{
				((Equipement)GetComponent(typeof(Equipement))).EquipeArmure(equipement[1]);
			}
			else
			{
				((Equipement)GetComponent(typeof(Equipement))).Desequipe(1);
			}
		}
		equipementVanity[position] = string.Empty;
 }

 /// <summary>
 /// Draws the localized help: a title and two lines on ctrl-click swapping and on linking items to
 /// the hotbar. sizeIBX is the width of the info box it fills.
 /// </summary>
 public virtual void  HelpBox (int sizeIBX) 
 {
		UnityEngine.GUI.skin = skinMenu;
		int yReserved;
		yReserved = 20;
		int yReservedInbetween;
		yReservedInbetween = 25;
		int heightLines;
		heightLines = 70;
		if((int)((System.Object)language) == 1)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved, sizeIBX, 40), "Aide");
			UnityEngine.GUI.Label(new UnityEngine.Rect(yReservedInbetween, yReserved + 40, sizeIBX - 2 * yReservedInbetween, heightLines), ". Maintenez ctrl gauche en cliquant sur un objet pour changer sa place avec celle de l'objet sélectionné.");
			UnityEngine.GUI.Label(new UnityEngine.Rect(yReservedInbetween, yReserved + 40 + heightLines, sizeIBX - 2 * yReservedInbetween, heightLines), ". Sélectionnez un objet et cliquez sur la barre de raccourcis pour le lier à cet emplacement.");
		}
		else
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved, sizeIBX, 40), "Help");
			UnityEngine.GUI.Label(new UnityEngine.Rect(yReservedInbetween, yReserved + 40, sizeIBX - 2 * yReservedInbetween, heightLines), ". Hold control left while clicking on an item to switch its place with the selected item's place.");
			UnityEngine.GUI.Label(new UnityEngine.Rect(yReservedInbetween, yReserved + 40 + heightLines, sizeIBX - 2 * yReservedInbetween, heightLines), ". Select an item and click on the hotbar to link this item to the hotbar's position.");
		}
 }

 /// <summary>
 /// Draws the four-button action column (Use, Equip or Unequip, Sell, Drop) beside the info box. It
 /// greys out the actions the selection does not allow and shows the hovered button's label.
 /// </summary>
 public virtual void  ActionBox (float posBoxX, float posBoxY, int padding) 
 {
		// Moves the column 10 px left onto the info box's edge. With 48 px buttons and 20 px
		// padding the column is 68 × 212 px.
		posBoxX = posBoxX - padding / 2;
		UnityEngine.GUI.skin = skinInventory;
		int sizeButton;
		sizeButton = 48;
		int boxW;
		boxW = sizeButton + padding;
		int boxH;
		boxH = sizeButton * 4 + padding;
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(posBoxX, posBoxY, boxW, boxH), string.Empty);
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, boxW, boxH), string.Empty);
		int i;
		i = 0;
		
// All four frames and icons are drawn first. Each action then gets either a clickable button or
// the grey overlay.
for(; i < 4; i+=1)
{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * i, sizeButton, sizeButton), inventaireBouttonTexture);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * i, sizeButton, sizeButton), inventaireBouttonTextures[i]);
		}
		// Use needs selectedUsable, which only ClickOn sets.
		if((bool)((System.Object)selectedUsable))
		{
			if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 0, sizeButton, sizeButton), new UnityEngine.GUIContent(string.Empty, "Utiliser"))))
			{
				Utiliser(objectSelected);
			}
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 0, sizeButton, sizeButton), caseGrise);
		}
		// The second button unequips an equipped selection and equips an equipable inventory
		// selection.
		if((bool)((System.Object)equipSelected) || (bool)((System.Object)selectedEquipable))
		{
			if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 1, sizeButton, sizeButton), new UnityEngine.GUIContent(string.Empty, "Equiper"))))
			{
				if((bool)((System.Object)equipSelected))
				{
					Desequiper();
				}
				else
				{
					if((bool)((System.Object)selectedEquipable))
					{
						Equiper(objectSelected);
					}
				}
			}
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 1, sizeButton, sizeButton), caseGrise);
		}
		// Sell needs both shop mode and a positive sale value.
		if((bool)((System.Object)modeSell) && (bool)((System.Object)selectedSell))
		{
			if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 2, sizeButton, sizeButton), new UnityEngine.GUIContent(string.Empty, "Vendre"))))
			{
				Sell(objectSelected);
			}
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 2, sizeButton, sizeButton), caseGrise);
		}
		// Drop is always offered, even for items that cannot be equipped or sold.
		if((bool)((System.Object)UnityEngine.GUI.Button(new UnityEngine.Rect(padding / 2, padding / 2 + sizeButton * 3, sizeButton, sizeButton), new UnityEngine.GUIContent(string.Empty, "Deposer"))))
		{
			Drop();
		}
		UnityEngine.GUI.EndGroup();
		// The tooltip strings 'Utiliser', 'Equiper', 'Vendre' and 'Deposer' are the keys
		// HoverButtons matches. Depth 0 is used for the label, and depth 3 is restored afterwards.
		if((string)((System.Object)UnityEngine.GUI.tooltip) != string.Empty)
		{
			UnityEngine.GUI.depth = 0;
			HoverButtons(UnityEngine.GUI.tooltip);
		}
		UnityEngine.GUI.depth = 3;
 }

 /// <summary>
 /// Shows a small localized label to the right of the mouse for the hovered action button. An
 /// unknown key draws nothing. The method ends by switching back to skinInventory.
 /// </summary>
 public virtual void  HoverButtons (string hover) 
 {
		UnityEngine.Rect boxHover;
		boxHover = new UnityEngine.Rect();
		int widthH;
		widthH = default(int);
		int heigthH;
		heigthH = default(int);
		if(hover == "Utiliser")
		{
			widthH = 100;
			heigthH = 50;
			// The box starts 20 px right of the pointer and is centred on it vertically, with y
			// flipped from Input.mousePosition.
			boxHover = new UnityEngine.Rect(UnityEngine.Input.mousePosition.x + 20, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - heigthH / 2, widthH, 50);
			UnityEngine.GUI.Box(boxHover, string.Empty);
			UnityEngine.GUI.skin = skinMenu;
			UnityEngine.GUI.BeginGroup(boxHover, string.Empty);
			if((int)((System.Object)language) == 1)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Utiliser");
			}
			else
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Use");
			}
			UnityEngine.GUI.EndGroup();
		}
		else
		{
			if(hover == "Equiper")
			{
				widthH = 120;
				heigthH = 50;
				boxHover = new UnityEngine.Rect(UnityEngine.Input.mousePosition.x + 20, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - heigthH / 2, widthH, 50);
				UnityEngine.GUI.Box(boxHover, string.Empty);
				UnityEngine.GUI.skin = skinMenu;
				UnityEngine.GUI.BeginGroup(boxHover, string.Empty);
				// The equip key reads as equip or unequip depending on equipSelected, in either
				// language.
				if((int)((System.Object)language) == 1 && !(bool)((System.Object)equipSelected))
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Equiper");
				}
				else
				{
					if((int)((System.Object)language) == 1 && (bool)((System.Object)equipSelected))
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Déséquiper");
					}
					else
					{
						if(!(bool)((System.Object)equipSelected))
						{
							UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Equip");
						}
						else
						{
							if((bool)((System.Object)equipSelected))
							{
								UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Unequip");
							}
						}
					}
				}
				UnityEngine.GUI.EndGroup();
			}
			else
			{
				if(hover == "Vendre")
				{
					widthH = 100;
					heigthH = 50;
					boxHover = new UnityEngine.Rect(UnityEngine.Input.mousePosition.x + 20, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - heigthH / 2, widthH, 50);
					UnityEngine.GUI.Box(boxHover, string.Empty);
					UnityEngine.GUI.skin = skinMenu;
					UnityEngine.GUI.BeginGroup(boxHover, string.Empty);
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Vendre");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Sell");
					}
					UnityEngine.GUI.EndGroup();
				}
				else
				{
					if(hover == "Deposer")
					{
						widthH = 100;
						heigthH = 50;
						boxHover = new UnityEngine.Rect(UnityEngine.Input.mousePosition.x + 20, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - heigthH / 2, widthH, 50);
						UnityEngine.GUI.Box(boxHover, string.Empty);
						UnityEngine.GUI.skin = skinMenu;
						UnityEngine.GUI.BeginGroup(boxHover, string.Empty);
						if((int)((System.Object)language) == 1)
						{
							UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Deposer");
						}
						else
						{
							UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, widthH, heigthH), "Put down");
						}
						UnityEngine.GUI.EndGroup();
					}
				}
			}
		}
		UnityEngine.GUI.skin = skinInventory;
 }

 /// <summary>
 /// Fills the info box for the selected item: ingredient icons, vital effects, equipment effects,
 /// name, description and sale value. It overwrites typeObjectSelected, and puissanceObjectSelected
 /// for effect entries, with equipment data that ClickOn and Utiliser also use.
 /// </summary>
 public virtual void  InfosBox (int sizeIBX, int sizeIBY) 
 {
		UnityEngine.GUI.skin = skinMenu;
		int value;
		value = default(int);
		int yReserved;
		yReserved = 20;
		int sizeIcon;
		sizeIcon = 140;
		// Read before drawing. A value of 0 later selects the cannot-be-sold line.
		value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objectSelected, "Valeur marchande"));
		int placeReserved;
		placeReserved = 15;
		int hearthY;
		hearthY = 15;
		int sizeImageVitals;
		sizeImageVitals = 32;
		// Same ingredient icon row as ShopHoverBox: starting at x 15, 47 px apart, at y 15.
		if(selectedIngredient.Contains("Cuisine"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), cookingIcon);
			placeReserved += sizeImageVitals + 15;
		}
		if(selectedIngredient.Contains("Alchimie"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), alchemyIcon);
			placeReserved += sizeImageVitals + 15;
		}
		if(selectedIngredient.Contains("Atelier"))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved, hearthY, sizeImageVitals, sizeImageVitals), atelierIcon);
			placeReserved += sizeImageVitals + 15;
		}
		// Vital effects go on the row at y 155, 35 px apart. Unlike ShopHoverBox, the Max entries
		// are drawn here too.
		placeReserved = 15;
		hearthY = 155;
		int yLabelReserved;
		yLabelReserved = 25;
		// typeObjectSelected is null when the previous pass found no 'EquipementEffet' list, so
		// 'Type' is fetched again.
		if(typeObjectSelected == null)
		{
			typeObjectSelected = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectSelected, "Type");
		}
		int sizeVitalsForce;
		sizeVitalsForce = 3;
		int i;
		i = 0;
		
// Each recognised type draws its icon and puissanceObjectSelected[i], so the power list must be at
// least as long as the type list.
for(; i < typeObjectSelected.length; i+=1)
{
			if((string)typeObjectSelected[i] == "Vie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), hearthIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "RegenVie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), regenVieIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "MaxVie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), maxVieIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "Mana")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), manaIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "RegenMana")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), regenManaIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "MaxMana")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), maxManaIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "Energie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), energyIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "RegenEnergie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), regenEnergieIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
			if((string)typeObjectSelected[i] == "MaxEnergie")
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), maxEnergieIcon);
				UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
				placeReserved += sizeImageVitals + sizeVitalsForce;
			}
		}
		placeReserved = 15;
		hearthY = 150;
		yLabelReserved = 27;
		int xLabelReserved;
		// Equipment effect icons use the row at y 150. Stat abbreviations start 50 px from the
		// right edge and move 37 px left each time, so with a 606 px box the first sits at x 558.
		xLabelReserved = sizeIBX - 50;
		int ySkillLabelReserved;
		ySkillLabelReserved = 37;
		// From here on typeObjectSelected holds the equipment effect list, or null for other
		// items, and the next pass starts from that value.
		typeObjectSelected = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectSelected, "EquipementEffet");
		if(typeObjectSelected != null)
		{
			i = 0;
			
for(; i < typeObjectSelected.length; i+=1)
{
				if((string)typeObjectSelected[i] == "DegatsCac")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), damageIcon);
					UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)typeObjectSelected[i] == "DegatsDistance")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), damageDistanceIcon);
					UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)typeObjectSelected[i] == "Armure")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(placeReserved + 2, hearthY - 2, sizeImageVitals, sizeImageVitals), armorIcon);
					UnityEngine.GUI.Label(new UnityEngine.Rect(placeReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					placeReserved += sizeImageVitals + sizeVitalsForce;
				}
				if((string)typeObjectSelected[i] == "Intelligence")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Int");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)typeObjectSelected[i] == "Volonte" || (string)typeObjectSelected[i] == "Volonté")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Vol");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Wil");
					}
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)typeObjectSelected[i] == "Force")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "For");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Str");
					}
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)typeObjectSelected[i] == "Dexterite" || (string)typeObjectSelected[i] == "Dexterité" || (string)typeObjectSelected[i] == "Dextérité")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Dex");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)typeObjectSelected[i] == "Agilite" || (string)typeObjectSelected[i] == "Agilité")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Agi");
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
				if((string)typeObjectSelected[i] == "Celerite" || (string)typeObjectSelected[i] == "Celerité" || (string)typeObjectSelected[i] == "Célérité")
				{
					puissanceObjectSelected = (int[])scriptInfoItem.GetInfo(objectSelected, "EquipementForce");
					if((int)((System.Object)language) == 1)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Cel");
					}
					else
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved + 2, hearthY, sizeImageVitals, sizeImageVitals), "Swi");
					}
					UnityEngine.GUI.Label(new UnityEngine.Rect(xLabelReserved, hearthY + yLabelReserved, sizeImageVitals, sizeImageVitals), string.Empty + puissanceObjectSelected[i]);
					xLabelReserved -= ySkillLabelReserved;
				}
			}
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(0, yReserved, sizeIBX, 40), scriptInfoItem.GetInfo(objectSelected, "Nom")}, typeof(UnityEngine.MonoBehaviour));
		UnityEngine.GUI.skin = skinInventory;
		// 'DescriptionInventaire' replaces the general description when GetInfo gives a truthy
		// value for it.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(scriptInfoItem.GetInfo(objectSelected, "DescriptionInventaire")))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(25, 50, 540, sizeIBY - 105), scriptInfoItem.GetInfo(objectSelected, "DescriptionInventaire")}, typeof(UnityEngine.MonoBehaviour));
		}
		else
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new System.Object[]{new UnityEngine.Rect(25, 50, 540, sizeIBY - 105), scriptInfoItem.GetInfo(objectSelected, "Description")}, typeof(UnityEngine.MonoBehaviour));
		}
		UnityEngine.GUI.skin = skinMenu;
		// The value line sits at y 160, below the icon rows.
		if(value == 0)
		{
			string unsellableText;
			unsellableText = null;
			if((int)((System.Object)language) == 1)
			{
				unsellableText = "Ne peux pas être vendu";
			}
			else
			{
				unsellableText = "Cannot be sold";
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved + sizeIcon, sizeIBX, 40), unsellableText);
		}
		else
		{
			if((int)((System.Object)language) == 1)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved + sizeIcon, sizeIBX, 40), "Valeur de vente: " + value);
			}
			else
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(0, yReserved + sizeIcon, sizeIBX, 40), "Selling value: " + value);
			}
		}
		UnityEngine.GUI.skin = skinMenu;
 }

 /// <summary>
 /// Applies the selected item's effects by walking its type list, using typeObjectSelected and
 /// puissanceObjectSelected from the last ClickOn. It then consumes one unit when the item is
 /// marked 'Detruit sur utilisation' and an effect took, or when a special use succeeded.
 /// </summary>
 public virtual void  Utiliser (string objet) 
 {
		// Nothing can be used while StatsPlayer.life is 0 or below.
		if((int)((System.Object)scriptStatsPlayer.life) <= 0)
		{
			return;
		}
		bool used;
		used = default(bool);
		// InfosBox may have left typeObjectSelected null, so 'Type' is fetched again for
		// objectSelected.
		if(typeObjectSelected == null)
		{
			typeObjectSelected = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objectSelected, "Type");
		}
		int i;
		bool specialUse;
		specialUse = default(bool);
		i = 0;
		
for(; i < typeObjectSelected.length; i+=1)
{
			// Each vital entry calls StatsPlayer with the power at the same index, and used
			// becomes true if any call reports success. AddRegen receives 0 for 'RegenVie', 1 for
			// 'RegenMana' and 2 for 'RegenEnergie'.
			if((string)typeObjectSelected[i] == "Vie")
			{
				if(scriptStatsPlayer.Heal(puissanceObjectSelected[i]))
				{
					used = true;
				}
			}
			else
			{
				if((string)typeObjectSelected[i] == "RegenVie")
				{
					if(scriptStatsPlayer.AddRegen(0, puissanceObjectSelected[i]))
					{
						used = true;
					}
				}
				else
				{
					if((string)typeObjectSelected[i] == "Mana")
					{
						if(scriptStatsPlayer.GetMana(puissanceObjectSelected[i]))
						{
							used = true;
						}
					}
					else
					{
						if((string)typeObjectSelected[i] == "RegenMana")
						{
							if(scriptStatsPlayer.AddRegen(1, puissanceObjectSelected[i]))
							{
								used = true;
							}
						}
						else
						{
							if((string)typeObjectSelected[i] == "Energie")
							{
								if(scriptStatsPlayer.GetEnergie(puissanceObjectSelected[i]))
								{
									used = true;
								}
							}
							else
							{
								if((string)typeObjectSelected[i] == "RegenEnergie")
								{
									if(scriptStatsPlayer.AddRegen(2, puissanceObjectSelected[i]))
									{
										used = true;
									}
								}
								else
								{
									// 'Feu' calls Skills.FeuDeCamp(false), and its boolean result
									// can consume the item even without 'Detruit sur utilisation'.
									if((string)typeObjectSelected[i] == "Feu")
									{
										specialUse = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Skills"), "FeuDeCamp", new System.Object[]{false}, typeof(UnityEngine.MonoBehaviour)));
									}
									else
									{
										if((string)typeObjectSelected[i] == "Utilisable")
										{
											// For 'fioleVide', objects are searched for in the
											// direction directionLook gives.
											if((string)((System.Object)objet) == "fioleVide")
											{
												UnityEngine.RaycastHit[] hits;
												System.Object your_forward;
												hits = null;
												your_forward = null;
												string currentDirection;
												// directionLook values 'Haut', 'Bas', 'Gauche' and
												// 'Droite' map to the transform's forward, back,
												// left and right.
												currentDirection = scriptDeplacement.directionLook;
												if(currentDirection == "Haut")
												{
													your_forward = transform.TransformDirection(UnityEngine.Vector3.forward);
												}
												if(currentDirection == "Bas")
												{
													your_forward = transform.TransformDirection(UnityEngine.Vector3.back);
												}
												if(currentDirection == "Gauche")
												{
													your_forward = transform.TransformDirection(UnityEngine.Vector3.left);
												}
												if(currentDirection == "Droite")
												{
													your_forward = transform.TransformDirection(UnityEngine.Vector3.right);
												}
												int c;
												c = 0;
												bool found;
												found = default(bool);
												
// Two passes: a sphere cast of radius 1 over 5 units, then a plain ray over 15 units. found is
// kept across both passes, so one use fills one flask.
for(; c < 2; c+=1)
{
													if(c == 0)
													{
														hits = UnityEngine.Physics.SphereCastAll(transform.position, 1, (UnityEngine.Vector3)your_forward, 5);
													}
													else
													{
														hits = UnityEngine.Physics.RaycastAll(transform.position, (UnityEngine.Vector3)your_forward, 15);
													}
													int h;
													h = 0;
													
for(; h < UnityScript.Lang.Extensions.get_length(hits); h+=1)
{
														if(!found)
														{
															string hit;
															hit = hits[h].transform.root.name;
															// The hit's root name is matched by substring.
															// 'levier' and 'Levier' contain 'evier', so they are
															// excluded explicitly.
															if(hit.Contains("Evier") || hit.Contains("FournisseurEau") || hit.Contains("evier") || hit == "EauWater")
															{
																if(!hit.Contains("levier") && !hit.Contains("Levier"))
																{
																	// The one-argument RetirerObjet removes one
																	// 'fioleVide' and shows its loss message, then one
																	// 'fioleEau' is added with sound and a pick-up icon.
																	RetirerObjet("fioleVide");
																	AjouterObjet("fioleEau");
																	found = true;
																}
															}
														}
													}
												}
											}
											else
											{
												// Both names call Skills.LittleBetty(false), whose
												// result decides whether the item is consumed.
												if((string)((System.Object)objet) == "littleBetty" || (string)((System.Object)objet) == "betty")
												{
													used = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Skills"), "LittleBetty", new System.Object[]{false}, typeof(UnityEngine.MonoBehaviour)));
												}
												else
												{
													// 'parcheminRetour' starts
													// StatsPlayer.RetourCheckpoint(true) as a coroutine
													// and always counts as used.
													if((string)((System.Object)objet) == "parcheminRetour")
													{
														StartCoroutine(scriptStatsPlayer.RetourCheckpoint(true));
														used = true;
													}
													else
													{
														// Using 'arrow' turns 20 arrows into one 'quiver'
														// item, silently and without an icon, and only when
														// at least 20 are owned in total.
														if((string)((System.Object)objet) == "arrow")
														{
															if(RetirerObjet("arrow", 20, false, false))
															{
																AjouterObjet("quiver", false, false);
															}
														}
														else
														{
															// Any other usable item counts as used when its
															// 'GiveItem' info is truthy.
															if(Boo.Lang.Runtime.RuntimeServices.ToBool(scriptInfoItem.GetInfo(objet, "GiveItem")))
															{
																used = true;
															}
														}
													}
												}
											}
										}
										else
										{
											// Paper and journal entries set texteForm and open the
											// reader. They set neither used nor specialUse, so
											// reading alone never consumes the item.
											if((string)typeObjectSelected[i] == "Papier")
											{
												texteForm = "note";
												OpenPaper(objet);
											}
											else
											{
												if((string)typeObjectSelected[i] == "Journal")
												{
													texteForm = "journal";
													OpenPaper(objet);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Consumption requires either destroy-on-use together with used, or specialUse. Any
		// 'GiveItem' is handed out first, in its 'GiveItemQuantity'.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(scriptInfoItem.GetInfo(objet, "Detruit sur utilisation")) && used != false || (bool)((System.Object)specialUse))
		{
			string itemGive;
			itemGive = (string)scriptInfoItem.GetInfo(objet, "GiveItem");
			if((string)((System.Object)itemGive) != null && (string)((System.Object)itemGive) != string.Empty)
			{
				int quantity;
				quantity = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objet, "GiveItemQuantity"));
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Pop");
				// If the reward is not already owned and no slot is free, GetPlace(true) shows the
				// full message and the method returns, so the used item stays.
				if(!(bool)((System.Object)Possede(itemGive)) && (int)((System.Object)GetPlace(true)) == 0)
				{
					return;
				}
				// Example: a used item with 'GiveItem' X and quantity 2 adds two X with no sound
				// and one pick-up icon, then loses one unit.
				AjouterObjet(itemGive, quantity, false);
			}
			// Removes from positionSelected, so the used item must be the selected one.
			SupprimerObjetSelected();
		}
		// An 'AddSwitch' value is passed to Switches even when the item was not consumed.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(scriptInfoItem.GetInfo(objet, "AddSwitch")))
		{
			((Switches)GetComponent(typeof(Switches))).AddSwitch((string)scriptInfoItem.GetInfo(objet, "AddSwitch"));
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
 }

 /// <summary>
 /// Opens the reader for objet. It plays the paper sound, loads the item's 'Texte' and 'Papier'
 /// texture and hides the opened container. The caller sets texteForm first.
 /// </summary>
 public virtual void  OpenPaper (string objet) 
 {
		((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Paper");
		texte = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objet, "Texte");
		texteDisplayed = true;
		paperTexture = (UnityEngine.Texture2D)scriptInfoItem.GetInfo(objet, "Papier");
		if(contenerOpened)
		{
			((Contener)contenerOpened.GetComponent(typeof(Contener))).Hide(true);
		}
 }

 /// <summary>
 /// Uses an item by name from outside the window. It finds the last slot holding the name,
 /// shift-clicks it through ClickOn and clears the selection. Because of the shift path, it sells
 /// in shop mode and feeds ingredients into crafting in craft mode. With no matching slot nothing
 /// happens.
 /// </summary>
 public virtual void  UtiliserExterne (string objet) 
 {
		int i;
		i = UnityScript.Lang.Extensions.get_length(inventaire) - 1;
		
while(i >= 0)
{
			if((string)((System.Object)inventaire[i]) == objet)
			{
				ClickOn(i, true);
				objectSelected = string.Empty;
				break;
			}
			i+=(-1);
		}
 }

 /// <summary>
 /// Equips objet into the slot named by its 'Emplacement'. It returns any current item to the
 /// inventory and removes that item's bonuses, takes one unit from positionSelected, adds the new
 /// bonuses to StatsPlayer, and updates Equipement and the Hotbar. Equipping the item already in
 /// the slot does nothing.
 /// </summary>
 public virtual void  Equiper (string objet) 
 {
		if((string)((System.Object)objet) == string.Empty || (string)((System.Object)objet) == null)
		{
			return;
		}
		int position;
		// GetInfo's 'Emplacement' is unboxed to an int and used as the equipement index.
		position = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(objet, "Emplacement"));
		if((string)((System.Object)equipement[position]) == (string)((System.Object)objet))
		{
			return;
		}
		if((string)((System.Object)equipement[position]) != null && (string)((System.Object)equipement[position]) != string.Empty)
		{
			// The current item returns to the inventory, silently, and its bonuses are removed
			// before the new item's bonuses are added. Skipping the removal would leave the old
			// bonuses stacked. A full inventory refuses the swap, so the current item stays on.
			if(AjouterObjet(equipement[position], false) != 1)
			{
				return;
			}
			EraseBonusOfEquip(equipement[position]);
		}
		// Removes one unit from positionSelected, so objet must be the selected inventory item.
		SupprimerObjetSelected();
		equipement[position] = objet;
		equipSelected = false;
		objectSelected = string.Empty;
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.Array effects;
		effects = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objet, "EquipementEffet");
		int[] forces;
		forces = (int[])scriptInfoItem.GetInfo(objet, "EquipementForce");
		// Each effect adds forces[i] to the matching StatsPlayer field. Example: effects ['Force',
		// 'Armure'] with forces [3, 10] add 3 to bonusForce and 10 to valeurArmure.
		// EraseBonusOfEquip subtracts the same values, so the name lists in the two methods must
		// match.
		if(effects != null)
		{
			int i;
			i = 0;
			
for(; i < effects.length; i+=1)
{
				if((string)effects[i] == "Intelligence")
				{
					scriptStatsPlayer.bonusIntelligence = scriptStatsPlayer.bonusIntelligence + forces[i];
				}
				else
				{
					if((string)effects[i] == "Volonte" || (string)effects[i] == "Volonté")
					{
						scriptStatsPlayer.bonusVolonte = scriptStatsPlayer.bonusVolonte + forces[i];
					}
					else
					{
						if((string)effects[i] == "Force")
						{
							scriptStatsPlayer.bonusForce = scriptStatsPlayer.bonusForce + forces[i];
						}
						else
						{
							if((string)effects[i] == "Dexterite" || (string)effects[i] == "Dexterité")
							{
								scriptStatsPlayer.bonusDexterite = scriptStatsPlayer.bonusDexterite + forces[i];
							}
							else
							{
								if((string)effects[i] == "Agilite" || (string)effects[i] == "Agilité")
								{
									scriptStatsPlayer.bonusAgilite = scriptStatsPlayer.bonusAgilite + forces[i];
								}
								else
								{
									if((string)effects[i] == "Celerite" || (string)effects[i] == "Célerité" || (string)effects[i] == "Celerité")
									{
										scriptStatsPlayer.bonusCelerite = scriptStatsPlayer.bonusCelerite + forces[i];
									}
									else
									{
										if((string)effects[i] == "DegatsCac")
										{
											scriptStatsPlayer.puissanceArmeCac = scriptStatsPlayer.puissanceArmeCac + forces[i];
										}
										else
										{
											if((string)effects[i] == "DegatsDistance")
											{
												scriptStatsPlayer.puissanceArmeDistance = scriptStatsPlayer.puissanceArmeDistance + forces[i];
											}
											else
											{
												if((string)effects[i] == "Armure")
												{
													scriptStatsPlayer.valeurArmure = scriptStatsPlayer.valeurArmure + forces[i];
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// typeArme is read again from slot 2 on every equip, whichever slot changed.
		typeArme = (string)((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(equipement[2], "Type Arme");
		// For slots 0 and 1, Equipement only gets the new item when the matching vanity slot is
		// empty. Slot 2 always goes to EquipeArme1.
		if((int)((System.Object)position) == 0)
		{
			if((string)((System.Object)equipementVanity[0]) == string.Empty || (string)((System.Object)equipementVanity[0]) == null)
			{
				((Equipement)GetComponent(typeof(Equipement))).EquipeChapeau(objet);
			}
		}
		else
		{
			if((int)((System.Object)position) == 1)
			{
				if((string)((System.Object)equipementVanity[1]) == string.Empty || (string)((System.Object)equipementVanity[1]) == null)
				{
					((Equipement)GetComponent(typeof(Equipement))).EquipeArmure(objet);
				}
			}
			else
			{
				if((int)((System.Object)position) == 2)
				{
					((Equipement)GetComponent(typeof(Equipement))).EquipeArme1(objet);
				}
			}
		}
		// Hotbar's UpdateWeaponNeeded runs after every completed equip.
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateWeaponNeeded", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
 }

 /// <summary>
 /// Unequips the selected equipment slot. The item returns to the inventory with sound and icon,
 /// and only if that succeeds are Equipement, the slot, the bonuses and the selection cleared.
 /// </summary>
 public virtual void  Desequiper () 
 {
		if((int)((System.Object)AjouterObjet(objectSelected)) != -1)
		{
			int position;
			// 'Emplacement' is read from the item still in the slot, before the slot is emptied.
			position = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(equipement[positionSelected], "Emplacement"));
			if((int)((System.Object)position) == 2)
			{
				typeArme = string.Empty;
			}
			// For slots 0 and 1, Desequipe is skipped while a vanity item fills the matching
			// vanity slot. The weapon slot always calls it.
			if((int)((System.Object)position) < 2)
			{
				if((string)((System.Object)equipementVanity[position]) == string.Empty || (string)((System.Object)equipementVanity[position]) == null)
				{
					((Equipement)GetComponent(typeof(Equipement))).Desequipe(position);
				}
			}
			else
			{
				((Equipement)GetComponent(typeof(Equipement))).Desequipe(position);
			}
			equipement[positionSelected] = string.Empty;
			equipSelected = false;
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
			// objectSelected still names the removed item here, so its bonuses are erased before
			// the selection is cleared.
			EraseBonusOfEquip(objectSelected);
			objectSelected = string.Empty;
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateWeaponNeeded", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
		}
 }

 /// <summary>
 /// Removes the equipped item at position without returning it to the inventory. It clears typeArme
 /// for the weapon slot, calls Desequipe, erases the bonuses, and empties the slot and the
 /// selection. Sell and Drop call it once the item has gone elsewhere. An empty slot is ignored.
 /// </summary>
 public virtual void  DesequiperEtSupprimer (int position) 
 {
		if((string)((System.Object)equipement[position]) != null && (string)((System.Object)equipement[position]) != string.Empty)
		{
			int positionBody;
			positionBody = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scriptInfoItem.GetInfo(equipement[position], "Emplacement"));
			if((int)((System.Object)positionBody) == 2)
			{
				typeArme = string.Empty;
			}
			((Equipement)GetComponent(typeof(Equipement))).Desequipe(positionBody);
			EraseBonusOfEquip(equipement[position]);
			equipement[position] = string.Empty;
			equipSelected = false;
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
			objectSelected = string.Empty;
		}
 }

 /// <summary>
 /// Subtracts objet's equipment effects from StatsPlayer, reversing Equiper's additions. An item
 /// with no 'EquipementEffet' list changes nothing.
 /// </summary>
 public virtual void  EraseBonusOfEquip (string objet) 
 {
		UnityScript.Lang.Array effects;
		effects = (UnityScript.Lang.Array)scriptInfoItem.GetInfo(objet, "EquipementEffet");
		int[] forces;
		forces = (int[])scriptInfoItem.GetInfo(objet, "EquipementForce");
		if(effects != null)
		{
			int i;
			i = 0;
			
for(; i < effects.length; i+=1)
{
				if((string)effects[i] == "Intelligence")
				{
					scriptStatsPlayer.bonusIntelligence = scriptStatsPlayer.bonusIntelligence - forces[i];
				}
				else
				{
					if((string)effects[i] == "Volonte" || (string)effects[i] == "Volonté")
					{
						scriptStatsPlayer.bonusVolonte = scriptStatsPlayer.bonusVolonte - forces[i];
					}
					else
					{
						if((string)effects[i] == "Force")
						{
							scriptStatsPlayer.bonusForce = scriptStatsPlayer.bonusForce - forces[i];
						}
						else
						{
							if((string)effects[i] == "Dexterite" || (string)effects[i] == "Dexterité")
							{
								scriptStatsPlayer.bonusDexterite = scriptStatsPlayer.bonusDexterite - forces[i];
							}
							else
							{
								if((string)effects[i] == "Agilite" || (string)effects[i] == "Agilité")
								{
									scriptStatsPlayer.bonusAgilite = scriptStatsPlayer.bonusAgilite - forces[i];
								}
								else
								{
									if((string)effects[i] == "Celerite" || (string)effects[i] == "Célerité" || (string)effects[i] == "Celerité")
									{
										scriptStatsPlayer.bonusCelerite = scriptStatsPlayer.bonusCelerite - forces[i];
									}
									else
									{
										if((string)effects[i] == "DegatsCac")
										{
											scriptStatsPlayer.puissanceArmeCac = scriptStatsPlayer.puissanceArmeCac - forces[i];
										}
										else
										{
											if((string)effects[i] == "DegatsDistance")
											{
												scriptStatsPlayer.puissanceArmeDistance = scriptStatsPlayer.puissanceArmeDistance - forces[i];
											}
											else
											{
												if((string)effects[i] == "Armure")
												{
													scriptStatsPlayer.valeurArmure = scriptStatsPlayer.valeurArmure - forces[i];
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
 }

 /// <summary>
 /// Adds one objet with sound and a pick-up icon. Returns 1 on success and -1 for an unknown name
 /// or a full inventory.
 /// </summary>
 public virtual int AjouterObjet (string objet) 
 {
		return AjouterObjet(objet, true, true);
 }

 /// <summary>
 /// Adds quantity copies one at a time. Only the first copy plays the sound (when son is true) and
 /// queues an icon. Returns the first call's result, or 0 when quantity is 0 or less. Example:
 /// quantity 3 raises the stack by 3 with one icon.
 /// </summary>
 public virtual int AjouterObjet (string objet, int quantity, bool son) 
 {
		int quantityS;
		quantityS = 0;
		int i;
		i = default(int);
		
for(; quantityS < quantity; quantityS+=1)
{
			if((int)((System.Object)quantityS) == 0)
			{
				i = AjouterObjet(objet, son, true);
			}
			else
			{
				AjouterObjet(objet, false, false);
			}
		}
		return i;
 }

 /// <summary>
 /// Adds one objet with the pick-up icon, and plays the sound only when son is true.
 /// </summary>
 public virtual int AjouterObjet (string objet, bool son) 
 {
		return AjouterObjet(objet, son, true);
 }

 /// <summary>
 /// Core add. A name without 'Nom' in GetInfo prints an error and returns -1. An existing stack
 /// grows by 1 with no upper limit, and otherwise the first empty slot gets the item with count 1.
 /// With no empty slot, an inventory-full message is shown and -1 returned.
 /// </summary>
 public virtual int AjouterObjet (string objet, bool son, bool image) 
 {
		int tempo;
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scriptInfoItem.GetInfo(objet, "Nom"), null))
		{
			print("Erreur: cet objet n'existe pas: " + objet);
			tempo = -1;
		}
		else
		{
			// Read again so the inventory-full message uses the current language.
			language = UnityEngine.PlayerPrefs.GetInt(@"Language", 0);
			int emplacement;
			emplacement = GetPositionObject(objet);
			// GetPositionObject finds the first slot with this name, so a further copy joins the
			// earliest stack.
			if((int)((System.Object)emplacement) != -1)
			{
				quantityInv[emplacement] = quantityInv[emplacement] + 1;
				if((string)((System.Object)objet) != string.Empty && (string)((System.Object)objet) != null)
				{
					// image queues the name for the pick-up animation and initialises timer 10 for
					// it.
					if((bool)((System.Object)image))
					{
						Timers.InitializeTimer(10);
						lootDisplayed.push(objet);
					}
				}
				// Hotbar refreshes its counts after every successful add.
				UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
				if((bool)((System.Object)son))
				{
					((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Pop");
				}
				tempo = 1;
			}
			else
			{
				int i;
				i = 0;
				
for(; i < UnityScript.Lang.Extensions.get_length(inventaire); i+=1)
{
					if((string)((System.Object)inventaire[i]) == string.Empty || (string)((System.Object)inventaire[i]) == null)
					{
						inventaire[i] = objet;
						quantityInv[i] = 1;
						if((string)((System.Object)objet) != string.Empty && (string)((System.Object)objet) != null)
						{
							if((bool)((System.Object)image))
							{
								Timers.InitializeTimer(10);
								lootDisplayed.push(objet);
							}
						}
						UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
						if((bool)((System.Object)son))
						{
							((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Pop");
						}
						tempo = 1;
						return tempo;
					}
				}
				string inventoryFullText;
				inventoryFullText = null;
				if((int)((System.Object)language) == 1)
				{
					inventoryFullText = "Inventaire plein";
				}
				else
				{
					inventoryFullText = "Inventory full";
				}
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(inventoryFullText);
				tempo = -1;
			}
		}
		return tempo;
 }

 /// <summary>
 /// Counts empty slots in inventaire and returns that count. At 0 with verbose, it spawns textGUI
 /// over the player with the localized inventory-full text and a waitTime of 1.
 /// </summary>
 public virtual int GetPlace (bool verbose) 
 {
		UnityEngine.GameObject temporaryTextObject;
		temporaryTextObject = null;
		int place;
		place = default(int);
		language = UnityEngine.PlayerPrefs.GetInt(@"Language", 0);
		int i;
		i = 0;
		
for(; i < UnityScript.Lang.Extensions.get_length(inventaire); i+=1)
{
			if((string)((System.Object)inventaire[i]) == string.Empty || (string)((System.Object)inventaire[i]) == null)
			{
				place+=1;
			}
		}
		if((int)((System.Object)place) == 0)
		{
			if((bool)((System.Object)verbose))
			{
				temporaryTextObject = (UnityEngine.GameObject)Instantiate(textGUI, transform.position, Quaternion.identity);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(temporaryTextObject.GetComponent("TextOverObject"), "waitTime", 1);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(temporaryTextObject.GetComponent("TextOverObject"), "target", transform);
				if((int)((System.Object)language) == 1)
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(temporaryTextObject.GetComponent("TextOverObject"), "text", "Inventaire plein");
				}
				else
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(temporaryTextObject.GetComponent("TextOverObject"), "text", "Inventory full");
				}
			}
		}
		return place;
 }

 /// <summary>
 /// Removes quantity of objet, returning false when the total across all slots is below quantity.
 /// Otherwise it subtracts the whole amount from the first slot holding the name, clears that slot
 /// at exactly 0, shows the loss message when message is set, and refreshes the Hotbar.
 /// </summary>
 public virtual bool RetirerObjet (string objet, int quantity, bool message, bool force) 
 {
		int tempo;
		if(!(bool)((System.Object)Possede(objet, quantity)))
		{
			tempo = 0;
		}
		else
		{
			int emplacement;
			// Possede counts every slot, but the subtraction uses only the first one.
			emplacement = GetPositionObject(objet);
			quantityInv[emplacement] = quantityInv[emplacement] - quantity;
			// A result below zero is only reported through print.
			if(quantityInv[emplacement] < 0)
			{
				print("nombre d'objets en négatif");
			}
			else
			{
				if((int)((System.Object)quantityInv[emplacement]) == 0)
				{
					inventaire[emplacement] = string.Empty;
				}
			}
			if((bool)((System.Object)message))
			{
				string lostText;
				lostText = null;
				// Example: removing 3 of an item named Arrow shows "Arrow" (x3) lost. A quantity
				// of 0 shows the name without a count.
				if((int)((System.Object)quantity) > 0)
				{
					if((int)((System.Object)language) == 1)
					{
						string tempVar;
						tempVar = "\"" + scriptInfoItem.GetInfo(objet, "Nom");
						tempVar = tempVar + "\" (x";
						tempVar = tempVar + quantity;
						lostText = tempVar + ") perdu(e)s";
					}
					else
					{
						string tempVar2;
						tempVar2 = "\"" + scriptInfoItem.GetInfo(objet, "Nom");
						tempVar2 = tempVar2 + "\" (x";
						tempVar2 = tempVar2 + quantity;
						lostText = tempVar2 + ") lost";
					}
				}
				else
				{
					if((int)((System.Object)language) == 1)
					{
						string tempVar3;
						tempVar3 = "\"" + scriptInfoItem.GetInfo(objet, "Nom");
						lostText = tempVar3 + "\" perdu(e)";
					}
					else
					{
						string tempVar4;
						tempVar4 = "\"" + scriptInfoItem.GetInfo(objet, "Nom");
						lostText = tempVar4 + "\" lost";
					}
				}
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(lostText + "[Color:red]");
			}
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
			tempo = 1;
		}
		return tempo != 0;
 }

 /// <summary>
 /// Removes one unit and shows the loss message.
 /// </summary>
 public virtual bool RetirerObjet (string objet) 
 {
		return RetirerObjet(objet, 1, true, false);
 }

 /// <summary>
 /// Removes quantity units and shows the loss message.
 /// </summary>
 public virtual bool RetirerObjet (string objet, int quantity) 
 {
		return RetirerObjet(objet, quantity, true, false);
 }

 /// <summary>
 /// Takes one unit from the inventory slot at positionSelected. The last unit empties the slot and
 /// clears the selection. It does nothing without a selection and never checks equipSelected, which
 /// is why callers with an equipment selection use DesequiperEtSupprimer instead.
 /// </summary>
 public virtual void  SupprimerObjetSelected () 
 {
		if((string)((System.Object)objectSelected) != null && (string)((System.Object)objectSelected) != string.Empty)
		{
			if(quantityInv[positionSelected] > 1)
			{
				quantityInv[positionSelected] = quantityInv[positionSelected] - 1;
			}
			else
			{
				inventaire[positionSelected] = string.Empty;
				objectSelected = string.Empty;
			}
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "UpdateQuantity", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
		}
 }

 /// <summary>
 /// Moves the selection into a container. LookForBag inspects colliders within 10 units: with room,
 /// the item is offered to the containers in range; with no container, a bag is spawned; with a
 /// full container, a no-space message is shown.
 /// </summary>
 public virtual void  Drop () 
 {
		Contener scriptContenerIntemp;
		scriptContenerIntemp = null;
		UnityEngine.Collider[] hitColliders;
		hitColliders = UnityEngine.Physics.OverlapSphere(transform.position, 10);
		int lookForBag;
		lookForBag = LookForBag(hitColliders, inventaire[positionSelected]);
		if(lookForBag == 1)
		{
			int i;
			i = 0;
			
// Every collider with a Contener is tried in array order. For an inventory item each one becomes
// scriptHowMany and gets a GetHowManyBox, so a dialog opened here targets the last container seen.
for(; i < UnityScript.Lang.Extensions.get_length(hitColliders); i+=1)
{
				if((Contener)hitColliders[i].gameObject.GetComponent(typeof(Contener)))
				{
					scriptContenerIntemp = (Contener)hitColliders[i].GetComponent("Contener");
					if(!(bool)((System.Object)equipSelected))
					{
						scriptHowMany = scriptContenerIntemp;
						GetHowManyBox();
					}
					else
					{
						// An equipped item goes to the first container that accepts one unit and
						// is then removed from its slot.
						if((bool)((System.Object)scriptContenerIntemp.AjouterObjet(equipement[positionSelected], 1)))
						{
							DesequiperEtSupprimer(positionSelected);
							return;
						}
					}
				}
			}
		}
		else
		{
			string noSpaceText;
			// With no container in range, a new bag is spawned at the player and receives the
			// selection the same way.
			if(lookForBag == -1)
			{
				UnityEngine.GameObject bagInstantiated;
				bagInstantiated = null;
				bagInstantiated = (UnityEngine.GameObject)Instantiate(dropBag, transform.position, Quaternion.identity);
				// The bag is named from the player's x and z: at (12.5, 0, −3) it becomes
				// LootJoueur_12.5x-3.
				bagInstantiated.transform.name = "LootJoueur_" + transform.position.x + "x" + transform.position.z;
				UnityEngine.Vector3 temporaryV3;
				temporaryV3 = bagInstantiated.transform.position;
				float tempfloat;
				tempfloat = 0.38f;
				// The bag's height is fixed at 0.38 and its yaw at 180 degrees.
				temporaryV3.y = tempfloat;
				bagInstantiated.transform.position = temporaryV3;
				int tempint;
				tempint = 180;
				temporaryV3 = bagInstantiated.transform.eulerAngles;
				temporaryV3.y = tempint;
				bagInstantiated.transform.eulerAngles = temporaryV3;
				scriptContenerIntemp = (Contener)bagInstantiated.GetComponent("Contener");
				if(!(bool)((System.Object)equipSelected))
				{
					scriptHowMany = scriptContenerIntemp;
					GetHowManyBox();
				}
				else
				{
					scriptContenerIntemp.AjouterObjet(equipement[positionSelected], 1);
					DesequiperEtSupprimer(positionSelected);
					objectSelected = string.Empty;
				}
			}
			else
			{
				// The language is read straight from PlayerPrefs here.
				if((int)((System.Object)UnityEngine.PlayerPrefs.GetInt(@"Language", 0)) == 1)
				{
					noSpaceText = "Pas assez de place au sol";
				}
				else
				{
					noSpaceText = "Not enough space on the floor";
				}
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(noSpaceText);
			}
		}
 }

 /// <summary>
 /// Classifies the first collider that has a Contener. It returns 1 when that container's 'objets'
 /// list has an empty entry or one equal to objet, 0 when it has neither, and -1 when no collider
 /// has a Contener. Later containers are not examined.
 /// </summary>
 public virtual int LookForBag (System.Object hitColliders, string objet) 
 {
		int i;
		i = 0;
		
while(Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityScript.Lang.UnityRuntimeServices.GetProperty(hitColliders, "length"))))
{
			if(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetSlice(hitColliders, string.Empty, new System.Object[]{i}), "gameObject"), "GetComponent", new System.Object[]{typeof(Contener)}, typeof(UnityEngine.MonoBehaviour))))
			{
				System.Object ScriptContainer;
				ScriptContainer = UnityScript.Lang.UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetSlice(hitColliders, string.Empty, new System.Object[]{i}), "GetComponent", new System.Object[]{"Contener"}, typeof(UnityEngine.MonoBehaviour));
				int j;
				j = 0;
				
while(Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", j, UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(ScriptContainer, "objets"), "length"))))
{
					// Entries are compared with the empty string and with objet through runtime
					// equality.
					if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(ScriptContainer, "objets", new System.Object[]{j}), string.Empty) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(ScriptContainer, "objets", new System.Object[]{j}), objet))
					{
						return 1;
					}
					j+=1;
				}
				return 0;
			}
			i+=1;
		}
		return -1;
 }

 /// <summary>
 /// True when any slot holds exactly this name.
 /// </summary>
 public virtual bool Possede (string objet) 
 {
		int i;
		i = 0;
		
for(; i < UnityScript.Lang.Extensions.get_length(inventaire); i+=1)
{
			if((string)((System.Object)inventaire[i]) == (string)((System.Object)objet))
			{
				return true;
			}
		}
		return false;
 }

 /// <summary>
 /// True when the total across all slots is at least number, so a number of 0 or less is always
 /// true.
 /// </summary>
 public virtual bool Possede (string objet, int number) 
 {
		return (GetQuantity(objet) < number ? 0 : 1) != 0;
 }

 /// <summary>
 /// Index of the first slot holding exactly this name, or -1.
 /// </summary>
 public virtual int GetPositionObject (string objet) 
 {
		int i;
		i = 0;
		
for(; i < UnityScript.Lang.Extensions.get_length(inventaire); i+=1)
{
			if((string)((System.Object)inventaire[i]) == (string)((System.Object)objet))
			{
				return i;
			}
		}
		return -1;
 }

 /// <summary>
 /// Sum of the counts of every slot holding this name, or 0 when there is none.
 /// </summary>
 public virtual int GetQuantity (string objet) 
 {
		int quantity;
		quantity = 0;
		int i;
		i = 0;
		
for(; i < UnityScript.Lang.Extensions.get_length(inventaire); i+=1)
{
			if((string)((System.Object)inventaire[i]) == (string)((System.Object)objet))
			{
				quantity += quantityInv[i];
			}
		}
		return quantity;
 }

 /// <summary>
 /// Adds amount, or spends with a negative amount, and clamps the total at 0. It then restarts the
 /// change label, plays a sound and copies the total into StatsPlayer.gold. Example: with 30 gold,
 /// GetGold(−50) leaves 0 while the label shows −50.
 /// </summary>
 public virtual void  GetGold (int amount) 
 {
		gold += amount;
		if(gold < 0)
		{
			gold = 0;
		}
		// A zero amount stops here, and StatsPlayer.gold is not touched on this path.
		if(amount == 0)
		{
			return;
		}
		bool checkV3;
		checkV3 = true;
		// Resetting the offset restarts the scroll, so a second change replaces the first one on
		// screen.
		if((bool)((System.Object)goldDisplayed) || (bool)((System.Object)checkV3))
		{
			defilementGold = 0;
			goldReceivedOnDisplay = amount;
		}
		else
		{
			print("pas normal");
		}
		// Spending plays 'GetGold' and gaining plays 'DropGold'.
		if(amount < 0)
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("GetGold");
		}
		else
		{
			if(amount > 0)
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("DropGold");
			}
		}
		scriptStatsPlayer.gold = gold;
 }

 /// <summary>
 /// Changes gold by percent of the current total, truncated toward zero by the int cast. 250 gold
 /// at −10 gives −25. 7 gold at 10 gives 0.7, which casts to 0, so nothing happens.
 /// </summary>
 public virtual void  GetGoldPercent (float percent) 
 {
		float x;
		x = gold / 100f * percent;
		GetGold((int)x);
 }

 /// <summary>
 /// Copies gold into StatsPlayer.gold and returns whether gold is at least amount. With 40 gold and
 /// a price of 50 it returns false.
 /// </summary>
 public virtual bool HasGold (int amount) 
 {
		scriptStatsPlayer.gold = gold;
		return (gold < amount ? 0 : 1) != 0;
 }

 /// <summary>
 /// Keeps the gold counter on screen while disp is true and lets it hide once no change is
 /// scrolling.
 /// </summary>
 public virtual void  DisplayGold (bool disp) 
 {
		goldDisplayed = disp;
 }

 /// <summary>
 /// Draws the gold counter in the bottom-left corner and, while a change is pending, the scrolling
 /// +N or −N label.
 /// </summary>
 public virtual void  OnGUIGold () 
 {
		UnityEngine.GUI.skin = skinInventory;
		UnityEngine.TextAnchor backupAlignment;
		backupAlignment = UnityEngine.GUI.skin.label.alignment;
		UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleCenter;
		int sizeIcon;
		sizeIcon = 64;
		int sizeUIY;
		sizeUIY = sizeIcon * 2;
		UnityEngine.Vector2 IGoldPos;
		// On a 1080 px screen the box spans (0, 1016) to (128, 1080), with the total on the left
		// half and the gold image on the right half.
		IGoldPos = new UnityEngine.Vector2(sizeIcon, UnityEngine.Screen.height - sizeIcon);
		UnityEngine.GUI.Box(new UnityEngine.Rect(IGoldPos.x - sizeIcon, IGoldPos.y, sizeUIY, sizeIcon), string.Empty);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(IGoldPos.x, IGoldPos.y, sizeIcon, sizeIcon), goldImage);
		UnityEngine.GUI.Label(new UnityEngine.Rect(IGoldPos.x - sizeIcon, IGoldPos.y, sizeIcon, sizeIcon), string.Empty + gold);
		// Gains are drawn blue with a plus sign, and losses red with their minus sign.
		if((int)((System.Object)goldReceivedOnDisplay) != 0)
		{
			string goldChangeText;
			goldChangeText = null;
			UnityEngine.Color backupColor;
			backupColor = UnityEngine.GUI.contentColor;
			if((int)((System.Object)goldReceivedOnDisplay) > 0)
			{
				UnityEngine.GUI.contentColor = UnityEngine.Color.blue;
				goldChangeText = "+" + goldReceivedOnDisplay;
			}
			else
			{
				UnityEngine.GUI.contentColor = UnityEngine.Color.red;
				goldChangeText = string.Empty + goldReceivedOnDisplay;
			}
			UnityEngine.Vector2 positionGold;
			// The label starts 125 px above the counter and slides down by defilementGold: from y
			// 891 to y 1026 on a 1080 px screen.
			positionGold = new UnityEngine.Vector2(0, IGoldPos.y - 125);
			UnityEngine.GUI.Label(new UnityEngine.Rect(positionGold.x, positionGold.y + defilementGold, sizeUIY, 40), goldChangeText);
			UnityEngine.GUI.contentColor = backupColor;
		}
		UnityEngine.GUI.skin.label.alignment = backupAlignment;
 }

 /// <summary>
 /// Closes everything the inventory opened: the shop, the paper reader, the selection, shop mode,
 /// the opened container (by calling its Open) and any crafting window, whose reference is dropped.
 /// It also receives OpenInventory's broadcast before the window opens. It does not unpause;
 /// OpenInventory does that when closing.
 /// </summary>
 public virtual void  CloseWindow () 
 {
		// displayed is false during the opening broadcast, so CloseShop is skipped and an itemSold
		// set by OpenShop survives.
		if((bool)((System.Object)displayed))
		{
			CloseShop();
		}
		if((bool)((System.Object)texteDisplayed))
		{
			ClosePaper();
		}
		// Timer 11 is force-started on every call.
		Timers.ForceStartTimer(11);
		displayed = false;
		modeSell = false;
		objectSelected = string.Empty;
		equipSelected = false;
		if(contenerOpened)
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(contenerOpened.GetComponent("Contener"), "Open", new System.Object[0], typeof(UnityEngine.MonoBehaviour));
		}
		if(scriptCrafting)
		{
			scriptCrafting.CloseWindow();
			scriptCrafting = null;
			modeCraft = false;
		}
 }

 /// <summary>
 /// Message hook. The arguments are ignored, and nothing in this class clears the flag again.
 /// </summary>
 public virtual void  Multiplayer (int[] args) 
 {
		multiplayer = true;
 }

 public virtual void  Main () 
 {
 }
}
