/*
 * Holds 30 start times keyed by slot index, measured with Time.timeSinceLevelLoad, with -1 meaning
 * the slot is unset. Every slot is reset on Start and on level load, because the clock restarts
 * with the level.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Tri\u00e9s/Divers/Timers")]
public class Timer : MonoBehaviour
{
	public float[] startedTime;

	public virtual void Start()
	{
		startedTime = new float[30];
		for (int i = 0; i < startedTime.Length; i++)
		{
			startedTime[i] = -1f;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void InitializeTimer(int id)
	{
		// Only an unset slot is stamped, so repeated calls keep the first time. ForceStartTimer
		// always overwrites it.
		if (startedTime[id] == -1f)
		{
			startedTime[id] = Time.timeSinceLevelLoad;
		}
	}

	public virtual void ForceStartTimer(int id)
	{
		startedTime[id] = Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// An unset slot counts as elapsed here but not in SafeCooldown. Example: a slot started at 10
	/// is checked at 12.5 with a wait of 3; 2.5 &lt; 3 gives false.
	/// </summary>
	public virtual bool Cooldown(int id, float timeToWait)
	{
		if (startedTime[id] != -1f)
		{
			float timeSinceLevelLoad = Time.timeSinceLevelLoad;
			return !(timeSinceLevelLoad - startedTime[id] < timeToWait);
		}
		return true;
	}

	public virtual bool SafeCooldown(int id, float timeToWait)
	{
		if (startedTime[id] != -1f)
		{
			float timeSinceLevelLoad = Time.timeSinceLevelLoad;
			return !(timeSinceLevelLoad - startedTime[id] < timeToWait);
		}
		return false;
	}

	public virtual bool IsInit(int id)
	{
		return startedTime[id] != -1f;
	}

	/// <summary>
	/// Ids outside 0..29 throw IndexOutOfRangeException in every method.
	/// </summary>
	public virtual void ReinitTimer(int id)
	{
		startedTime[id] = -1f;
	}

	public virtual void OnLevelWasLoaded()
	{
		for (int i = 0; i < startedTime.Length; i++)
		{
			startedTime[i] = -1f;
		}
	}

	public virtual void Main()
	{
	}
}
