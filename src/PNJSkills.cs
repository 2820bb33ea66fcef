/*
 * Drives an NPC's ranged attacks each frame using two Timer slots. Slot 7 paces a special skill at
 * a random interval within frequenceLancer, with an overhead phrase shown 0.7 s before it fires.
 * Slot 10 paces regular projectiles every frequenceReguliere seconds. TryToLaunchSkill rearms the
 * timer, turns the NPC toward its aggro target and spawns projectiles through LaunchSkill or
 * Ronces, and SetFaction copies the NPC's factions onto each projectile. nombreShots,
 * ecartRotationSkills, puissanceSpecial and followTargetSpecial are indexed in parallel with
 * projectiles, while puissanceSkillRegulier and followTargetRegulier are indexed in parallel with
 * projectileRegulier.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
[AddComponentMenu("Scripts Triés/PNJ/Skills")]
public class PNJSkills : MonoBehaviour
{
	private Timer Timers;
	private PNJ scriptPNJ;
	public GameObject[] projectiles;
	public int[] nombreShots;
	public int[] ecartRotationSkills;
	public Vector2 frequenceLancer;
	public int[] puissanceSpecial;
	public bool[] followTargetSpecial;
	private float frequenceLancerSkillSpec;
	public GameObject[] projectileRegulier;
	public float frequenceReguliere;
	public int[] puissanceSkillRegulier;
	public bool[] followTargetRegulier;
	public bool canShoot;
	public string phraseFr;
	public string phraseEn;
	private bool needToSpeak;
	public PNJSkills() {
		frequenceLancer = new Vector2(8,11);
		frequenceReguliere = 2.5f;
		canShoot = true;
		needToSpeak = true;
	}
	
	public virtual void  Start ()
	{
		// A spread of 0 is replaced by 10 degrees, so volleys of two or more shots fan out.
		for (var i=0; i<ecartRotationSkills.Length; i++) {
			if (ecartRotationSkills[i]==0) {
				ecartRotationSkills[i]=10;
			}
		}
		
		Timers = (Timer)GetComponent("Timer");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		
		// Adds ±0.2 s of jitter; with the default of 2.5 the interval falls between 2.3 and 2.7,
		// so identical NPCs drift out of step.
		frequenceReguliere = Random.Range (frequenceReguliere-0.2f, frequenceReguliere+0.2f);
	}
	
	public virtual void  DefinirFrequenceLancer ()
	{
		Timers.InitializeTimer(7);
		// x and y act as the minimum and maximum seconds, 8 to 11 by default.
		frequenceLancerSkillSpec = Random.Range (frequenceLancer.x, frequenceLancer.y);
	}
	
	public virtual void  Update ()
	{
		//Specific skill
		if (canShoot==false){
			return;
		}
		
		if (projectiles.Length>0){
			// The phrase is shown once per cycle, 0.7 s before the special fires. needToSpeak is
			// cleared here and set again after launch. The startedTime check keeps it silent
			// before the timer's first start.
			if (needToSpeak && Timers.Cooldown(7, frequenceLancerSkillSpec-0.7f) && Timers.startedTime[7]!=-1 && scriptPNJ.enemies.Length!=0) {
				// A non-zero Language shows phraseFr; zero shows phraseEn.
				if (PlayerPrefs.GetInt("Language", 0)!=0) {
					((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(phraseFr);
				}else{
					((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(phraseEn);
				}
				needToSpeak = false;
			}
			// A startedTime of -1 means slot 7 has not started yet, so the first special fires at
			// once and starts the cycle.
			if (Timers.Cooldown(7, frequenceLancerSkillSpec) || Timers.startedTime[7]==-1) {
				Timers.ReinitTimer(7);
				TryToLaunchSkill(true);
				needToSpeak = true;
			}
		}
		//End Specific skill
		//Classic skill
		if (projectileRegulier.Length>0){
			if (Timers.Cooldown(10, frequenceReguliere)) {
				Timers.ReinitTimer(10);
				TryToLaunchSkill(false);
			}
		}
		//End Classic skill
	}
	
	public virtual void  TryToLaunchSkill (bool spec)
	{
		// The timer is rearmed before the enemy check, so a call with no enemies still waits a
		// full interval before the next try.
		if (spec){
			DefinirFrequenceLancer();
		}else{
			Timers.InitializeTimer(10);
		}
		if (scriptPNJ.enemies.Length==0){
			return;
		}
		FaceEnemy();
		scriptPNJ.AttackAnimation();
		if (spec){
			var projNum= Random.Range(0, projectiles.Length);
			// A prefab named exactly "Ronces" is spawned as ground vines instead of aimed shots.
			if (projectiles[projNum].name=="Ronces"){
				Ronces(projectiles[projNum]);
			}else{
				LaunchSkill(projNum);
			}
		}else{
			LaunchSkill(-1);
		}
	}
	
	public virtual void  FaceEnemy ()
	{
		var xEnemyDist=0f;
		var zEnemyDist=0f;
		var pnjRef = (PNJ)GetComponent(typeof(PNJ));
		Transform refEnemy = pnjRef.enemyAggro;
		if (!refEnemy)
			return;
		// The x test is shifted by 4 units. Example: self x 10 and enemy x 7 gives 11 ≥ 10, so
		// xEnemyDist becomes −3 and the z axis decides the facing.
		if (refEnemy.position.x+4>=transform.position.x){
			xEnemyDist=refEnemy.position.x-transform.position.x;
		}else{
			xEnemyDist=transform.position.x-refEnemy.position.x;
		}
		if (refEnemy.position.z>=transform.position.z){
			zEnemyDist=refEnemy.position.z-transform.position.z;
		}else{
			zEnemyDist=transform.position.z-refEnemy.position.z;
		}
		// Orientation codes: 2 is toward +x, 3 toward −x, 1 toward +z and 0 toward −z. Ronces
		// reads the same values from direction.
		var orientation = 0;
		if (xEnemyDist>zEnemyDist){
			if (refEnemy.position.x+4>=transform.position.x){
				orientation = 2;
			}else{
				orientation = 3;
			}
		}else{
			if (refEnemy.position.z>=transform.position.z){
				orientation = 1;
			}else{
				orientation = 0;
			}
		}
		pnjRef.Look(orientation);
	}
	
	public virtual void  OrienteVersCible (GameObject obj)
	{
		if (!scriptPNJ.enemyAggro){
			// Unity defers Destroy to the end of the frame, so the caller can still read the
			// object's components this frame.
			Destroy(obj);
		}else{
			var enemyPosition = scriptPNJ.enemyAggro.position;
			obj.transform.LookAt(new Vector3 (enemyPosition.x, enemyPosition.y, enemyPosition.z));
			// LookAt aims the object's forward axis at the target, then the yaw is turned back by
			// a quarter turn.
			float yLook = obj.transform.eulerAngles.y - 90;
			Vector3 lookTransform = obj.transform.eulerAngles;
			lookTransform.y = yLook;
			obj.transform.eulerAngles = lookTransform;
		}
	}
	
	public virtual void  LaunchSkill (int projNum)
	{
		GameObject proj = null;
		if (projNum==-1){
			var n = Random.Range(0, projectileRegulier.Length);
			proj = (GameObject)Instantiate (projectileRegulier[n], transform.position, Quaternion.identity);
			// LookAt in OrienteVersCible replaces this 180 yaw. The 1.37 height above the NPC is
			// kept.
			var spellRotation = 180;
			var rotationTrasf = proj.transform.eulerAngles;
			rotationTrasf.y = spellRotation;
			proj.transform.eulerAngles = rotationTrasf;
			var posY = transform.position.y+1.37f;
			var position = proj.transform.position;
			position.y = posY;
			proj.transform.position = position;
			OrienteVersCible(proj);
			var projScript = proj.GetComponent("Projectile");
			if (followTargetRegulier.Length>0 && followTargetRegulier[n]){
				RuntimeServices.SetProperty(projScript, "targetToFollow", scriptPNJ.enemyAggro);
			}
			SetFaction((Projectile)projScript);
			RuntimeServices.SetProperty(projScript, "puissance", puissanceSkillRegulier[n]);
			RuntimeServices.SetProperty(projScript, "lanceur", gameObject);
			Destroy (proj, 0.9f);
		}else{
			// j is the yaw offset of each shot. With a spread of 10: three shots get 0, +10 and
			// −10, two shots get +10 and −10, and one shot gets 0. A fourth or later shot keeps
			// −10.
			var j = 0;
			for (var i=0; i<nombreShots[projNum]; i++) {
				if (nombreShots[projNum]>=3){
					if (i==1){
						j = ecartRotationSkills[projNum];
					}
					if (i==2){
						j = -ecartRotationSkills[projNum];
					}
				}else if (nombreShots[projNum]==2){
					if (i==0){
						j = ecartRotationSkills[projNum];
					}
					if (i==1){
						j = -ecartRotationSkills[projNum];
					}
				}
				proj = (GameObject)Instantiate (projectiles[projNum], transform.position, Quaternion.identity);
				var rotation = 180;
				var projTrasf = proj.transform.eulerAngles;
				projTrasf.y = rotation;
				proj.transform.eulerAngles = projTrasf;
				var posY = transform.position.y+1.37f;
				var position = proj.transform.position;
				position.y = posY;
				proj.transform.position = position;
				
				OrienteVersCible(proj);
				// The offset is applied around world Y after aiming, so the fan is centred on the
				// target.
				proj.transform.Rotate(0, j, 0, Space.World);
				var projScript = proj.GetComponent("Projectile");
				// Prefab instance names containing "Mur_IceWall" get no faction, power or caster.
				// Their yaw is reset to −180, which discards the aim and spread, and they last 5 s
				// instead of 0.9. Only this branch can give them a target to follow.
				if (!proj.name.Contains("Mur_IceWall")){
					SetFaction((Projectile)projScript);
					RuntimeServices.SetProperty(projScript, "puissance", puissanceSpecial[projNum]);
					RuntimeServices.SetProperty(projScript, "lanceur", gameObject);
					Destroy (proj, 0.9f);
				}else{
					if (followTargetSpecial.Length>0 && followTargetSpecial[projNum]==true){
						RuntimeServices.SetProperty(projScript, "targetToFollow", scriptPNJ.enemyAggro);
					}
					var rotationCorrectionICE = -180;
					var rotationtransfICE = proj.transform.eulerAngles;
					rotationtransfICE.y = rotationCorrectionICE;
					proj.transform.eulerAngles = rotationtransfICE;
					Destroy (proj, 5);
				}
			}
		}
	}
	
	public virtual void  Ronces (GameObject projectile)
	{
		var vines = (GameObject)Instantiate (projectile, transform.position, Quaternion.identity);
		var spellRotation = 180;
		var rotationTrasf = vines.transform.eulerAngles;
		rotationTrasf.y = spellRotation;
		vines.transform.eulerAngles = rotationTrasf;
		// The vines spawn low, at a height of 0.2 to 0.4, and 40 units ahead along the NPC's
		// facing. They are not aimed, and they last 10 s.
		var posY = Random.Range(0.2f,0.4f);
		var position = vines.transform.position;
		position.y = posY;
		vines.transform.position = position;
		var distanceSpawn = 40;
		if (scriptPNJ.direction==0){
			var posZ = vines.transform.position.z-distanceSpawn;
			var positionBis = vines.transform.position;
			positionBis.z = posZ;
			vines.transform.position = positionBis;
		}else if (scriptPNJ.direction==1){
			var posZBis = vines.transform.position.z+distanceSpawn;
			var positionTer = vines.transform.position;
			positionTer.z = posZBis;
			vines.transform.position = positionTer;
		}else if (scriptPNJ.direction==2){
			var posXBis = vines.transform.position.x+distanceSpawn;
			var positionQuater = vines.transform.position;
			positionQuater.x = posXBis;
			vines.transform.position = positionQuater;
		}else if (scriptPNJ.direction==3){
			var posXTer = vines.transform.position.x-distanceSpawn;
			var positionQuint = vines.transform.position;
			positionQuint.x = posXTer;
			vines.transform.position = positionQuint;
		}
		var vinesScript = vines.GetComponent("Projectile");
		RuntimeServices.SetProperty(vinesScript, "lanceur", gameObject);
		SetFaction((Projectile)vinesScript);
		Destroy (vines, 10);
	}
	
	public virtual void  SetFaction (Projectile sProjectile)
	{
		// An NPC in npcFaction also marks its projectile playerFaction, which by the comments
		// below means the projectile does not hit the player.
		sProjectile.npcFaction = scriptPNJ.npcFaction;
		if (scriptPNJ.npcFaction) {
			sProjectile.playerFaction = true;
		}
		sProjectile.evilNPCFaction = scriptPNJ.evilNPCFaction;
		sProjectile.madNPCFaction = scriptPNJ.madNPCFaction;
		sProjectile.monsterFaction = scriptPNJ.monsterFaction;
		if (scriptPNJ.monsterFaction) {
			sProjectile.passiveMonsterFaction = true;
		}
		sProjectile.passiveMonsterFaction = scriptPNJ.passiveMonsterFaction;
		if (scriptPNJ.passiveMonsterFaction) {
			if (!scriptPNJ.hatePlayer) { //Si le monstre est passif envers le joueur, le joueur n'est pas affecté par le skill
				sProjectile.playerFaction = true;
			}
			sProjectile.passiveMonsterFaction = true; //Il n'endommage pas les autres monstres passifs
		}
	}
	public virtual void Main() {}
}
