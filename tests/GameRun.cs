using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game through the host, in a working directory of its own.</summary>
public class GameRun : IDisposable
{
	public readonly string dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
	readonly string home = Directory.GetCurrentDirectory();
	StringWriter log;

	public GameRun()
	{
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
		Start();
	}

	/// <summary>A new start of the program, in the same working directory (its saves and settings stay).</summary>
	public void Start()
	{
		log = new StringWriter();
		Engine.output = log;
		Game.Start();
	}

	/// <summary>Runs host commands and gives what they printed.</summary>
	public string Run(params string[] lines)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string line in lines) Commands.Run(line);
		return log.ToString().Substring(from);
	}

	public string Screen() { return GUI.ScreenText(); }

	/// <summary>A new game as a player would start one from the menu: name, class, start.</summary>
	public void NewGame(string name, string classe)
	{
		Run("click New game", "type " + name);
		Run(classe == "Mage" ? "clickat 695 335" : "clickat 985 335");
		Run("click Begin", "wait 3");
	}

	public static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	/// <summary>A component of the scene object of that name.</summary>
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>The errors and exceptions logged from these source files (names without ".cs").</summary>
	public static string[] ErrorsFrom(params string[] files)
	{
		return Engine.errors.FindAll(e => Array.Exists(files, f => e.Contains("/" + f + ".cs"))).ToArray();
	}

	public void Dispose()
	{
		Engine.output = Console.Out;
		Directory.SetCurrentDirectory(home);
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}
}
