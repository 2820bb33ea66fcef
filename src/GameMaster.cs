/*
 * Holds respawn map and X/Z coordinates, and switches the cursor lock through ChangeMouseMode,
 * where mouseMode true means the cursor is unlocked.
 */
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class GameMaster : MonoBehaviour
{
	private bool mouseMode;

	public string respawnMap;

	public float respawnX;

	public float respawnZ;

	public GameMaster ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{
		}
	}

	public virtual void ChangeMouseMode ()
	{
		if (mouseMode)
		{
			Screen.lockCursor = true;
			mouseMode = false;
		}
		else
		{
			Screen.lockCursor = false;
			mouseMode = true;
		}
	}

	/// <summary>
	/// activate true unlocks the cursor; false locks it, reaching the same two states the
	/// parameterless toggle alternates between.
	/// </summary>
	public virtual void ChangeMouseMode (bool activate)
	{
		if (!activate)
		{
			Screen.lockCursor = true;
			mouseMode = false;
		}
		else
		{
			Screen.lockCursor = false;
			mouseMode = true;
		}
	}

	public virtual void Main ()
	{
	}
}
