/*
 * Draws an NPC dialogue window with the immediate-mode GUI: a name tab, the text lines, an
 * optional list of choices with a highlighted entry, and an Enter prompt. Start launches
 * Initialize, which waits 0.1 s, caches the player's components, picks the name's language and
 * sends OnTriggerEnter to this object with the player's collider. A click within 20 units and with
 * a clear line of sight calls Display(true), which closes other windows, pauses the player,
 * freezes the PNJ and slides the box up through MoveBox; Display(false) undoes all of this. Other
 * scripts fill the window through Text and Choice and read the answer through ValidateChoice.
 * displayed gates all drawing, textDisplayed gates the text and the input, and canBeUsed blocks
 * clicks while the box slides.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Scripts Triés/PNJ/Dialogue Base")]
public class PNJDialogue : MonoBehaviour
{
	private Deplacement scriptDeplacement;

	private Inventory Inventaire;

	private Skills scriptSkills;

	private StatsPlayer scriptStatsPlayer;

	private SaveLoad scriptSaveLoad;

	private PNJ scriptPNJ;

	public GUISkin skin;

	private CurseurSouris Curseur;

	/// <summary>
	/// Kept untyped; its isInputDown indexer is read late-bound, with index 0 for up and 1 for
	/// down.
	/// </summary>
	private object InputC;

	private GameObject player;

	/// <summary>
	/// Used only inside Choice and Text, and reset to zero after each call so that counts don't
	/// build up between dialogues.
	/// </summary>
	private int numberOfChoices;

	private int numberOfLines;

	/// <summary>
	/// The PNJ's canMove value at start; it is restored on close only if it was true.
	/// </summary>
	private bool canMoveInit;

	[HideInInspector]
	public bool displayed;

	private bool textDisplayed;

	[HideInInspector]
	public string nameOf;

	[HideInInspector]
	public string[] localText;

	[HideInInspector]
	public string[] localChoices;

	[HideInInspector]
	public int choixEnCours;

	public int blocDisplayed;

	[HideInInspector]
	public int aspet;

	[HideInInspector]
	public bool namePositionDroite;

	public bool displayRightAway;

	public bool onPerception;

	public bool throughWalls;

	public bool disableOnPerceptionAfterOnce;

	private string directionScroll;

	/// <summary>
	/// Vertical offset added to the box's Y position: 400 keeps the box below its place and 0 puts
	/// it in place.
	/// </summary>
	private int positionMouvementBox;

	/// <summary>
	/// False while MoveBox runs, so OnMouseDown can't reopen the box mid-slide.
	/// </summary>
	private bool canBeUsed;

	public string nomFr_IfNoPNJ;

	public string nomEn_IfNoPNJ;

	public PNJDialogue()
	{
		positionMouvementBox = 400;
		canBeUsed = true;
		throughWalls = true;
	}

	public virtual IEnumerator Start()
	{
		// Initialize yields before it does anything, so scriptPNJ is assigned below before
		// SetLanguage reads it.
		StartCoroutine(Initialize());
		scriptPNJ = (PNJ)GetComponent("PNJ");
		GetName();
		if ((bool)scriptPNJ)
		{
			canMoveInit = scriptPNJ.canMove;
		}
		if (displayRightAway)
		{
			// Waits 0.2 s, longer than Initialize's 0.1 s, so the player components that Display
			// uses are cached first.
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(Display(true));
		}
	}

	public virtual void GetName()
	{
		// Language 1 selects the PNJ's French name and any other value its English name; without a
		// PNJ the matching fallback field is used.
		if (PlayerPrefs.GetInt("Language") == 1)
		{
			if ((bool)scriptPNJ)
			{
				nameOf = scriptPNJ.nameOf;
			}
			else
			{
				nameOf = nomFr_IfNoPNJ;
			}
		}
		else if ((bool)scriptPNJ)
		{
			nameOf = scriptPNJ.nameOfEn;
		}
		else
		{
			nameOf = nomEn_IfNoPNJ;
		}
	}

	public virtual IEnumerator Initialize()
	{
		yield return new WaitForSeconds(0.1f);
		player = GameObject.FindGameObjectWithTag("Player");
		Curseur = (CurseurSouris)player.GetComponent(typeof(CurseurSouris));
		InputC = player.GetComponent("InputC");
		scriptDeplacement = (Deplacement)player.GetComponent(typeof(Deplacement));
		scriptSkills = (Skills)player.GetComponent(typeof(Skills));
		Inventaire = (Inventory)player.GetComponent(typeof(Inventory));
		scriptStatsPlayer = (StatsPlayer)player.GetComponent(typeof(StatsPlayer));
		scriptSaveLoad = (SaveLoad)player.GetComponent(typeof(SaveLoad));
		SetLanguage();
		// DontRequireReceiver lets this message pass even when no component here handles
		// OnTriggerEnter.
		gameObject.SendMessage("OnTriggerEnter", player.collider, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void SetLanguage()
	{
		if (PlayerPrefs.GetInt("Language") == 1)
		{
			if ((bool)scriptPNJ)
			{
				nameOf = scriptPNJ.nameOf;
			}
			else
			{
				nameOf = nomFr_IfNoPNJ;
			}
		}
		else if ((bool)scriptPNJ)
		{
			nameOf = scriptPNJ.nameOfEn;
		}
		else
		{
			nameOf = nomEn_IfNoPNJ;
		}
	}

	public virtual void Update()
	{
		// Input is read only while the text is shown and there are choices to move through.
		if (textDisplayed && localChoices.Length > 0)
		{
			if (!RuntimeServices.ToBool(InputC))
			{
				InputC = GameObject.FindGameObjectWithTag("Player").GetComponent("InputC");
			}
			// A single space at index 0 marks a spacer, so the selection starts at 1.
			if (choixEnCours == 0 && localChoices[0] == " ")
			{
				choixEnCours = 1;
			}
			// Brings the selection back toward the end of a shorter list, one step per frame; with
			// 3 choices, an index of 5 takes two frames to reach 2.
			if (choixEnCours > localChoices.Length - 1)
			{
				choixEnCours--;
			}
			if (Input.GetKeyDown(KeyCode.UpArrow) || RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInputDown", new object[1] { 0 })))
			{
				if (choixEnCours <= 0)
				{
					return;
				}
				// The selection can't move up onto a leading spacer.
				if (choixEnCours == 1 && localChoices[0] == " ")
				{
					return;
				}
				// OnGUI reads directionScroll to step past spacer entries in the same direction.
				directionScroll = "Up";
				choixEnCours--;
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow) || RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInputDown", new object[1] { 1 })))
			{
				if (choixEnCours < localChoices.Length - 1)
				{
					directionScroll = "Down";
					choixEnCours++;
				}
			}
		}
	}

	public virtual void OnMouseDown()
	{
		if (!enabled || !canBeUsed)
		{
			return;
		}
		// 256, 512 and 4 are layers 8, 9 and 2; inverting the mask makes the linecast hit every
		// other layer.
		int layerMask = 256;
		layerMask |= 512;
		layerMask |= 4;
		layerMask = ~layerMask;
		RaycastHit hit;
		// Any hit whose root isn't this object means something stands between the player and the
		// NPC, so the click is ignored.
		if (Physics.Linecast(player.transform.position, transform.position, out hit, layerMask) && hit.transform.root != transform)
		{
			return;
		}
		float distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);
		// The dialogue opens only at a distance of 20 units or less, with exactly 20 included.
		if (!(distanceToPlayer > 20f))
		{
			SetLanguage();
			StartCoroutine(Display(true));
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseOver()
	{
		if (!enabled)
		{
			return;
		}
		// Mouse events can arrive before Initialize has found the player; in that case Initialize
		// is run again and the frame is skipped.
		if (!(bool)player)
		{
			StartCoroutine(Initialize());
			return;
		}
		int layerMask = 256;
		layerMask |= 512;
		layerMask |= 4;
		layerMask = ~layerMask;
		RaycastHit hit;
		if (Physics.Linecast(player.transform.position, transform.position, out hit, layerMask) && hit.transform.root != transform)
		{
			Curseur.Change(-1);
			return;
		}
		float distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);
		if (!(distanceToPlayer > 20f))
		{
			Curseur.Change(2);
		}
		else
		{
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseExit()
	{
		if (!(bool)player)
		{
			StartCoroutine(Initialize());
		}
		else
		{
			Curseur.Change(-1);
		}
	}

	public virtual void Text(UnityScript.Lang.Array text)
	{
		// Counts the non-empty, non-null lines and then copies that many entries by position. For
		// example, ["A","","B"] counts 2 and copies "A" and "".
		for (int i = 0; i < text.length; i++)
		{
			if (!RuntimeServices.EqualityOperator(text[i], string.Empty) && !RuntimeServices.EqualityOperator(text[i], null))
			{
				numberOfLines++;
			}
		}
		localText = new string[numberOfLines];
		for (int j = 0; j < numberOfLines; j++)
		{
			object lineText = text[j];
			if (!(lineText is string))
			{
				// Entries that aren't strings are coerced to string before they are stored.
				lineText = RuntimeServices.Coerce(lineText, typeof(string));
			}
			localText[j] = (string)lineText;
		}
		numberOfLines = 0;
	}

	public virtual void Text(string[] text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			if (!(text[i] == string.Empty) && !(text[i] == null))
			{
				numberOfLines++;
			}
		}
		localText = new string[numberOfLines];
		for (int j = 0; j < numberOfLines; j++)
		{
			localText[j] = text[j];
		}
		numberOfLines = 0;
	}

	public virtual void Choice(UnityScript.Lang.Array choices)
	{
		// A spacer " " counts only when the entry after it, or the one after that, is real text.
		// For example, ["Yes"," ","No",""] counts 3 and copies "Yes", " ", "No".
		for (int i = 0; i < choices.length; i++)
		{
			if (!RuntimeServices.EqualityOperator(choices[i], string.Empty) && !RuntimeServices.EqualityOperator(choices[i], null) && !RuntimeServices.EqualityOperator(choices[i], " "))
			{
				numberOfChoices++;
			}
			else
			{
				if (!RuntimeServices.EqualityOperator(choices[i], " ") || choices.length <= i + 1)
				{
					continue;
				}
				if (!RuntimeServices.EqualityOperator(choices[i + 1], string.Empty) && !RuntimeServices.EqualityOperator(choices[i + 1], " "))
				{
					numberOfChoices++;
				}
				else if (choices.length >= i + 3 && !RuntimeServices.EqualityOperator(choices[i + 2], string.Empty) && !RuntimeServices.EqualityOperator(choices[i + 2], " "))
				{
					numberOfChoices++;
				}
			}
		}
		localChoices = new string[numberOfChoices];
		for (int j = 0; j < numberOfChoices; j++)
		{
			object choiceText = choices[j];
			if (!(choiceText is string))
			{
				choiceText = RuntimeServices.Coerce(choiceText, typeof(string));
			}
			localChoices[j] = (string)choiceText;
		}
		numberOfChoices = 0;
	}

	public virtual void Choice(string[] choices)
	{
		// This overload never counts spacers, so ["Yes"," ","No"] counts 2 and copies "Yes" and "
		// ".
		for (int i = 0; i < choices.Length; i++)
		{
			if (!(choices[i] == string.Empty) && !(choices[i] == null) && !(choices[i] == " "))
			{
				numberOfChoices++;
			}
		}
		localChoices = new string[numberOfChoices];
		for (int j = 0; j < numberOfChoices; j++)
		{
			localChoices[j] = choices[j];
		}
		numberOfChoices = 0;
	}

	public virtual int ValidateChoice()
	{
		// Returns the highlighted index and resets the index and both counters, so the next
		// dialogue starts at the top.
		int result = choixEnCours;
		numberOfChoices = 0;
		numberOfLines = 0;
		choixEnCours = 0;
		return result;
	}

	public virtual IEnumerator Display(bool display)
	{
		if (onPerception)
		{
			// Perception-triggered dialogues wait 0.5 s and are dropped if onPerception was
			// cleared during that time.
			yield return new WaitForSeconds(0.5f);
			if (!onPerception)
			{
				yield break;
			}
		}
		if (onPerception && disableOnPerceptionAfterOnce)
		{
			onPerception = false;
		}
		// Closing undoes the opening steps; displayed is cleared only when MoveBox finishes
		// sliding the box down.
		if (!display)
		{
			Inventaire.DisplayGold(false);
			scriptDeplacement.PauseTotale(false);
			scriptDeplacement.dialogueOpened = false;
			scriptStatsPlayer.dialogueOpened = false;
			scriptSkills.PauseTotale(false);
			if (canMoveInit && (bool)scriptPNJ)
			{
				scriptPNJ.canMove = true;
			}
			StartCoroutine(MoveBox(false));
		}
		else if (!scriptDeplacement.dialogueOpened)
		{
			// A PNJ that has enemies refuses to talk and shows a line over its own head instead.
			if ((bool)scriptPNJ && scriptPNJ.enemies.Length > 0)
			{
				displayed = false;
				string busyMessage = ((PlayerPrefs.GetInt("Language") != 1) ? "Can't you see I'm busy ?" : "J'suis en pleine action là");
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(busyMessage);
				yield break;
			}
			Inventaire.DisplayGold(true);
			GameObject.FindGameObjectWithTag("Player").SendMessage("CloseWindow");
			GameObject[] craftObjects = GameObject.FindGameObjectsWithTag("Craft");
			int craftIndex = 0;
			GameObject[] craftObjectsToClose = craftObjects;
			int craftCount = craftObjectsToClose.Length;
			// Closes the window of each Craft-tagged object through a late-bound call, and logs a
			// warning for any tagged object that has no Crafting component.
			while (craftIndex < craftCount)
			{
				if ((bool)craftObjectsToClose[craftIndex].GetComponent("Crafting"))
				{
					UnityRuntimeServices.Invoke(craftObjectsToClose[craftIndex].GetComponent("Crafting"), "CloseWindow", new object[0], typeof(MonoBehaviour));
				}
				else
				{
					Debug.LogWarning("L'objet " + craftObjectsToClose[craftIndex].name + " est taggé Craft mais ne contient pas de Component Crafting");
				}
				craftIndex++;
			}
			displayed = true;
			scriptDeplacement.PauseTotale(true);
			scriptDeplacement.dialogueOpened = true;
			scriptStatsPlayer.dialogueOpened = true;
			scriptSkills.PauseTotale(true);
			if ((bool)scriptPNJ)
			{
				scriptPNJ.canMove = false;
			}
			StartCoroutine(MoveBox(true));
		}
	}

	public virtual void OnGUI()
	{
		if (!displayed)
		{
			return;
		}
		int textBoxWidth = 680;
		// The box grows 50 px per line plus 15, so 2 lines give 115. Its Y position is screen
		// centre plus a third of the height plus the slide offset.
		int textBoxHeight = 50 * localText.Length + 15;
		int textBoxX = Screen.width / 2 - textBoxWidth / 2;
		int textBoxY = Screen.height / 2 + textBoxHeight / 3 + positionMouvementBox;
		int choiceBoxWidth = 600;
		int choiceBoxHeight;
		// More than 3 choices give 38n-10 (4 gives 142), 2 or 3 give 38n+10 (2 gives 86), and 0 or
		// 1 give 40n+20 (1 gives 60).
		if (localChoices.Length > 3)
		{
			choiceBoxHeight = 38 * localChoices.Length - 10;
		}
		else if (localChoices.Length > 1)
		{
			choiceBoxHeight = 38 * localChoices.Length + 10;
		}
		else
		{
			choiceBoxHeight = 40 * localChoices.Length + 20;
		}
		int choiceBoxX = Screen.width / 2 - choiceBoxWidth / 2;
		GUI.skin = skin;
		// The name tab sits 45 px above the box, at its left or right edge.
		if (namePositionDroite)
		{
			GUI.Box(new Rect(textBoxX + textBoxWidth - textBoxWidth / 3 - 30, textBoxY - 45, textBoxWidth / 3, 50f), string.Empty);
			GUI.Label(new Rect(textBoxX + textBoxWidth - textBoxWidth / 3 - 30, textBoxY - 45, textBoxWidth / 3, 50f), nameOf);
		}
		else
		{
			GUI.Box(new Rect(textBoxX + 30, textBoxY - 45, textBoxWidth / 3, 50f), string.Empty);
			GUI.Label(new Rect(textBoxX + 30, textBoxY - 45, textBoxWidth / 3, 50f), nameOf);
		}
		GUI.BeginGroup(new Rect(textBoxX, textBoxY, textBoxWidth, textBoxHeight), string.Empty);
		GUI.Box(new Rect(0f, 0f, textBoxWidth, textBoxHeight), string.Empty);
		for (int i = 0; i < localText.Length; i++)
		{
			// The frame is drawn during the slide, but the lines appear only once textDisplayed is
			// set.
			if (textDisplayed)
			{
				GUI.Label(new Rect(10f, 40 * i + 10, textBoxWidth - 20, 50f), localText[i]);
			}
		}
		GUI.EndGroup();
		if (localChoices.Length != 0)
		{
			GUI.BeginGroup(new Rect(choiceBoxX, textBoxY + textBoxHeight + 5, choiceBoxWidth, choiceBoxHeight), string.Empty);
			GUI.Box(new Rect(0f, 0f, choiceBoxWidth, choiceBoxHeight), string.Empty);
			int choiceIndex = 0;
			while (choiceIndex < localChoices.Length)
			{
				GUI.contentColor = Color.white;
				if (choiceIndex == choixEnCours)
				{
					GUI.contentColor = Color.yellow;
				}
				// When the highlight lands on a spacer, it moves on in the last scroll direction
				// and the spacer's row is skipped. With ["A"," ","B"], pressing Down from 0
				// reaches 1; OnGUI then moves it to 2 and draws "B" in yellow.
				if (choiceIndex == choixEnCours && localChoices[choiceIndex] == " ")
				{
					if (directionScroll == "Up")
					{
						choixEnCours--;
						choiceIndex++;
					}
					else if (directionScroll == "Down")
					{
						choixEnCours++;
						choiceIndex++;
					}
				}
				if (textDisplayed)
				{
					// Choice rows are drawn 25 px apart.
					GUI.Label(new Rect(0f, 25 * choiceIndex, choiceBoxWidth, 70f), localChoices[choiceIndex]);
				}
				GUI.contentColor = Color.white;
				choiceIndex++;
			}
			GUI.EndGroup();
			// The skin is shared, so the label font size is saved here and restored after the
			// prompt.
			int savedFontSize = GUI.skin.label.fontSize;
			float promptX = choiceBoxX + 230;
			// The prompt sits one 25 px row below the last choice.
			float promptY = textBoxY + textBoxHeight + 25 * (localChoices.Length + 1) + 5;
			GUI.skin.label.fontSize = 15;
			if (textDisplayed)
			{
				if (PlayerPrefs.GetInt("Language") == 1)
				{
					GUI.Label(new Rect(promptX, promptY, choiceBoxWidth, 70f), "Appuyez sur Enter");
				}
				else
				{
					GUI.Label(new Rect(promptX, promptY, choiceBoxWidth, 70f), "Press Enter");
				}
			}
			GUI.skin.label.fontSize = savedFontSize;
		}
	}

	public virtual void ChangeNamePosition()
	{
		if (namePositionDroite)
		{
			namePositionDroite = false;
		}
		else
		{
			namePositionDroite = true;
		}
	}

	public virtual IEnumerator MoveBox(bool up)
	{
		canBeUsed = false;
		if (up)
		{
			textDisplayed = true;
			positionMouvementBox = 400;
			// Steps of 9 go from 400 to -5 in 45 waits, then clamp to 0; each wait lasts at least
			// a frame, so the slide takes about 0.75 s at 60 fps.
			while (positionMouvementBox > 0)
			{
				yield return new WaitForSeconds(0.01f);
				positionMouvementBox -= 9;
			}
			positionMouvementBox = 0;
		}
		else
		{
			// The text is hidden before the slide down, while on the way up it shows before the
			// slide.
			textDisplayed = false;
			positionMouvementBox = 0;
			while (positionMouvementBox < 400)
			{
				yield return new WaitForSeconds(0.01f);
				positionMouvementBox += 9;
			}
			displayed = false;
			positionMouvementBox = 400;
		}
		canBeUsed = true;
	}

	public virtual void Save()
	{
	}
}
