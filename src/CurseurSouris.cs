/*
 * Draws a 48-pixel cursor texture at the mouse while one is selected, and gates shooting: CanShoot
 * holds only when no cursor is selected (-1) and Timer slot 3, restarted on each real change,
 * passes Cooldown(3, 0.2f).
 */
using UnityEngine;

public class CurseurSouris : MonoBehaviour {

	private Timer Timers;
	public Texture2D[] cursors;
	private int cursorSelected = -1;

	public void Start() {
		Timers = GetComponent(typeof(Timer)) as Timer;
	}
	
	public void Change(int cursor) {
		if(cursorSelected != cursor) {
				cursorSelected = cursor;
				Timers.ForceStartTimer(3);
		}
	}
	
	public int GetCursor() {
		return cursorSelected;
	}
	
	public bool CanShoot() {
		if(cursorSelected == -1 && Timers.Cooldown(3, 0.2f))
			return true;
		else
			return false;
	}

	public void OnGUI () {
		if(cursorSelected != -1)
			GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height-Input.mousePosition.y,48,48), cursors[cursorSelected]);
	}
}
