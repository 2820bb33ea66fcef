/*
 * Runs a character's branching conversation one frame at a time, in French or English. Update
 * checks whether the dialogue component is shown and, based on a stored language setting, runs
 * Dialogue or DialogueEn. Each of these reads the component's blocDisplayed number, hands it that
 * block's lines and choice labels, and on Return or keypad Enter reads the chosen index. It then
 * moves to another block with Jump or closes the conversation with End. The player's switches,
 * inventory and language are captured in OnTriggerEnter, so the player must enter the trigger
 * before a shown dialogue can run. Switch checks decide which choices appear, and some blocks add
 * a quest, end it, or give an item.
 */
using UnityEngine;
using System;

[Serializable]
public class CookAcademie : MonoBehaviour
{
	/// <summary>
	/// Switch store taken from the player's root object in OnTriggerEnter; it stays null until the
	/// player has entered the trigger. Every block reads it to decide which choices to offer.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// Dialogue component on the same GameObject, fetched in Start. Its blocDisplayed value is the
	/// current block number, which this class both reads and writes through Jump and End.
	/// </summary>
	private PNJDialogue scriptPNJDial;

	/// <summary>
	/// Player inventory, taken from the same root object as Switches; block 205 adds the storeroom
	/// key to it.
	/// </summary>
	private Inventory Inventaire;

	/// <summary>
	/// Lines for the current block. Each block pushes two lines, passes the array to Text, then
	/// replaces it with a new empty array, so the next frame does not append to the same lines
	/// again.
	/// </summary>
	private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
	/// <summary>
	/// Index returned by ValidateChoice. Each block compares it with the indices of the labels it
	/// placed in choices.
	/// </summary>
	private int choixFait = 0;
	/// <summary>
	/// Public, so it can be set in the Inspector. ClearArrays uses its current value to size
	/// choices each time it runs.
	/// </summary>
	public int numberOfChoicesMax = 3;
	/// <summary>
	/// Choice labels for the current block; a slot a block does not fill keeps whatever ClearArrays
	/// last put there.
	/// </summary>
	private string[] choices;
	private string[] choicesEn;
	/// <summary>
	/// 1 selects the French dialogue; any other value, including the PlayerPrefs default of 0,
	/// selects English.
	/// </summary>
	private int language;

	/// <summary>
	/// Both arrays are sized here from the field initializer's value of 3, before any Inspector
	/// value is applied; ClearArrays later resizes choices with the current value.
	/// </summary>
	public CookAcademie()
	{
	choices = new string[numberOfChoicesMax];
	choicesEn = new string[numberOfChoicesMax];
	}

	public virtual void Start()
	{
	// Looked up by type name, and the as-cast yields null if no such component is on this object.
	scriptPNJDial = gameObject.GetComponent("PNJDialogue") as PNJDialogue;
	}

	public virtual void Update()
	{
	// Runs every frame while the dialogue is shown, so the active block rebuilds its text and
	// choices each frame until a key press changes the block.
	if (scriptPNJDial.displayed) {
	if (language == 1) {
	Dialogue();
	} else {
	DialogueEn();
	}
	}
	}

	/// <summary>
	/// French conversation. Block 0 is the entry point; 100 covers Jimmy; 200 to 205 lead from the
	/// stew to the rat quest and the key; 300 is the offer of help and rejoins 203; 400 and 401 are
	/// the follow-up after the key; 500 answers the cap question.
	/// </summary>
	public virtual void Dialogue()
	{
	if (0 == scriptPNJDial.blocDisplayed) {
	// The order of the tests matters: both switches first, then each one alone, then neither. The
	// same index therefore leads to different blocks. With both switches set, index 2 goes to 200
	// and index 3 to 500; with only jimmyStory set, index 2 goes to 500.
	if (Switches.HasSwitch ("jimmyStory") && Switches.HasSwitch ("ragoutPasBon")) {
	textLine.Push("Salut ! C'est rare d'avoir de la visite ici.");
	textLine.Push("Qu'est-ce que vous voulez ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Je passais, c'est tout";
	choices[1] = "Qu'est-ce que tu peux me dire à propos de Jimmy?";
	choices[2] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
	if (Switches.HasSwitch ("casquetteJimmyFound")) {
	// Grows choices to at least four slots so index 3 can be written. With numberOfChoicesMax at 3
	// the length becomes 4, and Math.Max leaves a larger array as it is. ClearArrays puts the
	// length back to numberOfChoicesMax after a confirm.
	Array.Resize(ref choices, Math.Max(choices.Length, 4));
	choices[3] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
	}
	scriptPNJDial.Choice(choices);
	// GetKeyDown is true only on the frame the key goes down, so a held key confirms one choice,
	// not one per frame.
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	// Cleared before branching, so the block reached through Jump starts its first frame with
	// empty choice slots.
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(100);
	} else if (2 == choixFait) {
	Jump(200);
	} else if (3 == choixFait) {
	Jump(500);
	}
	}

	} else if (Switches.HasSwitch ("jimmyStory")) {
	textLine.Push("Salut ! C'est rare d'avoir de la visite ici.");
	textLine.Push("Qu'est-ce que vous voulez ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Je passais, c'est tout";
	choices[1] = "Qu'est-ce que tu peux me dire à propos de Jimmy?";
	if (Switches.HasSwitch ("casquetteJimmyFound")) {
	choices[2] = "Qu'est-ce que la casquette de Jimmy faisait dans la réserve ?";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(100);
	} else if (2 == choixFait) {
	Jump(500);
	}
	}

	} else if (Switches.HasSwitch ("ragoutPasBon")) {
	textLine.Push("Salut ! C'est rare d'avoir de la visite ici.");
	textLine.Push("Qu'est-ce que vous voulez ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Je passais, c'est tout";
	choices[1] = "Il parrait que le ragoût d'aujourd'hui a un goût bizarre";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(200);
	}
	}

	} else {
	textLine.Push("Salut ! C'est rare d'avoir de la visite ici.");
	textLine.Push("Qu'est-ce que vous voulez ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Je passais, c'est tout";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	}
	} else if (100 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Il a eu un accident je crois. J'ai pas trop suivi l'histoire.");
	textLine.Push("C'est plutot mort par-ici tu vois. Puis y'a pas mal de boulot donc on a pas le temps de suivre les nouvelles.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Ok, je te laisse travailler alors";
	// The offer to help appears only while the rat is alive. Once it is killed, index 1 has no
	// label, and the branch to 300 cannot be reached through this path.
	if (!Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[1] = "Je peux aider?";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(300);
	}
	}

	} else if (200 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Ca m'étonnes pas, la viande qu'on nous a amené était pleine de boue !");
	textLine.Push("Pour être tout à fait honnête, on en a jeté une bonne partie dans la forêt.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Pleine de boue?";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(201);
	}
	}

	} else if (201 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Ouais, on a même trouvé une casquette dedans !");
	textLine.Push("Tu le crois ça?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	// Asking to see the cap is offered only while the rat is alive; choosing it at index 1
	// continues to block 202.
	if (!Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[1] = "Je peux voir cette casquette?";
	}
	choices[0] = "Bizarre. Bon, je te laisse travailler";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (1 == choixFait) {
	Jump(202);
	} else if (0 == choixFait) {
	End(0);
	}
	}

	} else if (202 == scriptPNJDial.blocDisplayed) {
	textLine.Push("*Il baisse la voix*");
	textLine.Push("Hum, c'est que, tu vois, elle est dans la réserve... Et y'a comme un petit problème...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Et comme d'hab ça me retombe dessus, non merci. Salut !";
	choices[1] = "J'écoute";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(203);
	}
	}

	} else if (203 == scriptPNJDial.blocDisplayed) {
	textLine.Push("J'ai laissé entrer un rat dans la réserve par accident.");
	textLine.Push("J'ai pas encore osé le dire au chef, et j'ai super peur des rongeurs...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "...";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// Runs on every confirm in this block, before the choice is read, so the quest is added as
	// soon as the player acknowledges the confession.
	Switches.AddQuest("ratAcademie");
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(204);
	}
	}

	} else if (204 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Tu peux t'en débarasser pour moi?");
	textLine.Push("Tu pourras te servir dans la réserve... Avec modération bien-sûr.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "[Mentir] Bien entendu";
	choices[1] = "Ok, je vais m'en charger";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	// Both answers lead to block 205; the lie label changes only what the player reads.
	if (0 == choixFait) {
	Jump(205);
	} else if (1 == choixFait) {
	Jump(205);
	}
	}

	} else if (205 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Super. Tiens, voila la clé de la réserve.");
	textLine.Push("C'est la pièce en face.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "C'est noté";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// The key is added on confirm. End(400) then closes the dialogue and stores block 400, so the
	// next conversation opens at the follow-up instead of block 0.
	Inventaire.AjouterObjet ("cléRéserveAcad");
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(400);
	}
	}

	} else if (300 == scriptPNJDial.blocDisplayed) {
	textLine.Push("*Il baisse la voix*");
	textLine.Push("Oui, tu vois, j'ai fait une petite bourde l'autre jour...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Je t'écoute";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(203);
	}
	}

	} else if (400 == scriptPNJDial.blocDisplayed) {
	textLine.Push("[Tout bas] Alors? Tu as réglé le problème?");
	textLine.Push("Il me fait trop peur ce rat");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	// The single label at index 0 depends on whether the rat has been killed, and the branch below
	// tests the same switch again to pick the matching result.
	if (Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[0] = "C'est bon, le rat est mort !";
	} else {
	choices[0] = "Pas encore";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	// If the rat is dead, index 0 continues to 401. Otherwise the dialogue closes and keeps block
	// 400, so the player is asked again next time.
	if (Switches.HasSwitch ("ratCuisineAcadKilled")) {
	if (0 == choixFait) {
	Jump(401);
	}
	} else if (0 == choixFait) {
	End(400);
	}
	}

	} else if (401 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Moins fort... Le chef va t'entendre...");
	textLine.Push("Merci en tout cas. Sers toi dans la réserve si ce n'est déja fait.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Merci. A la prochaine";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// EndOfQuest is run as a coroutine on this MonoBehaviour. End(0) then sends the next
	// conversation back to the entry block.
	StartCoroutine (Switches.EndOfQuest ("ratAcademie"));
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	} else if (500 == scriptPNJDial.blocDisplayed) {
	textLine.Push("J'en sais rien du tout.");
	textLine.Push("Demande au chef peut-être, mais je crois pas qu'il en sache plus.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Merci. A la prochaine";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	} else if (2000 == scriptPNJDial.blocDisplayed) {
	// Block 2000 shows a fixed error message with one acknowledgment choice, which closes the
	// dialogue and resets it to block 0.
	textLine[0] = "### Erreur dans le dialogue ###";
	textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
	scriptPNJDial.Text(textLine);
	choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}

	}

	// This sits outside the key check, so the warning is logged on every frame this block is
	// shown.
	Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	} else {
	// Catches any block number not handled above and shows the same error message; the warning
	// below includes the unknown number.
	textLine[0] = "### Erreur dans le dialogue ###";
	textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
	scriptPNJDial.Text(textLine);
	choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}

	}

	Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}
	}

	/// <summary>
	/// English counterpart of Dialogue. It uses the same block numbers, switch tests, choice
	/// indices and side effects, so any change to the flow must be made in both methods. Blocks
	/// 2000 and the final fallback keep the French error text.
	/// </summary>
	public virtual void DialogueEn()
	{
	if (0 == scriptPNJDial.blocDisplayed) {
	// Same order of switch tests as the French entry block; the indices map to the same blocks,
	// with 2 going to 200 and 3 to 500 when both switches are set.
	if (Switches.HasSwitch ("jimmyStory") && Switches.HasSwitch ("ragoutPasBon")) {
	textLine.Push("Hi ! It's rare to have a visit down here.");
	textLine.Push("What do you want ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "I was just passing";
	choices[1] = "What can you tell me about Jimmy?";
	choices[2] = "I heard today's stew tastes weird";
	if (Switches.HasSwitch ("casquetteJimmyFound")) {
	// Same growth to at least four slots as the French version, so the cap question fits at index
	// 3.
	Array.Resize(ref choices, Math.Max(choices.Length, 4));
	choices[3] = "What was Jimmy's cap doing in the stockpile ?";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(100);
	} else if (2 == choixFait) {
	Jump(200);
	} else if (3 == choixFait) {
	Jump(500);
	}
	}

	} else if (Switches.HasSwitch ("jimmyStory")) {
	textLine.Push("Hi ! It's rare to have a visit down here.");
	textLine.Push("What do you want ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "I was just passing";
	choices[1] = "What can you tell me about Jimmy?";
	if (Switches.HasSwitch ("casquetteJimmyFound")) {
	choices[2] = "What was Jimmy's cap doing in the stockpile ?";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(100);
	} else if (2 == choixFait) {
	Jump(500);
	}
	}

	} else if (Switches.HasSwitch ("ragoutPasBon")) {
	textLine.Push("Hi ! It's rare to have a visit down here.");
	textLine.Push("What do you want ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "I was just passing";
	choices[1] = "I heard today's stew tastes weird";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(200);
	}
	}

	} else {
	textLine.Push("Hi ! It's rare to have a visit down here.");
	textLine.Push("What do you want ?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "I was just passing";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	}
	} else if (100 == scriptPNJDial.blocDisplayed) {
	textLine.Push("He had an accident I think. I have not really followed the story.");
	textLine.Push("This place is rather dead you see. And there's a lot of work to do so we don't have time to follow the news.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Ok, I let you work then";
	if (!Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[1] = "Can I help?";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(300);
	}
	}

	} else if (200 == scriptPNJDial.blocDisplayed) {
	textLine.Push("I'm not surprised, the meat that's been led to us was all muddy !");
	textLine.Push("To be honest, we dropped a big part of it in the forest.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "All muddy?";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(201);
	}
	}

	} else if (201 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Yes, we even found a cap in it !");
	textLine.Push("Can you believe it?");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	if (!Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[1] = "Can I see this cap?";
	}
	choices[0] = "Weird. Well, I let you to your work";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (1 == choixFait) {
	Jump(202);
	} else if (0 == choixFait) {
	End(0);
	}
	}

	} else if (202 == scriptPNJDial.blocDisplayed) {
	textLine.Push("*He lowered his voice*");
	textLine.Push("Hum, it's that, you see, it's in the stockpile... And there's a little problem...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "And as usual it all falls back on me, no, thanks. Bye !";
	choices[1] = "I'm listening";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	} else if (1 == choixFait) {
	Jump(203);
	}
	}

	} else if (203 == scriptPNJDial.blocDisplayed) {
	textLine.Push("I accidentally let a rat enter the stockpile.");
	textLine.Push("I didn't dare telling it to the chef yet, and I'm so afraid of rodents...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "...";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// Adds the quest on confirm, as in the French confession block.
	Switches.AddQuest("ratAcademie");
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(204);
	}
	}

	} else if (204 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Could you get rid of it for me?");
	textLine.Push("You can take all you want in the stockpile... with moderation of course.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "[Lie] Of course";
	choices[1] = "Right, I'll do it";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(205);
	} else if (1 == choixFait) {
	Jump(205);
	}
	}

	} else if (205 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Great ! Here's the key.");
	textLine.Push("It's the opposite room.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Understood";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// Adds the storeroom key, then End(400) makes the next conversation open at the follow-up
	// block.
	Inventaire.AjouterObjet ("cléRéserveAcad");
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(400);
	}
	}

	} else if (300 == scriptPNJDial.blocDisplayed) {
	textLine.Push("*He lowered his voice*");
	textLine.Push("Yes, you see, I made a little mistake the other day...");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "I'm listening";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	Jump(203);
	}
	}

	} else if (400 == scriptPNJDial.blocDisplayed) {
	textLine.Push("[Very low] So? Did you take care of the issue?");
	textLine.Push("I'm so scared of this rat.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	if (Switches.HasSwitch ("ratCuisineAcadKilled")) {
	choices[0] = "It's alright, I killed it !";
	} else {
	choices[0] = "Not yet";
	}
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	// Tests the switch again so that index 0 continues to 401 only when the rat is dead, and
	// otherwise closes at 400.
	if (Switches.HasSwitch ("ratCuisineAcadKilled")) {
	if (0 == choixFait) {
	Jump(401);
	}
	} else if (0 == choixFait) {
	End(400);
	}
	}

	} else if (401 == scriptPNJDial.blocDisplayed) {
	textLine.Push("Lower your voice... The chef's gonna hear you...");
	textLine.Push("But thanks by the way. Take what you want from the stockpile, if it's not already made.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Thanks, bye";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	// Ends the quest through a coroutine before the conversation returns to block 0.
	StartCoroutine (Switches.EndOfQuest ("ratAcademie"));
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	} else if (500 == scriptPNJDial.blocDisplayed) {
	textLine.Push("I don't know.");
	textLine.Push("Ask the chef, maybe he'll know more even if I doubt it.");
	scriptPNJDial.Text(textLine);
	textLine = new UnityScript.Lang.Array();
	choices[0] = "Thanks, see you";
	scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}
	}

	} else if (2000 == scriptPNJDial.blocDisplayed) {
	textLine[0] = "### Erreur dans le dialogue ###";
	textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
	scriptPNJDial.Text(textLine);
	choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}

	}

	Debug.LogWarning(name + ".js | Un choix n'est pas assigné");
	} else {
	textLine[0] = "### Erreur dans le dialogue ###";
	textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
	scriptPNJDial.Text(textLine);
	choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)"; scriptPNJDial.Choice(choices);
	if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
	choixFait = scriptPNJDial.ValidateChoice();
	ClearArrays();
	if (0 == choixFait) {
	End(0);
	}

	}

	Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
	}
	}

	/// <summary>
	/// Replaces choices with a new array of numberOfChoicesMax slots, which undoes any growth to
	/// four slots. It fills each slot with String.Empty so labels from the previous block do not
	/// carry over.
	/// </summary>
	public virtual void ClearArrays()
	{
	choices = new string[numberOfChoicesMax];
	textLine = new UnityScript.Lang.Array();
	for (int i = 0; i < choices.Length; i++) {
	choices[i] = String.Empty;
	}
	for (int j = 0; j < textLine.length; j++) {
	textLine[j] = String.Empty;
	}
	}

	/// <summary>
	/// Only changes the block number. The dialogue stays open, and the next Update shows the new
	/// block.
	/// </summary>
	public virtual void Jump(int nextHop)
	{
	scriptPNJDial.blocDisplayed = nextHop;
	}

	/// <summary>
	/// Starts the component's hide coroutine, stores the block the next conversation will open at
	/// (0 for the entry block, 400 for the rat follow-up), and clears the arrays.
	/// </summary>
	public virtual void End(int nextHop)
	{
	StartCoroutine(scriptPNJDial.Display(false));
	scriptPNJDial.blocDisplayed = nextHop;
	ClearArrays();
	}

	/// <summary>
	/// Only a collider whose root object is tagged Player is accepted. The switch store and
	/// inventory are read from that root object.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
	if (col.transform.root.tag == "Player") {
	Switches = col.transform.root.GetComponent("Switches") as Switches;
	Inventaire = col.transform.root.GetComponent("Inventory") as Inventory;
	// Read again on each entry, so a language change takes effect the next time the player enters
	// the trigger; a missing key gives 0, which selects English.
	language = PlayerPrefs.GetInt("Language", 0);
	}
	}
}
