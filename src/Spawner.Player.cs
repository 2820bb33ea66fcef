using UnityEngine;

public partial class Spawner : MonoBehaviour
{
	/// <summary>
	/// Creates the player from playerPrefab at the spawner: "- Player" for the single player (num -1),
	/// "- Player N" for deathmatch player N. The single player takes the profile's name and class
	/// (nameOfLastPlayer, classOfLastPlayer); a spawner that doesn't come from the menu's new game
	/// (Continue, Load) then loads the profile's save, which brings back its scene.
	/// </summary>
	public virtual GameObject SpawnPlayer(int num, GameObject spawner)
	{
		GameObject player = (GameObject)Instantiate(playerPrefab, spawner.transform.position, spawner.transform.rotation);
		if (num == -1)
		{
			player.name = "- Player";
			string profile = PlayerPrefs.GetString("nameOfLastPlayer");
			((StatsPlayer)player.GetComponent(typeof(StatsPlayer))).playerName = profile;
			((Classes)player.GetComponent(typeof(Classes))).classeChoisie = PlayerPrefs.GetInt("classOfLastPlayer", 0);
			if (!fromMenu)
			{
				SaveLoad scriptSaveLoad = (SaveLoad)player.GetComponent(typeof(SaveLoad));
				scriptSaveLoad.StartCoroutine(scriptSaveLoad.LoadPlayer(profile));
			}
		}
		else
		{
			player.name = "- Player " + num;
		}
		return player;
	}
}
