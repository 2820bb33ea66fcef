/*
 * Sets the AudioSource volume to the "VolumeSound" setting divided by 10, multiplied by
 * volumeMultipli when that is positive, every frame. Playback starts after startdelay and restarts
 * whenever it stops if loop is set.
 */
using System;
using System.Collections;
using UnityEngine;
[System.Serializable]
public class AudioVolume : MonoBehaviour
{
	public float startdelay = 0.1f;
	public bool loop = false;
	public int volumeMultipli = 0;
	public virtual IEnumerator Start()
	{
		SetVolume();
		
		yield return new WaitForSeconds(startdelay);
		audio.Play();
	}
	public void Update()
	{
		SetVolume();
		if(!audio.isPlaying && loop)
			audio.Play();
	}
	
	public void SetVolume()
	{
		audio.volume = PlayerPrefs.GetInt("VolumeSound",7) / 10.0f;
		if(volumeMultipli > 0)
			audio.volume *= volumeMultipli;

	}
}
