/*
 * Makes each obelisk step a local counter and report the change to a master obelisk's running
 * total. The master compares its total with sommeNecessaire and then sets or removes a player
 * switch, or opens or locks a door. On a match it also wakes a monster. Lever activation takes the
 * same path as player activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ObelisquesWLB : MonoBehaviour
{
	private ae scriptChangeUV;

	private GameObject player;

	public GameObject masterObelisque;

	public int sommeNecessaire;

	/// <summary>
	/// Sum of the local counters of every obelisk reporting to this one; it is read and changed
	/// only on the master.
	/// </summary>
	public int sommeTotale;

	public int sommeLocale;

	private int sommeLocaleMax;

	public string switchToAdd;

	public GameObject monsterToEnable;

	public GameObject porte;

	public bool cycleTexture;

	public ObelisquesWLB()
	{
		cycleTexture = true;
	}

	public virtual IEnumerator Start()
	{
		scriptChangeUV = (ae)GetComponent(typeof(ae));
		// For example, a nombreCases.x of 4 gives a maximum of 3, so the counter runs 0, 1, 2, 3,
		// 0.
		sommeLocaleMax = (int)(scriptChangeUV.nombreCases.x - 1f);
		// The player and the default master are set only after this 0.4 second wait.
		yield return new WaitForSeconds(0.4f);
		player = GameObject.FindGameObjectWithTag("Player");
		if (!masterObelisque)
		{
			// With no master assigned, the obelisk acts as its own master.
			masterObelisque = gameObject;
		}
	}

	public virtual void ActiveByPlayer()
	{
		ObelisquesWLB obelisquesWLB;
		Levier levier;

		if ((bool)((Levier)GetComponent(typeof(Levier))))
		{
			levier = (Levier)GetComponent(typeof(Levier));
			// A blocked lever cancels the whole activation, including the texture change.
			if (levier.blocked)
			{
				return;
			}
		}
		if (cycleTexture)
		{
			scriptChangeUV.CycleThrough();
		}
		if (sommeLocale != sommeLocaleMax)
		{
			sommeLocale++;
			obelisquesWLB = (ObelisquesWLB)masterObelisque.GetComponent(typeof(ObelisquesWLB));
			obelisquesWLB.sommeTotale++;
		}
		else
		{
			// Wrapping from the maximum to 0 subtracts the maximum, so the total stays the sum of
			// the locals: with a maximum of 3, a local 3 becomes 0 and the total drops by 3.
			sommeLocale = 0;
			obelisquesWLB = (ObelisquesWLB)masterObelisque.GetComponent(typeof(ObelisquesWLB));
			obelisquesWLB.sommeTotale -= sommeLocaleMax;
		}
		var master = (ObelisquesWLB)masterObelisque.GetComponent(typeof(ObelisquesWLB));
		master.CheckTotal();
	}

	public virtual void CheckTotal()
	{
		Switches switches;
		Door door;
		PNJ pNJ;
		Switches switches2;

		// A switch name takes precedence, so the door is driven only when no switch is set.
		if (switchToAdd != null && switchToAdd != string.Empty)
		{
			if (sommeTotale == sommeNecessaire)
			{
				switches2 = (Switches)player.GetComponent(typeof(Switches));
				switches2.AddSwitch(switchToAdd);
			}
			else
			{
				switches = (Switches)player.GetComponent(typeof(Switches));
				if (switches.HasSwitch(switchToAdd))
				{
					switches = (Switches)player.GetComponent(typeof(Switches));
					switches.RemoveSwitch(switchToAdd);
				}
			}
		}
		else if ((bool)porte)
		{
			if (sommeTotale == sommeNecessaire)
			{
				door = (Door)porte.GetComponent(typeof(Door));
				door.ForceOpen();
			}
			else
			{
				door = (Door)porte.GetComponent(typeof(Door));
				door.ForceCloseLock();
			}
		}
		if ((bool)monsterToEnable && sommeTotale == sommeNecessaire)
		{
			pNJ = (PNJ)monsterToEnable.GetComponent(typeof(PNJ));
			// Only a living monster that is currently inactive is enabled, activated, and has its
			// Start run as a coroutine on this obelisk.
			if (pNJ.life > 0 && (pNJ.notActive || pNJ.temporaryNotActive))
			{
				((Behaviour)monsterToEnable.GetComponent(typeof(PNJ))).enabled = true;
				pNJ = (PNJ)monsterToEnable.GetComponent(typeof(PNJ));
				pNJ.Activate();
				pNJ = (PNJ)monsterToEnable.GetComponent(typeof(PNJ));
				this.StartCoroutine_Auto(pNJ.Start());
			}
		}
	}

	public virtual void ActiveByLever()
	{
		ActiveByPlayer();
	}

	public virtual void Main()
	{
	}
}
