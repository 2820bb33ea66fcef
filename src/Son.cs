/*
 * Plays its clip once at the saved sound volume (default 7 on a ten-step scale), survives scene
 * loads, then destroys itself after timeBeforeDestroy seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Son : MonoBehaviour {
	
	public AudioClip son;
	public float timeBeforeDestroy = 5;
	
	public virtual void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public virtual IEnumerator Start () {
		audio.volume = PlayerPrefs.GetInt("VolumeSound",7)/10f;
		audio.PlayOneShot (son);
		yield return new WaitForSeconds (timeBeforeDestroy);
		Destroy (gameObject);
	}
	
	public virtual void DivideVolume (int division)
	{
		audio.volume = audio.volume/division;
	}
}
