/*
 * Catches the first Creature-tagged collider the head touches and carries it along by parenting
 * it; after a delay, it releases the creature and destroys the head.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GrapinTete : MonoBehaviour
{
	public GameObject childOf;
	public virtual void OnTriggerEnter(Collider col)
	{
		// There is only one catch: childOf stays set, so later creatures are ignored.
		if ((col.gameObject.tag == "Creature") && (this.childOf == null))
		{
			this.childOf = col.gameObject;
			// An immobile PNJ is still recorded, which stops Grapin extending, but it is not
			// parented or frozen.
			if (((this.childOf.GetComponent<PNJ>())).immobile)
			{
				return;
			}
			((this.childOf.GetComponent<PNJ>())).canMove = false;
			this.childOf.transform.parent = this.transform;
			if (this.childOf.rigidbody)
			{
				// Kinematic, so physics does not fight the parented movement.
				this.childOf.rigidbody.isKinematic = true;
			}
		}
	}
	public virtual IEnumerator Detruire(float temps)
	{
		yield return new WaitForSeconds(temps);
		if (this.childOf)
		{
			this.childOf.transform.parent = null;
			if (this.childOf.rigidbody)
			{
				this.childOf.rigidbody.isKinematic = false;
			}
			// Movement is restored only to a creature that is still alive.
			if (this.childOf.GetComponent<PNJ>() && ((this.childOf.GetComponent<PNJ>())).life > 0)
			{
				((this.childOf.GetComponent<PNJ>())).canMove = true;
			}
		}
		((this.transform.root.GetComponent<Deplacement>())).canMove = true;
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
