using System.Linq;
using UnityEngine;
using Xunit;
using _Script;

/// <summary>Inventory, shops, crafting and gathering (issue 10), and the item catalogue (issue 6).</summary>
public class ItemsTests
{
	// The inventory window at the host's 1280x720: grid cells of 64 px from (174, 100), the action
	// column (Use, Equip, Sell, Drop) at x 784, the equipment slots right of the grid.
	static string Cell(int slot) { return "clickat " + (206 + 64 * (slot % 10)) + " " + (132 + 64 * (slot / 10)); }
	const string Use = "clickat 784 484", Equip = "clickat 784 532", SellButton = "clickat 784 580", Drop = "clickat 784 628";
	const string WeaponSlot = "clickat 1054 212", CosmeticHatSlot = "clickat 938 121";

	static Inventory Inv { get { return GameRun.Player.GetComponent<Inventory>(); } }
	static StatsPlayer Stats { get { return GameRun.Player.GetComponent<StatsPlayer>(); } }
	static InfoItem Info { get { return GameRun.Player.GetComponent<InfoItem>(); } }

	/// <summary>A loot bag beside the player holding these items and counts, taken with its "Loot !" button.</summary>
	static string Loot(GameRun game, string items, string counts)
	{
		return game.Run("spawn Butin Loot 3 3 Contener SphereCollider MeshRenderer AudioSource", "frames 5",
			"set Butin Contener.objets " + items, "set Butin Contener.quantity " + counts,
			"clickon Butin", "frames 1", "click Loot !", "frames 1");
	}

	static int Count(string item) { return Inv.GetQuantity(item); }

	/// <summary>Selects the item's cell: the details show its name and price, the cell its picture.</summary>
	static void AssertShown(GameRun game, string item, string name, int price, Texture2D picture)
	{
		int slot = Inv.GetPositionObject(item);
		game.Run(Cell(slot));
		Assert.Contains("Label \"" + name + "\"", game.Screen());
		Assert.Contains(price == 0 ? "Cannot be sold" : "Selling value: " + price, game.Screen());
		Assert.NotNull(picture);
		Assert.Same(picture, Info.GetInfo(item, "Image"));
		Assert.Contains("Button \"[image]\" @" + (174 + 64 * (slot % 10)) + "," + (100 + 64 * (slot / 10)), game.Screen());
	}

	[Fact]
	public void TheInventoryOpensAndItsItemsMoveHealAndEquip()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			game.Run("press I");
			Assert.True(Inv.displayed);
			game.Run("press I", "wait 0.2");
			Assert.False(Inv.displayed);
			// the bag button: hovered, then clicked
			game.Run("clickat 1308 544", "clickat 1308 544");
			Assert.True(Inv.displayed);
			game.Run("press I", "wait 0.2");

			Loot(game, "potionSoin,epeeFer", "2,1");
			Assert.Equal(new[] { "potionSoin", "epeeFer" }, Inv.inventaire.Take(2));
			// a potion heals when used
			game.Run("set Player StatsPlayer.life 10", "press I", Cell(0), Use);
			Assert.Equal(30, Stats.life);
			Assert.Equal(1, Count("potionSoin"));
			// ctrl-click swaps the selected cell with the clicked one
			game.Run("hold LeftControl", Cell(1), "release LeftControl");
			Assert.Equal(new[] { "epeeFer", "potionSoin" }, Inv.inventaire.Take(2));
			// shift-click equips: the staff goes back to the bag, the sword's damage replaces its own
			int cac = Stats.puissanceArmeCac;
			game.Run("hold LeftShift", Cell(0), "release LeftShift");
			Assert.Equal("epeeFer", Inv.equipement[2]);
			Assert.Equal(1, Count("batonBase"));
			Assert.Equal(cac - 1 + 4, Stats.puissanceArmeCac);
			Assert.Same(GameRun.Player.GetComponent<Equipement>().epeeFer[0], GameRun.Player.GetComponent<CorpsPieces>().armeTextures[0]);
			// the weapon slot with the Equip button unequips: the bonus goes, the fists come back
			game.Run(WeaponSlot, Equip);
			Assert.Equal("", Inv.equipement[2]);
			Assert.Equal(1, Count("epeeFer"));
			Assert.Equal(cac - 1, Stats.puissanceArmeCac);
			Assert.Same(GameRun.Player.GetComponent<Equipement>().poings[0], GameRun.Player.GetComponent<CorpsPieces>().armeTextures[0]);
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void ConsumablesAreUsedUpOnlyWhenTheyTakeEffect()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "potionMana,arrow,bluePrintKitFeu,parcheminRetour", "1,39,1,1");
			game.Run("press I", Cell(0), Use);
			// mana is full: the potion stays
			Assert.Equal(1, Count("potionMana"));
			game.Run("set Player StatsPlayer.mana 1", Use);
			Assert.Equal(5, Stats.mana);
			Assert.Equal(0, Count("potionMana"));
			// 20 arrows make a quiver, and the quiver gives them back
			game.Run(Cell(1), Use, Use);
			Assert.Equal(19, Count("arrow"));
			Assert.Equal(1, Count("quiver"));
			game.Run("hold LeftShift", Cell(Inv.GetPositionObject("quiver")), "release LeftShift");
			Assert.Equal(39, Count("arrow"));
			Assert.Equal(0, Count("quiver"));
			// a blueprint opens on its paper, and any key closes it
			game.Run(Cell(2), Use, "frames 1");
			Assert.True(Inv.texteDisplayed);
			Assert.Contains("Label \"Campfire kit\"", game.Screen());
			Assert.Contains("Label \"Coal\"", game.Screen());
			game.Run("press Space");
			Assert.False(Inv.texteDisplayed);
			Assert.Equal(1, Count("bluePrintKitFeu"));
			// the return scroll takes the player back to the checkpoint
			game.Run("set Player GameMaster.respawnX 6", "set Player GameMaster.respawnZ -4", Cell(3), Use, "wait 1");
			Assert.Equal(new Vector3(6, 0, -4), GameRun.Player.transform.position);
			Assert.Equal(0, Count("parcheminRetour"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void TheFireKitSetsACookingFireAndAFlaskIsFilledOnceAtWater()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "kitFeu,fioleVide", "1,2");
			game.Run("press I", Cell(0), Use);
			GameObject fire = GameObject.Find("FeuCampSkill");
			Assert.True(fire.GetComponent<Crafting>().cooking);
			Assert.Equal(0, Count("kitFeu"));
			// away from water the flask stays empty; facing a water supply, one use fills one flask
			game.Run(Cell(1), Use);
			Assert.Equal(2, Count("fioleVide"));
			game.Run("spawn FournisseurEau Untagged 3 0 BoxCollider", "set Player Deplacement.directionLook Droite", Use);
			Assert.Equal(1, Count("fioleVide"));
			Assert.Equal(1, Count("fioleEau"));
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void EquipmentBonusesFollowTheSlotsAndCosmeticsOnlyChangeTheLook()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "chapeauInstructeurMagique,casqueFer,chapeauBouffon,arcBase", "1,1,1,1");
			int intelligence = Stats.bonusIntelligence, armour = Stats.valeurArmure, distance = Stats.puissanceArmeDistance;
			game.Run("press I", Cell(0), Equip);
			Assert.Equal("chapeauInstructeurMagique", Inv.equipement[0]);
			Assert.Equal(intelligence + 1, Stats.bonusIntelligence);
			Assert.Equal(1, Count("chapeauMageBleu"));
			// a hat in place of another: the first one's bonus goes with it
			game.Run(Cell(Inv.GetPositionObject("casqueFer")), Equip);
			Assert.Equal(intelligence, Stats.bonusIntelligence);
			Assert.Equal(armour + 2, Stats.valeurArmure);
			Assert.Equal(1, Count("chapeauInstructeurMagique"));
			// a cosmetic hat covers the look of the helmet, not its armour
			CorpsPieces body = GameRun.Player.GetComponent<CorpsPieces>();
			Assert.Equal(16, body.chapeauEquip);
			game.Run(Cell(Inv.GetPositionObject("chapeauBouffon")), CosmeticHatSlot);
			Assert.Equal("chapeauBouffon", Inv.equipementVanity[0]);
			Assert.Equal(0, Count("chapeauBouffon"));
			Assert.Equal(-1, body.chapeauEquip);
			Assert.Same(GameRun.Player.GetComponent<Equipement>().chapeauBouffon, body.chapeauTextures);
			Assert.Equal(armour + 2, Stats.valeurArmure);
			game.Run(CosmeticHatSlot);
			Assert.Equal("", Inv.equipementVanity[0]);
			Assert.Equal(1, Count("chapeauBouffon"));
			Assert.Equal(16, body.chapeauEquip);
			// a bow shows the quiver slot, which goes with it
			game.Run(Cell(Inv.GetPositionObject("arcBase")), Equip, "frames 1");
			Assert.Equal(distance + 2, Stats.puissanceArmeDistance);
			Assert.Contains("@1032,240 48x48", game.Screen());
			game.Run(WeaponSlot, Equip, "frames 1");
			Assert.Equal(distance, Stats.puissanceArmeDistance);
			Assert.DoesNotContain("@1032,240 48x48", game.Screen());
			// a full inventory has no room for the helmet: the hat stays in the bag, the helmet on
			game.Run("set Player Inventory.inventaire chapeauInstructeurMagique," + string.Join(",", Enumerable.Repeat("pierre", 68)), "frames 1", Cell(0), Equip);
			Assert.Equal("casqueFer", Inv.equipement[0]);
			Assert.Equal("chapeauInstructeurMagique", Inv.inventaire[0]);
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void DeposerDropsIntoANewBagThenIntoTheBagInReachHowManyAsked()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "herbeVerte,potionSoin", "1,5");
			game.Run("press I", Cell(0), Drop, "frames 1");
			Contener bag = GameObject.Find("LootJoueur_0x0").GetComponent<Contener>();
			Assert.Equal("herbeVerte", bag.objets[0]);
			Assert.Equal(0, Count("herbeVerte"));
			// a stack asks how many: 3 of the 5 potions go into the bag in reach
			game.Run(Cell(Inv.GetPositionObject("potionSoin")), Drop, "frames 1");
			Assert.Contains("How many ?", game.Screen());
			game.Run("clickat 648 360", "click Okay");
			Assert.Equal(new[] { "herbeVerte", "potionSoin" }, bag.objets.Take(2));
			Assert.Equal(3, bag.quantity[1]);
			Assert.Equal(2, Count("potionSoin"));
			// with a full chest also in reach, the box's target is the chest: it refuses, nothing is lost
			game.Run("spawn Coffre Untagged -3 3 Contener SphereCollider MeshRenderer AudioSource", "frames 5",
				"set Coffre Contener.objets bois,fer,cuir,tissu", "set Coffre Contener.quantity 1,1,1,1",
				Cell(Inv.GetPositionObject("potionSoin")), Drop, "frames 1", "click Okay", "frames 1");
			Assert.Equal(2, Count("potionSoin"));
			Assert.Equal(3, bag.quantity[1]);
			Assert.DoesNotContain("How many ?", game.Screen());
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void APedestalSellsItsItemAtItsPriceToAPlayerWhoHasTheGold()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			game.Run("spawn Presentoir Untagged -2 2 Magasin BoxCollider MeshRenderer", "spawn Loin Untagged 40 0 Magasin BoxCollider MeshRenderer",
				"set Presentoir Magasin.item potionSoin", "set Loin Magasin.item potionSoin", "set Player Inventory.gold 20", "frames 5");
			// out of reach nothing opens
			game.Run("clickon Loin", "frames 1");
			Assert.False(Inv.displayed);
			// the market value 12 and a third more
			game.Run("clickon Presentoir", "frames 1");
			Assert.True(Inv.modeSell);
			Assert.Contains("Label \"16\" @958,420", game.Screen());
			game.Run("clickat 990 384", "frames 1");
			Assert.Equal(4, Inv.gold);
			Assert.Equal(1, Count("potionSoin"));
			// not enough gold left: refused
			game.Run("clickat 990 384", "frames 1");
			Assert.Equal(4, Inv.gold);
			Assert.Equal(1, Count("potionSoin"));
			// the bought item, with its name, price and picture
			AssertShown(game, "potionSoin", "Healing potion", 12, Info.potionSoinImage);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void AMerchantsSellChoiceOpensTheInventoryWhereItemsSellForTheirValue()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "potionSoin,masqueJiub", "2,1");
			game.Run("spawn Marchand Untagged 2 2 PNJDialogue ShopKeeper SphereCollider MeshRenderer", "frames 5", "clickon Marchand", "wait 1",
				"press DownArrow", "press DownArrow", "press Return", "frames 2");
			Assert.Contains("[Open the inventory]", game.Screen());
			game.Run("press Return", "frames 2");
			Assert.True(Inv.displayed && Inv.modeSell);
			game.Run(Cell(0), SellButton);
			Assert.Equal(12, Inv.gold);
			Assert.Equal(1, Count("potionSoin"));
			game.Run("hold LeftShift", Cell(0), "release LeftShift");
			Assert.Equal(24, Inv.gold);
			Assert.Equal(0, Count("potionSoin"));
			// an item worth nothing has no Sell button
			game.Run(Cell(Inv.GetPositionObject("masqueJiub")));
			Assert.Contains("Cannot be sold", game.Screen());
			Assert.DoesNotContain("Button \"\" @760,556", game.Screen());
			Assert.Empty(Engine.errors);
		}
	}
	// A station's panel right of the inventory: ingredients on the top row from (894, 340), the
	// product (or the first of two) below at (958, 468), a second product at (1022, 468).
	static string Ingredient(int i) { return "clickat " + (926 + 64 * i) + " 372"; }
	const string Product = "clickat 990 500", FirstOfTwo = "clickat 926 500";

	static string Station(string name, string kind)
	{
		return "spawn " + name + " Craft -3 -3 Crafting BoxCollider MeshRenderer\nset " + name + " Crafting." + kind + " true";
	}

	static void ShiftClick(GameRun game, params string[] items)
	{
		foreach (string item in items) game.Run("hold LeftShift", Cell(Inv.GetPositionObject(item)), "release LeftShift");
	}

	[Fact]
	public void AStationMakesItsRecipeFromTheInventorysIngredients()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "herbeRouge,potionSoinPetite", "1,1");
			game.Run(Station("Alambic", "alchemy").Split('\n'));
			game.Run("set Player Artisanat.alchimie 100", "frames 5", "clickon Alambic", "frames 1");
			Assert.True(Inv.displayed && Inv.modeCraft);
			ShiftClick(game, "herbeRouge", "potionSoinPetite");
			Crafting alambic = GameObject.Find("Alambic").GetComponent<Crafting>();
			Assert.Equal(new[] { "herbeRouge", "potionSoinPetite", "" }, alambic.ingredient);
			Assert.Equal(0, Count("herbeRouge") + Count("potionSoinPetite"));
			game.Run("frames 1", Product, "frames 1");
			Assert.Equal(new[] { "", "", "" }, alambic.ingredient);
			AssertShown(game, "potionSoin", "Healing potion", 12, Info.potionSoinImage);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void ACookRollsTheSkillAndCanBurnTheIngredients()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "viandeCrue", "2");
			game.Run(Station("Feu", "cooking").Split('\n'));
			game.Run("frames 5", "clickon Feu", "frames 1");
			ShiftClick(game, "viandeCrue");
			// at level 0 a cook nearly always fails: the meat is lost, nothing is made, the skill rises
			UnityEngine.Random.seed = 1;
			game.Run("frames 1", Product, "frames 1");
			Assert.Equal(new[] { "", "", "" }, GameObject.Find("Feu").GetComponent<Crafting>().ingredient);
			Assert.Equal(0, Count("viandeCuite"));
			Assert.Equal(1, Count("viandeCrue"));
			Assert.Equal(5, GameRun.Player.GetComponent<Artisanat>().cuisine);
			Assert.Contains("Cooking", game.Screen());
			// at level 100 it succeeds
			game.Run("set Player Artisanat.cuisine 100");
			ShiftClick(game, "viandeCrue");
			game.Run("frames 1", Product, "frames 1");
			Assert.Equal(1, Count("viandeCuite"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void AWorkshopGivesTheChosenProductAndKeepsWhatAFullInventoryRefuses()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Loot(game, "cuir,tissu,bois", "1,2,1");
			game.Run(Station("Etabli", "atelier").Split('\n'));
			game.Run("frames 5", "clickon Etabli", "frames 1");
			// leather and two cloths: a tunic or a robe, the one clicked
			ShiftClick(game, "cuir", "tissu", "tissu");
			game.Run("frames 1", FirstOfTwo, "frames 1");
			Assert.Equal(1, Count("tunique"));
			Assert.Equal(0, Count("robe"));
			// an ingredient selected, then an empty cell shift-clicked: nothing goes to the station
			game.Run(Cell(Inv.GetPositionObject("bois")), "hold LeftShift", Cell(9), "release LeftShift", "frames 1");
			Crafting etabli = GameObject.Find("Etabli").GetComponent<Crafting>();
			Assert.Equal(new[] { "", "", "" }, etabli.ingredient);
			// an ingredient taken back into a full inventory stays on the station
			ShiftClick(game, "bois");
			Assert.Equal("bois", etabli.ingredient[0]);
			game.Run("set Player Inventory.inventaire " + string.Join(",", Enumerable.Repeat("pierre", 69)), "frames 1", Ingredient(0), "frames 1");
			Assert.Equal("bois", etabli.ingredient[0]);
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void MiningNeedsAPickAndGatheringGivesTheItemOnASuccessfulRoll()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			game.Run("spawn Filon Untagged -3 0 PickUpObject BoxCollider MeshRenderer", "set Filon PickUpObject.objet fer",
				"set Filon PickUpObject.minage true", "frames 2", "clickon Filon", "wait 0.5");
			Assert.Contains("\"I need a pick to do that\"", game.Screen());
			Assert.Equal(0, Count("fer"));
			PickUpObject filon = GameObject.Find("Filon").GetComponent<PickUpObject>();
			Assert.False(filon.taken);
			Loot(game, "pioche", "1");
			game.Run("set Player Artisanat.minage 100", "clickon Filon");
			Assert.Equal(1, Count("fer"));
			Assert.True(filon.taken);
			Assert.False(filon.renderer.enabled);
			// a failed gathering gives nothing and raises the skill
			game.Run("spawn Plante Untagged 0 -3 PickUpObject BoxCollider MeshRenderer", "set Plante PickUpObject.objet herbeVerte",
				"set Plante PickUpObject.herboristerie true", "frames 2");
			// this seed's first roll is not the automatic success (one in three)
			UnityEngine.Random.seed = 2;
			game.Run("clickon Plante", "wait 0.5");
			Assert.Equal(0, Count("herbeVerte"));
			Assert.Equal(1, GameRun.Player.GetComponent<Artisanat>().herboristerie);
			Assert.Contains("Gathering failed", game.Screen());
			game.Run("set Player Artisanat.herboristerie 100", "clickon Plante");
			Assert.Equal(1, Count("herbeVerte"));
			Assert.Empty(Engine.errors);
		}
	}
	[Fact]
	public void ItemsGivenByADialogueOrLootedShowTheirNamePriceAndPictureAndUnknownIdsAreRefused()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			// the villager's "No" gives the player's guide
			game.Run("spawn Villageois Untagged 2 -2 PNJDialogue villageoisCraftWLB SphereCollider MeshRenderer", "frames 5",
				"clickon Villageois", "wait 1", "press DownArrow", "press Return", "frames 2", "press Return", "frames 2", "press Return", "wait 1");
			Assert.Equal(1, Count("guideDuJoueur"));
			string log = Loot(game, "epeeFer,objetInconnu", "1,1");
			Assert.Contains("Erreur: cet objet n'existe pas: objetInconnu", log);
			Assert.Equal("objetInconnu", GameObject.Find("Butin").GetComponent<Contener>().objets[1]);
			Assert.Equal(0, Count("objetInconnu"));
			game.Run("press I");
			AssertShown(game, "guideDuJoueur", "Player's guide", 0, Info.imageBookGuideJoueur);
			AssertShown(game, "epeeFer", "Iron sword", 15, Info.imageEpeeFer);
			Assert.Empty(Engine.errors);
		}
	}
}
