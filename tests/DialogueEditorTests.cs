using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogueEditorTests
{
	[Fact]
	public void BlocsTypedInTheEditorAreSavedLoadedBackEqualAndExportedAsAScript()
	{
		using (GameRun game = new GameRun())
		{
			GeneratorTests.CopyData(game, "TxtFiles");
			game.Run("spawn Editeur Untagged 0 0 GenerateurDialogues", "frames 1");
			Assert.Contains("Nom de fichier non spécifié", game.Run("click Save"));
			Assert.Equal(2, Directory.GetFiles("TxtFiles/Dialogues").Length);
			// bloc 0: name, two lines, two choices (the first jumps to 1 and adds a switch, the second ends on 0), then English
			game.Run("clickat 400 200", "type Garde", "clickat 600 300", "type Halte !", "clickat 600 340", "type Qui va la ?",
				"clickat 450 440", "type Un ami", "clickat 650 440", "type 1", "clickat 785 440", "type garde_ami",
				"clickat 450 490", "type Personne", "clickat 575 490", "clickat 650 490", "type 0");
			game.Run("click Anglais", "frames 1", "clickat 930 200", "type Guard", "clickat 600 300", "type Halt!",
				"clickat 450 440", "type A friend", "click Français", "frames 1");
			// bloc 1 with only its second choice; bloc 2 gets bloc 1's name from the arrow; bloc 3 bloc 2's
			game.Run("click #", "frames 1", "clickat 400 200", "type Marchand", "clickat 600 300", "type Passe.",
				"clickat 450 490", "type Merci", "click #", "frames 1", "clickat 400 200", "type Roi", "click #", "frames 1");
			game.Run("click 1", "frames 1", "click FileName", "type Garde", "click Save");
			string[] blocs = File.ReadAllLines("TxtFiles/Dialogues/FileNameGarde.sotm");
			Assert.Equal(1 + 4 * 70, blocs.Length);
			Assert.Equal(new[] { "4", "Garde", "Guard", "Halte !", "Qui va la ?", "Halt!", "", "Un ami", "Personne" }, blocs.Take(9));
			Assert.Equal(new[] { "Marchand", "MarchandRoi", "MarchandRoi" }, new[] { blocs[71], blocs[141], blocs[211] });
			string script = File.ReadAllText("TxtFiles/Dialogues/FileNameGarde.js");
			Assert.StartsWith(File.ReadAllText("TxtFiles/Dialogues/scriptBase0.js"), script);
			Assert.EndsWith(File.ReadAllText("TxtFiles/Dialogues/scriptBase1.js"), script);
			Assert.Contains("\t\tChangeName(\"Garde\");\n\t\ttextLine.Push(\"Halte !\");\n\t\ttextLine.Push(\"Qui va la ?\");\n" +
				"\t\tchoices.Push(\"Un ami\");\n\t\tchoices.Push(\"Personne\");\n", script);
			Assert.Contains("\t\ttextLineEn.Push(\"Halt!\");\n\t\ttextLineEn.Push(\"\");\n\t\tchoicesEn.Push(\"A friend\");\n", script);
			Assert.Contains("\t    \tif(choixFait == 0)\n\t    \t{\n\t\t\t\tSwitches.AddSwitch(\"garde_ami\");\n\t\t\t\tJump(1);\n\t    \t}\n" +
				"\t    \telse if(choixFait == 1)\n\t    \t{\n\t\t\t\tEnd(0);\n", script);
			Assert.Contains("\telse if(scriptPNJDial.blocDisplayed == 1)\n\t{\n\t\tChangeName(\"Marchand\");\n\t\ttextLine.Push(\"Passe.\");\n", script);
			Assert.Contains("\t    \tClearArrays();\n\t    \tif(choixFait == 1)\n\t    \t{\n\t\t\t\tJump(2000);\n", script);

			// loaded back while on bloc 1, then saved under another name: the same blocs and the same script
			game.Run("click Load", "frames 1", "click FileNameGarde", "type 2", "click Save");
			Assert.Equal(blocs, File.ReadAllLines("TxtFiles/Dialogues/FileNameGarde2.sotm"));
			Assert.Equal(script, File.ReadAllText("TxtFiles/Dialogues/FileNameGarde2.js"));

			// a one-bloc file loaded while on bloc 3 shows its bloc, and the bloc added after it is empty
			File.WriteAllLines("TxtFiles/Dialogues/FileNameGarde2X.sotm", new[] { "1" }.Concat(blocs.Skip(1).Take(70)));
			game.Run("click 3", "frames 1", "click FileNameGarde2", "type X", "click Load", "frames 1");
			Assert.Contains("Label \"Bloc: 0\"", game.Screen());
			game.Run("click #", "frames 1");
			Assert.Contains("Label \"Bloc: 1\"", game.Screen());
			Assert.DoesNotContain("Passe.", game.Screen());
			Assert.DoesNotContain(Engine.errors, e => e.Contains("GenerateurDialogues"));
		}
	}
}
