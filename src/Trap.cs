/*
 * Fires projectile prefabs from the trap on a timer or when a lever triggers it. Start fetches the
 * Timer component, picks the first interval, waits 0.2 s, finds the Player and starts timer slot
 * 0. Update fires when slot 0's interval has elapsed and the player is within playerDistMin, then
 * restarts the slot. Shoot waits, spawns a random prefab at height 3, turns it to one of four yaw
 * angles, sets its power from level and destroys it after 15 s.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityRuntime = global::UnityScript.Lang.UnityRuntimeServices;

[Serializable]
public class Trap : MonoBehaviour
{
	private Timer Timers;

	private GameObject player;

	public GameObject[] projectiles;

	public bool gauche;

	public bool droite;

	public bool haut;

	public bool bas;

	public bool randomDir;

	private int direction;

	public int level;

	/// <summary>
	/// Update fires only when the distance is at most this value. With the default of -1, timed
	/// firing never happens.
	/// </summary>
	public int playerDistMin = -1;

	public float delayStart;

	/// <summary>
	/// Bounds of the random firing interval; a zero vector turns timed firing off.
	/// </summary>
	public Vector2 repeat = new Vector2(0f, 0f);

	private float repeatRand;

	public bool enableDisableOnLever;

	private bool actif = true;

	public bool puissanceFixe;

	public virtual IEnumerator Start()
	{
		IEnumerator enumerator = UnityRuntime.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			Transform child = ((!(current is Transform)) ? ((Transform)RuntimeServices.Coerce(current, typeof(Transform))) : ((Transform)current));
			if (child.name == "Light")
			{
				Component lightComponent = child.GetComponent("Light");
				UnityRuntime.Update(enumerator, child);
			}
		}
		Timers = (Timer)GetComponent("Timer");
		// The float Range includes both ends; equal bounds use x directly.
		if (repeat.x != repeat.y)
		{
			repeatRand = UnityEngine.Random.Range(repeat.x, repeat.y);
		}
		else
		{
			repeatRand = repeat.x;
		}
		// Until slot 0 is started after this wait, Update's -1 check blocks firing.
		yield return new WaitForSeconds(0.2f);
		player = GameObject.FindGameObjectWithTag("Player");
		Timers.InitializeTimer(0);
	}

	public virtual void Update()
	{
		if (repeat != Vector2.zero && (bool)player && (bool)Timers && !(Timers.startedTime[0] == -1f) && !(Vector3.Distance(transform.position, player.transform.position) > playerDistMin) && Timers.Cooldown(0, repeatRand))
		{
			StartCoroutine(Shoot());
			if (repeat.x != repeat.y)
			{
				repeatRand = UnityEngine.Random.Range(repeat.x, repeat.y);
			}
			// The restart measures the next shot from this frame, after a new interval is drawn.
			Timers.ForceStartTimer(0);
		}
	}

	public virtual void ActiveByLever()
	{
		if (enableDisableOnLever)
		{
			// When enableDisableOnLever is set, the lever toggles actif instead of firing; actif
			// gates every shot in Shoot.
			actif = !actif;
		}
		else
		{
			StartCoroutine(Shoot());
		}
	}

	public virtual IEnumerator Shoot()
	{
		// With delayStart 2, the wait is 1.5 s. actif is checked after the wait, so a toggle
		// during the wait cancels the shot.
		yield return new WaitForSeconds(delayStart - 0.5f);
		if (!actif)
		{
			yield break;
		}
		int index = UnityEngine.Random.Range(0, projectiles.Length);
		GameObject projectileObject = (GameObject)UnityEngine.Object.Instantiate(projectiles[index], new Vector3(transform.position.x, 3f, transform.position.z), Quaternion.identity);
		Projectile projectile = (Projectile)projectileObject.GetComponent("Projectile");
		projectile.lanceur = transform.gameObject;
		// Later flags override earlier ones: droite wins over gauche, haut and bas. With no flag
		// set, the previous direction (initially 0) is kept.
		if (!randomDir)
		{
			if (bas)
			{
				direction = 1;
			}
			if (haut)
			{
				direction = 0;
			}
			if (gauche)
			{
				direction = 3;
			}
			if (droite)
			{
				direction = 2;
			}
		}
		else
		{
			direction = UnityEngine.Random.Range(0, 4);
		}
		// Directions 0–3 map to yaw -90, 90, 0 and 180.
		if (direction == 0)
		{
			Vector3 eulerAngles = projectileObject.transform.eulerAngles;
			eulerAngles.y = -90f;
			projectileObject.transform.eulerAngles = eulerAngles;
		}
		else if (direction == 1)
		{
			Vector3 eulerAngles2 = projectileObject.transform.eulerAngles;
			eulerAngles2.y = 90f;
			projectileObject.transform.eulerAngles = eulerAngles2;
		}
		else if (direction == 2)
		{
			Vector3 eulerAngles3 = projectileObject.transform.eulerAngles;
			eulerAngles3.y = 0f;
			projectileObject.transform.eulerAngles = eulerAngles3;
		}
		else if (direction == 3)
		{
			Vector3 eulerAngles4 = projectileObject.transform.eulerAngles;
			eulerAngles4.y = 180f;
			projectileObject.transform.eulerAngles = eulerAngles4;
		}
		if (!puissanceFixe)
		{
			// The integer Range excludes level + 1, so level 3 gives 2 or 3. Any result below 1 is
			// raised to 1.
			projectile.puissance = UnityEngine.Random.Range(level - 1, level + 1);
		}
		else
		{
			projectile.puissance = level;
		}
		if (projectile.puissance < 1)
		{
			projectile.puissance = 1;
		}
		UnityEngine.Object.Destroy(projectileObject, 15f);
	}

	public virtual void Main()
	{
	}
}
