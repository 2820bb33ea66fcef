using System.Collections;
using UnityEngine;

public partial class Skills : MonoBehaviour
{
    // Script of lunch knives
    public IEnumerator LancerCouteaux() 
	{
        // Slot 9 is the cooldown shared by most skills, so every skill gated on it is blocked
        // while any one of them runs; -1 means the slot is free.
        if (scriptTimer.startedTime [9] == -1 && scriptStatsPlayer.EnergieCost (energieCostCacArcher [4])) 
		{ // Si le temps réglementaire est passé et que le personnage a l'énergie suffisante

			SetStats(); // On récupère la puissance du perso

			for(int i = 0; i < 3; i++)
			{ // On lance trois couteaux
				// The cooldown is restarted for each of the three knives, so slot 9 stays busy for
				// about 0.6 s after the first throw plus its own duration.
				scriptTimer.InitializeTimer (9);
				scriptDeplacement.SecondaryAttackAnimation(); // On lance l'animation d'attaque
				GameObject projLaunched = Instantiate (knife, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject; // Projectile (on sauvegarde dans un GameObject)
				Projectile script = projLaunched.GetComponent ("Projectile") as Projectile; // Script sur le projectile
				script.playerFaction = true; // Joueur est le lanceur du projectile
                script.npcFaction = true; // PNJ est le lanceur du projectile
                if (multiplayer) script.equipePvP = equipePvP;
                // Example: dexterity 2, strength 1, weapon power 5 and bonus 0 give 8 + 8 +
                // Random.Range(3, 10) = 19 to 25, since the integer maximum is exclusive. If
                // strength + 2 is not below weapon power * 2, Unity returns the minimum.
                int puissance = 8 + dexterite * 4 + UnityEngine.Random.Range(force + 2, scriptStatsPlayer.puissanceArmeCac * 2) + Puissances("Cac"); // Puissance du projectile
				if (puissance < 1) puissance = 1; // On vérifie si la puissance est egale ou inferieure à 0
				script.puissance = puissance; // Puissance du projectile
				script.type = ""; // Pas de dégats magiques
				script.lanceur = gameObject; // On sauvegarde le GameObject du lanceur

				// Integer range -3 to 4; modifRot/2 below is integer division, so the spawn offset
				// is only -1, 0, 1 or 2 units while the angle keeps the full value.
				int modifRot = UnityEngine.Random.Range (-3, 5); // Rotation de la position du projectile
				string directionLook = scriptDeplacement.directionLook;
				if (directionLook == "Haut" || directionLook == "Bas") 
				{ // Si le personnage a les yeux en haut ou bas
					projLaunched.transform.position = new Vector3 (projLaunched.transform.position.x + modifRot/2, projLaunched.transform.position.y, projLaunched.transform.position.z); // Position du projectile
					OrienteProjectile (projLaunched.transform, new Vector3 (modifRot, 0, 0)); // Orientation du projectile
				} 
				else 
				{
					projLaunched.transform.position = new Vector3 (projLaunched.transform.position.x, projLaunched.transform.position.y, projLaunched.transform.position.z + modifRot/2); // Position du projectile
					OrienteProjectile (projLaunched.transform, new Vector3 (0, 0, modifRot)); // Orientation du projectile
				}
				// This is a lifetime in seconds, not a distance: strength 5 gives 0.35 + 0.5 =
				// 0.85 s before the knife is destroyed.
				float range = 0.35f + force / 10.0f; // Plus on a de force, plus le projectile ira loin
				Destroy(projLaunched, range); // On détruit le projectile après le temps défini (range)
				// Because of this wait the method is a coroutine and must be started with
				// StartCoroutine; calling it directly does nothing.
				yield return new WaitForSeconds(0.3f); // On attends 0.3s avant la boucle suivante (avant que l'on relance un projectile)
			}
		}
	} // END FUNCTION - LancerCouteaux



	// Script of feu de camp (fire burst)
	public bool FeuDeCamp(bool skill)
	{
		if (scriptTimer.startedTime[9] == -1) { // Si le temps réglementaire est passé
			if (!LookForFire ()) 
			{ // Si il n'y a pas déjà un feu de camp
                // The energy cost is charged only when called as a skill; with skill false the
                // fire is placed for free, after the cooldown and nearby-collider checks.
                if (skill && !scriptStatsPlayer.EnergieCost(energieCostSurvie[0])) // Si c'est la skill et que le personnage n'a pas assez d'énergie
                {
                    return false;
                }
				scriptTimer.InitializeTimer (9);
				// Only one campfire named "FeuCampSkill" is kept: the earlier one is found by name
				// here and replaced, and the new one takes the same name so the next cast finds
				// it.
				GameObject feuDestroy = GameObject.Find ("FeuCampSkill"); // On cherche l'ancien feu de camp
				// Stays three nulls when no earlier campfire exists, so the new fire always
				// receives a three-slot array; an existing fire's array is handed over as the same
				// reference.
				string[] ingredient = {null, null, null}; // On initialise la variable à null
				// The ingredients are read before the Destroy call below so that whatever was
				// placed in the previous campfire carries over to the new one.
				if(feuDestroy){ingredient = (feuDestroy.GetComponent("Crafting") as Crafting).ingredient;}	// On récupère le contenu de la varible ingredient du lit de camp
				if(feuDestroy){Destroy(feuDestroy);}	// On détruit l'ancien feu de camp
				GameObject feu = Instantiate(feuDeCamp,transform.position,Quaternion.identity) as GameObject;	// On instancie le feu de camp
				feu.transform.position = new Vector3(feu.transform.position.x, 1.22f, feu.transform.position.z);	// On positionne bien le feu de camp - Variable position y PREFAB "Structure" - 2
				feu.transform.eulerAngles = new Vector3(feu.transform.eulerAngles.x, 180, feu.transform.eulerAngles.z);	// On oriente le feu de camp - Variable rotation y PREFAB "Structure" + 180
				feu.tag = "Untagged";
				feu.name = "FeuCampSkill";
				(feu.GetComponent("Crafting") as Crafting).ingredient = ingredient;

                return true;
			}
			else
            { // Sinon on affiche un message
				string txtMessage;
                if (PlayerPrefs.GetInt("Language", 0) == 1)
                {
					txtMessage = "Pas ici..."; // Message
				} else
                {
					txtMessage = "Not here..."; // Message
				}

				GetComponent<MessageDisplayOverHead> ().DisplayText (txtMessage); // On appel la fonction du script <MessageDisplayOverHead> pour afficher le message au-dessus de la tête du personnage
				return false;
			}
		}
        else
        {
            return false;
        }
    }

	


	// Script of look for fire (feu de camp & fire burst) to avoid problems
	public bool LookForFire()
	{
		// Any collider within 20 units that is not ground, grass, sand, field, cave or the player
		// blocks placement; with nothing else in range the result is false.
		Collider[] colliders = Physics.OverlapSphere (transform.position, 20); // Tous les colliders touchés
		for(int i = 0; i < colliders.Length; i++)
		{ // Pour chaque collider autour
            // Objects tagged "Decor" or "StructureAbimee" block placement even when their names
            // match the ground words below.
            if (colliders[i].gameObject.tag == "Decor" || colliders[i].gameObject.tag == "StructureAbimee")
            {
                return true;
            }
			string name = colliders[i].gameObject.name; // On récupère le nom du collider
			// The name test is case-sensitive, so both "herbe" and "Herbe" are listed; a ground
			// object named in another case would block placement.
			if(name.Contains("Dirt") || name.Contains("herbe") || name.Contains("Player") || name.Contains("Herbe") 
				|| name.Contains("Sable") || name.Contains("Field") || name.Contains("Cave")){} // Si c'est le terrain, l'herbe, le player -> alors on oublis
			else{return true;} // On a touché un autre collider -> il y a déjà un feu de camp ou un piège autour
		}
		return false; // Si aucun collider touché, on retourne false, sinon si il y a un déjà un feu de camp ou un piège autour
	}

	


	// Script of Little Betty skull (with explosion) - capacity of Skellethon
	public bool LittleBetty(bool skill)
	{
        if (scriptTimer.startedTime[9] == -1)
        {
            RaycastHit hit = new RaycastHit();
            // Stays null for any directionLook other than the four listed, and the cast to Vector3
            // below then throws.
            var fwd = null as Vector3?;
            string directionLook = scriptDeplacement.directionLook;
            if (directionLook == "Haut") fwd = transform.TransformDirection(Vector3.forward);
            if (directionLook == "Bas") fwd = transform.TransformDirection(Vector3.back);
            if (directionLook == "Gauche") fwd = transform.TransformDirection(Vector3.left);
            if (directionLook == "Droite") fwd = transform.TransformDirection(Vector3.right);

            // Layer mask 1 limits the wall check to the first layer; the ray is 10 units long, the
            // same distance the head is moved below, so the head is only placed where no wall lies
            // in between.
            if (!Physics.Raycast(transform.position, (Vector3)fwd, out hit, 10, 1))
            { // S'il n'y a pas de mur devant lui
                scriptTimer.InitializeTimer(9);
                GameObject betty = Instantiate(littleBetty, transform.position, Quaternion.identity) as GameObject; // On instancie la tête
                betty.transform.position = new Vector3(betty.transform.position.x, 0.9658f, betty.transform.position.z); // On positionne bien la tête
                if (directionLook == "Haut")
                {
                    // The 10-unit offset follows world axes, while the raycast direction came from
                    // the local transform; the two agree only while the player's transform is not
                    // rotated.
                    betty.transform.position = new Vector3(betty.transform.position.x, betty.transform.position.y, betty.transform.position.z + 10);
                }
                else if (directionLook == "Bas")
                {
                    betty.transform.position = new Vector3(betty.transform.position.x, betty.transform.position.y, betty.transform.position.z - 10);
                }
                else if (directionLook == "Gauche")
                {
                    betty.transform.position = new Vector3(betty.transform.position.x - 10, betty.transform.position.y, betty.transform.position.z);
                }
                else if (directionLook == "Droite")
                {
                    betty.transform.position = new Vector3(betty.transform.position.x + 10, betty.transform.position.y, betty.transform.position.z);
                }
                betty.transform.eulerAngles = new Vector3(270, 180, 0); // On oriente la tête
                betty.tag = "Untagged";

                return true;
            }
	    }
        return false;
    }




	// Script of first aid (fire burst)
	public void FirstAid()
	{
		// Energy is checked and charged only after the cooldown test passes, because the && stops
		// at the first false term.
		if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.EnergieCost(energieCostSurvie[1])) { // Si le temps réglementaire est passé
			scriptTimer.InitializeTimer (9);
			SetStats(); // On récupère la puissance du perso
			GameObject heal = Instantiate(healGO,transform.position,Quaternion.identity) as GameObject; // On instancie l'effet heal
			heal.transform.position = new Vector3 (heal.transform.position.x, heal.transform.position.y + 1, heal.transform.position.z); // Position
			// Parenting keeps the effect on the player; it then dies with the player if the player
			// is destroyed first.
			heal.transform.parent = transform; // Le heal suit le joueur
			// The heal is a fixed 3; SetStats is called above, but no stat is used here.
			scriptStatsPlayer.Heal (3);
			Destroy (heal, 2); // On détruit le heal après 2s
		}
	}



	// Script of Evasion with Steps (Iceburg)
	public IEnumerator Evasion() 
	{
		if (scriptTimer.startedTime [9] == -1) 
		{ // Si le temps réglementaire est passé
			SetStats();
			// Jump range grows with agility: agility 4 gives 40 + 4*5 = 60 units. The same value
			// is passed to PlaceAtMousePosition so the landing is capped at the distance that was
			// checked.
			int distanceMax = 40 + agilite * 5;
			// Distance and path are checked before energy is charged and before the cooldown
			// starts, so a refused jump costs nothing and can be retried at once.
			if (!CheckDistanceCursor (distanceMax)) 
			{ // Si la cible est trop loin, on affiche un message défini
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"C'est trop loin !\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"It's too far !\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
				yield break;
			}
			if (!CheckIfWallToCursor (true)) 
			{ // Si le cursor n'est pas dans le champs d'action - Vision
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"Le chemin n'est pas dégagé\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"I can't reach that place\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
				yield break;
			}
			// With too little energy the coroutine ends silently, with no message or sound, unlike
			// the two refusals above.
			if (scriptStatsPlayer.EnergieCost(energieCostSurvie[3])) 
			{ // Si le personnage a l'énergie suffisante
				GetComponent<AudioPlayer> ().PlaySound ("JumpOnGrass");

				scriptTimer.InitializeTimer (9);
				GameObject objInst = Instantiate (poussiere, transform.position, Quaternion.identity) as GameObject;
				objInst.transform.position = new Vector3 (objInst.transform.position.x, 0.356f, objInst.transform.position.z);
				// The Y angle is set after this line, so the new X of -90 is read back through
				// eulerAngles, which may return an equivalent angle such as 270.
				objInst.transform.eulerAngles = new Vector3 (-90, objInst.transform.eulerAngles.y, objInst.transform.eulerAngles.z);
				objInst.transform.eulerAngles = new Vector3 (objInst.transform.eulerAngles.x, 180, objInst.transform.eulerAngles.z);
				Destroy (objInst,0.7f);

				scriptStatsPlayer.Evasion(); // On applique les effets de l'evasion

				PlaceAtMousePosition (gameObject, distanceMax); // On téléporte le perso au niveau du cursor
						
				(UnityEngine.GameObject.FindGameObjectWithTag("MainCamera").GetComponent("CameraPlayer") as CameraPlayer).smoothMovement = true; // On retire la smoothCamera
				// Camera smoothing is changed around a 0.2 s wait; if this object is destroyed or
				// disabled during the wait, the second assignment is never made.
				yield return new WaitForSeconds(0.2f); // Temps de la teleportation
				(UnityEngine.GameObject.FindGameObjectWithTag("MainCamera").GetComponent("CameraPlayer") as CameraPlayer).smoothMovementDisabled = true; // On remet la smoothCamera
			}
		}
	} // END FUNTCTION - Evasion


	// Script of WolfTrap (Skéllethon)
	public void WolfTrap()
	{
		if (scriptTimer.startedTime [9] == -1 && scriptStatsPlayer.EnergieCost (energieCostSurvie [2])) 
		{ // Si le temps réglementaire est passé
			SetStats();
			scriptTimer.InitializeTimer (9);
			GameObject trap = Instantiate (piegeLoup, transform.position, Quaternion.identity) as GameObject; // On instancie le projectile
			trap.transform.position = new Vector3 (trap.transform.position.x, 0.35f, trap.transform.position.z); // Position y
			Projectile scriptProj = trap.GetComponent ("Projectile") as Projectile; // On récup le Script Projectile du projectile
			scriptProj.playerFaction = true;
            scriptProj.npcFaction = true; // I/ S'il est lancé par le joueur
            if (multiplayer) scriptProj.equipePvP = equipePvP;
			scriptProj.lanceur = gameObject; // On récupère l'info du lanceur pour différencier les dégats déclenchés
		}
	}




	// Script of Fireball (Fire)
	public void FireBall()
	{
		// Slot 7 is a separate cooldown for the basic bolts, so Fireball, IceBolt and Vortex can
		// be cast while slot-9 skills are cooling down.
		if (scriptTimer.startedTime[7] == -1 && scriptStatsPlayer.ManaCost(manaCostFire [0])) {
			scriptTimer.InitializeTimer(7);
			scriptDeplacement.AttackAnimation(); // On lance l'animation d'attaque
			SetStats();
			GameObject projLaunched = Instantiate (fireball, 
				new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile script = projLaunched.GetComponent("Projectile") as Projectile;
			script.playerFaction = true;
            script.npcFaction = true;
            if (multiplayer) script.equipePvP = equipePvP;
            int puissance;
			// Example for intelligence 4: Random.Range(12, 13) always returns 12, plus 4 * a float
			// from 2 to 4, so 20 to 28 after truncation. For negative intelligence the product
			// would be positive, so it is subtracted to lower the damage.
			if (intelligence >= 0) puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
				+ intelligence * UnityEngine.Random.Range (intelligence / 2f, intelligence)); else puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
				- intelligence * UnityEngine.Random.Range (intelligence / 2f, intelligence));
			// A weak or negative caster still deals at least 1.
			if (puissance <= 0) puissance = 1;
			script.puissance = puissance;
			script.type = "Feu";
			script.lanceur = gameObject;

			OrienteProjectile (projLaunched.transform);

			Destroy (projLaunched, 0.7f); // On détruit le projectile après le range
		}
	}


	// Script of new Fire Strikes, tirer 3 projectiles (fire)
	public void FireStrikes()
	{
        if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostFire [1])) {
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.AttackAnimation();
			SetStats();
			int modifRot = 0; // Voir droite ou gauche du perso
			for(int i = 0; i < 3; i++) 
			{
				// The first bolt keeps 0 and goes straight; the other two are turned 10 degrees
				// each way and offset by 10/2 = 5 units sideways.
				if (i == 1) modifRot = 10; // 2e projectile : vas à droite du personnage
				if (i == 2) modifRot = -10; // 3e projectile : vas à gauche du personnage
				GameObject projLaunched = Instantiate (fireball, 
					new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject; // Projectile déclenché (on garde le nom en réference)
				Projectile script = projLaunched.GetComponent("Projectile") as Projectile; // Script sur le projectile
				script.playerFaction = true; // Joueur est le lanceur du projectile
                script.npcFaction = true;
                if (multiplayer) script.equipePvP = equipePvP;
                int puissance; // Dégats magiques
				if (intelligence >= 0) puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
					+ intelligence * Random.Range(intelligence / 2f, intelligence)); else puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
					- intelligence * Random.Range(intelligence / 2f, intelligence));
				if (puissance <= 0) puissance = 1; // S'ils sont négatifs on met directement 1
				script.puissance = puissance; // Puissance du projectile
				script.type = "Feu"; // Type magie
				script.lanceur = gameObject; // On sauvegarde le GameObject du lanceur
				string directionLook = scriptDeplacement.directionLook; // Direction du regard
				if (directionLook == "Haut" || directionLook == "Bas") 
				{ // Si le personnage a les yeux en haut ou en bas
					projLaunched.transform.position = new Vector3 (projLaunched.transform.position.x + modifRot/2, projLaunched.transform.position.y, projLaunched.transform.position.z); // On défini pour chaque projectile la position
					OrienteProjectile (projLaunched.transform, new Vector3 (modifRot, 0, 0)); // Orientation du projectile : droite ou gauche en fonction des yeux du perso
				} 
				else
				{
					projLaunched.transform.position = new Vector3 (projLaunched.transform.position.x, projLaunched.transform.position.y, projLaunched.transform.position.z + modifRot/2); // On défini pour chaque projectile la position
					OrienteProjectile (projLaunched.transform, new Vector3 (0, 0, modifRot)); // Orientation du projectile : droite ou gauche en fonction des yeux du perso
				}
				Destroy(projLaunched, 0.7f); // On détruit chacun des projectiles après le range
			}
		}
	}


	// Script of Circle Of Fire (fire) - Cast skill NOT spell
	public IEnumerator CircleOfFire()
	{
		if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostFire [4])) {
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.AttackAnimation();
			SetStats();
			int modifRot = 0; // Voir droite ou gauche du perso

			// Thirty bolts 0.03 s apart take about 0.9 s. At 36 degrees per step they turn ten
			// times per full circle, so the circle is covered three times.
			for(int i = 0; i < 30; i++) 
			{
				yield return new WaitForSeconds(0.03f);

				modifRot = i * 36;

				GameObject projLaunched = Instantiate (fireball, 
					new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject; // Projectile déclenché (on garde le nom en réference)
				Projectile script = projLaunched.GetComponent("Projectile") as Projectile; // Script sur le projectile

				// Only the first three bolts keep their start sound, so thirty copies do not play
				// at once.
				if (i > 2) script.soundStart = null; // Pas de soundStart pour la plupart

				script.playerFaction = true; // Joueur est le lanceur du projectile
                script.npcFaction = true;
                if (multiplayer) script.equipePvP = equipePvP;
                int puissance; // Dégats magiques
				if (intelligence >= 0) puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
					+ intelligence * Random.Range(intelligence / 2f, intelligence)); else puissance = (int)(Random.Range(intelligence + 8, intelligence + 9) 
					- intelligence * Random.Range(intelligence / 2f, intelligence));
				if (puissance <= 0) puissance = 1; // S'ils sont négatifs on met directement 1
				script.puissance = puissance; // Puissance du projectile
				script.type = "Feu"; // Type magique du projectile
				script.lanceur = gameObject; // On sauvegarde le GameObject du lanceur
                
				projLaunched.transform.eulerAngles = new Vector3 (projLaunched.transform.eulerAngles.x, -90 + modifRot, projLaunched.transform.eulerAngles.z); // Rotation y
				script.direction = scriptDeplacement.directionLook; // Direction de la boule de feu en fonction de la direction du regard

				Destroy(projLaunched, 0.40f); // On détruit chacun des projectiles après le range
			}
		}
	}



	// Script of fire wall (fire)
	public void FireWall()
	{
		if (scriptTimer.startedTime[9] == -1) { // Si le temps réglementaire est passé
			int distanceMax = 70; // Distance max pour caster le mur de feu
			if (!CheckDistanceCursor (distanceMax)) { // Si la cible est trop loin, on affiche un message défini
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"C'est trop loin !\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"It's too far !\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
			} 
			else if (!CheckIfWallToCursor (false)) { // Si le cursor n'est pas dans le champs d'action - Vision
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"Je ne vois rien !\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"I don't see anything !\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
			}
			else if (scriptStatsPlayer.ManaCost (manaCostFire[3])) { // Si le personnage a suffisamment de mana
				scriptTimer.InitializeTimer (9);
				scriptDeplacement.AttackAnimation(); // On lance l'animation d'attaque
				SetStats();
				int[] tabFeuNormal = new int [7] { 0, 10, -10, 20, -20, 30, -30}; // Tableau des positions du mur de feu
				// Integer division: intelligence 5 fills 2 parts. tabFeuNormal has 7 entries, so
				// at most 7 parts are filled.
				int nbCasesRemplies = intelligence / 2; // Le nb de cases remplis est egal à la moitié de l'intelligence
				if (nbCasesRemplies < 1) nbCasesRemplies = 1; // Le nb de cases remplis est au minimum egal à 1
				if (nbCasesRemplies > tabFeuNormal.Length) nbCasesRemplies = tabFeuNormal.Length;
				for(int i = 0; i < nbCasesRemplies; i++) 
				{
					GameObject projLaunched = Instantiate (fireWallPart, // Instancie le gameObject du projectile
						transform.position, Quaternion.identity) as GameObject;
					Projectile script = projLaunched.GetComponent ("Projectile") as Projectile; // On récup les informations sur le script
					// Unlike the bolts, wall damage is not clamped: negative intelligence gives
					// negative power, for example -2 gives -3.
					script.puissance = intelligence * 2 + 1; // Dégats magiques
					script.type = "Feu"; // Type magie
					script.playerFaction = true;
                    script.npcFaction = true;
                    if (multiplayer) script.equipePvP = equipePvP;
                    script.lanceur = gameObject;
					int modifRot = 180; // Rotation du projectile par rapport à son regard
					projLaunched.transform.eulerAngles = new Vector3 (projLaunched.transform.eulerAngles.x, modifRot, projLaunched.transform.eulerAngles.z); // On défini l'angle
					float posX = 0.87f; // Position y du projectile
					projLaunched.transform.position = new Vector3 (projLaunched.transform.position.x, posX, projLaunched.transform.position.z); // On défini la position
					string directionLook = scriptDeplacement.directionLook;
					// The lateral offsets are integers, so tabFeuNormal[i]/2 is an exact 5, 10 or
					// 15; the offset along the facing axis pulls the outer parts back toward the
					// caster to bend the wall.
					if (directionLook == "Haut") PlaceAtMousePosition (projLaunched, distanceMax, new Vector3(tabFeuNormal[i], 0, - Mathf.Abs(tabFeuNormal[i] / 2))); else // Position z = modifRot/2
					if (directionLook == "Bas") PlaceAtMousePosition (projLaunched, distanceMax, new Vector3(tabFeuNormal[i], 0, Mathf.Abs(tabFeuNormal[i] / 2))); else // Position z = modifRot/2
					if (directionLook.Contains("Droite")) PlaceAtMousePosition (projLaunched, distanceMax, new Vector3(- Mathf.Abs(tabFeuNormal[i] / 2), 0, tabFeuNormal[i])); else // Position x = modifRot/2
						PlaceAtMousePosition (projLaunched, distanceMax, new Vector3(Mathf.Abs(tabFeuNormal[i] / 2), 0, tabFeuNormal[i])); // Position x = modifRot/2
					// Integer division: willpower 3 gives 7 + 1 = 8 seconds.
					Destroy (projLaunched, 7 + volonte / 2); // On détruit le projectile après le temps défini (range)
				}
			}
		}
	} // END FUNCTION - FireWall


	

	// Script of Simple IceBolt (Glace)
	public void IceBolt()
	{
		if (scriptTimer.startedTime[7] == -1 && scriptStatsPlayer.ManaCost(manaCostIce [0])) {
			scriptTimer.InitializeTimer(7);
			scriptDeplacement.AttackAnimation(); // On lance l'animation d'attaque
			SetStats();
			GameObject projLaunched = Instantiate (iceBolt, 
				new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile script = projLaunched.GetComponent("Projectile") as Projectile;
			script.playerFaction = true;
            script.npcFaction = true;
            if (multiplayer) script.equipePvP = equipePvP;
            int puissance; // Dégats magiques
			// The random float range has its bounds reversed (intelligence/2 is larger than
			// intelligence/3 when intelligence is positive); Unity's float Range still returns a
			// value between the two.
			if (intelligence >= 0) puissance = (int)(Random.Range(intelligence + 6, intelligence + 7) 
				+ intelligence * Random.Range(intelligence / 2f, intelligence / 3f)); else puissance = (int)(Random.Range(intelligence + 6, intelligence + 7) 
				- intelligence * Random.Range(intelligence / 2f, intelligence / 3f));
			if (puissance <= 0) puissance = 1; // S'ils sont négatifs on met directement 1
			script.puissance = puissance;
			script.type = "Glace";
			script.lanceur = gameObject;

			OrienteProjectile (projLaunched.transform); // Orientation du projectile

			Destroy (projLaunched, 0.7f); // On détruit le projectile après le temps défini (range)
		}
	}


	

	// Script of Simple FreezeBolt (Patinoire)
	public void FreezeBolt()
	{
		if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostIce [1])) {
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.AttackAnimation();
			SetStats();
			GameObject projLaunched = Instantiate (freezeBolt, 
				new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject;
			Projectile script = projLaunched.GetComponent("Projectile") as Projectile;
			script.playerFaction = true;
			script.npcFaction = true;
            if (multiplayer) script.equipePvP = equipePvP;
            // Integer range, so results run from 5 + intelligence to 14 + intelligence and are not
            // clamped to 1.
            int puissance = Random.Range(5 + intelligence, 15 + intelligence); // Dégats magiques
			script.puissance = puissance;
			script.type = "Glace";
			script.lanceur = gameObject;
			OrienteProjectile (projLaunched.transform); // Orientation du projectile
			Destroy (projLaunched, 0.7f); // On détruit le projectile après le temps défini (range)
		}
	}

	

	// Script Patinoire
	public void Patinoire()
	{
		if (scriptTimer.startedTime [9] == -1) 
		{ // Si le temps réglementaire est passé
			int distanceMax = 70; // Distance max pour caster la patinoire
			if (!CheckDistanceCursor (distanceMax)) 
			{ // Si la cible est trop loin, on affiche un message défini
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"C'est trop loin !\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"It's too far !\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
			}
			else if (!CheckIfWallToCursor (false)) { // Si le cursor n'est pas dans le champs d'action - Vision
				if (PlayerPrefs.GetInt ("Language", 0) == 1)
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"Je ne vois rien !\"");else
					GetComponent<MessageDisplayOverHead> ().DisplayText ("\"I don't see anything !\"");
				GetComponent<AudioPlayer> ().PlaySound ("Negative");
			}
			else if (scriptStatsPlayer.ManaCost (manaCostIce[3])) { // Si le personnage a suffisamment de mana
				scriptTimer.InitializeTimer(9);
				scriptDeplacement.AttackAnimation();
				SetStats();
				GameObject objInst = Instantiate(patinoire, new Vector3(transform.position.x, 0.3456f, transform.position.z), Quaternion.identity) as GameObject;
				(objInst.GetComponent ("Projectile") as Projectile).chanceGel = 20 + volonte * 2;
				PlaceAtMousePosition (objInst, distanceMax);
				Destroy(objInst,4 + volonte);
			}
		}
	} // END - Patinoire




	// Script of Heal (ice)
	public void Heal()
	{
		if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostIce [4])) {
			scriptTimer.InitializeTimer(9);
			scriptDeplacement.AttackAnimation();
			SetStats();
			GameObject heal = Instantiate(healGO,transform.position,Quaternion.identity) as GameObject;
			heal.transform.position = new Vector3 (heal.transform.position.x, heal.transform.position.y + 1, heal.transform.position.z);
			heal.transform.parent = transform;
			// Negative intelligence is raised to at least 1 HP; regeneration is added only for
			// positive intelligence.
			int pv = 5 + intelligence * 5; // Calcul de l'augmentation des pv
			if (pv <= 0) pv = 1;
			scriptStatsPlayer.Heal (pv);
			if (intelligence > 0) scriptStatsPlayer.AddRegen(0, intelligence * 2);
			Destroy (heal, 2);
		}
	}




	// Script of spell vortex (Thunder)
	public void Vortex()
	{
        if (scriptTimer.startedTime[7] == -1 && scriptStatsPlayer.ManaCost(manaCostThunder[0])) {
			scriptTimer.InitializeTimer(7);
			scriptDeplacement.AttackAnimation(); // On lance l'animation d'attaque
			// The earlier vortex must be looked up before the new one is given the same name;
			// otherwise Find could return the new vortex.
			GameObject objDestroy = GameObject.Find ("VortexPlayer"); // On récupère le VortexPlayer déjà existant
			SetStats(); // On récupère la puissance du perso
			GameObject vortexSkill = Instantiate (vortex, new Vector3 (transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity) as GameObject; // On l'instancie
			vortexSkill.name = "VortexPlayer";
			vortexSkill.transform.position = new Vector3(vortexSkill.transform.position.x, 0.304f, vortexSkill.transform.position.z);
			vortexSkill.transform.eulerAngles = new Vector3(vortexSkill.transform.eulerAngles.x, 180, vortexSkill.transform.eulerAngles.z);
			Destroy (vortexSkill, 30); // On détruit le projectile 30 s ou s'il y a un contact avec un cible
			if(objDestroy){ // S'il y a déjà un vortex
				// Recasting teleports the player to the previous vortex, then renames that vortex
				// so the name lookup no longer returns it during its 1.5 s before destruction.
				transform.position = objDestroy.transform.position; // On récupère la position
				objDestroy.name = "VortexPlayerUsed"; // On l'appelle différement pour que le ChercheTimeSkill récupère le bon gameObjectname
				Destroy(objDestroy,1.5f); // On détruit l'ancien Vortex
			}
		}
	}
}
