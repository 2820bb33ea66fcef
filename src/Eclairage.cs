/*
 * Switches tagged scene lights on only near this object: objects tagged Eclairage are gathered at
 * start and after each level load, and every frame each light is enabled within 175 units and
 * disabled beyond.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Eclairage : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] lights;
	public Eclairage ()
	{
		return;
	}
	
	public void Start ()
	{
		this.GetLights ();
	}

	public void OnLevelWasLoaded ()
	{
		this.GetLights ();
	}

	public void Update ()
	{
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length (this.lights); i++) {
			float distance = UnityEngine.Vector3.Distance (this.transform.position, this.lights [i].transform.position);
			if (distance > 175) {
				this.lights [i].light.enabled = false;
			} else {
				this.lights [i].light.enabled = true;
			}
		}
		return;
	}
	
	public void GetLights ()
	{
		this.lights = UnityEngine.GameObject.FindGameObjectsWithTag ("Eclairage");
		return;
	}
	
}
