/*
 * Picks a random two-line grave inscription in French and in English and hands both to the Sign
 * component on the same object. Start fetches Sign, fills four lists in paired order, then calls
 * PickSentences. PickSentences copies one pair from each language into the chosen arrays and
 * assigns those arrays to the Sign. The lists must be filled before picking, and the Sign must be
 * fetched before PickSentences writes to it.
 */
using System;
using UnityEngine;

[Serializable]
public class Tombes : MonoBehaviour
{
	/// <summary>
	/// Fetched in Start. If the object has no Sign, the assignments in PickSentences throw
	/// NullReferenceException.
	/// </summary>
	private Sign scriptSign;

	/// <summary>
	/// First lines; phrases1 holds the matching second line at the same index, so both lists must
	/// keep equal length.
	/// </summary>
	public global::UnityScript.Lang.Array phrases = new global::UnityScript.Lang.Array();

	public global::UnityScript.Lang.Array phrases1 = new global::UnityScript.Lang.Array();

	/// <summary>
	/// English counterparts: phrasesEn holds first lines and phrases1En the second lines, indexed
	/// together like the French pair.
	/// </summary>
	public global::UnityScript.Lang.Array phrasesEn = new global::UnityScript.Lang.Array();

	public global::UnityScript.Lang.Array phrases1En = new global::UnityScript.Lang.Array();

	/// <summary>
	/// Two-element arrays: index 0 is the first line and index 1 the second. Sign receives
	/// references to these arrays, so a later PickSentences call changes what the Sign shows.
	/// </summary>
	public string[] phrasesChoisies = new string[2];

	public string[] phrasesChoisiesEn = new string[2];

	public virtual void Start()
	{
		scriptSign = (Sign)GetComponent(typeof(Sign));
		SetSentences();
		SetSentencesEn();
		PickSentences();
	}

	public virtual void PickSentences()
	{
		// Integer Random.Range excludes its upper bound. With 26 entries, the index is 0..25, and
		// the same index reads both French lists.
		int index = UnityEngine.Random.Range(0, phrases.length);
		phrasesChoisies[0] = (string)phrases[index];
		phrasesChoisies[1] = (string)phrases1[index];
		// A fresh index is drawn for English, so the English inscription need not translate the
		// French one shown.
		index = UnityEngine.Random.Range(0, phrasesEn.length);
		phrasesChoisiesEn[0] = (string)phrasesEn[index];
		phrasesChoisiesEn[1] = (string)phrases1En[index];
		// Both languages are set together, so the Sign always holds one pair per language after
		// Start.
		scriptSign.text = phrasesChoisies;
		scriptSign.textEn = phrasesChoisiesEn;
	}

	public virtual void SetSentences()
	{
		// Each phrases push is followed by its phrases1 push, which keeps index i a matched first
		// and second line. Adding to one list without the other shifts every later pairing. Each
		// call appends, so calling again would duplicate every pair while keeping them aligned.
		phrases.push("Parti trop tôt...");
		phrases1.push("Et en plus il a oublié de ramener du pain.");
		phrases.push("Il était bête...");
		phrases1.push("Mais on l'aimait bien...");
		phrases.push("A la mémoire de...");
		phrases1.push("De qui déja?");
		phrases.push("Les inscriptions sont toutes effacées...");
		phrases1.push("La tombe doit être très vieille.");
		phrases.push("Cette tombe est mal entretenue...");
		phrases1.push("Le texte est à moitié effacé");
		phrases.push("Nous nous souviendrons toujours de ses derniers mots:");
		phrases1.push("\"Vous ne m'aurez jamais !\"");
		phrases.push("\"Mais non c'est pas dangereux\"...");
		phrases1.push("- Dortadex");
		phrases.push("Ci-git Ernesto...");
		phrases1.push("Le reste du texte est effacé.");
		phrases.push("Ci-git Firmin...");
		phrases1.push("Le Myrne ait pitié de son âme.");
		phrases.push("Ci-git Beldir...");
		phrases1.push("Il est retourné au Myrne.");
		phrases.push("Ci-git Anselme...");
		phrases1.push("S'est fait grignoter les doigts de pieds par un rat... à mort !");
		phrases.push("Ci-git...");
		phrases1.push("Le reste du texte est effacé.");
		phrases.push("L'alcool a fini par l'avoir...");
		phrases1.push("...");
		phrases.push("Ci-git Apple...");
		phrases1.push("La tombe a l'air d'avoir coûté cher");
		phrases.push("Ci-git Steve...");
		phrases1.push("\"That'sSs a shame.\"");
		phrases.push("Ci-git Billy...");
		phrases1.push("On lui avait bien dit de ne pas s'approcher de ce puit.");
		phrases.push("Fumer tue...");
		phrases1.push("On l'avait prévenu.");
		phrases.push("Tout bien réfléchi,");
		phrases1.push("c'était pas une bonne idée.");
		phrases.push("Enfin mort !");
		phrases1.push("Vite, lootez l'héritage !");
		phrases.push("\"Mais non, ça peut mal\"...");
		phrases1.push("RIP");
		phrases.push(".mm..");
		phrases1.push("F...e..r");
		phrases.push("A un jour de la retraite...");
		phrases1.push("Classique.");
		phrases.push("Ci-git Leonardo...");
		phrases1.push("Sa dernière invention était un poil trop instable.");
		phrases.push("Ci-git le Capitaine Ashikaru...");
		phrases1.push("On voulait le mettre à la mer mais les poissons n'en ont pas voulu...");
		phrases.push("\"Rien n'est vrai !\"");
		phrases1.push("...");
		phrases.push("Lui qui n'aimait pas les vers de terre...");
		phrases1.push("Le reste du texte est effacé.");
	}

	public virtual void SetSentencesEn()
	{
		// Uses the same push-in-pairs pattern as the French list and holds 26 pairs in the same
		// order. PickSentences draws its own English index, so the languages are not matched by
		// position.
		phrasesEn.push("Left too soon...");
		phrases1En.push("And in addition he forgot to bring bread.");
		phrasesEn.push("He was dumb...");
		phrases1En.push("But we loved him...");
		phrasesEn.push("In memory of...");
		phrases1En.push("Who was that guy again ?");
		phrasesEn.push("Enrollments are all faded...");
		phrases1En.push("This grave must be old.");
		phrasesEn.push("This tomb is poorly maintained ...");
		phrases1En.push("The text is half faded.");
		phrasesEn.push("We will always remember his last words:");
		phrases1En.push("\"You'll never get me\"");
		phrasesEn.push("\"It's not dangerous, I swear\"...");
		phrases1En.push("- Dortadex");
		phrasesEn.push("Here lies Ernesto...");
		phrases1En.push("The rest of the text is faded.");
		phrasesEn.push("Here lies Firmin...");
		phrases1En.push("The Myrne have mercy on his soul.");
		phrasesEn.push("Here lies Beldir...");
		phrases1En.push("Returned to the Myrne.");
		phrasesEn.push("Here lies Anselme...");
		phrases1En.push("Got his toes nibbled by a rat... to death !");
		phrasesEn.push("Here lies...");
		phrases1En.push("The rest of the text is faded.");
		phrasesEn.push("Alcohol finally got him...");
		phrases1En.push("...");
		phrasesEn.push("Here lies Apple...");
		phrases1En.push("The tomb seems to have cost a lot");
		phrasesEn.push("Here lies Steve...");
		phrases1En.push("\"That'sSs a shame.\"");
		phrasesEn.push("Here lies Billy...");
		phrases1En.push("We told him to stay away from this well !");
		phrasesEn.push("Smoking kills...");
		phrases1En.push("We told him.");
		phrasesEn.push("As I expected,");
		phrases1En.push("it wasn't a good idea.");
		phrasesEn.push("Dead, finally !");
		phrases1En.push("Quick, loot the legacy !");
		phrasesEn.push("\"I got the situation\"...");
		phrases1En.push("RIP");
		phrasesEn.push(".mm..");
		phrases1En.push("F...e..r");
		phrasesEn.push("At one day from retirement.");
		phrases1En.push("Classic.");
		phrasesEn.push("Here lies Leonardo...");
		phrases1En.push("His latest invention was a bit too unstable.");
		phrasesEn.push("Here lies the Captain Ashikaru...");
		phrases1En.push("We wanted to put him to the sea, but the fishes did not want...");
		phrasesEn.push("\"Nothing's real !\"");
		phrases1En.push("...");
		phrasesEn.push("He did not like worms...");
		phrases1En.push("The rest of the text is faded.");
	}

	public virtual void Main()
	{
	}
}
