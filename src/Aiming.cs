using System;
using UnityEngine;

[System.Serializable]
public class Aiming : MonoBehaviour
{
	public string directionLook = "Right";
	float mouseSensiX = 5.2f;
	float mouseSensiY = 5.2f;
	public void Start()
	{
		
	}
	/// <summary>
	/// Turns the object about its Y axis by the vertical mouse movement. Mouse X is read but never
	/// used.
	/// </summary>
	public void Update()
	{
		var inputX = mouseSensiX*Input.GetAxis("Mouse X");
		var inputY = mouseSensiY*Input.GetAxis("Mouse Y");
		
		transform.Rotate(0,-inputY,0);
		if(directionLook == "Right")
		{
			// Yaw is held between 90 and 270: falling to 90 or below while turning down clamps to
			// 90, and reaching 270 or above while turning up clamps to 270.
			if(transform.eulerAngles.y <= 90 && inputY >= 0)
			{
				var setYRot = 90;
				var tempVect3 = transform.eulerAngles;
				tempVect3.y = setYRot;
				transform.eulerAngles = tempVect3;
				return;
			}
			if(transform.eulerAngles.y >= 270 && inputY <= 0)
			{
				var setYRot2 = 270;
				var tempVect3_2 = transform.eulerAngles;
				tempVect3_2.y = setYRot2;
				transform.eulerAngles = tempVect3_2;
			} 
		}
		else if(directionLook == "Left")
		{
			// Yaw is held outside 90..270: a yaw from 180 up to 270 clamps to 270, and one between
			// 90 and 180 clamps to 90.
			if(transform.eulerAngles.y < 270 && transform.eulerAngles.y >= 180)
			{
				var setYRot3 = 270;
				var tempVect3_3 = transform.eulerAngles;
				tempVect3_3.y = setYRot3;
				transform.eulerAngles = tempVect3_3;
				return;
			}
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 180)
			{
				var setYRot4 = 90;
				var tempVect3_4 = transform.eulerAngles;
				tempVect3_4.y = setYRot4;
				transform.eulerAngles = tempVect3_4;
			}
		}
	}
}
