using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows one cell of an atlas texture laid out in nombreCases columns and rows. posColRang is
/// the cell shown, column then row, both from 0, row 0 at the top of the texture.
/// </summary>
[Serializable]
public class ae : MonoBehaviour
{
	public Vector2 nombreCases;

	public Vector2 posColRang;

	public ae()
	{
		nombreCases = new Vector2(1, 1);
	}

	/// <summary>
	/// Sets the scale to one cell and shows posColRang. Callers that change posColRang start it
	/// again to show the new cell.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// 4 columns and 2 rows give a scale of (0.25, 0.5).
		renderer.material.mainTextureScale = new Vector2(1f / nombreCases.x, 1f / nombreCases.y);
		ShowCase();
		yield break;
	}

	/// <summary>
	/// Steps to the next column of the row; past the last column it comes back to column 0.
	/// </summary>
	public virtual void CycleThrough()
	{
		posColRang.x++;
		if (posColRang.x >= nombreCases.x)
		{
			posColRang.x = 0;
		}
		ShowCase();
	}

	public virtual void ShowCase()
	{
		// The offset is the lower-left corner of the cell: with 4 columns and 2 rows, column 1 of
		// row 0 is (0.25, 0.5).
		renderer.material.mainTextureOffset = new Vector2(posColRang.x / nombreCases.x, 1f - (posColRang.y + 1f) / nombreCases.y);
	}
}
