using System;
using UnityEngine;

/// <summary>
/// An object of the world that the player clicks to take: its item goes into the inventory and
/// the object is hidden. A vein (minage) or a plant (herboristerie) is taken only when the
/// player's skill roll succeeds.
/// </summary>
[Serializable]
public class PickUpObject : MonoBehaviour
{
	/// the item given
	public string objet;

	/// mining: needs a pick and a successful Artisanat.Minage
	public bool minage;

	/// herbalism: needs a successful Artisanat.Herboristerie
	public bool herboristerie;

	public bool taken;

	private GameObject player;

	private CurseurSouris Curseur;

	/// <summary>
	/// Hides a taken object; SaveLoad calls it again after loading taken. The object itself stays
	/// active so that the save still finds it by its tag.
	/// </summary>
	public virtual void Start()
	{
		if (taken)
		{
			if (renderer)
			{
				renderer.enabled = false;
			}
			if (collider)
			{
				collider.enabled = false;
			}
			foreach (Transform child in transform)
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	public virtual void Initialize()
	{
		player = GameObject.FindWithTag("Player");
		Curseur = (CurseurSouris)player.GetComponent(typeof(CurseurSouris));
	}

	public virtual void OnMouseDown()
	{
		if (!enabled)
		{
			return;
		}
		if (!player)
		{
			Initialize();
		}
		// Within 20 units, as chests and signs; with a Conditions component the click goes
		// through Conditions, which calls PickUp.
		if (Vector3.Distance(transform.position, player.transform.position) <= 20 && !(Conditions)GetComponent(typeof(Conditions)))
		{
			PickUp();
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseOver()
	{
		if (!enabled)
		{
			return;
		}
		if (!player)
		{
			Initialize();
		}
		// The cursor also keeps the click from casting a skill (CurseurSouris.CanShoot).
		if (Vector3.Distance(transform.position, player.transform.position) <= 20)
		{
			Curseur.Change(1);
		}
		else
		{
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseExit()
	{
		if (Curseur)
		{
			Curseur.Change(-1);
		}
	}

	public virtual void PickUp()
	{
		if (!player)
		{
			Initialize();
		}
		Artisanat scriptArtisanat = (Artisanat)player.GetComponent(typeof(Artisanat));
		// Minage and Herboristerie return 1 on success; a failure (or no pick) leaves the object
		// in place, and Artisanat has already shown why and raised the skill.
		if (minage && scriptArtisanat.Minage() != 1)
		{
			return;
		}
		if (herboristerie && scriptArtisanat.Herboristerie() != 1)
		{
			return;
		}
		// AjouterObjet returns -1 for a full inventory: the object then stays.
		if (((Inventory)player.GetComponent(typeof(Inventory))).AjouterObjet(objet) == 1)
		{
			taken = true;
			Start();
		}
	}
}
