/*
 * A modal text box: Display shows the lines and stops the root object's Deplacement movement, and
 * Enter or keypad Enter hides the box and restores movement. OnGUI draws a background sized to the
 * line count, one label per line, and an Enter prompt in French when the "Language" setting is 1,
 * otherwise in English.
 */
using System;
using UnityEngine;

[Serializable]
public class MessageDisplay : MonoBehaviour
{
	public string[] text;

	public bool displayed;

	public GUISkin skin;

	public Texture boxTexture;

	public MessageDisplay()
	{
		// Defaults to two empty lines; the box height follows the array length.
		this.text = new string[2];
	}

	public virtual void Update()
	{
		if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
		{
			if ((this.displayed))
			{
				this.Hide();
			}
		}
	}

	public virtual void OnGUI()
	{
		if ((this.displayed))
		{
			int width = 630;
			// On a 1280×720 screen this gives x = 640 − 315 = 325 and y = 720 − 240 = 480.
			float positionX = (Screen.width / 2) - (width / 2);
			float positionY = Screen.height - Screen.height / 3;
			int textureWidth = 720;
			// Two lines give a height of 15 + 120 = 135 pixels.
			int textureHeight = 15 + (60 * text.Length);
			GUI.skin = this.skin;
			GUI.DrawTexture(new Rect(Screen.width / 2 - 360, positionY, textureWidth, textureHeight), this.boxTexture);
			int i;
			for (i = 0; i < this.text.Length; i++)
			{
				GUI.Label(new Rect(positionX, positionY + 10 + 60 * i, width, 50), this.text[i]);
			}
			// The label font size is changed on the shared skin, so it is saved and put back after
			// the prompt.
			int oldSize = GUI.skin.label.fontSize;
			float x = positionX + textureWidth - 300;
			float y = positionY + textureHeight - 15;
			GUI.skin.label.fontSize = 15;
			if (PlayerPrefs.GetInt("Language", 0) == 1)
			{
				GUI.Label(new Rect(x, y, 300, 70), "Appuyez sur Enter");
			}
			else
			{
				GUI.Label(new Rect(x, y, 300, 70), "Press Enter");
			}
			GUI.skin.label.fontSize = oldSize;
		}
	}

	public virtual void Display()
	{
		this.displayed = true;
		((Deplacement)transform.root.gameObject.GetComponent("Deplacement")).canMove = false;
	}

	public virtual void Hide()
	{
		this.displayed = false;
		((Deplacement)transform.root.gameObject.GetComponent("Deplacement")).canMove = true;
	}
}
