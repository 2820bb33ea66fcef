/*
 * Keeps a GUIText in viewport space above a target Transform, shows its text after a delay, drifts
 * it, then destroys it. Start waits half of waitTime, sets the GUIText text, waits the other half
 * and starts ScrollUp. ScrollUp changes offset, which DisplayOnCamera reads each frame when it
 * projects the target through the camera. The object destroys itself if a "- Spawner Master"
 * object exists at Start, once target is null, or when ScrollUp ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class TextOverObject : MonoBehaviour
{
	public Transform target;

	/// <summary>
	/// Offset added to the target before projection; ScrollUp changes its x and z.
	/// </summary>
	private Vector3 offset = new Vector3(0f, 0f, 5f);

	public bool clampToScreen;

	public float clampBorderSize = 0.05f;

	public Camera cam;

	private Transform camTransform;

	public string text;

	public float waitTime;

	public bool loseTarget;

	public bool shadow;

	public virtual IEnumerator Start()
	{
		if (GameObject.Find("- Spawner Master"))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		yield return new WaitForSeconds(waitTime / 2f);
		((GUIText)GetComponent(typeof(GUIText))).text = text;
		yield return new WaitForSeconds(waitTime / 2f);
		StartCoroutine(ScrollUp());
	}

	public virtual void Update()
	{
		if (!cam)
		{
			cam = Camera.main;
		}
		DisplayOnCamera();
	}

	public virtual void DisplayOnCamera()
	{
		if (cam)
		{
			camTransform = cam.transform;
		}
		if ((bool)camTransform)
		{
			if (clampToScreen)
			{
				// In clamp mode the target goes into camera space and its depth is forced to at
				// least 1, so points behind the camera still project in front of it. The offset is
				// added in camera space here but in world space in the other branch.
				Vector3 vector = camTransform.InverseTransformPoint(target.position);
				vector.z = Mathf.Max(vector.z, 1f);
				transform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(vector + offset));
				// Keeps x and y in [clampBorderSize, 1 - clampBorderSize]; with 0.05, x = 1.2
				// becomes 0.95.
				transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampBorderSize, 1f - clampBorderSize), Mathf.Clamp(transform.position.y, clampBorderSize, 1f - clampBorderSize), transform.position.z);
			}
			else if ((bool)target && (bool)cam)
			{
				if (shadow)
				{
					// The shadow copy sits 0.3 along +x and -z in world space.
					transform.position = cam.WorldToViewportPoint(new Vector3(target.position.x + 0.3f, target.position.y, target.position.z - 0.3f) + offset);
				}
				else
				{
					transform.position = cam.WorldToViewportPoint(target.position + offset);
				}
			}
		}
		if (target == null)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual IEnumerator ScrollUp()
	{
		int step = 0;
		// There are 120 steps of at least 0.01 s each. Each step adds 0.1 to x. While x is below 5
		// (about the first 50 steps), each step raises z by 0.2, so z climbs from 5 to about 15.
		// The remaining steps lower it by 0.15 each, to roughly 4.5.
		while (step < 120)
		{
			yield return new WaitForSeconds(0.01f);
			if (!(offset.x >= 5f))
			{
				offset.z += 0.2f;
			}
			else
			{
				offset.z -= 0.15f;
			}
			offset.x += 0.1f;
			step++;
		}
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
