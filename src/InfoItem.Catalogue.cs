/*
 * Keeps every item as a Fiche in one static dictionary keyed by item id. That dictionary is built
 * by Remplir on the first GetInfo call and shared by every InfoItem. Remplir registers each item
 * through Objet, then chains Fiche's builder methods on the returned entry; Plan adds blueprints
 * whose names are taken from products already registered. GetInfo looks the id up and converts the
 * asked field to the type its reader casts, with fixed defaults for ids it does not find. Pictures
 * are kept as delegates that take the asking component, so the shared table holds no texture and
 * each InfoItem supplies its own art.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The item catalogue. GetInfo answers, for an item id and a key, what the inventory, the crafting
/// stations, the containers, the shops, the hotbar and the skills read about that item. The table
/// is built once, the first time it is asked, and is the same for every player; only the pictures
/// come from this component's own art fields.
/// </summary>
public partial class InfoItem : MonoBehaviour
{
	/// <summary>
	/// One item. Type and Force are parallel: Force[i] is the strength of effect Type[i], and only
	/// the life, mana and energy effects read it. EquipementEffet and EquipementForce are parallel
	/// too, and are null for an item that gives no bonus when worn.
	/// </summary>
	private class Fiche
	{
		public string nom;
		public string nomEn;
		public int valeur;
		/// <summary>
		/// Invoked by GetInfo with the asking component; left null for items without a picture,
		/// which then answer null for "Image".
		/// </summary>
		public System.Func<InfoItem, Texture2D> image;
		/// <summary>
		/// Empty unless Ingredient is called, the same answer an unknown item gives for
		/// "Ingredient?".
		/// </summary>
		public string ingredient = string.Empty;
		public List<string> type = new List<string>();
		public List<int> force = new List<int>();
		public bool detruit;
		public string giveItem;
		public int giveItemQuantity;
		/// <summary>
		/// -1 marks an item that cannot be worn; Equipe sets 0 for a hat, 1 for an armour and 2 for
		/// a weapon, and GetInfo turns -1 into null.
		/// </summary>
		public int emplacement = -1;
		/// <summary>
		/// Null for hats, armours and weapons built with a null type, such as the crossbows and the
		/// shovel.
		/// </summary>
		public string typeArme;
		/// <summary>
		/// Both stay null unless the item was equipped with at least one stat pair.
		/// </summary>
		public string[] effets;
		public int[] forcesEquipement;
		public string description = string.Empty;
		public string descriptionEn = string.Empty;
		// A blueprint's four item ids: three ingredients on the top row, the product below.
		public string[] texte;
		// Index in bluePrintBackground of a blueprint's paper: 0 cooking, 1 alchemy, 2 workshop.
		public int papier = -1;

		/// <summary>Stations where the item is an ingredient ("Cuisine", "Alchimie", "Atelier").</summary>
		public Fiche Ingredient(string stations)
		{
			ingredient = stations;
			// Each builder returns the same Fiche, so calls chain after Objet in one statement.
			return this;
		}

		/// <summary>A use effect: Vie, RegenVie, Mana, RegenMana, Energie, RegenEnergie, Feu or Utilisable.</summary>
		public Fiche Effet(string effet, int puissance)
		{
			// Type and Force are appended together, which keeps their indexes paired:
			// viandePreparee ends with Type [Vie, RegenVie] and Force [10, 10].
			type.Add(effet);
			force.Add(puissance);
			return this;
		}

		/// <summary>The item is used up when its use took effect, and gives quantite of item if set.</summary>
		public Fiche Detruit(string item = null, int quantite = 0)
		{
			// Without arguments giveItem stays null and giveItemQuantity 0; the quiver sets
			// "arrow" and 20.
			detruit = true;
			giveItem = item;
			giveItemQuantity = quantite;
			return this;
		}

		public Fiche Description(string fr, string en)
		{
			description = fr;
			descriptionEn = en;
			return this;
		}

		public Fiche Chapeau(params object[] bonus)
		{
			// Slot 0, with no weapon type.
			return Equipe(0, null, bonus);
		}

		public Fiche Armure(params object[] bonus)
		{
			// Slot 1, with no weapon type.
			return Equipe(1, null, bonus);
		}

		public Fiche Arme(string typeArme, params object[] bonus)
		{
			// Slot 2, whose weapon type is what Hotbar reads as "Type Arme" to decide whether a
			// bow is held.
			return Equipe(2, typeArme, bonus);
		}

		/// <summary>bonus is a list of pairs: a stat name followed by its strength.</summary>
		private Fiche Equipe(int place, string arme, object[] bonus)
		{
			// Every wearable item gets an "Equipement" effect of strength 0, so its Type lists it
			// and its Force holds a 0 at the same index.
			Effet("Equipement", 0);
			emplacement = place;
			typeArme = arme;
			// With no bonus, effets and forcesEquipement stay null, so GetInfo answers null for
			// "EquipementEffet".
			if (bonus.Length > 0)
			{
				// Integer division drops an odd last element: five bonus values make two pairs.
				effets = new string[bonus.Length / 2];
				forcesEquipement = new int[bonus.Length / 2];
				for (int i = 0; i < effets.Length; i++)
				{
					// The casts throw InvalidCastException if a pair is given number first. For
					// batonQualite ("DegatsCac", 3, "Intelligence", 2) the loop gives effets
					// [DegatsCac, Intelligence] and forces [3, 2].
					effets[i] = (string)bonus[2 * i];
					forcesEquipement[i] = (int)bonus[2 * i + 1];
				}
			}
			return this;
		}
	}

	/// <summary>
	/// Static, so one table serves every player; it stays null until the first GetInfo call.
	/// </summary>
	private static Dictionary<string, Fiche> catalogue;

	/// <summary>
	/// Returns the value of key for item, typed as its readers cast it: "Nom", "Description",
	/// "DescriptionInventaire", "Ingredient?", "Type Arme", "GiveItem" and "AddSwitch" are strings,
	/// "Image" and "Papier" Texture2D, "Valeur marchande", "Emplacement" and "GiveItemQuantity" int,
	/// "Type", "EquipementEffet" and "Texte" UnityScript Arrays of strings, "Force" and
	/// "EquipementForce" int[], "Detruit sur utilisation" bool. Names and descriptions follow the
	/// "Language" preference (1 French, otherwise English). An unknown item, an empty slot or null
	/// has no "Nom" (null), so Inventory.AjouterObjet refuses it; its other keys answer what their
	/// readers can take: "" for "Ingredient?" and "Description", 0 for the price, an empty Type and
	/// Force, null for the rest.
	/// </summary>
	public virtual object GetInfo(string item, string key)
	{
		if (catalogue == null)
		{
			// Built on first use, so any GetInfo call can come first.
			Remplir();
		}
		Fiche fiche = null;
		// Dictionary.TryGetValue throws on a null key, so null skips the lookup and falls to the
		// defaults.
		if (item != null)
		{
			catalogue.TryGetValue(item, out fiche);
		}
		if (fiche == null)
		{
			// Keys not listed here, "Nom" among them, answer null for an unknown item.
			switch (key)
			{
				case "Ingredient?":
				case "Description":
					return string.Empty;
				case "Valeur marchande":
				case "GiveItemQuantity":
					return 0;
				case "Type":
					return new UnityScript.Lang.Array();
				case "Force":
					return new int[0];
				case "Detruit sur utilisation":
					return false;
			}
			return null;
		}
		switch (key)
		{
			case "Nom":
				// The preference is read on every call, so a change of language shows at the next
				// read.
				return PlayerPrefs.GetInt("Language", 0) == 1 ? fiche.nom : fiche.nomEn;
			case "Description":
				return PlayerPrefs.GetInt("Language", 0) == 1 ? fiche.description : fiche.descriptionEn;
			case "Image":
				// The delegate picks the texture from this component's art fields, so two
				// InfoItems can give different pictures for one item.
				return fiche.image == null ? null : fiche.image(this);
			case "Papier":
				// bluePrintBackground is indexed by station: 0 cooking, 1 alchemy, 2 workshop.
				return fiche.papier == -1 ? null : De(bluePrintBackground, fiche.papier);
			case "Valeur marchande":
				return fiche.valeur;
			case "Ingredient?":
				return fiche.ingredient;
			case "Type":
				return new UnityScript.Lang.Array(fiche.type);
			case "Force":
				// List.ToArray gives a new array on each call.
				return fiche.force.ToArray();
			case "EquipementEffet":
				return fiche.effets == null ? null : new UnityScript.Lang.Array(fiche.effets);
			case "EquipementForce":
				return fiche.forcesEquipement;
			case "Emplacement":
				// A boxed int from 0 to 2, or null for an item that cannot be worn.
				return fiche.emplacement == -1 ? null : fiche.emplacement;
			case "Type Arme":
				return fiche.typeArme;
			case "Texte":
				return fiche.texte == null ? null : new UnityScript.Lang.Array(fiche.texte);
			case "Detruit sur utilisation":
				return fiche.detruit;
			case "GiveItem":
				return fiche.giveItem;
			case "GiveItemQuantity":
				return fiche.giveItemQuantity;
		}
		// "DescriptionInventaire" and "AddSwitch": no item of the catalogue has one.
		return null;
	}

	/// <summary>
	/// An element of an inspector-filled art array, or null when the array is missing or shorter
	/// than expected.
	/// </summary>
	private static Texture2D De(Texture2D[] images, int index)
	{
		// Guards against art arrays left short in the inspector: an index at or past the length
		// gives null instead of throwing.
		return images != null && index < images.Length ? images[index] : null;
	}

	private static Fiche Objet(string id, string nom, string nomEn, int valeur, System.Func<InfoItem, Texture2D> image)
	{
		Fiche fiche = new Fiche();
		fiche.nom = nom;
		fiche.nomEn = nomEn;
		fiche.valeur = valeur;
		fiche.image = image;
		// Assigning by index replaces an entry with the same id, so a later registration wins.
		catalogue[id] = fiche;
		return fiche;
	}

	/// <summary>
	/// A blueprint, read as a paper: Inventory draws the pictures and names of its three ingredients
	/// and of its product (an empty id leaves a place blank) on the station's blueprint paper.
	/// </summary>
	private static void Plan(string id, int station, string a, string b, string c, string produit)
	{
		// Every station other than 0 gets the workshop picture.
		System.Func<InfoItem, Texture2D> image = i => i.bluePrintAtelierImage;
		if (station == 0)
		{
			image = i => i.bluePrintCuisineImage;
		}
		// The product must already be registered: catalogue[produit] throws KeyNotFoundException
		// otherwise, which is why the blueprints come last. bluePrintTunique becomes "Plan :
		// Tunique" and "Blueprint: Tunic", worth 5.
		Fiche fiche = Objet(id, "Plan : " + catalogue[produit].nom, "Blueprint: " + catalogue[produit].nomEn, 5, image)
			.Effet("Papier", 0).Description("Un plan de fabrication.", "A crafting blueprint.");
		// Ingredients first and the product at index 3, the order Inventory reads.
		fiche.texte = new string[] { a, b, c, produit };
		fiche.papier = station;
	}

	private static void Remplir()
	{
		// Created before any Objet call, since Objet writes into it.
		catalogue = new Dictionary<string, Fiche>();

		// Gold, shown by the inventory's gold cell and by containers.
		Objet("gold", "Or", "Gold", 1, i => i.goldImage);

		//_________________POTIONS_____________________
		Objet("potionSoinPetite", "Petite potion de soin", "Small healing potion", 5, i => i.potionSoinPetiteImage).Ingredient("Alchimie").Effet("Vie", 10).Detruit();
		// An ingredient for alchemy with one effect, Vie 25, and used up when drunk.
		Objet("potionSoin", "Potion de soin", "Healing potion", 12, i => i.potionSoinImage).Ingredient("Alchimie").Effet("Vie", 25).Detruit();
		Objet("potionSoinGrande", "Grande potion de soin", "Large healing potion", 25, i => i.potionSoinGrandeImage).Effet("Vie", 50).Detruit();
		Objet("potionManaPetite", "Petite potion de mana", "Small mana potion", 5, i => i.potionManaPetiteImage).Ingredient("Alchimie, Atelier").Effet("Mana", 3).Detruit();
		Objet("potionMana", "Potion de mana", "Mana potion", 12, i => i.potionManaImage).Ingredient("Alchimie, Atelier").Effet("Mana", 6).Detruit();
		Objet("potionManaGrande", "Grande potion de mana", "Large mana potion", 25, i => i.potionManaGrandeImage).Ingredient("Alchimie, Atelier").Effet("Mana", 12).Detruit();
		Objet("potionEnergiePetite", "Petite potion d'énergie", "Small energy potion", 5, i => i.potionEnergiePetiteImage).Ingredient("Alchimie").Effet("Energie", 3).Detruit();
		Objet("potionEnergie", "Potion d'énergie", "Energy potion", 12, i => i.potionEnergieImage).Ingredient("Alchimie").Effet("Energie", 6).Detruit();
		Objet("potionEnergieGrande", "Grande potion d'énergie", "Large energy potion", 25, i => i.potionEnergieGrandeImage).Effet("Energie", 12).Detruit();
		// Its effect is the same as the large energy potion's, Energie 12, at a higher price.
		Objet("GoldStrike", "Gold Strike", "Gold Strike", 30, i => i.goldStrikeImage).Effet("Energie", 12).Detruit();

		//_________________NOURRITURE_____________________
		Objet("viandeCrue", "Viande crue", "Raw meat", 1, i => i.imageViandeCrue).Ingredient("Cuisine").Effet("Vie", 2).Detruit();
		Objet("viandeCuite", "Viande cuite", "Cooked meat", 3, i => i.imageViandeCuite).Ingredient("Cuisine").Effet("Vie", 10).Detruit();
		Objet("viandePreparee", "Viande préparée", "Prepared meat", 8, i => i.imageViandePreparee).Effet("Vie", 10).Effet("RegenVie", 10).Detruit();
		Objet("carotte", "Carotte", "Carrot", 1, i => i.imageCarotte).Ingredient("Cuisine").Effet("Vie", 3).Detruit();
		Objet("tomate", "Tomate", "Tomato", 1, i => i.imageTomate).Ingredient("Cuisine").Effet("Vie", 3).Detruit();
		Objet("champignonRouge", "Champignon rouge", "Red mushroom", 2, i => i.imageChampignonRouge).Ingredient("Cuisine, Alchimie").Effet("Vie", 2).Detruit();
		Objet("champignonBleu", "Champignon bleu", "Blue mushroom", 2, i => i.imageChampignonBleu).Ingredient("Cuisine, Alchimie").Effet("Mana", 1).Detruit();
		Objet("champignonJaune", "Champignon jaune", "Yellow mushroom", 2, i => i.imageChampignonJaune).Ingredient("Cuisine, Alchimie").Effet("Energie", 1).Detruit();
		// No Effet call, so Type and Force are empty, as for an unknown item, yet the item still
		// has a name and can be held.
		Objet("cervelleBoucherCrue", "Cervelle crue", "Raw brain", 0, i => i.imageCervelle).Ingredient("Cuisine");
		Objet("cervelleBoucherBurned", "Cervelle brûlée", "Burnt brain", 0, i => i.imageCervelle);
		Objet("cervelleBoucherPrepa", "Cervelle préparée", "Prepared brain", 0, i => i.imageCervelle);

		//_________________OBJETS UTILISABLES_____________________
		Objet("bandage", "Bandage", "Bandage", 3, i => i.imageBandage).Effet("Vie", 10).Detruit();
		// "Feu" carries strength 0; Detruit removes the kit once its use took effect.
		Objet("kitFeu", "Kit de feu de camp", "Campfire kit", 3, i => i.kitFeuImage).Effet("Feu", 0).Detruit()
			.Description("Allume un feu de camp.", "Lights a campfire.");
		Objet("littleBetty", "Little Betty", "Little Betty", 0, i => i.imageLittleBetty).Effet("Utilisable", 0).Detruit()
			.Description("Un crâne qui explose.", "An exploding skull.");
		Objet("betty", "Little Betty", "Little Betty", 0, i => i.imageLittleBetty).Effet("Utilisable", 0).Detruit()
			.Description("Un crâne qui explose.", "An exploding skull.");
		// Its picture is the first element of the scroll art array, or null if that array is empty
		// or missing.
		Objet("parcheminRetour", "Parchemin de retour", "Return scroll", 10, i => De(i.imageParchemin, 0)).Effet("Utilisable", 0).Detruit()
			.Description("Vous ramène au dernier point de passage.", "Takes you back to the last checkpoint.");
		// Usable but not used up, so "Detruit sur utilisation" is false for arrows.
		Objet("arrow", "Flèche", "Arrow", 1, i => De(i.projectiles, 0)).Effet("Utilisable", 0)
			.Description("20 flèches font un carquois.", "20 arrows make a quiver.");
		// When used up it gives back 20 of "arrow", read through "GiveItem" and
		// "GiveItemQuantity".
		Objet("quiver", "Carquois", "Quiver", 15, i => De(i.projectiles, 1)).Effet("Utilisable", 0).Detruit("arrow", 20)
			.Description("Contient 20 flèches.", "Holds 20 arrows.");
		Objet("fioleVide", "Fiole vide", "Empty flask", 1, i => i.imageFioleVide).Effet("Utilisable", 0)
			.Description("Une fiole vide, à remplir d'eau.", "An empty flask, to fill with water.");
		// An alchemy ingredient with no use effect.
		Objet("fioleEau", "Fiole d'eau", "Water flask", 2, i => i.imageFioleEau).Ingredient("Alchimie");
		Objet("poupeeVaudou", "Poupée vaudou", "Voodoo doll", 20, i => i.poupeeVaudouImage)
			.Description("Vous sauve une fois de la mort.", "Saves you from death once.");
		// Only a name, a price, a picture and a description; no effect and no station.
		Objet("pioche", "Pioche", "Pickaxe", 5, i => i.imagePioche).Description("Permet de miner.", "Needed for mining.");

		//_________________INGREDIENTS_____________________
		Objet("herbeVerte", "Herbe verte", "Green herb", 1, i => De(i.imageLeaves, 0)).Ingredient("Alchimie, Atelier");
		Objet("herbeRouge", "Herbe rouge", "Red herb", 1, i => De(i.imageLeaves, 1)).Ingredient("Alchimie");
		Objet("herbeBleue", "Herbe bleue", "Blue herb", 1, i => De(i.imageLeaves, 2)).Ingredient("Alchimie");
		Objet("poudreVerte", "Poudre verte", "Green powder", 2, i => De(i.imagePoudre, 0)).Ingredient("Alchimie");
		Objet("poudreRouge", "Poudre rouge", "Red powder", 2, i => De(i.imagePoudre, 1)).Ingredient("Alchimie");
		Objet("poudreBleue", "Poudre bleue", "Blue powder", 2, i => De(i.imagePoudre, 2)).Ingredient("Alchimie");
		Objet("teintureVerte", "Teinture verte", "Green dye", 3, i => De(i.imageTeinture, 0)).Ingredient("Atelier");
		// No Ingredient call, so unlike the green and blue dyes this one answers an empty string
		// for "Ingredient?".
		Objet("teintureRouge", "Teinture rouge", "Red dye", 3, i => De(i.imageTeinture, 1));
		Objet("teintureBleue", "Teinture bleue", "Blue dye", 3, i => De(i.imageTeinture, 2)).Ingredient("Atelier");
		Objet("joyaux", "Joyaux", "Jewels", 20, i => i.imageJoyaux).Ingredient("Alchimie, Atelier");
		Objet("orbeMagique", "Orbe magique", "Magic orb", 25, i => i.orbeMagiqueImage).Ingredient("Atelier");
		Objet("tissu", "Tissu", "Cloth", 1, i => i.imageTissu).Ingredient("Atelier");
		Objet("cuir", "Cuir", "Leather", 2, i => i.imageCuir).Ingredient("Atelier");
		Objet("bois", "Bois", "Wood", 1, i => i.imageBois).Ingredient("Atelier");
		Objet("charbon", "Charbon", "Coal", 1, i => i.imageCharbon).Ingredient("Atelier");
		Objet("fer", "Minerai de fer", "Iron ore", 2, i => i.imageFerMinerai).Ingredient("Atelier");
		Objet("argent", "Minerai d'argent", "Silver ore", 4, i => i.imageArgentMinerai).Ingredient("Atelier");
		Objet("orMinerai", "Minerai d'or", "Gold ore", 6, i => i.imageOrMinerai).Ingredient("Alchimie, Atelier");
		Objet("cuivre", "Minerai de cuivre", "Copper ore", 2, i => i.imageCuivreMinerai).Ingredient("Atelier");
		Objet("etain", "Minerai d'étain", "Tin ore", 2, i => i.imageEtainMinerai).Ingredient("Atelier");
		Objet("ferLingot", "Lingot de fer", "Iron ingot", 4, i => i.imageFerLingot).Ingredient("Atelier");
		Objet("cuivreLingot", "Lingot de cuivre", "Copper ingot", 4, i => i.imageCuivreLingot).Ingredient("Atelier");
		// Not listed as an ingredient of any station, unlike the other ingots.
		Objet("bronzeLingot", "Lingot de bronze", "Bronze ingot", 6, i => i.imageBronzeLingot);
		Objet("argentLingot", "Lingot d'argent", "Silver ingot", 8, i => i.imageArgentLingot).Ingredient("Atelier");
		Objet("orLingot", "Lingot d'or", "Gold ingot", 12, i => i.imageOrLingot).Ingredient("Atelier");
		Objet("mancheBois", "Manche en bois", "Wooden handle", 3, i => i.imageMancheBois).Ingredient("Atelier");
		Objet("ciseaux", "Ciseaux", "Scissors", 3, i => De(i.divers, 0)).Ingredient("Atelier");
		Objet("boutTuyau", "Bout de tuyau", "Piece of pipe", 1, i => De(i.divers, 1)).Ingredient("Atelier");
		Objet("poulet", "Poulet", "Chicken", 1, i => De(i.divers, 2)).Ingredient("Atelier");
		Objet("pierre", "Pierre", "Stone", 1, i => De(i.stoneImage, 0)).Ingredient("Atelier");
		Objet("pierreCoupante", "Pierre coupante", "Sharp stone", 1, i => De(i.stoneImage, 1)).Ingredient("Atelier");
		Objet("tuniqueCuirTropGrande", "Tunique en cuir trop grande", "Oversized leather tunic", 3, i => i.imageTuniqueCuirTropGrande).Ingredient("Atelier");
		Objet("chapeauInstructeurBurned", "Chapeau d'instructeur brûlé", "Burnt instructor hat", 0, i => De(i.imageChapeauInstructeur, 1)).Ingredient("Atelier");

		//_________________COIFFES_____________________
		Objet("chapeauMageBleu", "Chapeau de mage bleu", "Blue wizard hat", 10, i => i.imageChapeauMageBleu).Chapeau();
		Objet("chapeauMageNoir", "Chapeau de mage noir", "Black wizard hat", 10, i => i.imageChapeauMageNoir).Chapeau();
		Objet("chapeauAventurier", "Chapeau d'aventurier", "Adventurer hat", 8, i => i.imageChapeauAventurier).Chapeau();
		Objet("chapeauBrun", "Chapeau brun", "Brown hat", 5, i => i.imageChapeauBrun).Chapeau();
		Objet("chapeauPlume", "Chapeau à plume", "Feathered hat", 8, i => i.imageChapeauPlume).Chapeau();
		// Both an ingredient for the workshop and a hat; the builders do not exclude each other.
		Objet("chapeauInstructeur", "Chapeau d'instructeur", "Instructor hat", 10, i => De(i.imageChapeauInstructeur, 0)).Ingredient("Atelier").Chapeau();
		// One pair, so effets ["Intelligence"] and forcesEquipement [1].
		Objet("chapeauInstructeurMagique", "Chapeau d'instructeur magique", "Magic instructor hat", 25, i => De(i.imageChapeauInstructeur, 2)).Chapeau("Intelligence", 1);
		Objet("chapeauPirate", "Chapeau de pirate", "Pirate hat", 8, i => i.imageChapeauPirate).Chapeau();
		Objet("chapeauBouffon", "Chapeau de bouffon", "Jester hat", 5, i => i.imageChapeauBouffon).Chapeau();
		Objet("chapeauSanglion", "Chapeau sanglion", "Sanglion hat", 5, i => i.imageChapeauSanglion).Chapeau();
		Objet("chapeauCrabe", "Chapeau crabe", "Crab hat", 5, i => i.imageChapeauCrabe).Chapeau();
		Objet("chapeauPoulet", "Chapeau poulet", "Chicken hat", 5, i => i.imageChapeauPoulet).Chapeau();
		Objet("chapeauRat", "Chapeau rat", "Rat hat", 5, i => i.imageChapeauRat).Chapeau();
		Objet("chapeauHautForme", "Chapeau haut de forme", "Top hat", 10, i => i.imageHautForme).Chapeau();
		Objet("chapeauHauteSocieteRose", "Chapeau rose de la haute société", "Pink high society hat", 10, i => i.imageChapeauHautesocieteRose).Chapeau();
		Objet("nezRougePerruque", "Nez rouge et perruque", "Red nose and wig", 5, i => i.imageNezRougePerruque).Chapeau();
		Objet("capucheBlanche", "Capuche blanche", "White hood", 5, i => i.imageCapucheBlanche).Chapeau();
		Objet("capucheRenforcee", "Capuche renforcée", "Reinforced hood", 8, i => i.imageCapucheRenforcee).Chapeau("Armure", 1);
		Objet("banditHood", "Capuche de bandit", "Bandit hood", 5, i => i.imageBanditHood).Chapeau();
		Objet("tiareBleue", "Tiare bleue", "Blue tiara", 40, i => i.imageTiareBleue).Chapeau();
		Objet("tiareJaune", "Tiare jaune", "Yellow tiara", 30, i => i.imageTiareJaune).Chapeau();
		Objet("couronne", "Couronne", "Crown", 50, i => i.imageCouronne).Chapeau();
		Objet("casquetteBrune", "Casquette brune", "Brown cap", 3, i => i.imageCasquetteBrune).Chapeau();
		Objet("casquetteJimmy", "Casquette de Jimmy", "Jimmy's cap", 0, i => i.imageCasquetteJimmy).Chapeau();
		Objet("bandanaRouge", "Bandana rouge", "Red bandana", 3, i => De(i.imageBandana, 0)).Chapeau();
		Objet("bandanaBleu", "Bandana bleu", "Blue bandana", 3, i => De(i.imageBandana, 1)).Chapeau();
		Objet("bandanaVert", "Bandana vert", "Green bandana", 3, i => De(i.imageBandana, 2)).Chapeau();
		Objet("bandanaJaune", "Bandana jaune", "Yellow bandana", 3, i => De(i.imageBandana, 3)).Chapeau();
		Objet("masqueBois", "Masque en bois", "Wooden mask", 3, i => De(i.imageMasquesRempart, 0)).Ingredient("Atelier").Chapeau();
		Objet("masqueJiub", "Masque de Jiub", "Jiub's mask", 0, i => De(i.imageMasquesRempart, 1)).Chapeau();
		Objet("casqueFer", "Casque en fer", "Iron helmet", 15, i => i.imageCasqueFer).Chapeau("Armure", 2);
		Objet("casqueFerRouille", "Casque en fer rouillé", "Rusty iron helmet", 5, i => i.imageCasqueFerRouille).Chapeau("Armure", 1);
		Objet("casqueBois", "Casque en bois", "Wooden helmet", 4, i => i.imageCasqueBois).Chapeau("Armure", 1);
		Objet("casqueCuir", "Casque en cuir", "Leather helmet", 6, i => i.imageCasqueCuir).Chapeau("Armure", 1);
		Objet("casqueFerArgent", "Casque en fer et argent", "Iron and silver helmet", 25, i => i.imageCasqueFerArgent).Chapeau("Armure", 3);
		Objet("casqueFermeCuivre", "Casque fermé en cuivre", "Closed copper helmet", 15, i => i.imageCasqueFermeCuivre).Chapeau("Armure", 2);
		Objet("casqueFermeOr", "Casque fermé en or", "Closed gold helmet", 35, i => i.imageCasqueFermeOr).Chapeau("Armure", 3);
		// A null image delegate makes "Image" answer null.
		Objet("casqueSpaceBase", "Casque spatial", "Space helmet", 0, null).Chapeau();

		//_________________ARMURES_____________________
		Objet("tunique", "Tunique", "Tunic", 5, i => i.imageTunique).Ingredient("Atelier").Armure("Armure", 1);
		Objet("tuniqueVerte", "Tunique verte", "Green tunic", 8, i => i.imageTuniqueVerte).Ingredient("Atelier").Armure("Armure", 1);
		Objet("tuniqueBleue", "Tunique bleue", "Blue tunic", 8, i => i.imageTuniqueBleue).Ingredient("Atelier").Armure("Armure", 1);
		Objet("tuniqueBrune", "Tunique brune", "Brown tunic", 6, i => i.imageTuniqueBrune).Ingredient("Atelier").Armure("Armure", 1);
		Objet("tuniqueCapeBrune", "Tunique et cape brunes", "Brown tunic and cape", 12, i => i.imageTuniqueCapeBrune).Ingredient("Atelier").Armure("Armure", 1);
		Objet("tuniqueCuir", "Tunique en cuir", "Leather tunic", 10, i => i.imageTuniqueCuir).Ingredient("Atelier").Armure("Armure", 2);
		Objet("tuniqueCuirRenforcee", "Tunique en cuir renforcée", "Reinforced leather tunic", 18, i => i.imageTuniqueCuirRenforcee).Armure("Armure", 3);
		Objet("tablierCuir", "Tablier en cuir", "Leather apron", 5, i => i.imageTablierCuir).Armure("Armure", 1);
		// Armure with no bonus: still worn in slot 1, with null EquipementEffet and
		// EquipementForce.
		Objet("guenilles", "Guenilles", "Rags", 1, i => i.imageGuenilles).Ingredient("Atelier").Armure();
		Objet("salopetteTissu", "Salopette en tissu", "Cloth overalls", 3, i => De(i.imageSalopette, 0)).Armure("Armure", 1);
		Objet("salopetteBleue", "Salopette bleue", "Blue overalls", 4, i => De(i.imageSalopette, 1)).Armure("Armure", 1);
		Objet("vesteScientifique", "Veste de scientifique", "Scientist jacket", 5, i => i.imageVesteScientifique).Armure("Armure", 1);
		Objet("robe", "Robe", "Robe", 5, i => i.imageRobe).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeBleue", "Robe bleue", "Blue robe", 8, i => i.imageRobeBleue).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeModeBleue", "Robe bleue à la mode", "Fashionable blue robe", 10, i => i.imageRobeModeBleue).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeBanane", "Robe banane", "Banana robe", 8, i => i.imageRobeBanane).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeBanane2", "Robe banane", "Banana robe", 8, i => i.imageRobeBanane2).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeMageNoire", "Robe de mage noire", "Black wizard robe", 12, i => i.imageRobeMageNoire).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeBlanche", "Robe blanche", "White robe", 8, i => i.imageRobeBlanche).Ingredient("Atelier").Armure("Armure", 1);
		Objet("robeNecroTurquoise", "Robe de nécromancien turquoise", "Turquoise necromancer robe", 15, i => i.imageRobeNecroTurquoise).Ingredient("Atelier").Armure("Armure", 1);
		Objet("armurePoulet", "Armure de poulet", "Chicken armour", 5, i => i.imageArmurePoulet).Armure("Armure", 1);
		Objet("armureCuivre", "Armure en cuivre", "Copper armour", 25, i => i.imageArmureCuivre).Armure("Armure", 3);
		Objet("armureFer", "Armure en fer", "Iron armour", 30, i => i.imageArmureFer).Armure("Armure", 4);
		Objet("armureAcier", "Armure en acier", "Steel armour", 45, i => i.imageArmureAcier).Armure("Armure", 5);
		Objet("armureAcierCapeVerte", "Armure en acier et cape verte", "Steel armour and green cape", 50, i => i.imageArmureAcierCapeVerte).Armure("Armure", 5);
		Objet("armureOr", "Armure en or", "Gold armour", 60, i => i.imageArmureOr).Armure("Armure", 5);
		Objet("cotteMailleFer", "Cotte de mailles en fer", "Iron chainmail", 20, i => i.imageCotteMailleFer).Ingredient("Atelier").Armure("Armure", 3);
		Objet("cotteMailleFerCape", "Cotte de mailles et cape", "Chainmail and cape", 25, i => i.imageCotteMailleFerCape).Armure("Armure", 3);
		Objet("cotteMailleFerRobe", "Cotte de mailles et robe", "Chainmail and robe", 25, i => i.imageCotteMailleFerRobe).Ingredient("Atelier").Armure("Armure", 3);
		Objet("spaceSuitBandeBleue", "Combinaison spatiale", "Space suit", 0, null).Armure();

		// Multiplayer roles 0 to 3 (Classes.SetStuff): a hat and an outfit each.
		for (int n = 0; n < 4; n++)
		{
			// A copy per iteration: the lambdas would otherwise all read the loop variable's final
			// value, 4, instead of their own role.
			int role = n;
			Objet("chapeauMultiplayer" + n, "Chapeau " + (n + 1), "Hat " + (n + 1), 0, i => De(i.chapeaux6312, role)).Chapeau();
			Objet("armureMultiplayer" + n, "Tenue " + (n + 1), "Outfit " + (n + 1), 0, i => De(i.tenues6312, role)).Armure();
		}

		//_________________ARMES_____________________
		Objet("batonBase", "Bâton de base", "Basic staff", 3, i => i.imageBatonBase).Arme("Baton", "DegatsCac", 1);
		Objet("batonSimple", "Bâton simple", "Simple staff", 5, i => i.imageBatonSimple).Ingredient("Atelier").Arme("Baton", "DegatsCac", 2);
		// Two stat pairs: DegatsCac 3 and Intelligence 2.
		Objet("batonQualite", "Bâton de qualité", "Quality staff", 30, i => i.imageBatonQualite).Arme("Baton", "DegatsCac", 3, "Intelligence", 2);
		Objet("batonFinementSculpte", "Bâton finement sculpté", "Finely carved staff", 40, i => i.imageBatonFinementSculpte).Arme("Baton", "DegatsCac", 4);
		Objet("baguetteMagiqueT0", "Baguette magique", "Magic wand", 10, i => De(i.imageBaguettes, 0)).Arme("Baguette", "DegatsCac", 1);
		// The three bows give "Arc" as their weapon type, the value Hotbar requires for bow
		// skills.
		Objet("arcBase", "Arc de base", "Basic bow", 8, i => i.imageArcBase).Arme("Arc", "DegatsDistance", 2);
		Objet("arcMauvaisEtat", "Arc en mauvais état", "Bow in bad condition", 2, i => De(i.imageArcTier, 0)).Arme("Arc", "DegatsDistance", 1);
		Objet("arcTier2", "Arc de niveau 2", "Tier 2 bow", 25, i => De(i.imageArcTier, 2)).Arme("Arc", "DegatsDistance", 4);
		// A null weapon type, so Hotbar does not count crossbows as bows.
		Objet("arbaleteLegere", "Arbalète légère", "Light crossbow", 20, i => De(i.imageArbaletes, 0)).Arme(null, "DegatsDistance", 3);
		Objet("arbalèteLégère", "Arbalète légère", "Light crossbow", 20, i => De(i.imageArbaletes, 0)).Arme(null, "DegatsDistance", 3);
		Objet("epeeFer", "Épée en fer", "Iron sword", 15, i => i.imageEpeeFer).Arme("Epee", "DegatsCac", 4);
		Objet("epeeCuivre", "Épée en cuivre", "Copper sword", 12, i => i.imageEpeeCuivre).Arme("Epee", "DegatsCac", 3);
		Objet("epeeMarcus", "Épée de Marcus", "Marcus' sword", 30, i => i.imageEpeeMarcus).Arme("Epee", "DegatsCac", 6);
		Objet("dagueFer", "Dague en fer", "Iron dagger", 8, i => i.imageDagueFer).Arme("Dague", "DegatsCac", 2);
		Objet("dagueArgent", "Dague en argent", "Silver dagger", 20, i => i.imageDagueArgent).Arme("Dague", "DegatsCac", 3);
		Objet("lanceFer", "Lance en fer", "Iron spear", 15, i => De(i.imageLanceFer, 0)).Arme("Lance", "DegatsCac", 4);
		Objet("vieilleLanceFer", "Vieille lance en fer", "Old iron spear", 5, i => De(i.imageLanceFer, 1)).Arme("Lance", "DegatsCac", 2);
		Objet("lanceBanane", "Lance banane", "Banana spear", 10, i => i.imageLanceBanane).Arme("Lance", "DegatsCac", 3);
		Objet("fauxArgent", "Faux en argent", "Silver scythe", 30, i => i.imageFauxArgent).Arme("Faux", "DegatsCac", 5);
		Objet("pelle", "Pelle", "Shovel", 2, i => i.imagePelle).Arme(null, "DegatsCac", 1);
		Objet("blaster", "Blaster", "Blaster", 0, null).Arme(null, "DegatsDistance", 5);

		//_________________OBJETS DE QUETES_____________________
		Objet("ceintureCubert", "Ceinture de Cubert", "Cubert's belt", 0, i => De(i.imageObjetsQuetes, 0));
		Objet("passSylVrai", "Passe de Syl", "Syl pass", 0, i => De(i.imageObjetsQuetes, 1));
		Objet("passSylFaux", "Faux passe de Syl", "Forged Syl pass", 0, i => De(i.imageObjetsQuetes, 2));
		Objet("passeSylFaux", "Faux passe de Syl", "Forged Syl pass", 0, i => De(i.imageObjetsQuetes, 2));
		Objet("eclatMyrne1", "Éclat de Myrne", "Myrne shard", 0, i => De(i.imageObjetsQuetes, 3));
		Objet("eclatMyrne2", "Éclat de Myrne", "Myrne shard", 0, i => De(i.imageObjetsQuetes, 4));
		Objet("sceptreAutocar", "Sceptre d'Autocar", "Autocar's sceptre", 0, i => De(i.imageObjetsQuetes, 5));
		Objet("chatArcheologue", "Chat de l'archéologue", "The archaeologist's cat", 0, i => De(i.imageObjetsQuetes, 6));
		Objet("coiffeTork", "Coiffe de Tork", "Tork headdress", 0, i => De(i.imageObjetsQuetes, 7));
		Objet("carteMarineHorn", "Carte marine de Horn", "Horn sea chart", 0, i => De(i.imageCarte, 0));
		Objet("lettreAmourBertie", "Lettre d'amour de Bertie", "Bertie's love letter", 0, i => i.lettreAmourImage);
		Objet("laissezPasserPrison", "Laissez-passer de la prison", "Prison pass", 0, i => i.laissezPasserImage);
		Objet("reliqueTruth", "Relique de Truth", "Truth's relic", 0, i => i.reliqueImage);
		Objet("bouquetFleurs", "Bouquet de fleurs", "Bunch of flowers", 0, i => i.bouquetFleursImage);
		Objet("seauBois", "Seau en bois", "Wooden bucket", 1, i => i.seauBoisImage);
		Objet("seauLait", "Seau de lait", "Bucket of milk", 0, i => i.seauLaitImage);
		Objet("guideDuJoueur", "Guide du joueur", "Player's guide", 0, i => i.imageBookGuideJoueur);
		Objet("cléRéserveAcad", "Clé de la réserve", "Storeroom key", 0, i => De(i.cleFerImage, 0))
			.Description("La clé de la réserve de l'Académie.", "The key to the Academy's storeroom.");
		// The key the cellar door in Tyluri asks for.
		Objet("cleCrypteGardes", "Clé de la crypte", "Crypt key", 0, i => De(i.cleArgentImage, 0))
			.Description("La clé de l'aile des gardes dans la crypte.", "The key to the guards' wing of the crypt.");
		Objet("cleChambreRoiHorn", "Clé de la chambre du roi", "King's bedroom key", 0, i => De(i.cleOrImage, 0));
		Objet("tyluriSudKey", "Clé de Tyluri sud", "Tyluri south key", 0, i => De(i.cleBleueImage, 0));

		// Bookshelf books, "livre0" to "livre16" (Bibliotheque).
		for (int n = 0; n < 17; n++)
		{
			// A copy per iteration for the same reason as the multiplayer outfits; books map to
			// livresImage 0 to 16.
			int livre = n;
			Objet("livre" + n, "Livre", "Book", 1, i => De(i.livresImage, livre));
		}

		//_________________PLANS_____________________
		// The recipes are Crafting's: CookingRecipe (station 0) and AtelierRecipe (station 2).
		Plan("bluePrintViandePreparee", 0, "viandeCrue", "carotte", string.Empty, "viandePreparee");
		Plan("bluePrintPoupeeVaudoo", 2, "cuir", "cuir", "potionManaPetite", "poupeeVaudou");
		Plan("bluePrintMancheBois", 2, "bois", "cuir", string.Empty, "mancheBois");
		Plan("bluePrintBatonSimple", 2, "bois", "bois", "bois", "batonSimple");
		// Both the ingredient batonSimple and the product batonQualite are registered above, so
		// the name lookup succeeds.
		Plan("bluePrintBatonQualite", 2, "batonSimple", "bois", "orbeMagique", "batonQualite");
		Plan("bluePrintTunique", 2, "cuir", "tissu", "tissu", "tunique");
		Plan("bluePrintTuniqueVerte", 2, "tunique", "teintureVerte", string.Empty, "tuniqueVerte");
		Plan("bluePrintEpeeFer", 2, "ferLingot", "ferLingot", "mancheBois", "epeeFer");
		Plan("bluePrintArcBase", 2, "bois", "bois", "mancheBois", "arcBase");
		Plan("bluePrintKitFeu", 2, "charbon", "bois", string.Empty, "kitFeu");
	}
}
