/*
 * Aims, places and range-checks things against the mouse cursor on a top-down view, unlocks a
 * multiplayer skill loadout, and runs the bow, knife/evasion and fire skills. Each skill coroutine
 * refuses to start while timer slot 9 is running, meaning it is not -1. It also refuses when its
 * resource cannot be paid. Otherwise it restarts timer 9, spawns projectiles with faction, power
 * and launcher set, aims them through OrienteProjectile and schedules their destruction.
 * Multiplayer turns mouse aiming off, so orientation then follows the walking direction string
 * instead of the cursor.
 */
using UnityEngine;
using System.Collections;

public partial class Skills : MonoBehaviour {
	/// <summary>
	/// When true, Fireball fires a timed ring of 30 projectiles instead of one.
	/// </summary>
	public bool angleOnFireball;
	
	public virtual bool OrienteProjectile (Transform projectile)
	{
		return OrienteProjectile (projectile, Vector3.zero);
	}
	
	/// <summary>
	/// Returns false only when mouse aiming is on and there is no main camera. In the keyboard
	/// branch equart is ignored, and an unknown direction leaves the rotation untouched but still
	/// returns true. With mouse aim, LookAt's yaw is shifted by -90 so both branches share one
	/// convention: a cursor along +x gives yaw 90-90=0, matching "Droite", and one along +z gives
	/// -90, matching "Haut".
	/// </summary>
	public virtual bool OrienteProjectile (Transform projectile, Vector3 equart)
	{
		if (mouseLook) {
			if (!Camera.main) {
				return false;
			}
			Vector3 mousePos = Input.mousePosition;
			// Screen depth is the camera's height above this object, so for a camera looking
			// straight down the world point lands at this object's height.
			mousePos = new Vector3 (mousePos.x, mousePos.y, Camera.main.transform.position.y - transform.position.y);
			Vector3 mousePosOnWorld = Camera.main.ScreenToWorldPoint (mousePos);
			projectile.LookAt (mousePosOnWorld + equart);
			float aux = projectile.eulerAngles.y - 90;
			Vector3 euler = projectile.eulerAngles;
			euler.y = aux;
			projectile.eulerAngles = euler;
		} else {
			switch (scriptDeplacement.directionLook) {
				case "Haut":
					int auxHaut = -90;
					Vector3 eulerHaut = projectile.eulerAngles;
					eulerHaut.y = auxHaut;
					projectile.eulerAngles = eulerHaut;
					break;
				
				case "Bas":
					int auxBas = 90;
					Vector3 eulerBas = projectile.eulerAngles;
					eulerBas.y = auxBas;
					projectile.eulerAngles = eulerBas;
					break;
				
				case "Gauche":
					int auxGauche = 180;
					Vector3 eulerGauche = projectile.eulerAngles;
					eulerGauche.y = auxGauche;
					projectile.eulerAngles = eulerGauche;
					break;
				
				case "Droite":
					int auxDroite = 0;
					Vector3 eulerDroite = projectile.eulerAngles;
					eulerDroite.y = auxDroite;
					projectile.eulerAngles = eulerDroite;
					break;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Same as the three-argument version with no offset, discarding whether the move happened.
	/// </summary>
	public virtual void PlaceAtMousePosition (GameObject objet, float distanceMax)
	{
		PlaceAtMousePosition (objet, distanceMax, Vector3.zero);
	}
	
	/// <summary>
	/// A distanceMax of -1 skips the range test. When the cursor is out of range, false is returned
	/// and nothing moves: from (0,0,0) a cursor at (30,0,40) is 50 away, so a limit of 45 refuses.
	/// Only x and z are copied, so the object keeps its height before equart is added.
	/// </summary>
	public virtual bool PlaceAtMousePosition (GameObject objet, float distanceMax, Vector3 equart)
	{
		Vector3 mousePos = Input.mousePosition;
		mousePos = new Vector3 (mousePos.x, mousePos.y, Camera.main.transform.position.y - transform.position.y);
		Vector3 mousePosOnWorld = Camera.main.ScreenToWorldPoint (mousePos);
		
		if (distanceMax != -1)
		{
			float distance = Vector3.Distance (transform.position, mousePosOnWorld);
			
			if (distance > distanceMax) {
				return false;
			}
		}
			
		Vector3 position = objet.transform.position;
		position.x = mousePosOnWorld.x;
		position.z = mousePosOnWorld.z;
		objet.transform.position = position;
		objet.transform.position = objet.transform.position + equart;
		
		return true;
	}

	//Permet de savoir si un point cliqué est écarté de notre position
	public virtual bool CheckDistanceCursor (float distanceMax)
	{
		// Same cursor projection as the placement methods, and -1 again means no limit, so the
		// check then always passes.
		Vector3 mousePos = Input.mousePosition;
		mousePos = new Vector3 (mousePos.x, mousePos.y, Camera.main.transform.position.y - transform.position.y);
		Vector3 mousePosOnWorld = Camera.main.ScreenToWorldPoint (mousePos);
		
		if (distanceMax != -1) {
			float distance = Vector3.Distance (transform.position, mousePosOnWorld);
			
			if (distance > distanceMax) {
				return false;
			}
		}

		return true;
	}

	//Permet de savoir si un mur est présent entre le point cliqué et notre position
	public virtual bool CheckIfWallToCursor (bool strict)
	{
		Vector3 mousePos = Input.mousePosition;
		mousePos = new Vector3 (mousePos.x, mousePos.y, Camera.main.transform.position.y - transform.position.y);
		Vector3 mousePosOnWorld = Camera.main.ScreenToWorldPoint (mousePos);

		// Layers 2 and 8 are always excluded, and layer 9 only in non-strict mode; inverting makes
		// the casts hit every other layer. Before inversion the bits are 4+256=260 strict, or
		// 260+512=772 non-strict.
		int layerMask = 1 << 8;
		if (!strict) layerMask = layerMask | 1 << 9;
		layerMask = layerMask | 1 << 2;
		layerMask = ~layerMask;
		
		RaycastHit hit;
		// Only the first collider between this object and the cursor is judged; with no hit the
		// path counts as clear.
		if (Physics.Linecast (transform.position, mousePosOnWorld, out hit, layerMask)) {

			// Non-strict tolerates hide-decor or pickup roots and doors; anything else blocks.
			if (!strict) {
				if (!hit.transform.root.GetComponent<HideDecor>()
					&& !hit.transform.root.GetComponent<PickUpObject>()
					&& !hit.transform.GetComponent<Door>()
					) {
					return false;
				}
			} else {
				// Strict also lets characters through, but an immobile one still blocks.
				if (!hit.transform.root.GetComponent<HideDecor>()
					&& !hit.transform.root.GetComponent<PickUpObject>()
					&& !hit.transform.GetComponent<PNJ>()
					&& !hit.transform.GetComponent<Door>()
					) {
					return false;
				}
				if (hit.transform.GetComponent<PNJ>() && hit.transform.GetComponent<PNJ>().immobile) {
					return false;
				}
			}
			// In either mode a closed door blocks even though doors passed the test above.
			if (hit.transform.GetComponent<Door>() && !hit.transform.GetComponent<Door>().open) {
				return false;
			}
			
			
		}
		
		// Strict mode adds a second cast one unit lower, running from the cursor back to this
		// object. Here any non-trigger collider outside the tolerated kinds blocks. Any hit named
		// with "Water" or "Eau" also blocks, even a trigger that passed.
		if (strict)
			if (Physics.Linecast (new Vector3 (mousePosOnWorld.x, mousePosOnWorld.y - 1, mousePosOnWorld.z), new Vector3 (transform.position.x, transform.position.y-1, transform.position.z), out hit, layerMask)) {
				if (!hit.transform.root.GetComponent<HideDecor>() 
					&& !hit.collider.isTrigger
					&& !hit.transform.root.GetComponent<PickUpObject>()
					&& !hit.transform.GetComponent<PNJ>()
					&& !hit.transform.GetComponent<Door>()
					) {
					return false;
				}
				if (hit.transform.name.Contains("Water") || hit.transform.name.Contains("Eau")) {
					return false;
				}
			}
		
		return true;
	}
	
	/// <summary>
	/// The half-second wait runs before anything is unlocked. Every entry of all six skill arrays
	/// is then set true. typeToBind and posTreeToBind are set before each AddToHotbar call. Class
	/// numbers other than 0–3 keep the unlocks but bind nothing, and class 0 binds only slots 0 and
	/// 2.
	/// </summary>
	public virtual IEnumerator SetClassMulti (int classe)
	{		
		yield return new WaitForSeconds (0.5f);
		for (var i = 0; i < fireSkills.Length; i++) fireSkills [i] = true;
		for (var i = 0; i < iceSkills.Length; i++) iceSkills [i] = true;
		for (var i = 0; i < thunderSkills.Length; i++) thunderSkills [i] = true;
		for (var i = 0; i < arcSkills.Length; i++) arcSkills [i] = true;
		for (var i = 0; i < cacArcherSkills.Length; i++) cacArcherSkills [i] = true;
		for (var i = 0; i < survieSkills.Length; i++) survieSkills [i] = true;
		if (classe == 0) {
			typeToBind = "CacArcher";
			posTreeToBind = 0;
			AddToHotbar (0);
			
			typeToBind = "CacArcher";
			posTreeToBind = 3;
			AddToHotbar (2);
		}
		if (classe == 1) {
			fireSkills [0] = true;
			typeToBind = "Fire";
			posTreeToBind = 0;
			AddToHotbar (0);
			
			typeToBind = "Ice";
			posTreeToBind = 3;
			AddToHotbar (1);
			
			typeToBind = "Fire";
			posTreeToBind = 4;
			AddToHotbar (2);
		}
		if (classe == 2) {
			typeToBind = "CacArcher";
			posTreeToBind = 0;
			AddToHotbar (0);
			
			typeToBind = "CacArcher";
			posTreeToBind = 1;
			AddToHotbar (1);
			
			typeToBind = "CacArcher";
			posTreeToBind = 4;
			AddToHotbar (2);
		}
		if (classe == 3) {
			arcSkills [0] = true;
			typeToBind = "Arc";
			posTreeToBind = 0;
			AddToHotbar (0);
			
			typeToBind = "Survie";
			posTreeToBind = 1;
			AddToHotbar (1);
			
			typeToBind = "Survie";
			posTreeToBind = 2;
			AddToHotbar (2);
		}
	}
	
	/// <summary>
	/// Needs at least four entries; index 0 is not read here.
	/// </summary>
	public virtual void Multiplayer (int[] args)
	{
		mouseLook = false;
		multiplayer = true;
		maxPlayers = args [1];
		equipePvP = args [2];
		StartCoroutine (SetClassMulti (args [3])) ;
	}
	
	public virtual void Main () {
		
	}
	
	//Utilisation des compétence
	#region Arc
	public virtual IEnumerator ArrowVolley ()
	{
		// && binds tighter than ||, so the arrow clause refuses only when arrows are short and
		// either there is no quiver or the game is multiplayer. In single player, a quiver lets a
		// short-on-arrows shot go ahead.
		if (scriptTimer.startedTime [9] != -1 || !object.Equals (GetComponent<InfoItem>().GetInfo(Inventaire.equipement [2], "Type Arme"), "Arc") || !Inventaire.Possede ("arrow", costArc [4]) && (!Inventaire.Possede ("quiver", 1) || multiplayer)) {
			yield break;
		}
		
		// If the arrows cannot be taken, the quiver is used and the removal retried.
		if (!Inventaire.RetirerObjet ("arrow", costArc [4], false, false)) {
			Inventaire.UtiliserExterne ("quiver");
			Inventaire.RetirerObjet ("arrow", costArc [4], false, false);
		}
		// Three arrows are fired 0.1 s apart, and timer 9 is restarted for each one.
		for (var i = 0; i < 3; i++) {
			scriptTimer.InitializeTimer (9);
			scriptDeplacement.AttackAnimation ();
			
			SetStats ();
		
			var POinS = Random.Range (-5, 6);
		
			var arrowObject = Instantiate (arrow, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile scriptArrow = (Projectile) arrowObject.GetComponent ("Projectile");
			scriptArrow.playerFaction = true;
			scriptArrow.npcFaction = true;
			if (multiplayer) scriptArrow.equipePvP = equipePvP;
			var puissance = Puissances ("Fleche");
			if (puissance < 1) puissance = 1;
			scriptArrow.puissance = puissance;
			scriptArrow.type = "";
			scriptArrow.lanceur = gameObject;
			
			// The integer range gives -10..9, and random/2 truncates toward zero, so -7 shifts by
			// -3. The shift runs across the facing axis: x for up/down, z otherwise. With mouse
			// aiming off, OrienteProjectile ignores the offset, so only the position spreads.
			var random = Random.Range (-10, 10);
		
			var actualisation = scriptDeplacement.directionLook;
			if (actualisation == "Haut" || actualisation == "Bas") {
			arrowObject.transform.position = new Vector3 (arrowObject.transform.position.x + random / 2, arrowObject.transform.position.y, arrowObject.transform.position.z); 
				OrienteProjectile (arrowObject.transform, new Vector3 (random, 0, 0));
			} else {
			arrowObject.transform.position = new Vector3 (arrowObject.transform.position.x, arrowObject.transform.position.y, arrowObject.transform.position.z + random / 2);
				OrienteProjectile (arrowObject.transform, new Vector3 (0, 0, random));
			}
			// Lifetime grows with force; force 3 gives 0.45+0.3=0.75 s.
			var timeDestroy = 0.45f + force / 10f;
			Destroy (arrowObject, timeDestroy);
			yield return new WaitForSeconds (0.1f);
		}
	}
	#endregion
	
	#region CacArcher
	
	public virtual IEnumerator KnifeHit ()
	{
		// Energy is paid once for all three knives, and stats are read once before the loop.
		if (scriptTimer.startedTime [9] != -1 || !scriptStatsPlayer.EnergieCost (energieCostCacArcher [4])) {
			yield break;
		}
		SetStats ();
		for (var i = 0; i < 3; i++) {
			scriptTimer.InitializeTimer (9);
			scriptDeplacement.SecondaryAttackAnimation ();
		
			var knifeObject = Instantiate (knife, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile scriptKnife = (Projectile) knifeObject.GetComponent ("Projectile");
			scriptKnife.playerFaction = true;
			scriptKnife.npcFaction = true;
			if (multiplayer) scriptKnife.equipePvP = equipePvP;
			// Take dexterite 2, force 3 and weapon power 10: 8+8 plus an integer in 5..19 plus
			// Puissances("Cac"), giving 21..35 before that bonus, and never below 1.
			var puissance = 8 + dexterite * 4 + Random.Range (force + 2, scriptStatsPlayer.puissanceArmeCac * 2) + Puissances ("Cac");
			if (puissance < 1) puissance = 1;
			scriptKnife.puissance = puissance;
			scriptKnife.type = "";
			scriptKnife.lanceur = gameObject;
			
			// The range gives -3..4, so the truncated half shift is -1..2.
			var random = Random.Range (-3, 5);
		
			var actualisation = scriptDeplacement.directionLook;
			if (actualisation == "Haut" || actualisation == "Bas") {
			knifeObject.transform.position = new Vector3 (knifeObject.transform.position.x + random / 2, knifeObject.transform.position.y, knifeObject.transform.position.z); 
				OrienteProjectile (knifeObject.transform, new Vector3 (random, 0, 0));
			} else {
			knifeObject.transform.position = new Vector3 (knifeObject.transform.position.x, knifeObject.transform.position.y, knifeObject.transform.position.z + random / 2);
				OrienteProjectile (knifeObject.transform, new Vector3 (0, 0, random));
			}
			// Knives live 0.1 s less than arrows at the same force and are thrown 0.3 s apart.
			var tempsDestruction = 0.35f + force / 10f;
			Destroy (knifeObject, tempsDestruction);
			yield return new WaitForSeconds (0.3f);
		}
	}
	
	/// <summary>
	/// Range and path are checked before energy is charged, so a refused jump costs nothing.
	/// </summary>
	public virtual IEnumerator EvasionCircle ()
	{
		if (scriptTimer.startedTime [9] != -1 ) {
			yield break;
		}
		
		SetStats();
		// Reach grows with agility; agilite 4 gives 40+20=60.
		var dist = 40 + agilite * 5;
		
		if (!CheckDistanceCursor (dist)) {
			// A Language setting of 1 picks the French text, and any other value the English.
			if (PlayerPrefs.GetInt("Language", 0) == 1) GetComponent<MessageDisplayOverHead>().DisplayText ("\"C'est trop loin !\"");
			else GetComponent<MessageDisplayOverHead>().DisplayText ("\"It's too far !\"");
			GetComponent<AudioPlayer>().PlaySound ("Negative");
			yield break;
		}
		if (!CheckIfWallToCursor (true)) {
			if (PlayerPrefs.GetInt("Language", 0) == 1) GetComponent<MessageDisplayOverHead>().DisplayText ("\"Le chemin n'est pas dégagé\"");
			else GetComponent<MessageDisplayOverHead>().DisplayText ("\"I can't reach that place\"");
			GetComponent<AudioPlayer>().PlaySound ("Negative");	
			yield break;
		}
		if (!scriptStatsPlayer.EnergieCost (energieCostSurvie [3])) {
			yield break;
		}
		GetComponent<AudioPlayer>().PlaySound ("JumpOnGrass");
		
		scriptTimer.InitializeTimer (9);
		// The dust effect is set to height 0.356, rotated -90 on x and 180 on y, and removed after
		// 0.7 s.
		GameObject dustObject = Instantiate (poussiere, transform.position, Quaternion.identity) as GameObject;
		float up = 0.356f;
		Vector3 dustPosition = dustObject.transform.position;
		dustPosition.y = up;
		dustObject.transform.position = dustPosition;
		int frontflip = -90;
		Vector3 dustAngles = dustObject.transform.eulerAngles;
		dustAngles.x = frontflip;
		dustObject.transform.eulerAngles = dustAngles;
		int frontBack = 180;
		dustAngles = dustObject.transform.eulerAngles;
		dustAngles.y = frontBack;
		dustObject.transform.eulerAngles = dustAngles;
		Destroy (dustObject, 0.7f);


		scriptStatsPlayer.Evasion ();
		// This runs in the same frame as the range check, so the same cursor position passes
		// again; the result is ignored.
		PlaceAtMousePosition (gameObject, dist);
		// Camera smoothing is switched on for the jump, and smoothMovementDisabled is set 0.2 s
		// later.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraPlayer>().smoothMovement = true;
		yield return new WaitForSeconds (0.2f);
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraPlayer>().smoothMovementDisabled = true;
	}
	#endregion
	
	#region Fire 
	
	public virtual IEnumerator Fireball ()
	{
		// Mana is paid once, even for the full ring.
		if (scriptTimer.startedTime [9] != -1 || !scriptStatsPlayer.ManaCost (manaCostFire [4])) {
			yield break;
		}
		scriptTimer.InitializeTimer (9);
		scriptDeplacement.AttackAnimation ();
		SetStats ();
		
		var i = 0;
		if (angleOnFireball) {
			// Shots are spaced 0.03 s. Each yaw is -90+i·36, so headings repeat every 10 shots:
			// i=0 gives -90, i=5 gives 90, i=10 gives 270, which is -90 again. The 30 shots cover
			// 10 directions three times, and only the first three keep their start sound.
			while (i < 30) {
				yield return new WaitForSeconds (0.03f);
				var id = i * 36;
				var fireballObject = Instantiate (fireball, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
				Projectile scriptFireball = (Projectile) fireballObject.GetComponent ("Projectile");
				if (i > 2) scriptFireball.soundStart = null;
				scriptFireball.playerFaction = true;
				scriptFireball.npcFaction = true;
				if (multiplayer) scriptFireball.equipePvP = equipePvP;
				var puissance = 0;
				// Multiplayer uses a flat spell power with no minimum of 1.
				if (multiplayer) {
					puissance = scriptStatsPlayer.puissanceSortMulti;
				} else {
					// The integer Random.Range excludes its maximum, so the first term is always
					// intelligence+8. For intelligence 4 that is 12 plus round(4·2..4), giving
					// 20..28. With negative intelligence the product is subtracted instead, and
					// the result is clamped to at least 1.
					if (intelligence >= 0) puissance = Random.Range (intelligence + 8, intelligence + 9) + Mathf.RoundToInt(intelligence * Random.Range(intelligence/2f, intelligence));
					else puissance = Random.Range (intelligence + 8, intelligence + 9) - Mathf.RoundToInt(intelligence * Random.Range(intelligence/2f, intelligence));
					if (puissance <= 0) puissance = 1;
				}
				scriptFireball.puissance = puissance;
				scriptFireball.type = "Feu";
				scriptFireball.lanceur = gameObject;
				
				var eulerZ = -90 + id;
				Vector3 eulerFireball = fireballObject.transform.eulerAngles;
				eulerFireball.y = eulerZ;
				fireballObject.transform.eulerAngles = eulerFireball;
				
				scriptFireball.direction = scriptDeplacement.directionLook;
				
				var tempsDestruction = 0.4f;
				Destroy (fireballObject, tempsDestruction);
				
				i++;
			}
		} else {
			
			// A single shot has its start sound removed and gets no rotation here, only the
			// walking direction string.
			var fireballObject = Instantiate (fireball, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile scriptFireball = (Projectile) fireballObject.GetComponent ("Projectile");
			scriptFireball.soundStart = null;
			scriptFireball.playerFaction = true;
			scriptFireball.npcFaction = true;
			if (multiplayer) scriptFireball.equipePvP = equipePvP;
			var puissance = 0;
			if (multiplayer) {
				puissance = scriptStatsPlayer.puissanceSortMulti;
			} else {
				if (intelligence >= 0) puissance = Random.Range (intelligence + 8, intelligence + 9) + Mathf.RoundToInt(intelligence * Random.Range(intelligence/2f, intelligence));
				else puissance = Random.Range (intelligence + 8, intelligence + 9) - Mathf.RoundToInt(intelligence * Random.Range(intelligence/2f, intelligence));
				if (puissance <= 0) puissance = 1;
			}
			scriptFireball.puissance = puissance;
			scriptFireball.type = "Feu";
			scriptFireball.lanceur = gameObject;
			
			scriptFireball.direction = scriptDeplacement.directionLook;
			
			var tempsDestruction = 0.4f;
			Destroy (fireballObject, tempsDestruction);
		}
		
	}
	#endregion
}
