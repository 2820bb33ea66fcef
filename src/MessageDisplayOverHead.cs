/*
 * Queues floating messages over this object and shows one at a time, with a gap of at least 0.7
 * seconds kept by slot 5 of the Timer. DisplayText strips a colour tag and pushes the text, its
 * colour and its loseTarget flag onto three parallel arrays. LaunchText takes the first entry and
 * instantiates textGUI twice: once as the coloured text and once as a black shadow copy.
 * DisplayTextFixedPosition marks only the next queued message to lose its target.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/MessageOverHead")]
public class MessageDisplayOverHead : MonoBehaviour
{
	private Timer scriptTimer;

	public GameObject textGUI;

	public UnityScript.Lang.Array queue = new UnityScript.Lang.Array();

	public UnityScript.Lang.Array colorQueue = new UnityScript.Lang.Array();

	private bool loseTarget;

	private UnityScript.Lang.Array loseTargetQueue = new UnityScript.Lang.Array();

	public virtual void Start()
	{
		this.scriptTimer = (Timer)this.GetComponent("Timer");
	}

	public virtual void Update()
	{
		if (this.queue.length > 0)
		{
			// A start time of -1 means the slot is idle, so a message launches now. When
			// Cooldown(5, 0.7f) returns true, the slot is reset and the next message goes out on a
			// later frame.
			if (this.scriptTimer.startedTime[5] == -1)
			{
				this.scriptTimer.InitializeTimer(5);
				this.LaunchText();
			}
			else
			{
				if ((this.scriptTimer.Cooldown(5, 0.7f)))
				{
					this.scriptTimer.startedTime[5] = -1;
				}
			}
		}
	}

	public virtual void LaunchText()
	{
		TextOverObject test = null;
		GameObject message = (GameObject)Instantiate(this.textGUI, this.transform.position, Quaternion.identity);
		test = (TextOverObject)message.GetComponent(typeof(TextOverObject));
		test.target = this.transform;
		test.text = (string)this.queue[0];
		message.guiText.material.color = (Color)this.colorQueue[0];
		// Each message keeps the loseTarget value it was queued with.
		if (this.loseTargetQueue.length > 0 && (bool)this.loseTargetQueue.shift())
		{
			test.loseTarget = true;
		}
		// The second copy is the shadow, drawn in black and not given loseTarget.
		GameObject message2 = (GameObject)Instantiate(this.textGUI, this.transform.position, Quaternion.identity);
		test = (TextOverObject)message2.GetComponent(typeof(TextOverObject));
		test.target = this.transform;
		test.text = (string)this.queue[0];
		test.shadow = true;
		message2.guiText.material.color = Color.black;
		// The text and colour are removed only after both copies have read entry 0.
		this.queue.shift();
		this.colorQueue.shift();
	}

	public virtual void DisplayText(string text)
	{
		// Tags are checked in the order red, blue, yellow, green, and only the first match is
		// removed. For example, "[Color:blue]Hi" queues "Hi" in blue, and text with no tag is
		// white.
		if (text.Contains("[Color:red]"))
		{
			text = text.Replace("[Color:red]", string.Empty);
			this.colorQueue.push(Color.red);
		}
		else
		{
			if (text.Contains("[Color:blue]"))
			{
				text = text.Replace("[Color:blue]", string.Empty);
				this.colorQueue.push(Color.blue);
			}
			else
			{
				if (text.Contains("[Color:yellow]"))
				{
					text = text.Replace("[Color:yellow]", string.Empty);
					this.colorQueue.push(Color.yellow);
				}
				else
				{
					if (text.Contains("[Color:green]"))
					{
						text = text.Replace("[Color:green]", string.Empty);
						this.colorQueue.push(Color.green);
					}
					else
					{
						this.colorQueue.push(Color.white);
					}
				}
			}
		}
		this.queue.push(text);
		this.loseTargetQueue.push(this.loseTarget);
		// Reset so that a fixed-position request applies to just this one message.
		this.loseTarget = false;
	}

	public virtual void DisplayTextFixedPosition(string text)
	{
		this.loseTarget = true;
		this.DisplayText(text);
	}
}
