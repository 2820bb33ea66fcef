/*
 * Replaces, from the inspector context menu, every scene GameObject named exactly objetToChange
 * with a new nouvelObjet instance at the same position and rotation.
 */
using UnityEngine;

/**
 *	Change all objects named objetToChange by "nouvelObjet"
 */

public class ChangeAllObjects : MonoBehaviour
{
	public string objetToChange;
	public GameObject nouvelObjet;

	[ContextMenu("Change Objects by Another")]
	public virtual void ChangeObjects()
	{
		GameObject[] objects = (GameObject[]) FindObjectsOfType(typeof(GameObject));
		for(int i = 0, l = objects.Length; i < l; i++) {
			// The null test skips entries already destroyed earlier in this loop, such as children
			// of a replaced object.
			if(objects[i] != null && objects[i].name == objetToChange) {
				Vector3 position = objects[i].transform.position;
				Quaternion rotation = objects[i].transform.rotation;
				DestroyImmediate(objects[i]);
				Instantiate(nouvelObjet, position, rotation);
			}
		}
	}
}
