/*
 * Keeps one music player alive across scene loads and picks a clip for the current scene. The
 * choice depends on tavern mode, a saved game-won flag, the scene name and the WLB flag, and each
 * new clip starts silent and fades in. Every frame, Update reapplies the user volume unless a fade
 * coroutine has cleared adjustVolume, and it starts a new song whenever playback has stopped.
 * OnLevelWasLoaded and Taverne both change the music through this same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Music : MonoBehaviour
{
	/// <summary>
	/// Copied from the main menu in Start. It selects the WLB menu clip, and outside the named
	/// scenes it selects the first WLB track instead of a random one.
	/// </summary>
	public bool WLB;

	public AudioClip musicMenu;

	public AudioClip musicMenuWLB;

	public AudioClip musicTyluri;

	public AudioClip[] musiquesRandom;

	public AudioClip[] musiquesWLB;

	public AudioClip[] musiquesAuberge;

	[HideInInspector]
	public int volumeUserInt;

	private float volumeUser;

	/// <summary>
	/// Index into musiquesRandom of the last random pick, used so the same track is not chosen
	/// twice in a row.
	/// </summary>
	public int lastPlayed;

	[HideInInspector]
	public bool modeTaverne;

	private bool adjustVolume;

	public Music()
	{
		adjustVolume = true;
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public virtual void Start()
	{
		MainMenu mainMenu;

		if ((bool)GameObject.Find("- MainMenu"))
		{
			mainMenu = (MainMenu)GameObject.Find("- MainMenu").GetComponent(typeof(MainMenu));
			WLB = mainMenu.WLB;
		}
		// A missing preference gives 10, which Update divides into a volume of 1.0.
		volumeUserInt = PlayerPrefs.GetInt("VolumeMusic", 10);
	}

	public virtual void Update()
	{
		// Skipped while FadeOut or FadeIn runs so the per-frame volume reset does not undo the fade.
		if (adjustVolume)
		{
			volumeUser = volumeUserInt;
			audio.volume = volumeUser / 10f;
		}
		// Also catches the stop done by Taverne or FadeOut, so the next clip is chosen on a later
		// frame.
		if (!audio.isPlaying)
		{
			StartSong();
		}
	}

	public virtual void StartSong()
	{
		if (!modeTaverne)
		{
			int trackIndex = default(int);
			// A won game overrides every scene choice, but tavern mode is checked first.
			if (PlayerPrefs.GetInt("GameWon", 0) == 1)
			{
				audio.clip = musiquesWLB[7];
			}
			else if (Application.loadedLevelName == "MainMenu")
			{
				if (WLB)
				{
					audio.clip = musicMenuWLB;
				}
				else
				{
					audio.clip = musicMenu;
				}
			}
			else if (Application.loadedLevelName == "Tyluri")
			{
				audio.clip = musicTyluri;
			}
			else if (Application.loadedLevelName == "WLBVillage")
			{
				// The integer Range excludes its upper bound, so it returns 0 or 1 and picks
				// between two tracks.
				var track = UnityEngine.Random.Range(0, 2);
				if (track == 0)
				{
					audio.clip = musiquesWLB[1];
				}
				else
				{
					audio.clip = musiquesWLB[8];
				}
			}
			else if (Application.loadedLevelName.Contains("WLBEtage1"))
			{
				audio.clip = musiquesWLB[2];
			}
			else if (Application.loadedLevelName == "WLBPrison")
			{
				audio.clip = musiquesWLB[3];
			}
			else if (Application.loadedLevelName == "WLBMarais")
			{
				audio.clip = musiquesWLB[4];
			}
			else if (Application.loadedLevelName == "WLBFinal")
			{
				audio.clip = musiquesWLB[5];
			}
			else if (Application.loadedLevelName == "WLBBoss")
			{
				// Requires an object tagged Player with a Switches component in this scene.
				if (((Switches)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Switches))).HasSwitch("bossFinWLB"))
				{
					audio.clip = musiquesWLB[7];
				}
				else
				{
					audio.clip = musiquesWLB[6];
				}
			}
			else if (WLB)
			{
				audio.clip = musiquesWLB[0];
			}
			else
			{
				do
				{
					trackIndex = UnityEngine.Random.Range(0, musiquesRandom.Length);
				}
				while (trackIndex == lastPlayed && musiquesRandom.Length > 1);
				audio.clip = musiquesRandom[trackIndex];
				lastPlayed = trackIndex;
			}
		}
		else
		{
			audio.clip = musiquesAuberge[UnityEngine.Random.Range(0, musiquesAuberge.Length)];
		}
		// Starts silent so that FadeIn can raise the volume from zero.
		audio.volume = 0f;
		audio.Play();
		this.StartCoroutine_Auto(FadeIn());
	}

	public virtual void OnLevelWasLoaded(int level)
	{
		// Starts a new song on every scene load, even if one is still playing.
		StartSong();
	}

	public virtual IEnumerator FadeOut()
	{
		adjustVolume = false;
		int step = 1;
		// Steps 1 to 8 give eight decrements of 0.1 over four seconds, then the volume is forced
		// to zero.
		while (step < 9)
		{
			yield return new WaitForSeconds(0.5f);
			audio.volume -= 0.1f;
			step++;
		}
		audio.volume = 0f;
		audio.Stop();
		adjustVolume = true;
	}

	public virtual IEnumerator FadeIn()
	{
		adjustVolume = false;
		audio.volume = 0f;
		int step = 0;
		// One 0.1 step per user volume unit: a setting of 10 takes ten steps, about five seconds.
		// The fade ends at the setting as it stands then, even if it changed meanwhile.
		while (step < volumeUserInt)
		{
			yield return new WaitForSeconds(0.5f);
			audio.volume += 0.1f;
			step++;
		}
		audio.volume = volumeUserInt / 10f;
		adjustVolume = true;
	}

	public virtual void Taverne(bool taverne)
	{
		if (modeTaverne && taverne)
		{
			return;
		}
		modeTaverne = taverne;
		audio.Stop();
	}

	public virtual void Main()
	{
	}
}
