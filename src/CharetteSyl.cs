/*
 * Runs one NPC's branching conversation as a Unity component, rebuilding the current block of
 * lines and choices on every frame while the PNJDialogue component on the same object reports it
 * is displayed. Start or OnTriggerEnter caches the player's Switches, Inventory and StatsPlayer
 * components and the language preference, which later blocks depend on. Dialogue reads the block
 * number from PNJDialogue, fills a French and an English set, passes the set matching the language
 * to that component, and on Enter acts on the validated choice index. Jump changes block inside
 * the open conversation, while End closes it, stores the block the next conversation opens on, and
 * saves.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
[UnityEngine.AddComponentMenu("Scripts/- Dialogues/CharetteSyl")]
public class CharetteSyl : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The arrays start empty because each block appends to them with Push. Unity writes serialized
    /// inspector values after construction, so the 4 here is only the default number of choice
    /// slots.
    /// </summary>
    public CharetteSyl()
    {
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        this.numberOfChoicesMax = 4;
        choices = new UnityScript.Lang.Array();
        choicesEn = new UnityScript.Lang.Array();
    }

    /// <summary>
    /// The dialogue and NPC components come from this object and are always cached. Player
    /// references are fetched only when the dialogue shows at once; otherwise OnTriggerEnter fills
    /// them. Blocks 2, 5 and 6 dereference Switches, Inventaire and scriptStatsPlayer, so one of
    /// the two paths must run before those blocks are reached.
    /// </summary>
    public virtual void Start()
    {
        this.scriptPNJDial = (PNJDialogue) this.GetComponent("PNJDialogue");
        this.scriptPNJ = (PNJ)this.GetComponent("PNJ");
        if (this.scriptPNJDial.displayRightAway)
        {
            UnityEngine.GameObject gameObject = UnityEngine.GameObject.FindWithTag("Player");
            // playerName is read through a runtime property lookup on the StatsPlayer component
            // and coerced to string, not through a typed field access.
            this.playerName = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(gameObject.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)gameObject.GetComponent("Switches");
            this.Inventaire = (Inventory)gameObject.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)gameObject.GetComponent("StatsPlayer");
            // Only the value 1 selects the French set in Dialogue, so the default 0 and any other
            // stored value show English.
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Dialogue is rebuilt every frame the conversation is shown, which is why each block resets
    /// its arrays after handing them over.
    /// </summary>
    public virtual void Update()
    {
        if (this.scriptPNJDial.displayed)
        {
            this.Dialogue();
        }
    }

    /// <summary>
    /// Every block follows the same frame cycle: push lines and choices, give the language's pair
    /// to PNJDialogue, recreate that pair, then check Enter. Without the recreation, Push would
    /// append the same lines again each frame. Choice indices returned by ValidateChoice are
    /// positions in the pushed choice list, so the push order defines which branch each index
    /// takes.
    /// </summary>
    public virtual void Dialogue()
    {
        if (this.scriptPNJDial.blocDisplayed == 0)
        {
            textLine.Push("* Il vous regarde sans rien dire *");
            textLine.Push("...");
            choices.Push("[Le laisser tranquille]");
            choices.Push("C'est à vous cette charrette ?");
            textLineEn.Push("* He looks at you without saying anything *");
            textLineEn.Push("...");
            choicesEn.Push("[Leave him alone]");
            choicesEn.Push("Is that wagon yours ?");
            // Language 1 sends the French arrays; only the pair that was sent is replaced with
            // fresh arrays here.
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            // GetKeyDown is true only on the frame the key goes down, so holding Enter validates a
            // choice once.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                // The arrays are cleared before branching so that Jump, End and the next frame all
                // start from empty lists.
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Leaving ends with block 0, so the next conversation starts again from the
                    // greeting.
                    this.End(0);
                }

                if (this.choixFait == 1)
                {
                    this.Jump(1);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 1)
        {
            textLine.Push("Je ne l'ai pas volée si c'est ce que vous voulez dire, ah ah ah.");
            textLine.Push("Je me promène un peu partout avec pour faire du commerce.");
            choices.Push("Vous pouvez m'emmener quelque part ?");
            choices.Push("D'accord, bonne journée");
            textLineEn.Push("I did not stole it if that's what you mean, ah ah ah.");
            textLineEn.Push("I wander around with it to make some trading.");
            choicesEn.Push("Can you take me somewhere with it ?");
            choicesEn.Push("Ok, have a nice day");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Asking for a ride leads to block 2; the other choice closes and resumes at
                    // block 0.
                    this.Jump(2);
                }

                if (this.choixFait == 1)
                {
                    this.End(0);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2)
        {
            textLine.Push("Pas depuis Syl, non. Je fais le plein de marchandises ici que je vend ensuite un peu partout.");
            textLine.Push("Mais je serai content de vous ramener ici si vous me croisez ailleurs.");
            choices.Push("D'accord, ça sera sans doute utile");
            textLineEn.Push("Not from Syl, no. I load some goods here that I then sold everywhere.");
            textLineEn.Push("But I'll be happy to bring you back here if you cross my path somewhere else.");
            choicesEn.Push("Thanks, it should be usefull");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // The switch is set before End so that it is recorded when End calls Save.
                    this.Switches.AddSwitch("charetteSyl");
                    // From here on the conversation opens at block 3, the short "too busy" reply.
                    this.End(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 3)
        {
            textLine.Push("Je suis en train de faire le plein de marchandises.");
            textLine.Push("J'ai pas trop le temps de discuter.");
            choices.Push("Je vous laisse à vos occupations alors");
            textLineEn.Push("I'm loading some goods.");
            textLineEn.Push("I don't have much time to chat.");
            choicesEn.Push("I leave you to your activities then");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Block 3 keeps pointing at itself, so every later conversation shows the same
                    // reply.
                    this.End(3);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 4)
        {
            textLine.Push("Hey ! On s'est déja vu, non ?");
            textLine.Push("Je m'apprêtais à rentrer à Syl, le voyage vous tente ?");
            choices.Push("D'accord !");
            choices.Push("Non, je préfère marcher");
            textLineEn.Push("Hey ! I already met you, right ?");
            textLineEn.Push("I was heading back to Syl. Do you want to come ?");
            choicesEn.Push("Ok");
            choicesEn.Push("No, I prefer to walk");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    // Accepting the trip goes to the pricing block; refusing closes with block 4
                    // kept for the next meeting.
                    this.Jump(5);
                }

                if (this.choixFait == 1)
                {
                    this.End(4);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 5)
        {
            // The choice list always has four slots, so indices stay fixed whatever the gold: 0
            // cancels, 1 complains about the price, 2 is filled only without 10 gold, 3 only with
            // it. The empty slot gets a single space.
            textLine.Push("Ok, ça fera 10 pièces d'or.");
            textLine.Push("Prix d'ami.");
            choices.Push("J'ai changé d'avis");
            choices.Push("Hein ?! C'est payant ?!");
            // HasGold(10) is asked separately for each slot and again on Enter; the value is not
            // stored between checks.
            if (!this.Inventaire.HasGold(10))
                choices.Push("Je n'ai pas assez d'argent");
            else
                choices.Push(" ");
            if (this.Inventaire.HasGold(10))
                choices.Push("Ca marche");
            else
                choices.Push(" ");
            textLineEn.Push("Great, that will be 10 gold pieces.");
            textLineEn.Push("Friendly price.");
            choicesEn.Push("I changed my mind");
            choicesEn.Push("Huh, it isn't free ?!");
            if (!this.Inventaire.HasGold(10))
                choicesEn.Push("Oops, I don't have that money");
            else
                choicesEn.Push(" ");
            if (this.Inventaire.HasGold(10))
                choicesEn.Push("Let's go !");
            else
                choicesEn.Push(" ");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Trace with 25 gold: slots read cancel, complain, blank, accept. Index 3 pays and
                // opens; index 2 lands on the blank slot and Jump(5) just stays on this block.
                // With 7 gold, index 2 closes at block 4 and index 3 stays.
                if (this.choixFait == 0)
                {
                    this.End(4);
                }

                if (this.choixFait == 1)
                {
                    this.Jump(6);
                }

                if (this.choixFait == 2 && !this.Inventaire.HasGold(10))
                {
                    this.End(4);
                }
                else if (this.choixFait == 2 && this.Inventaire.HasGold(10))
                {
                    this.Jump(5);
                }

                if (this.choixFait == 3 && this.Inventaire.HasGold(10))
                {
                    // Passes -10, the ride price, to StatsPlayer.GetGold before the conversation
                    // closes.
                    this.scriptStatsPlayer.GetGold(-10);
                    this.End(4);
                    // Calls the method named Open with no arguments on this object's Door
                    // component, resolved by name at run time.
                    UnityScript.Lang.UnityRuntimeServices.Invoke(this.GetComponent("Door"), "Open", new object[] { }, typeof(UnityEngine.MonoBehaviour));
                    this.End(4);
                }
                else if (this.choixFait == 3 && !this.Inventaire.HasGold(10))
                {
                    this.Jump(5);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 6)
        {
            // Slots are in a different order from block 5: 0 accepts only with 10 gold, 1 admits
            // lacking money only without it, 2 always cancels. Blank slots hold a single space.
            textLine.Push("Ben... Oui...");
            textLine.Push("Il faut bien que je gagne ma vie.");
            if (this.Inventaire.HasGold(10))
                choices.Push("Bon, d'accord");
            else
                choices.Push(" ");
            if (!this.Inventaire.HasGold(10))
                choices.Push("Je n'ai pas cette somme");
            else
                choices.Push(" ");
            choices.Push("J'ai changé d'avis");
            textLineEn.Push("Well, yes...");
            textLineEn.Push("I have to earn a living.");
            if (this.Inventaire.HasGold(10))
                choicesEn.Push("Well, ok");
            else
                choicesEn.Push(" ");
            if (!this.Inventaire.HasGold(10))
                choicesEn.Push("I don\'t have enough money");
            else
                choicesEn.Push(" ");
            choicesEn.Push("I changed my mind");
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
                choices = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
                choicesEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                // Trace with 12 gold: index 0 pays 10 and opens the Door, index 1 is blank and
                // stays on block 6. With 4 gold, index 0 is blank and stays, index 1 closes at
                // block 4.
                if (this.choixFait == 0 && this.Inventaire.HasGold(10))
                {
                    this.scriptStatsPlayer.GetGold(-10);
                    this.End(4);
                    UnityScript.Lang.UnityRuntimeServices.Invoke(this.GetComponent("Door"), "Open", new object[] { }, typeof(UnityEngine.MonoBehaviour));
                    this.End(4);
                }
                else if (this.choixFait == 0 && !this.Inventaire.HasGold(10))
                {
                    this.Jump(6);
                }

                if (this.choixFait == 1 && !this.Inventaire.HasGold(10))
                {
                    this.End(4);
                }
                else if (this.choixFait == 1 && this.Inventaire.HasGold(10))
                {
                    this.Jump(6);
                }

                // Cancelling is handled apart from the gold checks, since slot 2 exists in both
                // cases.
                if (this.choixFait == 2)
                {
                    this.End(4);
                }
            }
        }
        else if (this.scriptPNJDial.blocDisplayed == 2000)
        {
            // Block 2000 shows a fixed error message; ClearArrays first makes both choice arrays
            // numberOfChoicesMax slots long, so indices 0 and 1 can be assigned.
            this.ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else if (this.choixFait == 1)
                {
                    // The second choice also prints a console hint before closing the conversation
                    // at block 0.
                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }

            // The warning is logged on every frame the block is shown, not only when Enter is
            // pressed, and names the object.
            UnityEngine.Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.Coerce(RuntimeServices.op_Addition(this.name, ".js | Un choix n\'est pas assigné"), typeof(string)));
        }
        else
        {
            // Any block number without its own branch ends here with the same error message.
            this.ClearArrays();
            textLine[0] = "### Erreur dans le dialogue ###";
            textLine[1] = "### Merci de le signaler au développeur du jeu: dev@studio.example ###";
            choices[0] = "Ok, et je renseignerai bien le problème (lieu, PNJ concerné,...)";
            choices[1] = "Mais c\'est moi le dev ! Met moi les infos en console s\'il te plait ;)";
            textLineEn[0] = "### Error in the dialogue ###";
            textLineEn[1] = "### Thanks to feed back to the dev: dev@studio.example ###";
            choicesEn[0] = "Ok, and I\'ll detail a maximum the problem (place, NPC concerned,...)";
            choicesEn[1] = "But, I\'m the dev ! Give me the infos in the console please ;)";
            if (language == 1)
            {
                this.scriptPNJDial.Text(textLine);
                this.scriptPNJDial.Choice(choices);
                textLine = new UnityScript.Lang.Array();
            }
            else
            {
                this.scriptPNJDial.Text(textLineEn);
                this.scriptPNJDial.Choice(choicesEn);
                textLineEn = new UnityScript.Lang.Array();
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.KeypadEnter))
            {
                this.choixFait = this.scriptPNJDial.ValidateChoice();
                this.ClearArrays();
                if (this.choixFait == 0)
                {
                    this.End(0);
                }
                else if (this.choixFait == 1)
                {
                    UnityEngine.MonoBehaviour.print("il est probable que les blocs suivants le bloc 0 commencent par if au lieu de lese if");
                    this.End(0);
                }
            }

            // The message adds the missing block number: a GameObject named Cart showing block 7
            // logs "Cart.js | Le bloc de texte 7 n'existe pas".
            UnityEngine.Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.name, ".js | Le bloc de texte "), this.scriptPNJDial.blocDisplayed), " n\'existe pas"), typeof(string)));
        }
    }

    /// <summary>
    /// Choice arrays are recreated from a string array of numberOfChoicesMax slots (4 by default),
    /// while the text arrays become new empty arrays. The first loop sets each French choice slot
    /// to an empty string; the second loop runs zero times because textLine was just created empty.
    /// The English choice slots keep the default nulls of the new string array.
    /// </summary>
    public virtual void ClearArrays()
    {
        this.choices = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
        this.choicesEn = (UnityScript.Lang.Array) new string[this.numberOfChoicesMax];
        textLine = new UnityScript.Lang.Array();
        textLineEn = new UnityScript.Lang.Array();
        for (int i = 0; i < choices.length; i++)
        {
            choices[i] = string.Empty;
        }

        for (int j = 0; j < textLine.length; j++)
        {
            textLine[j] = string.Empty;
        }
    }

    /// <summary>
    /// Only the block number changes; the conversation stays displayed, so the next frame's
    /// Dialogue builds the new block.
    /// </summary>
    public virtual void Jump(int nextHop)
    {
        this.scriptPNJDial.blocDisplayed = nextHop;
    }

    /// <summary>
    /// Display(false) runs as a coroutine, so hiding may finish over later frames. The block number
    /// is set before Save so that the stored value is the one the next conversation opens on.
    /// </summary>
    public virtual void End(int nextHop)
    {
        this.StartCoroutine_Auto(this.scriptPNJDial.Display(false));
        this.scriptPNJDial.blocDisplayed = nextHop;
        this.ClearArrays();
        this.scriptPNJDial.Save();
    }

    public virtual void AttackPlayer()
    {
        // Only sets the flag on the PNJ component; what reacts to it is handled by PNJ.
        this.scriptPNJ.hatePlayer = true;
    }

    /// <summary>
    /// All five flags are cleared first, so at most one is true afterwards. A string that matches
    /// none of the five, such as "Monster", leaves every faction flag false.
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
        else if (faction == "madNPC")
        {
            this.scriptPNJ.madNPCFaction = true;
        }
        else if (faction == "evilNPC")
        {
            this.scriptPNJ.evilNPCFaction = true;
        }
        else if (faction == "monster")
        {
            this.scriptPNJ.monsterFaction = true;
        }
        else if (faction == "passiveMonster")
        {
            this.scriptPNJ.passiveMonsterFaction = true;
        }
    }

    public virtual void ChangeName(string newName)
    {
        // The name is only changed when it differs; ChangeNamePosition is called before the new
        // name is assigned.
        if (this.scriptPNJDial.nameOf != newName)
        {
            this.scriptPNJDial.ChangeNamePosition();
            this.scriptPNJDial.nameOf = newName;
        }
    }

    /// <summary>
    /// Checking the root's tag lets a collider on any child of the player count. The player
    /// references and the language are fetched again on each entry, so a changed language setting
    /// applies to the next conversation.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            this.playerName = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(col.transform.root.GetComponent("StatsPlayer"), "playerName"), typeof(string));
            this.Switches = (Switches)col.transform.root.GetComponent("Switches");
            this.Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            this.scriptStatsPlayer = (StatsPlayer)col.transform.root.GetComponent("StatsPlayer");
            this.language = UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }
    }

    /// <summary>
    /// Class codes 0, 1 and 2 pair with the mage, archer and knight flags. Disabling the component
    /// stops Update, so Dialogue no longer runs for this NPC. playerClass is stored whether or not
    /// the component was disabled, including codes outside 0 to 2.
    /// </summary>
    public virtual void VerifyClass(int classeJoueur)
    {
        if (classeJoueur == 0 && this.disableIfMage)
        {
            this.enabled = false;
        }
        else if (classeJoueur == 1 && this.disableIfArcher)
        {
            this.enabled = false;
        }
        else if (classeJoueur == 2 && this.disableIfKnight)
        {
            this.enabled = false;
        }

        this.playerClass = classeJoueur;
    }

    public virtual void Main()
    {
    }

    private Switches Switches;
    private PNJDialogue scriptPNJDial;
    private PNJ scriptPNJ;
    private StatsPlayer scriptStatsPlayer;
    private Inventory Inventaire;
    /// <summary>
    /// French lines of the current block; textLineEn holds the English ones in the same order.
    /// </summary>
    private UnityScript.Lang.Array textLine;
    private UnityScript.Lang.Array textLineEn;
    /// <summary>
    /// Index returned by ValidateChoice for the frame Enter was pressed; its meaning depends on the
    /// block's push order.
    /// </summary>
    private int choixFait;
    /// <summary>
    /// Length of the choice arrays created by ClearArrays; the error blocks assign indices 0 and 1,
    /// so they need at least 2 slots.
    /// </summary>
    public int numberOfChoicesMax;
    private UnityScript.Lang.Array choices;
    private UnityScript.Lang.Array choicesEn;
    /// <summary>
    /// Copied from the Language preference; 1 means French, any other value English.
    /// </summary>
    private int language;
    private string playerName;
    /// <summary>
    /// Read by VerifyClass to disable this dialogue for the matching player class.
    /// </summary>
    public bool disableIfMage;
    public bool disableIfArcher;
    public bool disableIfKnight;
    private int playerClass;
}
