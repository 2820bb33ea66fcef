using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A wall piece that takes its cell of an 8x8 atlas from its same-named neighbours, as
/// FacadeComplete does, and that a bomb can break (Explosif) and the player repair (Conditions
/// with reparationStructure). A broken piece shows cell (7, 1) and its collider is a trigger, so it
/// no longer blocks.
/// </summary>
[Serializable]
public class StructureComplete : MonoBehaviour
{
	/// a bomb breaks it
	public bool bombe;

	/// broken
	public bool explosed;

	/// its children are shown when a bomb breaks the piece (Explosif.Reveal)
	public GameObject reveal;

	/// the neighbours choose their cell again after a break or a repair
	public bool resetAfterBomb;

	private bool gauche;

	private bool droite;

	private bool haut;

	private bool bas;

	public virtual IEnumerator Start()
	{
		// With RandomDecor present, waits a frame, as the other tilers do.
		if (GetComponent(typeof(RandomDecor)))
		{
			yield return new WaitForEndOfFrame();
		}
		if (explosed)
		{
			collider.isTrigger = true;
		}
		ChangeTexture();
	}

	/// <summary>
	/// Shows the cell at column caseAtlas.x and row caseAtlas.y, row 0 at the top: (7, 1) gives
	/// the offset (0.875, 0.75).
	/// </summary>
	public virtual void SetTexture(Vector2 caseAtlas)
	{
		renderer.material.mainTextureScale = new Vector2(0.125f, 0.125f);
		renderer.material.mainTextureOffset = new Vector2(caseAtlas.x * 0.125f, 0.875f - caseAtlas.y * 0.125f);
	}

	/// <summary>
	/// Broken, the piece shows (7, 1); whole, the cell follows its whole neighbours, with the cells
	/// FacadeComplete uses when no door is near.
	/// </summary>
	public virtual void ChangeTexture()
	{
		if (explosed)
		{
			SetTexture(new Vector2(7, 1));
			return;
		}
		droite = CheckDirection(Vector3.right);
		gauche = CheckDirection(Vector3.left);
		haut = CheckDirection(Vector3.forward);
		bas = CheckDirection(Vector3.back);
		if (bas && droite && haut && gauche)
		{
			SetTexture(new Vector2(1, 1));
		}
		else if (bas && droite && haut && !gauche)
		{
			SetTexture(new Vector2(0, 1));
		}
		else if (bas && !droite && !haut && gauche)
		{
			SetTexture(new Vector2(2, 0));
		}
		else if (!bas && droite && haut && !gauche)
		{
			SetTexture(new Vector2(0, 2));
		}
		else if (bas && droite && !haut && !gauche)
		{
			SetTexture(new Vector2(0, 0));
		}
		else if (bas && droite && !haut && gauche)
		{
			SetTexture(new Vector2(1, 0));
		}
		else if (bas && !droite && haut && gauche)
		{
			SetTexture(new Vector2(2, 1));
		}
		else if (bas && !droite && haut && !gauche)
		{
			SetTexture(new Vector2(0, 1));
		}
		else if (bas && !droite && !haut && !gauche)
		{
			SetTexture(new Vector2(3, 0));
		}
		else if (!bas && droite && haut && gauche)
		{
			SetTexture(new Vector2(1, 2));
		}
		else if (!bas && droite && !haut && !gauche)
		{
			SetTexture(new Vector2(2, 3));
		}
		else if (!bas && droite && !haut && gauche)
		{
			SetTexture(new Vector2(1, 2));
		}
		else if (!bas && !droite && !haut && gauche)
		{
			SetTexture(new Vector2(3, 3));
		}
		else if (!bas && !droite && haut && !gauche)
		{
			SetTexture(new Vector2(4, 0));
		}
		else if (!bas && !droite && haut && gauche)
		{
			SetTexture(new Vector2(2, 2));
		}
		else
		{
			SetTexture(new Vector2(1, 1));
		}
	}

	/// <summary>
	/// True when a whole piece of the same name lies within 10 units along the world axis; a
	/// broken one is a gap.
	/// </summary>
	public virtual bool CheckDirection(Vector3 direction)
	{
		RaycastHit[] impacts = Physics.RaycastAll(transform.position, direction, 10f);
		for (int i = 0; i < impacts.Length; i++)
		{
			if (impacts[i].transform != transform && impacts[i].transform.name == transform.name)
			{
				StructureComplete voisin = (StructureComplete)impacts[i].transform.GetComponent(typeof(StructureComplete));
				if (!voisin || !voisin.explosed)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The same-named pieces within 10 units on the four sides choose their cell again.
	/// </summary>
	public virtual void ResetVoisins()
	{
		Vector3[] directions = new Vector3[] { Vector3.right, Vector3.left, Vector3.forward, Vector3.back };
		for (int d = 0; d < directions.Length; d++)
		{
			RaycastHit[] impacts = Physics.RaycastAll(transform.position, directions[d], 10f);
			for (int i = 0; i < impacts.Length; i++)
			{
				if (impacts[i].transform != transform && impacts[i].transform.name == transform.name && impacts[i].transform.GetComponent(typeof(StructureComplete)))
				{
					((StructureComplete)impacts[i].transform.GetComponent(typeof(StructureComplete))).ChangeTexture();
				}
			}
		}
	}

	/// <summary>
	/// Mends a broken piece: it blocks again and takes back its whole cell.
	/// </summary>
	public virtual void Reparation()
	{
		explosed = false;
		collider.isTrigger = false;
		ChangeTexture();
		if (resetAfterBomb)
		{
			ResetVoisins();
		}
	}
}
