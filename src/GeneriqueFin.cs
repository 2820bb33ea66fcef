/*
 * Builds, in order, the lines of the closing text and credits as a UnityScript Array kept in the
 * public field; the OnGUI body is empty.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GeneriqueFin : MonoBehaviour {
	/// <summary>
	/// Stays null until GetText runs, then holds one string per line in display order.
	/// </summary>
	public Array text;
    
    public virtual void OnGUI () {
	}
    
    public virtual void GetText () {
		// Each call starts a fresh Array, so calling GetText twice replaces the lines rather than
		// appending a second copy.
		text = new Array();
        text.push("Ces maudits villageois...\n");
        text.push("                 Je me vengerai...\n");
        // Empty strings act as blank spacer lines between blocks.
        text.push("");
        text.push("Fin ?");
        text.push("");
		text.push("Song of the Myrne: What Lies Beneath");
		text.push("Créé par Dortadex");
		text.push("");
		// The embedded "\n\n" adds extra vertical space after section headings.
		text.push("~ Merci à : ~\n\n");
        text.push("* Audio *\n\n");
        text.push("Paul Martin pour la musique des auberges");
		text.push("Daniel Moore (SoundSmith) (soundsmith.example) pour le son de montée de niveaux");
		text.push("FlameFoley (http://www.freesound.org/people/FlameFoley/) pour le son des flammes");
        text.push("* Visuels *\n\n");
        text.push("Pixelforge pour le style graphique et divers assets: http://pixelforge.example/");
        text.push("Bruno Lefort pour les artworks et les images de l'arbre de talent");
        text.push("IconCrafter pour les icones de la fiche de personnage: http://findicons.com/pack/286/legendora");
        text.push("bookartist pour l'image de livre: http://bookartist.example/art/Pixel-Book-63123338");
        text.push("Jack Hill (jackh) pour ses \"splatters\": http://opengameart.org/content/splatter-pack");
        text.push("* Divers *\n\n");
        text.push("Le Normand (Antoine) pour le soutient, les idées, les beta tests et la traduction des dialogues");
        text.push("cInput qui gère le binding des touches");
        text.push("Levelor (Marc) pour l'éditeur de niveaux et pour m'avoir servi de cobaye pour les tests^^");
        text.push("Mes fidèles betas testeurs (mention spéciale à Rémi) :)");
        // A line made only of newlines pushes the final line further down.
        text.push("\n\n\n\n");
        text.push("Aucun lapin n'a été maltraité durant la création de ce jeu");
    }
}
