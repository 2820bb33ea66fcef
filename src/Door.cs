using System;
using UnityEngine;

/// <summary>
/// A door, or anything that sends the player on (a boat, a cart, a portal). The player uses it
/// with the use key while the ActionField is in its trigger. With linkedTo set, Open sends the
/// player to linkedTo; without, the door itself opens: it turns a quarter and its collider becomes
/// a trigger. A locked door opens only for a player holding its key.
/// </summary>
[Serializable]
public class Door : MonoBehaviour
{
	public bool open;

	public bool locked;

	/// the item that opens the door while it is locked
	public string key;

	/// where the player is sent
	public GameObject linkedTo;

	private bool tournee;

	private bool playerInTrigger;

	private dynamic InputC;

	/// <summary>
	/// Shows the state in open; SaveLoad calls it again after loading open and locked. The door
	/// turns only when its state changed, so calling it twice turns it once.
	/// </summary>
	public virtual void Start()
	{
		if (open && !tournee)
		{
			transform.Rotate(0, 90, 0);
			collider.isTrigger = true;
			tournee = true;
		}
		else if (!open && tournee)
		{
			transform.Rotate(0, -90, 0);
			collider.isTrigger = false;
			tournee = false;
		}
	}

	public virtual void Update()
	{
		// Not called while disabled, as Conditions needs: the door then opens only through
		// CalledByConditions.
		if (playerInTrigger && (bool)InputC.isInputDown[4])
		{
			Open();
		}
	}

	public virtual void Open()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (locked)
		{
			// The key is needed each time; the door stays locked.
			if (key == null || key == string.Empty || !((Inventory)player.GetComponent(typeof(Inventory))).Possede(key))
			{
				CantOpen(player);
				return;
			}
		}
		if (linkedTo)
		{
			// Only x and z change; the player keeps its height.
			player.transform.position = new Vector3(linkedTo.transform.position.x, player.transform.position.y, linkedTo.transform.position.z);
		}
		else
		{
			open = true;
			Start();
		}
	}

	/// <summary>
	/// The same feedback as a refused Conditions: a sound and "locked" over the player's head.
	/// </summary>
	public virtual void CantOpen(GameObject player)
	{
		((AudioPlayer)player.GetComponent(typeof(AudioPlayer))).PlaySound("Negative");
		// Language 1 is French, any other value English.
		if (PlayerPrefs.GetInt("Language", 0) == 1)
		{
			((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText("C'est verrouillé");
		}
		else
		{
			((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText("Locked");
		}
	}

	/// <summary>
	/// Unlocks and opens without the key and without sending the player anywhere (a solved
	/// puzzle).
	/// </summary>
	public virtual void ForceOpen()
	{
		locked = false;
		open = true;
		Start();
	}

	public virtual void ForceCloseLock()
	{
		open = false;
		locked = true;
		Start();
	}

	/// <summary>
	/// Conditions keeps the door disabled and calls this once its own checks passed; the door's
	/// lock still applies.
	/// </summary>
	public virtual void CalledByConditions()
	{
		Open();
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "ActionField")
		{
			InputC = col.transform.root.GetComponent("InputC");
			playerInTrigger = true;
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "ActionField")
		{
			playerInTrigger = false;
		}
	}
}
