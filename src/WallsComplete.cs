/*
 * Picks one tile of a wall texture atlas for each wall piece, based on which same-named pieces sit
 * beside it. Start shrinks the texture to a fifth on each axis and then does one of three things:
 * runs neighbour detection, applies a manual offset, or maps the inspector flags directly.
 * Detection raycasts the four directions and maps the result in ChangeTexture. It then polls
 * neighbours frame by frame through CheckVoisin until a tile is settled. Pieces read each other's
 * public flags and textureCheck, so one piece's result can depend on when its neighbours settled.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/WallsComplete")]
public class WallsComplete : MonoBehaviour
{
	/// <summary>
	/// The last neighbour hit by a CheckDirection call with voisin true; CheckVoisin reads that
	/// neighbour's middle flags right after each such call.
	/// </summary>
	private WallsComplete scriptVoisin;

	public bool fenetre;

	public Texture2D fenetreTexture;

	/// <summary>
	/// Middle flags come from CheckVoisin or the inspector. ChangeTexture consults them only when
	/// the direction flags match none of the branches tested before them.
	/// </summary>
	public bool Middle_Left;

	public bool Up_Middle;

	public bool Down_Middle;

	public bool Middle_Right;

	public string separation1;

	/// <summary>
	/// Direction flags are set by DetectionAuto from raycasts, or by hand when detection is off.
	/// </summary>
	public bool gauche;

	public bool droite;

	public bool haut;

	public bool bas;

	/// <summary>
	/// Copies of the last settled neighbour's direction flags. They are never cleared, so values
	/// from an earlier neighbour carry over.
	/// </summary>
	private bool voisinGauche;

	private bool voisinDroite;

	private bool voisinHaut;

	private bool voisinBas;

	/// <summary>
	/// Becomes true once ChangeTexture matches a specific branch. It ends the polling loop and lets
	/// neighbours copy this piece's flags.
	/// </summary>
	private bool textureCheck;

	/// <summary>
	/// Counts polling passes, capping them at 100 and enabling the fifth-pass fallback for up-down
	/// pairs.
	/// </summary>
	private int secuNum;

	public bool detectionAuto=true;

	public bool offsetManuel;

	public Vector2 offsetMan;

	public virtual IEnumerator Start()
	{
		// When a RandomDecor component is present, setup waits until the end of the frame before
		// touching the material.
		if ((bool)GetComponent(typeof(RandomDecor)))
		{
			yield return new WaitForEndOfFrame();
		}

		if (fenetre)
		{
			renderer.material.mainTexture = fenetreTexture;
		}

		// A scale of 0.2 on both axes shows one fifth of the texture each way, so offsets in steps
		// of 0.2 select one tile of a five-by-five grid.
		renderer.material.mainTextureScale = new Vector2(0.2f, renderer.material.mainTextureScale.y);
		renderer.material.mainTextureScale = new Vector2(renderer.material.mainTextureScale.x, 0.2f);

		// detectionAuto takes priority over offsetManuel; with both off, the inspector's direction
		// and middle flags are mapped directly.
		if (detectionAuto)
		{
			StartCoroutine(DetectionAuto());
		}
		else if (offsetManuel)
		{
			renderer.material.mainTextureOffset = offsetMan;
		}
		else
		{
			ChangeTexture();
		}
	}

	public virtual IEnumerator DetectionAuto()
	{
		droite = CheckDirection("Droite", false);
		gauche = CheckDirection("Gauche", false);
		haut = CheckDirection("Haut", false);
		bas = CheckDirection("Bas", false);

		ChangeTexture();

		yield return new WaitForEndOfFrame();

		// Only two combinations reach the unmatched branch. Left plus right alone needs Up_Middle
		// or Down_Middle. Up plus down alone needs Middle_Left or Middle_Right, or falls back once
		// secuNum reaches 5. The loop waits up to 100 frames for those flags to arrive from
		// neighbours.
		while (!textureCheck && secuNum < 100)
		{
			yield return new WaitForEndOfFrame();

			CheckVoisin();

			// This is incremented before ChangeTexture, so the fifth pass sees secuNum equal to 5.
			secuNum++;

			ChangeTexture();
		}
	}

	public virtual void CheckVoisin()
	{
		// A horizontal run inherits Up_Middle from a neighbour that has a piece below or is
		// already Up_Middle; otherwise it inherits Down_Middle from a neighbour with a piece above
		// or already Down_Middle.
		if (CheckDirection("Droite", true))
		{
			if (voisinBas || scriptVoisin.Up_Middle)
			{
				Up_Middle = true;
			}
			else if (voisinHaut || scriptVoisin.Down_Middle)
			{
				Down_Middle = true;
			}
		}

		// The up check runs only when no same-named piece lies to the left; the right and down
		// checks run regardless.
		if (CheckDirection("Gauche", true))
		{
			if (voisinBas || scriptVoisin.Up_Middle)
			{
				Up_Middle = true;
			}
			else if (voisinHaut || scriptVoisin.Down_Middle)
			{
				Down_Middle = true;
			}
		}
		else if (CheckDirection("Haut", true))
		{
			// A vertical run inherits Middle_Left when the neighbour has a piece to its right or
			// is Middle_Left itself; otherwise it inherits Middle_Right.
			if (voisinDroite || scriptVoisin.Middle_Left)
			{
				Middle_Left = true;
			}
			else if (voisinGauche || scriptVoisin.Middle_Right)
			{
				Middle_Right = true;
			}
		}

		if (CheckDirection("Bas", true))
		{
			if (voisinDroite || scriptVoisin.Middle_Left)
			{
				Middle_Left = true;
			}
			else if (voisinGauche || scriptVoisin.Middle_Right)
			{
				Middle_Right = true;
			}
		}
	}

	/// <summary>
	/// Casts a ray up to 10 units from this piece along +x, -x, +z or -z. The direction counts only
	/// when the closest object hit has exactly this transform's name. With voisin true, it also
	/// records that object's WallsComplete and, if that piece has settled, copies its direction
	/// flags. A miss, a different name or an unknown dir returns false.
	/// </summary>
	public virtual bool CheckDirection(string dir, bool voisin)
	{
		RaycastHit raycastHit = default(RaycastHit);

		if (dir == "Droite")
		{
			if (Physics.Raycast(transform.position, Vector3.right, out raycastHit, 10f))
			{
				if (raycastHit.transform.name == transform.name)
				{
					if (voisin)
					{
						scriptVoisin = (WallsComplete)raycastHit.transform.GetComponent(typeof(WallsComplete));

						// An unsettled neighbour's flags are not copied, so the voisin fields keep
						// their earlier values.
						if (scriptVoisin.textureCheck)
						{
							voisinDroite = scriptVoisin.droite;
							voisinGauche = scriptVoisin.gauche;
							voisinHaut = scriptVoisin.haut;
							voisinBas = scriptVoisin.bas;
						}
					}

					return true;
				}

				return false;
			}
		}
		else if (dir == "Gauche")
		{
			if (Physics.Raycast(transform.position, Vector3.left, out raycastHit, 10f))
			{
				if (raycastHit.transform.name == transform.name)
				{
					if (voisin)
					{
						scriptVoisin = (WallsComplete)raycastHit.transform.GetComponent(typeof(WallsComplete));

						if (scriptVoisin.textureCheck)
						{
							voisinDroite = scriptVoisin.droite;
							voisinGauche = scriptVoisin.gauche;
							voisinHaut = scriptVoisin.haut;
							voisinBas = scriptVoisin.bas;
						}
					}

					return true;
				}

				return false;
			}
		}
		else if (dir == "Haut")
		{
			if (Physics.Raycast(transform.position, Vector3.forward, out raycastHit, 10f))
			{
				if (raycastHit.transform.name == transform.name)
				{
					if (voisin)
					{
						scriptVoisin = (WallsComplete)raycastHit.transform.GetComponent(typeof(WallsComplete));

						if (scriptVoisin.textureCheck)
						{
							voisinDroite = scriptVoisin.droite;
							voisinGauche = scriptVoisin.gauche;
							voisinHaut = scriptVoisin.haut;
							voisinBas = scriptVoisin.bas;
						}
					}

					return true;
				}

				return false;
			}
		}
		else if (dir == "Bas" && Physics.Raycast(transform.position, Vector3.back, out raycastHit, 10f))
		{
			if (raycastHit.transform.name == transform.name)
			{
				if (voisin)
				{
					scriptVoisin = (WallsComplete)raycastHit.transform.GetComponent(typeof(WallsComplete));

					if (scriptVoisin.textureCheck)
					{
						voisinDroite = scriptVoisin.droite;
						voisinGauche = scriptVoisin.gauche;
						voisinHaut = scriptVoisin.haut;
						voisinBas = scriptVoisin.bas;
					}
				}

				return true;
			}

			return false;
		}

		return false;
	}

	/// <summary>
	/// Sets the atlas offset from the neighbour combination. Branch order matters: the
	/// three-neighbour, single-neighbour and four-neighbour cases are tested before the
	/// two-neighbour corners and middle flags, which would otherwise match first.
	/// </summary>
	public virtual void ChangeTexture()
	{
		// In Unity UV space v grows upward, so ligne1 at 0.8 is the top row of tiles and ligne4 at
		// 0.2 is the fourth row.
		float ligne1 = 0.8f;
		float ligne2 = 0.6f;
		float ligne3 = 0.4f;
		float ligne4 = 0.2f;
		// colonneVide and colonne1 are both 0, so the fallback tiles also sit in the first column.
		float colonneVide = 0f;
		float colonne1 = 0f;
		float colonne2 = 0.2f;
		float colonne3 = 0.4f;
		float colonne4 = 0.6f;
		float colonne5 = 0.8f;

		// Example: a piece with neighbours below, right and above but not left gets offset (0.6,
		// 0.6).
		if (bas && droite && haut && !gauche)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne4, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (gauche && droite && haut && !bas)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne4, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne3);

			textureCheck = true;
		}
		else if (gauche && droite && !haut && bas)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne4);

			textureCheck = true;
		}
		else if (gauche && !droite && haut && bas)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne5, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (bas && !droite && !gauche && !haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne4, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne1);

			textureCheck = true;
		}
		else if (!bas && droite && !gauche && !haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne4);

			textureCheck = true;
		}
		else if (!bas && !droite && gauche && !haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne4, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne4);

			textureCheck = true;
		}
		else if (!bas && !droite && !gauche && haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne5, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne1);

			textureCheck = true;
		}
		else if (gauche && droite && bas && haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (bas && droite)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne1);

			textureCheck = true;
		}
		else if (Middle_Left)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (droite && haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne1, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne3);

			textureCheck = true;
		}
		else if (Up_Middle)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne1);

			textureCheck = true;
		}
		else if (Down_Middle)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne3);

			textureCheck = true;
		}
		else if (gauche && bas)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne1);

			textureCheck = true;
		}
		else if (Middle_Right)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (gauche && haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne3, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne3);

			textureCheck = true;
		}
		else if (!gauche && !droite && !bas && !haut)
		{
			renderer.material.mainTextureOffset = new Vector2(colonne2, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else if (!gauche && !droite && bas && haut && secuNum == 5)
		{
			renderer.material.mainTextureOffset = new Vector2(colonneVide, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne2);

			textureCheck = true;
		}
		else
		{
			renderer.material.mainTextureOffset = new Vector2(colonneVide, renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, ligne4);
		}
	}

	public virtual void Main()
	{
	}
}
