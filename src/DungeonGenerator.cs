/*
 * Builds a tile-based level from a text map and remembers it per player, so a revisit rebuilds the
 * same layout. Start calls FileManager, which either reparses the player's saved map or picks a
 * file from the map folder, copying it line by line into a save while parsing it into
 * mapStructure. The floor, carpet and corridor prefabs are then chosen at random and saved, or
 * read back on a revisit. BuildMap then instantiates terrain from rows 0-63 and objects from rows
 * 64-127, and PlaceRandoms scatters NPCs and bosses. Start finally hands over to the player's
 * SaveLoad component.
 */
using System;
using System.Reflection;
using System.IO;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DungeonGenerator : UnityEngine.MonoBehaviour
{
	private SaveLoad scriptSaveLoad;
	/// <summary>
	/// Path of the last file this class opened or created; FileManager, SaveManager, SaveStyle and
	/// LoadStyle each overwrite it, so after Start it holds the style file path.
	/// </summary>
	public string fileName;
	/// <summary>
	/// Writer for the map save, open only between SaveManager("Open") and SaveManager("Close").
	/// </summary>
	public object saveFile;
	public object styleFile;
	public string mapAssociee;
	public UnityEngine.Vector2 coordAssociee;
	public bool grotte;
	public UnityEngine.GameObject[] solsCorridor;
	private UnityEngine.GameObject solCorridor;
	public UnityEngine.GameObject[] sols;
	/// <summary>
	/// Chosen entry from sols, kept as a prefab reference so SaveStyle can find its index again;
	/// moquette and solCorridor work the same way.
	/// </summary>
	private UnityEngine.GameObject sol;
	public UnityEngine.GameObject[] moquettes;
	private UnityEngine.GameObject moquette;
	public UnityEngine.GameObject[] murs;
	public UnityEngine.GameObject[] coffres;
	public UnityEngine.GameObject[] biblio;
	public UnityEngine.GameObject[] water;
	public UnityEngine.GameObject[] enemies;
	public UnityEngine.GameObject[] npc;
	public UnityEngine.GameObject[] boss;
	public UnityEngine.GameObject[] magicLaunchers;
	public UnityEngine.GameObject escalierUp;
	public UnityEngine.GameObject spawn;
	public UnityEngine.GameObject playerToSpawn;
	public UnityEngine.GameObject[] diversObjetsSol;
	/// <summary>
	/// Flat grid of map tokens with 64 slots per row, indexed 64 * row + column; rows 0-63 are
	/// terrain and rows 64-127 are objects. Example: row 2, column 5 is slot 133.
	/// </summary>
	private string[] mapStructure;
	private object maps;
	public UnityScript.Lang.Array mapsValides;
	public int levelMin;
	public int levelMax;
	public int nombreEtages;
	public int nombreNPC;
	public int nombreBoss;
	/// <summary>
	/// Floor counter used in save names; BuildMap also shifts every tile 500 units along world x
	/// per floor. Nothing in this class assigns it, so it stays 0 and the floor-0 rules in BuildMap
	/// apply.
	/// </summary>
	private int compteurEtages;
	private string nameScene;
	/// <summary>
	/// Set by FileManager when a map save exists; it decides between a new and a saved style, and
	/// between SaveLevel and LoadLevel.
	/// </summary>
	private bool alreadyVisited;
	public string[] possibleLoots;
	public int goldMin;
	public int goldMax;
	public DungeonGenerator ()
	{
		// 129 rows of 64 slots; files fill rows 0-127, so row 128, reached by the object scans,
		// stays null and matches no symbol.
		this.mapStructure = new string[8256];
		this.mapsValides = new UnityScript.Lang.Array ();
		return;
	}
	
	public void Start ()
	{
		// Must be set before SaveManager, SaveStyle and LoadStyle build their paths from it.
		this.nameScene = UnityEngine.Application.loadedLevelName;
		this.FileManager ();
		// FileManager has to run first, since it sets alreadyVisited.
		if (!this.alreadyVisited) {
			this.SelectStyle ();
			this.SaveStyle ();
		} else {
			this.LoadStyle ();
		}
		// BuildMap needs both mapStructure and the chosen prefabs; on floor 0 it also moves an
		// existing player onto the S cell.
		this.BuildMap ();
		this.PlaceRandoms ();
		// A player is created at the origin, lifted to y 1.3, only when none exists after
		// BuildMap.
		if (!UnityEngine.GameObject.FindGameObjectWithTag ("Player")) {
			UnityEngine.GameObject player = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.playerToSpawn, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
			player.transform.position = new UnityEngine.Vector3 (player.transform.position.x, 1.3f, player.transform.position.z);
			UnityEngine.Debug.LogWarning ("Un joueur a du être créé");
		}
		this.scriptSaveLoad = (SaveLoad)UnityEngine.GameObject.FindGameObjectWithTag ("Player").GetComponent ("SaveLoad");
		// Revisits restore level state through the LoadLevel coroutine; a first visit records it
		// with SaveLevel instead.
		if (this.alreadyVisited) {
			this.StartCoroutine_Auto (this.scriptSaveLoad.LoadLevel ("", false));
		} else {
			this.scriptSaveLoad.SaveLevel ();
		}
		return;
	}
	
	public void FileManager ()
	{
		string nomdujoueur = null;
		string nomLevel = UnityEngine.Application.loadedLevelName;
		object dir = null;
		// The player name from PlayerPrefs, the loaded level name and the floor counter form the
		// save path; floor 0 gives <level>_0_dungeon.sotm inside that player's folder.
		nomdujoueur = UnityEngine.PlayerPrefs.GetString ("nameOfLastPlayer");
		// Caves and dungeons read their map files from separate subfolders.
		if (this.grotte) {
			dir = new System.IO.DirectoryInfo (RuntimeServices.op_Addition ("Txtfiles/", "Grottes/"));
		} else {
			dir = new System.IO.DirectoryInfo (RuntimeServices.op_Addition ("Txtfiles/", "Donjons/"));
		}
		this.fileName = RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Saves/", nomdujoueur), "/"), nomLevel), "_"), this.compteurEtages), "_dungeon.sotm");
		// An existing save means this floor was generated before, so its stored copy is parsed
		// instead of a fresh pick.
		if (System.IO.File.Exists (this.fileName)) {
			this.alreadyVisited = true;
			this.TreatKnownMap (this.fileName);
		} else {
			// Called late-bound on the DirectoryInfo, returning every file in the folder.
			this.maps = UnityRuntimeServices.Invoke (dir, "GetFiles", new object[0], typeof(UnityEngine.MonoBehaviour));
			int numItemInDir = 0;
			System.Collections.IEnumerator mapEnumerator = UnityRuntimeServices.GetEnumerator (this.maps);
			while (mapEnumerator.MoveNext ()) {
				object map = mapEnumerator.Current;
				// Each file that passes CheckIntegrity is queued by bare name; numItemInDir counts
				// every file, passing or not.
				if (this.CheckIntegrity ((string)UnityRuntimeServices.GetProperty (map, "Name"))) {
					this.mapsValides.Push (UnityRuntimeServices.GetProperty (map, "Name"));
					UnityRuntimeServices.Update (mapEnumerator, map);
				}
				numItemInDir++;
			}
			// The integer Range excludes its upper bound, so with 4 files mapChoisie is 0 to 3.
			int mapChoisie = UnityEngine.Random.Range (0, numItemInDir);
			this.TreatNewMap ((string)this.mapsValides [mapChoisie]);
		}
		return;
	}
	
	public void TreatNewMap (string file)
	{
		string line = null;
		// Adds the same cave or dungeon folder prefix that FileManager listed, since mapsValides
		// holds bare file names.
		if (this.grotte) {
			file = RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Txtfiles/", "Grottes/"), file);
		} else {
			file = RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Txtfiles/", "Donjons/"), file);
		}
		System.IO.StreamReader theReader = System.IO.File.OpenText (file);
		if (System.IO.File.Exists (file)) {
			// Opens the save first so every line parsed below is copied into it, giving
			// TreatKnownMap an identical file on the next visit.
			this.SaveManager ("Open");
			// Reads exactly 128 lines: rows 0-63 are terrain and rows 64-127 are objects.
			for (int j = 0; j < 128; j++) {
				line = theReader.ReadLine ();
				this.SaveManager ("Write", line);
				string[] tempMap = { };
				tempMap = line.Split ((" ")[0]);
				for (int k = 0; k < UnityScript.Lang.Extensions.get_length (tempMap); k++) {
					this.mapStructure [64 * j + k] = tempMap[k];
				}
			}
			this.SaveManager ("Close");
		} else {
			UnityEngine.Debug.LogWarning (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("le fichier ", file), " n'existe pas"));
		}
		return;
	}
	
	public void TreatKnownMap (string completePath)
	{
		// Same 128-line parse as TreatNewMap, but from the player's save and with nothing written
		// back, so a revisit rebuilds the stored layout.
		string line2 = null;
		System.IO.StreamReader theReader2 = System.IO.File.OpenText (completePath);
		for (int l = 0; l < 128; l++) {
			line2 = theReader2.ReadLine ();
			string[] tempMap2 = { };
			tempMap2 = line2.Split ((" ")[0]);
			for (int m = 0; m < UnityScript.Lang.Extensions.get_length (tempMap2); m++) {
				this.mapStructure [64 * l + m] = tempMap2[m];
			}
		}
		return;
	}
	
	public void SaveManager (string mode)
	{
		string nomdujoueur2 = UnityEngine.PlayerPrefs.GetString ("nameOfLastPlayer");
		// Recomputes the path from nameScene, which Start sets to the same level name FileManager
		// used, so Open writes the file that FileManager later looks for.
		if (mode == "Open") {
			this.fileName = RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Saves/", nomdujoueur2), "/"), this.nameScene), "_"), this.compteurEtages), "_dungeon.sotm");
			System.IO.Directory.CreateDirectory ("Saves");
			this.saveFile = System.IO.File.CreateText (this.fileName);
		} else {
			if (mode == "Close") {
				// Closing flushes and releases the writer; it must follow the last Write.
				UnityRuntimeServices.Invoke (this.saveFile, "Close", new object[0], typeof(UnityEngine.MonoBehaviour));
			}
		}
		return;
	}
	
	public void SaveManager (string mode, string line)
	{
		// Writes one line to the writer opened by SaveManager("Open"); any other mode does
		// nothing.
		if (mode == "Write") {
			UnityRuntimeServices.Invoke (this.saveFile, "WriteLine", new object[]{line}, typeof(UnityEngine.MonoBehaviour));
		}
		return;
	}
	
	public void SelectStyle ()
	{
		int rand1;
		rand1 = default(int);
		// Each pick is independent and uniform over its own array.
		rand1 = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.sols));
		this.sol = this.sols [rand1];
		rand1 = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.moquettes));
		this.moquette = this.moquettes [rand1];
		rand1 = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.solsCorridor));
		this.solCorridor = this.solsCorridor [rand1];
		return;
	}
	
	public void SaveStyle ()
	{
		string nomdujoueur3 = UnityEngine.PlayerPrefs.GetString ("nameOfLastPlayer");
		// The style save sits beside the map save with a _dungeonStyle suffix and holds three
		// lines: the indices of sol, moquette and solCorridor, in that order.
		this.fileName = RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Saves/", nomdujoueur3), "/"), this.nameScene), "_"), this.compteurEtages), "_dungeonStyle.sotm");
		System.IO.Directory.CreateDirectory ("Saves");
		this.styleFile = System.IO.File.CreateText (this.fileName);
		int i = 0;
		// Finds the index by comparing prefab references; a prefab listed twice writes two lines
		// and shifts the order LoadStyle expects, so entries must be distinct.
		for (; i < UnityScript.Lang.Extensions.get_length (this.sols); i++) {
			if (this.sol == this.sols[i]) {
				UnityRuntimeServices.Invoke (this.styleFile, "WriteLine", new object[]{i}, typeof(UnityEngine.MonoBehaviour));
			}
		}
		i = 0;
		for (; i < UnityScript.Lang.Extensions.get_length (this.moquettes); i++) {
			if (this.moquette == this.moquettes[i]) {
				UnityRuntimeServices.Invoke (this.styleFile, "WriteLine", new object[]{i}, typeof(UnityEngine.MonoBehaviour));
			}
		}
		i = 0;
		for (; i < UnityScript.Lang.Extensions.get_length (this.solsCorridor); i++) {
			if (this.solCorridor == this.solsCorridor[i]) {
				UnityRuntimeServices.Invoke (this.styleFile, "WriteLine", new object[]{i}, typeof(UnityEngine.MonoBehaviour));
			}
		}
		UnityRuntimeServices.Invoke (this.styleFile, "Close", new object[0], typeof(UnityEngine.MonoBehaviour));
		return;
	}
	
	public void LoadStyle ()
	{
		string nomdujoueur4 = UnityEngine.PlayerPrefs.GetString ("nameOfLastPlayer");
		string line3 = null;
		this.fileName = RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Saves/", nomdujoueur4), "/"), this.nameScene), "_"), this.compteurEtages), "_dungeonStyle.sotm");
		this.styleFile = System.IO.File.OpenText (this.fileName);
		object rawSol = UnityRuntimeServices.Invoke (this.styleFile, "ReadLine", new object[0], typeof(UnityEngine.MonoBehaviour));
		// The late-bound ReadLine result is coerced to string before parsing.
		if (!(rawSol is string)) {
			rawSol = RuntimeServices.Coerce (rawSol, typeof(string));
		}
		line3 = (string)rawSol;
		this.sol = this.sols [UnityBuiltins.parseInt(line3)];
		object rawMoquette = UnityRuntimeServices.Invoke (this.styleFile, "ReadLine", new object[0], typeof(UnityEngine.MonoBehaviour));
		if (!(rawMoquette is string)) {
			rawMoquette = RuntimeServices.Coerce (rawMoquette, typeof(string));
		}
		line3 = (string)rawMoquette;
		this.moquette = this.moquettes [UnityBuiltins.parseInt(line3)];
		object rawCorridor = UnityRuntimeServices.Invoke (this.styleFile, "ReadLine", new object[0], typeof(UnityEngine.MonoBehaviour));
		if (!(rawCorridor is string)) {
			rawCorridor = RuntimeServices.Coerce (rawCorridor, typeof(string));
		}
		line3 = (string)rawCorridor;
		this.solCorridor = this.solsCorridor [UnityBuiltins.parseInt(line3)];
		// A fourth line is read and discarded before closing.
		object rawEnd = UnityRuntimeServices.Invoke (this.styleFile, "ReadLine", new object[0], typeof(UnityEngine.MonoBehaviour));
		if (!(rawEnd is string)) {
			rawEnd = RuntimeServices.Coerce (rawEnd, typeof(string));
		}
		line3 = (string)rawEnd;
		UnityRuntimeServices.Invoke (this.styleFile, "Close", new object[0], typeof(UnityEngine.MonoBehaviour));
		return;
	}
	
	public void PlaceRandoms ()
	{
		int randEnnemi;
		int randAssistant;
		randEnnemi = default(int);
		randAssistant = default(int);
		UnityEngine.GameObject creature = null;
		// Marks cells that already received a creature, so repeated passes never put two on one
		// cell.
		bool[] usedSpawn = new bool[mapStructure.LongLength];
		int index = 0;
		int z;
		int x;
		// Repeats full passes until enough NPCs are placed or index reaches 500; index counts
		// every N cell seen across all passes, so the spawn odds rise as passes repeat.
		while (this.nombreNPC > 0 && index < 500) {
			int indexBefore = index;
			// Scans only the object layer, rows 64 to 128; world z is (row - 64) * 10, so row 64
			// maps to z = 0.
			z = 64;
			for (; z < 129; z++) {
				x = 0;
				for (; x < 63; x++) {
					UnityEngine.Vector3 pos = new UnityEngine.Vector3 (x * 10, 0f, (z - 64) * 10);
					if (this.mapStructure [64 * z + x] == "N") {
						// Odds are 1 in (500 - index): index 0 gives 1 in 500, and index 499 gives
						// a certain spawn.
						randEnnemi = UnityEngine.Random.Range (0, 500 - index);
						if ((randEnnemi == 0) && !usedSpawn [64 * z + x]) {
							// randEnnemi is 0 here, so the first npc prefab is placed, turned 180
							// degrees.
							creature = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.npc [randEnnemi], pos, UnityEngine.Quaternion.identity);
							UnityEngine.Transform transform = creature.transform;
							transform.Rotate (0, 180, 0);
							usedSpawn [64 * z + x] = true;
							if (creature.GetComponent ("MultiCreature")) {
								// Picks aspet in [0, lWalk.Length), then calls OnLoaded after
								// setting it.
								randAssistant = UnityEngine.Random.Range (0, RuntimeServices.UnboxInt32 (UnityRuntimeServices.GetProperty (UnityRuntimeServices.GetProperty (creature.GetComponent ("MultiCreature"), "lWalk"), "Length")));
								RuntimeServices.SetProperty (creature.GetComponent ("MultiCreature"), "aspet", randAssistant);
								UnityRuntimeServices.Invoke (creature.GetComponent ("MultiCreature"), "OnLoaded", new object[0], typeof(UnityEngine.MonoBehaviour));
							}
							this.nombreNPC--;
						}
						index++;
					}
				}
			}
			// A pass that meets no N cell leaves index unchanged, which ends the loop instead of
			// repeating forever.
			if (index == indexBefore) {
				break;
			}
		}
		// The boss loop resets the counter and uses b cells with the same rising odds.
		index = 0;
		while (this.nombreBoss > 0 && index < 500) {
			int indexBefore = index;
			z = 64;
			for (; z < 129; z++) {
				x = 0;
				for (; x < 63; x++) {
					UnityEngine.Vector3 pos2 = new UnityEngine.Vector3 (x * 10, 0f, (z - 64) * 10);
					if (this.mapStructure [64 * z + x] == "b") {
						randEnnemi = UnityEngine.Random.Range (0, 500 - index);
						if ((randEnnemi == 0) && !usedSpawn [64 * z + x]) {
							// Unlike NPCs, a boss prefab is picked at random once the cell wins.
							randEnnemi = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.boss));
							creature = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.boss [randEnnemi], pos2, UnityEngine.Quaternion.identity);
							creature.transform.position = new UnityEngine.Vector3 (creature.transform.position.x, 0.03f, creature.transform.position.z);
							// Appends row-dash-column to the name, so row 70, column 5 gives the
							// suffix 70-5, unique per cell.
							creature.gameObject.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(creature.gameObject.name, z), "-"), x);
							if (creature.GetComponent ("MultiCreature")) {
								randAssistant = UnityEngine.Random.Range (0, RuntimeServices.UnboxInt32 (UnityRuntimeServices.GetProperty (UnityRuntimeServices.GetProperty (creature.GetComponent ("MultiCreature"), "lWalk"), "Length")));
								RuntimeServices.SetProperty (creature.GetComponent ("MultiCreature"), "aspet", randAssistant);
								UnityRuntimeServices.Invoke (creature.GetComponent ("MultiCreature"), "OnLoaded", new object[0], typeof(UnityEngine.MonoBehaviour));
							}
							usedSpawn [64 * z + x] = true;
							this.nombreBoss--;
						}
						index++;
					}
				}
			}
			if (index == indexBefore) {
				break;
			}
		}
		return;
	}
	
	public bool CheckIntegrity (string @map)
	{
		string line4 = null;
		// Resolves the bare name against the same folder that FileManager lists.
		if (this.grotte) {
			@map = RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Txtfiles/", "Grottes/"), @map);
		} else {
			@map = RuntimeServices.op_Addition (RuntimeServices.op_Addition ("Txtfiles/", "Donjons/"), @map);
		}
		System.IO.StreamReader theReader = System.IO.File.OpenText (@map);
		// Reads 63 lines without inspecting them and returns true once the file has opened.
		for (int p = 0; p < 63; p++) {
			line4 = theReader.ReadLine ();
		}
		return true;
	}
	
	public void BuildMap ()
	{
		int rand;
		rand = default(int);
		UnityEngine.GameObject instance = null;
		int x = 0;
		int z;
		UnityEngine.Vector3 pos3;
		// First pass: x is the row (0-62) and z the column (0-62); the column drives world x,
		// offset 500 per floor, and the row drives world z. Floor 0, row 3, column 5 lands at (50,
		// 0, 30).
		for (; x < 63; x++) {
			z = 0;
			for (; z < 63; z++) {
				pos3 = new UnityEngine.Vector3 (z * 10 + 500 * this.compteurEtages, 0f, x * 10);
				// M places a random wall prefab at y 0.01, turned 180 degrees.
				if (this.mapStructure [64 * x + z] == "M") {
					rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.murs));
					instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.murs [rand], pos3, UnityEngine.Quaternion.identity);
					instance.transform.position = new UnityEngine.Vector3 (instance.transform.position.x, 0.01f, instance.transform.position.z);
					UnityEngine.Transform transform2 = instance.transform;
					transform2.Rotate (0, 180, 0);
				} else {
					if (this.mapStructure [64 * x + z] == ".") {
						if (UnityScript.Lang.Extensions.get_length (this.diversObjetsSol) > 0) {
							// Floor cells have a 1 in 100 chance of a random decoration on top;
							// the floor tile is placed either way.
							rand = UnityEngine.Random.Range (0, 100);
							if (rand == 0) {
								rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.diversObjetsSol));
								instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.diversObjetsSol [rand], pos3, UnityEngine.Quaternion.identity);
								UnityEngine.Transform transform3 = instance.transform;
								transform3.Rotate (0, 180, 0);
							}
						}
						UnityEngine.Object.Instantiate (this.sol, pos3, UnityEngine.Quaternion.identity);
					} else {
						// A colon uses the carpet prefab chosen in the style step.
						if (this.mapStructure [64 * x + z] == ":") {
							UnityEngine.Object.Instantiate (this.moquette, pos3, UnityEngine.Quaternion.identity);
						} else {
							// o is a corridor floor with the same 1 in 100 decoration chance.
							if (this.mapStructure [64 * x + z] == "o") {
								if (UnityScript.Lang.Extensions.get_length (this.diversObjetsSol) > 0) {
									rand = UnityEngine.Random.Range (0, 100);
									if (rand == 0) {
										rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.diversObjetsSol));
										instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.diversObjetsSol [rand], pos3, UnityEngine.Quaternion.identity);
										UnityEngine.Transform transform4 = instance.transform;
										transform4.Rotate (0, 180, 0);
									}
								}
								UnityEngine.Object.Instantiate (this.solCorridor, pos3, UnityEngine.Quaternion.identity);
							} else {
								// B and ~ place a random bookcase or water prefab; any other token
								// leaves the cell empty in this pass.
								if (this.mapStructure [64 * x + z] == "B") {
									rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.biblio));
									instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.biblio [rand], pos3, UnityEngine.Quaternion.identity);
									UnityEngine.Transform transform5 = instance.transform;
									transform5.Rotate (0, 180, 0);
								} else {
									if (this.mapStructure [64 * x + z] == "~") {
										rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.water));
										instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.water [rand], pos3, UnityEngine.Quaternion.identity);
										UnityEngine.Transform transform6 = instance.transform;
										transform6.Rotate (0, 180, 0);
									}
								}
							}
						}
					}
				}
			}
		}
		// Second pass: object layer, rows 64 to 128, placed on top of the terrain at matching x/z.
		x = 64;
		// Row x from 64 maps to world z = (x - 64) * 10, so object row 64 lines up with terrain
		// row 0.
		for (; x < 129; x++) {
			z = 0;
			for (; z < 63; z++) {
				pos3 = new UnityEngine.Vector3 (z * 10 + 500 * this.compteurEtages, 0f, (x - 64) * 10);
				if (this.mapStructure [64 * x + z] == "S") {
					// The spawn marker is optional; an existing player is moved to this cell at y
					// 1 only on floor 0.
					if (this.spawn != null) {
						UnityEngine.Object.Instantiate (this.spawn, pos3, UnityEngine.Quaternion.identity);
					}
					if ((bool)UnityEngine.GameObject.FindGameObjectWithTag ("Player") && this.compteurEtages == 0) {
						UnityEngine.GameObject.FindGameObjectWithTag ("Player").transform.position = new UnityEngine.Vector3 (pos3.x, 1f, pos3.z);
					}
				} else {
					if (this.mapStructure [64 * x + z] == "L") {
						rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.magicLaunchers));
						instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.magicLaunchers [rand], pos3, UnityEngine.Quaternion.identity);
						UnityEngine.Transform transform7 = instance.transform;
						transform7.Rotate (0, 180, 0);
						// Range(0, 1) returns only 0, and both branches set randomDir to true.
						rand = UnityEngine.Random.Range (0, 1);
						if (rand == 0) {
							RuntimeServices.SetProperty (instance.GetComponent ("Trap"), "randomDir", true);
						} else {
							RuntimeServices.SetProperty (instance.GetComponent ("Trap"), "randomDir", true);
						}
						// The trap level excludes levelMax: levelMin 3 and levelMax 6 give 3, 4 or
						// 5.
						RuntimeServices.SetProperty (instance.GetComponent ("Trap"), "level", UnityEngine.Random.Range (this.levelMin, this.levelMax));
						// The row-dash-column suffix, as for bosses, makes the name unique per
						// cell.
						instance.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(instance.name, x), "-"), z);
					} else {
						if (this.mapStructure [64 * x + z] == "E") {
							rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.enemies));
							instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.enemies [rand], pos3, UnityEngine.Quaternion.identity);
							// Enemies are lifted to y 0.9 and given the same row-column suffix.
							instance.transform.position = new UnityEngine.Vector3 (instance.transform.position.x, 0.9f, instance.transform.position.z);
							instance.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(instance.name, x), "-"), z);
						} else {
							if (this.mapStructure [64 * x + z] == "U") {
								instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.escalierUp, pos3, UnityEngine.Quaternion.identity);
								UnityEngine.Transform transform8 = instance.transform;
								transform8.Rotate (0, 180, 0);
								instance.transform.position = new UnityEngine.Vector3 (instance.transform.position.x, 0.01f, instance.transform.position.z);
								// Only floor-0 stairs receive the map name and coordinates to
								// leave to.
								if (this.compteurEtages == 0) {
									RuntimeServices.SetProperty (instance.GetComponent ("ChangeZone"), "changeMap", true);
									RuntimeServices.SetProperty (instance.GetComponent ("ChangeZone"), "newMap", this.mapAssociee);
									RuntimeServices.SetProperty (instance.GetComponent ("ChangeZone"), "newCoords", this.coordAssociee);
								}
							} else {
								if (this.mapStructure [64 * x + z] == "C") {
									rand = UnityEngine.Random.Range (0, UnityScript.Lang.Extensions.get_length (this.coffres));
									instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.coffres [rand], pos3, UnityEngine.Quaternion.identity);
									// Chests sit at y 1.2, are named Coffre plus row-column and
									// tagged Contener, then receive the loot list and gold range
									// from this generator.
									instance.transform.position = new UnityEngine.Vector3 (instance.transform.position.x, 1.2f, instance.transform.position.z);
									UnityEngine.Transform transform9 = instance.transform;
									transform9.Rotate (0, 180, 0);
									instance.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Coffre", x), "-"), z);
									instance.tag = "Contener";
									RuntimeServices.SetProperty (instance.GetComponent ("Contener"), "possibleLoots", this.possibleLoots);
									RuntimeServices.SetProperty (instance.GetComponent ("Contener"), "goldMin", this.goldMin);
									RuntimeServices.SetProperty (instance.GetComponent ("Contener"), "goldMax", this.goldMax);
								}
							}
						}
					}
				}
			}
		}
		return;
	}
	
}
