/*
 * Runs a set of game-state changes when the Player-tagged collider enters this trigger
 * (surPassage) or when HitByProjectile is received (surProjectileRecu). CheckAndActive gates
 * everything on the Switches component found on the Player object: every switchConditionnel entry
 * must be held and no switchDenied entry may be held. If so, it adds switchToAdd, ends and starts
 * quests, adds notes, toggles tavern music and sets the camera zoom.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/TriggerSwitch")]
public class TriggerSwitches : MonoBehaviour
{
	private Switches Switches;

	private GameObject player;

	public bool surProjectileRecu;

	public bool detruitApres;

	public bool surPassage;

	public bool surActivation;

	public string switchToAdd;

	public string[] switchConditionnel;

	public string[] switchDenied;

	public string[] questToStart;

	public string[] questToEnd;

	public string[] questNote;

	public string[] noteFr;

	public string[] noteEn;

	public bool zoomIn;

	public bool taverneOn;

	public bool taverneOff;

	public virtual void Start()
	{
		StartCoroutine(Initialize());

		// This only logs a message; without Conditions the component still runs.
		if (!(bool)GetComponent(typeof(Conditions)) && !surPassage)
		{
			print(RuntimeServices.op_Addition("TriggerSwitch a besoin de Condition.js pour fonctionner : ", transform.name));
		}
	}

	public virtual System.Collections.IEnumerator Initialize()
	{
		// The Switches lookup waits 0.1 s, so a trigger fired before then finds Switches null and
		// CheckAndActive retries the lookup.
		yield return new WaitForSeconds(0.1f);

		player = GameObject.FindGameObjectWithTag("Player");

		Switches = (Switches)player.GetComponent("Switches");
	}

	public virtual void Reinitialize()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		Switches = (Switches)player.GetComponent("Switches");
	}

	public virtual void AddNote()
	{
		// Each questNote entry is sent together with the full noteFr and noteEn arrays.
		for (int i = 0; i < questNote.Length; i++)
		{
			Switches.AddNote(questNote[i], noteFr, noteEn);
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && surPassage)
		{
			CheckAndActive();
		}
	}

	public virtual void HitByProjectile(GameObject projectile)
	{
		if (surProjectileRecu)
		{
			CheckAndActive();

			// Destruction follows a projectile hit even when CheckAndActive returned early on its
			// switch conditions.
			if (detruitApres)
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void CheckAndActive()
	{
		if (!Switches)
		{
			Reinitialize();
		}

		// One missing conditional switch aborts before any change is made; an empty array skips
		// the check.
		if (switchConditionnel.Length != 0)
		{
			for (int i = 0; i < switchConditionnel.Length; i++)
			{
				if (!Switches.HasSwitch(switchConditionnel[i]))
				{
					return;
				}
			}
		}

		if (switchDenied.Length != 0)
		{
			for (int j = 0; j < switchDenied.Length; j++)
			{
				// Any held denied switch aborts the same way.
				if (Switches.HasSwitch(switchDenied[j]))
				{
					return;
				}
			}
		}

		if (!String.IsNullOrEmpty(switchToAdd))
		{
			if (!Switches)
			{
				Reinitialize();
			}

			if (Switches)
			{
				Switches.AddSwitch(switchToAdd);
			}
			else
			{
				Debug.LogWarning("Petit soucis, c'est \"normal\" si on change de map vers AshValley");

				return;
			}
		}

		// These steps run even when switchToAdd is empty, and quests are ended before new ones
		// start.
		EndOfQuests();

		StartQuest();

		AddNote();

		if (taverneOn || taverneOff)
		{
			GameObject musicObject = GameObject.Find("- Music");

			if ((bool)musicObject)
			{
				Music music = (Music)musicObject.GetComponent(typeof(Music));
				// taverneOn wins when both flags are set.
				if (taverneOn)
				{
					music.Taverne(true);
				}
				else if (taverneOff)
				{
					music.Taverne(false);
				}
			}
			else
			{
				print("Pas d'objet - music détecté");
			}
		}

		if (zoomIn)
		{
			CameraPlayer cameraPlayer = (CameraPlayer)Camera.mainCamera.GetComponent(typeof(CameraPlayer));

			cameraPlayer.zoom = 2;
		}
	}

	public virtual void EndOfQuests()
	{
		for (int i = 0; i < questToEnd.Length; i++)
		{
			StartCoroutine(Switches.EndOfQuest(questToEnd[i]));
		}
	}

	public virtual void StartQuest()
	{
		for (int i = 0; i < questToStart.Length; i++)
		{
			Switches.AddQuest(questToStart[i]);
		}
	}

	public virtual void Main()
	{
	}
}
