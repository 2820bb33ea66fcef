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
	const string HatSlot = "clickat 990 122", WeaponSlot = "clickat 1054 212", CosmeticHatSlot = "clickat 938 121";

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
			Assert.Empty(Engine.errors.Where(e => !e.Contains("GetProfileName")));
		}
	}
}
