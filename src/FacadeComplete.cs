/*
 * Picks which tile of an 8x8 texture atlas a facade shows, from its same-named neighbours and
 * nearby doors. Start sets the material scale to one eighth per axis, so the texture offset
 * selects one tile. It then either uses a manual offset or auto-detects. Auto-detection raycasts
 * in four horizontal directions to fill the direction flags, voisins and porte. One end-of-frame
 * later, CheckPortes copies the neighbours' porte[3] into porteBasDroite and porteBasGauche, and
 * Start calls ChangeTexture again. F12 reruns the whole setup.
 */
using UnityEngine;
using System.Collections;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Scripts Triés/Decor/Facade")]
public class FacadeComplete : MonoBehaviour
{
	/// <summary>
	/// Neighbour flags set true in the inspector are kept, because DetectionAuto only raycasts
	/// directions that are still false.
	/// </summary>
	public bool gauche;

	public bool droite;

	public bool haut;

	public bool bas;

	/// <summary>
	/// Same index order as porte: 0 right, 1 left, 2 forward (Haut), 3 back (Bas); holds the
	/// same-named neighbour found that way.
	/// </summary>
	private Transform[] voisins;

	/// <summary>
	/// Door flags per direction, set when a Door or ChangeZone is hit; Start reallocates the array
	/// only when its length is not 4.
	/// </summary>
	public bool[] porte;

	/// <summary>
	/// Set by CheckPortes when the left neighbour's porte[3] is true; the right neighbour sets
	/// porteBasDroite the same way.
	/// </summary>
	public bool porteBasGauche;

	public bool porteBasDroite;

	public bool detectionAuto;

	public bool offsetManuel;

	public Vector2 offsetMan;

	public FacadeComplete ()
	{
		detectionAuto = true;
	}

	public virtual IEnumerator Start ()
	{
		print(RuntimeServices.op_Addition(this.name, " contient un script Facade, à remplacer par un StructureComplete"));
		voisins = new Transform[4];
		// A rerun through F12 keeps the existing 4-element array, so door flags found earlier stay
		// true.
		if (porte.Length != 4)
		{
			porte = new bool[4];
		}
		// With a RandomDecor component attached, all texture setup waits until the end of the
		// first frame.
		if ((GetComponent(typeof(RandomDecor))) as RandomDecor)
		{
			yield return new WaitForEndOfFrame();
		}
		// Each renderer.material access uses this renderer's own material instance, so other
		// objects sharing the material keep their scale.
		Vector2 echelle = renderer.material.mainTextureScale;
		echelle.x = 0.125f;
		renderer.material.mainTextureScale = echelle;
		echelle = renderer.material.mainTextureScale;
		echelle.y = 0.125f;
		renderer.material.mainTextureScale = echelle;
		if (detectionAuto)
		{
			DetectionAuto();
			// Neighbours' porte arrays are only filled once their own Start has run, so
			// CheckPortes reads them after an end-of-frame wait.
			StartCoroutine_Auto(CheckPortes());
			yield return new WaitForEndOfFrame();
			ChangeTexture();
		}
		else
		{
			if (offsetManuel)
			{
				renderer.material.mainTextureOffset = offsetMan;
			}
			else
			{
				ChangeTexture();
			}
		}
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.F12))
		{
			StartCoroutine_Auto(Start());
		}
	}

	public virtual void DetectionAuto ()
	{
		if (!droite)
		{
			// Order matters only for which flags are already true; each call can also set porte
			// entries as a side effect.
			droite = CheckDirection("Droite");
		}
		if (!gauche)
		{
			gauche = CheckDirection("Gauche");
		}
		if (!haut)
		{
			haut = CheckDirection("Haut");
		}
		if (!bas)
		{
			bas = CheckDirection("Bas");
		}
		ChangeTexture();
	}

	/// <summary>
	/// Returns true when a hit within 10 units carries this object's name. Haut and Bas map to
	/// world forward and back, not up and down.
	/// </summary>
	public virtual bool CheckDirection (string dir)
	{
		RaycastHit[] impacts = null;
		Vector3 direction = default(Vector3);
		if (dir == "Droite")
		{
			direction = Vector3.right;
		}
		else
		{
			if (dir == "Gauche")
			{
				direction = Vector3.left;
			}
			else
			{
				if (dir == "Haut")
				{
					direction = Vector3.forward;
				}
				else
				{
					if (dir == "Bas")
					{
						direction = Vector3.back;
					}
				}
			}
		}
		impacts = Physics.RaycastAll(transform.position, direction, 10f);
		// Door and ChangeZone hits are recorded as the loop passes them, but it returns at the
		// first same-named hit. Physics.RaycastAll does not sort hits by distance, so doors listed
		// after that hit are not seen.
		for (int i = 0; i < impacts.Length; i++)
		{
			if (impacts[i].transform.name == transform.name)
			{
				if (dir == "Droite")
				{
					voisins[0] = impacts[i].transform;
				}
				else
				{
					if (dir == "Gauche")
					{
						voisins[1] = impacts[i].transform;
					}
					else
					{
						if (dir == "Haut")
						{
							voisins[2] = impacts[i].transform;
						}
						else
						{
							if (dir == "Bas")
							{
								voisins[3] = impacts[i].transform;
							}
						}
					}
				}
				return true;
			}
			else
			{
				if ((bool)((impacts[i].transform.GetComponent(typeof(Door))) as Door) || (bool)((impacts[i].transform.GetComponent(typeof(ChangeZone))) as ChangeZone))
				{
					if (dir == "Droite")
					{
						porte[0] = true;
					}
					else
					{
						if (dir == "Gauche")
						{
							porte[1] = true;
						}
						else
						{
							if (dir == "Haut")
							{
								porte[2] = true;
							}
							else
							{
								if (dir == "Bas")
								{
									porte[3] = true;
								}
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Reads porte[3] from the right (voisins[0]) and left (voisins[1]) neighbours, after its own
	/// end-of-frame wait.
	/// </summary>
	public virtual IEnumerator CheckPortes ()
	{
		yield return new WaitForEndOfFrame();
		if (voisins[0])
		{
			if (((voisins[0].GetComponent(typeof(FacadeComplete))) as FacadeComplete).porte[3])
			{
				porteBasDroite = true;
			}
		}
		if (voisins[1])
		{
			if (((voisins[1].GetComponent(typeof(FacadeComplete))) as FacadeComplete).porte[3])
			{
				porteBasGauche = true;
			}
		}
	}

	/// <summary>
	/// Each column is N×0.125 and each row is 0.875−N×0.125, the lower-left corners of atlas tiles.
	/// The door cases win in order (porte[3], porte[0], porte[1], porteBasGauche, porteBasDroite)
	/// before the plain neighbour cases. A door case with no matching inner branch leaves the
	/// offset unchanged.
	/// </summary>
	public virtual void ChangeTexture ()
	{
		float ligne0 = 0.875f;
		float ligne1 = 0.75f;
		float ligne2 = 0.625f;
		float ligne3 = 0.5f;
		float ligne4 = 0.375f;
		float ligne5 = 0.25f;
		float colonne0 = 0;
		float colonne1 = 0.125f;
		float colonne2 = 0.25f;
		float colonne3 = 0.375f;
		float colonne4 = 0.5f;
		float colonne5 = 0.625f;
		float colonne6 = 0.75f;
		if (porte[3])
		{
			// Example: porte[3] with a forward neighbour gives (0.5, 0.75); without one it gives
			// (0.5, 0.875).
			if (haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne4, ligne1);
			}
			else
			{
				renderer.material.mainTextureOffset = new Vector2(colonne4, ligne0);
			}
		}
		else if (porte[0])
		{
			if (!bas && haut && gauche)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne1, ligne5);
			}
			else if (!gauche && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne2);
			}
			else if (gauche && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne1, ligne5);
			}
		}
		else if (porte[1])
		{
			if (porteBasDroite && !bas && droite && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne6, ligne5);
			}
			else if (!droite && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne5, ligne2);
			}
			else if (droite && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne5);
			}
		}
		else if (porteBasGauche)
		{
			if (porteBasDroite && bas && droite && haut && gauche)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne6, ligne4);
			}
			else if (!haut && droite)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne3);
			}
			else if (!haut && !droite)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne5, ligne0);
			}
			else if (haut && !droite)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne5, ligne1);
			}
			else if (droite)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne4);
			}
		}
		else if (porteBasDroite)
		{
			if (bas && droite && haut && gauche)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne1, ligne4);
			}
			else if (gauche && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne1, ligne4);
			}
			else if (!gauche && haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne1);
			}
			else if (gauche && !haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne1, ligne3);
			}
			else if (!gauche && !haut)
			{
				renderer.material.mainTextureOffset = new Vector2(colonne3, ligne0);
			}
		}
		else if (bas && droite && haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, ligne1);
		}
		else if (bas && droite && haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne0, ligne1);
		}
		else if (bas && !droite && !haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, ligne0);
		}
		else if (!bas && droite && haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne0, ligne2);
		}
		else if (bas && droite && !haut && !gauche)
		{
			// Example: neighbours only below and right gives (0, 0.875), the top-left tile.
			renderer.material.mainTextureOffset = new Vector2(colonne0, ligne0);
		}
		else if (bas && droite && !haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, ligne0);
		}
		else if (bas && !droite && haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, ligne1);
		}
		else if (bas && !droite && haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne0, ligne1);
		}
		else if (bas && !droite && !haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, ligne0);
		}
		else if (!bas && droite && haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, ligne2);
		}
		else if (!bas && droite && !haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, ligne3);
		}
		else if (!bas && droite && !haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, ligne2);
		}
		else if (!bas && !droite && !haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, ligne3);
		}
		else if (!bas && !droite && haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne4, ligne0);
		}
		else if (!bas && !droite && haut && gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, ligne2);
		}
		else if (!bas && !droite && !haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, ligne1);
		}
		else
		{
			renderer.material.mainTextureOffset = new Vector2(colonne0, ligne3);
		}
	}

	/// <summary>
	/// Treats offset as the tile's upper-left corner, with v counting down by 0.125. The four UVs
	/// follow the mesh's vertex order, so the mesh must have exactly four vertices.
	/// </summary>
	public virtual void ChangeUV (Vector2 offset)
	{
		Vector2[] uvs = new Vector2[4];
		Vector2 taille = new Vector2(0.125f, 0.125f);
		uvs[0].x = offset.x;
		uvs[0].y = offset.y - taille.y;
		uvs[1].x = offset.x + taille.x;
		uvs[1].y = offset.y;
		uvs[2].x = offset.x + taille.x;
		uvs[2].y = offset.y - taille.y;
		uvs[3].x = offset.x;
		uvs[3].y = offset.y;
		((MeshFilter)(GetComponent(typeof(MeshFilter)))).mesh.uv = uvs;
	}

	public virtual void OnApplicationQuit ()
	{
		// sharedMaterial is the material asset itself, so in the editor these values persist after
		// play stops.
		if (Application.isEditor)
		{
			renderer.sharedMaterial.mainTextureOffset = new Vector2(0.75f, 0.875f);
			renderer.sharedMaterial.mainTextureScale = new Vector2(0.125f, 0.125f);
		}
	}

	public virtual void Main ()
	{
	}
}
