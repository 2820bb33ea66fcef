using UnityEngine;
using System.Collections;

/// <summary>
/// Every spell, arrow, knife, trap shot and boss shot. It flies along its local X axis (the
/// launchers turn it with LookAt then -90 on Y) and, on touching a creature, the player, a lever
/// or a trigger zone that takes shots, or a bomb, hands the hit to that object and is gone. The
/// faction flags name the factions it does not hurt; its launcher ends its life otherwise.
/// </summary>
[System.Serializable]
public class Projectile : MonoBehaviour
{
	public float speed = 60;

	public int puissance; // Dégats
	public string type = ""; // "", "Precise", "Feu", "Glace", "Eclair"
	public string effet = ""; // Effet donné à la cible : "Stun", "Resi-1"...
	public GameObject lanceur; // Celui qui a lancé le projectile : il gagne l'xp, il n'est pas touché

	// Factions que le projectile n'endommage pas (celles du lanceur)
	public bool playerFaction;
	public bool npcFaction;
	public bool evilNPCFaction;
	public bool madNPCFaction;
	public bool monsterFaction;
	public bool passiveMonsterFaction;

	public int equipePvP = -1; // Equipe du lanceur en deathmatch, -1 hors multijoueur
	public int poisonFor; // Durée du poison donné à une créature
	public int chanceGel; // Chance de geler le joueur

	public AudioClip soundStart; // Son au lancement, null pour aucun son
	public string direction = ""; // Direction du regard du lanceur : "Haut", "Bas", "Gauche", "Droite"
	public Transform targetToFollow; // Cible suivie par le projectile

	public virtual void Start()
	{
		if (soundStart)
			AudioSource.PlayClipAtPoint(soundStart, transform.position, PlayerPrefs.GetInt("VolumeSound", 7) / 10.0f);
		Oriente(direction);
	}

	public virtual void Update()
	{
		if (targetToFollow)
		{
			// Same turn as the launchers: LookAt points Z at the target, -90 on Y brings X onto it.
			transform.LookAt(targetToFollow.position);
			Vector3 euler = transform.eulerAngles;
			euler.y = euler.y - 90;
			transform.eulerAngles = euler;
		}
		transform.Translate(Vector3.right * speed * Time.deltaTime);
	}

	/// <summary>
	/// Turns the projectile on Y by the angle of a direction (Haut -90, Bas 90, Gauche 180,
	/// Droite 0 and the diagonals between), added to the turn it already has. Any other string
	/// leaves it as it is.
	/// </summary>
	public virtual void Oriente(string direction)
	{
		float angle = 0;
		switch (direction)
		{
			case "Haut": angle = -90; break;
			case "Bas": angle = 90; break;
			case "Gauche": angle = 180; break;
			case "Droite": angle = 0; break;
			case "hautGauche": angle = -135; break;
			case "hautDroite": angle = -45; break;
			case "basGauche": angle = 135; break;
			case "basDroite": angle = 45; break;
			default: return;
		}
		Vector3 euler = transform.eulerAngles;
		euler.y = euler.y + angle;
		transform.eulerAngles = euler;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		GameObject cible = col.gameObject;
		if (cible == lanceur)
			return;

		PNJ scriptPNJ = (PNJ)cible.GetComponent(typeof(PNJ));
		StatsPlayer scriptStatsPlayer = (StatsPlayer)cible.GetComponent(typeof(StatsPlayer));
		Levier scriptLevier = (Levier)cible.GetComponent(typeof(Levier));
		TriggerSwitches scriptTrigger = (TriggerSwitches)cible.GetComponent(typeof(TriggerSwitches));
		_Script.Explosif scriptExplosif = (_Script.Explosif)cible.GetComponent(typeof(_Script.Explosif));

		if (scriptPNJ)
		{
			// Passe à travers les créatures d'une faction qu'il n'endommage pas
			if ((playerFaction && scriptPNJ.playerFaction) || (npcFaction && scriptPNJ.npcFaction)
				|| (evilNPCFaction && scriptPNJ.evilNPCFaction) || (madNPCFaction && scriptPNJ.madNPCFaction)
				|| (monsterFaction && scriptPNJ.monsterFaction) || (passiveMonsterFaction && scriptPNJ.passiveMonsterFaction))
				return;
			scriptPNJ.TakeDamage(puissance, type, lanceur);
			scriptPNJ.GiveEffect(effet);
			if (poisonFor > 0)
				scriptPNJ.Poison(poisonFor, lanceur);
		}
		else if (scriptStatsPlayer)
		{
			// En deathmatch l'équipe décide, sinon la faction du joueur
			if (equipePvP != -1)
			{
				if (equipePvP == scriptStatsPlayer.equipePvP)
					return;
			}
			else if (playerFaction)
				return;
			scriptStatsPlayer.TakeDamage(puissance, type, lanceur);
			scriptStatsPlayer.GiveEffect(effet);
			if (chanceGel > 0)
				scriptStatsPlayer.ChanceToFreeze(chanceGel);
		}
		// Un levier ou une zone n'arrête le tir que s'il réagit aux tirs
		else if (scriptLevier && scriptLevier.surProjectileRecu)
			scriptLevier.HitByProjectile(gameObject);
		else if (scriptTrigger && scriptTrigger.surProjectileRecu)
			scriptTrigger.HitByProjectile(gameObject);
		else if (scriptExplosif)
			scriptExplosif.TakeDamage(type);
		else
			return;

		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
