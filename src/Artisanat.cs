/*
 * Rolls success for four gathering and crafting skills, raises a skill's level when its roll
 * fails, and shows that level as a bar for a while. Each skill method returns 1 on success and -1
 * on failure, and Minage returns 0 when the inventory lacks "pioche". A level gain sets
 * barRendered and restarts timer slot 1. Update clears barRendered once that slot's cooldown of 6
 * is reached, and OnGUI draws only while barRendered names a skill. Start must run first, because
 * every other method uses the Timer, Inventory or StatsPlayer it fetches.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Artisanat : MonoBehaviour
{
	Timer scriptTimer;
	Inventory Inventaire;
	StatsPlayer statsPlayer;
	public GameObject textGUI;
	int language;
	public Texture2D emptyBar;
	public Texture2D fullBar;
	/// <summary>
	/// Names the skill whose bar OnGUI draws; the empty string means no bar is drawn.
	/// </summary>
	string barRendered = string.Empty;
	public GUISkin skinInventory;
	//Niveaux des métiers
	public int herboristerie = 0;
	public int minage= 0;
	public int alchimie = 0;
	public int cuisine = 0;
	/// <summary>
	/// This is the cap on every skill level and the top of the 0..100 roll.
	/// </summary>
	int maxLevel = 100;
	public void Start()
	{
		statsPlayer = (StatsPlayer)GetComponent("StatsPlayer");
		Inventaire = (Inventory)GetComponent("Inventory");
		scriptTimer = (Timer)GetComponent("Timer");
	}
	
	public void Update()
	{
		// Slot 1 holds -1 while idle. Once its cooldown is reached, the bar is hidden and the slot
		// is reset.
		if(scriptTimer.startedTime[1] !=-1)
		{
			if(scriptTimer.Cooldown(1,6))
			{
				barRendered= string.Empty;
				scriptTimer.ReinitTimer(1);
			}
		}
	}
	
	 public
	int Minage()
	{
		string message;
		GetLanguage();
		
		if(Inventaire.Possede("pioche"))
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Mining");
			// A roll of 0 out of 0..2 succeeds outright, one chance in three. Otherwise a second
			// roll of 0..100 succeeds when it is at most the level. Example: at minage 40, the
			// second roll passes 41 times in 101, so the overall chance is about 1/3 + 2/3 ×
			// 41/101 ≈ 0.60.
			var random = UnityEngine.Random.Range(0,3);
			var passed = false;
			if(random!=0)
			{
				random = UnityEngine.Random.Range(0,maxLevel+1);
				if(random <= minage)
				{
					passed=true;
				}
				else if(minage < maxLevel)
				{
					// Only a failed roll raises the level, by one, and the level never passes
					// maxLevel. Restarting slot 1 keeps the bar up for a full cooldown after each
					// gain.
					minage++;
					barRendered = "minage";
					scriptTimer.ReinitTimer(1);
					scriptTimer.InitializeTimer(1);
				}
			}
			else
			{
				passed = true;
			}
			if(!passed)
			{
				if(language == 1)
					message = "Echec de l'extraction";
				else
					message = "Extraction failed";
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(message+"[Color:red]");
				// Every failure grants 1 XP, whether or not the level rose.
				statsPlayer.GetXP(1);
				return -1;
			}
			return 1;
			
		}
		else
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Negative");
			if(language == 1)
				message = "\"Il me faut une pioche pour faire ça\"";
			else
				message = "\"I need a pick to do that\"";
			((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(message);
			return 0;
		}
	}
	 public
	int Herboristerie()
	{
		string message;
		GetLanguage();
		// Uses the same odds and gain rule as Minage, with no tool check and no sound.
		var random = UnityEngine.Random.Range(0,3);
		var passed = false;
		if(random!=0)
		{	
			random = UnityEngine.Random.Range(0,maxLevel+1);
			if(random <= herboristerie)
			{
				passed=true;
			}
			else if(herboristerie < maxLevel)
			{
				herboristerie++;
				barRendered = "herboristerie";
				scriptTimer.ReinitTimer(1);
				scriptTimer.InitializeTimer(1);
			}
			
		}
		else
		{
			passed = true;
		}
		if(!passed)
		{
			if(language == 1)
				message = "Echec de la récolte";
			else
				message = "Gathering failed";	
			((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(message+"[Color:red]");
			statsPlayer.GetXP(1);
			return -1;
		}
		return 1;
	}
	 public
	
	int Alchimie()
	{
		string message;
		GetLanguage();
		var random = UnityEngine.Random.Range(0,3);
		var passed = false;
		if(random!=0)
		{
			random = UnityEngine.Random.Range(0,maxLevel+1);
			if(random <= alchimie)
			{
				passed=true;
			}
			else if(alchimie < maxLevel)
			{	
				alchimie++;
				barRendered = "alchimie";
				scriptTimer.ReinitTimer(1);
				scriptTimer.InitializeTimer(1);
			}
			
		}
		else
		{
			passed = true;
		}
		if(!passed)
		{
			if(language == 1)	
				message = "Cette potion sent bizarre et... Oh... Elle vient de s'évader...";
			else
				message = "This potion smells weird and... Oh, \"it\" just escaped...";
			((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(message+"[Color:red]");
			statsPlayer.GetXP(1);
			return -1;
		}
		return 1;
	}
	 public
	int Cuisine()
	{
		string message;
		GetLanguage();
		// There is no free one-in-three success here: the single 0..100 roll against the level
		// decides.
		var random = UnityEngine.Random.Range(0,maxLevel+1);
		var passed = false;
		if (random <= cuisine)
		{
			passed=true;
		}
		else
		{
			if(cuisine < maxLevel)
			{
				var bonus = 0;
				
				// The gain on failure shrinks as the level grows. Example: 78 becomes 80, then 81.
				// From 80 upward the steps are one, so the level stops exactly at 100.
				if(cuisine < 20)
					bonus +=5;
				else if(cuisine < 40)
					bonus+=4;
				else if(cuisine < 60)
					bonus+=3;
				else if(cuisine < 80)
					bonus+=2;
				else
					bonus++;
				cuisine +=bonus;
				barRendered = "cuisine";
				scriptTimer.ReinitTimer(1);
				scriptTimer.InitializeTimer(1);
			}
			
		}
		if(!passed)
		{
			random = UnityEngine.Random.Range(0,2);
			if(language == 1)
				if(random == 0)
					message = "C'est complètement brûlé !";
				else
					message = "Oups, le pot de sel s'est renversé dessus !";
			else
				if(random == 0)
					message = "Totally burned...";
				else
					message = "Oops ! That wasn't the salt...";
			((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(message+"[Color:red]");
			statsPlayer.GetXP(1);
			return -1;
		}
		return 1;
	}
	 public
	void GetLanguage()
	{
		// A value of 1 selects French text; 0 (the default) or any other value selects English.
		language = PlayerPrefs.GetInt("Language",0);
	}

	public void OnGUI()
	{
	if(barRendered != string.Empty)
	{
			// The bar is centred horizontally with its top 148 pixels above the bottom of the
			// screen. Example: on a 1080-pixel screen, posY is 932.
			var barSizeX = 256;
			var barSizeY = 64;
			
			var posX = Screen.width / 2 - barSizeX / 2;
			var posY = Screen.height - barSizeY*2 - 20;
			
			GUI.skin = skinInventory;
			if(barRendered == "minage")
			{
				// Each level draws a 2-pixel slice starting 29 pixels in, so level 100 fills x 29
				// to 229 of the 256-wide bar. emptyBar is drawn afterwards, on top of the slices.
				for(var i=0;i<minage;i++)
					GUI.DrawTexture(new Rect(29+posX+(i*2),posY,2,barSizeY), fullBar);
				GUI.DrawTexture(new Rect(posX,posY,barSizeX,barSizeY), emptyBar);
				if(language==1)
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Minage");
				else
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Mining");
			}
			else if(barRendered == "herboristerie")
			{			
				for(var i2=0;i2<herboristerie;i2++)
					GUI.DrawTexture(new Rect(29+posX+i2*2,posY,2,barSizeY), fullBar);
				GUI.DrawTexture(new Rect(posX,posY,barSizeX,barSizeY), emptyBar);
				if(language==1)
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Herboristerie");
				else
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Herbalism");
			}
			else if(barRendered == "alchimie")
			{
				for(var i3=0;i3<alchimie;i3++)
					GUI.DrawTexture(new Rect(29+posX+i3*2,posY,2,barSizeY), fullBar);
				GUI.DrawTexture(new Rect(posX,posY,barSizeX,barSizeY), emptyBar);
				if(language==1)
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Alchimie");
				else
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Alchemy");
			}
			else if(barRendered == "cuisine")
			{
				for(var i4=0;i4<cuisine;i4++)
					GUI.DrawTexture(new Rect(29+posX+i4*2,posY,2,barSizeY), fullBar);
				GUI.DrawTexture(new Rect(posX,posY,barSizeX,barSizeY), emptyBar);
				if(language==1)
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Cuisine");
				else
					GUI.Label(new Rect(posX, posY, barSizeX, barSizeY),"Cooking");
			}
	}
	}
	public void OnLevelWasLoaded(int level)
	{
		// Clearing the bar on scene load stops it from carrying over into the new level.
		barRendered = string.Empty;
	}
}
