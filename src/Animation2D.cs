/*
 * Animates an object either by cycling through textures or by sliding a quad's UVs across a strip
 * of nombreCases cells. Start sets started, clears it after 0.1 seconds, then sets it again after
 * decalageDebut, and Update only advances while it is set.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts Triés/Objets/Animation 2D")]
public class Animation2D : MonoBehaviour
{
	public bool UVMap = false;
	public int nombreCases;
	public Texture2D[] frames;
	public float framesPerSecond = 10.0f;
	public float decalageDebut;
	[HideInInspector]
	public bool started = false;
	public virtual IEnumerator Start()
	{
		
		started = true;
		yield return new WaitForSeconds(0.1f);
		started = false;
		
		yield return new WaitForSeconds(decalageDebut);
		started = true;
		
	}
	
	public void Update()
	{
		if(started)
		{

		
		// The frame comes from Time.time, not from when this object started. Example: at 10 fps
		// and 2.35 s the index is 23, and with 8 textures 23 % 8 gives frame 7.
		var index = (int)(Time.time*framesPerSecond);
			if(UVMap)
			{
				index = index % nombreCases;
				var offset = index / (float)(nombreCases+0);
				ChangeUV(offset);
			}
			else
			{	 
		index = index % frames.Length;
		renderer.material.mainTexture = frames[index];
			}
	}
	}
	public void ChangeUV(float offset)
	{
		Vector2[] uvs = new Vector2[4];

		// Each cell is 1/nombreCases wide. Example: with 4 cells, index 2 shows u from 0.5 to
		// 0.75.
		uvs[0].x = offset;
	    uvs[1].x = offset + (1.0f/ (nombreCases + 0));
	    uvs[2].x = offset + (1.0f/ (nombreCases + 0));
	    uvs[3].x = offset;
	
	    uvs[0].y = 0;
	    uvs[1].y = 1;
	    uvs[2].y = 0;
	    uvs[3].y = 1;
	
	    ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh.uv = uvs;
	    
	}
}
