/*
 * Switches groups of objects on or off: state 1 activates every objectToEnable entry, 0
 * deactivates every objectToDisable entry, 2 does both, and any other value does nothing.
 */
using System;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("Scripts Triés/Divers/ActiveDesactive")]
public class ActiveDesactiveObjects : MonoBehaviour
{
	public GameObject[] objectToEnable;
	public GameObject[] objectToDisable;
	 public
	void ActiveDesactive(int state)
	{
		if(state == 1 || state == 2)
			for(var i=0;i<objectToEnable.Length;i++)
				objectToEnable[i].SetActive(true);
		if(state == 0 || state == 2)
			for(var i2=0;i2<objectToDisable.Length;i2++)
				objectToDisable[i2].SetActive(false);
	}

	 public
	void ActiveDesactive()
	{
		ActiveDesactive(2);
	}
}
