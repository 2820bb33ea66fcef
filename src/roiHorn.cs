/*
 * Runs one character's branching conversation, one frame at a time, under Unity. Update calls
 * Dialogue while the sibling PNJDialogue reports the box as shown. Dialogue reads
 * PNJDialogue.blocDisplayed as the current node, pushes French and English lines and choices into
 * four arrays, and passes the current language's pair to PNJDialogue.Text and Choice. When Enter
 * is pressed, the index from ValidateChoice picks the next step: Jump changes node while the box
 * stays open, and End closes the box, stores the node to open on next time and saves. Player
 * components and the language setting are cached in Start or on trigger entry, before the
 * quest-accepting node needs them.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
[AddComponentMenu("Scripts/- Dialogues/roiHorn")]
public class roiHorn : MonoBehaviour
{
    /// <summary>
    /// The player's Switches component. The quest-accepting node registers the quest on it, so it
    /// must be cached before that choice is confirmed.
    /// </summary>
    private Switches Switches;
    /// <summary>
    /// Sibling dialogue component that owns the shown flag and the current node number. Start and
    /// every Update dereference it, so the object needs a PNJDialogue component.
    /// </summary>
    private PNJDialogue scriptPNJDial;
    /// <summary>
    /// Sibling PNJ component whose hatred and faction flags AttackPlayer and ChangeFaction write.
    /// </summary>
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// French lines for the current node. They are pushed every frame the node is shown, then
    /// swapped for a new array once displayed in French.
    /// </summary>
    private UnityScript.Lang.Array textLine = new UnityScript.Lang.Array();
    /// <summary>
    /// English counterpart of textLine. After display it is replaced only when the English branch
    /// was the one shown.
    /// </summary>
    private UnityScript.Lang.Array textLineEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Index returned by PNJDialogue.ValidateChoice on the frame Enter is pressed. Each node
    /// compares it with the positions of the choices it pushed, where the first choice is 0.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Number of slots that ClearArrays gives to both choice arrays each time it rebuilds them; 4
    /// unless set in the inspector.
    /// </summary>
    public int numberOfChoicesMax = 4;
    private UnityScript.Lang.Array choices = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array choicesEn = new UnityScript.Lang.Array();
    /// <summary>
    /// Read from the PlayerPrefs key "Language" with default 0. The value 1 selects the French
    /// arrays and any other value the English ones.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// Read only by VerifyClass, which disables this component when the class code passed in
    /// matches the flag: 0 with disableIfMage, 1 with disableIfArcher, 2 with disableIfKnight.
    /// </summary>
    public bool disableIfMage = false;
    public bool disableIfArcher = false;
    public bool disableIfKnight = false;
    /// <summary>
    /// The two sibling dialogue components are always resolved. Player data is fetched here only
    /// when the dialogue opens right away, because otherwise OnTriggerEnter caches it when the
    /// player walks in.
    /// </summary>
    public virtual void Start()
    {
        scriptPNJDial = (PNJDialogue)GetComponent("PNJDialogue");
        scriptPNJ = (PNJ)GetComponent("PNJ");
        if (scriptPNJDial.displayRightAway)
        {
            GameObject Joueur = GameObject.FindWithTag("Player");
            // playerName is looked up by name through the late-bound runtime and coerced to
            // string, so the property is resolved at run time rather than compiled against
            // StatsPlayer.
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(Joueur.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)Joueur.GetComponent("Switches");
            this.Inventaire = (Inventory)Joueur.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)Joueur.GetComponent("StatsPlayer");
            // The same read happens again on trigger entry, so a language change is picked up the
            // next time the player approaches.
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    /// <summary>
    /// Dialogue is called once per frame, and only while the box is shown. Setting enabled to
    /// false, as VerifyClass does, stops these calls.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed)
        {
            this.Dialogue();
        }
    }
    /// <summary>
    /// Each branch is one node, keyed by blocDisplayed. Text is rebuilt every frame the node is
    /// shown, and GetKeyDown makes a choice resolve only on the frame Enter goes down. Example
    /// route: greeting 0, then 1, 2, 4 and 5. Accepting at 5 leads to 6, whose only choice adds the
    /// quest and closes with 7 stored, so later talks open on the "any news" node. Refusing at 5
    /// closes with 8 stored, so the next talk re-offers the quest.
    /// </summary>
    public virtual void Dialogue()
    {
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            this.textLine.Push("*Soupire*");
            this.textLine.Push("Vivement que ma femme revienne...");
            this.choices.Push("La reine? Elle est partie depuis longtemps, non?");
            this.textLineEn.Push("*Sigh*");
            this.textLineEn.Push("I can't wait for my wife to come back...");
            this.choicesEn.Push("The queen? She's gone a long time ago, no?");
            // Both languages were pushed, but only the current language's pair is displayed and
            // then replaced with new arrays, so the next frame's pushes start from empty.
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            // The selected index is read before ClearArrays rebuilds the choice arrays, then used
            // for routing.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Node 0 offers one choice at index 0, which leads to node 1. Any other index
                // leaves the node unchanged, so it is shown again next frame.
                if (this.choixFait == 0) { this.Jump(1); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 1)
        {
            this.textLine.Push("Ca fait un ou deux ans je crois.");
            this.textLine.Push("J'aurais crû qu'aller acheter des haricots prendrait moins de temps...");
            this.choices.Push("[Le laisser tranquille]");
            this.choices.Push("Vous êtes sûr qu'elle reviendra?");
            this.textLineEn.Push("One or two years I think.");
            this.textLineEn.Push("I thought going to buy some beans would take less time...");
            this.choicesEn.Push("[Leave him]");
            this.choicesEn.Push("Are you sure she will come back?");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Index 0, leaving him, closes with node 0 stored, so the next talk restarts at
                // the sigh. Index 1 continues to node 2 in the same open box.
                if (this.choixFait == 0) { this.End(0); }
                if (this.choixFait == 1) { this.Jump(2); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2)
        {
            this.textLine.Push("Ben, oui oui, pourquoi ferait-elle le contraire ?");
            this.textLine.Push("Elle m'a dit qu'elle revenait tout de suite après...");
            this.choices.Push("Je ne pense pas qu'elle reviendra...");
            this.textLineEn.Push("Well, yeah, why would she do otherwise ?");
            this.textLineEn.Push("She said she'll come back right away.");
            this.choicesEn.Push("I don't think she will come back...");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // The single choice here moves to node 4. Node 3 is skipped.
                if (this.choixFait == 0) { this.Jump(4); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 3)
        {
            // Node 3 pushes two empty lines and no choices. Enter here only resets the arrays and
            // keeps node 3.
            this.textLine.Push("");
            this.textLine.Push("");
            this.textLineEn.Push("");
            this.textLineEn.Push("");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 4)
        {
            this.textLine.Push("Mais ! Pourquoi ?!");
            this.textLine.Push("Qu'est-ce qui vous fait dire ça ?");
            this.choices.Push("Je sais pas, deux ans quand-même !");
            this.textLineEn.Push("But ! Why ?!");
            this.textLineEn.Push("What makes you say that?");
            this.choicesEn.Push("I don't know... Two years !");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // The single choice leads to the offer at node 5.
                if (this.choixFait == 0) { this.Jump(5); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 5)
        {
            this.textLine.Push("Ohhh... Vous avez raison...");
            this.textLine.Push("Ca vous dérangerait d'enquêter pour moi ?");
            this.choices.Push("D'accord, je vais trouver ce qui lui est arrivé");
            this.choices.Push("Désolé, j'ai trop de choses à faire");
            this.textLineEn.Push("Ohh... You're right....");
            this.textLineEn.Push("Would you mind investigate for me?");
            this.choicesEn.Push("Okay, I'll find out what happened to her");
            this.choicesEn.Push("Sorry, I got a lot of things to do already");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Index 0 accepts and moves to node 6 while the box stays open.
                if (this.choixFait == 0) { this.Jump(6); }
                // Index 1 refuses and closes with node 8 stored, so the next talk opens on the
                // re-offer instead of the whole story.
                if (this.choixFait == 1) { this.End(8); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 6)
        {
            this.textLine.Push("Splendide !");
            this.textLine.Push("Merci... et bonne chance !");
            this.choices.Push("A plus tard !");
            this.textLineEn.Push("Splendid !");
            this.textLineEn.Push("Thank you... and good luck !");
            this.choicesEn.Push("Later !");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // The quest key is added to the player's Switches before End runs. If no
                    // player component was cached, this call has nothing to act on.
                    this.Switches.AddQuest("reineHorn");
                    // Storing 7 makes every later talk open on the progress check.
                    this.End(7);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 7)
        {
            this.textLine.Push("Des nouvelles de ma femme ?");
            this.textLine.Push("Vous savez où elle est ?");
            this.choices.Push("Toujours pas");
            this.textLineEn.Push("News of my wife?");
            this.textLineEn.Push("Do you know where she is ?");
            this.choicesEn.Push("Still investigating");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Node 7 stores 7 again, so the progress check repeats on each talk.
                if (this.choixFait == 0) { this.End(7); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 8)
        {
            this.textLine.Push("Ca vous dirait d'enquêter pour moi ?");
            this.textLine.Push("J'aimerais savoir ce qui est advenu de ma femme, la reine.");
            this.choices.Push("D'accord");
            this.choices.Push("Plus tard, peut-être...");
            this.textLineEn.Push("Would you like to investigate for me ?");
            this.textLineEn.Push("I want to know what happened to my wife, the queen.");
            this.choicesEn.Push("I'm on it, sire !");
            this.choicesEn.Push("Later, maybe...");
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
                this.textLine = new UnityScript.Lang.Array();
                this.choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
                this.textLineEn = new UnityScript.Lang.Array();
                this.choicesEn = new UnityScript.Lang.Array();
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Routes the same way as node 5: acceptance goes to node 6 and the quest, and
                // refusal stores 8 again.
                if (this.choixFait == 0) { this.Jump(6); }
                if (this.choixFait == 1) { this.End(8); }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2000)
        {
            // Node 2000 shows a fixed two-line error message with two choices. The arrays are
            // rebuilt first, so the message is written into indices 0 and 1 instead of being
            // pushed.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game-studio.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@game-studio.example ###";
            this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
            }
            this.textLine = new UnityScript.Lang.Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Both choices close the dialogue with node 0 stored. Index 1 also prints a
                // console line first.
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else
                {
                    if (this.choixFait == 1)
                    {
                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
                }
            }
            // This warning runs every frame the node is shown, not only when Enter is pressed.
            Debug.LogWarning(this.name + ".js | Un choix n\'est pas assigné");
        }
        else
        {
            // Any node number not matched above gets the same error message and routing as node
            // 2000.
            this.ClearArrays();
            this.textLine[0] = "### Erreur dans le dialogue ###";
            this.textLine[1] = "### Merci de le signaler au développeur du jeu: dev@game-studio.example ###";
            this.choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            this.choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            this.textLineEn[0] = "### Error in the dialogue ###";
            this.textLineEn[1] = "### Thanks to feed back to the dev: dev@game-studio.example ###";
            this.choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            this.choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (this.language == 1)
            {
                this.scriptPNJDial.Text(this.textLine);
                this.scriptPNJDial.Choice(this.choices);
            }
            else
            {
                this.scriptPNJDial.Text(this.textLineEn);
                this.scriptPNJDial.Choice(this.choicesEn);
            }
            this.textLine = new UnityScript.Lang.Array();
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else
                {
                    if (this.choixFait == 1)
                    {
                        print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                        this.End(0);
                    }
                }
            }
            // The warning includes the unmatched number. For example, blocDisplayed 9 on an object
            // named King logs "King.js | Le bloc de texte 9 n'existe pas" once per frame.
            Debug.LogWarning(this.name + ".js | Le bloc de texte " + this.scriptPNJDial.blocDisplayed + " n\'existe pas");
        }
    }
    /// <summary>
    /// Rebuilds both choice arrays with numberOfChoicesMax slots each, 4 by default, and sets the
    /// French choice slots to empty strings. Both text arrays restart with no elements. Every Enter
    /// handler calls this before routing, and so does End.
    /// </summary>
    public virtual void ClearArrays()
    {
        this.choices = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
        this.choicesEn = new UnityScript.Lang.Array(new string[numberOfChoicesMax]);
        this.textLine = new UnityScript.Lang.Array();
        this.textLineEn = new UnityScript.Lang.Array();
        for (int i = 0; i < this.choices.length; i++)
        {
            this.choices[i] = "";
        }
        for (int i2 = 0; i2 < this.textLine.length; i2++)
        {
            this.textLine[i2] = "";
        }
    }
    /// <summary>
    /// Only the node number changes. The box stays open, and Dialogue renders the new node on the
    /// next Update.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }
    /// <summary>
    /// Starts PNJDialogue.Display(false) as a coroutine, then stores nextHop as the node the next
    /// conversation opens on, resets the arrays and calls Save. Storing the node and saving both
    /// happen in this call, without waiting for the coroutine to finish.
    /// </summary>
    public virtual void End(int nextHop)
    {
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }
    /// <summary>
    /// Sets the sibling PNJ's hatePlayer flag to true. Nothing here ever resets it.
    /// </summary>
    public virtual void AttackPlayer()
    {
        this.scriptPNJ.hatePlayer = true;
    }
    /// <summary>
    /// All five faction flags are cleared before one is set, so at most one is true afterwards.
    /// Names are compared exactly, so an unrecognised value such as "Monster" or "guard" leaves the
    /// character in no faction.
    /// </summary>
    public virtual void ChangeFaction(string faction)
    {
        this.scriptPNJ.npcFaction = false;
        this.scriptPNJ.madNPCFaction = false;
        this.scriptPNJ.evilNPCFaction = false;
        this.scriptPNJ.monsterFaction = false;
        this.scriptPNJ.passiveMonsterFaction = false;
        if (faction == "NPC")
        {
            this.scriptPNJ.npcFaction = true;
        }
        else
        {
            if (faction == "madNPC")
            {
                this.scriptPNJ.madNPCFaction = true;
            }
            else
            {
                if (faction == "evilNPC")
                {
                    this.scriptPNJ.evilNPCFaction = true;
                }
                else
                {
                    if (faction == "monster")
                    {
                        this.scriptPNJ.monsterFaction = true;
                    }
                    else
                    {
                        if (faction == "passiveMonster")
                        {
                            this.scriptPNJ.passiveMonsterFaction = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// When the name differs, ChangeNamePosition is called before the new name is assigned. Passing
    /// the current name does nothing.
    /// </summary>
    public virtual void ChangeName(string newName)
    {
        if (this.scriptPNJDial.nameOf != newName)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }
    /// <summary>
    /// Only colliders whose root object is tagged Player count, so a collider on any child of the
    /// player also triggers this. It caches the same player components and language that Start
    /// reads when the dialogue opens right away.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            this.playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            this.language = PlayerPrefs.GetInt("Language", 0);
        }
    }
    /// <summary>
    /// Class codes are tested in order 0, 1, 2, so at most one branch applies. This method only
    /// ever disables the component and never re-enables it, and a code other than 0 to 2 changes
    /// nothing.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage)
        {
            this.enabled = false;
        }
        else
        {
            if (classeJoueur == 1 && this.disableIfArcher)
            {
                this.enabled = false;
            }
            else
            {
                if (classeJoueur == 2 && this.disableIfKnight)
                {
                    this.enabled = false;
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
