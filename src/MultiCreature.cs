/*
 * Gives a creature one of several looks chosen by the index aspet, copying that look's walk, idle
 * and attack materials for four directions into its PNJ. Hand-placed creatures pick a random index
 * in Start. Otherwise OnLoaded must be called from elsewhere after aspet is set. SetSwitches
 * records kill switches on the player for creatures flagged sangliOurs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MultiCreature : MonoBehaviour
{
	private PNJ scriptPNJ;

	public bool sangliOurs;

	public int aspet;

	public bool placedByHand;

	public Material[] lWalk;

	public Material[] lIdle;

	public Material[] lAtk;

	public Material[] rWalk;

	public Material[] rIdle;

	public Material[] rAtk;

	public Material[] hWalk;

	public Material[] hIdle;

	public Material[] hAtk;

	public Material[] bWalk;

	public Material[] bIdle;

	public Material[] bAtk;

	public virtual void Start()
	{
		if ((this.placedByHand))
		{
			// The integer Random.Range excludes the upper bound, so three idle materials give 0 to
			// 2. Every material array needs at least aspet + 1 entries.
			this.aspet = UnityEngine.Random.Range(0, this.lIdle.Length);
			this.OnLoaded();
		}
	}

	public virtual void OnLoaded()
	{
		this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
		// Passes the same look index to PNJDialogue when that component is present.
		if ((this.GetComponent("PNJDialogue")))
		{
			((PNJDialogue)this.GetComponent("PNJDialogue")).aspet = this.aspet;
		}
		this.scriptPNJ.leftWalk = this.lWalk[aspet];
		this.scriptPNJ.leftIdle = this.lIdle[aspet];
		this.scriptPNJ.leftAtk = this.lAtk[aspet];
		this.scriptPNJ.rightWalk = this.rWalk[aspet];
		this.scriptPNJ.rightIdle = this.rIdle[aspet];
		this.scriptPNJ.rightAtk = this.rAtk[aspet];
		// The b arrays feed the down directions and the h arrays the up directions.
		this.scriptPNJ.downWalk = this.bWalk[aspet];
		this.scriptPNJ.downIdle = this.bIdle[aspet];
		this.scriptPNJ.downAtk = this.bAtk[aspet];
		this.scriptPNJ.upWalk = this.hWalk[aspet];
		this.scriptPNJ.upIdle = this.hIdle[aspet];
		this.scriptPNJ.upAtk = this.hAtk[aspet];
	}

	public virtual void SetSwitches()
	{
		// An index of 0 adds "bearKilled" and any other index adds "sanglionKilled". Both cases
		// also add "creatureKilled".
		if ((this.sangliOurs))
		{
			if (this.aspet == 0)
			{
				((Switches)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Switches))).AddSwitch("bearKilled");
			}
			else
			{
				((Switches)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Switches))).AddSwitch("sanglionKilled");
			}
			((Switches)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Switches))).AddSwitch("creatureKilled");
		}
	}
}
