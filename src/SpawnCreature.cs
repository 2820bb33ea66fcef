/*
 * Spawns a random creature prefab from its own position: once shortly after start, then each time
 * timer slot 0 reports that `cooldown` has elapsed while `actif` is set. Each spawn waits `delay`,
 * then sets the creature's height to 0.9, moves it 5 units along z and hands it `destroyMobAfter`.
 * `Collapse` runs at most once: it swaps the object for an effect, optionally damages a linked
 * PNJ, and then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnCreature : MonoBehaviour
{
	private Timer Timers;

	public bool actif;

	public GameObject afterExplosion;

	public float cooldown;

	public float delay;

	private bool explose;

	public GameObject[] creatures;

	public float destroyMobAfter;

	public GameObject damagesTo;

	public int amountDamage;

	public virtual System.Collections.IEnumerator Start()
	{
		Timers = (Timer)GetComponent("Timer");
		yield return new WaitForSeconds(0.1f);
		Timers.InitializeTimer(0);
		// This first spawn starts whatever `actif` is; later spawns come only from `Update`.
		StartCoroutine_Auto(SpawnMob());
	}

	public virtual void Update()
	{
		if (actif && Timers.SafeCooldown(0, cooldown))
		{
			// Restarting slot 0 after each spawn makes spawns repeat every `cooldown` seconds
			// while `actif` stays true.
			StartCoroutine_Auto(SpawnMob());
			Timers.ForceStartTimer(0);
		}
	}

	public virtual System.Collections.IEnumerator SpawnMob()
	{
		if (!(delay <= 0f))
		{
			yield return new WaitForSeconds(delay);
		}
		// The integer Range excludes its upper bound, so every entry can be picked; an empty
		// `creatures` array makes the lookup throw.
		int index = UnityEngine.Random.Range(0, creatures.Length);
		GameObject creature = (GameObject)UnityEngine.Object.Instantiate(creatures[index], transform.position, Quaternion.identity);
		creature.tag = "Untagged";
		Vector3 position = creature.transform.position;
		position.y = 0.9f;
		creature.transform.position = position;
		// Example: a spawner at (3, 2, 10) gives a creature at (3, 0.9, 15).
		float forward = creature.transform.position.z + 5f;
		position = creature.transform.position;
		position.z = forward;
		creature.transform.position = position;
		((PNJ)creature.GetComponent(typeof(PNJ))).destroyedAfterDeathTimer = destroyMobAfter;
		yield return null;
	}

	public virtual void Collapse()
	{
		// The `explose` flag limits the effect to one run; with no `afterExplosion` prefab the
		// object is left in place.
		if (afterExplosion == null || explose)
		{
			return;
		}
		explose = true;
		GameObject a = (GameObject)UnityEngine.Object.Instantiate(afterExplosion, transform.position, Quaternion.identity);
		a.transform.localEulerAngles = new Vector3(-90f, 180f, 0f);
		float effectHeight = 0.65f;
		Vector3 vector = a.transform.position;
		vector.y = effectHeight;
		a.transform.position = vector;
		if (amountDamage > 0 && damagesTo != null)
		{
			PNJ pNJ = (PNJ)damagesTo.GetComponent(typeof(PNJ));
			// Damage is dealt only while the target still has positive life.
			if (pNJ.life > 0)
			{
				pNJ.TakeDamage(amountDamage, string.Empty, null);
			}
		}
		UnityEngine.Object.Destroy(gameObject);
	}
}
