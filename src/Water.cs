/*
 * Scrolls the shared material's main texture as a function of Time.time, updating it only when the
 * slot 0 cooldown passes; casquade selects a faster, vertical-only scroll.
 */
using System;
using UnityEngine;

[Serializable]
public class Water : MonoBehaviour
{
	private Timer scriptTimer;

	public bool casquade;

	public virtual void Start()
	{
		scriptTimer = (Timer)GetComponent("Timer");
	}

	public virtual void Update()
	{
		Visuel();
	}

	public virtual void Visuel()
	{
		if (scriptTimer.startedTime.Length == 0)
		{
			return;
		}

		// A value of -1 marks the slot as idle. It is restarted here and set back to -1 after each
		// scroll step, so the cycle repeats.
		if (scriptTimer.startedTime[0] == -1)
		{
			scriptTimer.InitializeTimer(0);
		}
		else if (!casquade)
		{
			if (scriptTimer.Cooldown(0, 0.1f))
			{
				scriptTimer.startedTime[0] = -1;

				renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.3f * Time.time, -0.1f * Time.time));
			}
		}
		else if (scriptTimer.Cooldown(0, 0.05f))
		{
			scriptTimer.startedTime[0] = -1;

			renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0f, -0.7f * Time.time));
		}
	}

	public virtual void Main()
	{
	}
}
