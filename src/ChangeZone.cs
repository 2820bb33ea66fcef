using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A passage: the player walking into it is put at newCoords (x, z), on the map newMap when
/// changeMap is set, else on the current map (the other floors of a dungeon sit in the same scene).
/// </summary>
[Serializable]
public class ChangeZone : MonoBehaviour
{
	public bool changeMap;

	public string newMap;

	public Vector2 newCoords;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			// The passage runs on the player's SaveLoad, which outlives this object when the level
			// changes.
			SaveLoad scriptSaveLoad = (SaveLoad)col.gameObject.GetComponent(typeof(SaveLoad));
			scriptSaveLoad.StartCoroutine(Passage(col.gameObject, scriptSaveLoad));
		}
	}

	public virtual IEnumerator Passage(GameObject player, SaveLoad scriptSaveLoad)
	{
		Vector2 coords = newCoords;
		if (changeMap)
		{
			// As StatsPlayer does for a respawn: the level is saved and changed, and the player is
			// moved once the new map is in place.
			scriptSaveLoad.StartCoroutine(scriptSaveLoad.LoadLevel(newMap, true));
			yield return new WaitForSeconds(0.3f);
		}
		player.transform.position = new Vector3(coords.x, player.transform.position.y, coords.y);
	}
}
