/*
 * Fluffy makes its PNJ follow the Player-tagged object and removes another object named "-
 * Fluffy(Clone)". It then speaks an invocation line, and every parleRate seconds a random line.
 * The language comes from the PlayerPrefs key Language: 1 selects the French arrays, anything else
 * the English ones. Each line spawns the textGUI prefab and sets its TextOverObject target and
 * text by name.
 */
using UnityEngine;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Fluffy : MonoBehaviour
{
	private PNJ scriptPNJ;

	public GameObject textGUI;

	public string[] phrasesFR;

	public string[] phrasesEn;

	public string[] phraseInvocationFR;

	public string[] phraseInvocationEn;

	private int parleRate;

	public Fluffy ()
	{
		parleRate = 60;
	}

	public virtual void Start ()
	{
		scriptPNJ = GetComponent("PNJ") as PNJ;
		scriptPNJ.targetToFollow = GameObject.FindGameObjectWithTag("Player");
		string ownName = this.gameObject.name;
		// Blanking its own name stops GameObject.Find from returning this object; the name is
		// restored right after.
		this.gameObject.name = string.Empty;
		GameObject otherFluffy = GameObject.Find("- Fluffy(Clone)");
		this.gameObject.name = ownName;
		if (otherFluffy != null && otherFluffy != this.gameObject)
		{
			Object.Destroy(otherFluffy);
		}
		if (PlayerPrefs.GetInt("Language", 0) == 1)
		{
			Parle(phraseInvocationFR);
			// First call comes after parleRate seconds (60), then every 60 seconds.
			InvokeRepeating("ParleRandom", parleRate, parleRate);
		}
		else
		{
			Parle(phraseInvocationEn);
			InvokeRepeating("ParleRandom", parleRate, parleRate);
		}
	}

	public virtual void Parle (string texte)
	{
		GameObject textObject = Object.Instantiate(textGUI, transform.position, Quaternion.identity) as GameObject;
		RuntimeServices.SetProperty(textObject.GetComponent("TextOverObject"), "target", transform);
		RuntimeServices.SetProperty(textObject.GetComponent("TextOverObject"), "text", texte);
	}

	public virtual void Parle (string[] phrases)
	{
		int index = 0;
		string phrase = null;
		// Random.Range with ints excludes the maximum, giving 0 to Length−1; an empty array yields
		// 0, and indexing it throws.
		index = Random.Range(0, phrases.Length);
		phrase = phrases[index];
		Parle(phrase);
	}

	public virtual void ParleRandom ()
	{
		if (PlayerPrefs.GetInt("Language", 0) == 1)
		{
			Parle(phrasesFR);
		}
		else
		{
			Parle(phrasesEn);
		}
	}

	public virtual void Main ()
	{
	}
}
