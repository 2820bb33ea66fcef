/*
 * When a collider on an object named ActionField enters this trigger, calls EnterDark or ExitDark,
 * chosen by the dark flag, on the TimeSotm component of that object's root.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EnterLeaveDark : UnityEngine.MonoBehaviour
{
	public bool dark;
	public EnterLeaveDark ()
	{
		return;
	}
	
	public void OnTriggerEnter (UnityEngine.Collider col)
	{
		if (col.gameObject.name == "ActionField") {
			if (this.dark == true) {
				UnityRuntimeServices.Invoke (col.gameObject.transform.root.GetComponent ("TimeSotm"), "EnterDark", new object[0], typeof(UnityEngine.MonoBehaviour));
			} else {
				UnityRuntimeServices.Invoke (col.gameObject.transform.root.GetComponent ("TimeSotm"), "ExitDark", new object[0], typeof(UnityEngine.MonoBehaviour));
			}
		}
		return;
	}
	
}
