/*
 * Plays named sound effects and surface footsteps through this object's AudioSource, at the volume
 * saved under "VolumeSound". PlaySound maps each name to one clip, and the footstep names go to
 * FootStep with an index into steps, from 0 for stone to 6 for water. Objects tagged "Creature"
 * take the player's steps array 0.15 seconds after starting.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class AudioPlayer : MonoBehaviour
{
	public AudioClip paperSound;
	public AudioClip orGet;
	public AudioClip orDrop;
	public AudioClip levelUp;
	public AudioClip negative;
	public AudioClip alchimie;
	public AudioClip hammer;
	public AudioClip mining;
	public AudioClip pop;
	public AudioClip bookClose;
	public AudioClip bombe;
	public AudioClip jumpOnGrass;
	public AudioClip sword;
	public AudioClip[] steps;
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.15f);
		if(gameObject.tag == "Creature")
			steps = ((AudioPlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(AudioPlayer))).steps;
	}
	
	public void PlaySound(string nameSound)
	{
		// The setting is stored as 0 to 10 with a default of 7, so the default volume is 0.7, and
		// footsteps get 0.14.
		audio.volume = PlayerPrefs.GetInt("VolumeSound",7)/10.0f;
		if(nameSound == "Paper")
			audio.PlayOneShot(paperSound);
		else if(nameSound == "GetGold")
			audio.PlayOneShot(orGet);
		else if(nameSound == "DropGold")
			audio.PlayOneShot(orDrop);
		else if(nameSound == "LevelUp")
			audio.PlayOneShot(levelUp);
		else if(nameSound == "Negative")
			audio.PlayOneShot(negative);
		else if(nameSound == "Alchimie")
			audio.PlayOneShot(alchimie);
		else if(nameSound == "Hammer")
			audio.PlayOneShot(hammer);
		else if(nameSound == "Mining")
			audio.PlayOneShot(mining);
		else if(nameSound == "Pop")
			audio.PlayOneShot(pop);
		else if(nameSound == "BookClose")
			audio.PlayOneShot(bookClose);
		else if(nameSound == "Bombe")
			audio.PlayOneShot(bombe);
		else if(nameSound == "JumpOnGrass")
			audio.PlayOneShot(jumpOnGrass);
		else if(nameSound == "Sword")
			audio.PlayOneShot(sword);
		else if(nameSound == "WaterStep")
			FootStep(6);
		else if(nameSound == "StoneStep")
			FootStep(0);
		else if(nameSound == "GrassStep")
			FootStep(1);
		else if(nameSound == "WoodStep")
			FootStep(2);
		else if(nameSound == "DirtStep")
			FootStep(3);
		else if(nameSound == "CarpetStep")
			FootStep(4);
		else if(nameSound == "SandStep")
			FootStep(5);
	}
	 
	public void FootStep(int id)
	{
		if(steps.Length == 0)
			return;
		// Footsteps play at one fifth of the volume just set by PlaySound, the step still playing
		// too.
		audio.volume /= 5;
		// A step only starts while the source is idle, so one step never cuts off another. The
		// exception restarts the water clip while it is the current clip. Index 6 is used, so
		// steps needs seven clips.
		if(!audio.isPlaying || (id == 6 && audio.clip == steps[6]))
		{
			audio.clip = steps[id];
			audio.Play();
		}
	}
}
