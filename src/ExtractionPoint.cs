/*
 * When a collider whose root object is tagged Creature enters this trigger, a PNJEscorte component
 * on that collider's own transform, if present, is sent OnExtractionPoint by late-bound name.
 */
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class ExtractionPoint : MonoBehaviour
{
	public virtual void OnTriggerEnter (Collider col)
	{
		if (col.transform.root.tag == "Creature")
		{
			if (col.transform.GetComponent("PNJEscorte"))
			{
				UnityRuntimeServices.Invoke(col.transform.GetComponent("PNJEscorte"), "OnExtractionPoint", new object[0]{}, typeof(MonoBehaviour));
			}
		}
	}

	public ExtractionPoint ()
	{
	}

	public virtual void Main ()
	{
	}
}
