/*
 * Gives a bookshelf a random pair of flavour sentences and, unless its Contener was already
 * opened, a new loot table. Start fills two parallel sentence lists and keeps one pair by a shared
 * index. It then waits for the end of the first frame, replaces Contener.possibleLoots and runs
 * Contener.Start again. OnMouseDown later shows the kept pair through the player's MessageDisplay,
 * but only when the player's Inventory reports this object as the opened container.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Bookshelf container that rerolls its Contener loot table once, unless the container was already
/// opened, and shows one of its sentence pairs when the player opens it.
/// </summary>
[System.Serializable]
public class Bibliotheque : MonoBehaviour
{

    /// <summary>
    /// Set on each click that shows the pair; it holds nothing until OnMouseDown first shows it.
    /// </summary>
    private MessageDisplay scriptMessage;

    /// <summary>
    /// First lines of each pair. Element i belongs with element i of phrases1, so both lists must
    /// gain entries in the same order and in the same count.
    /// </summary>
    private UnityScript.Lang.Array phrases = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array phrases1 = new UnityScript.Lang.Array();

    /// <summary>
    /// Handed whole to MessageDisplay.text: index 0 comes from phrases and index 1 from phrases1.
    /// </summary>
    public string[] phrasesChoisies = new string[2];

    public IEnumerator  Start (){
		// The lists are filled once; one pair is picked, the same index in both.
		SetSentences();
		// With the 23 pairs SetSentences adds, the integer Range gives 0 to 22, because the upper
		// bound is excluded.
		int index = UnityEngine.Random.Range(0, phrases.length);
		phrasesChoisies[0] = (string)phrases[index];
		phrasesChoisies[1] = (string)phrases1[index];
		Contener theContener = (Contener)GetComponent (typeof(Contener));
		// The alreadyOpened check and the loot change wait until the end of the first frame, after
		// this frame's other Start calls.
		yield return new WaitForEndOfFrame ();
		if (!theContener.alreadyOpened) {
			// Integer Range(0,20) yields 0 to 19, so the blueprint table comes up on one roll in
			// 20 and the single-book table on the rest.
			int rand = UnityEngine.Random.Range(0,20);
			if (rand ==0)
			{
				theContener.possibleLoots = new String[9];
				theContener.possibleLoots[0]="bluePrintViandePreparee";
				theContener.possibleLoots[1]="bluePrintPoupeeVaudoo";
				theContener.possibleLoots[2]="bluePrintMancheBois";
				theContener.possibleLoots[3]="bluePrintBatonSimple";
				theContener.possibleLoots[4]="bluePrintTunique";
				theContener.possibleLoots[5]="bluePrintTuniqueVerte";
				theContener.possibleLoots[6]="bluePrintEpeeFer";
				theContener.possibleLoots[7]="bluePrintArcBase";
				theContener.possibleLoots[8]="bluePrintKitFeu";
			}else{
				theContener.possibleLoots = new String[1];
                // One loot name made of "livre" followed by a number from 0 to 16; a roll of 7
                // gives "livre7".
                theContener.possibleLoots[0] = Boo.Lang.Runtime.RuntimeServices.op_Addition("livre", UnityEngine.Random.Range(0, 17));
			}

			// Contener.Start is run again here, after possibleLoots has been replaced; an already
			// opened container skips both steps.
			theContener.Start ();
		}
	}

    /// <summary>
    /// Appends one line to each list per pair, so calling it more than once doubles the lists. Two
    /// pairs share the same first line but have different second lines.
    /// </summary>
    public virtual void SetSentences()
    {
        phrases.push("Ce livre tombe en miettes...");
        phrases1.push("L'encre est toute effacée.");

        this.phrases.push("C'est un livre sur les bienfaits de la salade.");
        this.phrases1.push("Non merci...");

        this.phrases.push("La couverture de ce livre est hideuse.");
        this.phrases1.push("Ca ne donne vraiment pas envie de le lire.");

        this.phrases.push("Ce livre a du trainer dans un marais.");
        this.phrases1.push("Il est dégoutant.");

        this.phrases.push("Hey ! Ce livre parle !");
        this.phrases1.push("Aie ! Il mord aussi...");

        this.phrases.push("\"Comment arrêter l'alcool\"");
        this.phrases1.push("Suivant !");

        this.phrases.push("\"Comment arrêter l'alcool\"");
        this.phrases1.push("Aucun intérêt.");

        this.phrases.push("\"L'île aux enfants\"");
        this.phrases1.push("Mieux vaut laisser ce livre en place avant l'arrivée de gardes.");

        this.phrases.push("Ce livre fait vraiment peur.");
        this.phrases1.push("Littéralement, il narrête pas de me menacer !");

        this.phrases.push("Hey ! Ce livre chante !");
        this.phrases1.push("Dommage que ce soit du Céline Dion");

        this.phrases.push("Ce livre possède des ailes, je crois qu'il peut voler !");
        this.phrases1.push("... mais je pense aussi qu'il est mort");

        this.phrases.push("Un traité sur les propriétés physiques du haricot.");
        this.phrases1.push("En dernière page, on apprend que le haricot est régit par les mêmes lois physiques que tout autre objet normal...");

        this.phrases.push("Un creux secret est découpé dans ce livre.");
        this.phrases1.push("Il contient une bouteille d'alcool vide.");

        this.phrases.push("...");
        this.phrases1.push("Ce livre plairait à ma grand-mère");

        this.phrases.push("Un livre qui apprend à tricoter des gants pour pieds.");
        this.phrases1.push("C'est plus compliqué qu'il n'y parrait.");

        this.phrases.push("\"Quinze nuances de Blue\"");
        this.phrases1.push("...J'espère que personne ne m'a vu regarder ce livre.");

        this.phrases.push("Quelqu'un a gribouillé plein ce livre.");
        this.phrases1.push("C'est dommage il avait l'air sympa.");

        this.phrases.push("Un livre sur la pêche...");
        this.phrases1.push("Vu son état, il a dû voir pas mal de rivières.");

        this.phrases.push("Un livre de géographie.");
        this.phrases1.push("Quelqu'un a rageusement barré la ville de Keb.");

        this.phrases.push("Des tas de formules magiques inutiles...");
        this.phrases1.push("Celle-ci fait apparaitre des haricots.");

        this.phrases.push("Un traité sur l'inutilité des chaussures...");
        this.phrases1.push("L'auteur n'a jamais dû aller dans la région de Rork.");

        this.phrases.push("\"L'Académie des Mages: Entité Démoniaque\"");
        this.phrases1.push("Pourquoi tant de haine?");

        this.phrases.push("\"Comment lire un livre\"");
        this.phrases1.push("Super utile...");
    }

    /// <summary>
    /// Runs after Contener's own OnMouseDown: when that click opened the bookshelf, the chosen pair
    /// is shown in the player's message box.
    /// </summary>
    public virtual void OnMouseDown()
    {
        // The player is looked up by tag on every click rather than cached.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Shows the text only when the player's Inventory names this very GameObject as the opened
        // container; clicks on a closed shelf or on another shelf show nothing.
        if (((Inventory)player.GetComponent(typeof(Inventory))).contenerOpened == gameObject)
        {
            scriptMessage = (MessageDisplay)player.GetComponent(typeof(MessageDisplay));
            scriptMessage.text = phrasesChoisies;
            scriptMessage.Display();
        }
    }

    public virtual void Main()
    {
    }
}
