/*
 * Builds a level from a text grid. TreatMap reads 2 × dimensions space-separated lines from the
 * file at path file into the flat array mapStructure, storing row i, column j at index
 * dimensions·i + j. BuildMap then walks that array twice. The first dimensions rows form a ground
 * layer and the next dimensions rows form an object layer placed over the same cells. Each
 * recognized one-character symbol instantiates its prefab on a 10-unit grid. Start runs the two
 * steps in order, so BuildMap always works on what TreatMap has just filled.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleGenerator : MonoBehaviour
{
	/// <summary>
	/// Holds one more row than TreatMap fills: with dimensions 64 that is 129 × 64 = 8256 slots,
	/// which matches the constructor's default.
	/// </summary>
	private string[] mapStructure;

	/// <summary>
	/// Opened through System.IO, so a relative path resolves against the process working directory.
	/// </summary>
	public string file;

	public int dimensions;

	public GameObject sable;

	public GameObject eau;

	public GameObject cheminPrincipal;

	public GameObject chemin2;

	public GameObject solBase;

	public GameObject arbre;

	public GameObject barriere;

	public GameObject toit1;

	public GameObject toit2;

	public GameObject toit3;

	public GameObject bordureMaison1;

	public GameObject bordureMaison2;

	public GameObject mur1;

	public GameObject porte;

	public GameObject barriereVerticale;

	/// <summary>
	/// Holds only the most recently instantiated object, so its transform can be adjusted.
	/// </summary>
	private GameObject objInst;

	public SimpleGenerator()
	{
		mapStructure = new string[8256];
		dimensions = 64;
	}

	[ContextMenu("Generate the map")]
	public virtual void Start()
	{
		// Reallocating here sizes the array for the inspector's dimensions value rather than the
		// constructor's default of 64.
		mapStructure = new string[(dimensions * 2 + 1) * dimensions];
		TreatMap();
		BuildMap();
	}

	public virtual void Update()
	{
	}

	public virtual void TreatMap()
	{
		string line = null;
		if (System.IO.File.Exists(file))
		{
			System.IO.StreamReader streamReader = System.IO.File.OpenText(file);
			for (int i = 0; i < dimensions * 2; i++)
			{
				line = streamReader.ReadLine();
				string[] tokens = new string[dimensions];
				// Splits on single space characters, so each line should hold exactly dimensions
				// tokens. Two spaces in a row yield an empty token that takes up a cell and
				// matches no symbol.
				tokens = line.Split(" "[0]);
				for (int j = 0; j < tokens.Length; j++)
				{
					mapStructure[dimensions * i + j] = tokens[j];
				}
			}
		}
		else
		{
			// With no file, every cell stays null, and BuildMap places nothing because null
			// matches no symbol.
			Debug.LogWarning("le fichier " + file + " n'existe pas");
		}
	}

	public virtual void BuildMap()
	{
		// The bounds stop at dimensions - 1, so the last row and column are skipped: with 64 that
		// is 63 × 63 cells.
		for (int k = 0; k < dimensions - 1; k++)
		{
			for (int l = 0; l < dimensions - 1; l++)
			{
				// Rows advance toward negative z. For example, k = 2 and l = 5 give (50, 0, -20).
				Vector3 position = new Vector3(l * 10, 0.0f, k * 10 * -1);
				if (mapStructure[dimensions * k + l] == "~")
				{
					UnityEngine.Object.Instantiate(eau, position, Quaternion.identity);
				}
				else if (mapStructure[dimensions * k + l] == "%")
				{
					UnityEngine.Object.Instantiate(sable, position, Quaternion.identity);
				}
				else if (mapStructure[dimensions * k + l] == "-")
				{
					// The path is placed at y 0.05, just above ground tiles at y 0.
					objInst = (GameObject)UnityEngine.Object.Instantiate(cheminPrincipal, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 0.05f;
					objInst.transform.position = _position;
				}
				else if (mapStructure[dimensions * k + l] == "M")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(mur1, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 0.6f;
					objInst.transform.position = _position;
					// Wall placement matches the "M" case in the object layer: the same height and
					// a 180° turn about y.
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * k + l] == ".")
				{
					UnityEngine.Object.Instantiate(solBase, position, Quaternion.identity);
				}
			}
		}
		// Starts at dimensions, so the first objects-layer line (row index dimensions) is
		// built; row m lands at z = -(m - dimensions) * 10, aligning objects row 0 with
		// ground row 0.
		for (int m = dimensions; m < dimensions * 2; m++)
		{
			for (int n = 0; n < dimensions - 1; n++)
			{
				// The y of 0.1 is replaced in every branch below by that prefab's own height. For
				// example, m = dimensions + 3 with a "P" at n = 4 ends up at (40, 2.1, -30).
				Vector3 position = new Vector3(n * 10, 0.1f, (m - dimensions) * 10 * -1);
				if (mapStructure[dimensions * m + n] == "L")
				{
					// Trees sit at y 2 and fences at 1.8. The secondary path and walls use 0.05
					// and 0.6. Every other object uses 2.1, and all are rotated 180° about y.
					objInst = (GameObject)UnityEngine.Object.Instantiate(arbre, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "N")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(barriere, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 1.8f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "S")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(toit1, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "D")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(toit2, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "U")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(toit3, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == ":")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(chemin2, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 0.05f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "o")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(bordureMaison1, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "B")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(bordureMaison2, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "M")
				{
					// "M" is also recognized in this layer, so a wall can come from either layer
					// of the file.
					objInst = (GameObject)UnityEngine.Object.Instantiate(mur1, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 0.6f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "P")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(porte, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
				else if (mapStructure[dimensions * m + n] == "C")
				{
					objInst = (GameObject)UnityEngine.Object.Instantiate(barriereVerticale, position, Quaternion.identity);
					Vector3 _position = objInst.transform.position;
					_position.y = 2.1f;
					objInst.transform.position = _position;
					objInst.transform.Rotate(0, 180, 0);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
