using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AmbianceTests
{
	static readonly string[] paths = { "TimeSotm", "EnterLeaveDark", "CameraPlayer", "Music", "AudioVolume", "Son", "AudioPlayer", "TriggerSwitches", "Eclairage", "Water", "Animation2D" };

	/// <summary>The ambient light as 0-255 channels.</summary>
	static int[] Ambient()
	{
		Color c = RenderSettings.ambientLight;
		return new[] { Mathf.RoundToInt(c.r * 255), Mathf.RoundToInt(c.g * 255), Mathf.RoundToInt(c.b * 255) };
	}

	static int[] Rgb(int r, int g, int b) { return new[] { r, g, b }; }

	/// <summary>The academy's way out, as the scene holds it: a zone that leaves the dark.</summary>
	static void LeaveTheAcademy(GameRun game)
	{
		game.Run("spawn SortieAcademie Untagged 0 0 EnterLeaveDark BoxCollider", "set SortieAcademie BoxCollider.isTrigger true", "wait 3");
	}

	[Fact]
	public void TheHoursTurnTheAmbientFollowsAndDarkZonesSwitchIt()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			TimeSotm time = GameRun.Player.GetComponent<TimeSotm>();
			// The menu puts a game that starts in the dark.
			Assert.True(time.inDark);
			Assert.Equal(Rgb(51, 51, 51), Ambient());
			LeaveTheAcademy(game);
			Assert.False(time.inDark);
			Assert.Equal(11, time.heure);
			Assert.Equal(Rgb(140, 140, 140), Ambient());
			game.Run("wait 90");
			Assert.Equal(12, time.heure);
			Assert.Equal(Rgb(155, 155, 155), Ambient());

			// Tyluri's cave: its entrance darkens, its exit gives the hour's light back.
			Voyage.Stairs(game, "Tyluri", -40, 0);
			Assert.True(time.inDark);
			Assert.Equal(Rgb(51, 51, 51), Ambient());
			Voyage.WalkTo(game, -50, 0);
			game.Run("wait 3");
			Assert.False(time.inDark);
			Assert.Equal(Rgb(155, 155, 155), Ambient());

			// In the cave again, then out of Tyluri: the dark and the hour go with the player's save.
			Voyage.WalkTo(game, -40, 0);
			Voyage.WalkTo(game, 0, -40);
			game.Run("wait 3");
			Assert.Equal(new[] { "True", "12" }, File.ReadAllLines("Saves/Bob/player.sotm").Skip(File.ReadAllLines("Saves/Bob/player.sotm").Length - 2));
			Assert.Empty(GameRun.ErrorsFrom(paths));
			game.Start();
			game.Run("click Continue", "wait 5");
			time = GameRun.Player.GetComponent<TimeSotm>();
			Assert.True(time.inDark);
			Assert.Equal(12, time.heure);
			Assert.Equal(Rgb(51, 51, 51), Ambient());
			// a game loaded in the dark gets the hour's light back on leaving it
			Voyage.WalkTo(game, 0, 0);
			LeaveTheAcademy(game);
			Assert.False(time.inDark);
			Assert.Equal(Rgb(155, 155, 155), Ambient());
		}
	}

	[Fact]
	public void MidnightWrapsTheNightIsBlueAndAnInteriorKeepsItsLight()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			LeaveTheAcademy(game);
			TimeSotm time = GameRun.Player.GetComponent<TimeSotm>();
			time.heure = 23;
			game.Run("wait 90");
			Assert.Equal(24, time.heure);
			Assert.Equal(Rgb(51, 51, 71), Ambient());
			game.Run("wait 90");
			Assert.Equal(1, time.heure);
			Assert.Equal(Rgb(51, 51, 61), Ambient());

			// Horn here is an interior: its camera doesn't follow the hours, the ambient goes back to the start's.
			Action<string> build = Engine.sceneBuilder;
			Engine.sceneBuilder = level =>
			{
				build(level);
				if (level == "Horn") GameObject.FindWithTag("MainCamera").GetComponent<CameraPlayer>().dayNightCycle = false;
			};
			Voyage.Stairs(game, "Horn", 0, 5);
			Assert.Equal(Rgb(51, 51, 51), Ambient());
			game.Run("wait 90");
			Assert.Equal(2, time.heure);
			Assert.Equal(Rgb(51, 51, 51), Ambient());
			Assert.Empty(GameRun.ErrorsFrom(paths));
		}
	}

	[Fact]
	public void TheMenuAndEachScenePlayTheirMusicAtTheVolumesOfTheOptions()
	{
		using (GameRun game = new GameRun())
		{
			game.Run("click Options", "clickat 880 215", "clickat 834 350", "wait 0.1");
			AudioSource music = GameObject.Find("- Music").audio;
			Assert.Equal("Music.musicMenu", music.clip.name);
			// A new song fades in from silence, then keeps the volume of the options.
			Assert.True(music.volume < 0.5f);
			game.Run("wait 5");
			Assert.Equal(0.5f, music.volume);
			game.NewGame("Bob", "Mage");
			Assert.StartsWith("Music.musiquesRandom[", music.clip.name);
			Assert.Equal(0.5f, music.volume);

			Voyage.Stairs(game, "Tyluri", 20, -18);
			Assert.Equal("Music.musicTyluri", music.clip.name);
			Assert.Equal(0.5f, music.volume);
			Assert.Equal(0.3f, GameObject.Find("Fontaine").audio.volume, 3);
			Assert.True(GameObject.Find("Fontaine").audio.isPlaying);
			// The cellar is locked: the player's negative sound, at the sound volume.
			Assert.Contains("Sound: play once AudioPlayer.negative at volume 0.3", game.Run("press Space"));

			Voyage.WalkTo(game, 40, 0);
			Assert.StartsWith("Music.musiquesAuberge[", music.clip.name);
			Voyage.WalkTo(game, 50, 0);
			Assert.Equal("Music.musicTyluri", music.clip.name);
			// When the song ends the next one starts.
			Assert.Contains("Sound: play Music.musicTyluri", game.Run("wait 61"));
			Assert.Empty(GameRun.ErrorsFrom(paths));
		}
	}

	[Fact]
	public void LampsNearTheViewLightWaterAndFlamesMoveAndABellRingsOnce()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			string arrival = game.Run("spawn Escalier Untagged 0 0 ChangeZone BoxCollider", "set Escalier BoxCollider.isTrigger true",
				"set Escalier ChangeZone.changeMap true", "set Escalier ChangeZone.newMap Tyluri", "set Escalier ChangeZone.newCoords 10 8", "wait 3");
			Assert.Contains("Sound: play once Son.son at volume 0.7", arrival);
			Assert.True(GameObject.Find("Lanterne0").light.enabled);
			Assert.False(GameObject.Find("Lanterne1").light.enabled);
			Voyage.WalkTo(game, 330, 20);
			Assert.False(GameObject.Find("Lanterne0").light.enabled);
			Assert.True(GameObject.Find("Lanterne1").light.enabled);

			Material eau = GameObject.Find("Riviere").renderer.sharedMaterial;
			Renderer feu = GameObject.Find("Feu").renderer;
			Vector2 offset = eau.GetTextureOffset("_MainTex");
			var flammes = new System.Collections.Generic.HashSet<string>();
			for (int i = 0; i < 4; i++)
			{
				game.Run("frames 1");
				flammes.Add(feu.material.mainTexture.name);
			}
			Assert.NotEqual(offset, eau.GetTextureOffset("_MainTex"));
			Assert.Equal(2, flammes.Count);
			// The bell's sound object goes once it has rung.
			game.Run("wait 3");
			Assert.Null(GameObject.Find("Cloche"));
			Assert.Empty(GameRun.ErrorsFrom(paths));
		}
	}
}
