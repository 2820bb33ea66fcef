using System;
using UnityEngine;

/// <summary>
/// The player's remappable keys. Indices: 0 up, 1 down, 2 left, 3 right, 4 action, 5 inventory,
/// 6 character sheet, 7 quest journal, then 8 to 21 the hotbar slots 0 to 13. isInputDown is
/// true on the frame a key goes down, isInput while it is held. OpenClose shows the window where
/// a key is rebound; rebound keys are kept in the PlayerPrefs.
/// </summary>
[Serializable]
public class InputC : MonoBehaviour
{
	// 8 actions, then the 14 hotbar slots
	public KeyCode[] touches = new KeyCode[22];

	public bool[] isInputDown = new bool[22];

	public bool[] isInput = new bool[22];

	private bool displayed;

	// index of the key waiting for a new key, -1 if none
	private int attente = -1;

	private int language;

	// multiplayer: number of the player, number of players, and the spawner that opens the next
	// player's window
	private bool multijoueur;

	private int numero;

	private int nombreJoueurs = 1;

	private GameObject spawner;

	public virtual void Start()
	{
		// In deathmatch GetNumberPlayers has already set this player's keys.
		if (!multijoueur)
		{
			Defauts();
			Charger();
		}
	}

	public virtual void Update()
	{
		if (displayed)
		{
			// No action while the window is open, so the key pressed to rebind does nothing else.
			for (int i = 0; i < touches.Length; i++)
			{
				isInputDown[i] = false;
				isInput[i] = false;
			}
			if (attente != -1)
			{
				AttendreTouche();
			}
			return;
		}
		for (int i = 0; i < touches.Length; i++)
		{
			isInputDown[i] = touches[i] != KeyCode.None && Input.GetKeyDown(touches[i]);
			isInput[i] = touches[i] != KeyCode.None && Input.GetKey(touches[i]);
		}
	}

	/// <summary>
	/// Takes the first key pressed for the action waiting. Mouse buttons are left out, since the
	/// click that chose the action is one; Escape cancels.
	/// </summary>
	public virtual void AttendreTouche()
	{
		foreach (KeyCode touche in Enum.GetValues(typeof(KeyCode)))
		{
			if (touche == KeyCode.None || touche.ToString().StartsWith("Mouse"))
			{
				continue;
			}
			if (Input.GetKeyDown(touche))
			{
				if (touche != KeyCode.Escape)
				{
					touches[attente] = touche;
					PlayerPrefs.SetString("Touche" + numero + "_" + attente, touche.ToString());
				}
				attente = -1;
				return;
			}
		}
	}

	/// <summary>
	/// Keys of one player. Player 0, and the single player, move with Z Q S D (French keyboard) and
	/// use with Space; the hotbar keys are the ones Skills binds with (1-5, A, left and right click,
	/// E, 6-0). In deathmatch each player has its own block of the keyboard and three skill keys
	/// for hotbar slots 0 to 2; the windows' keys are off.
	/// </summary>
	public virtual void Defauts()
	{
		for (int i = 0; i < touches.Length; i++)
		{
			touches[i] = KeyCode.None;
		}
		if (!multijoueur)
		{
			touches[0] = KeyCode.Z;
			touches[1] = KeyCode.S;
			touches[2] = KeyCode.Q;
			touches[3] = KeyCode.D;
			touches[4] = KeyCode.Space;
			touches[5] = KeyCode.I;
			touches[6] = KeyCode.C;
			touches[7] = KeyCode.J;
			touches[8] = KeyCode.Alpha1;
			touches[9] = KeyCode.Alpha2;
			touches[10] = KeyCode.Alpha3;
			touches[11] = KeyCode.Alpha4;
			touches[12] = KeyCode.Alpha5;
			touches[13] = KeyCode.A;
			touches[14] = KeyCode.Mouse0;
			touches[15] = KeyCode.Mouse1;
			touches[16] = KeyCode.E;
			touches[17] = KeyCode.Alpha6;
			touches[18] = KeyCode.Alpha7;
			touches[19] = KeyCode.Alpha8;
			touches[20] = KeyCode.Alpha9;
			touches[21] = KeyCode.Alpha0;
		}
		else if (numero == 0)
		{
			touches[0] = KeyCode.Z;
			touches[1] = KeyCode.S;
			touches[2] = KeyCode.Q;
			touches[3] = KeyCode.D;
			touches[4] = KeyCode.Space;
			touches[8] = KeyCode.Alpha1;
			touches[9] = KeyCode.Alpha2;
			touches[10] = KeyCode.Alpha3;
		}
		else if (numero == 1)
		{
			touches[0] = KeyCode.T;
			touches[1] = KeyCode.G;
			touches[2] = KeyCode.F;
			touches[3] = KeyCode.H;
			touches[4] = KeyCode.Y;
			touches[8] = KeyCode.Alpha4;
			touches[9] = KeyCode.Alpha5;
			touches[10] = KeyCode.Alpha6;
		}
		else if (numero == 2)
		{
			touches[0] = KeyCode.I;
			touches[1] = KeyCode.K;
			touches[2] = KeyCode.J;
			touches[3] = KeyCode.L;
			touches[4] = KeyCode.U;
			touches[8] = KeyCode.Alpha8;
			touches[9] = KeyCode.Alpha9;
			touches[10] = KeyCode.Alpha0;
		}
		else
		{
			touches[0] = KeyCode.UpArrow;
			touches[1] = KeyCode.DownArrow;
			touches[2] = KeyCode.LeftArrow;
			touches[3] = KeyCode.RightArrow;
			touches[4] = KeyCode.Keypad0;
			touches[8] = KeyCode.Keypad1;
			touches[9] = KeyCode.Keypad2;
			touches[10] = KeyCode.Keypad3;
		}
	}

	/// <summary>
	/// Reads back the keys this player rebound ("Touche<player>_<index>" in the PlayerPrefs).
	/// </summary>
	public virtual void Charger()
	{
		for (int i = 0; i < touches.Length; i++)
		{
			if (PlayerPrefs.HasKey("Touche" + numero + "_" + i))
			{
				touches[i] = (KeyCode)Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("Touche" + numero + "_" + i));
			}
		}
	}

	/// <summary>
	/// Deathmatch on one screen: this player's place in the spawner's list picks its keys. count is
	/// the number of players.
	/// </summary>
	public virtual void GetNumberPlayers(int count, GameObject spawner)
	{
		multijoueur = true;
		nombreJoueurs = count;
		this.spawner = spawner;
		GameObject[] players = ((Spawner)spawner.GetComponent(typeof(Spawner))).players;
		for (int i = 0; i < players.Length; i++)
		{
			if (players[i] == gameObject)
			{
				numero = i;
			}
		}
		Defauts();
		Charger();
	}

	/// <summary>
	/// Opens or closes the key binding window. The game is paused while it is open. In deathmatch,
	/// closing a player's window opens the next player's through the spawner.
	/// </summary>
	public virtual void OpenClose()
	{
		attente = -1;
		if (displayed)
		{
			displayed = false;
			gameObject.SendMessage("Pause", false);
			if (multijoueur && numero + 1 < nombreJoueurs)
			{
				spawner.SendMessage("SwitchToInputC", numero + 1);
			}
		}
		else
		{
			language = PlayerPrefs.GetInt("Language", 0);
			displayed = true;
			gameObject.SendMessage("Pause", true);
		}
	}

	/// <summary>
	/// The actions offered in the window: the eight of the game, or in deathmatch the moves, the
	/// action and the three skill keys.
	/// </summary>
	public virtual int[] ActionsAffichees()
	{
		if (multijoueur)
		{
			return new int[] { 0, 1, 2, 3, 4, 8, 9, 10 };
		}
		return new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
	}

	public virtual string NomAction(int i)
	{
		string[] nomsFr = { "Haut", "Bas", "Gauche", "Droite", "Action", "Inventaire", "Feuille de personnage", "Journal de quêtes" };
		string[] nomsEn = { "Up", "Down", "Left", "Right", "Action", "Inventory", "Character sheet", "Quest log" };
		if (i >= 8)
		{
			if (language == 1)
			{
				return "Compétence " + (i - 7);
			}
			return "Skill " + (i - 7);
		}
		if (language == 1)
		{
			return nomsFr[i];
		}
		return nomsEn[i];
	}

	/// <summary>
	/// The name shown for a key: Alpha1 shows as 1.
	/// </summary>
	public virtual string NomTouche(KeyCode touche)
	{
		if (touche == KeyCode.None)
		{
			return string.Empty;
		}
		return touche.ToString().Replace("Alpha", string.Empty);
	}

	public virtual void OnGUI()
	{
		if (!displayed)
		{
			return;
		}
		GUI.depth = 0;
		int[] actions = ActionsAffichees();
		int largeur = 400;
		int hauteurLigne = 40;
		int hauteur = 60 + actions.Length * (hauteurLigne + 5) + 60;
		Rect fenetre = new Rect(Screen.width / 2 - largeur / 2, Screen.height / 2 - hauteur / 2, largeur, hauteur);
		GUI.BeginGroup(fenetre);
		string titre;
		if (language == 1)
		{
			titre = "Configuration des touches";
		}
		else
		{
			titre = "Key bindings";
		}
		if (multijoueur)
		{
			if (language == 1)
			{
				titre += " - Joueur " + (numero + 1);
			}
			else
			{
				titre += " - Player " + (numero + 1);
			}
		}
		GUI.Box(new Rect(0, 0, largeur, hauteur), string.Empty);
		GUI.Label(new Rect(20, 15, largeur - 40, 30), titre);
		for (int j = 0; j < actions.Length; j++)
		{
			int i = actions[j];
			string touche;
			if (attente == i)
			{
				if (language == 1)
				{
					touche = "Appuyez sur une touche...";
				}
				else
				{
					touche = "Press a key...";
				}
			}
			else
			{
				touche = NomTouche(touches[i]);
			}
			// Clicking an action waits for its new key (see AttendreTouche).
			if (GUI.Button(new Rect(20, 60 + j * (hauteurLigne + 5), largeur - 40, hauteurLigne), NomAction(i) + " : " + touche))
			{
				attente = i;
			}
		}
		string fermer;
		if (language == 1)
		{
			fermer = "Fermer";
		}
		else
		{
			fermer = "Close";
		}
		if (GUI.Button(new Rect(largeur / 2 - 75, hauteur - 55, 150, 40), fermer))
		{
			OpenClose();
		}
		GUI.EndGroup();
	}
}
