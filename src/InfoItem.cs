/*
 * Holds a large set of item and equipment textures as public fields of a Unity component, so each
 * image is assigned once in the Inspector and can be read by any code that holds a reference to
 * this component. No code here sets, loads or changes the textures. Each field keeps the value
 * serialized in its scene or prefab unless other code assigns a new one. A single field holds one
 * image, and an array holds several images that are picked by index.
 */
using UnityEngine;

[System.Serializable]
public partial class InfoItem : MonoBehaviour 
{
	//_________________CHARGEMENT DES IMAGES_____________________
	public Texture2D[] tenues6312;
	/// <summary>
	/// Unity serializes public fields, so the length and contents of arrays like this one come from
	/// the Inspector. Code that reads an array must keep its index between zero and Length minus
	/// one, or the access throws IndexOutOfRangeException.
	/// </summary>
	public Texture2D[] chapeaux6312;
	public Texture2D cookingIcon;
	public Texture2D alchemyIcon;
	public Texture2D atelierIcon;
	/// <summary>
	/// Keeping these images in an array means the image is chosen by an index rather than by a
	/// separate field. Adding an image only grows the array in the Inspector and needs no code
	/// change here.
	/// </summary>
	public Texture2D[] papier;
	public Texture2D[] bluePrintBackground;
	public Texture2D hearthIcon;
	/// <summary>
	/// A texture field left empty in the Inspector reads as null at runtime, so code that draws
	/// from it has to allow for a missing image.
	/// </summary>
	public Texture2D[] divers;
	public Texture2D goldImage;
	public Texture2D[] projectiles;
	
	//Icons of Quest Items
	public Texture2D[] imageObjetsQuetes;
	/// <summary>
	/// Only the code that reads this array gives each index its meaning. Reordering the entries in
	/// the Inspector changes which image an index returns, and nothing fails to compile.
	/// </summary>
	public Texture2D[] imageCarte;
	public Texture2D jouetSuspectImage;
	public Texture2D lettreAmourImage;
	public Texture2D[] imageParchemin;
	public Texture2D[] imageJournal;
	public Texture2D[] imageBible;
	public Texture2D[] cleFerImage;
	public Texture2D[] cleArgentImage;
	public Texture2D[] cleOrImage;
	public Texture2D[] cleBleueImage;
	public Texture2D[] cleWLB;
	public Texture2D cleBanane;
	public Texture2D[] stoneImage;
	public Texture2D kitFeuImage;
	public Texture2D poupeeVaudouImage;
	
	//lire
		//livres
		public Texture2D[] livresImage;
		/// <summary>
		/// This array and the similar array fields nearby are independent. Nothing here keeps their
		/// lengths or orders in step with one another.
		/// </summary>
		public Texture2D[] journal;
		public Texture2D laissezPasserImage;
		public Texture2D imageBookBlagues;
		
		//parchemins
		public Texture2D imageBookGrimoire;
		public Texture2D imageBookGuideJoueur;
		public Texture2D[] parchemins;
		
	//_________________BLUEPRINT et POTIONS_____________________
	public Texture2D emptyImage;
	public Texture2D bluePrintCuisineImage;
	public Texture2D bluePrintAlchimieImage;
	public Texture2D bluePrintAtelierImage;
	/// <summary>
	/// Each potion strength has its own field rather than an entry in an array. Code therefore
	/// names the exact field it wants, and a new strength needs a new field here plus an assignment
	/// in the Inspector.
	/// </summary>
	public Texture2D potionSoinImage;
	public Texture2D potionSoinPetiteImage;
	public Texture2D potionSoinGrandeImage;
	public Texture2D potionManaImage;
	public Texture2D potionManaPetiteImage;
	public Texture2D potionManaGrandeImage;
	public Texture2D potionEnergieImage;
	public Texture2D potionEnergiePetiteImage;
	public Texture2D potionEnergieGrandeImage;
	public Texture2D goldStrikeImage;
	
	//_________________ITEMS_DE_CRAFT_____________________
	//NOURRITURE
	//viande
	public Texture2D imageLittleBetty;
	public Texture2D imageViandeCrue;
	public Texture2D imageViandeCuite;
	public Texture2D imageViandePreparee;
	
	//cueillette
	public Texture2D imageCarotte;
	public Texture2D imageTomate;
	public Texture2D imageBanane;
	public Texture2D imageChampignonBleu;
	public Texture2D imageChampignonRouge;
	public Texture2D imageChampignonJaune;
	/// <summary>
	/// This is the only array among the single textures in this group. Its entry count and order
	/// are whatever was set on the component.
	/// </summary>
	public Texture2D[] imageLeaves;
	
	//MATERIAUX
	//minerais
	public Texture2D imageOrMinerai;
	public Texture2D imageArgentMinerai;
	public Texture2D imageFerMinerai;
	public Texture2D imageCuir;
	public Texture2D imageTissu;
	public Texture2D imageBois;
	public Texture2D imageCharbon;
	public Texture2D imageEtainMinerai;
	public Texture2D imageCuivreMinerai;
	
	//lingots
	public Texture2D imageFerLingot;
	public Texture2D imageCuivreLingot;
	public Texture2D imageBronzeLingot;
	public Texture2D imageArgentLingot;
	public Texture2D imageOrLingot;
	
	//alchimie
	public Texture2D imageJoyaux;
	public Texture2D imageFioleVide;
	public Texture2D imageFioleEau;
	public Texture2D imageFioleAlcool;
	public Texture2D orbeMagiqueImage;
	
	//couture
	public Texture2D imageBandage;
	public Texture2D imageMancheBois;
	
	/// <summary>
	/// These three arrays are sized separately. Code that uses one index across all three needs
	/// each array to be at least that long, or the shorter one throws.
	/// </summary>
	public Texture2D[] imageTeinture;
	public Texture2D[] imagePoudre;
	public Texture2D[] imagePoussiereFee;
	
	//_________________ARMURE_____________________
	//tuniques
	public Texture2D imageTunique;
	/// <summary>
	/// The same field can mix array and single-texture items within a group. Callers must know
	/// which form a given field takes, because an array needs an index and a single texture does
	/// not.
	/// </summary>
	public Texture2D[] imageSalopette;
	public Texture2D imageVesteScientifique;
		//armures
	public Texture2D imageGuenilles;
	public Texture2D imageArmurePoulet;
	public Texture2D imageArmureFer;
	public Texture2D imageArmureCuivre;
	public Texture2D imageArmureOr;
	public Texture2D imageArmureAcier;
	public Texture2D imageArmureAcierCapeVerte;
	public Texture2D imageCotteMailleFer;
	public Texture2D imageCotteMailleFerCape;
	public Texture2D imageCotteMailleFerRobe;

	//_________________OUTILS_____________________
	public Texture2D imagePioche;
	public Texture2D imageSerpe;
	public Texture2D imagePelle;
	public Texture2D imageCannePeche;
	
	//_________________SOUS-VETEMENT_____________________		
	public Texture2D imageCaleconCoeurs;
	public Texture2D imageCaleconPirate;
	public Texture2D imageCaleconFeuilles;
	public Texture2D imageCaleconForce;
	public Texture2D imageChaussettesTrouees;
	
	//_________________ROBES_____________________
	public Texture2D imageRobeBleue;
	public Texture2D imageRobeModeBleue;
	public Texture2D imageRobe;
	public Texture2D imageRobeBanane;
	public Texture2D imageRobeBanane2;
	public Texture2D imageRobeMageNoire;
	public Texture2D imageRobeBlanche;
	
	//_________________TUNIQUES_____________________
	public Texture2D imageTablierCuir;
	
	public Texture2D imageTuniqueCuir;
	public Texture2D imageTuniqueCuirTropGrande;
	public Texture2D imageTuniqueCuirRenforcee;
	public Texture2D imageTuniqueVerte;
	public Texture2D imageTuniqueBleue;
	public Texture2D imageTuniqueBrune;
	public Texture2D imageTuniqueCapeBrune;
	public Texture2D imageRobeNecroTurquoise;

	//_________________COIFFES_____________________
	
	//chapeaux
	public Texture2D imageChapeauMageBleu;
	public Texture2D imageChapeauAventurier;
	public Texture2D imageChapeauBrun;
	/// <summary>
	/// The index chosen into this array decides the image drawn. An index taken from saved or
	/// computed data has to stay within the current length, or it goes out of bounds after the
	/// array shrinks.
	/// </summary>
	public Texture2D[] imageMasquesRempart;
	public Texture2D[] imageChapeauInstructeur;
	public Texture2D imageChapeauMageNoir;
	public Texture2D imageChapeauPlume;
	
	//casques
	public Texture2D imageCasqueFer;
	public Texture2D imageCasqueFerRouille;
	public Texture2D imageCasqueBois;
	public Texture2D imageCasqueCuir;
	public Texture2D imageCasqueFerArgent;
	public Texture2D imageCasqueFermeOr;
	public Texture2D imageCasqueFermeCuivre;
	
	public Texture2D imageBanditHood;
	
	//masques
	public Texture2D imageChapeauPirate;
	public Texture2D imageChapeauBouffon;
	public Texture2D imageChapeauSanglion;
	public Texture2D imageChapeauCrabe;
	public Texture2D imageChapeauPoulet;
	public Texture2D imageChapeauRat;
	public Texture2D imageNezRougePerruque;
	public Texture2D imageCapucheBlanche;
	public Texture2D imageHautForme;
	public Texture2D imageChapeauHautesocieteRose;
	public Texture2D imageTiareBleue;
	public Texture2D imageTiareJaune;
	public Texture2D imageCouronne;
	public Texture2D imageCasquetteBrune;
	public Texture2D imageCasquetteJimmy;
	
	//capuches
	public Texture2D imageCapucheRenforcee;
	/// <summary>
	/// Like the other array fields, this one starts with whatever length the Inspector gives it. A
	/// length of zero makes every index access fail.
	/// </summary>
	public Texture2D[] imageBandana;
	
	
	//_________________ARMES_____________________
	
	//armes de base
	public Texture2D[] imageBaguettes;
	public Texture2D imageBatonBase;
	public Texture2D imageBatonSimple;
	public Texture2D imageBatonQualite;
	public Texture2D imageBatonFinementSculpte;
	
	public Texture2D[] imageArcTier;
	public Texture2D imageArcBase;
	public Texture2D imageArcBanane;
	
	public Texture2D imageEpeeFer;
	public Texture2D imageEpeeCuivre;
	public Texture2D imageEpeeMarcus;
	public Texture2D imageDagueFer;
	public Texture2D imageDagueArgent;
	
	/// <summary>
	/// This field is an array where its neighbours are single textures, so it is read by index
	/// while the fields around it are read directly.
	/// </summary>
	public Texture2D[] imageLanceFer;
	public Texture2D imageLanceBanane;
	public Texture2D imageFauxArgent;
	public Texture2D imageTorche;
	
	//ArbaleteS
	public Texture2D[] imageArbaletes;
	
	//_________________DIVERS_____________________
	public Texture2D imageCervelle;
	
	//SEAUX
	public Texture2D seauBoisImage;
	public Texture2D seauLaitImage;
	public Texture2D reliqueImage;		
	/// <summary>
	/// These fields hold references to texture assets, not copies. Assigning the same asset to two
	/// fields makes both return the same image, and changing that asset changes what both return.
	/// </summary>
	public Texture2D bouquetFleursImage;
}
