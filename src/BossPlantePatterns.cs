/*
 * Runs the plant boss's timed projectile volleys. Start waits 0.1 seconds, enables the cycle,
 * initialises timer slot 12 and refills a damaged but living PNJ to lifeMax. Once that slot's
 * cooldown passes, Update picks the phase from life when numBoss is 0, fires StartPattern and
 * restarts the slot. Only numBoss 0 has patterns.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BossPlantePatterns : MonoBehaviour
{

    private Timer Timers;
    private PNJ scriptPNJ;

    public int numBoss;
    private int phaseNum = 0;
    public GameObject[] projectiles;
    /// <summary>
    /// Starts at 0, so the first volley needs no wait. Each pattern then sets 1.5, 1.3 or 0.3,
    /// depending on the phase.
    /// </summary>
    private float timeBeforeNextPattern;
    // C'est pour démarrer le counter timer un peu plus tard, sinon on peut pas slow la première attaque
    private bool actif = false;
    private int nextID = 0;
    /// <summary>
    /// Spiral angle, raised by 5 degrees on each phase 2 volley and never reset.
    /// </summary>
    private int degreTir = 0;

    public IEnumerator  Start (){
		Timers = (Timer)GetComponent ("Timer");
		scriptPNJ = (PNJ)GetComponent (typeof(PNJ));
		yield return new WaitForSeconds (0.1f);
		actif = true;
		Timers.InitializeTimer (12);
		// Life strictly between 0 and lifeMax is restored to full; a life of 0 or a full life is
		// left alone.
		if (scriptPNJ.life > 0 && scriptPNJ.life < scriptPNJ.lifeMax)
						scriptPNJ.life = scriptPNJ.lifeMax;
	}

    public virtual void Update()
    {
        if (this.actif && Timers.SafeCooldown(12, this.timeBeforeNextPattern))
        {
            if (numBoss == 0)
            {
                // Life 6 gives phase 1 and life 3 gives phase 2. Above 8 the phase is left as it
                // was, so once raised it never returns to 0.
                if (this.scriptPNJ.life <= 4)
                    this.phaseNum = 2;
                else if (this.scriptPNJ.life <= 8)
                    this.phaseNum = 1;
            }
            StartPattern(this.nextID);
            Timers.ForceStartTimer(12);
        }
    }

    public virtual void StartPattern(int id)
    {
        // Base damage is 15. Phase 0 uses 14 for the cross and 13 for the diagonals, while phase 1
        // uses 15 for all eight shots.
        int damages = 15;
        if (numBoss == 0)
        {
            if (this.phaseNum == 0)
            {
                // Base
                this.timeBeforeNextPattern = 1.5f;
                if (id == 0)
                {
                    // Phase 0 alternates every 1.5 seconds between the four straight shots of
                    // projectile 0 and the four diagonal shots of projectile 1.
                    this.Instancie(0, damages - 1, "Haut");
                    this.Instancie(0, damages - 1, "Bas");
                    this.Instancie(0, damages - 1, "Gauche");
                    this.Instancie(0, damages - 1, "Droite");
                    this.nextID = 1;
                }
                // Diagonanal
                if (id == 1)
                {
                    this.Instancie(1, damages - 2, "hautGauche");
                    this.Instancie(1, damages - 2, "hautDroite");
                    this.Instancie(1, damages - 2, "basGauche");
                    this.Instancie(1, damages - 2, "basDroite");
                    this.nextID = 0;
                }
            }

            if (this.phaseNum == 1)
            {
                // Base + Diagonal
                this.timeBeforeNextPattern = 1.3f;
                this.nextID = 0;

                this.Instancie(0, damages, "Haut");
                this.Instancie(0, damages, "Bas");
                this.Instancie(0, damages, "Gauche");
                this.Instancie(0, damages, "Droite");

                this.Instancie(1, damages, "hautGauche");
                this.Instancie(1, damages, "hautDroite");
                this.Instancie(1, damages, "basGauche");
                this.Instancie(1, damages, "basDroite");
            }

            if (this.phaseNum == 2)
            {
                // Spirale
                this.timeBeforeNextPattern = 0.3f;
                // Four shots 90 degrees apart turn 5 degrees per volley; with degreTir at 5 the
                // yaws are 5, -85, -175 and -265.
                this.degreTir = this.degreTir + 5;
                this.InstancieDeg(0, damages, this.degreTir);
                this.InstancieDeg(0, damages, this.degreTir - 90);
                this.InstancieDeg(0, damages, this.degreTir - 180);
                this.InstancieDeg(0, damages, this.degreTir - 270);
            }
        }
    }

    public virtual void Instancie(int projID, int damages, string direction){
        GameObject projChar = (GameObject)Instantiate(projectiles[projID], transform.position, Quaternion.identity);
        Projectile proj = (Projectile)projChar.GetComponent(typeof(Projectile));
        proj.lanceur = this.gameObject;
        proj.monsterFaction = true;
        proj.puissance = damages;
        // The direction is given by name to Projectile.Oriente, whereas InstancieDeg sets the yaw
        // itself.
        proj.Oriente(direction);
    }

    public virtual void InstancieDeg(int projID, int damages, int deg){
        GameObject projChar = (GameObject)Instantiate(projectiles[projID], transform.position, Quaternion.identity);
        Projectile proj = (Projectile)projChar.GetComponent(typeof(Projectile));
        proj.lanceur = this.gameObject;
        proj.monsterFaction = true;
        proj.puissance = damages;
        int degre = deg;
        Vector3 rotation;
        rotation = projChar.transform.eulerAngles;
        rotation.y = degre;
        projChar.transform.eulerAngles = rotation;
    }

    public virtual void Main()
    {
    }
}
