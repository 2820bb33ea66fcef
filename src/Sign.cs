/*
 * Turns the object into a clickable sign that shows text to the player. Start waits briefly, then
 * caches the player's components through Initialize, then may disable the sign through
 * VerifyClass. Each frame the object is tinted brighter while the mouse is over it or F1 is held.
 * A click within 20 units of the player sends either the text or textEn lines to an overhead
 * display or to the shared message box, depending on overHead and the stored language.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/Texte (Sign)")]
public class Sign : MonoBehaviour
{
	/// <summary>
	/// Set by Initialize from the Player-tagged object and null until it has run; several handlers
	/// check player to know whether that has happened.
	/// </summary>
	private MessageDisplay scriptMessage;

	private CurseurSouris Curseur;

	private GameObject player;

	public bool disableIfMage;

	public bool disableIfArcher;

	public bool disableIfKnight;

	/// <summary>
	/// When true, each line goes to the player's MessageDisplayOverHead one at a time; when false,
	/// the whole array goes to MessageDisplay in one call.
	/// </summary>
	public bool overHead;

	public string[] text;

	public string[] textEn;

	public AudioClip soundActivation;

	/// <summary>
	/// Read from PlayerPrefs; 1 selects text and any other value selects textEn.
	/// </summary>
	private int language;

	[HideInInspector]
	public int classeJoueur;

	public Sign()
	{
		// One-element arrays give a new component one editable line per language in the inspector.
		text = new string[1];
		textEn = new string[1];
	}

	public virtual IEnumerator Start()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			// A disabled sign stops Update, and the mouse handlers return early because they check
			// enabled.
			enabled = false;
			yield break;
		}
		// Initialize runs 0.2 s after start and VerifyClass 0.1 s later, so classeJoueur is set
		// before it is tested.
		yield return new WaitForSeconds(0.2f);
		if (audio)
		{
			// The stored volume runs from 0 to 10, so the default of 7 gives 0.7.
			audio.volume = PlayerPrefs.GetInt("VolumeSound", 7) / 10f;
		}
		Initialize();
		yield return new WaitForSeconds(0.1f);
		VerifyClass();
	}

	public virtual void Initialize()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		Curseur = (CurseurSouris)player.GetComponent(typeof(CurseurSouris));
		language = PlayerPrefs.GetInt("Language", 0);
		scriptMessage = (MessageDisplay)player.GetComponent(typeof(MessageDisplay));
		classeJoueur = ((Classes)player.GetComponent(typeof(Classes))).classeChoisie;
	}

	public virtual void Update()
	{
		Surbrillance();
	}

	public virtual void Surbrillance()
	{
		if (!(bool)Camera.main)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo = default(RaycastHit);
		// Mouse-over brightening applies only when the first hit within 1000 units is this object
		// and the highlight setting is 1.
		if (Physics.Raycast(ray, out hitInfo, 1000.0f) && PlayerPrefs.GetInt("Surbrillance", 1) == 1 && hitInfo.collider.gameObject == gameObject)
		{
			changeSurbrillance(1.5f);
		}
		if (Input.GetKey(KeyCode.F1))
		{
			changeSurbrillance(1.5f);
		}
		else if ((bool)gameObject.renderer)
		{
			// If the mouse is still on this object, the current tint is kept; otherwise it goes
			// back to 1.
			if (Physics.Raycast(ray, out hitInfo, 1000.0f) && hitInfo.collider.gameObject == gameObject)
			{
				return;
			}
			changeSurbrillance(1);
		}
	}

	public virtual void changeSurbrillance(float valeur)
	{
		if ((bool)gameObject.renderer)
		{
			// Reading .material gives this renderer its own material copy. Only r, g and b are
			// set, all to valeur, and alpha keeps its value.
			UnityEngine.Color _color = gameObject.renderer.material.color;
			_color.r = valeur;
			gameObject.renderer.material.color = _color;
			_color = gameObject.renderer.material.color;
			_color.g = valeur;
			gameObject.renderer.material.color = _color;
			_color = gameObject.renderer.material.color;
			_color.b = valeur;
			gameObject.renderer.material.color = _color;
		}
	}

	public virtual void OnMouseDown()
	{
		if (!enabled)
		{
			return;
		}
		float distanceToPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
		// A click acts only within 20 units of the player and only when the object has no
		// Conditions component.
		if (!(distanceToPlayer > 20) && !(bool)(Conditions)gameObject.GetComponent(typeof(Conditions)))
		{
			language = PlayerPrefs.GetInt("Language", 0);
			Utiliser();
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseOver()
	{
		if (!enabled)
		{
			return;
		}
		if (!player)
		{
			// If the player has not been found yet, the whole Start sequence runs again.
			StartCoroutine(Start());
			return;
		}
		float distanceToPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (!(distanceToPlayer > 20))
		{
			Curseur.Change(8);
		}
		else
		{
			Curseur.Change(-1);
		}
	}

	public virtual void OnMouseExit()
	{
		if (enabled && (bool)Curseur)
		{
			Curseur.Change(-1);
		}
	}

	public virtual void Utiliser()
	{
		if (!player)
		{
			// When the player is missing, the first call only initializes and returns, so the text
			// appears on the next click.
			Initialize();
			return;
		}
		if ((bool)soundActivation)
		{
			audio.PlayOneShot(soundActivation);
		}
		if (overHead)
		{
			int i;
			if (language == 1)
			{
				for (i = 0; i < text.Length; i++)
				{
					((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText(text[i]);
				}
			}
			else
			{
				for (i = 0; i < textEn.Length; i++)
				{
					((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText(textEn[i]);
				}
			}
		}
		else
		{
			if (language == 1)
			{
				// The array reference itself is assigned, not a copy of its lines.
				scriptMessage.text = text;
			}
			else
			{
				scriptMessage.text = textEn;
			}
			scriptMessage.Display();
		}
	}

	public virtual void VerifyClass()
	{
		// Class indices 0, 1 and 2 match the three flags; any other value leaves the sign enabled.
		if (classeJoueur == 0 && disableIfMage)
		{
			enabled = false;
		}
		else if (classeJoueur == 1 && disableIfArcher)
		{
			enabled = false;
		}
		else if (classeJoueur == 2 && disableIfKnight)
		{
			enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
