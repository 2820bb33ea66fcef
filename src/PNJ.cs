/*
 * Runs one non-player character: it wanders, follows a target or chases enemies on four grid
 * directions, faces and animates through either per-direction materials or a sprite atlas, and
 * handles damage, status effects, death, loot and shared experience. FixedUpdate picks a movement
 * mode each physics tick and gates it with slot 0 of the sibling Timer. Update ticks the status
 * effects on their own slots: 3 freeze, 6 slow, 8 poison, 9 immobilise, 11 stun. TakeDamage
 * records attackers in expReceivers and, through the AddToEnemies coroutine, in enemies; Death
 * later splits xpDrop among those receivers. Start caches the sibling components, the child boxes
 * and, after a short delay, the player, so most methods rely on it having run first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[AddComponentMenu("Scripts Triés/PNJ/PNJ")]
public class PNJ : MonoBehaviour
{	
	public bool debug;
	/// <summary>
	/// Besides the meanings noted here, -1 marks an ordinary mob: Start uses it to choose mob or
	/// boss bar textures, and OnGUI draws a small bar above the head for -1 and a wide bar at the
	/// top of the screen for 0 and above.
	/// </summary>
	public int boss = -1; // 0 = mini-boss, 1 = boss, 2 = super-boss
	
	/// <summary>
	/// Cached in Start; each numbered slot is an independent cooldown, and a startedTime entry of
	/// -1 is read as "slot idle, act now".
	/// </summary>
	Timer scriptTimer; 
	GameObject lightC;
	MessageDisplayOverHead scriptMessageHead;
	AudioPlayer scriptAudioPlayer;
	CorpsPieces scriptCorpsPieces;
	PNJ scriptPNJEnemi;
	PNJSkills scriptSkills;
	GameObject player;
	GameObject empoisoneur;
	GameObject poisonInst;
	
	public bool saved = true; // utilisé pour garder ou pas le pnj en mémoire
	
	public GameObject contener;
	public GameObject effetMort;
	public GameObject tpEffet;
	public GameObject icePrison;
	public GameObject etoilesStun;
	public GameObject poisonEffet;
	public bool footsteps = true;
	
	public string chapeau = string.Empty;
	GameObject icePrisonLinked;
	/// <summary>
	/// Freeze length in seconds, checked against Timer slot 3; 0 means not frozen. While it is
	/// above 0, TakeDamage skips the dodge roll.
	/// </summary>
	int frozen;
	bool ralentit;
	bool ralentitAVie;
	/// <summary>
	/// Immobilise length in seconds on Timer slot 9; 0 means inactive, and GiveEffect only starts a
	/// new one when it is 0.
	/// </summary>
	int immobilisation;
	int stun;
	/// <summary>
	/// Remaining poison ticks; each tick in Update costs 5 "Poison" damage and takes one off this
	/// count.
	/// </summary>
	int poisoned;
	public GameObject sang;
	
	public string nameOf;
	public string nameOfEn;
	
	public bool immobile;
	/// <summary>
	/// -1 keeps the default facing; any other value is applied by Start to an immobile NPC after
	/// its second wait.
	/// </summary>
	public int directionImmobile = -1;
	public int level = 1;
	public int experience;
	public int experienceMax = 100;
	public int life = 3;
	public int lifeMax = 3;
	public int armure;
	public int puissance = 1; // dégâts que le monstre infligera
	public int xpDrop = 5; // l'xp que le monstre dropera en crevant
	public bool canRepop;
	/// <summary>
	/// Spawn point captured in Start; a repopping dead NPC is moved back here.
	/// </summary>
	Vector3 initialCoords;
	public bool immuneToBomb;
	public bool immortel;
	
	/// <summary>
	/// Compared with Random.Range(0, 101), which returns 0 to 100; a value of 10 accepts rolls 0 to
	/// 10, 11 outcomes out of 101.
	/// </summary>
	public int chanceLoot; // (en % /100) la chance de drop des loots qui suivent... (ScrT1 : 10%)
	public string[] possibleLoots;
	public string[] hasToLoot;
	public int goldMin;
	public int goldMax;
	
	public string switchToAdd;
	
	// Fraction / Faction
	public bool playerFaction; // compagnon du joueur, en vérité utilisé si le pnj serait dans la faction des NPCs mais qu'il n'a rien a dire // !
	public bool npcFaction; // Gens du village
	public bool madNPCFaction; // NPCs fous
	public bool evilNPCFaction; // NPCs à la solde de Ivan
	public bool monsterFaction; // Monstres
	public bool passiveMonsterFaction; // Monstres passifs // init "neutral"

	public bool hatePlayer; // si true, il attaque directement les joueurs

	public int resFeu;
	public int resGlace;
	public int resEclair;

	public int esquive;

	/// <summary>
	/// Two bar textures taken from the player's StatsPlayer: index 0 is drawn at full width, index
	/// 1 is drawn scaled to life / lifeMax.
	/// </summary>
	Texture2D[] lifeEmptyFull;
	[HideInInspector]
	public bool canMove = true;
	/// <summary>
	/// Directions 0 down, 1 up, 2 right, 3 left, walked in order and wrapping back to the first
	/// entry.
	/// </summary>
	public int[] movePattern;
	int positionInPattern;
	public bool canAttack = true;
	[HideInInspector]
	public bool notActive;
	[HideInInspector]
	public bool temporaryNotActive;
	/// <summary>
	/// Each distinct non-trap attacker; Death splits xpDrop among them and OnCreatureDeath removes
	/// dead ones.
	/// </summary>
	GameObject[] expReceivers = new GameObject[0];

	[HideInInspector]
	public GameObject[] enemies;
	[HideInInspector]
	public Transform enemyAggro;
	public GameObject targetToFollow;
	public int limiteDistFollow = 10;

	/// <summary>
	/// Distance MoveToTarget keeps from an aggro target on the chosen axis; a value of exactly 11
	/// is treated as 9.
	/// </summary>
	public int distanceMaxEnnemi = 11;

	/// <summary>
	/// Starts at 1 (up) and is what Start passes to Look for a mobile NPC that is not restricted to
	/// horizontal moves.
	/// </summary>
	int directionLook = 1;
	[HideInInspector]
	public int direction;
	/// <summary>
	/// Speed restored after a temporary slow; LoseSpeedPermanently overwrites it.
	/// </summary>
	float initialSpeed;
	public float speed = 0.5f;
	public float vitesseRalentissement = 0.5f;
	int latenceMouvement;
	/// <summary>
	/// Wandering waits Random.Range(init - 2, init + 1) whole seconds between moves, so a value of
	/// 5 gives 3, 4 or 5.
	/// </summary>
	public int latenceMouvementInit;
	public float latenceAttaque = 5;

	public bool nonStopWalk;

	public GameObject attack;
	public GameObject idle;
	public GameObject walk;
	GameObject perceptionBox;
	GameObject attackBox;
	public Material leftWalk;
	public Material leftIdle;
	public Material leftAtk;
	public Material rightWalk;
	public Material rightIdle;
	public Material rightAtk;
	public Material downWalk;
	public Material downIdle;
	public Material downAtk;
	public Material upWalk;
	public Material upIdle;
	public Material upAtk;

	public bool horizontalOnly;
	public bool verticalOnly;

	public Texture2D atlasTexture;
	public Texture2D[] atlasTextures;

	// Déplacement selon la classe (compagnon)
	public bool restrictedToMage;
	public bool restrictedToArcher;
	public bool restrictedToKnight;

	public string[] switchNecessaire;
	public string[] switchInterdit;

	/// <summary>
	/// Paired French and English lines: PlayerPrefs "Language" 1 picks the unsuffixed array, any
	/// other value the En one.
	/// </summary>
	public string[] phraseAddEnemy = new string[0];
	public string[] phraseAddEnemyEn = new string[0];
	public string[] phraseZoneExtraction = new string[0];
	public string[] phraseZoneExtractionEn = new string[0];
	public string[] phraseMort = new string[0];
	public string[] phraseMortEn = new string[0];

	public GameObject[]	objectToEnableOnDeath;
	public GameObject[]	objectToDisableOnDeath;
	
	/// <summary>
	/// Steps taken so far in the current detour direction while the direct way to a target is
	/// blocked; a new detour is drawn when it is 0 or above 10.
	/// </summary>
	int nombreMouvementRandomFollow;
	int directionMouvementRandomFollow;
	[HideInInspector]
	public float destroyedAfterDeathTimer;

	/// <summary>
	/// Coroutine: the setup before the first yield runs at once, then it waits 0.2 s only when
	/// switch lists are set, then another 0.3 s before applying the immobile facing and the player
	/// fallback.
	/// </summary>
	public IEnumerator Start() 
	{
		if(audio)
			audio.rolloffMode = AudioRolloffMode.Linear;
		// Immortal NPCs and every living NPC except a mini-boss (boss 0) start at lifeMax; a
		// mini-boss keeps its serialized life.
		if(immortel || (boss != 0 && life > 0))
			life = lifeMax;
		initialCoords = transform.position;
		if(debug)
			Debug.Log("!!! " + transform.name + " est en mode debug, il est de ce fait invulnérable !!!");
		expReceivers = new GameObject[0];

		//// texture aléatoire (par défaut)
		if(atlasTextures.Length > 0)
		{
			atlasTexture = atlasTextures[Random.Range(0, atlasTextures.Length)];
			attack.renderer.material.mainTexture = atlasTexture;
			idle.renderer.material.mainTexture = atlasTexture;
			walk.renderer.material.mainTexture = atlasTexture;
			attack.renderer.material.mainTextureScale = new Vector2(1, 1);
			idle.renderer.material.mainTextureScale = new Vector2(1, 1);
			walk.renderer.material.mainTextureScale = new Vector2(1, 1);
			attack.renderer.material.mainTextureOffset = new Vector2(0, 0);
			idle.renderer.material.mainTextureOffset = new Vector2(0, 0);
			walk.renderer.material.mainTextureOffset = new Vector2(0, 0);
		}

		scriptMessageHead = (MessageDisplayOverHead) GetComponent(typeof(MessageDisplayOverHead));
		scriptAudioPlayer = (AudioPlayer) GetComponent(typeof(AudioPlayer));
		scriptCorpsPieces = (CorpsPieces) GetComponent(typeof(CorpsPieces));
		scriptSkills = (PNJSkills) GetComponent(typeof(PNJSkills));

		// This edits the shared material, so every object using that asset is affected;
		// OnApplicationQuit puts a single-cell tiling back in the editor.
		if(idle)
		{
			idle.renderer.sharedMaterial.mainTextureScale = new Vector2(1, 1);
			idle.renderer.sharedMaterial.mainTextureOffset = new Vector2(0, 0);
		}

		initialSpeed = speed;

		scriptTimer = (Timer) transform.gameObject.GetComponent("Timer");
		latenceMouvement = latenceMouvementInit;

		// nameOfEn
		if(nameOfEn == null || nameOfEn == string.Empty)
			nameOfEn = nameOf;

		// Children are matched by exact name; any that are missing stay null, and Look skips them.
		foreach(Transform child in transform)
		{
			if(child.name == "Perception")
				perceptionBox = child.gameObject;
			else if(child.name == "AttackBox")
				attackBox = child.gameObject;
			else if(child.name == "Lumière")
				lightC = child.gameObject;
		}

		// Without an atlas, PrepareMaterial may lock the NPC to one axis based on which direction
		// materials are assigned.
		if(!atlasTexture && !immobile)
			PrepareMaterial();

		// On regarde de bas en haut (-> le joueur, en 3/4 vue)
		if(!immobile)
		{
			if(horizontalOnly)
				Look(2);
			else
				Look(directionLook);
		}

		if(notActive)
		{
			Desactive();
			Undisplayed();
		}

		// A dead NPC that can repop has a 1 in 7 chance (Random.Range(0, 7) returning 0) of being
		// revived at its spawn point with full life.
		if(life <= 0 && canRepop)
		{
			int i = Random.Range(0, 7);
			if(i == 0)
			{
				transform.position = initialCoords;
				Activate();
				life = lifeMax;
			}
		}

		if(switchInterdit.Length > 0 || switchNecessaire.Length > 0)
		{
			yield return new WaitForSeconds(0.2f);

			// VerificationSwitches reads the player's Switches component, so the player is fetched
			// here before the check.
			player = GameObject.FindGameObjectWithTag("Player");
			if(Application.loadedLevelName != "MainMenu")
			{
				if(boss == -1)
					lifeEmptyFull = ((StatsPlayer) player.GetComponent(typeof(StatsPlayer))).mobEmptyFull;
				else
					lifeEmptyFull = ((StatsPlayer) player.GetComponent(typeof(StatsPlayer))).bossEmptyFull;
			}

			// A failed check hides the NPC through TempDesactive, which leaves notActive false and
			// temporaryNotActive true.
			if(!VerificationSwitches())
			{
				TempDesactive();
				Undisplayed();
			}
		}

		// chapeau aléatoire pour tout le monde :3
		if(Random.Range(0, 70) == 0 && chapeau != string.Empty)
		{
			string[] loots = hasToLoot;
			hasToLoot = new string[loots.Length +1];
			for(int i=0; i<loots.Length; i++)
				hasToLoot[i] = loots[i];
			hasToLoot[hasToLoot.Length -1] = chapeau;
		}

		yield return new WaitForSeconds(0.3f);

		if(immobile && directionImmobile != -1)
		{
			Look(directionImmobile);
			WalkAnimation();
		}

		// Fallback when Start skipped the switch block; in the MainMenu scene player stays null.
		if(!player && Application.loadedLevelName != "MainMenu")
		{
			player = GameObject.FindGameObjectWithTag("Player");
			if(boss == -1)
				lifeEmptyFull = ((StatsPlayer) player.GetComponent(typeof(StatsPlayer))).mobEmptyFull;
			else
				lifeEmptyFull = ((StatsPlayer) player.GetComponent(typeof(StatsPlayer))).bossEmptyFull;
		}
	}
		
	/// <summary>
	/// With no up or down idle material and no CorpsPieces, the NPC becomes horizontal only and
	/// faces 2 or 3 at random (the integer upper bound is exclusive); the vertical case mirrors
	/// this with 0 or 1.
	/// </summary>
	public virtual void PrepareMaterial()
	{
		if(!(bool) upIdle && !(bool) downIdle && !(bool) scriptCorpsPieces)
		{
			horizontalOnly = true;
			if(!immobile)
				Look(Random.Range(2, 4)); // horizontal
		}
		else if(!(bool) rightIdle && !(bool) leftIdle && !(bool) scriptCorpsPieces)
		{
			verticalOnly = true;
			if(!immobile)
				Look(Random.Range(0, 2)); // vertical
		}
	}
	
	/// <summary>
	/// Keeps the NPC when no restriction flag is set or when a set flag matches the given class
	/// code (0, 1 or 2 in flag order); any other case calls Desactive.
	/// </summary>
	public virtual void VerifyClass(int classeJoueur)
	{
		if(!restrictedToMage && !restrictedToArcher && !restrictedToKnight)
			return;
		if(restrictedToMage && classeJoueur == 0)
			return;
		if(restrictedToArcher && classeJoueur == 1)
			return;
		if(restrictedToKnight && classeJoueur == 2)
			return;

		Desactive();
	}

	/// <summary>
	/// Chooses one mode per tick by priority: chase enemies, follow targetToFollow, walk
	/// movePattern, else random wandering. Timer slot 0 gates each mode: when idle it starts the
	/// slot and acts, and once the cooldown elapses it sets the slot back to -1 so the next tick
	/// acts. Chasing and following recheck every 0.1 s; wandering waits latenceMouvement seconds.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// anti-bug
		float t = 0.1f;

		if(canMove && !immobile)
		{
			if(enemies.Length > 0) // si y'a au moins un ennemi.
			{
				if(scriptTimer.startedTime[0] == -1)
				{
					latenceMouvement = (int) t;
					scriptTimer.InitializeTimer(0);
					// Aggro runs first so that enemyAggro holds a target before MoveToTarget reads
					// it.
					Aggro();
					MoveToTarget(enemyAggro.transform); // on peut bouger si les conditions sont remplies
				}
				else if(scriptTimer.Cooldown(0, 0.1f))
					scriptTimer.startedTime[0] = -1;
			}
			else if(targetToFollow)
			{
				if(scriptTimer.startedTime[0] == -1)
				{
					scriptTimer.InitializeTimer(0);
					MoveToTarget(targetToFollow.transform); // on peut bouger si les conditions sont remplies
				}
				else if(scriptTimer.Cooldown(0, 0.1f))
					scriptTimer.startedTime[0] = -1;
			}
			else
			{
				if(movePattern.Length > 0)
				{
					if(scriptTimer.startedTime[0] == -1)
					{
						latenceMouvement = Random.Range(latenceMouvementInit-2, latenceMouvementInit+1);
						scriptTimer.InitializeTimer(0);
						MoveWithPattern();
					}
					else if(scriptTimer.Cooldown(0, latenceMouvement))
						scriptTimer.startedTime[0] = -1;
				}
				else
				{
					if(scriptTimer.startedTime[0] == -1)
					{
						latenceMouvement = Random.Range(latenceMouvementInit-2, latenceMouvementInit+1);
						scriptTimer.InitializeTimer(0);
						Move();
					}
					else if(scriptTimer.Cooldown(0, latenceMouvement))
						scriptTimer.startedTime[0] = -1;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs the status timers and the hit-flash fade each frame; FixedUpdate handles movement.
	/// </summary>
	public virtual void Update()
	{
		if(nonStopWalk)
			if(!animation.isPlaying && life > 0)
				if((bool) leftWalk || downWalk || atlasTexture)
					WalkAnimation();

		// Timer slot 3 was started by Freeze, so the freeze ends frozen seconds after it began.
		if(frozen > 0 && scriptTimer.Cooldown(3, frozen))
			Unfreeze();

		if(immobilisation > 0 && scriptTimer.Cooldown(9, immobilisation) && immobilisation != 0)
			Immobilisation(0);

		if(stun > 0 && scriptTimer.Cooldown(11, stun) && stun != 0)
			Stun(0);

		// A temporary slow lasts 3 seconds on Timer slot 6.
		if(ralentit && scriptTimer.Cooldown(6, 3))
		{
			scriptTimer.ReinitTimer(6);
			RestoreSpeed();
			ralentit = false;
		}

		// Every 2.5 s a tick deals 5 "Poison" damage credited to empoisoneur, so Poison(4) gives
		// four ticks over about 10 s; the effect object is removed a second after the last tick.
		if(poisoned > 0 && life > 0 && scriptTimer.Cooldown(8, 2.5f))
		{
			scriptTimer.ForceStartTimer(8);
			TakeDamage(5, "Poison", empoisoneur);
			poisoned--;
			if(poisoned <= 0)
				Destroy(poisonInst, 1);
		}

		// TakeDamage tints every child red; here each child's colour moves back toward white by 3
		// × deltaTime of the gap every frame.
		if(idle)
		{
			if(idle.renderer.material.color != new Color32(255, 255, 255, 255))
			{
				foreach(Transform child in transform)
				{
					if(child.renderer)
					{
						child.renderer.material.color = Color.Lerp(child.renderer.material.color, new Color32(255, 255, 255, 255), 3 * Time.deltaTime);
					}
				}
			}
		}
		else if(renderer)
			renderer.material.color = Color.Lerp(renderer.material.color, new Color32(255, 255, 255, 255), 3 * Time.deltaTime);
	}
	
	/// <summary>
	/// Casts 10 units straight down and chooses the step sound from substrings of the hit object's
	/// name; a miss or an unmatched name plays the stone step.
	/// </summary>
	public virtual void Footstep()
	{
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(transform.position, Vector3.down, out hit, 10f))
		{
			if(hit.transform.name.Contains("Grass") || hit.transform.name.Contains("grass") || hit.transform.name.Contains("Herbe") || hit.transform.name.Contains("herbe"))
				scriptAudioPlayer.PlaySound("GrassStep");
			else if(hit.transform.name.Contains("Bois") || hit.transform.name.Contains("bois") || hit.transform.name.Contains("Wood") || hit.transform.name.Contains("Wood") || hit.transform.name.Contains("Plancher") || hit.transform.name.Contains("plancher"))
				scriptAudioPlayer.PlaySound("WoodStep");
			else if(hit.transform.name.Contains("Dirt") || hit.transform.name.Contains("dirt"))
				scriptAudioPlayer.PlaySound("DirtStep");
			else if(hit.transform.name.Contains("Carpet") || hit.transform.name.Contains("carpet") || hit.transform.name.Contains("Moquette") || hit.transform.name.Contains("moquette"))
				scriptAudioPlayer.PlaySound("CarpetStep");
			else
				scriptAudioPlayer.PlaySound("StoneStep");
		}
		else
			scriptAudioPlayer.PlaySound("StoneStep");
	}
	
	public virtual void RestoreSpeed()
	{
		speed = initialSpeed;
	}
	
	public virtual void LoseSpeed()
	{
		speed = vitesseRalentissement;
	}

	public virtual void LoseSpeedPermanently()
	{
		speed = vitesseRalentissement;
		initialSpeed = speed;
	}
	
	/// <summary>
	/// Tries up to 10 random directions for one with no solid collider within 8 units; if all ten
	/// fail, the last direction tried is used anyway.
	/// </summary>
	public virtual void Move()
	{
		bool AbleToMoveToDirection = false;
		int nombreEssais = 0;

		while(!AbleToMoveToDirection && nombreEssais < 10)
		{
			direction = Random.Range(0, 4);
			AbleToMoveToDirection = CanMoveToDirection(direction);
			nombreEssais++;
		}

		Look(direction);
		StartCoroutine(Deplacement(direction));
	}

	/// <summary>
	/// Maps 0 to -z, 1 to +z, 2 to +x and 3 to -x, and casts 8 units that way; trigger colliders
	/// are ignored and any solid hit blocks.
	/// </summary>
	public virtual bool CanMoveToDirection(int dir)
	{
		RaycastHit[] hits = null;
		Vector3 vectorToCheck = new Vector3();
		if(dir == 0) // bas
			vectorToCheck = Vector3.back;
		else if(dir == 1) // haut
			vectorToCheck = Vector3.forward;
		else if(dir == 2) // droite
			vectorToCheck = Vector3.right;
		else if(dir == 3) // gauche
			vectorToCheck = Vector3.left;
		hits = Physics.RaycastAll(transform.position, vectorToCheck, 8);
		for(int i=0; i<hits.Length; i++)
			if(!hits[i].collider.isTrigger)
				return false;
		return true;
	}
	
	/// <summary>
	/// Steps along movePattern one entry per call and wraps the index to 0 after the last entry.
	/// </summary>
	public virtual void MoveWithPattern()
	{
		direction = movePattern[positionInPattern];
		Look(direction);
		StartCoroutine(Deplacement(direction));
		
		if(positionInPattern < movePattern.Length -1)
			positionInPattern++;
		else
			positionInPattern = 0;
	}
	
	/// <summary>
	/// Chooses the x or z axis at random and steps toward the target only while it is farther than
	/// the keep distance on that axis. Example with distance 9: target x 0 and NPC x 12 gives 0 + 9
	/// &lt; 12, so the NPC moves left; at NPC x 5 neither test holds and it falls back to
	/// wandering.
	/// </summary>
	public virtual void MoveToTarget(Transform target)
	{
		bool ableToMoveToDirection = false;
		bool isToMoveToDirection = false;

		float distance = 0;

		// The aggro target's distance takes precedence; an aggro target that has gone inactive is
		// dropped and no move happens this tick.
		if(enemyAggro)
		{
			distance = distanceMaxEnnemi;
			if(scriptPNJEnemi)
				if(scriptPNJEnemi.notActive || scriptPNJEnemi.temporaryNotActive)
				{
					RemoveFromEnemies(enemyAggro.gameObject);
					return;
				}
		}
		else if(targetToFollow)
		{
			distance = limiteDistFollow;
		}

		if(distance == 11)
			distance = 9;

		int rand = Random.Range(0, 2);
		if(target)
		{
			if(rand == 0) // x
			{
				if(target.position.x + distance < transform.position.x) // esquiver dans le même sens de l'ennemi
				{
					direction = 3; // gauche
					ableToMoveToDirection = CanMoveToDirection(direction);
					isToMoveToDirection = true;
				}
				else if(target.position.x - distance > transform.position.x) // idem
				{
					direction = 2; // droite
					ableToMoveToDirection = CanMoveToDirection(direction);
					isToMoveToDirection = true;
				}
			}
			else // z
			{
				if(target.position.z + distance < transform.position.z) // esquiver dans le même sens de l'ennemi
				{
					direction = 0; // bas
					ableToMoveToDirection = CanMoveToDirection(direction);
					isToMoveToDirection = true;
				}
				else if(target.position.z - distance > transform.position.z)  // idem
				{
					direction = 1; // haut
					ableToMoveToDirection = CanMoveToDirection(direction);
					isToMoveToDirection = true;
				}
			}
		}
		if(isToMoveToDirection && ableToMoveToDirection != false)
		{
			Look(direction);
			StartCoroutine(Deplacement(direction));
		}
		else if(isToMoveToDirection && ableToMoveToDirection == false)
		{
			if(nombreMouvementRandomFollow > 10 || nombreMouvementRandomFollow == 0)
			{
				int[] directionPossible;
				if(direction == 0) // bas
				{
					directionPossible = new int[] { 1, 2, 3 };
					direction = directionPossible[Random.Range(0, directionPossible.Length)];
					if(!CanMoveToDirection(direction))
						return;
				}
				else if(direction == 1) // haut
				{
					directionPossible = new int[] { 0, 2, 3 };
					direction = directionPossible[Random.Range(0, directionPossible.Length)];
					if(!CanMoveToDirection(direction))
						return;
				}
				else if(direction == 2) // droite
				{
					directionPossible = new int[] { 0, 1, 3 };
					direction = directionPossible[Random.Range(0, directionPossible.Length)];
					if(!CanMoveToDirection(direction))
						return;
				}
				else if(direction == 3) // gauche
				{
					directionPossible = new int[] { 0, 1, 2 };						
					direction = directionPossible[Random.Range(0, directionPossible.Length)];
					if(!CanMoveToDirection(direction))
						return;
				}

				directionMouvementRandomFollow = direction;
				nombreMouvementRandomFollow = 0;
			}
			else
			{
				direction = directionMouvementRandomFollow;
			}

			Look(direction);
			StartCoroutine(Deplacement(direction));
			nombreMouvementRandomFollow++;
		}
		else if(!isToMoveToDirection)
		{
			if(scriptTimer.startedTime[4] == -1)
			{
				latenceMouvement = Random.Range(latenceMouvementInit-2, latenceMouvementInit+1);
				scriptTimer.InitializeTimer(4);
				Look(direction);
				Move();
			}
			else if(scriptTimer.Cooldown(4, latenceMouvement))
				scriptTimer.startedTime[4] = -1;
		}
	}
	
	/// <summary>
	/// Only a negative life stops turning. A direction ruled out by horizontalOnly or verticalOnly
	/// leaves the facing unchanged. Each accepted direction sets the perception and attack box yaw,
	/// the visuals and the light's x offset, and records directionLook.
	/// </summary>
	public virtual void Look(int direction)
	{
		if(life < 0)
			return;

		// Atlas path: SetTexture takes (column, row) with row 1 idle, 2 walk, 3 attack; columns
		// are 1 up, 2 down, 3 left, 4 right, and attack cells are twice as wide.
		if((bool) atlasTexture)
		{
			if(direction == 3 && !verticalOnly)
			{
				if(perceptionBox)
				{
					int a = -90;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 0;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				SetTexture(idle, new Vector2(3, 1), new Vector2(0.125f, 0.25f));
				SetTexture(walk, new Vector2(3, 2), new Vector2(0.125f, 0.25f));
				SetTexture(attack, new Vector2(3, 3), new Vector2(0.25f, 0.25f));
				if(lightC)
				{
					float z = -5.602595f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 2 && !verticalOnly)
			{
				if(perceptionBox)
				{
					int a = 90;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 180;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				SetTexture(idle, new Vector2(4, 1), new Vector2(0.125f, 0.25f));
				SetTexture(walk, new Vector2(4, 2), new Vector2(0.125f, 0.25f));
				SetTexture(attack, new Vector2(4, 3), new Vector2(0.25f, 0.25f));
				if(lightC)
				{
					float z = 3.115433f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 0 && !horizontalOnly)
			{
				if(perceptionBox)
				{
					int a = 180;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = -90;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				SetTexture(idle, new Vector2(2, 1), new Vector2(0.125f, 0.25f));
				SetTexture(walk, new Vector2(2, 2), new Vector2(0.125f, 0.25f));
				SetTexture(attack, new Vector2(2, 3), new Vector2(0.25f, 0.25f));
				if(lightC)
				{
					float z = 3.115433f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 1 && !horizontalOnly)
			{
				if(perceptionBox)
				{
					int a = 0;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 90;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				SetTexture(idle, new Vector2(1, 1), new Vector2(0.125f, 0.25f));
				SetTexture(walk, new Vector2(1, 2), new Vector2(0.125f, 0.25f));
				SetTexture(attack, new Vector2(1, 3), new Vector2(0.25f, 0.25f));
				if(lightC)
				{
					float z = -5.602595f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
		}
		else
		{
			// The material path recomputes the axis restriction on every call from which idle
			// materials are assigned.
			if(!(bool) upIdle && !(bool) downIdle && !(bool) scriptCorpsPieces)
				horizontalOnly = true;
			else if(!(bool) rightIdle && !(bool) leftIdle && !(bool) scriptCorpsPieces)
				verticalOnly = true;

			if(direction == 3 && !verticalOnly)
			{
				if(perceptionBox)
				{
					int a = -90;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 0;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				if(!scriptCorpsPieces)
				{
					walk.renderer.material = leftWalk;
					idle.renderer.material = leftIdle;
					attack.renderer.material = leftAtk;
				}
				if(lightC)
				{
					float z = -5.602595f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 2 && !verticalOnly)
			{
				if(perceptionBox)
				{
					int a = 90;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 180;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				if(!scriptCorpsPieces)
				{
					walk.renderer.material = rightWalk;
					idle.renderer.material = rightIdle;
					attack.renderer.material = rightAtk;
				}
				if(lightC)
				{
					float z = 3.115433f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 0 && !horizontalOnly)
			{
				if(perceptionBox)
				{
					int a = 180;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = -90;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				if(!scriptCorpsPieces)
				{
					// When there is no down walk material, the down idle material is used for
					// walking.
					if(downWalk) walk.renderer.material = downWalk; else walk.renderer.material = downIdle;
					if(downIdle) idle.renderer.material = downIdle;
					attack.renderer.material = downAtk;
				}
				if(lightC)
				{
					float z = 3.115433f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			else if(direction == 1 && !horizontalOnly)
			{
				if(perceptionBox)
				{
					int a = 0;
					Vector3 v = perceptionBox.transform.eulerAngles;
					v.y = a;
					perceptionBox.transform.eulerAngles = v;
				}
				if(attackBox)
				{
					int a = 90;
					Vector3 v = attackBox.transform.eulerAngles;
					v.y = a;
					attackBox.transform.eulerAngles = v;
				}
				if(!scriptCorpsPieces)
				{
					if(upWalk) walk.renderer.material = upWalk; else walk.renderer.material = upIdle;
					idle.renderer.material = upIdle;
					attack.renderer.material = upAtk;
				}
				if(lightC)
				{
					float z = -5.602595f;
					Vector3 vector = lightC.transform.localPosition;
					vector.x = z;
					lightC.transform.localPosition = vector;
				}
				directionLook = direction;
			}
			// CorpsPieces numbers directions differently: 0 becomes 3, 1 becomes 0, 3 becomes 1,
			// and 2 stays 2.
			if(scriptCorpsPieces)
			{
				if(direction == 0)
					direction = 3;
				else if(direction == 1)
					direction = 0;
				else if(direction == 3)
					direction = 1;
				scriptCorpsPieces.Look(direction);
			}
		}
	}

	/// <summary>
	/// Moves in 8 steps 0.1 s apart through the rigidbody, each of 0.015 × speed × 63 units; speed
	/// 0.5 gives 0.4725 per step and about 3.78 in all. The walk stops at the next step once
	/// canMove turns false.
	/// </summary>
	public virtual IEnumerator Deplacement(int direction)
	{
		int toursBoucle = 0;
		if(!animation.isPlaying)
			if(rightWalk || downWalk || atlasTexture)
				WalkAnimation();

		int n = 8;
		if(enemyAggro || targetToFollow)
			n = 8;

		if(direction == 3)
		{
			for(toursBoucle=0; toursBoucle<n; toursBoucle++)
			{
				if(!canMove)
					yield break;
				yield return new WaitForSeconds(0.1f);

				rigidbody.MovePosition(rigidbody.position + new Vector3(0.015f * -(speed * 63), 0, 0));
			}
		}
		else if(direction == 2)
		{
			for(toursBoucle=0; toursBoucle<n; toursBoucle++)
			{
				if(!canMove)
					yield break;
				yield return new WaitForSeconds(0.1f);

				rigidbody.MovePosition(rigidbody.position + new Vector3(0.015f * (speed * 63), 0, 0));
			}
		}
		else if(direction == 0)
		{
			for(toursBoucle=0; toursBoucle<n; toursBoucle++)
			{
				if(!canMove)
					yield break;
				yield return new WaitForSeconds(0.1f);
				rigidbody.MovePosition(rigidbody.position + new Vector3(0, 0, 0.015f * -(speed * 63)));
			}
		}
		else if(direction == 1)
		{
			for(toursBoucle=0; toursBoucle<n; toursBoucle++)
			{
				if(!canMove)
					yield break;
				yield return new WaitForSeconds(0.1f);
				rigidbody.MovePosition(rigidbody.position + new Vector3(0, 0, 0.015f * (speed * 63)));
			}
		}
		
		if(!animation.isPlaying)
			if(rightWalk || atlasTexture)
				WalkAnimation();
	}
	
	/// <summary>
	/// Plays a footstep sound on each call when footsteps are on, then the walk clip at speed 5;
	/// the clip name depends on CorpsPieces.
	/// </summary>
	public virtual void WalkAnimation()
	{
		if(scriptAudioPlayer && footsteps)
			Footstep();
		if(scriptCorpsPieces)
		{
			animation["NewWalk"].speed = 5;
			animation.Play("NewWalk");
		}
		else
		{
			animation["Walk"].speed = 5;
			animation.Play("Walk");
		}
	}
	
	/// <summary>
	/// Without CorpsPieces, the attack clip plays only when a right attack material or an atlas
	/// exists.
	/// </summary>
	public virtual void AttackAnimation()
	{
		if(scriptCorpsPieces)
		{
			animation["NewAtk"].speed = 5;
			animation.Play("NewAtk");
		}
		else if(rightAtk != null || atlasTexture)
		{
			animation["Attack"].speed = 3;
			animation.Play("Attack");
		}
	}
	
	// les puissances sont des int, les gens blaguaient bien peu mdr, au temps pour moi qui suis bien budget :x
	public virtual void TakeDamage(int puissance, string type, GameObject lanceur) // string type = normal, feu, glace, éclair
	{
		// For these boss components with numBoss 0, the hit is credited to the cached player
		// whatever lanceur was passed.
		if((BossPlantePatterns) GetComponent(typeof(BossPlantePatterns)))
		{
			if(((BossPlantePatterns) GetComponent(typeof(BossPlantePatterns))).numBoss == 0)
				lanceur = player;
		}
		else if((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern)))
		{
			if(((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern))).numBoss == 0)
				lanceur = player;
		}

		// Traps never earn experience or become enemies; other attackers are recorded before the
		// early exits, so even a zero or post-death hit registers them.
		if(lanceur && !(Trap) lanceur.GetComponent(typeof(Trap)))
		{
			AddExpReceiver(lanceur);
			StartCoroutine(AddToEnemies(lanceur));
		}

		// Language 1 selects the French messages below; any other value selects English.
		int langue = PlayerPrefs.GetInt("Language", 0);

		if(life <= 0)
		return;
		if(puissance == 0)
		return;

		int verifEsquive;
		string messageAAfficher;
		// Random.Range(0, 31) returns 0 to 30, so esquive 3 dodges 3 rolls out of 31, about 9.7%;
		// frozen targets and "Precise" hits never dodge.
		verifEsquive = Random.Range(0, 31);
		if(verifEsquive < esquive && frozen == 0 && type != "Precise")
		{
			if(langue == 1)
				messageAAfficher = "Esquive";
			else
				messageAAfficher = "Dodge";
			scriptMessageHead.DisplayText(messageAAfficher + "[Color:red]");

			// A dodge still turns a passive monster hostile.
			if(passiveMonsterFaction)
				hatePlayer = true;
		}
		else
		{
			// Resistances are subtracted as is, so a negative resistance, such as the -1 from
			// "Resi-1", adds damage.
			if(type == "Feu")
				puissance -= resFeu;
			else if(type == "Glace")
				puissance -= resGlace;
			else if(type == "Eclair")
				puissance -= resEclair;

			// An empty type takes full armour and any named type takes armour / 3 in integer
			// division. Example: 10 "Feu" damage with resFeu 2 and armour 7 gives 10 - 2 - 2 = 6.
			if(type == string.Empty)
				puissance -= armure;
			else
				puissance -= armure / 3;

			// "Resist" appears only for exactly 0; negative results are clamped to 0 afterwards
			// without a message.
			if(puissance == 0)
			{
				if(langue == 1)
					scriptMessageHead.DisplayText("Résiste");
				else
					scriptMessageHead.DisplayText("Resist");
			}

			// Any hit that is not dodged breaks a freeze, even when it deals 0 damage.
			if(frozen > 0)
				Unfreeze();

			if(puissance < 0)
				puissance = 0;
			
			life -= puissance;

			// Repeat calls are harmless because AddToEnemies stops when the attacker is already
			// listed.
			if(lanceur != null && life > 0)
			{
				if(passiveMonsterFaction && lanceur.GetComponent("StatsPlayer"))
					hatePlayer = true;
				StartCoroutine(AddToEnemies(lanceur));
			}
			if(puissance > 0)
			{
				messageAAfficher = "- " + puissance;
				// The killing blow is shown at a fixed position because Death deactivates or hides
				// the NPC.
				if(life <= 0)
				{
					Death(lanceur);
					scriptMessageHead.DisplayTextFixedPosition(messageAAfficher);
				}
				else
					scriptMessageHead.DisplayText(messageAAfficher);
			}
			
			// Poison ticks spawn no blood; the decal is placed 0.15 to 0.2 units up.
			if(sang && puissance != 0 && type != "Poison")
			{
				GameObject i;
				i = Instantiate(sang, transform.position, transform.rotation) as GameObject;
				float y = Random.Range(0.05f, 0.1f);
				Vector3 vector = i.transform.position;
				vector.y = 0.1f + y;
				i.transform.position = vector;
			}

			foreach(Transform child in transform)
			{
				if(child.renderer)
					child.renderer.material.color = new Color32(255, 50, 50, 255);
			}
		}
	}
	
	/// <summary>
	/// Effects are keyed by name. Gel, Debuff and Resi-1 need an exact match, while the
	/// Ralentissement, Immobilisation and Stun checks look for substrings, so one string can carry
	/// several of them.
	/// </summary>
	public virtual void GiveEffect(string effet)
	{
		string messageAAfficher = null;
		int rand = 0;
		int langue = PlayerPrefs.GetInt("Language", 0);
		
		if(effet == "Gel" && frozen == 0)
		{
			if(resGlace > 0)
			{
				// With resGlace 3 the roll is Random.Range(0, 8), so 1 in 8 resists. From 11
				// upward the range is empty, Unity returns the minimum 0, and the freeze is always
				// resisted.
				rand = Random.Range(0, 11 - resGlace);
				if(rand != 0)
					Freeze(10);
				else
				{
					if(langue == 1)
						messageAAfficher = "Résiste !";
					else
						messageAAfficher = "Resists !";
					scriptMessageHead.DisplayText(messageAAfficher);
				}
			}
			else 
				Freeze(10);
		}
		else if(effet == "Debuff")
		{
			// With resEclair 0 the roll covers 0 to 11, so 11 in 12 calls apply Debuff.
			rand = Random.Range(0, 12 - resEclair);
			if(rand != 0)
				Debuff();
		}
		else if(effet == "Resi-1")
		{
			if(resFeu > -1)
				resFeu = -1;

			if(resGlace > -1)
				resGlace = -1;

			if(resEclair > -1)
				resEclair = -1;

			if(langue == 1)
				messageAAfficher = "Chute de Tension !";
			else
				messageAAfficher = "High Voltage !";
			scriptMessageHead.DisplayText(messageAAfficher);
		}

		// "RalentissementAVie" also contains "Ralentissement", so it is excluded here to keep the
		// permanent slow from also starting the 3-second one.
		if(effet.Contains("Ralentissement") && !effet.Contains("RalentissementAVie") && !ralentit)
		{
			ralentit = true;
			scriptTimer.InitializeTimer(6);
			LoseSpeed();

			if(langue == 1)
				messageAAfficher = "Ralenti !";
			else
				messageAAfficher = "Slowed down !";

			scriptMessageHead.DisplayText(messageAAfficher);
		}

		if(effet.Contains("RalentissementAVie") && !ralentitAVie)
		{
			ralentitAVie = true;
			LoseSpeedPermanently();

			if(langue == 1)
				messageAAfficher = "Ralenti à vie !";
			else
				messageAAfficher = "Slowed down for life !";

			scriptMessageHead.DisplayText(messageAAfficher);
		}

		// Both effects last 3 seconds and are not refreshed while already running.
		if(effet.Contains("Immobilisation") && immobilisation == 0)
			Immobilisation(3);
		if(effet.Contains("Stun") && stun == 0)
			Stun(3);
	}

	/// <summary>
	/// Ticks are added and Timer slot 8 restarted on every call to a living NPC. The effect object
	/// and "Poisoned" message appear only when the NPC was not already poisoned and a poisonEffet
	/// prefab is set; without one the message reads "Immune".
	/// </summary>
	public virtual void Poison(int duree, GameObject lanceur)
	{
		int langue = PlayerPrefs.GetInt("Language", 0);
		
		if(life <= 0)
			return;
		if(poisoned <= 0)
			if(poisonEffet)
			{
				poisoned = 0;
				string str;
				if(langue == 1)
					str = "Empoisonné !";
				else
					str = "Poisoned !";
				scriptMessageHead.DisplayText(str);
				poisonInst = Instantiate(poisonEffet, transform.position, Quaternion.identity) as GameObject;
				poisonInst.transform.parent = transform;
				int i = 180;
				Vector3 vector = poisonInst.transform.eulerAngles;
				vector.y = i;
				poisonInst.transform.eulerAngles = vector;
			}
			else
				if(langue == 1)
					scriptMessageHead.DisplayText("Immunisé");
				else
					scriptMessageHead.DisplayText("Immune");
		// Re-poisoning stacks onto the remaining ticks, and later ticks are credited to the newest
		// caster.
		poisoned += duree;
		scriptTimer.InitializeTimer(8);
		empoisoneur = lanceur;
	}
	
	/// <summary>
	/// Locks movement, attacks and skills, and spawns an ice prison 1 unit wider than the NPC on x
	/// and z, turned 180° and raised by 1; Update calls Unfreeze when slot 3 reaches the duration.
	/// </summary>
	public virtual void Freeze(int duree)
	{
		if(life <= 0)
			return;
		rigidbody.isKinematic = true;
		canMove = false;
		canAttack = false;
		if(scriptSkills)
			scriptSkills.canShoot = false;
		frozen = duree;
		icePrisonLinked = Instantiate(icePrison, transform.position, Quaternion.identity) as GameObject;
		float t = transform.localScale.x + 1;
		Vector3 scale = icePrisonLinked.transform.localScale;
		scale.x = t;
		icePrisonLinked.transform.localScale = scale;
		t = transform.localScale.z + 1;
		scale = icePrisonLinked.transform.localScale;
		scale.z = t;
		icePrisonLinked.transform.localScale = scale;
		int i = 180;
		Vector3 v = icePrisonLinked.transform.eulerAngles;
		v.y = i;
		icePrisonLinked.transform.eulerAngles = v;
		float y = transform.position.y + 1;
		Vector3 vector = icePrisonLinked.transform.position;
		vector.y = y;
		icePrisonLinked.transform.position = vector;

		scriptTimer.InitializeTimer(3);
	}
	
	/// <summary>
	/// The prison is destroyed even after death. Movement returns only when neither immobilise nor
	/// stun is active, and skills only when not stunned, so overlapping effects don't release each
	/// other.
	/// </summary>
	public virtual void Unfreeze()
	{
		if(icePrisonLinked)
			Destroy(icePrisonLinked);
		if(life <= 0)
			return;
		if(immobilisation == 0 && stun == 0)
		{
			rigidbody.isKinematic = false;
			canMove = true;
		}
		canAttack = true;
		if(scriptSkills && stun == 0)
			scriptSkills.canShoot = true;
		frozen = 0;
		
		scriptTimer.ReinitTimer(3);
	}
	
	/// <summary>
	/// A duration above 0 starts a lock on Timer slot 9; 0 ends it and restores movement only if
	/// the NPC is neither frozen nor stunned.
	/// </summary>
	public virtual void Immobilisation(int duree)
	{
		if(life <= 0)
			return;

		if(duree > 0)
		{
			rigidbody.isKinematic = true;
			canMove = false;
			immobilisation = duree;
			scriptTimer.InitializeTimer(9);
		}
		else
		{
			if(frozen == 0 && stun == 0)
			{
				rigidbody.isKinematic = false;
				canMove = true;
			}
			immobilisation = 0;
			scriptTimer.ReinitTimer(9);
		}
	}
	
	/// <summary>
	/// Starts or ends a stun on Timer slot 11. The star effect is parented to the NPC, offset 5 on
	/// z and 1 on y, and removed after the duration; ending restores movement only without freeze
	/// or immobilise, and skills only without freeze.
	/// </summary>
	public virtual void Stun(int duree)
	{
		if(life <= 0)
		return;
		
		if(duree > 0)
		{
			if(etoilesStun)
			{
				GameObject stunEffet = Instantiate(etoilesStun, transform.position, Quaternion.identity) as GameObject;
				stunEffet.transform.parent = transform;
				float z = stunEffet.transform.position.z + 5;
				Vector3 vector = stunEffet.transform.position;
				vector.z = z;
				stunEffet.transform.position = vector;
				float y = stunEffet.transform.position.y + 1;
				vector = stunEffet.transform.position;
				vector.y = y;
				stunEffet.transform.position = vector;
				int i = 180;
				vector = stunEffet.transform.localEulerAngles;
				vector.y = i;
				stunEffet.transform.localEulerAngles = vector;
				int a = -90;
				vector = stunEffet.transform.localEulerAngles;
				vector.x = a;
				stunEffet.transform.localEulerAngles = vector;
				Destroy(stunEffet, duree);
			}

			rigidbody.isKinematic = true;
			canAttack = false;
			if(scriptSkills)
				scriptSkills.canShoot = false;
			canMove = false;
			stun = duree;
			scriptTimer.InitializeTimer(11);
		}
		else
		{
			if(frozen == 0 && immobilisation == 0)
			{
				rigidbody.isKinematic = false;
				canMove = true;
			}
			canAttack = true;
			if(scriptSkills && frozen == 0)
				scriptSkills.canShoot = true;
			stun = 0;
			scriptTimer.ReinitTimer(11);
		}
	}
	
	/// <summary>
	/// Each resistance drops by 1 when it is positive or on a 1 in 15 roll, so it can fall below
	/// zero. Power loses 2 only above 1, max life loses 1 only above 2, armour loses 1 only above
	/// 0, but each message shows whenever its roll hits.
	/// </summary>
	public virtual void Debuff()
	{
		int langue = PlayerPrefs.GetInt("Language", 0);
		int rand = Random.Range(0, 15);
		string str;
		
		if(rand == 0 || resGlace > 0)
		{
			resGlace--;
			if(langue == 1)
				str = "-1 résistance au froid";
			else
				str = "-1 ice resitance";
			scriptMessageHead.DisplayText(str);
		}
		rand = Random.Range(0, 15);
		if(rand == 0 || resEclair > 0)
		{
			resEclair--;
			if(langue == 1)
				str = "-1 résistance électrique";
			else
				str = "-1 electricity resitance";
			scriptMessageHead.DisplayText(str);
		}
		rand = Random.Range(0, 15);
		if(rand == 0 || resFeu > 0)
		{
			resFeu--;
			if(langue == 1)
				str = "-1 résistance au feu";
			else
				str = "-1 fire resitance";
			scriptMessageHead.DisplayText(str);
		}
		rand = Random.Range(0, 15);
		if(rand == 0)
		{
			if(puissance > 1)
				puissance -= 2;
			if(langue == 1)
				scriptMessageHead.DisplayText("-2 puissance");
			else
				scriptMessageHead.DisplayText("-2 power");
		}
		rand = Random.Range(0, 20);
		if(rand == 0)
		{
			if(lifeMax > 2)
			{
				lifeMax -= 1;
				if(life > lifeMax)
					life = lifeMax;
			}
			if(langue == 1)
				scriptMessageHead.DisplayText("-1 vie max");
			else
				scriptMessageHead.DisplayText("-1 life max");
		}
		rand = Random.Range(0, 20);
		if(rand == 0)
		{
			if(armure > 0)
				armure -= 1;
			if(langue == 1)
				scriptMessageHead.DisplayText("-1 armure");
			else
				scriptMessageHead.DisplayText("-1 armor");
		}
	}
		
	/// <summary>
	/// Adds 50 to the threshold, then a coin flip grants +10 max life or +2 power, then heals
	/// fully.
	/// </summary>
	public virtual void LevelUp()
	{
		level++;
		experienceMax += 50;
		int i = Random.Range(0, 2);
		if(i == 0)
			lifeMax += 10;
		else if(i == 1)
			puissance += 2;
		life = lifeMax;
	}

	/// <summary>
	/// At most one level per call and the surplus carries over: 90/100 plus 30 gives 20 toward the
	/// new 150.
	/// </summary>
	public virtual void GetXP(int amount)
	{
		if(amount == 0)
			return;

		experience += amount;
		string messageAAfficher = "+ " + amount + " XP";
		scriptMessageHead.DisplayText(messageAAfficher);

		if(experience >= experienceMax)
		{
			experience -= experienceMax;
			LevelUp();
			messageAAfficher = "Level Up !";
			scriptMessageHead.DisplayText(messageAAfficher);
		}
	}
	
	/// <summary>
	/// When slot 1 is idle it picks a random enemy and starts the slot; once 10 s pass it picks
	/// again and resets the slot. It needs a non-empty enemies array, which FixedUpdate checks
	/// first.
	/// </summary>
	public virtual void Aggro()
	{
		int rand = 0;
		if(scriptTimer.startedTime[1] == -1)
		{
			rand = Random.Range(0, enemies.Length);
			scriptTimer.InitializeTimer(1);
			enemyAggro = enemies[rand].transform;
			scriptPNJEnemi = (PNJ) enemyAggro.GetComponent(typeof(PNJ));
		}
		else if(scriptTimer.Cooldown(1, 10))
		{
			rand = Random.Range(0, enemies.Length);
			scriptTimer.startedTime[1] = -1;
			enemyAggro = enemies[rand].transform;
			scriptPNJEnemi = (PNJ) enemyAggro.GetComponent(typeof(PNJ));
		}
	}
	
	/// <summary>
	/// Debug NPCs never attack, and inactive targets are removed instead of hit. Any target not
	/// tagged "Player" is assumed to carry a PNJ.
	/// </summary>
	public virtual void Attack(GameObject cible)
	{
		if(debug)
			return;

		scriptPNJEnemi = (PNJ) cible.GetComponent(typeof(PNJ));
		if(scriptPNJEnemi)
			if(scriptPNJEnemi.notActive || scriptPNJEnemi.temporaryNotActive)
			{
				RemoveFromEnemies(cible);
				return;
			}
		if(!canAttack)
			return;

		AttackAnimation();

		if(cible.tag != "Player")
			scriptPNJEnemi.TakeDamage(puissance, "Normal", gameObject);
		else
			((StatsPlayer) cible.GetComponent(typeof(StatsPlayer))).TakeDamage(puissance, "Normal", gameObject);
	}

	/// <summary>
	/// Immortal NPCs only heal. Otherwise, in order: trigger a lever, toggle the linked objects,
	/// tell every "Creature" object, share experience, set switches, drop loot, then play the
	/// effects and lines and deactivate.
	/// </summary>
	public virtual void Death(GameObject lanceur)
	{
		if(immortel)
			life = lifeMax;
		else
		{
			GameObject[] enemys = GameObject.FindGameObjectsWithTag("Creature");
			Levier levierScript = (Levier) GetComponent(typeof(Levier));
			if(levierScript)
			{
				// The lever is activated even if disabled, then its previous enabled state is
				// restored.
				bool ec = levierScript.enabled;
				levierScript.enabled = true;
				levierScript.Activate();
				levierScript.enabled = ec;
			}

			int i = 0;
			for(;i < objectToEnableOnDeath.Length; i++)
				objectToEnableOnDeath[i].SetActive(true);
			for(i=0;i<objectToDisableOnDeath.Length;i++)
				objectToDisableOnDeath[i].SetActive(false);

			foreach(GameObject enemy in enemys)
			{
				// Receivers handle this in OnCreatureDeath, which drops the dead creature from
				// their enemy and experience lists.
				enemy.SendMessage("OnCreatureDeath", gameObject, SendMessageOptions.DontRequireReceiver);
			}

			if((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern)))
				((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern))).OnDeath();

			if(expReceivers.Length > 0)
			{
				for(i=0; i<expReceivers.Length; i++)
				{
					// xpDrop / Length is integer division before the float, so the ceiling never
					// rounds up. The killer gets a double share when there are several receivers:
					// xpDrop 5 with 2 receivers gives the killer 4 and the other 2, while a lone
					// receiver gets 5.
					float d = xpDrop / expReceivers.Length;
					if(expReceivers[i] == lanceur && expReceivers.Length > 1)
						d += xpDrop / expReceivers.Length;
					int xp = Mathf.CeilToInt(d);
					PNJ scriptPNJ = (PNJ) expReceivers[i].GetComponent(typeof(PNJ));
					if((StatsPlayer)expReceivers[i].GetComponent(typeof(StatsPlayer)))
						((StatsPlayer)expReceivers[i].GetComponent(typeof(StatsPlayer))).GetXP(xp);
					else if(scriptPNJ)
					{
						// A receiver named "Fluffy" also passes the same amount to the player.
						if(scriptPNJ.nameOf == "Fluffy")
							((StatsPlayer) player.GetComponent(typeof(StatsPlayer))).GetXP(xp);
						scriptPNJ.GetXP(xp);
					}
				}
			}
	
			if(GetComponent("MultiCreature"))
				((MultiCreature) GetComponent("MultiCreature")).SetSwitches();

			if(contener)
			{
				// loot
				if(possibleLoots.Length > 0 || hasToLoot.Length > 0 || goldMax > 0 || chapeau != string.Empty)
				{
					// A non-empty hasToLoot always drops; otherwise rolls of 0 to chanceLoot out
					// of 0 to 100 drop.
					int r = Random.Range(0, 101);
					if(r <= chanceLoot || hasToLoot.Length > 0)
						Loot();
				}
			}

			if(switchToAdd != null && switchToAdd != string.Empty)
				((Switches) player.GetComponent("Switches")).AddSwitch(switchToAdd);

			if(effetMort)
			{
				GameObject death = Instantiate(effetMort, transform.position, Quaternion.identity) as GameObject;
				int b = 180;
				Vector3 vector = death.transform.eulerAngles;
				vector.y = b;
				death.transform.eulerAngles = vector;
				Destroy(death, 5);
			}

			// Every line of the matching language is shown in quotes through the root object's
			// display.
			if(phraseMort.Length > 0)
			{
				if(PlayerPrefs.GetInt("Language", 0) == 1)
					for(i=0; i<phraseMort.Length; i++)
						((MessageDisplayOverHead) transform.root.GetComponent(typeof(MessageDisplayOverHead))).DisplayTextFixedPosition("\"" + phraseMort[i] + "\"");
				else
					for(i=0; i<phraseMortEn.Length; i++)
						((MessageDisplayOverHead) transform.root.GetComponent(typeof(MessageDisplayOverHead))).DisplayTextFixedPosition("\"" + phraseMortEn[i] + "\"");
			}
			if(poisonInst)
				Destroy(poisonInst, 1);

			// Atlas NPCs stay on screen as a corpse cell; others are hidden by Desactive.
			if(atlasTexture)
			{
				DesactiveButStillDisplay();
				DisplayCorpse();
			}
			else
				Desactive();

			if(destroyedAfterDeathTimer > 0)
				Destroy(this.gameObject, destroyedAfterDeathTimer);
		}
	}

	/// <summary>
	/// Spawns the container at height 0.678, turned 180°, copies the loot settings in, rolls them
	/// and marks it as opened; if the roll gives no item and no gold, it is destroyed at once.
	/// </summary>
	public virtual void Loot()
	{
		GameObject loot = Instantiate(contener, transform.position, Quaternion.identity) as GameObject;
		loot.tag = "Loot";
		int a = 180;
		Vector3 vector = loot.transform.localEulerAngles;
		vector.y = a;
		loot.transform.localEulerAngles = vector;
		vector = loot.transform.position;
		float y = 0.678f;
		vector.y = y;
		loot.transform.position = vector;
		
		Contener lootScript = (Contener) loot.GetComponent("Contener");
		lootScript.possibleLoots = possibleLoots;
		lootScript.hasToLoot = hasToLoot;
		lootScript.goldMin = goldMin;
		lootScript.goldMax = goldMax;
		lootScript.RandomizeLoot();
		lootScript.alreadyOpened = true;
		for(int i=0; i<lootScript.objets.Length; i++)
			if(lootScript.objets[i] != null && lootScript.objets[i] != string.Empty)
				return;
		if(lootScript.goldLooted > 0)
			return;			
		Destroy(loot);
	}

	/// <summary>
	/// Shows atlas cell column 3, row 4 on the idle plane.
	/// </summary>
	public virtual void DisplayCorpse()
	{
		SetTexture(idle, new Vector2(3, 4), new Vector2(0.125f, 0.25f));
	}

	/// <summary>
	/// Turns off every collider, the skills and boss pattern components and this component, which
	/// stops its Update, FixedUpdate and OnGUI, then marks the NPC inactive and hides its children.
	/// </summary>
	public virtual void Desactive()
	{
		canMove = false;
		enemies = new GameObject[0];
		if(collider)
			collider.enabled = false;
		foreach(Transform child in transform)
		{
			if(child.collider)
			{
				child.collider.enabled = false;
			}
		}

		if(GetComponent("PNJSkills"))
			((PNJSkills) GetComponent("PNJSkills")).enabled = false;

		if((BossPlantePatterns) GetComponent(typeof(BossPlantePatterns)))
			((BossPlantePatterns) GetComponent(typeof(BossPlantePatterns))).enabled = false;
		if((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern)))
			((BossFinalWLBPattern) GetComponent(typeof(BossFinalWLBPattern))).enabled = false;
		enabled = false;

		notActive = true;
		Undisplayed();
	}
	
	/// <summary>
	/// Same shutdown as Desactive but keeps the children visible and this component enabled, and
	/// sets the body to height 0.546.
	/// </summary>
	public virtual void DesactiveButStillDisplay()
	{
		canMove = false;
		enemies = new GameObject[0];
		if(collider)
			collider.enabled = false;
		foreach(Transform child in transform)
		{
			if(child.collider)
			{
				child.collider.enabled = false;
			}
		}

		if(GetComponent("PNJSkills"))
			((PNJSkills) GetComponent("PNJSkills")).enabled = false;

		float i = 0.546f;
		Vector3 vector = transform.position;
		vector.y = i;
		transform.position = vector;
		notActive = true;
	}

	/// <summary>
	/// Deactivates every child; a childless NPC hides its own renderer.
	/// </summary>
	public virtual void Undisplayed()
	{
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}

		if(transform.childCount == 0)
			renderer.enabled = false;
	}

	/// <summary>
	/// Only an active NPC is affected. The flag pair is set so the state reads as temporary, and
	/// Activate clears it later; Attack, MoveToTarget and AddToEnemies treat either flag as
	/// inactive.
	/// </summary>
	public virtual void TempDesactive()
	{
		if(!notActive)
		{
			Desactive();
			notActive = false;
			temporaryNotActive = true;
		}
	}

	/// <summary>
	/// Reverses Desactive: movement returns only for non-immobile NPCs, and colliders, skills,
	/// children and this component are turned back on.
	/// </summary>
	public virtual void Activate()
	{
		if(!immobile)
			canMove = true;
		if(collider)
			collider.enabled = true;
		if(GetComponent("PNJSkills"))
			((PNJSkills) GetComponent("PNJSkills")).enabled = true;
		gameObject.SetActive(true);
		enabled = true;
		foreach(Transform child in transform)
		{
			if(child.collider)
			{
				child.collider.enabled = true;
			}
			child.gameObject.SetActive(true);
		}
		notActive = false;
		temporaryNotActive = false;
	}

	/// <summary>
	/// Sets the scene's ambient light to black, and when a prefab is set, spawns it at height 1.27,
	/// turned 180°, for 2 seconds.
	/// </summary>
	public virtual void TPEffet()
	{
		RenderSettings.ambientLight = new Color32(0, 0, 0, 255);

		if(tpEffet)
		{
			GameObject tp = Instantiate(tpEffet, transform.position, Quaternion.identity) as GameObject;
			int i = 180;
			Vector3 vector = tp.transform.eulerAngles;
			vector.y = i;
			tp.transform.eulerAngles = vector;
			float y = 1.27f;
			vector = tp.transform.position;
			vector.y = y;
			tp.transform.position = vector;
			Destroy(tp, 2);
		}
	}

	/***********
	Permet de faire diparaître le pnj
	**********/
	public virtual void LeaveScreen()
	{
		TPEffet();
		Desactive();
		Undisplayed();
	}
	public virtual void LeaveScreen(string directionLeave)
	{
		TPEffet();
		Desactive();
	}
	/// <summary>
	/// Pauses the player's movement, moves the NPC to newPosX and newPosZ (converted with
	/// Convert.ToSingle, so both must convert to a number) and then releases everything within the
	/// same call.
	/// </summary>
	public virtual void LeaveScreen(string directionLeave, object newPosX, object newPosZ)
	{
		TPEffet();
		global::Deplacement deplacement = (global::Deplacement) player.GetComponent("Deplacement");
		deplacement.canMove = false;
		deplacement.PauseTotale(true);
		canMove = false;
		
		for(int i=0;i<10;i++)
		{
			float x = transform.position.x + 1;
			Vector3 vector = transform.position;
			vector.x = x;
			transform.position = vector;
		}
		object o = newPosX;
		Vector3 vector1 = transform.position;
		vector1.x = System.Convert.ToSingle(o);
		transform.position = vector1;
		o = newPosZ;
		vector1 = transform.position;
		vector1.z = System.Convert.ToSingle(o);
		transform.position = vector1;
		deplacement.canMove = true;
		deplacement.PauseTotale(false);
		canMove = true;
	}

	/*
	Parler
	*/
	public virtual void Say(string[] phrases, string[] phrasesEn)
	{
		string phraseOut = null;
		int i = 0;
		if(PlayerPrefs.GetInt("Language", 0) == 1)
		{
			if(phrases.Length > 0)
				{
					i = Random.Range(0, phrases.Length);
					phraseOut = phrases[i];
			}
			else
				return;
		}
		else
		{
			if(phrasesEn.Length > 0)
				{
					i = Random.Range(0, phrasesEn.Length);
					phraseOut = phrasesEn[i];
			}
			else
				return;
		}


		if(phraseOut.Contains("*"))
			scriptMessageHead.DisplayText(phraseOut);
		else
			scriptMessageHead.DisplayText("\"" + phraseOut + "\"");
	}

	/*******************************************************
	Résumé
	*******************************************************/
	public virtual void OnCreatureDeath(GameObject deadCreature)
	{
		GameObject[] ennemis = enemies;
		
		if(deadCreature.tag == "Player")
			hatePlayer = false;

		for(int i=0; i<ennemis.Length; i++)
			if(ennemis[i] == deadCreature)
				RemoveFromEnemies(deadCreature);

		RemoveExpReceiver(deadCreature);
	}

	/// <summary>
	/// Waits 0.2 s, then for a player waits to the end of the frame and skips one with no life
	/// left. For an inactive PNJ it removes the current aggro target and stops, but only if
	/// enemyAggro is set. After that it stops on a duplicate or when this NPC is dead.
	/// </summary>
	public virtual IEnumerator AddToEnemies(GameObject enemy)
	{
		PNJ pnjScript;
		StatsPlayer statsScript;
		
		yield return new WaitForSeconds(0.2f);

		pnjScript = (PNJ) enemy.GetComponent(typeof(PNJ));
		statsScript = (StatsPlayer) enemy.GetComponent(typeof(StatsPlayer));
		if(pnjScript)
		{
			if(pnjScript.notActive || pnjScript.temporaryNotActive)
				if(enemyAggro)
				{
					RemoveFromEnemies(enemyAggro.gameObject);
					yield break;
				}
		}
		else if(statsScript)
		{
			yield return new WaitForEndOfFrame();

			if(statsScript.life <= 0)
				yield break;
		}

		GameObject[] old = enemies;
		int i;
		for(i=0; i<old.Length; i++)
			if(old[i] == enemy)
				yield break;
		
		if(life <= 0)
			yield break;

		// The line is spoken only when a new enemy is actually added.
		Say(phraseAddEnemy, phraseAddEnemyEn);

		enemies = new GameObject[enemies.Length +1];
		for(i=0; i<old.Length; i++)
			enemies[i] = old[i];
		enemies[i] = enemy;

		// The AttackBox gets the same array instance, so both always see the same list.
		if(attackBox)
			((AttackBox) attackBox.GetComponent("AttackBox")).enemies = enemies;
	}

	/// <summary>
	/// Does nothing if the creature is not listed; the array shrinks by one on the assumption of a
	/// single entry. Clearing the aggro target and idling slot 1 makes Aggro pick again on the next
	/// chase tick.
	/// </summary>
	public virtual void RemoveFromEnemies(GameObject deadCreature)
	{
		bool verif = false;
		for(int i=0; i<enemies.Length; i++)
			if(enemies[i] == deadCreature)
				verif = true;
		if(!verif)
			return;

		if(immortel)
			life = lifeMax;

		if(enemyAggro == deadCreature.transform)
		{
			scriptTimer.startedTime[1] = -1;
			enemyAggro = null;
		}
		GameObject[] old = enemies;
		enemies = new GameObject[enemies.Length -1];
		int j = 0;
		for(int i=0; i<old.Length; i++)
			if(old[i] != deadCreature)
			{
				enemies[j] = old[i];
				j++;
			}
		if(attackBox)
			((AttackBox) attackBox.GetComponent("AttackBox")).enemies = enemies;
	}

	/// <summary>
	/// Inactive PNJs and duplicates are skipped; new receivers are added at the end.
	/// </summary>
	public virtual void AddExpReceiver(GameObject lanceur)
	{
		PNJ pnjScript;
		pnjScript = (PNJ) lanceur.GetComponent(typeof(PNJ));
		if(pnjScript)
			if(pnjScript.notActive || pnjScript.temporaryNotActive)
				return;

		GameObject[] old = expReceivers;
		if(old.Length > 0)
			for(int i=0; i<old.Length; i++)
				if(old[i] == lanceur)
					return;
		
		expReceivers = new GameObject[expReceivers.Length +1];
		for(int j=0; j<old.Length; j++)
			expReceivers[j] = old[j];
		expReceivers[expReceivers.Length -1] = lanceur;
	}

	public virtual void RemoveExpReceiver(GameObject toRemove)
	{
		bool verif = false;
		for(int i=0; i<expReceivers.Length; i++)
			if(expReceivers[i] == toRemove)
				verif = true;
		if(!verif)
			return;

		GameObject[] old = expReceivers;
		expReceivers = new GameObject[expReceivers.Length -1];
		int j = 0;
		for(int i=0; i<old.Length; i++)
			if(old[i] != toRemove)
			{
				expReceivers[j] = old[i];
				j++;
			}
	}

	/// <summary>
	/// Clears immobile and sets the rigidbody to move only on the ground plane with no rotation, at
	/// mass 1; canMove itself is unchanged.
	/// </summary>
	public virtual void PlusImmobile()
	{
		immobile = false;
		rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		rigidbody.mass = 1;
	}

	/// <summary>
	/// Relies on player, which Start sets after its delays.
	/// </summary>
	public virtual void FollowPlayer()
	{
		targetToFollow = player;
	}

	public virtual void Unfollow()
	{
		targetToFollow = null;
	}

	/// <summary>
	/// A mini-boss at full life shows no bar. A boss bar spans the screen minus 345 px on each
	/// side, 30 px high at y 60: on a 1280 px screen it is 590 px wide, filled 147.5 px at 30/120
	/// life. A mob bar is 50 × 10 px under its screen point and only shows while damaged.
	/// </summary>
	public virtual void OnGUI()
	{
		if(boss == 0 && life == lifeMax)
			return;

		Vector2 maxVector = new Vector2();
		if(boss >= 0)
		{
			if(lifeEmptyFull != null && Camera.main && life > 0)
			{
				GUI.depth = 50;

				int j = 345;
				int y = 60;
				maxVector = new Vector2(Screen.width - j*2, 30);

				GUI.DrawTexture(new Rect(j, y, maxVector.x, maxVector.y), lifeEmptyFull[0]);
				GUI.DrawTexture(new Rect(j, y, (float) (life + 0)/lifeMax * maxVector.x, maxVector.y), lifeEmptyFull[1]);
			}
		}
		else
		{
			if(lifeEmptyFull != null && Camera.main && life > 0 && life < lifeMax)
			{
				GUI.depth = 50;

				maxVector = new Vector2(50, 10);
				Vector3 target = Camera.main.WorldToScreenPoint(transform.position);
				GUI.DrawTexture(new Rect(target.x - maxVector.x/2 - 5, Screen.height - target.y + transform.localScale.z * 25 + maxVector.y + 5, maxVector.x, maxVector.y), lifeEmptyFull[0]);
				GUI.DrawTexture(new Rect(target.x - maxVector.x/2 - 5, Screen.height - target.y + transform.localScale.z * 25 + maxVector.y + 5, (float) (life + 0)/lifeMax * maxVector.x, maxVector.y), lifeEmptyFull[1]);
			}
		}
	}

	// position x = 1 = gauche, 2 = centre, 3 = droite // y = 1 = haut = idle, 2 = milieu = walk, 3 = bas = atk // scale = [0.125 ; 0.25] dans l'atlasTexture
	public virtual void SetTexture(GameObject plane, Vector2 pos, Vector2 scale)
	{
		float[] posX = new float[4];
		float[] posY = new float[4];
		posX[0] = 0;
		posX[1] = 0.25f;
		posX[2] = 0.5f;
		posX[3] = 0.75f;
		posY[0] = 1;
		posY[1] = 0.75f;
		posY[2] = 0.5f;
		posY[3] = 0.25f;

		ChangeUV(plane, new Vector2(posX[(int) pos.x - 1], posY[(int) pos.y - 1]), scale);
	}

	//Change the texture offset (Scroll) of a single plane (Used By individual plane)
	public virtual void ChangeUV(GameObject plane, Vector2 offset, Vector2 scale)
	{
		// Writes the rectangle from (x, y - height) to (x + width, y) into four UVs, so the mesh
		// must have exactly four vertices. Offset (0.5, 0.75) with scale (0.125, 0.25) covers u
		// 0.5 to 0.625 and v 0.5 to 0.75.
		Mesh mesh = ((MeshFilter)plane.GetComponent(typeof(MeshFilter))).mesh;

		Vector2[] uvs = new Vector2[4];
		uvs[0].x = offset.x;
		uvs[0].y = offset.y - scale.y;
		uvs[1].x = offset.x + scale.x;
		uvs[1].y = offset.y;
		uvs[2].x = offset.x + scale.x;
		uvs[2].y = offset.y - scale.y;
		uvs[3].x = offset.x;
		uvs[3].y = offset.y;

		mesh.uv = uvs;
	}

	/// <summary>
	/// False when any forbidden switch is set or any required one is missing; true when both lists
	/// are empty.
	/// </summary>
	public virtual bool VerificationSwitches()
	{
		Switches switchScript = (Switches) player.GetComponent("Switches");
		for(int i=0; i<switchInterdit.Length; i++)
			if(switchScript.HasSwitch(switchInterdit[i]))
				return false;
		for(int i=0; i<switchNecessaire.Length; i++)
			if(!switchScript.HasSwitch(switchNecessaire[i]))
				return false;
		return true;
	}

	/// <summary>
	/// Inspector context-menu command that clears all twelve direction materials.
	/// </summary>
	[ContextMenu("PrepareNPC")]
	public virtual void PrepareNPC()
	{
		leftWalk = null;
		leftIdle = null;
		leftAtk = null;
		rightWalk = null;
		rightIdle = null;
		rightAtk = null;
		downWalk = null;
		downIdle = null;
		downAtk = null;
		upWalk = null;
		upIdle = null;
		upAtk = null;
	}

	/// <summary>
	/// In the editor, returns the shared idle material to a single-cell offset and scale, since
	/// Start set it to full scale and changes to shared materials in play mode stay on the asset.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		if(Application.isEditor)
			if(atlasTexture || atlasTextures.Length > 0)
			{
				idle.renderer.sharedMaterial.mainTextureOffset = new Vector2(0.25f, 0.75f);
				idle.renderer.sharedMaterial.mainTextureScale = new Vector2(0.125f, 0.25f);
			}
	}
}
