using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Talks to NPCs through the host's commands.</summary>
public static class Npc
{
	/// <summary>Spawns an NPC with its dialogue script as a scene holds it, and clicks it.</summary>
	public static PNJDialogue Talk(GameRun game, string name, string components, string inspector = "", string at = "3 3")
	{
		game.Run("spawn " + name + " Creature " + at + " PNJDialogue PNJ " + components, inspector, "set " + name + " PNJ.npcFaction true", "set " + name + " PNJ.immobile true",
			"set " + name + " PNJ.nameOf Nom", "set " + name + " PNJ.nameOfEn Name", "wait 0.5", "clickon " + name, "wait 2.5");
		return GameObject.Find(name).GetComponent<PNJDialogue>();
	}

	/// <summary>Validates the choice shown, then lets the next block come up.</summary>
	public static void Validate(GameRun game, int times = 1)
	{
		for (int i = 0; i < times; i++) game.Run("press Return", "frames 2");
	}
}

/// <summary>Talking to NPCs: PNJDialogue and the dialogue scripts that drive it.</summary>
public class DialogueTests
{
	static readonly HashSet<string> notDialogues = new HashSet<string> { "PerceptionBox", "SaveLoad", "MultiCreature", "PNJComplexBehavior", "GenerateurDialogues" };

	/// <summary>The dialogue scripts: the components that drive a PNJDialogue of their own.</summary>
	static IEnumerable<Type> DialogueScripts()
	{
		return typeof(PNJDialogue).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !notDialogues.Contains(t.Name)
			&& t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Any(f => f.FieldType == typeof(PNJDialogue)));
	}

	[Fact]
	public void EveryDialogueScriptOpensInFrenchOnItsFirstBlockAndTakesItsFirstChoice()
	{
		List<string> faults = new List<string>();
		List<Type> scripts = DialogueScripts().ToList();
		Assert.True(scripts.Count >= 90, scripts.Count + " dialogue scripts");
		foreach (Type t in scripts)
			using (GameRun game = new GameRun())
			{
				PlayerPrefs.SetInt("Language", 1);
				game.NewGame("Bob", "Mage");
				int errors = Engine.errors.Count;
				// the scene objects that some first choices act on: a door on the NPC, or one it names
				game.Run("spawn Porte Untagged 10 10 Door");
				string door = t.Name == "portailArcherDebut" || t.Name == "porteBureauInscriptionTork" ? " Door" : "";
				PNJDialogue d = Npc.Talk(game, "Pnj", t.Name + door, t.GetField("porte") != null ? "set Pnj " + t.Name + ".porte Porte" : "");
				string screen = game.Screen();
				IEnumerable<string> shown = d.localText.Concat(d.localChoices).Where(l => l.Trim() != "");
				if (!d.displayed || d.localText.Length == 0 || d.nameOf == "Name" || !screen.Contains("Label \"" + d.nameOf + "\"") || !shown.All(l => screen.Contains("\"" + l.Replace("\n", "\\n") + "\"")))
					faults.Add(t.Name + " shows:\n" + screen);
				Npc.Validate(game);
				game.Run("wait 2.5");
				if (Engine.errors.Count > errors) faults.Add(t.Name + ": " + string.Join("\n", Engine.errors.Skip(errors).Distinct()));
			}
		Assert.True(faults.Count == 0, string.Join("\n", faults));
	}

	[Fact]
	public void TheMayorGivesHisBearQuestThenGoldAndTheGateKey()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			Switches switches = GameRun.Player.GetComponent<Switches>();
			int gold = inventory.gold, errors = Engine.errors.Count;
			PNJDialogue d = Npc.Talk(game, "Maire", "maireTyluriMage");
			Assert.Contains("Label \"Name\"", game.Screen());
			Assert.Contains("Oh ! A new one !", game.Screen());
			Assert.False(GameRun.Player.GetComponent<Deplacement>().canMove);
			// InputC 1 (S) moves the choice down, InputC 0 (Z) up, and not past the ends
			game.Run("press S", "press S");
			Assert.Equal(1, d.choixEnCours);
			game.Run("press Z", "press Z", "press S");
			Assert.Equal(1, d.choixEnCours);
			Npc.Validate(game);
			Assert.Contains("Let me guess... This is a blind mage ?", game.Screen());
			Npc.Validate(game, 7);
			Assert.Contains("Kill the bear and I will open up the village again.", game.Screen());
			// a player who has already killed the bear
			switches.AddSwitch("creatureKilled");
			switches.AddSwitch("bearKilled");
			game.Run("press KeypadEnter", "wait 2.5");
			Assert.True(switches.HasSwitch("oursToujours"));
			Assert.Contains("GUIText \"New quest: Nothing's unbearable\"", game.Screen());
			Assert.False(d.displayed);
			Assert.True(GameRun.Player.GetComponent<Deplacement>().canMove);

			game.Run("clickon Maire", "wait 2.5");
			Assert.Contains("It can't be more dead", game.Screen());
			Npc.Validate(game, 2);
			game.Run("wait 2.5");
			Assert.Equal(gold + 5, inventory.gold);
			Assert.True(inventory.Possede("tyluriSudKey"));
			Assert.False(switches.HasSwitch("oursToujours"));
			Assert.Contains("GUIText \"+ 30 XP\"", game.Screen());
			Assert.Equal(33, d.blocDisplayed);
			Assert.Empty(Engine.errors.Skip(errors));
		}
	}

	[Fact]
	public void AClickOpensTheBoxOnlyWithinTwentyUnitsAndInSight()
	{
		using (GameRun game = new GameRun())
		{
			game.NewGame("Bob", "Mage");
			int errors = Engine.errors.Count;
			Assert.False(Npc.Talk(game, "Loin", "villageoisWLB", "", "0 21").displayed);
			game.Run("spawn Mur Untagged 0 5 BoxCollider");
			Assert.False(Npc.Talk(game, "Cache", "villageoisWLB", "", "0 10").displayed);
			Assert.True(Npc.Talk(game, "Proche", "villageoisWLB", "", "10 0").displayed);
			// (a click that opens nothing is the player's attack, which is not this test's)
			Assert.DoesNotContain(Engine.errors.Skip(errors), e => e.Contains("PNJDialogue") || e.Contains("villageoisWLB"));
		}
	}

	[Fact]
	public void EachScriptReadsWhatTheOthersGiveUnderTheSameName()
	{
		using (GameRun game = new GameRun())
		{
			PlayerPrefs.SetInt("Language", 1);
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			Switches switches = GameRun.Player.GetComponent<Switches>();
			int errors = Engine.errors.Count;

			// the mage's lesson costs 15 gold: 20 are enough
			inventory.gold = 20;
			Npc.Talk(game, "Mage", "mageWLB");
			Npc.Validate(game, 3);
			Assert.Contains("\"D'accord, les voilà\"", game.Screen());
			game.Run("press S");
			Npc.Validate(game);
			Assert.Equal(5, inventory.gold);
			Npc.Validate(game, 3);
			game.Run("wait 2.5");
			Assert.True(switches.HasSwitch("magicLearnt"));

			// dead Alan found: the switch that Poe, Edgar and the journal read
			Npc.Talk(game, "Alan", "AlanMort", "", "-3 3");
			Npc.Validate(game);
			game.Run("wait 2.5");
			Assert.True(switches.HasSwitch("alanMortFind"));
			Assert.True(((bool[])GameRun.Player.GetComponent<InfoQuest>().GetInfo("edgarAlanPoe", "Acomplissement"))[0]);

			// an adept of Tork is greeted as one
			switches.AddSwitch("adepteTork");
			Npc.Talk(game, "Pretre", "pretreTorkEntree", "", "3 -3");
			Assert.Contains("\"Va en paix mon ami.\"", game.Screen());
			Npc.Validate(game);
			game.Run("wait 2.5");

			// Marcus's forged pass is the one the sailors and the farmer look for
			inventory.AjouterObjet("ceintureCubert");
			Npc.Talk(game, "Marcus", "c", "set Marcus PNJDialogue.blocDisplayed 31", "-3 -3");
			Npc.Validate(game);
			Assert.True(inventory.Possede("passSylFaux"));
			Assert.False(inventory.Possede("ceintureCubert"));
			Npc.Validate(game);
			game.Run("wait 2.5");

			// a dialogue that opens when the player comes into the NPC's perception opens once
			game.Run("spawn Veilleur Creature 0 5 PNJDialogue PNJ villageoisWLB", "set Veilleur PNJDialogue.onPerception true",
				"set Veilleur PNJ.npcFaction true", "set Veilleur PNJ.immobile true", "wait 1.5");
			Assert.True(GameObject.Find("Veilleur").GetComponent<PNJDialogue>().displayed);
			Assert.Contains("\"Je suis sûr que c'est ce mage qui a corrompu l'eau !\"", game.Screen());
			Assert.Empty(Engine.errors.Skip(errors));
		}
	}

	[Fact]
	public void AChoiceThatASwitchOrAnItemAddsIsOfferedAndTaken()
	{
		using (GameRun game = new GameRun())
		{
			PlayerPrefs.SetInt("Language", 1);
			game.NewGame("Bob", "Mage");
			Inventory inventory = GameRun.Player.GetComponent<Inventory>();
			int errors = Engine.errors.Count;
			// the cook's fourth question, beyond his three prepared choices
			foreach (string s in new[] { "jimmyStory", "ragoutPasBon", "casquetteJimmyFound" })
				GameRun.Player.GetComponent<Switches>().AddSwitch(s);
			Npc.Talk(game, "Cuisinier", "CookAcademie");
			Assert.Contains("\"Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?\"", game.Screen());
			Npc.Validate(game);
			game.Run("wait 2.5");
			Assert.Empty(Engine.errors.Skip(errors));

			// in English the tomb takes the relic that unlocks its stairs
			PlayerPrefs.SetInt("Language", 0);
			inventory.AjouterObjet("reliqueTruth");
			game.Run("spawn EscalierDownTombe-DontRename! Untagged 20 20 Door", "set EscalierDownTombe-DontRename! Door.locked true");
			Npc.Talk(game, "Tombe", "tombeTruthCimetiere", "", "-3 3");
			game.Run("press S");
			Npc.Validate(game);
			Assert.False(GameRun.Get<Door>("EscalierDownTombe-DontRename!").locked);
			game.Run("wait 2.5");

			// with the prison's pass and the fare, the boatman takes the player across once for
			// the round trip: the next talk starts at his return greeting
			PlayerPrefs.SetInt("Language", 1);
			inventory.GetGold(40);
			inventory.AjouterObjet("laissezPasserPrison");
			game.Run("spawn Prison Untagged -60 -60");
			PNJDialogue boatman = Npc.Talk(game, "Marin", "marinVersPhare Door", "set Marin Door.linkedTo Prison", "3 -3");
			Npc.Validate(game);
			game.Run("press S");
			Npc.Validate(game);
			Assert.Contains("\"Voici mon laissez-passer, en route !\"", game.Screen());
			game.Run("press S");
			Npc.Validate(game);
			game.Run("wait 3");
			Assert.Equal(25, inventory.gold);
			Assert.True(Vector3.Distance(new Vector3(-60, 0, -60), GameRun.Player.transform.position) < 2);
			Assert.Equal(10, boatman.blocDisplayed);
		}
	}
}
