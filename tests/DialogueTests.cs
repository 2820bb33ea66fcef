using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class DialogueTests
{
	readonly ITestOutputHelper output;
	public DialogueTests(ITestOutputHelper output) { this.output = output; }

	static readonly HashSet<string> notDialogues = new HashSet<string> { "PerceptionBox", "SaveLoad", "MultiCreature", "PNJComplexBehavior", "GenerateurDialogues" };

	/// <summary>The dialogue scripts: the components that drive a PNJDialogue.</summary>
	public static IEnumerable<Type> DialogueScripts()
	{
		return typeof(PNJDialogue).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !notDialogues.Contains(t.Name)
			&& t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(f => f.FieldType == typeof(PNJDialogue))).OrderBy(t => t.Name);
	}

	[Fact]
	public void Sweep()
	{
		List<string> report = new List<string>();
		foreach (Type t in DialogueScripts())
		{
			using (GameRun game = new GameRun())
			{
				PlayerPrefs.SetInt("Language", 1);
				game.NewGame("Bob", "Mage");
				int errors = Engine.errors.Count;
				game.Run("spawn Porte Untagged 10 10 Door");
				string extra = t.Name == "portailArcherDebut" || t.Name == "porteBureauInscriptionTork" ? " Door" : "";
				string log = game.Run("spawn Npc Untagged 3 3 PNJDialogue PNJ " + t.Name + extra, "set Npc " + t.Name + ".porte Porte", "set Npc PNJ.npcFaction true", "set Npc PNJ.nameOf Nom", "wait 0.5", "clickon Npc", "wait 1");
				PNJDialogue d = GameObject.Find("Npc").GetComponent<PNJDialogue>();
				string screen = game.Screen();
				string opened = d.displayed + " bloc " + d.blocDisplayed + " lines " + string.Join("|", d.localText ?? new string[0]) + " choices " + string.Join("|", d.localChoices ?? new string[0]);
				string log2 = game.Run("press Return", "wait 3");
				report.Add(t.Name + ": " + opened + "\n   errors: " + string.Join("\n   ", Engine.errors.Skip(errors).Distinct()) + "\n   after: bloc " + d.blocDisplayed + " displayed " + d.displayed + " level " + Application.loadedLevelName);
			}
		}
		output.WriteLine(string.Join("\n", report));
		System.IO.File.WriteAllText("/tmp/talk/sweep.txt", string.Join("\n", report));
	}
}
