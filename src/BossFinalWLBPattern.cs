/*
 * Drives the final boss's repeating attack cycle and its death bookkeeping. Start waits 0.1
 * seconds, opens the trapdoors, enables the cycle and initialises timer slot 12. Update then calls
 * StartPattern each time that slot's cooldown of timeBeforeNextPattern passes, and restarts the
 * slot. Patterns rotate 0, 1, 2 through nextID: a fist from one side, a fist from the other, then
 * a trapdoor toggle with lasers and ghost hints that depend on the PNJ's life. OnDeath records the
 * respawn map and position on the player's GameMaster and stops the music.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BossFinalWLBPattern : MonoBehaviour
{

    private Timer Timers;
    private PNJ sPNJ;
	/// <summary>
	/// Read from the PlayerPrefs key "Language" with a default of 0; the value 1 selects the French
	/// hints and any other value the English ones.
	/// </summary>
	int language;

    public GameObject[] trappesPattern;
    public GameObject[] spawnerPoing;
    public GameObject poing;
    public GameObject[] spawnerLazers;
    public GameObject lazer;
    public GameObject[] fantomes;
    public int numBoss;

    private int phaseNum = 0;
    /// <summary>
    /// Cooldown handed to SafeCooldown for slot 12. The first pattern waits 8, and StartPattern
    /// then sets 1.5 for every later one.
    /// </summary>
    private float timeBeforeNextPattern = 8;
    /// <summary>
    /// Tracks the trapdoor state so pattern 2 can invert it. Start opens them, so the first pattern
    /// 2 closes them.
    /// </summary>
    private bool trapesOuvertes = true;
    // C'est pour démarrer le counter timer un peu plus tard, sinon on peut pas slow la première attaque
    private bool actif = false;
    /// <summary>
    /// Next pattern to run, set by StartPattern: 0 leads to 1, 1 to 2, and 2 back to 0.
    /// </summary>
    private int nextID = 0;

    public IEnumerator  Start (){
		Timers = (Timer)GetComponent (typeof(Timer));
		sPNJ = (PNJ)GetComponent (typeof(PNJ));
		yield return new WaitForSeconds (0.1f);
		OuvreTrappes (true);
		actif = true;
		Timers.InitializeTimer (12);

		language = PlayerPrefs.GetInt("Language", 0);
	}

    public virtual void Update()
    {
        if (actif && Timers.SafeCooldown(12, this.timeBeforeNextPattern))
        {
            StartPattern(nextID);
            Timers.ForceStartTimer(12);
        }
    }

    public virtual void StartPattern(int id)
    {
        this.timeBeforeNextPattern = 1.5f;
        // Poing haut
        if (id == 0)
        {
            this.LaunchFist(true);
			// The ghost warnings for the fists only appear while the PNJ's life is above 2000.
			if(sPNJ.life > 2000)
				((MessageDisplayOverHead)fantomes[0].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Attention !");
            nextID = 1;
        }
        // Poing bas
        if (id == 1)
        {
            this.LaunchFist(false);
			if(sPNJ.life > 2000)
				((MessageDisplayOverHead)fantomes[1].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Attention !");
            nextID = 2;
        }
        // Lazer/Trappe
        if (id == 2)
        {
            this.OuvreTrappes (! this.trapesOuvertes);
            if(sPNJ.life < 500) this.ShootLazer();
            // Integer Range(0,3) gives 0 to 2, so a hint is considered on one pattern in three.
            int talk = UnityEngine.Random.Range(0,3);
            if(language == 1)
            {
                // The else belongs to the inner life test. On talk 0, life above 2000 gives the
                // portal hint, life below 500 gives the eyes hint, and 500 to 2000 gives nothing.
                // Range(0,2) picks ghost 0 or 1.
                if (talk == 0)
                    if(sPNJ.life > 2000)
                        ((MessageDisplayOverHead)fantomes[UnityEngine.Random.Range(0,2)].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Détruis les portails !");
                    else if (sPNJ.life < 500)
                        ((MessageDisplayOverHead)fantomes[UnityEngine.Random.Range(0,2)].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Les yeux ! C'est son point faible !");
            }
            else
            {
                if (talk == 0)
                    if(sPNJ.life > 2000)
                        ((MessageDisplayOverHead)fantomes[UnityEngine.Random.Range(0,2)].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Destroy the portals !");
                    else if (sPNJ.life < 500)
                        ((MessageDisplayOverHead)fantomes[UnityEngine.Random.Range(0,2)].GetComponent(typeof(MessageDisplayOverHead))).DisplayText("The eyes ! That's its weakness !");
            }
            nextID = 0;
        }
    }

    public virtual void LaunchFist(bool gauche){
        GameObject fistClone = null;
        // When gauche is true the fist spawns at spawnerPoing[0], otherwise at spawnerPoing[1].
        // Pattern 0 passes true and pattern 1 passes false.
        if(gauche) fistClone = (GameObject)Instantiate(poing, spawnerPoing[0].transform.position, Quaternion.identity);
        else fistClone = (GameObject)Instantiate(poing, spawnerPoing[1].transform.position, Quaternion.identity);
        // rotation
        int deg = 90;
        Vector3 rotation;
        rotation = fistClone.transform.eulerAngles;
        // Yaw is set to 90 degrees; pitch and roll stay at the 0 from Quaternion.identity.
        rotation.y = deg;
        fistClone.transform.eulerAngles = rotation;

        // Set height
        float height = 1.4f;
        Vector3 posFist;
        posFist = fistClone.transform.position;
        // Height is forced to 1.4, while x and z keep the spawner's position.
        posFist.y = height;
        fistClone.transform.position = posFist;

        Projectile projectile = (Projectile)fistClone.GetComponent(typeof(Projectile));
        // Records this boss as the projectile's lanceur.
        projectile.lanceur = this.gameObject;
    }

    public virtual void ShootLazer(){
        GameObject lazerClone = null;

        // Fires two lasers, one from each of the first two spawnerLazers. Each gets the same yaw
        // of 90, height of 1.4 and lanceur as a fist.
        lazerClone = (GameObject)Instantiate(lazer, spawnerLazers[0].transform.position, Quaternion.identity);
        // rotation
        int deg = 90;
        Vector3 rotation;
        rotation = lazerClone.transform.eulerAngles;
        rotation.y = deg;
        lazerClone.transform.eulerAngles = rotation;

        // Set height
        float height = 1.4f;
        Vector3 posLaser;
        posLaser = lazerClone.transform.position;
        posLaser.y = height;
        lazerClone.transform.position = posLaser;

        Projectile projectile = (Projectile)lazerClone.GetComponent(typeof(Projectile));
        projectile.lanceur = this.gameObject;


        lazerClone = (GameObject)Instantiate(lazer, spawnerLazers[1].transform.position, Quaternion.identity);
        // rotation
        deg = 90;
        rotation = lazerClone.transform.eulerAngles;
        rotation.y = deg;
        lazerClone.transform.eulerAngles = rotation;

        // Set height
        height = 1.4f;
        posLaser = lazerClone.transform.position;
        posLaser.y = height;
        lazerClone.transform.position = posLaser;

        projectile = (Projectile)lazerClone.GetComponent(typeof(Projectile));
        projectile.lanceur = this.gameObject;
    }

    public virtual void OuvreTrappes(bool open){
        if(open){
            foreach(GameObject oneTrape in trappesPattern){
                // On active le hurtbox
                oneTrape.transform.GetChild(0).gameObject.SetActive(true);
                // On lance l'animation
                ((ae)oneTrape.GetComponent(typeof(ae))).posColRang = new Vector2(1, 1);
				// After posColRang is set, the ae component's Start is restarted as a coroutine
				// owned by this boss; (1,1) is used for opening and (2,1) for closing.
				StartCoroutine (((ae)oneTrape.GetComponent (typeof(ae))).Start ());
                // On désactive le passage pour le personnage
                oneTrape.transform.GetChild(1).collider.enabled = true;
            }
        }
        else{
            foreach(GameObject oneTrape in trappesPattern){
                // On désactive le hurtbox
                oneTrape.transform.GetChild(0).gameObject.SetActive(false);
                // On lance l'animation
                ((ae)oneTrape.GetComponent(typeof(ae))).posColRang = new Vector2(2, 1);
				StartCoroutine (((ae)oneTrape.GetComponent (typeof(ae))).Start ());
                // On active le passage pour le personnage
                oneTrape.transform.GetChild(1).collider.enabled = false;
            }
        }
        this.trapesOuvertes = open;
    }

    // Communication avec WorldLifeBlow (OnDeath attribué au boss uniquement pour information de mort au WorldLifeBlow)
    public virtual void OnDeath(){
        // Fetched through the Player-tagged object, which is looked up again for each respawn
        // coordinate.
        GameMaster theGM = (GameMaster)GameObject.FindWithTag("Player").transform.GetComponent("GameMaster");
        theGM.respawnMap = Application.loadedLevelName;
        theGM.respawnX = GameObject.FindWithTag("Player").transform.position.x;
        theGM.respawnZ = GameObject.FindWithTag("Player").transform.position.z;
        GameObject.Find("- Music").audio.Stop();
    }

    public virtual void Main()
    {
    }
}
