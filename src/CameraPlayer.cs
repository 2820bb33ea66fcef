using System;
using UnityEngine;

/// <summary>
/// The camera above its player, looking straight down (as Spawner places the deathmatch cameras):
/// it keeps its height and follows the player on x and z. smoothMovement makes it glide to the
/// player instead (set around the evasion jump); smoothMovementDisabled asks it to stop gliding
/// once it has caught up. zoom above 1 brings it closer (height divided by zoom). dayNightCycle
/// tells TimeSotm whether the scene follows the hours.
/// </summary>
[Serializable]
public class CameraPlayer : MonoBehaviour
{
	public GameObject player;

	[HideInInspector]
	public bool smoothMovement;

	[HideInInspector]
	public bool smoothMovementDisabled;

	public bool dayNightCycle = true;

	public float zoom = 1;

	// the height set in the scene
	private float hauteur;

	private float vitesseSmooth = 10;

	public virtual void Start()
	{
		hauteur = transform.position.y;
	}

	public virtual void LateUpdate()
	{
		// In solo the player is found by its tag (it is spawned after the camera); in deathmatch
		// GetInfosMultiplayer gives it.
		if (!player)
		{
			player = GameObject.FindWithTag("Player");
			if (!player)
			{
				return;
			}
		}
		Vector3 cible = new Vector3(player.transform.position.x, hauteur / zoom, player.transform.position.z);
		if (smoothMovement)
		{
			transform.position = Vector3.Lerp(transform.position, cible, vitesseSmooth * Time.deltaTime);
			if (smoothMovementDisabled && Vector3.Distance(transform.position, cible) < 0.5f)
			{
				smoothMovement = false;
				smoothMovementDisabled = false;
			}
		}
		else
		{
			transform.position = cible;
			smoothMovementDisabled = false;
		}
	}

	/// <summary>
	/// Split screen: player 0 top left, 1 bottom left, 2 top right, 3 bottom right (the quarters of
	/// Spawner's OnGUI); with two players each half is the full width.
	/// </summary>
	public virtual void GetInfosMultiplayer(GameObject player, int index, int playerCount)
	{
		this.player = player;
		Rect rect = new Rect(0, 0.5f, 0.5f, 0.5f);
		if (index == 1 || index == 3)
		{
			rect.y = 0;
		}
		if (index == 2 || index == 3)
		{
			rect.x = 0.5f;
		}
		if (playerCount <= 2)
		{
			rect.width = 1;
		}
		camera.rect = rect;
	}
}
