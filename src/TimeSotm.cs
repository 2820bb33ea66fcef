/*
 * Drives the scene's ambient light from an hour counter. Start and OnLevelWasLoaded read the
 * dayNightCycle property of the CameraPlayer component on the MainCamera-tagged object. When that
 * property is true and inDark is false, they set changeLum and call DayCycle, which stores the
 * target colour for heure. Update eases RenderSettings.ambientLight each frame toward one of four
 * targets: black when blind, the hour colour, grey 51 in darkness, or the colour captured at
 * Start. AddHour advances the clock, and EnterDark, ExitDark and SwitchDark change inDark.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityRuntime = global::UnityScript.Lang.UnityRuntimeServices;

[Serializable]
public class TimeSotm : MonoBehaviour
{
	/// <summary>
	/// Hour of the cycle; AddHour keeps it in 1..24.
	/// </summary>
	public int heure = 10;

	private int i;

	private bool changeLum;

	public bool inDark;

	[HideInInspector]
	public bool blind;

	/// <summary>
	/// Target RGB in 0–255 units. Update casts each component to a byte.
	/// </summary>
	private Vector3 colors;

	/// <summary>
	/// Fallback colour, used when neither the cycle nor darkness applies.
	/// </summary>
	private Color32 colorAtStart;

	public virtual void Start()
	{
		colorAtStart = (Color32)RenderSettings.ambientLight;
		if (RuntimeServices.ToBool(UnityRuntime.GetProperty(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("CameraPlayer"), "dayNightCycle")) && !inDark)
		{
			changeLum = true;
			DayCycle();
		}
		else if (inDark)
		{
			changeLum = false;
			RenderSettings.ambientLight = new Color32(51, 51, 51, byte.MaxValue);
		}
		else
		{
			changeLum = false;
		}
	}

	public virtual void Update()
	{
		if (blind)
		{
			// Lerp with 3 * deltaTime covers a fraction of the remaining gap each frame. At 60 fps
			// that is 0.05 per frame, so the colour approaches its target gradually rather than at
			// a fixed time.
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, (Color)new Color32(0, 0, 0, byte.MaxValue), 3f * Time.deltaTime);
		}
		else if (changeLum && !inDark)
		{
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, (Color)new Color32((byte)colors.x, (byte)colors.y, (byte)colors.z, byte.MaxValue), 3f * Time.deltaTime);
		}
		else if (inDark)
		{
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, (Color)new Color32(51, 51, 51, byte.MaxValue), 3f * Time.deltaTime);
		}
		else
		{
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, (Color)colorAtStart, 3f * Time.deltaTime);
		}
	}

	public virtual void OnLevelWasLoaded()
	{
		if (RuntimeServices.ToBool(UnityRuntime.GetProperty(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("CameraPlayer"), "dayNightCycle")) && !inDark)
		{
			changeLum = true;
			DayCycle();
		}
		else
		{
			changeLum = false;
		}
		// Checked after the cycle branch, so darkness sets grey at once whatever the cycle setting
		// is.
		if (inDark)
		{
			RenderSettings.ambientLight = new Color32(51, 51, 51, byte.MaxValue);
		}
	}

	public virtual void AddHour()
	{
		heure++;
		// 24 becomes 25 here and wraps to 1.
		if (heure > 24)
		{
			heure = 1;
		}
		// The hour still advances when the cycle is off or in darkness; only the colour refresh is
		// skipped.
		if (changeLum && !inDark)
		{
			DayCycle();
		}
	}

	public virtual void EnterDark()
	{
		inDark = true;
		RenderSettings.ambientLight = new Color32(51, 51, 51, byte.MaxValue);
	}

	public virtual void ExitDark()
	{
		inDark = false;
		// The cycle resumes only if the camera setting enables it. DayCycle still updates colors
		// when changeLum is false, but Update then ignores colors.
		changeLum = RuntimeServices.ToBool(UnityRuntime.GetProperty(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("CameraPlayer"), "dayNightCycle"));
		DayCycle();
	}

	public virtual void SwitchDark()
	{
		if (inDark)
		{
			ExitDark();
		}
		else
		{
			// Same state change as EnterDark.
			inDark = true;
			RenderSettings.ambientLight = new Color32(51, 51, 51, byte.MaxValue);
		}
	}

	public virtual void DayCycle()
	{
		// Hours 12 to 14 peak at 155. Any heure outside 1..24 leaves colors unchanged.
		if (heure == 1)
		{
			colors = new Vector3(51f, 51f, 61f);
		}
		else if (heure == 2)
		{
			colors = new Vector3(51f, 51f, 61f);
		}
		else if (heure == 3)
		{
			colors = new Vector3(51f, 51f, 61f);
		}
		else if (heure == 4)
		{
			colors = new Vector3(51f, 51f, 61f);
		}
		else if (heure == 5)
		{
			colors = new Vector3(60f, 55f, 55f);
		}
		else if (heure == 6)
		{
			colors = new Vector3(70f, 60f, 60f);
		}
		else if (heure == 7)
		{
			colors = new Vector3(75f, 65f, 65f);
		}
		else if (heure == 8)
		{
			colors = new Vector3(70f, 70f, 70f);
		}
		else if (heure == 9)
		{
			colors = new Vector3(90f, 90f, 90f);
		}
		else if (heure == 10)
		{
			colors = new Vector3(120f, 120f, 120f);
		}
		else if (heure == 11)
		{
			colors = new Vector3(140f, 140f, 140f);
		}
		else if (heure == 12)
		{
			colors = new Vector3(155f, 155f, 155f);
		}
		else if (heure == 13)
		{
			colors = new Vector3(155f, 155f, 155f);
		}
		else if (heure == 14)
		{
			colors = new Vector3(155f, 155f, 155f);
		}
		else if (heure == 15)
		{
			colors = new Vector3(150f, 150f, 150f);
		}
		else if (heure == 16)
		{
			colors = new Vector3(145f, 145f, 145f);
		}
		else if (heure == 17)
		{
			colors = new Vector3(140f, 140f, 140f);
		}
		else if (heure == 18)
		{
			colors = new Vector3(135f, 135f, 135f);
		}
		else if (heure == 19)
		{
			colors = new Vector3(125f, 125f, 125f);
		}
		else if (heure == 20)
		{
			colors = new Vector3(110f, 110f, 110f);
		}
		else if (heure == 21)
		{
			colors = new Vector3(90f, 90f, 110f);
		}
		else if (heure == 22)
		{
			colors = new Vector3(80f, 80f, 100f);
		}
		else if (heure == 23)
		{
			colors = new Vector3(60f, 60f, 80f);
		}
		else if (heure == 24)
		{
			colors = new Vector3(51f, 51f, 71f);
		}
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
		// AddHour runs at once and then every 90 s, so a full 24-hour cycle takes 24 × 90 = 2160
		// s, which is 36 minutes.
		InvokeRepeating("AddHour", 0f, 90f);
	}
}
