/*
 * Each fact starts a fresh run from NewGame, builds a small scene with "spawn" and "set" commands
 * passed to GameRun.Run, drives it with input and timing commands ("press", "hold", "clickon",
 * "wait", "frames"), then asserts on component fields, on the text returned by Run and by Screen,
 * and on the errors reported for the components involved. Scene objects are found again by name
 * through GameRun.Get and GameObject.Find, so every spawned name has to be unique within a fact.
 * The game object is disposed by each fact's using block, so no scene or player state carries over
 * from one fact to the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The world's objects (levers, traps, zones, obelisks, doors, signs, escort, robbery, exchange, bombs), placed
/// with spawn and set as the scenes would hold them, and used as a player would.
/// </summary>
public class WorldTests
{
	/// <summary>
	/// Starts a Mage named Bob and weakens the player's defences before any object is spawned, so
	/// the damage checks in later facts can read any drop in life as a hit.
	/// </summary>
	static GameRun NewGame()
	{
		GameRun game = new GameRun();
		game.NewGame("Bob", "Mage");
		// no dodging and no parrying: every shot that reaches the player hurts
		GameRun.Player.GetComponent<StatsPlayer>().agilite = -1;
		GameRun.Player.GetComponent<StatsPlayer>().puissanceArmeCac = 0;
		// The caller owns the returned run and must dispose it, which every fact does with a using
		// block.
		return game;
	}

	/// <summary>
	/// A getter rather than a stored field, so it reads GameRun.Player again on every use,
	/// including after a level change in the save and load fact.
	/// </summary>
	static GameObject Player { get { return GameRun.Player; } }

	/// <summary>
	/// Counts inventory slots whose entry equals the item exactly, so empty slots and other items
	/// add nothing; for example two slots holding Key give 2.
	/// </summary>
	static int Count(string item) { return Player.GetComponent<Inventory>().inventaire.Count(x => x == item); }

	/// <summary>
	/// A single item id used for every key, chest item and material below, so Count(Key) tracks all
	/// of them together.
	/// </summary>
	const string Key = "cléRéserveAcad";

	/// <summary>
	/// One press near the lever must flip it, fire its linked trap, hide its grille and move its
	/// sprite to the next cell; a second press must step the cell back to 0 and show the grille
	/// again.
	/// </summary>
	[Fact]
	public void ALeverPulledWithTheUseKeyFiresItsTrapTogglesItsGrilleAndStepsItsCell()
	{
		using (GameRun game = NewGame())
		{
			// The trap at x 20 shoots west (gauche) toward the player at the origin, and the lever
			// at x 2 is close enough for the use key; "frames 2" lets the new objects run their
			// first updates before the key is pressed.
			game.Run("spawn Trap1 Untagged 20 0 Trap Timer MeshRenderer", "set Trap1 Trap.projectiles arrow", "set Trap1 Trap.gauche true",
				"set Trap1 Trap.puissanceFixe true", "set Trap1 Trap.level 3",
				"spawn Grille1 Untagged 4 4 MeshRenderer BoxCollider",
				"spawn Lever1 Levier 2 0 Levier MeshRenderer BoxCollider AudioSource ae", "set Lever1 ae.nombreCases 2 1",
				"set Lever1 Levier.linkedObjects Trap1", "set Lever1 Levier.objectsToEnableDisable Grille1", "frames 2");
			GameObject grille = GameObject.Find("Grille1");
			// Run returns the sounds and messages produced while its commands run, which is how
			// the lever's sound is checked.
			string said = game.Run("press Space", "wait 1");
			Assert.Contains("play once Levier.sound", said);
			Assert.True(GameRun.Get<Levier>("Lever1").activated);
			// With nombreCases 2 1 the lever has two cells; a single pull moves it from column 0
			// to column 1.
			Assert.Equal(new Vector2(1, 0), GameRun.Get<ae>("Lever1").posColRang);
			// The texture offset follows the cell: column 1 of 2 gives 1/2 = 0.5 on x, with 0 on y
			// for the single row.
			Assert.Equal(new Vector2(0.5f, 0), GameObject.Find("Lever1").renderer.material.mainTextureOffset);
			Assert.False(grille.activeSelf);
			// The trap's arrow flew west into the player.
			Assert.True(Player.GetComponent<StatsPlayer>().life < 30);
			// A second pull wraps column 1 back to 0, so the cell, its offset and the grille all
			// return to their starting state.
			game.Run("press Space");
			Assert.Equal(new Vector2(0, 0), GameRun.Get<ae>("Lever1").posColRang);
			Assert.True(grille.activeSelf);
			Assert.Empty(GameRun.ErrorsFrom("Levier", "Trap", "ae", "Projectile"));
		}
	}

	/// <summary>
	/// Covers both ways a lever is pulled besides the use key, walking over it and being hit by a
	/// shot, and the blocking of a shot lever once it has put its item into its chest.
	/// </summary>
	[Fact]
	public void LeversArePulledByWalkingOverThemOrByAShotAndBlockOnceTheirItemIsInTheChest()
	{
		using (GameRun game = NewGame())
		{
			// LeverFloor sits at z -8 with a 4 unit trigger, so a short walk south ends on it; the
			// chest starts with an empty loot list, so any Key found in it must come from the
			// lever.
			game.Run("spawn LeverFloor Levier 0 -8 Levier MeshRenderer BoxCollider AudioSource", "set LeverFloor Levier.surPassage true",
				"set LeverFloor BoxCollider.isTrigger true", "set LeverFloor BoxCollider.size 4 4 4",
				"spawn Coffre Contener 50 50 Contener MeshRenderer BoxCollider AudioSource", "set Coffre Contener.possibleLoots",
				"spawn Trap3 Untagged 60 40 Trap Timer MeshRenderer", "set Trap3 Trap.projectiles arrow", "set Trap3 Trap.gauche true",
				"set Trap3 Trap.repeat 1 1", "set Trap3 Trap.playerDistMin 100",
				"spawn LeverShot Levier 40 40 Levier MeshRenderer BoxCollider AudioSource", "set LeverShot BoxCollider.size 2 8 2",
				"set LeverShot Levier.surProjectileRecu true", "set LeverShot Levier.blockOnceActivate true",
				"set LeverShot Levier.itemToAddInChest " + Key, "set LeverShot Levier.linkedObjects Coffre",
				"wait 0.5");
			Assert.False(GameRun.Get<Levier>("LeverFloor").activated);
			// Holding S for 0.3 s walks the player south into LeverFloor's trigger, and surPassage
			// makes entering it count as a pull.
			game.Run("hold S", "wait 0.3", "release S");
			Assert.True(GameRun.Get<Levier>("LeverFloor").activated);
			// The trap shoots every second: the first shot puts the item in the chest and blocks
			// the lever, the next ones are refused.
			game.Run("wait 3");
			// Trap3 at (60, 40) shoots west along z 40 into LeverShot at x 40, and its
			// playerDistMin of 100 keeps the player, roughly 77 units away, within range, so about
			// three arrows arrive during the 3 s wait.
			Assert.True(GameRun.Get<Levier>("LeverShot").blocked);
			// Exactly one Key shows that only the first hit was accepted and every later arrow was
			// refused by the blocked lever.
			Assert.Equal(1, GameRun.Get<Contener>("Coffre").objets.Count(x => x == Key));
			Assert.Empty(GameRun.ErrorsFrom("Levier", "Trap", "Projectile"));
		}
	}

	/// <summary>
	/// Uses two traps with the same 30 unit range to show that only the one near the player fires,
	/// and that a lever turns the near one off.
	/// </summary>
	[Fact]
	public void ATrapShootsAtAPlayerInRangeUntilItsLeverTurnsItOff()
	{
		using (GameRun game = NewGame())
		{
			// Near at z 15 is 15 units from the player, inside its 30 unit range, and shoots south
			// (bas); Far at z 80 is outside it. enableDisableOnLever lets Lever1 switch Near on
			// and off.
			game.Run("spawn Near Untagged 0 15 Trap Timer MeshRenderer", "set Near Trap.projectiles arrow", "set Near Trap.bas true",
				"set Near Trap.repeat 1 1", "set Near Trap.playerDistMin 30", "set Near Trap.enableDisableOnLever true",
				"spawn Far Untagged 0 80 Trap Timer MeshRenderer", "set Far Trap.projectiles arrow", "set Far Trap.repeat 1 1",
				"set Far Trap.playerDistMin 30",
				"spawn Lever1 Levier 2 0 Levier MeshRenderer BoxCollider AudioSource", "set Lever1 Levier.linkedObject Near",
				"wait 2");
			// Only the near one fired, south at the player.
			Assert.True(Player.GetComponent<StatsPlayer>().life < 30);
			// Checks every live projectile, so even an arrow still in flight from Far would fail
			// the check.
			Assert.DoesNotContain(Object.FindObjectsOfType<Projectile>(), p => p.lanceur.name == "Far");
			// With repeat 1 1 Near keeps shooting, so another launch sound is expected within the
			// next second.
			Assert.Contains("Projectile.soundStart", game.Run("wait 1"));
			game.Run("press Space");
			// After the lever press no launch sound is heard for 2 s, two full periods of the
			// trap's repeat.
			Assert.DoesNotContain("Projectile.soundStart", game.Run("wait 2"));
			Assert.Empty(GameRun.ErrorsFrom("Trap", "Levier", "Projectile"));
		}
	}

	/// <summary>
	/// Walking south crosses Zone0 at z -3 before Zone1 at z -8, so Zone0 is checked while zoneVue
	/// is not yet set and Zone1 then applies every effect it carries.
	/// </summary>
	[Fact]
	public void AZoneWalkedIntoAddsItsSwitchQuestNoteTavernMusicAndZoomAndAShotEndsTheQuest()
	{
		using (GameRun game = NewGame())
		{
			// Zone1 sets a switch, starts and notes a quest, turns on the tavern music and zooms
			// the camera; Zone0 needs the zoneVue switch before it adds tropTot.
			game.Run("spawn Zone1 Untagged 0 -8 TriggerSwitches BoxCollider", "set Zone1 BoxCollider.isTrigger true",
				"set Zone1 BoxCollider.size 4 4 4", "set Zone1 TriggerSwitches.surPassage true",
				"set Zone1 TriggerSwitches.switchToAdd zoneVue", "set Zone1 TriggerSwitches.questToStart tuerInstructeur",
				"set Zone1 TriggerSwitches.questNote tuerInstructeur", "set Zone1 TriggerSwitches.noteFr Une note",
				"set Zone1 TriggerSwitches.noteEn A note", "set Zone1 TriggerSwitches.taverneOn true", "set Zone1 TriggerSwitches.zoomIn true",
				// walked into before Zone1, a zone denied by zoneVue; after it, one that needs it
				"spawn Zone0 Untagged 0 -3 TriggerSwitches BoxCollider", "set Zone0 BoxCollider.isTrigger true", "set Zone0 BoxCollider.size 4 4 4",
				"set Zone0 TriggerSwitches.surPassage true", "set Zone0 TriggerSwitches.switchConditionnel zoneVue",
				"set Zone0 TriggerSwitches.switchToAdd tropTot",
				"wait 0.5", "hold S", "wait 0.3", "release S", "frames 2");
			Switches switches = Player.GetComponent<Switches>();
			Assert.True(switches.HasSwitch("zoneVue"));
			Assert.True(switches.HasSwitch("tuerInstructeur"));
			// tropTot stays unset because Zone0 was entered while its condition switch was still
			// missing.
			Assert.False(switches.HasSwitch("tropTot"));
			// The quest start shows up on screen and writes an English journal file under the
			// player's save folder.
			Assert.Contains("New quest: (Main) Revenge", game.Screen());
			Assert.True(File.Exists("Saves/Bob/Journal/EN/tuerInstructeur.sotm"));
			Assert.True(GameObject.Find("- Music").GetComponent<Music>().modeTaverne);
			// zoomIn leaves the camera's zoom at 2.
			Assert.Equal(2f, Camera.main.GetComponent<CameraPlayer>().zoom);
			// A target zone shot by a trap ends the quest and is gone.
			game.Run("spawn Cible Untagged 30 0 TriggerSwitches Conditions MeshRenderer BoxCollider", "set Cible BoxCollider.size 2 8 2",
				"set Cible TriggerSwitches.surProjectileRecu true", "set Cible TriggerSwitches.detruitApres true",
				"set Cible TriggerSwitches.questToEnd tuerInstructeur",
				"spawn Trap1 Untagged 50 0 Trap Timer MeshRenderer", "set Trap1 Trap.projectiles arrow", "set Trap1 Trap.gauche true",
				"set Trap1 Trap.repeat 1 1", "set Trap1 Trap.playerDistMin 100", "wait 2.5");
			// Trap1 at x 50 shoots west into Cible at x 30; detruitApres removes the target once
			// hit, so Find returns null.
			Assert.Null(GameObject.Find("Cible"));
			Assert.Contains("Quest succeeded: (Main) Revenge", game.Screen());
			Assert.Empty(GameRun.ErrorsFrom("TriggerSwitches", "Switches", "Music"));
		}
	}

	/// <summary>
	/// Several pillars add up their cell indexes on a master pillar; matching sommeNecessaire opens
	/// its door or, for P3, sets a switch and wakes a monster.
	/// </summary>
	[Fact]
	public void PillarsTurnedToTheirSumOpenTheDoorOrSetTheSwitchAndWakeTheMonster()
	{
		using (GameRun game = NewGame())
		{
			// P1 is the master and holds the target sum of 3 and the door; P2 only points to P1.
			// Both have three cells, 0 to 2, and their cell indexes are added together.
			game.Run("spawn Gate Porte 0 20 Door MeshRenderer BoxCollider", "set Gate Door.locked true",
				"spawn P1 Untagged 4 0 ObelisquesWLB ae Conditions MeshRenderer BoxCollider", "set P1 ae.nombreCases 3 1",
				"spawn P2 Untagged -4 0 ObelisquesWLB ae Conditions MeshRenderer BoxCollider", "set P2 ae.nombreCases 3 1",
				"set P1 ObelisquesWLB.sommeNecessaire 3", "set P1 ObelisquesWLB.porte Gate", "set P2 ObelisquesWLB.masterObelisque P1",
				"wait 0.5", "clickon P1", "clickon P1");
			Door gate = GameRun.Get<Door>("Gate");
			// Two clicks move P1 from cell 0 to cell 2, so the sum is 2 + 0 = 2, one short of 3,
			// and the door stays shut.
			Assert.Equal(2, GameRun.Get<ObelisquesWLB>("P1").sommeTotale);
			Assert.False(gate.open);
			// One click moves P2 to cell 1, making the sum 2 + 1 = 3, which matches and unlocks
			// and opens the door.
			game.Run("clickon P2");
			Assert.Equal(new Vector2(1, 0), GameRun.Get<ae>("P2").posColRang);
			Assert.True(gate.open && !gate.locked);
			// The open door is turned 90 degrees about y, checked to three decimal places.
			Assert.Equal(90f, gate.transform.eulerAngles.y, 3);
			// P2 past its last cell comes back to 0 (the sum drops by its 2): off the sum, the door locks again.
			game.Run("clickon P2", "clickon P2");
			// The first of the two clicks gives 2 + 2 = 4, the second wraps P2 to 0 and gives 2 +
			// 0 = 2; neither is 3, so the door is closed and locked again with its angle back to
			// 0.
			Assert.Equal(2, GameRun.Get<ObelisquesWLB>("P1").sommeTotale);
			Assert.True(!gate.open && gate.locked);
			Assert.Equal(0f, gate.transform.eulerAngles.y, 3);

			// A pillar worked by a lever, with a switch and a sleeping monster.
			game.Run("spawn Monster Creature 30 30 PNJ Timer MessageDisplayOverHead AudioPlayer AudioSource MeshRenderer BoxCollider",
				"set Monster MessageDisplayOverHead.textGUI textGUI", "set Monster PNJ.atlasTextures", "set Monster PNJ.notActive true",
				"set Monster PNJ.immobile true", "set Monster PNJ.life 10", "set Monster PNJ.lifeMax 10",
				"spawn P3 Untagged 4 4 ObelisquesWLB ae MeshRenderer BoxCollider", "set P3 ae.nombreCases 3 1",
				"set P3 ObelisquesWLB.sommeNecessaire 1", "set P3 ObelisquesWLB.switchToAdd obelisquesOk",
				"set P3 ObelisquesWLB.monsterToEnable Monster",
				"spawn Lever1 Levier 2 0 Levier MeshRenderer BoxCollider AudioSource", "set Lever1 Levier.linkedObject P3", "wait 0.5");
			Assert.True(GameRun.Get<PNJ>("Monster").notActive);
			// The lever press steps P3 to cell 1, which reaches the sum, adds obelisquesOk and
			// wakes the monster.
			game.Run("press Space", "frames 2");
			Assert.True(Player.GetComponent<Switches>().HasSwitch("obelisquesOk"));
			Assert.False(GameRun.Get<PNJ>("Monster").notActive);
			Assert.True(GameRun.Get<PNJ>("Monster").enabled);
			Assert.Empty(GameRun.ErrorsFrom("ObelisquesWLB", "Door", "ae", "Conditions", "Levier"));
		}
	}

	/// <summary>
	/// Door1 at x 2 is in use range; it is locked and needs Key, and it links to Dest at (50, 60).
	/// </summary>
	[Fact]
	public void ALockedDoorRefusesWithoutItsKeyAndSendsThePlayerToItsLinkWithIt()
	{
		using (GameRun game = NewGame())
		{
			game.Run("spawn Door1 Porte 2 0 Door MeshRenderer BoxCollider", "spawn Dest Untagged 50 60", "set Door1 Door.linkedTo Dest",
				"set Door1 Door.locked true", "set Door1 Door.key " + Key,
				"spawn Key1 ObjetRamassable 5 5 PickUpObject MeshRenderer BoxCollider", "set Key1 PickUpObject.objet " + Key, "frames 2");
			// Without the key the use key brings the negative sound and the on-screen "Locked",
			// and the player stays at the origin.
			string said = game.Run("press Space", "wait 1");
			Assert.True(said.Contains("AudioPlayer.negative"), said);
			Assert.Contains("GUIText \"Locked\"", game.Screen());
			Assert.Equal(Vector3.zero, Player.transform.position);
			// Clicking Key1 picks it up; the next press moves the player to Dest.
			game.Run("clickon Key1", "press Space");
			Assert.Equal(new Vector3(50, 0, 60), Player.transform.position);
			Assert.Equal(1, Count(Key));
			// The door stays locked and the key stays in the inventory, so a door that sends the
			// player elsewhere keeps both.
			Assert.True(GameRun.Get<Door>("Door1").locked);

			// A door without a link opens where it stands; porteMultiZone picks the link by the key.
			game.Run("spawn Door2 Porte 52 60 Door MeshRenderer BoxCollider", "frames 2", "press Space");
			Assert.True(GameRun.Get<Door>("Door2").open && GameObject.Find("Door2").collider.isTrigger);
			// envoieSur has one destination per comma entry, and the condition lists are given as
			// many entries: Key for A and nothing for B, with empty switch conditions for both.
			// The player holds Key, so the door ends up linked to A.
			game.Run("spawn A Untagged 100 0", "spawn B Untagged -100 0",
				"spawn Door3 Porte 48 60 Door porteMultiZone MeshRenderer BoxCollider", "set Door3 porteMultiZone.envoieSur A,B",
				"set Door3 porteMultiZone.inventaireCondition " + Key + ",", "set Door3 porteMultiZone.switchCondition ,", "frames 2");
			Assert.Equal("A", GameRun.Get<Door>("Door3").linkedTo.name);
			Assert.Empty(GameRun.ErrorsFrom("Door", "PickUpObject", "porteMultiZone"));
		}
	}

	/// <summary>
	/// Conditions guards a door and a chest: it checks the player's class and a required switch,
	/// and for the chest it takes one key only when the chest actually opens.
	/// </summary>
	[Fact]
	public void ConditionsCheckClassSwitchesAndKeysAndTakeTheKeyOnceWhenTheObjectActs()
	{
		using (GameRun game = NewGame())
		{
			// A door behind Conditions, kept disabled: mages pass, a switch is needed.
			game.Run("spawn Dest Untagged 60 60", "spawn Door2 Porte -6 0 Door Conditions MeshRenderer BoxCollider AudioSource",
				"set Door2 Door.enabled false", "set Door2 Conditions.messageFromPlayer true",
				"set Door2 Conditions.switchNecessaire porteOuverte", "set Door2 Conditions.classesInterdites false,true,true",
				"set Door2 Door.linkedTo Dest", "frames 3");
			// The refusal brings the locked sound and text and does not move the player.
			string said = game.Run("clickon Door2", "frames 2");
			Assert.Contains("Conditions.soundLocked", said);
			Assert.Contains("GUIText \"Locked\"", game.Screen());
			Assert.Equal(Vector3.zero, Player.transform.position);
			Player.GetComponent<Switches>().AddSwitch("porteOuverte");
			// With the switch added, the same click carries the player to Dest at (60, 60).
			game.Run("clickon Door2");
			Assert.Equal(new Vector3(60, 0, 60), Player.transform.position);
			// The same door refuses a class it forbids.
			game.Run("set Door2 Conditions.classesInterdites true,false,false", "set - Player Transform.position 0 0 0", "clickon Door2");
			Assert.Equal(Vector3.zero, Player.transform.position);

			// A chest that takes its key: with two keys, the cursor over it takes none and the click one.
			game.Run("spawn Key1 ObjetRamassable 5 5 PickUpObject MeshRenderer BoxCollider", "set Key1 PickUpObject.objet " + Key,
				"spawn Key2 ObjetRamassable 5 -5 PickUpObject MeshRenderer BoxCollider", "set Key2 PickUpObject.objet " + Key,
				"spawn Chest1 Contener 6 0 Contener Conditions MeshRenderer BoxCollider AudioSource MessageDisplayOverHead Timer",
				"set Chest1 MessageDisplayOverHead.textGUI textGUI", "set Chest1 Conditions.inventoryKey " + Key,
				"set Chest1 Conditions.destroyKeys true", "frames 3", "clickon Chest1");
			// The first click comes before either key is picked up, so the chest stays closed.
			Assert.Null(Player.GetComponent<Inventory>().contenerOpened);
			// Both keys are collected, then the chest is clicked.
			game.Run("clickon Key1", "clickon Key2", "clickon Chest1", "frames 3");
			Assert.Equal("Chest1", Player.GetComponent<Inventory>().contenerOpened.name);
			// Two keys before the open and one after it: destroyKeys takes exactly one key for one
			// opening.
			Assert.Equal(1, Count(Key));
			// A passage trigger has no renderer to highlight.
			game.Run("spawn Passage Untagged 20 20 Conditions BoxCollider", "set Passage Conditions.surPassage true");
			Object.DestroyImmediate(GameObject.Find("Passage").renderer);
			game.Run("frames 3");
			Assert.Empty(GameRun.ErrorsFrom("Conditions", "Door", "PickUpObject"));
		}
	}

	/// <summary>
	/// Covers three readers of text: a sign that freezes the player until Return, an overhead sign,
	/// a tomb with chosen epitaph lines, and a bookshelf that also holds loot.
	/// </summary>
	[Fact]
	public void ASignShowsItsTextUntilEnterATombItsEpitaphAndABookshelfABook()
	{
		using (GameRun game = NewGame())
		{
			// The English and French texts are comma lists with two entries each; the check below
			// looks for the second English entry.
			game.Run("spawn Panneau Untagged 5 0 Sign MeshRenderer BoxCollider AudioSource",
				"set Panneau Sign.textEn Welcome to the village,Mind the wolves", "set Panneau Sign.text Bienvenue,Attention", "wait 0.5",
				"clickon Panneau");
			Assert.Contains("Label \"Mind the wolves\"", game.Screen());
			// Movement is blocked while the sign's text is shown and comes back after Return.
			Assert.False(Player.GetComponent<Deplacement>().canMove);
			game.Run("press Return");
			Assert.DoesNotContain("Mind the wolves", game.Screen());
			Assert.True(Player.GetComponent<Deplacement>().canMove);
			// An overHead sign shows its text as a GUIText above the object instead of as a Label,
			// and its empty soundActivation means no sound is set.
			game.Run("spawn Panneau2 Untagged -5 0 Sign MeshRenderer BoxCollider", "set Panneau2 Sign.overHead true",
				"set Panneau2 Sign.textEn Rest here", "set Panneau2 Sign.soundActivation", "wait 0.5", "clickon Panneau2", "frames 2");
			Assert.Contains("GUIText \"Rest here\"", game.Screen());
			game.Run("spawn Tombe Untagged 0 5 Sign Tombes MeshRenderer BoxCollider", "set Tombe Sign.soundActivation", "wait 0.5",
				"clickon Tombe");
			Tombes tombe = GameRun.Get<Tombes>("Tombe");
			// The tomb's first chosen English line is shown, and its second chosen line is one of
			// the entries of phrases1En.
			Assert.Contains("Label \"" + tombe.phrasesChoisiesEn[0] + "\"", game.Screen());
			Assert.Contains(tombe.phrasesChoisiesEn[1], tombe.phrases1En.Cast<string>());
			// chanceLoot 100 makes the bookshelf fill its loot at start, before the wait ends.
			game.Run("spawn Biblio Contener 0 -5 Contener Bibliotheque BoxCollider", "set Biblio Contener.chanceLoot 100", "wait 0.5");
			string[] loots = GameRun.Get<Contener>("Biblio").possibleLoots;
			// Either loot shape is accepted: nine entries beginning with bluePrintViandePreparee,
			// or a single entry whose id starts with "livre".
			Assert.True(loots.Length == 9 ? loots[0] == "bluePrintViandePreparee" : loots.Length == 1 && loots[0].StartsWith("livre"));
			game.Run("clickon Biblio");
			Bibliotheque biblio = GameRun.Get<Bibliotheque>("Biblio");
			Assert.Contains("Label \"" + biblio.phrasesChoisies[0] + "\"", game.Screen());
			Assert.Contains("Label \"" + biblio.phrasesChoisies[1] + "\"", game.Screen());
			game.Run("press Return");
			Assert.DoesNotContain(biblio.phrasesChoisies[1], game.Screen());
			Assert.True(Player.GetComponent<Deplacement>().canMove);
			// a shelf of blueprints may hold several of them
			string[] book = GameRun.Get<Contener>("Biblio").objets.Where(o => loots.Contains(o)).ToArray();
			Assert.NotEmpty(book);
			// Pressing the "Loot !" button must move each of those items into the inventory.
			game.Run("click Loot !");
			Assert.All(book, b => Assert.True(Player.GetComponent<Inventory>().Possede(b)));
			Assert.Empty(GameRun.ErrorsFrom("Sign", "Tombes", "Bibliotheque", "MessageDisplay", "Contener"));
		}
	}

	/// <summary>
	/// The escort's arrival at the extraction trigger swaps the escort switches, says its line and
	/// hides it; the robbers then empty the player into a chest and throw the player out.
	/// </summary>
	[Fact]
	public void AnEscortAtTheExtractionPointSpeaksAndLeavesAndRobbersTakeTheItemsAndThrowThePlayerOut()
	{
		using (GameRun game = NewGame())
		{
			game.Run("spawn Escorte Creature 10 10 PNJ PNJEscorte Timer MessageDisplayOverHead AudioPlayer AudioSource MeshRenderer BoxCollider Rigidbody",
				"set Escorte MessageDisplayOverHead.textGUI textGUI", "set Escorte PNJ.atlasTextures", "set Escorte PNJ.immobile true",
				"set Escorte PNJEscorte.phraseZoneExtractionEn Thank you!", "set Escorte PNJEscorte.switchToAdd escorteOk",
				"set Escorte PNJEscorte.switchToRemove escorteEnCours",
				"spawn Sortie Untagged 40 40 ExtractionPoint BoxCollider", "set Sortie BoxCollider.isTrigger true",
				"set Sortie BoxCollider.size 6 6 6", "wait 0.5");
			// escorteEnCours must be present before the escort arrives so that its removal can be
			// checked.
			Player.GetComponent<Switches>().AddSwitch("escorteEnCours");
			// Moving the escort straight into Sortie's 6 unit trigger at (40, 40) sets off the
			// extraction within three frames.
			game.Run("set Escorte Transform.position 40 0 40", "frames 3");
			Switches switches = Player.GetComponent<Switches>();
			Assert.True(switches.HasSwitch("escorteOk") && !switches.HasSwitch("escorteEnCours"));
			Assert.True(GameRun.Get<PNJ>("Escorte").notActive);
			Assert.False(GameObject.Find("Escorte").transform.GetChild(0).gameObject.activeSelf); // its sprites are hidden
			Assert.Contains("GUIText \"\"Thank you!\"\"", game.Screen());

			game.Run("spawn Key1 ObjetRamassable 5 5 PickUpObject MeshRenderer BoxCollider", "set Key1 PickUpObject.objet " + Key,
				"clickon Key1", "spawn Coffre Contener 50 50 Contener MeshRenderer BoxCollider AudioSource", "set Coffre Contener.possibleLoots");
			// five items for a chest of four: the one left over stays with the player
			foreach (string item in new[] { "potionSoin", "fioleEau", "bluePrintKitFeu", "bluePrintViandePreparee" })
				Player.GetComponent<Inventory>().AjouterObjet(item);
			// Walking south for 0.5 s enters the robbers' trigger at z -10; Door.linkedTo gives
			// the place they throw the player to, and rasePlayer shaves the player.
			game.Run("spawn Dehors Untagged -60 -60", "spawn Voleurs Untagged 0 -10 DetrousseJoueur Door BoxCollider",
				"set Voleurs BoxCollider.isTrigger true", "set Voleurs BoxCollider.size 4 4 4",
				"set Voleurs DetrousseJoueur.coffresInventaire Coffre", "set Voleurs DetrousseJoueur.changePlayerPosition true",
				"set Voleurs DetrousseJoueur.rasePlayer true", "set Voleurs Door.linkedTo Dehors", "wait 0.5",
				"hold S", "wait 0.5", "release S", "frames 2");
			Assert.Equal(0, Count(Key));
			// The key was picked up first, so it is the first item in the chest; the four items
			// added after it fill the chest's space, and only the fifth and last,
			// bluePrintViandePreparee, is left with the player.
			Assert.Equal(Key, GameRun.Get<Contener>("Coffre").objets[0]);
			Assert.Equal("bluePrintViandePreparee", Assert.Single(Player.GetComponent<Inventory>().inventaire, x => !string.IsNullOrEmpty(x)));
			// The player lands within 2 units of Dehors at (-60, -60), which allows for a little
			// drift after the jump.
			Assert.True(Vector3.Distance(new Vector3(-60, 0, -60), Player.transform.position) < 2);
			Assert.True(Player.GetComponent<Classes>().rase);
			// Besides the shave, the robbery also leaves the player blind.
			Assert.True(Player.GetComponent<TimeSotm>().blind);
			Assert.Empty(GameRun.ErrorsFrom("PNJEscorte", "ExtractionPoint", "DetrousseJoueur", "Door"));
		}
	}

	/// <summary>
	/// The trade takes one champignonRouge and gives one potionSoin, only while the player stands
	/// in the trigger, at most howManyTime times, and a press with nothing to give counts no trade.
	/// </summary>
	[Fact]
	public void AnExchangeTradesOnTheUseKeyWhileThePlayerIsInItsTriggerUntilItsCountRunsOut()
	{
		using (GameRun game = NewGame())
		{
			Inventory inv = Player.GetComponent<Inventory>();
			inv.AjouterObjet("champignonRouge", 1, false);
			// Troc's trigger at z 3 covers the player at the origin; the first press spends 1
			// mushroom for 1 potion, and the trade count goes from 2 to 1.
			game.Run("spawn Troc Untagged 0 3 ExchangeItem BoxCollider", "set Troc BoxCollider.isTrigger True", "set Troc ExchangeItem.itemIn champignonRouge",
				"set Troc ExchangeItem.itemOut potionSoin", "set Troc ExchangeItem.howManyTime 2", "frames 2", "press Space");
			Assert.Equal(1, inv.GetQuantity("potionSoin"));
			Assert.Equal(0, inv.GetQuantity("champignonRouge"));
			// without the mushroom a press gives nothing and counts no trade
			game.Run("press Space");
			Assert.Equal(1, inv.GetQuantity("potionSoin"));
			inv.AjouterObjet("champignonRouge", 2, false);
			// out of the trigger, nothing
			Voyage.WalkTo(game, 0, -20);
			game.Run("press Space");
			Assert.Equal(2, inv.GetQuantity("champignonRouge"));
			// back in it, the last trade, then none
			Voyage.WalkTo(game, 0, 0);
			// Back in the trigger, the first press trades (mushrooms 2 to 1, potions 1 to 2, count
			// 1 to 0), and the second is refused because the count is spent.
			game.Run("press Space", "press Space");
			Assert.Equal(2, inv.GetQuantity("potionSoin"));
			Assert.Equal(1, inv.GetQuantity("champignonRouge"));
			Assert.Equal(0, GameRun.Get<_Script.ExchangeItem>("Troc").howManyTime);
		}
	}

	/// <summary>
	/// One arrow sets off a bomb whose blast sets off a second one, breaks a wall that reveals a
	/// hidden chest and destroys a creature nest; the wall is then repaired with a key through
	/// Conditions.
	/// </summary>
	[Fact]
	public void AShotBombExplodesChainsBreaksWallsRevealsWhatTheyHidAndDestroysTheNestAndTheWallIsRepaired()
	{
		using (GameRun game = NewGame())
		{
			// Trap1 at x 10 shoots east (droite) into Bombe at x 20, which has 1 life; Bombe2 at
			// (20, 20) lies off that line, so it can only go off from the first blast. The nest
			// spawns a wolf every second from the start.
			game.Run("spawn Bombe Untagged 20 0 Explosif AudioPlayer AudioSource MeshRenderer BoxCollider", "spawn Meche Untagged 20 0 MeshRenderer",
				"set Meche Transform.parent Bombe", "set Bombe Explosif.life 1", "set Bombe BoxCollider.size 2 8 2",
				"set Bombe Explosif.explosion explosion",
				"spawn Bombe2 Untagged 20 20 Explosif AudioPlayer AudioSource MeshRenderer BoxCollider", "spawn Meche2 Untagged 20 20 MeshRenderer",
				"set Meche2 Transform.parent Bombe2", "set Bombe2 Explosif.explosion explosion",
				"spawn Mur StructureAbimee 30 0 StructureComplete Conditions MeshRenderer BoxCollider", "set Mur StructureComplete.bombe true",
				"set Mur Conditions.reparationStructure true", "set Mur Conditions.inventoryKey " + Key, "set Mur Conditions.destroyKeys true",
				"spawn Cache Untagged 40 0", "spawn Tresor Contener 40 0 Contener MeshRenderer BoxCollider AudioSource",
				"set Tresor Transform.parent Cache", "set Tresor MeshRenderer.enabled false", "set Mur StructureComplete.reveal Cache",
				"spawn Loup Creature 200 200 PNJ Timer MessageDisplayOverHead AudioPlayer AudioSource MeshRenderer BoxCollider",
				"set Loup PNJ.atlasTextures", "set Loup PNJ.immobile true", "set Loup MessageDisplayOverHead.textGUI textGUI",
				"spawn Nid Untagged 40 20 SpawnCreature Timer MeshRenderer BoxCollider", "set Nid SpawnCreature.creatures Loup",
				"set Nid SpawnCreature.actif true", "set Nid SpawnCreature.cooldown 1", "set Nid SpawnCreature.afterExplosion debris",
				"spawn Trap1 Untagged 10 0 Trap Timer MeshRenderer", "set Trap1 Trap.projectiles arrow", "set Trap1 Trap.droite true",
				"spawn Lever1 Levier 2 0 Levier MeshRenderer BoxCollider AudioSource", "set Lever1 Levier.linkedObject Trap1", "wait 2.2");
			// The nest spawned at start, then each second.
			Assert.Equal(3, GameObject.FindObjectsOfType<PNJ>().Count(p => p.name == "Loup(Clone)"));
			// The lever press fires Trap1 and the wait leaves time for both blasts and their
			// effects.
			string said = game.Run("press Space", "wait 1");
			// Counts the lines of the returned text that hold the bomb sound, one for each bomb.
			Assert.Equal(2, said.Split('\n').Count(l => l.Contains("AudioPlayer.bombe")));
			Assert.Null(GameObject.Find("Bombe"));
			Assert.Null(GameObject.Find("Bombe2"));
			Assert.Null(GameObject.Find("Nid"));
			// The nest's afterExplosion object is spawned where the nest is destroyed.
			Assert.NotNull(GameObject.Find("debris(Clone)"));
			StructureComplete mur = GameRun.Get<StructureComplete>("Mur");
			Assert.True(mur.explosed && mur.collider.isTrigger);
			// The broken wall's texture offset is checked against (0.875, 0.75), and Tresor's
			// renderer, switched off inside Cache, is back on.
			Assert.Equal(new Vector2(0.875f, 0.75f), mur.renderer.material.mainTextureOffset);
			Assert.True(GameObject.Find("Tresor").renderer.enabled);
			// Repaired with its material, through Conditions.
			game.Run("spawn Key1 ObjetRamassable 5 5 PickUpObject MeshRenderer BoxCollider", "set Key1 PickUpObject.objet " + Key,
				"clickon Key1", "set - Player Transform.position 25 0 0", "frames 2", "clickon Mur");
			Assert.False(mur.explosed || mur.collider.isTrigger);
			// The repair both restores the solid collider and takes the one key.
			Assert.Equal(0, Count(Key));
			Assert.Empty(GameRun.ErrorsFrom("Explosif", "StructureComplete", "SpawnCreature", "Conditions"));
		}
	}

	/// <summary>
	/// A picked-up herb must stay taken through a level change and back, while a vein that needs a
	/// pick refuses and stays as it was.
	/// </summary>
	[Fact]
	public void APickUpGoesIntoTheInventoryAndStaysGoneAfterTheLevelIsSavedAndLoaded()
	{
		using (GameRun game = NewGame())
		{
			// Veine has minage set, so without a pick the click only shows a message and the vein
			// is not taken.
			game.Run("spawn Herb ObjetRamassable 5 5 PickUpObject MeshRenderer BoxCollider", "set Herb PickUpObject.objet " + Key,
				"spawn Veine ObjetRamassable -5 5 PickUpObject MeshRenderer BoxCollider", "set Veine PickUpObject.objet " + Key,
				"set Veine PickUpObject.minage true", "frames 2", "clickon Veine", "frames 2");
			// No pick: the vein stays.
			Assert.False(GameRun.Get<PickUpObject>("Veine").taken);
			Assert.Contains("I need a pick to do that", game.Screen());
			game.Run("clickon Herb");
			Assert.Equal(1, Count(Key));
			Assert.True(GameRun.Get<PickUpObject>("Herb").taken);
			// Exit is spawned at the origin, right under the player, so its trigger sends the
			// player to Horn at (10, 10); the 3 s wait leaves time for the level to load.
			game.Run("spawn Exit Untagged 0 0 ChangeZone BoxCollider", "set Exit BoxCollider.isTrigger true",
				"set Exit ChangeZone.changeMap true", "set Exit ChangeZone.newMap Horn", "set Exit ChangeZone.newCoords 10 10", "wait 3");
			Assert.Equal("Horn", Application.loadedLevelName);
			Assert.Equal(new Vector3(10, 0, 10), Player.transform.position);
			// Back is spawned at (10, 10), where the player arrived, and returns the player to
			// AcademieMage.
			game.Run("spawn Back Untagged 10 10 ChangeZone BoxCollider", "set Back BoxCollider.isTrigger true",
				"set Back ChangeZone.changeMap true", "set Back ChangeZone.newMap AcademieMage", "set Back ChangeZone.newCoords 20 20", "wait 3");
			Assert.Equal("AcademieMage", Application.loadedLevelName);
			// Herb is found again in the reloaded level, still taken and no longer drawn.
			Assert.True(GameRun.Get<PickUpObject>("Herb").taken);
			Assert.False(GameObject.Find("Herb").renderer.enabled);
			Assert.False(GameRun.Get<PickUpObject>("Veine").taken);
			// The single key from the herb is still in the inventory after both level changes.
			Assert.Equal(1, Count(Key));
			Assert.Empty(GameRun.ErrorsFrom("PickUpObject", "ChangeZone", "SaveLoad"));
		}
	}
}
