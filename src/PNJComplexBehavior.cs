/*
 * Lets an NPC's factions be rewritten and makes it turn hostile when the player holds certain
 * items. Start waits 0.1 s, then finds the object tagged Player and caches its Inventory.
 * OnActivation needs that cache, so it must not run before the delay ends. SetCreaturesTo applies
 * each tag in setCreaturesTo, in order, to every object in creaturesToSet. For each matching item
 * the player has, OnActivation may show a random quoted line over the player's head and then sets
 * hatePlayer on this object's PNJ.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/PNJ/Complex Behavior")]
public class PNJComplexBehavior : MonoBehaviour
{
	private Inventory Inventaire;

	public string[] attackIfItemUsedOn;

	public string[] phrasePlayerIfAttack;

	public string[] phrasePlayerIfAttackEn;

	public string[] setCreaturesTo;

	public GameObject[] creaturesToSet;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Inventaire = (Inventory)player.GetComponent("Inventory");
	}

	public virtual void SetCreaturesTo()
	{
		// Tags are applied in array order, so later ones win on the dialogue toggle. For example,
		// {"Monster","NPC"} first disables the dialogue, then enables it again, and leaves
		// monsterFaction and npcFaction both true.
		for (int i = 0; i < creaturesToSet.Length; i++)
		{
			for (int j = 0; j < setCreaturesTo.Length; j++)
			{
				if (setCreaturesTo[j] == "Monster")
				{
					// Only the PNJDialogue is checked for presence before use; the PNJ component
					// is fetched and written directly.
					if ((bool)(PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue)))
					{
						((PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue))).enabled = false;
					}
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).monsterFaction = true;
				}
				else if (setCreaturesTo[j] == "!Monster")
				{
					if ((bool)(PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue)))
					{
						((PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue))).enabled = true;
					}
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).monsterFaction = false;
				}
				// The three tag groups are separate if chains, so each tag string is tested
				// against every group.
				if (setCreaturesTo[j] == "NPC")
				{
					if ((bool)(PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue)))
					{
						((PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue))).enabled = true;
					}
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).npcFaction = true;
				}
				else if (setCreaturesTo[j] == "!NPC")
				{
					if ((bool)(PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue)))
					{
						((PNJDialogue)creaturesToSet[i].GetComponent(typeof(PNJDialogue))).enabled = false;
					}
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).npcFaction = false;
				}
				if (setCreaturesTo[j] == "Passive")
				{
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).passiveMonsterFaction = true;
				}
				else if (setCreaturesTo[j] == "!Passive")
				{
					((PNJ)creaturesToSet[i].GetComponent(typeof(PNJ))).passiveMonsterFaction = false;
				}
			}
		}
	}

	public virtual void OnActivation()
	{
		if (attackIfItemUsedOn.Length > 0)
		{
			for (int i = 0; i < attackIfItemUsedOn.Length; i++)
			{
				// Items the player doesn't have are skipped; each item the player does have
				// repeats the line and the hatePlayer set.
				if (!Inventaire.Possede(attackIfItemUsedOn[i]))
				{
					continue;
				}
				if (phrasePlayerIfAttack.Length > 0)
				{
					// Language 1 picks the French phrases and any other value picks the English
					// ones. The integer Random.Range excludes its upper bound, so the index runs
					// from 0 to Length-1.
					if (PlayerPrefs.GetInt("Language") == 1)
					{
						((MessageDisplayOverHead)Inventaire.gameObject.GetComponent(typeof(MessageDisplayOverHead))).DisplayText("\"" + phrasePlayerIfAttack[UnityEngine.Random.Range(0, phrasePlayerIfAttack.Length)] + "\"");
					}
					else
					{
						((MessageDisplayOverHead)Inventaire.gameObject.GetComponent(typeof(MessageDisplayOverHead))).DisplayText("\"" + phrasePlayerIfAttackEn[UnityEngine.Random.Range(0, phrasePlayerIfAttackEn.Length)] + "\"");
					}
				}
				((PNJ)GetComponent(typeof(PNJ))).hatePlayer = true;
			}
		}
	}
}
