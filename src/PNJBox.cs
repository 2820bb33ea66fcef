/*
 * Holds four movement flags and a direction string, but destroys its whole game object as soon as
 * it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class PNJBox : MonoBehaviour
{
	public bool canMoveUp;

	public bool canMoveDown;

	public bool canMoveLeft;

	public bool canMoveRight;

	public string directionBox;

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
