/*
 * Lets a child trigger make its parent PNJ attack listed enemies that stay inside it. Timer slot 0
 * at -1 means ready: an attack starts the slot, and once Cooldown(0, latenceAttaque) reports true,
 * the slot returns to -1 for the next attack. latenceAttaque is read from the parent PNJ in Start.
 */
using System;
using UnityEngine;
[System.Serializable]
public class AttackBox : MonoBehaviour
{
	Timer scriptTimer;
	public GameObject[] enemies;
	float latenceAttaque;
	public void Start()
	{
		scriptTimer = (Timer)GetComponent("Timer");
		if(transform.parent.GetComponent("PNJ"))
			latenceAttaque = ((PNJ)transform.parent.GetComponent("PNJ")).latenceAttaque;
		else if(transform.parent.GetComponent("PNJ"))
			latenceAttaque = ((PNJ)transform.parent.GetComponent("PNJ")).latenceAttaque;
	}
	public void OnTriggerStay(Collider col)
	{
		if(enemies != null)
		{
			foreach(var enemy in enemies)
			{
				if(col.gameObject == enemy)
				{
					if(scriptTimer.startedTime[0] == -1)
					{	
						scriptTimer.InitializeTimer(0);
						if(transform.parent.GetComponent("PNJ"))
							((PNJ)transform.parent.GetComponent("PNJ")).Attack(col.gameObject);
						else if(transform.parent.GetComponent("PNJ"))
							((PNJ)transform.parent.GetComponent("PNJ")).Attack(col.gameObject);
						return;
					}
					if(scriptTimer.Cooldown(0,latenceAttaque))
						scriptTimer.startedTime[0] = -1;
				}
			}
		}
	}
}
