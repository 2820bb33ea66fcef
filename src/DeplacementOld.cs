/*
 * Moves a character from keyboard input on each Update call while canMove is true. Deplacements
 * picks Swim when isSwimming is set and Walk otherwise, and Tab toggles mouseMode. The Action
 * button plays "Action" on the right arm only while mouseMode is off. Walk and Swim start limb
 * animations on animationContener and move the transform directly. ChangeMouseMode keeps mouseMode
 * paired with the cursor lock that Start first turns on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DeplacementOld : MonoBehaviour
{
	public GameObject animationContener;
	public GameObject headPlayer;
	public GameObject rightHand;
	public GameObject leftHand;
	public GameObject leftLeg;
	public GameObject rightLeg;
	public bool canMove = true;
	public GameObject cameraPlayer;
	Timer scriptTimer;
	public bool isSwimming;
	string isFacing;
	public float vitesseFwd;
	public float vitesseBack;
	public float vitesseSide;
	public float vitesseSwim;
	string facing;
	public bool menuOpen;
	public bool mouseMode;
	public void Start()
	{
		scriptTimer = (Timer)transform.gameObject.GetComponent("Timer");
		// Starting locked matches mouseMode's default of false.
		Screen.lockCursor=true;
	}
	public void FixedUpdate() 
	{}
	public void Update()
	{
		if(canMove)
		{
			Deplacements();
			if(Input.GetButtonDown("Action") && !mouseMode)
				LaunchAnimation("Action",false,true,false,false,3);
		}
	}
	public void Deplacements()
	{
		if (isSwimming)
			Swim ();
		else
			Walk();
		if(Input.GetKeyDown(KeyCode.Tab))
			ChangeMouseMode();

	}

	public void Walk()
	{
		// Movement sets an absolute yaw instead of turning: forward 0, forward-left -45,
		// forward-right 45, back 180, back-left -115, back-right 115, left -90 and right 90. The
		// body then steps along its own forward axis.
		if(Input.GetButton("Avancer"))
		{
			if(Input.GetButton("Gauche"))
			{
				var setYRot = -45;
				var tempVect3 = transform.eulerAngles;
				tempVect3.y = setYRot;
				transform.eulerAngles = tempVect3;
			}
			else if (Input.GetButton("Droite"))
			{
				var setYRot2 = 45;
				var tempVect3_2 = transform.eulerAngles;
				tempVect3_2.y = setYRot2;
				transform.eulerAngles = tempVect3_2;
			}
			else{
				var setYRot3 = 0;
				var tempVect3_3 = transform.eulerAngles;
				tempVect3_3.y = setYRot3;
				transform.eulerAngles = tempVect3_3;
			}
			// The walk clip only starts when no clip is playing, so a running Action clip is not
			// cut off. The mixing transforms confine the walk clip to the four limbs and their
			// children.
			if(!animationContener.animation.isPlaying)
			{
				animationContener.animation["walk"].AddMixingTransform(rightHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftLeg.transform);
				animationContener.animation["walk"].AddMixingTransform(rightLeg.transform);
				animationContener.animation["walk"].speed=2;
				animationContener.animation.Play("walk");
			}
			// The character moves vitesseFwd units per Update call, with no Time.deltaTime factor.
			transform.Translate(Vector3.forward * vitesseFwd);
		}
		else if(Input.GetButton("Reculer"))
		{
			if(Input.GetButton("Gauche"))
			{
				var setYRot4 = -115;
				var tempVect3_4 = transform.eulerAngles;
				tempVect3_4.y = setYRot4;
				transform.eulerAngles = tempVect3_4;
			}
			else if (Input.GetButton("Droite"))
			{
				var setYRot5 = 115;
				var tempVect3_5 = transform.eulerAngles;
				tempVect3_5.y = setYRot5;
				transform.eulerAngles = tempVect3_5;
			}
			else{
				var setYRot6 = 180;
				var tempVect3_6 = transform.eulerAngles;
				tempVect3_6.y = setYRot6;
				transform.eulerAngles = tempVect3_6;
			}
			if(!animationContener.animation.isPlaying)
			{
				animationContener.animation["walk"].AddMixingTransform(rightHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftLeg.transform);
				animationContener.animation["walk"].AddMixingTransform(rightLeg.transform);
				animationContener.animation["walk"].speed=2;
				animationContener.animation.Play("walk");
			}
			// Backing up also uses vitesseFwd: the character faces 180 and walks forward.
			transform.Translate(Vector3.forward * vitesseFwd);
		}
		else if(Input.GetButton("Gauche"))
		{
			var setYRot7 = -90;
			var tempVect3_7 = transform.eulerAngles;
			tempVect3_7.y = setYRot7;
			transform.eulerAngles = tempVect3_7;
			if(!animationContener.animation.isPlaying)
			{
				animationContener.animation["walk"].AddMixingTransform(rightHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftLeg.transform);
				animationContener.animation["walk"].AddMixingTransform(rightLeg.transform);
				animationContener.animation["walk"].speed=2;
				animationContener.animation.Play("walk");
			}
			transform.Translate(Vector3.forward * vitesseFwd);
		}
		else if (Input.GetButton("Droite"))
		{
			var setYRot8 = 90;
			var tempVect3_8 = transform.eulerAngles;
			tempVect3_8.y = setYRot8;
			transform.eulerAngles = tempVect3_8;
			
			if(!animationContener.animation.isPlaying)
			{
				animationContener.animation["walk"].AddMixingTransform(rightHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftHand.transform);
				animationContener.animation["walk"].AddMixingTransform(leftLeg.transform);
				animationContener.animation["walk"].AddMixingTransform(rightLeg.transform);
				animationContener.animation["walk"].speed=2;
				animationContener.animation.Play("walk");
			}
			transform.Translate(Vector3.forward * vitesseFwd);
		}
	}
	public void Swim()
	{
		// Swim plays its clip on every call, whether or not the player moves.
		animationContener.animation["swim"].AddMixingTransform(rightHand.transform);
		animationContener.animation["swim"].AddMixingTransform(leftHand.transform);
		animationContener.animation["swim"].AddMixingTransform(leftLeg.transform);
		animationContener.animation["swim"].AddMixingTransform(rightLeg.transform);
		animationContener.animation["swim"].speed=2;
		animationContener.animation.Play("swim");
		if(Input.GetButton("Avancer"))
		{
			animationContener.animation["swim"].speed=2;
			// Swimming moves along the local up axis, not forward.
			transform.Translate(Vector3.up * vitesseSwim);
		}
	}
	/// <summary>
	/// Each flag adds one limb to the clip's mixing transforms, so only the chosen limbs follow the
	/// clip. speed is the clip's playback rate multiplier.
	/// </summary>
	public void LaunchAnimation(string animationName,bool lArm,bool rArm,bool lLeg, bool rLeg,int speed)
	{
		if(lArm)
			animationContener.animation[animationName].AddMixingTransform(leftHand.transform);
		if(rArm)
			animationContener.animation[animationName].AddMixingTransform(rightHand.transform);
		if(lLeg)
			animationContener.animation[animationName].AddMixingTransform(leftLeg.transform);
		if(rLeg)
			animationContener.animation[animationName].AddMixingTransform(rightLeg.transform);
		animationContener.animation[animationName].speed=speed;
		animationContener.animation.Play(animationName);
		
	}
	public void ChangeMouseMode()
	{
		// When mouseMode is true the cursor is free; when it is false the cursor is locked.
		if (mouseMode) {
			Screen.lockCursor=true;
			mouseMode=false;
		} else {
			Screen.lockCursor=false;
			mouseMode=true;
				
		}
	}
	 public
	void ChangeMouseMode(bool activate)
	{
		// This overload sets the mode outright instead of flipping it: true frees the cursor and
		// false locks it.
		if(!activate) {
			Screen.lockCursor=true;
			mouseMode=false;
		} else {
			Screen.lockCursor=false;
			mouseMode=true;
		}
	}
}
