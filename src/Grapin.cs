/*
 * Extends a grappling hook from this object in one of four named directions over time, then
 * removes it. Start launches Deplier, which places a head 5 units out and then, every 0.1 seconds,
 * adds a chain link and pushes the head another 5 units. It stops after five links, when collision
 * is set, or once the head's GrapinTete has caught a creature. The head's Detruire coroutine
 * releases any captive at 3.95 seconds, just before this object is destroyed at 4 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Grapin : MonoBehaviour
{
	public GameObject chaine;
	public GameObject tetePush;
	public GameObject teteGrip;
	public bool collision = false;
	/// <summary>
	/// Must be exactly "Droite", "Gauche", "Haut" or "Bas"; any other string leaves the head and
	/// links at the launch point, unrotated.
	/// </summary>
	public string direction;
	public virtual void Start()
	{
		StartCoroutine(this.Deplier());
	}
	public virtual IEnumerator Deplier()
	{
		GameObject grip = null;
		List<GameObject> chains = new List<GameObject>();
		GameObject chain;
		Vector3 position;
		Vector3 angles;
		// i counts placements: pass 0 creates the head and passes 1 to 5 each add a link;
		// collision is checked only before each pass.
		for (int i = 0; (i < 6) && !this.collision; ++i)
		{
			if (i == 0)
			{
				grip = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.teteGrip, this.transform.position, Quaternion.identity));
				grip.transform.parent = this.gameObject.transform;
				// Only Gauche, Haut and Bas rotate this object and the head, so Droite keeps the
				// identity rotation along +x.
				if (this.direction == "Droite")
				{
					position = grip.transform.position;
					position.x = position.x + 5;
					grip.transform.position = position;
				}
				else
				{
					if ((this.direction == "Gauche"))
					{
						angles = this.transform.eulerAngles;
						angles.y = 180;
						this.transform.eulerAngles = angles;
						position = grip.transform.position;
						position.x = position.x - 5;
						grip.transform.position = position;
						angles = grip.transform.eulerAngles;
						angles.y = 180;
						grip.transform.eulerAngles = angles;
					}
					else
					{
						if ((this.direction == "Haut"))
						{
							angles = this.transform.eulerAngles;
							angles.y = -90;
							this.transform.eulerAngles = angles;
							position = grip.transform.position;
							position.z = position.z + 5;
							grip.transform.position = position;
							angles = grip.transform.eulerAngles;
							angles.y = -90;
							grip.transform.eulerAngles = angles;
						}
						else
						{
							if ((this.direction == "Bas"))
							{
								angles = this.transform.eulerAngles;
								angles.y = 90;
								this.transform.eulerAngles = angles;
								position = grip.transform.position;
								position.z = position.z - 5;
								grip.transform.position = position;
								angles = grip.transform.eulerAngles;
								angles.y = 90;
								grip.transform.eulerAngles = angles;
							}
						}
					}
				}
			}
			else
			{
				// Once the head holds something, i = 7 makes ++i give 8 and ends the loop, so no
				// link is added after a catch.
				if (((grip.GetComponent<GrapinTete>())).childOf)
				{
					i = 7;
				}
				else
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					chain = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.chaine, this.transform.position, Quaternion.identity));
					chains.Add(chain);
					chain.transform.parent = this.gameObject.transform;
					if (this.direction == "Droite")
					{
						position = chain.transform.position;
						// Link i sits 5*i from the origin, where the head was before this step,
						// and then the head moves on by 5; for example, at i = 2 the link lands at
						// 10 and the head goes from 10 to 15.
						position.x = position.x + (5 * i);
						chain.transform.position = position;
						position = grip.transform.position;
						position.x = position.x + 5;
						grip.transform.position = position;
					}
					else
					{
						if ((this.direction == "Gauche"))
						{
							position = chain.transform.position;
							position.x = position.x - (5 * i);
							chain.transform.position = position;
							angles = chain.transform.eulerAngles;
							angles.y = 180;
							chain.transform.eulerAngles = angles;
							position = grip.transform.position;
							position.x = position.x - 5;
							grip.transform.position = position;
						}
						else
						{
							if ((this.direction == "Haut"))
							{
								position = chain.transform.position;
								position.z = position.z + (5 * i);
								chain.transform.position = position;
								angles = chain.transform.eulerAngles;
								angles.y = -90;
								chain.transform.eulerAngles = angles;
								position = grip.transform.position;
								position.z = position.z + 5;
								grip.transform.position = position;
							}
							else
							{
								if ((this.direction == "Bas"))
								{
									position = chain.transform.position;
									position.z = position.z - (5 * i);
									chain.transform.position = position;
									angles = chain.transform.eulerAngles;
									angles.y = 90;
									chain.transform.eulerAngles = angles;
									position = grip.transform.position;
									position.z = position.z - 5;
									grip.transform.position = position;
								}
							}
						}
					}
				}
			}
			// This runs on every pass, so each pass starts another Detruire and schedules another
			// destruction. The 3.95 second delay lets the head unparent its captive before this
			// object, and with it all its children, is destroyed at 4 seconds.
			this.StartCoroutine(((grip.GetComponent<GrapinTete>())).Detruire(3.95f));
			UnityEngine.Object.Destroy(this.gameObject, 4);
		}
		yield return null;
	}
}
