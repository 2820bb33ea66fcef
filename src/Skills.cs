/*
 * Runs the player's skills. Start grants and hotbars the starter skills for the chosen class, and
 * Update toggles the skill screen from input 6 and keeps cooldowns ticking. Each attack method
 * spawns prefabs whose Projectile gets faction, power, effect and a lifetime. Cooldowns live in
 * Timer.startedTime: -1 means ready, a skill fires only on -1 and calls InitializeTimer, and
 * Timers writes -1 back once Cooldown reports the delay over. The stat fields are a cache
 * refreshed by SetStats, so damage-dealing skills call it before Puissances reads them; arrow
 * skills spend arrows or a quiver, and melee skills spend energy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class Skills : MonoBehaviour
{
	private Timer scriptTimer;
	private StatsPlayer scriptStatsPlayer;
	private Inventory Inventaire;
	private Deplacement scriptDeplacement;
	/// <summary>
	/// Fetched by name and read through dynamic, so only the isInputDown member is relied on.
	/// </summary>
	private object InputC;
	private int language;
	
	public bool canLearnMagic = true;

	
	/// <summary>
	/// Totals of base plus bonus, copied by SetStats; they keep their last values until the next
	/// SetStats call.
	/// </summary>
	private int intelligence;
	private int volonte;
	private int force;
	private int dexterite;
	private int agilite;
	private int celerite;
	

	//stats secondaires
	private int manaMax;
	private int energieMax;
	private int puissanceDist;
	private int puissanceCac;
	private string typearme;
	/// <summary>
	/// Melee reach factor chosen by SetStats from the weapon type; melee hits live rangeWeapon*0.15
	/// seconds.
	/// </summary>
	private float rangeWeapon;
	/// <summary>
	/// Spawn height for every projectile, fixed once in Start from the starting y plus 1.37.
	/// </summary>
	private float hauteurProjectile;

	[HideInInspector]
	public bool canShoot = true;
	private bool mouseLook = true;

	[HideInInspector]
	public bool displayed;//on affiche ou pas

    [HideInInspector]
    public int classeSelected;

    [HideInInspector]
    public int[] toSaveBarPosInTree = new int[14];
    [HideInInspector]
    public string[] toSaveBarType = new string[14];
	private int skillBaseSelected;
	private int activeSkillTree;

	[HideInInspector]
	public int skillTreeSelected;
	private int pointsRestants;
	[HideInInspector]
	public string typeToBind;
	[HideInInspector]
	public int posTreeToBind;
	[HideInInspector]
	public int posBarToBind;
	
	//textures
	public Texture2D attentionIcon;
	
	public Texture2D caseST;//skilltree general
	public Texture2D caseSTCheck;
	public Texture2D learnImageFr;
	public Texture2D learnImageEn;
	public GUISkin skillInfoStyle;
	public GUISkin hoverSkin;
	
	public Texture2D skillTreeBackFire;//background skilltree
	public Texture2D skillTreeBackIce;
	public Texture2D skillTreeBackThunder;
	public Texture2D skillTreeBackArc;
	public Texture2D skillTreeBackCacArcher;
	public Texture2D skillTreeBackSurvie;
	
	public Texture2D sTButFire;//boutons skilltree
	public Texture2D sTButIce;
	public Texture2D sTButThunder;
	public Texture2D sTButArc;
	public Texture2D sTButCac;
	public Texture2D sTButSurvie;
	public Texture2D sTButSurbri;
	
	public Texture2D caseSTHover;//fond des spells
	
	public Texture2D[] sTFire = new Texture2D[5];
	public Texture2D[] sTIce = new Texture2D[5];
	public Texture2D[] sTThunder = new Texture2D[5];
	public Texture2D[] sTArc = new Texture2D[5];
	public Texture2D[] sTCacArcher = new Texture2D[5];
	public Texture2D[] sTSurvie = new Texture2D[5];
	
    /// <summary>
    /// Learned flags, one per skill position in each tree; Start sets index 0 of the starter trees.
    /// </summary>
    public bool[] fireSkills = new bool[5];
    public bool[] iceSkills = new bool[5];
    public bool[] thunderSkills = new bool[5];
    public bool[] arcSkills = new bool[5];
    public bool[] cacArcherSkills = new bool[5];
    public bool[] survieSkills = new bool[5];
	
	/// <summary>
	/// Cost tables indexed like the learned flags; SetManaEnergieCost fills them on Start.
	/// </summary>
	private int[] manaCostFire = new int[5];
	private int[] energieCostFire = new int[5];
	private int[] manaCostIce = new int[5];
	private int[] energieCostIce = new int[5];
	private int[] manaCostThunder = new int[5];
	private int[] energieCostThunder = new int[5];
	private int[] manaCostArc = new int[5];
	/// <summary>
	/// Number of arrows each Arc skill removes from the Inventory.
	/// </summary>
	private int[] costArc = new int[5];//cout en fleche
	private int[] manaCostCacArcher = new int[5];
	private int[] energieCostCacArcher = new int[5];
	private int[] manaCostSurvie = new int[5];
	private int[] energieCostSurvie = new int[5];
	
	//skills

	public GameObject arrow;
	public GameObject knockArrow;
	public GameObject daggerHit;
	public GameObject knife;
	public GameObject grapin;
	public GameObject feuDeCamp;
	public GameObject piegeLoup;
	public GameObject littleBetty;
	public GameObject fireball;
	public GameObject fireballRound;
	public GameObject fireWallPart;
	public GameObject iceBolt;
	public GameObject freezeBolt;
	public GameObject patinoire;
	public GameObject healGO;
	public GameObject fluffy;
	public GameObject pouf;
	public GameObject vortex;
	public GameObject thunderBolt;
	public GameObject orage;
	public GameObject poussiere;
	
	/// <summary>
	/// With maxPlayers at 1 the skill screen can be toggled; with multiplayer set, arrow skills
	/// skip the ammo check and tag projectiles with equipePvP.
	/// </summary>
	private int maxPlayers = 1;
	private int equipePvP;
	private bool multiplayer;
	
	// Use this for initialization
	public virtual void Start ()
	{	
		Inventaire = (Inventory)GetComponent(typeof(Inventory));
		
		// Read once here, so later changes in the player's height do not move the spawn point.
		hauteurProjectile = transform.position.y + 1.37f;

		// Costs are filled before any skill can fire, since the skill checks index these tables.
		SetManaEnergieCost();
		// Classes 0, 1 and 3 each get two starter skills bound to hotbar slots 6 and 7; any other
		// value grants none here.
		if(classeSelected == 0)
		{
			fireSkills[0] = true;
			typeToBind = "Fire";
			posTreeToBind = 0;
			AddToHotbar(6);
			typeToBind = "CacArcher";
			posTreeToBind = 0;
			AddToHotbar(7);

		}
		else if(classeSelected == 1)//archer
        {
			skillTreeSelected=3;
			arcSkills[0] = true;
			typeToBind = "Arc";
			posTreeToBind = 0;
			AddToHotbar(6);
			typeToBind = "CacArcher";
			posTreeToBind = 0;
			AddToHotbar(7);

		}
        else if (classeSelected == 3)//assassin
        {
			// Class 3 marks Arc skill 0 as learned but puts the CacArcher skill first, in slot 6,
			// and blocks magic learning.
			skillTreeSelected=4;
			canLearnMagic = false;
			arcSkills[0] = true;
			typeToBind = "CacArcher";
			posTreeToBind = 0;
			AddToHotbar(6);
			typeToBind = "Arc";
			posTreeToBind = 0;
			AddToHotbar(7);
		}
		
		
		language = PlayerPrefs.GetInt("Language", 0);
		
		
		scriptTimer = (Timer)GetComponent(typeof(Timer));
		scriptStatsPlayer = (StatsPlayer)GetComponent(typeof(StatsPlayer));
		scriptDeplacement = (Deplacement)GetComponent(typeof(Deplacement));
		InputC = GetComponent("InputC");
	}
	
	public virtual void Update ()
	{					
		Timers();
		// Unity's null check on the Component catches a destroyed or not yet present input script,
		// which is then fetched again.
		if(!(InputC as Component))
			InputC = GetComponent("InputC");
		// Input 6 toggles the screen: closing clears any pending bind, and opening is allowed only
		// while the player can move and in single-player.
		if((bool)((dynamic)InputC).isInputDown[6]){
		
				if(displayed == true&&maxPlayers==1)
				{
					displayed = false;
					typeToBind = "";
				}else if(scriptDeplacement.canMove==true&&maxPlayers==1)
				{	
					// Re-read on each opening so a language change in the preferences shows up
					// without a restart.
					language = PlayerPrefs.GetInt("Language", 0);
					displayed = true;
				}
		}
		
		if(displayed==true)
		{
			// While the screen is open, the remaining points are mirrored every frame before
			// SetSkillToAdd runs.
			pointsRestants = scriptStatsPlayer.pointsDispo;
			SetSkillToAdd();
		}
		
	}
	
	public virtual void Timers()
	{
	// Slots 7 and 8 get a delay of 1 - celerite/20 seconds, counting bonus celerite; a total of 5
	// gives 0.75 s. Slot 9 always waits 1 s.
	if(scriptTimer.startedTime[7] != -1)
	{
	if(scriptTimer.Cooldown(7, 1-(scriptStatsPlayer.celerite + scriptStatsPlayer.bonusCelerite)/20f))
   	scriptTimer.startedTime[7] = -1;
	}
		
	if(scriptTimer.startedTime[8] != -1)
	{
	if(scriptTimer.Cooldown(8, 1-(scriptStatsPlayer.celerite + scriptStatsPlayer.bonusCelerite)/20f))
   	scriptTimer.startedTime[8] = -1;
	}
	
	if(scriptTimer.startedTime[9] != -1)
	{
	if(scriptTimer.Cooldown(9, 1f))
   	scriptTimer.startedTime[9] = -1;
	}
	
    
	}

	
	public virtual void SetManaEnergieCost()
	{
	manaCostFire[0] = 1;
	manaCostFire[1] = 3;
	// Mana costs of 0 let those skills run with no mana.
	manaCostFire[2] = 0;
	manaCostFire[3] = 3;
	manaCostFire[4] = 8;
	
	manaCostIce[0] = 1;
	manaCostIce[1] = 2;
	manaCostIce[2] = 0;
	manaCostIce[3] = 3;
	manaCostIce[4] = 10;
	
	manaCostThunder[0] = 1;
	manaCostThunder[1] = 5;
	manaCostThunder[2] = 0;
	manaCostThunder[3] = 10;
	manaCostThunder[4] = 10;	
	
	// Arc, CacArcher and Survie skills use no mana, and the elemental trees use no energy.
	for(int i = 0; i< manaCostArc.Length; i++)
		manaCostArc[i] = 0;
	
	for(int i = 0; i< manaCostCacArcher.Length; i++)
		manaCostCacArcher[i] = 0;
	
	for(int i = 0; i< manaCostSurvie.Length; i++)
		manaCostSurvie[i] = 0;
	
	
	for(int i = 0; i<energieCostFire.Length; i++)
		energieCostFire[i] = 0;
		
	for(int i = 0; i<energieCostIce.Length; i++)
		energieCostIce[i] = 0;
	
	for(int i = 0; i<energieCostThunder.Length; i++)
		energieCostThunder[i] = 0;
	
	costArc[0] = 1;
	costArc[1] = 2;
	costArc[2] = 3;
	costArc[3] = 2;
	costArc[4] = 3;
	
	energieCostCacArcher[0] = 0;
	energieCostCacArcher[1] = 5;
	energieCostCacArcher[2] = 999;
	energieCostCacArcher[3] = 5;
	energieCostCacArcher[4] = 9;
	
	energieCostSurvie[0] = 1;
	energieCostSurvie[1] = 6;
	energieCostSurvie[2] = 3;
	energieCostSurvie[3] = 1;
	energieCostSurvie[4] = 0;
	
	}
		
	
	/// <summary>
	/// Pause and PauseTotale have the same effect: canShoot becomes the opposite of the flag.
	/// </summary>
	public virtual void Pause (bool pause){
		
		canShoot = !pause;
		
	}
	
	public virtual void PauseTotale(bool pause){
		
		canShoot = !pause;
		
	}
	
	//initialisation
	public virtual void SetStats(){
	// Each stat is base plus bonus, read fresh from StatsPlayer so equipment and buffs count.
	intelligence = scriptStatsPlayer.intelligence + scriptStatsPlayer.bonusIntelligence;
	volonte = scriptStatsPlayer.volonte + scriptStatsPlayer.bonusVolonte;
	force = scriptStatsPlayer.force + scriptStatsPlayer.bonusForce;
	dexterite = scriptStatsPlayer.dexterite + scriptStatsPlayer.bonusDexterite;
	agilite = scriptStatsPlayer.agilite + scriptStatsPlayer.bonusAgilite;
	celerite = scriptStatsPlayer.celerite + scriptStatsPlayer.bonusCelerite;
	
	puissanceCac = scriptStatsPlayer.puissanceArmeCac;
	puissanceDist = scriptStatsPlayer.puissanceArmeDistance;
	manaMax = scriptStatsPlayer.manaMax;
	energieMax = scriptStatsPlayer.energieMax;
	
		
	// Equipment slot 2 is the weapon, and its "Type Arme" info picks the reach.
	object weapon = ((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme");

    // Bows, daggers and an empty weapon slot share the short 0.8 reach; unknown types fall back to
    // 1.
    if(object.Equals(weapon, "Arc") ||  object.Equals(weapon, "Dague") ||  weapon == null)
        rangeWeapon = 0.8f;
    else if(object.Equals(weapon, "Lance"))
        rangeWeapon = 1.4f;
    else if(object.Equals(weapon, "Baton"))
        rangeWeapon = 1.2f;
    else if(object.Equals(weapon, "Faux"))
        rangeWeapon = 1.3f;
    else if(object.Equals(weapon, "Epee"))
        rangeWeapon = 1.1f;
    else if(object.Equals(weapon, "Baguette"))
        rangeWeapon = 2;
    else
        rangeWeapon = 1;
	
	}

	public virtual void ShootArrow(){
		// Shares slot 7 with CacBaseArcher, so a basic shot and a basic melee hit block each
		// other.
		if(scriptTimer.startedTime[7] == -1&& object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc"))
		{
			// Returns with neither arrows nor a quiver, unless multiplayer. The check comes before
			// InitializeTimer, so a failed shot leaves the cooldown ready.
			if(!Inventaire.Possede("arrow", costArc[0]) && !Inventaire.Possede("quiver", 1) && !multiplayer)
				return;
		
			// If removing the arrows fails, a quiver is used and the removal is tried once more.
			if(!Inventaire.RetirerObjet("arrow", costArc[0], false, false))
			{
				Inventaire.UtiliserExterne("quiver");
				Inventaire.RetirerObjet("arrow", costArc[0], false, false);
			}
			
			
			scriptTimer.InitializeTimer(7);
		scriptDeplacement.AttackAnimation();
		// Refreshes the stat cache that Puissances and the lifetime formula read.
		SetStats();
		GameObject newProj = (GameObject)Instantiate(arrow, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
		Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
		
		script.playerFaction = true;
		script.npcFaction = true;
		if(multiplayer)
			script.equipePvP = equipePvP;
		int puissance = Puissances("Fleche");
		// Power is clamped to at least 1, so negative stats cannot give zero or negative damage.
		if(puissance <1) puissance = 1;
		script.puissance = puissance;
		IsPrecise(script);
		script.lanceur = gameObject;
		OrienteProjectile(newProj.transform);
		// Lifetime sets the reach: 0.5 s plus force/10, so force 3 gives 0.8 s.
		float range = 0.5f + force/10f;
		Destroy(newProj, range);
		
		}
	}
	
	/// <summary>
	/// Computes damage from the cached stats, so SetStats must run first. Random.Range with ints
	/// excludes the maximum, so Range(3,5) is 3 or 4.
	/// </summary>
	public virtual int Puissances(string type){
		
		int puissance = 0;
		
		if(type == "Fleche" || type == "Flèche")//met seuil min pour chaque variable stat
		{
			// Positive stats are multiplied by a random factor and negative ones added as-is.
			// dexterite 2, force 1 and puissanceDist 3 give 6..8 + 1..2 + 6..9 + 2 = 15..21.
			if(dexterite >= 0)
				puissance = puissance + dexterite*Random.Range(3,5);
			else
				puissance = puissance + dexterite;
			
			if(force >= 0)
				puissance = puissance + force*Random.Range(1,3);
			else
				puissance = puissance + force;
			
			if(puissanceDist >= 0)
				puissance = puissance + puissanceDist*Random.Range(2,4);
			else
				puissance = puissance + puissanceDist;
			
			puissance = puissance + 2;
			
		}
		
		else if(type == "Cac")
			puissance = puissance + Random.Range(force*4,force*8);
		
		else
			print("erreur, type de puissance introuvable");
			
		return puissance;
	}
	
	public virtual void PoisonArrow(){
		
		if(scriptTimer.startedTime[9] == -1 && object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc"))
		{
			// The multiplayer flag is tested only together with the quiver, so owning enough
			// arrows is enough in every mode.
			if(Inventaire.Possede("arrow", costArc[1]) || Inventaire.Possede("quiver", 1)  && !multiplayer)
		{
			if(!Inventaire.RetirerObjet("arrow", costArc[1], false, false))
			{
				Inventaire.UtiliserExterne("quiver");
				Inventaire.RetirerObjet("arrow", costArc[1], false, false);
			}
		
		scriptTimer.InitializeTimer(9);
		scriptDeplacement.AttackAnimation();
		SetStats();
		GameObject newProj = (GameObject)Instantiate(arrow, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
		
		Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
		
		script.playerFaction = true;
		script.npcFaction = true;
		if(multiplayer)
			script.equipePvP = equipePvP;
		int puissance = Puissances("Fleche");
		if(puissance <1) puissance = 1;
		script.puissance = puissance;
		IsPrecise(script);
		
		// Poison lasts 2 or 3 plus dexterite, in whatever unit Projectile counts.
		script.poisonFor = Random.Range(2,4) + dexterite;
		
		script.lanceur = gameObject;
		OrienteProjectile(newProj.transform);
		float range = 0.5f + force/10f;
		Destroy(newProj, range);
			
		}
		
		}
	}
	
	public virtual void KnockArrow(){
		if( scriptTimer.startedTime[9] == -1 && object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc"))
		{
		if(Inventaire.Possede("arrow", costArc[2])  || Inventaire.Possede("quiver", 1)  && !multiplayer)
		{
			if(!Inventaire.RetirerObjet("arrow", costArc[2], false, false))
			{
				Inventaire.UtiliserExterne("quiver");
				Inventaire.RetirerObjet("arrow", costArc[2], false, false);
			}
		
		// Opens on slot 9, as do the other Arc and CacArcher skills, so they share one 1 s
		// cooldown.
		scriptTimer.InitializeTimer(9);
		scriptDeplacement.AttackAnimation();
		SetStats();
		// Three arrows in a fan: offsets -10, 0 and 10 go to OrienteProjectile as a deviation
		// vector.
		int[] sign = {-10, 0, 10};
		for(int i = 0; i<3; i++)
		{			
		GameObject newProj = (GameObject)Instantiate(knockArrow, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
		Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
		script.playerFaction = true;
		script.npcFaction = true;
		if(multiplayer)
			script.equipePvP = equipePvP;
		int puissance = Puissances("Fleche");
		if(puissance <1) puissance = 1;
		script.puissance = puissance;
		IsPrecise(script);
		script.lanceur = gameObject;
		string directionLook = scriptDeplacement.directionLook;
		Vector3 position = newProj.transform.position;
		if (directionLook == "Haut" ||directionLook == "Bas")
		{
			// Integer division shifts the spawn sideways by -5, 0 or 5, on x when facing "Haut" or
			// "Bas" and on z otherwise.
			position.x = position.x + sign[i]/2;
			newProj.transform.position = position;
			OrienteProjectile(newProj.transform, new Vector3(sign[i],0,0));
		}
		else
		{
			position.z = position.z + sign[i]/2;
			newProj.transform.position = position;
			OrienteProjectile(newProj.transform, new Vector3(0,0,sign[i]));
		}
		
		float range = 0.5f + force/10f;
		
		Destroy(newProj, range);
	  }
	}
	}
	}
	
	public virtual void PreciseArrow(){
		
		if(scriptTimer.startedTime[9] == -1 && object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc"))
		{
			if(Inventaire.Possede("arrow", costArc[3]) || Inventaire.Possede("quiver", 1) && !multiplayer)
		{
			if(!Inventaire.RetirerObjet("arrow", costArc[3], false, false))
			{
				Inventaire.UtiliserExterne("quiver");
				Inventaire.RetirerObjet("arrow", costArc[3], false, false);
			}
		scriptTimer.InitializeTimer(9);
		scriptDeplacement.AttackAnimation();
		SetStats();
		GameObject newProj = (GameObject)Instantiate(arrow, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
		Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
		
		script.playerFaction = true;
		script.npcFaction = true;
		if(multiplayer)
			script.equipePvP = equipePvP;
		// Gets +2, plus dexterite when positive, and is always Precise instead of rolling
		// IsPrecise.
		int puissance = Puissances("Fleche") + 2;
		if(dexterite > 0)
			puissance += dexterite;
		
		if(puissance <1) puissance = 1;
		script.puissance = puissance;
		script.type = "Precise";
		script.lanceur = gameObject;
		OrienteProjectile(newProj.transform);
		// Shorter base lifetime than the plain arrow: 0.45 s plus force/10.
		float range = 0.45f + force/10f;
		
		Destroy(newProj, range);
		
		}
		
		}
	}
	
	/// <summary>
	/// Coroutine, so a caller must start it with StartCoroutine for the waits to work.
	/// </summary>
	public virtual IEnumerator Mitraille(){
		
		if(scriptTimer.startedTime[9] == -1 && object.Equals(((InfoItem)GetComponent(typeof(InfoItem))).GetInfo(Inventaire.equipement[2], "Type Arme"), "Arc"))
	{
		if(Inventaire.Possede("arrow", costArc[4]) || Inventaire.Possede("quiver", 1) && !multiplayer)
		{
			// Arrows are paid once, costArc[4], for all three shots of the burst.
			if(!Inventaire.RetirerObjet("arrow", costArc[4], false, false))
			{
				Inventaire.UtiliserExterne("quiver");
				Inventaire.RetirerObjet("arrow", costArc[4], false, false);
			}
			
		for(int i = 0; i<3; i++)
		{
		// Restarted on each shot, so cooldown slot 9 counts from the last arrow.
		scriptTimer.InitializeTimer(9);
		scriptDeplacement.AttackAnimation();
		SetStats();
		var modifHauteur = Random.Range(-5,6);
		GameObject projeteLance = (GameObject)Instantiate(arrow, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
		
		Projectile script = (Projectile)projeteLance.GetComponent("Projectile");//pour modif objet
		
		script.playerFaction = true;
		script.npcFaction = true;
		if(multiplayer)
			script.equipePvP = equipePvP;
		int puissance = Puissances("Fleche");
		if(puissance <1) puissance = 1;
		script.puissance = puissance;
		script.type = "";
		script.lanceur = gameObject;
		// Deviation is -10..9; the sideways shift uses integer division, so -7 moves the spawn by
		// -3.
		var modifRot = Random.Range(-10,10);		
		string directionLook = scriptDeplacement.directionLook;
		Vector3 position = projeteLance.transform.position;
		if (directionLook == "Haut" ||directionLook == "Bas")
		{
			position.x = position.x + modifRot/2;
			projeteLance.transform.position = position;
			OrienteProjectile(projeteLance.transform, new Vector3(modifRot,0,0));
		}
		else
		{
			position.z = position.z + modifRot/2;
			projeteLance.transform.position = position;
			OrienteProjectile(projeteLance.transform, new Vector3(0,0,modifRot));
		}
		
		float range = 0.45f + force/10f;
		
		Destroy(projeteLance, range);
		// 0.1 s between the three shots.
		yield return new WaitForSeconds(0.1f) ;
		
		
		}
		}
		
	}
	
	}
	
	public virtual void CacBaseArcher()
		{
			if(scriptTimer.startedTime[7] == -1){
			scriptTimer.InitializeTimer(7);
			scriptDeplacement.AttackAnimation();
			SetStats();
        	GameObject newProj = (GameObject)Instantiate(daggerHit, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
            Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
            script.playerFaction = true;
			script.npcFaction = true;
			if(multiplayer)
				script.equipePvP = equipePvP;
			// Base damage of a bare-handed hit, before stats.
			int puissance = 8; //coup à mains nues
			if(dexterite >= 0)
				puissance += dexterite*4;
			else
				puissance += dexterite;
			
			// For force 0 or more: Random.Range(force, 2 + 2*puissanceArmeCac) plus
			// Puissances("Cac"). dexterite 2, force 1 and weapon 3 give 8 + 8 + 1..7 + 4..7 =
			// 21..30.
			if(force >= 0)
				puissance += Random.Range(force, 1+scriptStatsPlayer.puissanceArmeCac*2+1) + Puissances("Cac");
			else
				puissance += Random.Range(0, scriptStatsPlayer.puissanceArmeCac*2+1) + force;
			
			if(puissance < 1) puissance = 1;
			script.puissance = puissance;
			IsPrecise(script);
			
			script.lanceur = gameObject;
			OrienteProjectile(newProj.transform);
			
    		// A Lance (1.4) keeps the hit alive 0.21 s, a Dague 0.12 s.
    		Destroy(newProj, rangeWeapon*.15f);
			}
		}
		
		
	public virtual void IsPrecise(Projectile script)
	{
		// Range(0, 20 - dexterite) hits 0 once in (20 - dexterite) tries: dexterite 4 gives 1 in
		// 16. dexterite 20 or more always gives Precise; 0 or below never does.
		var rdDexte = Random.Range(0,20 - dexterite);
		if((dexterite>0 && rdDexte==0) || dexterite>20)
			script.type = "Precise";  
		else
			script.type = "";  
	}
	
	public virtual void Tornade()
		{
			//utilise ressource
			if(scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.EnergieCost(energieCostCacArcher[3]))
			{
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.SecondaryAttackAnimation();
			SetStats();
			// Eight hits spawned together, with fixed yaws at every 45 degrees.
			for(int i = 0; i<8; i++)
			{
        	GameObject newProj = (GameObject)Instantiate(daggerHit, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
            Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
			
			// Only the first three hits keep their start sound, so the burst is not eight sounds
			// at once.
			if(i>2)
				script.soundStart = null;
			
			script.playerFaction = true;
			script.npcFaction = true;
			if(multiplayer)
				script.equipePvP = equipePvP;
			// Unlike the basic hit, no dexterite term; force 2 and weapon 3 give 8 + 4..5 + 8..15.
			int puissance = 8 + Random.Range(force+2, scriptStatsPlayer.puissanceArmeCac*2) + Puissances("Cac");
			
			if(puissance <1) puissance = 1;
			script.puissance = puissance;
			// Every Tornade hit carries the Stun effect, on top of any Precise roll.
			script.effet = "Stun";
			IsPrecise(script);
			script.lanceur = gameObject;
            Vector3 angles = newProj.transform.eulerAngles;
            if(i == 0) angles.y = 270;
            if(i == 1) angles.y = 315;
            if(i == 2) angles.y = 45;
            if(i == 3) angles.y = 90;
            if(i == 4) angles.y = 135;
            if(i == 5) angles.y = 225;
            if(i == 6) angles.y = 0;
            if(i == 7) angles.y = 180;
            newProj.transform.eulerAngles = angles;

    		Destroy(newProj, rangeWeapon*.15f);
		    }
			}
		}
		
	public virtual void CacPoisonArcher()
		{
			if(scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.EnergieCost(energieCostCacArcher[1]))
			{
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.SecondaryAttackAnimation();
			SetStats();
        	GameObject newProj = (GameObject)Instantiate(daggerHit, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
            Projectile script = (Projectile)newProj.GetComponent("Projectile");//pour modif objet
            script.playerFaction = true;
			script.npcFaction = true;
			
			if(multiplayer)
				script.equipePvP = equipePvP;
			// Adds dexterite*4 without a sign check, so negative dexterite lowers this hit by four
			// times its value.
			int puissance = 8 + dexterite*4 + Random.Range(force+2, scriptStatsPlayer.puissanceArmeCac*2) + Puissances("Cac");
			
			if(puissance < 2) puissance = 2;//au moins 1 dégat de plus que dague de base
			script.puissance = puissance;
			IsPrecise(script);
			script.poisonFor = Random.Range(2,4) + dexterite;
			script.lanceur = gameObject;
			OrienteProjectile(newProj.transform);
			
    		Destroy(newProj, rangeWeapon*.15f);
			}
		}
		
	/// <summary>
	/// The grappling hook (CacArcher 2, Skills.Tooltips.cs): thrown toward the side the player
	/// faces, which follows the cursor. Held by the player, who cannot move until it is gone, it
	/// holds the first creature it catches for up to 4 seconds (Grapin, GrapinTete).
	/// </summary>
	public virtual void Grappin()
		{
			if(scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.EnergieCost(energieCostCacArcher[2]))
			{
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.SecondaryAttackAnimation();
			GameObject hook = (GameObject)Instantiate(grapin, new Vector3(transform.position.x,hauteurProjectile,transform.position.z), Quaternion.identity);
			// Parented to the player, so the hook's position is relative to the player and follows
			// it.
			hook.transform.parent = transform;
			((Grapin)hook.GetComponent(typeof(Grapin))).direction = scriptDeplacement.directionLook;
			scriptDeplacement.canMove = false;
			}
		}
	
	
	
}
