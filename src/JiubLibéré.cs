/*
 * Runs one NPC's branching conversation as a set of numbered blocks, using the PNJDialogue
 * component on the same object as the shared state. Each frame that the dialogue is shown, Update
 * calls Dialogue, which picks the block for scriptPNJDial.blocDisplayed. That block pushes its
 * lines and choices, hands them to PNJDialogue, then waits for Enter to read the chosen index.
 * Jump moves to another block while the window stays open. End hides the window, records where the
 * next conversation starts, and saves. Player references come either from Start or from
 * OnTriggerEnter, and blocks that test switches need one of those to have run first.
 */
using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Expects PNJDialogue and PNJ on the same GameObject, since Start fetches both by type name and
/// every dialogue block dereferences scriptPNJDial.
/// </summary>
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/JiubLibéré")]
public class JiubLibéré : MonoBehaviour
{
	/// <summary>
	/// Player component, filled in by Start or OnTriggerEnter; block 24 reads it to test the
	/// "stuffRempartRetrouvé" switch, so it must be set before that block is shown.
	/// </summary>
	Switches Switches;
	/// <summary>
	/// Holds the conversation state: displayed gates Dialogue and blocDisplayed selects the block;
	/// it also renders text and reports the chosen index.
	/// </summary>
	PNJDialogue scriptPNJDial;
	/// <summary>
	/// NPC component used by the closing of block 7 and by the faction, name and attack helpers.
	/// </summary>
	PNJ scriptPNJ;
	StatsPlayer scriptStatsPlayer;
	Inventory Inventaire;
	
	//Text to display
	Array textLine = new Array();
	/// <summary>
	/// English counterparts of textLine and choices, passed to PNJDialogue instead of the French
	/// arrays whenever language is not 1.
	/// </summary>
	Array textLineEn = new Array();
	/// <summary>
	/// Index returned by ValidateChoice, where 0 is the first choice pushed in the current block.
	/// </summary>
	int choixFait;
	/// <summary>
	/// Slot count for the choice arrays that ClearArrays rebuilds, 4 unless set in the inspector.
	/// </summary>
	public int numberOfChoicesMax = 4;
	Array choices = new Array();
	Array choicesEn = new Array();
	/// <summary>
	/// Read from PlayerPrefs key "Language" with default 0; only the value 1 selects the French
	/// arrays.
	/// </summary>
	int language;
	

	//Variables générales propres à l'objet
	string playerName;
	/// <summary>
	/// These three flags are read only by VerifyClass, which disables this component for the
	/// matching class.
	/// </summary>
	public bool disableIfMage;
	public bool disableIfArcher;
	public bool disableIfKnight;
	int playerClass;
	
	/// <summary>
	/// Fetches player data at startup only when the dialogue opens right away, because otherwise
	/// the player is not in range yet and OnTriggerEnter does the same lookup later.
	/// </summary>
	public void Start ()
	{
		scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
		scriptPNJ = (PNJ)GetComponent("PNJ");
		// Without displayRightAway, Switches stays null until the player enters the trigger.
		if(scriptPNJDial.displayRightAway)
		{
			GameObject thisPlayer = GameObject.FindWithTag("Player");
			playerName = ((StatsPlayer)thisPlayer.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)thisPlayer.GetComponent("Switches");
			Inventaire = (Inventory)thisPlayer.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)thisPlayer.GetComponent("StatsPlayer");
			// Falls back to 0 when the key was never saved, which selects the English arrays.
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}

	/// <summary>
	/// Dialogue runs every frame while the window is displayed, so each block rebuilds its text
	/// every frame and polls Enter every frame.
	/// </summary>
	public void Update ()
	{
		if (scriptPNJDial.displayed) Dialogue ();
	}
	
	/// <summary>
	/// Dispatches on blocDisplayed through one else-if chain. Each block pushes its two lines and
	/// its choices, passes the arrays matching language to PNJDialogue, and replaces those arrays.
	/// It then acts only on the frame Enter is pressed. The comment after each choice names the
	/// block that index leads to, and a Jump takes effect on the next frame.
	/// </summary>
	public void Dialogue()
	{
//////////////////////////////////AVANT LA QUEST////////////////////////////////////////////

if (scriptPNJDial.blocDisplayed == 0)
{
// Block 0 is the first thing shown, because ClearArrays and the resets of the previous frame leave
// these arrays empty before the pushes.
textLine.Push("Pfiouuu... Vous avez réussi !");
textLine.Push("On ferait mieux de bouger, et vite !");
choices.Push("Attendez !"); //1

textLineEn.Push("");
textLineEn.Push("");


// Only the arrays sent to PNJDialogue are reset in each branch, so the other language's arrays
// keep growing until the next ClearArrays.
if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	// The arrays are replaced right after being passed so that the next frame's Push starts from
	// an empty list; without this, the second frame would show four lines instead of two.
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

// GetKeyDown is true only on the frame of the press, so one press validates exactly one choice
// even though this code runs every frame.
if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	// The index counts choices in push order, so reordering the Push calls above changes which
	// Jump each index reaches.
	choixFait = scriptPNJDial.ValidateChoice();
	// Cleared before the jump so that the next block pushes into fresh arrays and no stale choice
	// slots stay filled.
	ClearArrays();
	if (choixFait == 0) Jump(1);
}
	}//END 0

else if (scriptPNJDial.blocDisplayed == 1) 
{
// Block 1 offers two choices: index 0 goes to block 2 and index 1 skips straight to block 3.
textLine.Push("Que se passe-t-il ?");
textLine.Push("Faites vite s'il vous plait !");
choices.Push("J'ai un caillou dans ma chaussure !"); //2
choices.Push("Bon, ça attendra alors. Où est-ce qu'on va ?"); //3

textLineEn.Push("");
textLineEn.Push("");

if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(2);
	// Example: the player highlights the second choice, ValidateChoice returns 1, and the next
	// frame draws block 3.
	if (choixFait == 1) Jump(3);
}
}//END 1

else if (scriptPNJDial.blocDisplayed == 2) 
{
// Block 2 is a side branch that rejoins the main path at block 3.
textLine.Push("Mais...");
textLine.Push("Et vous avez réussi a sortir en vie ?! Incroyable...");
choices.Push("Bon, ça va. Ca attendra. Où est-ce qu'on va ?"); //3

textLineEn.Push("");
textLineEn.Push("");

if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(3);
}
}//END 2

else if (scriptPNJDial.blocDisplayed == 3) 
{
// Block 3 leads only to block 4 and takes no side branches.
textLine.Push("Chez moi. C'est une des maisons juste au Sud-Est d'ici, tout près.");
textLine.Push("Vous ne pouvez pas la manquer avec l'Oeil de la Justice paint au-dessus de la porte.");
choices.Push("L'Oeil de la Justice ?"); //4

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(4);
}
}//END 3

else if (scriptPNJDial.blocDisplayed == 4) 
{
// Block 4 leads on to block 5 through a single choice.
textLine.Push("Ah... C'est vrai...");
textLine.Push("J'oublie tout le temps que vous vivez dans un monde bien différent du notre, si je puis dire.");
choices.Push("..."); //5

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(5);
}
}//END 4

else if (scriptPNJDial.blocDisplayed == 5) 
{
// The push order here is the reverse of the target numbers: index 0 goes to block 7 and index 1 to
// block 6.
textLine.Push("L'Oeil de la Justice. C'est un symbole bleu en forme d'oeil.");
textLine.Push("Il représente l'Ordre qui dirige le monde d'en-dessous.");
choices.Push("Un oeil, d'accord, j'en sais assez"); //7
choices.Push("Vous l'avez peint au-dessus de votre porte ?"); //6

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(7);
	if (choixFait == 1) Jump(6);
}
}//END 5

else if (scriptPNJDial.blocDisplayed == 6) 
{
// Block 6 is the detour taken from block 5, and it rejoins at block 7.
textLine.Push("Ah ah, moi ? Non. Les gardes font ça lorsqu'ils arrêtent quelqu'un.");
textLine.Push("C'est un moyen de rappeller aux autres citoyens que l'Ordre les tient à l'oeil.");
choices.Push("D'accord"); //7

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(7);
}
}//END 6

else if (scriptPNJDial.blocDisplayed == 7) 
{
// Block 7 closes the first conversation instead of jumping.
textLine.Push("Bon ! On ferais mieux de se dépêcher.");
textLine.Push(" Si on nous voit traîner ici, c'est la fin.");
choices.Push("D'accord, en avant !"); //8

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0)
	{
		// The NPC is sent off screen to the right before the dialogue closes, with these arguments
		// passed to LeaveScreen as they stand.
		scriptPNJ.LeaveScreen("Right", 805, -85);
		// Uses End rather than Jump, so the window closes and the next time this NPC's dialogue
		// opens it starts at block 8.
		End(8);
	}
}
}//END 7

else if (scriptPNJDial.blocDisplayed == 8) 
{
// Block 8 starts the second conversation, opened after block 7 has ended.
textLine.Push("Bien.");
textLine.Push("On va pouvoir passer aux choses sérieuses !");
choices.Push("En effet, ce maudit caillou m'a fait mal au pied pendant tout le chemin !"); //9

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(9);
}
}//END 8

else if (scriptPNJDial.blocDisplayed == 9) 
{
// Index 0 goes to block 16 and skips block 10, while index 1 goes to block 10; both paths later
// reach block 12.
textLine.Push("Hein ?! Mais je ne vous parle pas d'un caillou coincé dans votre chaussure !");
textLine.Push("Je parle de la révolution !");
choices.Push("D'accord"); //16
choices.Push("Heu... Quoi ?!"); //10

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(16);
	if (choixFait == 1) Jump(10);
}
}//END 9

else if (scriptPNJDial.blocDisplayed == 10) 
{
// Block 10 offers index 0 to block 12 and index 1 to block 11.
textLine.Push("La révolution. Ce n'est pas pour rien si le Myrne vous a mis sur mon chemin.");
textLine.Push("Bon, la première étape, ça va être de récupérer votre équipement...");
choices.Push("Ah ! Ah oui, alors ça, ça m'intéresse !"); //12
choices.Push("Vous êtes au courant du transfert vers le dépot ?!"); //11

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(12);
	if (choixFait == 1) Jump(11);
}
}//END 10

else if (scriptPNJDial.blocDisplayed == 11) 
{
// Block 11 rejoins block 12.
textLine.Push("Oui. Quand on crapahute dans les conduits de la prison, on entend beaucoups de choses...");
textLine.Push("Quel port ce directeur, d'ailleurs.");
choices.Push("Heu... oui... oui..."); //12

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(12);
}
}//END 11

else if (scriptPNJDial.blocDisplayed == 12) 
{
// Block 12's second choice leads to block 2000, the error block near the end of this method.
textLine.Push("Le dépot se trouve complètement à l'opposé de la ville.");
textLine.Push("J'ai peur que vous ne parveniez pas vivant jusque là. Surtout sans vos armes et armures.");
choices.Push("Super, ça commence bien..."); //13
choices.Push("Bof, j'ai trouvé mieux depuis... Laissez tomber l'entrepot"); //2000

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(13);
	// Block 2000 shows the error text and closes with End(0), so taking this choice sends the next
	// conversation back to block 0.
	if (choixFait == 1) Jump(2000);
}
}//END 12

else if (scriptPNJDial.blocDisplayed == 13) 
{
// Block 13 leads through 14 and 15 to block 17.
textLine.Push("Mais ne vous en faites pas.");
textLine.Push("J'ai un plan !");
choices.Push("Meilleur que les plans d'Hodlywood j'espère !"); //14

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(14);
}
}//END 13

else if (scriptPNJDial.blocDisplayed == 14) 
{
// Block 14 leads to block 15.
textLine.Push("Hodlywood ?");
textLine.Push("Qui est-ce ?!");
choices.Push("Oh, c'est vrai, vous vivez sous-terre. C'était un chef de bandits, très nul..."); //15

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(15);
}
}//END 14

else if (scriptPNJDial.blocDisplayed == 15) 
{
// Block 15 skips block 16 and goes to block 17.
textLine.Push("D'accord... enfin bon. Voilà mon plan :");
textLine.Push("Vous allez vous faufiler dans l'entrepôt par les égouts.");
choices.Push("Miam !"); //17

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(17);
}
}//END 15


else if (scriptPNJDial.blocDisplayed == 16) 
{
// Block 16 offers the same two choices as block 10, with the same targets: index 0 to 12 and index
// 1 to 11.
textLine.Push("Vous êtes partant, fantastique !");
textLine.Push("La première étape, ça va être de récupérer votre équipement...");
choices.Push("Ah ! Ah oui, alors ça, ça m'intéresse !"); //12
choices.Push("Vous êtes au courant du transfert vers le dépot ?!"); //11

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(12);
	if (choixFait == 1) Jump(11);
}
}//END 16

else if (scriptPNJDial.blocDisplayed == 17) 
{
// Three choices: index 0 goes directly to block 23, while indices 1 and 2 both go to block 18.
textLine.Push("On peux y accèder d'un peu partout dans la ville.");
textLine.Push("Une fois dans les égouts, cherchez la sortie la plus au Sud-Ouest.");
choices.Push("D'accord, je vais faire ça"); //23
choices.Push("Je ne descendrai pas dans les égouts..."); //18
choices.Push("Il n'y aurait pas un autre moyen ?"); //18

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(23);
	if (choixFait == 1) Jump(18);
	if (choixFait == 2) Jump(18);
}
}//END 17

else if (scriptPNJDial.blocDisplayed == 18) 
{
// Block 18 begins the path that avoids the sewers, running through blocks 19 to 22.
textLine.Push("Hmmm... Bon, écoutez.");
textLine.Push("Vous pouvez aussi tenter d'entrer dans l'entrepot par la porte principale...");
choices.Push("Ben voilà, il fallait le dire tout de suite !"); //19

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(19);
}
}//END 18


else if (scriptPNJDial.blocDisplayed == 19) 
{
// Block 19 leads to block 20.
textLine.Push("...mais bien entendu ça va demander un peu plus de préparation.");
textLine.Push("Premièrement il vous faut un masque. J'en ai un dans ce coffre, mais il est en bois.");
choices.Push("C'est quoi le problème ?"); //20

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(20);
}
}//END 19

else if (scriptPNJDial.blocDisplayed == 20) 
{
// Block 20 leads to block 21.
textLine.Push("Oh, rien, rien. C'est juste que ce sont des masques de moindre valeur.");
textLine.Push("Portez-le tant que vous circulerez à Rempart. Ca devrait vous éviter quelques ennuis.");
choices.Push("D'accord !"); //21

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(21);
}
}//END 20


else if (scriptPNJDial.blocDisplayed == 21) 
{
// Block 21 leads to block 22.
textLine.Push("Maintenant, concernant l'entrepot.");
textLine.Push("J'imagine que si vous voulez évitez les égouts, il faudra ruser ou passer en force.");
choices.Push("Voilà des explications claires et précises..."); //22

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(22);
}
}//END 21

else if (scriptPNJDial.blocDisplayed == 22) 
{
// Block 22 rejoins block 23, where the sewer choice of block 17 also ends.
textLine.Push("Ecoutez, c'est vous qui voulez éviter les égouts.");
textLine.Push("Si vous ne voulez pas suivre mon plan, débrouillez-vous !");
choices.Push("Ok, ok..."); //23

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(23);
}
}//END 22

else if (scriptPNJDial.blocDisplayed == 23) 
{
// Block 23 ends the second conversation.
textLine.Push("Bonne chance alors.");
textLine.Push("Revenez me voir quand vous aurez tout ce qu'il vous faut.");
choices.Push("Je n'y manquerai pas"); //24

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	// End(24) makes block 24 the opening block of every later conversation until something else
	// changes blocDisplayed.
	if (choixFait == 0) End(24);
}
	}//END 23

//////////////////////////////////SUITE DE LA QUEST////////////////////////////////////////////

else if (scriptPNJDial.blocDisplayed == 24) 
{
// Block 24 is shown whenever the player comes back: index 0 goes to block 26, and index 1 closes
// the window while keeping block 24 as the starting point.
textLine.Push("Fantastique ! Vous êtes revenu.");
textLine.Push("Prêt a passer à la suite des opérations ?");
choices.Push("Oui !"); //26
choices.Push("Laissez-moi plus de temps"); //END
// The third slot is always filled, with a blank string when the switch is present, so that choice
// indices stay fixed at 0, 1 and 2.
if (!Switches.HasSwitch("stuffRempartRetrouvé")) choices.Push("Non, je n'ai pas encore récupéré mes affaires");//25
else choices.Push(" ");

textLineEn.Push(" ");
textLineEn.Push(" ");
choicesEn.Push(" ");//26
choicesEn.Push(" ");//END


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) Jump(26);
	// Closing with 24 means the same question is asked again on the next talk.
	if (choixFait == 1) End(24);
	// The switch is tested again here because the player may pick the blank third slot. With
	// the switch, that pick jumps back to 24 and the block simply redraws.
	if (choixFait == 2 && !Switches.HasSwitch("stuffRempartRetrouvé")) Jump(25);
	else if (choixFait == 2 && Switches.HasSwitch("stuffRempartRetrouvé")) Jump(24);
}
	}//END 24

else if (scriptPNJDial.blocDisplayed == 25) 
{
// Block 25 repeats where the gear is and then closes back to block 24.
textLine.Push("D'accord. Elles doivent se trouver à l'entrepôt, au Sud-Ouest de Rempart.");
textLine.Push("Vous pouvez y accéder directement ou faire une entrée plus discrète par les égouts.");
choices.Push("D'accord"); //END

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) End(24);
}
	}//END 25

else if (scriptPNJDial.blocDisplayed == 26) 
{
// Block 26 ends with End(26), so once reached it stays the opening block.
textLine.Push("* Suite de la quête *");
textLine.Push("");
choices.Push("End()"); //END

textLineEn.Push("");
textLineEn.Push("");


if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
	textLine = new Array(); 
	choices = new Array(); 
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
	textLineEn = new Array(); 
	choicesEn = new Array(); 
}

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) End(26);
}
	}//END 26

//////////////////////////////////DIALOGUES DE DEV////////////////////////////////////////////
else if (scriptPNJDial.blocDisplayed == 2000) //Dials de développement
{
// ClearArrays runs first so that the fixed slots below are written into fresh arrays; these slots
// are set by index instead of Push.
ClearArrays();
textLine[0] = "### Erreur dans le dialogue ###";
textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; //END
choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)"; //END

textLineEn[0] = "### Error in the dialogue ###";
textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)"; //END
choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)"; //END

if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
}
	// Only textLine is replaced after display here.
	textLine = new Array(); 

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	// Both choices close with End(0), so the next conversation restarts at block 0.
	if (choixFait == 0) End(0);
	else if (choixFait == 1)
	{
		// print writes to the Unity console, which is where the second choice sends its message.
		print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
		End(0);
	}
}

// Because Dialogue runs from Update, this warning is logged on every frame that block 2000 stays
// displayed.
Debug.LogWarning(this.name+".js | Un choix n'est pas assigné");
	}//END 2000
else //Dials par defaut si pas d'autres dials trouvés
{
// Catches any blocDisplayed value that has no block above, for example 27 or a negative number.
ClearArrays();
textLine[0] = "### Erreur dans le dialogue ###";
textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game.example ###";
choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; //END
choices[1] = "Mais c'est moi le dev ! Met moi les infos en console s'il te plait ;)"; //END

textLineEn[0] = "### Error in the dialogue ###";
textLineEn[1] = "### Thanks to feed back to the dev: dev@game.example ###";
choicesEn[0] = "Ok, and I'll detail a maximum the problem (place, NPC concerned,...)"; //END
choicesEn[1] = "But, I'm the dev ! Give me the infos in the console please ;)"; //END

if (language == 1)
{
	scriptPNJDial.Text (textLine);
	scriptPNJDial.Choice (choices);
}
else
{
	scriptPNJDial.Text (textLineEn);
	scriptPNJDial.Choice (choicesEn);
}
	textLine = new Array(); 

if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))
{
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (choixFait == 0) End(0);
	else if (choixFait == 1)
	{
		print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
		End(0);
	}
}

// The block number is included so the console shows which value had no block.
Debug.LogWarning(this.name+".js | Le bloc de texte "+scriptPNJDial.blocDisplayed+" n'existe pas");
}//END ELSE ### ERREUR ###
}	
	
	/// <summary>
	/// Rebuilds both choice arrays with numberOfChoicesMax slots, 4 by default, and both text
	/// arrays as new empty arrays, then fills the French choice slots with String.Empty. It runs
	/// after every validated choice and inside End, so no block starts with the previous block's
	/// data.
	/// </summary>
	public void ClearArrays()
	{	
		choices = new string[numberOfChoicesMax]; 
		choicesEn = new string[numberOfChoicesMax]; 
		textLine = new Array(); 
		textLineEn = new Array(); 
		
		for(int i=0; i < choices.length; i++)
		choices[i] = String.Empty;
		
    		for(int u=0; u < textLine.length; u++)
		textLine[u] = String.Empty;
	}




	
//Fonctions a appeller d'une quete pour aller directement à une ligne.
	public void Jump(int nextHop)
	{
		// Changes only the block number: the window stays open and the new block is drawn on the
		// next Update.
		scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// End works in this order: it starts the hide coroutine, stores nextHop as the block for the
	/// next opening, clears the arrays, and calls Save last, after blocDisplayed already holds
	/// nextHop.
	/// </summary>
	public void End(int nextHop)
	{
		StartCoroutine(scriptPNJDial.Display(false));
		scriptPNJDial.blocDisplayed = nextHop;
		ClearArrays();
		scriptPNJDial.Save();
	}

	/// <summary>
	/// Marks the NPC hostile and passes the object tagged "Player" to the AddToEnemies coroutine.
	/// </summary>
	public void AttackPlayer ()
	{
		scriptPNJ.hatePlayer = true;
		GameObject playerPos = GameObject.FindWithTag("Player");
		StartCoroutine(scriptPNJ.AddToEnemies(playerPos));
	}

	//ChangeFactions
	public void ChangeFaction(string faction)
	{			
		//Tous à false
		scriptPNJ.npcFaction = false;
		scriptPNJ.madNPCFaction = false;
		scriptPNJ.evilNPCFaction = false;
		scriptPNJ.monsterFaction = false;
		scriptPNJ.passiveMonsterFaction = false;
		
			// All five faction flags are false at this point, so at most one ends up true; the
			// comparison is exact, so a string matching none of these, such as "Monster", leaves
			// the NPC with no faction.
			if(faction == "NPC") scriptPNJ.npcFaction = true;
		
		else if(faction == "madNPC") scriptPNJ.madNPCFaction = true;
		
		else	if(faction == "evilNPC") 
				{
					// Hostile factions also disable PNJDialogue, and its displayed flag then stops
					// driving this component's Update.
					scriptPNJ.evilNPCFaction = true;
					//Empèche d'invoquer un dialogue quand on click dessus
					scriptPNJDial.enabled = false;
				}
		
		else	if(faction == "monster") 
				{
					scriptPNJ.monsterFaction = true;
					//Empèche d'invoquer un dialogue quand on click dessus
					scriptPNJDial.enabled = false;
				}
		
		else	if(faction == "passiveMonster") scriptPNJ.passiveMonsterFaction = true;
	}

	//ChangeName
	public void ChangeName(string newName, string newNameEn)
	{			
			// Both language names are stored on PNJ before the dialogue's own name is compared.
			scriptPNJ.nameOf = newName;
			scriptPNJ.nameOfEn = newNameEn;
			// The name label is moved and reread only when the name PNJDialogue currently holds
			// matches neither new name.
			if(scriptPNJDial.nameOf != newName && scriptPNJDial.nameOf != newNameEn)
			{
				scriptPNJDial.ChangeNamePosition();
				scriptPNJDial.GetName();
			}
	}
	
	
		//Change la langue en fonction des choix du menu option
	public void OnMouseDown ()
	{
		// Reloads the language on each click, so a change made in the options menu applies the
		// next time the NPC is clicked.
		language = PlayerPrefs.GetInt("Language", 0);
	}
	
//Recupère les infos du joueur uniquement si l'objet entre dans la trigger
	public void OnTriggerEnter (Collider col)
	{	
			//[Recupère le nom du joueur pour des fonctions]
		if(col.transform.root.tag == "Player")
		{
			// The root's tag is tested, so a collider on any child of the player object also
			// counts.
			GameObject thisPlayer = col.transform.root.gameObject;
			playerName = ((StatsPlayer)thisPlayer.GetComponent("StatsPlayer")).playerName;
			Switches = (Switches)thisPlayer.GetComponent("Switches");
			Inventaire = (Inventory)thisPlayer.GetComponent("Inventory");
			scriptStatsPlayer = (StatsPlayer)thisPlayer.GetComponent("StatsPlayer");
			language = PlayerPrefs.GetInt("Language", 0);
		}
	}
	
	//Verifie la classe du joueur
	public void VerifyClass (int classeJoueur)
	{
		// Class 0 is checked against the mage flag, 1 against archer and 2 against knight;
		// disabling this component stops Update, so Dialogue no longer runs, and any other class
		// value changes nothing here.
		if(classeJoueur == 0 && disableIfMage) this.enabled = false;
		else if(classeJoueur == 1 && disableIfArcher) this.enabled = false;
		else if(classeJoueur == 2 && disableIfKnight) this.enabled = false;
		
		// The class is stored even when the component has just been disabled.
		playerClass = classeJoueur;
	}
}
