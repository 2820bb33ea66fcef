/*
 * In multiplayer only the master instance keeps this component. It reads the match setup from a
 * file, spawns one player per slot at randomly chosen spawners, configures each player, and gives
 * each player a top-down camera. It then counts kills and deaths, respawns players, and marks
 * players dismissed until at most one remains, recording the finishing order in `scoreFinPartie`.
 * `OnGUI` draws split-screen dividers, overlays for dismissed players and the score table. Outside
 * multiplayer it only spawns a player at its own position when no object named "- Player" exists.
 */
using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Spawner : MonoBehaviour
{
	private Skills scriptSkills;

	public GameObject playerPrefab;

	public bool fromMenu;

	public GameObject music;

	public bool multiplayer;

	public bool multiMaster;

	private GameObject[] spawners;

	/// <summary>
	/// Holds one flag per "Spawner"-tagged object; `GetSpawner` clears a flag when it picks that
	/// spawner, and the flag is set again 10 seconds later.
	/// </summary>
	public bool[] spawnerCanSpawn;

	public int nombrePlayers = 2;

	public GameObject[] players;

	private GameObject[] cameras;

	private bool[] playerDismissed;

	/// <summary>
	/// Holds classes per config slot; `LoadMultiplayerFile` shifts them down so that active
	/// players' classes fill the lowest indices.
	/// </summary>
	private int[] classesPlayers = new int[4];

	private bool[] playerActif = new bool[4];

	private int playersStillAlive;

	public GameObject cameraMulti;

	private bool scoreDisplayed;

	/// <summary>
	/// Holds player indices in dismissal order, reversed at game over; once its length equals
	/// `players.Length`, the end-of-match table is shown.
	/// </summary>
	private UnityScript.Lang.Array scoreFinPartie;

	/// <summary>
	/// Per player index, x counts kills and y counts deaths.
	/// </summary>
	private Vector2[] killDeath;

	private int viesMax;

	private int timeLeft;

	public GUISkin tabSkin;

	public Texture2D[] squares;

	public Texture2D[] icones;

	public virtual System.Collections.IEnumerator Start()
	{
		if (multiplayer && !multiMaster)
		{
			Destroy(this);
		}
		if (multiplayer && multiMaster)
		{
			spawners = GameObject.FindGameObjectsWithTag("Spawner");
			spawnerCanSpawn = new bool[spawners.Length];
			for (int i = 0; i < spawners.Length; i++)
			{
				spawnerCanSpawn[i] = true;
			}
			LoadMultiplayerFile();
			yield return new WaitForEndOfFrame();
			// These arrays are sized only here, because `nombrePlayers` comes from the file just
			// read.
			players = new GameObject[nombrePlayers];
			cameras = new GameObject[nombrePlayers];
			playerDismissed = new bool[nombrePlayers];
			for (int j = 0; j < nombrePlayers; j++)
			{
				// Each pick blocks its spawner for 10 seconds, so players spread across spawners
				// unless every spawner is already blocked.
				int spawnerIndex = GetSpawner();
				players[j] = SpawnPlayer(j, spawners[spawnerIndex]);
			}
			// A frame's wait: the players' own Start runs before their class is configured.
			yield return null;
			StartCoroutine_Auto(ConfigPlayersMulti());
		}
		else
		{
			yield return new WaitForEndOfFrame();
			GameObject existingPlayer = GameObject.Find("- Player");
			if (existingPlayer == null)
			{
				SpawnPlayer(-1, gameObject);
			}
		}
		yield return null;
	}

	public virtual int GetSpawner()
	{
		int spawnerIndex = 0;
		// Tries up to 50 random picks for a free spawner; if none is free, the last pick is used
		// anyway and its 10-second block restarts.
		for (int i = 0; i < 50; i++)
		{
			spawnerIndex = UnityEngine.Random.Range(0, spawners.Length);
			if (spawnerCanSpawn[spawnerIndex])
			{
				spawnerCanSpawn[spawnerIndex] = false;
				StartCoroutine_Auto(YieldAndActiveSpawner(10f, spawnerIndex));
				return spawnerIndex;
			}
		}
		spawnerCanSpawn[spawnerIndex] = false;
		StartCoroutine_Auto(YieldAndActiveSpawner(10f, spawnerIndex));
		return spawnerIndex;
	}

	public virtual System.Collections.IEnumerator YieldAndActiveSpawner(float temps, int id)
	{
		yield return new WaitForSeconds(temps);
		spawnerCanSpawn[id] = true;
	}

	public virtual void LoadMultiplayerFile()
	{
		// Expected line order: player count, then four pairs of active flag and class, then lives,
		// then time.
		string configPath = "ConfigTemp/multi.sotm";
		if (File.Exists(configPath))
		{
			StreamReader streamReader = File.OpenText(configPath);
			nombrePlayers = UnityBuiltins.parseInt(streamReader.ReadLine());
			playersStillAlive = nombrePlayers;
			scoreFinPartie = new UnityScript.Lang.Array();
			for (int i = 0; i < 4; i++)
			{
				playerActif[i] = bool.Parse(streamReader.ReadLine());
				classesPlayers[i] = UnityBuiltins.parseInt(streamReader.ReadLine());
			}
			viesMax = UnityBuiltins.parseInt(streamReader.ReadLine());
			timeLeft = UnityBuiltins.parseInt(streamReader.ReadLine());
			streamReader.Close();
		}
		else
		{
			print("Fichier ConfigTemp non présent");
			return;
		}
		// Each inactive slot shifts later classes down. Example: active [T,F,T,T] with classes
		// [a,b,c,d]; at j=1, RotationJoueur(1) gives [a,c,d,d], and since slots 2 and 3 are active
		// nothing more moves.
		for (int j = 0; j < 4; j++)
		{
			if (playerActif[j])
				continue;
			RotationJoueur(j);
			// `j <= 2` keeps `j+1` within the four slots, and `j <= 1` does the same for `j+2`.
			if (j <= 2)
			{
				if (!playerActif[j + 1])
				{
					RotationJoueur(j);
					if (j <= 1 && !playerActif[j + 2])
					{
						RotationJoueur(j);
					}
				}
				else if (j <= 1 && !playerActif[j + 2])
				{
					RotationJoueur(j + 1);
				}
			}
		}
	}

	public virtual void RotationJoueur(int posStart)
	{
		// Copies each entry after `posStart` down by one; the last entry stays duplicated, and a
		// `posStart` of 3 or more changes nothing.
		if (posStart == 0)
		{
			classesPlayers[0] = classesPlayers[1];
			classesPlayers[1] = classesPlayers[2];
			classesPlayers[2] = classesPlayers[3];
		}
		else if (posStart == 1)
		{
			classesPlayers[1] = classesPlayers[2];
			classesPlayers[2] = classesPlayers[3];
		}
		else if (posStart == 2)
		{
			classesPlayers[2] = classesPlayers[3];
		}
	}

	public virtual void Update()
	{
		if (multiplayer && players.Length != 3)
		{
			// Holding Tab shows the table; with three players `OnGUI` shows it anyway.
			scoreDisplayed = Input.GetKey(KeyCode.Tab);
		}
		if (Application.isEditor && scoreFinPartie == null)
		{
			scoreFinPartie = new UnityScript.Lang.Array();
		}
	}

	public virtual System.Collections.IEnumerator ConfigPlayersMulti()
	{
		killDeath = new Vector2[players.Length];
		for (int i = 0; i < players.Length; i++)
		{
			((InfoQuest)players[i].GetComponent(typeof(InfoQuest))).enabled = false;
			// Calls InputC's method by name with the player count and this object.
			UnityRuntimeServices.Invoke(players[i].GetComponent("InputC"), "GetNumberPlayers", new object[2]
			{
				players.Length,
				gameObject
			}, typeof(MonoBehaviour));
			((StatsPlayer)players[i].GetComponent(typeof(StatsPlayer))).viesRestantes = viesMax;
			// Only player 0 keeps its MainMenu enabled.
			if (i != 0)
			{
				((MainMenu)players[i].GetComponent(typeof(MainMenu))).enabled = false;
			}
			// The array sent is the player index, the player count, the index again, and the
			// class.
			int[] types = new int[4];
			types[0] = i;
			types[1] = players.Length;
			types[2] = i;
			types[3] = classesPlayers[i];
			players[i].SendMessage("Multiplayer", types);
			cameras[i] = (GameObject)UnityEngine.Object.Instantiate(cameraMulti, players[i].transform.position, Quaternion.identity);
			Vector3 cameraPosition = cameras[i].transform.position;
			// Places the camera 100 units above the player and pitches it 90 degrees so it looks
			// straight down.
			cameraPosition.y = 100f;
			cameras[i].transform.position = cameraPosition;
			Vector3 cameraAngles = cameras[i].transform.localEulerAngles;
			cameraAngles.x = 90f;
			cameras[i].transform.localEulerAngles = cameraAngles;
			cameras[i].name = "Camera P" + (i + 1);
			// Waits 0.1 s before handing the camera its player, index and count.
			yield return new WaitForSeconds(0.1f);
			((CameraPlayer)cameras[i].GetComponent(typeof(CameraPlayer))).GetInfosMultiplayer(players[i], i, nombrePlayers);
		}
		yield return null;
	}

	public virtual void SwitchToInputC(int num)
	{
		UnityRuntimeServices.Invoke(players[num].GetComponent("InputC"), "OpenClose", new object[0], typeof(MonoBehaviour));
	}

	public virtual void OnGUI()
	{
		GUI.depth = 10;
		if (!multiMaster || players.Length == 0)
		{
			return;
		}
		GUI.skin = tabSkin;
		// By default the table is inset 200 px from every screen edge.
		Vector2 vector = new Vector2(200f, 200f);
		Rect position = new Rect(0f, 0f, Screen.width, Screen.height);
		Rect rect = new Rect(position.x + vector.x, position.y + vector.y, position.width - vector.x * 2f, position.height - vector.y * 2f);
		// With three players before the match ends, the table fills the unused bottom-right
		// quarter, inset 25 px.
		if (players.Length == 3 && scoreFinPartie.length != players.Length)
		{
			vector = new Vector2(25f, 25f);
			position = new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2, Screen.height / 2);
			rect = new Rect(position.x + vector.x, position.y + vector.y, position.width - vector.x * 2f, position.height - vector.y * 2f);
			GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2, Screen.height / 2), squares[4]);
		}
		else if (scoreFinPartie.length == players.Length)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), squares[4]);
		}
		// Rows are the players plus a header; example: a rect 400 high with 3 players gives rows
		// and icons of 100 px.
		Vector2 vector2 = new Vector2(rect.width, rect.height / (players.Length + 1));
		float columnWidth = rect.width / 4f;
		int iconSize = (int)vector2.y;
		for (int i = 0; i < nombrePlayers; i++)
		{
			if (playerDismissed[i])
			{
				Rect position2 = new Rect(0f, 0f, Screen.width / 2, Screen.height / 2);
				// Quadrant placement: indices 1 and 3 go to the bottom half and 2 and 3 to the
				// right half; with two players each overlay spans the full width.
				if (i == 1 || i == 3)
				{
					position2.y = Screen.height / 2;
				}
				if (i == 2 || i == 3)
				{
					position2.x = Screen.width / 2;
				}
				if (nombrePlayers <= 2)
				{
					position2.width = Screen.width;
				}
				int dismissedIconSize = 128;
				GUI.DrawTexture(position2, squares[4]);
				GUI.DrawTexture(new Rect(position2.x + position2.width / 2 - dismissedIconSize / 2, position2.y + position2.height / 2 - dismissedIconSize / 2, dismissedIconSize, dismissedIconSize), icones[1]);
			}
		}
		GUI.DrawTexture(new Rect(0f, Screen.height / 2, Screen.width, 1f), squares[5]);
		if (nombrePlayers > 2)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2, 0f, 1f, Screen.height), squares[5]);
		}
		if (scoreDisplayed || players.Length == 3 || scoreFinPartie.length == players.Length)
		{
			GUI.BeginGroup(rect);
			GUI.Box(new Rect(0f, 0f, rect.width, rect.height), string.Empty);
			GUI.DrawTexture(new Rect(0f, 0f, vector2.x, vector2.y), squares[3]);
			for (int j = 0; j < players.Length; j++)
			{
				GUI.DrawTexture(new Rect(0f, vector2.y + j * vector2.y, vector2.x, vector2.y), squares[j % 2]);
			}
			GUI.DrawTexture(new Rect(columnWidth * 2f, 0f, 2f, rect.height), squares[2]);
			GUI.DrawTexture(new Rect(columnWidth * 3f, 0f, 2f, rect.height), squares[2]);
			GUI.DrawTexture(new Rect(0f, vector2.y, vector2.x, 1f), squares[2]);
			for (int k = 0; k < icones.Length; k++)
			{
				// Centers one icon per column starting at the kills column (column 2), so
				// `icones[0]` sits over kills and `icones[1]` over deaths.
				GUI.DrawTexture(new Rect(columnWidth * 2f + k * columnWidth + (columnWidth / 2f - iconSize / 2), 0f, iconSize, iconSize), icones[k]);
			}
			if (scoreFinPartie.length == players.Length)
			{
				// Rows follow `scoreFinPartie` order, so the end screen ranks players rather than
				// listing them by index.
				for (int l = 0; l < scoreFinPartie.length; l++)
				{
					int rankedPlayer = (int)scoreFinPartie[l];
					GUI.Label(new Rect(0f, vector2.y + 0.75f + l * vector2.y, columnWidth * 2f, vector2.y), "Player " + (rankedPlayer + 1));
					GUI.Label(new Rect(columnWidth * 2f, vector2.y + l * vector2.y, columnWidth, vector2.y), string.Empty + killDeath[rankedPlayer].x);
					GUI.Label(new Rect(columnWidth * 3f, vector2.y + l * vector2.y, columnWidth, vector2.y), string.Empty + killDeath[rankedPlayer].y);
				}
			}
			else
			{
				for (int m = 0; m < players.Length; m++)
				{
					GUI.Label(new Rect(0f, vector2.y + m * vector2.y, columnWidth * 2f, vector2.y), "Player " + (m + 1));
					GUI.Label(new Rect(columnWidth * 2f, vector2.y + m * vector2.y, columnWidth, vector2.y), string.Empty + killDeath[m].x);
					GUI.Label(new Rect(columnWidth * 3f, vector2.y + m * vector2.y, columnWidth, vector2.y), string.Empty + killDeath[m].y);
				}
			}
			GUI.EndGroup();
		}
	}

	public virtual void PlayerKilledBy(int playerNum, string killerName)
	{
		print("Player " + playerNum + " got killed by " + killerName);
		cameras[playerNum].camera.enabled = false;
		// Strips the name down to its number and uses that number as a `killDeath` index; example:
		// "- Player 2" gives 2, so `killDeath[2].x` rises by one.
		killerName = killerName.Replace("- Player ", string.Empty);
		int killerNum = UnityBuiltins.parseInt(killerName);
		killDeath[playerNum].y = killDeath[playerNum].y + 1;
		killDeath[killerNum].x = killDeath[killerNum].x + 1;
	}

	public virtual System.Collections.IEnumerator RespawnPlayer(int playerNum)
	{
		int spawnRand = GetSpawner();
		Vector3 position = players[playerNum].transform.position;
		// Only x and z are moved to the spawner, so the player keeps its height.
		position.x = spawners[spawnRand].transform.position.x;
		players[playerNum].transform.position = position;
		position = players[playerNum].transform.position;
		position.z = spawners[spawnRand].transform.position.z;
		players[playerNum].transform.position = position;
		// Stats and camera come back only after four seconds; the camera was switched off in
		// `PlayerKilledBy`.
		yield return new WaitForSeconds(4f);
		((StatsPlayer)players[playerNum].GetComponent(typeof(StatsPlayer))).RespawnMulti();
		cameras[playerNum].camera.enabled = true;
	}

	public virtual void DismissPlayer(int playerNum)
	{
		print(playerNum + " dismissed !");
		((Hotbar)players[playerNum].GetComponent(typeof(Hotbar))).enabled = false;
		playerDismissed[playerNum] = true;
		// The index is recorded before the check, so `GameOver` sees the full dismissal order.
		scoreFinPartie.push(playerNum);
		CheckIfGameOver();
	}

	public virtual bool CheckIfGameOver()
	{
		// Recounts from the flags on each call; example: 4 players with 3 dismissed gives 1, which
		// triggers `GameOver`.
		playersStillAlive = playerDismissed.Length;
		for (int i = 0; i < playerDismissed.Length; i++)
		{
			if (playerDismissed[i])
			{
				playersStillAlive = playersStillAlive - 1;
			}
		}
		bool result;
		if (playersStillAlive > 1)
		{
			result = false;
		}
		else
		{
			GameOver();
			result = true;
		}
		return result;
	}

	public virtual void GameOver()
	{
		for (int i = 0; i < playerDismissed.Length; i++)
		{
			if (!playerDismissed[i])
			{
				// Coming from `CheckIfGameOver`, at most one player is undismissed. Example:
				// dismissal order [2,0,3] plus survivor 1 gives [2,0,3,1], and the reverse gives
				// [1,3,0,2], with the winner first.
				scoreFinPartie.push(i);
				cameras[i].camera.enabled = false;
				((Hotbar)players[i].GetComponent(typeof(Hotbar))).enabled = false;
				((StatsPlayer)players[i].GetComponent(typeof(StatsPlayer))).viesRestantes = 0;
				((StatsPlayer)players[i].GetComponent(typeof(StatsPlayer))).life = 0;
				scoreFinPartie.Reverse();
			}
		}
		print("Game Over " + scoreFinPartie.length);
	}
}
