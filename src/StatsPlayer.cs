/*
 * Holds the player's vital stats (life, mana, energy, experience, level), attribute points and
 * status effects, and draws the HUD, XP bar and character sheet with Unity's immediate-mode GUI.
 * Start caches sibling components, sets class-dependent base mana or energy, and fills the pools
 * after CalculeStats, which has to run again whenever manaMaxBase, intelligence or bonusManaMax
 * change. Each frame Update polls the InputC component by reflection, ends the fire shield, runs
 * the regeneration ticks and lifts timed freeze, immobilisation, slow and blind, all driven by
 * numbered slots on the shared Timer component. Hits go through TakeDamage, which may dodge,
 * block, scale by armour and trigger shields before starting the Death coroutine. Death respawns
 * at the GameMaster checkpoint in solo play, or hands off to DeathMultiplayer and the Spawner once
 * Multiplayer has configured the player. Many mana and energy changes also copy the new value into
 * the Hotbar's manaDispo and energieDispo fields.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class StatsPlayer : MonoBehaviour
{
    /// <summary>
    /// Shared timer component. This class uses its numbered slots 2, 3, 4, 6, 10, 11, 12, 13 and 14
    /// for base mana regen, freeze and immobilisation, slow, fire shield, blind, life regen, bonus
    /// mana regen, bonus energy regen and base energy regen. Freeze and immobilisation share slot
    /// 3, and Update ends both together when that slot's 5-second cooldown passes.
    /// </summary>
    private Timer Timers;

    private Deplacement scriptDeplacement;
    private Spawner spawnerMaster;
    private Switches Switches;
    private SaveLoad scriptSaveLoad;
    private Hotbar scriptHotbar;
    private Inventory Inventaire;
    private Skills scriptSkills;
    private MessageDisplayOverHead scriptMessageOverHead;
    private AudioPlayer scriptAudioPlayer;
    /// <summary>
    /// Held as a plain object and read by reflection in Update, so all this class needs from it is
    /// a field named isInputDown. Update fetches it again on each frame while it is still null.
    /// </summary>
    private object InputC;

    public GameObject textGUI;

    /// <summary>
    /// A value of 1 selects the French texts and any other value the English ones. Several methods
    /// re-read it from PlayerPrefs, so a changed setting is picked up the next time one of them
    /// runs.
    /// </summary>
    private int language;

    /// <summary>
    /// Set only by Multiplayer. It switches death handling, regen speeds and the HUD layout between
    /// solo and multiplayer.
    /// </summary>
    private bool multiplayer = false;

    /// <summary>
    /// Index into corps and classePortrait. Start treats 0 as the mage and any other value as the
    /// warrior.
    /// </summary>
    [HideInInspector]
    public int classeSelected;
    public Texture2D[] classePortrait;

    /// <summary>
    /// Corpse prefab for each class, indexed by classeSelected when the player dies in solo play.
    /// </summary>
    public GameObject[] corps;
    /// <summary>
    /// Corpse spawned on every multiplayer death, whatever the class.
    /// </summary>
    public GameObject corpsMulti;

    public Texture hearthTexture;
    public Texture hearthLTexture;
    public Texture hearthRTexture;
    public Texture manaTexture;
    public Texture energieTexture;
    public Texture hearthEmptyLTexture;
    public Texture hearthEmptyRTexture;
    public Texture manaEmptyTexture;
    public Texture energieEmptyTexture;

    public Texture2D regenVieIcon;
    public Texture2D regenViePortraitIcon;
    public Texture2D maxVieIcon;

    public Texture2D regenManaIcon;
    public Texture2D maxManaIcon;

    public Texture2D regenEnergieIcon;
    public Texture2D regenEnergiePortraitIcon;
    public Texture2D maxEnergieIcon;

    public GUISkin hudSkin;
    public Texture2D[] portraitBackground;
    public Texture2D portraitTour;
    public Texture2D blackSquare;
    public Texture2D teteJoueur;
    [HideInInspector]
    public Texture2D chapeauJoueur;
    /// <summary>
    /// Index 0 is the empty bar background and index 1 the fill, which HUD stretches by the current
    /// ratio. The mana and energy arrays below follow the same layout.
    /// </summary>
    public Texture2D[] lifeEmptyFull;
    public Texture2D[] manaEmptyFull;
    public Texture2D[] energieEmptyFull;
    public Texture2D[] mobEmptyFull;
    public Texture2D[] bossEmptyFull;
    public Texture xpEmptyTexture;
    public Texture xpFullTexture;

    public Texture textureLivreMage;
    public Texture plusButton;
    public Texture minusButton;
    public GUISkin skin;
    public GUISkin hoverBoxSkin;
    public GUISkin skinJournalLeftAlign;

    /// <summary>
    /// Sent to GetProfileName in Start, shown on the character sheet, and used as the key under
    /// which CheckPoint saves the switches.
    /// </summary>
    public string playerName = "IDontHaveAName";
    /// <summary>
    /// Unspent points. LevelUp adds one, and each character-sheet button spends one.
    /// </summary>
    public int pointsDispo;
    [HideInInspector]
    public int gold;
    /// <summary>
    /// Current life. TakeDamage floors it at 0 and starts Death there, while Heal clamps it at
    /// lifeMax.
    /// </summary>
    public int life = 30;
    public int lifeMax = 30;
    /// <summary>
    /// Count of remaining bonus ticks, not a rate. AddRegen adds to it, and RegenLife spends one on
    /// each 2-second tick.
    /// </summary>
    private int lifeRegen;
    public int mana;
    /// <summary>
    /// In solo play CalculeStats derives this value. SetClassMulti writes it directly, and any
    /// later CalculeStats call replaces that with the derived value.
    /// </summary>
    public int manaMax;
    private int manaRegen;
    /// <summary>
    /// Class base mana, before intelligence and the equipment bonus are added. The character sheet
    /// shows this value rather than manaMax.
    /// </summary>
    public int manaMaxBase;
    public int energie;
    private int energieRegen;
    /// <summary>
    /// Not derived from attributes. Start sets it to 5 or 0 by class, and the sheet button raises
    /// it in steps of 5 while it is below 100.
    /// </summary>
    public int energieMax;
    public int level = 1;
    public float experience;
    /// <summary>
    /// Experience needed for the next level. LevelUp adds 50 times the level being left, so the
    /// thresholds run 50, 100, 200, 350 and so on.
    /// </summary>
    [HideInInspector]
    public float experienceMax = 50;
    /// <summary>
    /// Melee weapon power. Any positive value also enables the block roll in TakeDamage.
    /// </summary>
    public int puissanceArmeCac;
    public int puissanceArmeDistance;
    public int puissanceSortMulti;
    /// <summary>
    /// TakeDamage divides each hit by a random factor between 1 and valeurArmure + 1.
    /// </summary>
    public int valeurArmure;
    public int bonusLife;
    [HideInInspector]
    public int bonusLifeMax;
    [HideInInspector]
    public int bonusMana;
    [HideInInspector]
    public int bonusManaMax;
    [HideInInspector]
    public int bonusEnergie;
    [HideInInspector]
    public int bonusEnergieMax;
    /// <summary>
    /// Set by Freeze and cleared by Unfreeze. While it is set the player can neither dodge nor
    /// block, and the next hit removes it.
    /// </summary>
    public bool frozen;
    /// <summary>
    /// Set by Ralentissement(true). It lasts 3 seconds on timer slot 4 and prevents dodging
    /// meanwhile.
    /// </summary>
    public bool ralentit;
    /// <summary>
    /// Set by Immobilisation(true). It shares the 5-second limit on slot 3 with freezing and also
    /// prevents dodging.
    /// </summary>
    public bool immobilisation;
    public GameObject icePrison;
    /// <summary>
    /// Ice prison instance created by Freeze and destroyed by Unfreeze.
    /// </summary>
    private GameObject icePrisonLinked;
    /// <summary>
    /// Blind duration in whole seconds, where 0 means not blind. GetBlind truncates the float it
    /// receives into this field.
    /// </summary>
    private int blind;

    /// <summary>
    /// Attributes raised one point at a time on the character sheet, up to 10. Intelligence feeds
    /// manaMax, volonte scales the shield chances and durations and the resistance to freezing, and
    /// agilite sets the dodge chance.
    /// </summary>
    public int intelligence;
    public int volonte;
    public int force;
    public int dexterite;
    public int agilite;
    public int celerite;

    /// <summary>
    /// Equipment bonuses. The sheet shows each one beside its attribute, with its sign.
    /// </summary>
    public int bonusIntelligence;
    public int bonusVolonte;
    public int bonusForce;
    public int bonusDexterite;
    public int bonusAgilite;
    public int bonusCelerite;

    public int bonusPotionIntelligence;
    public int bonusPotionVolonte;
    public int bonusPotionForce;
    public int bonusPotionDexterite;
    public int bonusPotionAgilite;
    public int bonusPotionCelerite;

    /// <summary>
    /// True while OnGUI draws the character sheet. OpenCharSheet toggles it and CloseWindow clears
    /// it.
    /// </summary>
    [HideInInspector]
    public bool charSheetOpen;
    /// <summary>
    /// While true, TakeDamage ignores every hit.
    /// </summary>
    [HideInInspector]
    public bool dialogueOpened;

    /// <summary>
    /// Whether the fire shield has been learnt, copied from Skills in Start. It only enables the
    /// chance roll in TakeDamage. fireShieldActive is what marks a shield that is actually up.
    /// </summary>
    public bool fireShield;
    public GameObject fireShieldGO;
    /// <summary>
    /// While true, every hit taken burns the attacker for volonte + 1. Update drops it after
    /// volonte × 2 + 4 seconds.
    /// </summary>
    [HideInInspector]
    public bool fireShieldActive;
    private GameObject fireShieldInstantiate;
    /// <summary>
    /// Learnt flags copied once in Start. Each hit taken rolls for their effect on the attacker.
    /// </summary>
    public bool iceShield;
    public bool thunderShield;

    private Texture2D damageIcon;
    public Texture2D damageDistanceIcon;
    private Texture2D armorIcon;
    /// <summary>
    /// Equal to 1 in solo play, and Multiplayer overwrites it. Above 1 the HUD splits the screen,
    /// the XP bar is hidden and the character sheet cannot open.
    /// </summary>
    private int maxPlayers = 1;
    /// <summary>
    /// Zero-based seat index set by Multiplayer. It picks the HUD quadrant, is shown as playerNum +
    /// 1, and identifies the player to the Spawner.
    /// </summary>
    private int playerNum;
    /// <summary>
    /// Lives left beyond the current one in multiplayer. DeathMultiplayer respawns the player while
    /// this is above 0.
    /// </summary>
    [HideInInspector]
    public int viesRestantes;

    /// <summary>
    /// PvP team set by Multiplayer, and -1 until then.
    /// </summary>
    [HideInInspector]
    public int equipePvP = -1;

    /// <summary>
    /// Every later method uses the component references cached here directly, so this has to run
    /// before Update, any damage or any GUI pass.
    /// </summary>
    public virtual void Start()
    {
        // Scripts links
        scriptDeplacement = (Deplacement)GetComponent(typeof(Deplacement));
        scriptHotbar = (Hotbar)GetComponent(typeof(Hotbar));
        Inventaire = (Inventory)GetComponent("Inventory");
        scriptSkills = (Skills)GetComponent(typeof(Skills));
        scriptAudioPlayer = (AudioPlayer)GetComponent(typeof(AudioPlayer));
        scriptMessageOverHead = (MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead));
        InputC = GetComponent("InputC");

        // SendMessage calls GetProfileName on every component of this GameObject that defines it,
        // passing the current playerName.
        gameObject.SendMessage("GetProfileName", playerName);

        Timers = (Timer)GetComponent(typeof(Timer));
        Switches = (Switches)GetComponent("Switches");
        scriptSaveLoad = (SaveLoad)GetComponent(typeof(SaveLoad));

        // On recupere les icones pour l'UI
        damageIcon = Inventaire.damageIcon;
        // The icons come from the Inventory, so that component has to be on the same GameObject
        // before Start runs.
        armorIcon = Inventaire.armorIcon;

        // On recupere si on a appris les boucliers
        Skills skillsComponent = (Skills)GetComponent("Skills");
        // Index 2 of each element's skill list is that element's shield. These flags are read only
        // here within this class.
        fireShield = skillsComponent.fireSkills[2];
        iceShield = skillsComponent.iceSkills[2];
        thunderShield = skillsComponent.thunderSkills[2];

        // On regarde le language utilise
        language = PlayerPrefs.GetInt("Language");

        // Mage
        if (classeSelected == 0)
        {
            // Class 0 starts with 5 base mana and no energy. Any other class starts with 5 energy
            // and no base mana.
            manaMaxBase = 5;
            energieMax = 0;
        }
        else // warrior
        {
            manaMaxBase = 0;
            energieMax = 5;
        }

        // CalculeStats has to run before the pools are filled, so that mana starts at the derived
        // maximum. For example, a mage with intelligence 2 and no bonus gets 5 + 2 + 0 = 7 mana.
        CalculeStats();
        mana = manaMax;
        energie = energieMax;
        scriptHotbar.manaDispo = mana;
        scriptHotbar.energieDispo = energie;
    }

    public virtual void CalculeStats()
    {
        // The maximum is the sum of base, intelligence and equipment bonus, for example 5 + 3 + 2
        // = 10. Current mana is not clamped here, so callers adjust it afterwards where needed.
        manaMax = (manaMaxBase + intelligence) + bonusManaMax;
    }

    public virtual void Update()
    {
        // Looked up again on each frame while it is still null.
        if (InputC == null) InputC = GetComponent("InputC");

        // The isInputDown field is read by reflection as an IList, and entry 6 toggles the
        // character sheet. Convert.ToBoolean accepts whatever element type the list holds.
        IList inputsDown = (IList)InputC.GetType().GetField("isInputDown").GetValue(InputC);
        if (Convert.ToBoolean(inputsDown[6])) StartCoroutine_Auto(OpenCharSheet());

        // The fire shield lasts volonte × 2 + 4 seconds on slot 6, for example 10 seconds at
        // volonte 3. Writing -1 into startedTime[6] puts the slot back to the value the regen
        // methods treat as not started.
        if (fireShieldActive == true && Timers.Cooldown(6, (volonte * 2) + 4) == true)
        {
            Timers.startedTime[6] = -1;
            Destroy(fireShieldInstantiate);
            fireShieldActive = false;
        }

        // Mana and energy regen run on every frame. Life regen runs only while bonus ticks remain.
        RegenMana();
        if (lifeRegen > 0) RegenLife();
        RegenEnergie();

        // Freeze and immobilisation both last 5 seconds on slot 3 and end together. When both are
        // on, each is switched off in turn.
        if (frozen || immobilisation)
        {
            if (Timers.Cooldown(3, 5) == true)
            {
                if (frozen) Unfreeze();
                if (immobilisation) Immobilisation(false);
            }
        }

        // The slow lasts 3 seconds on slot 4.
        if (ralentit == true && Timers.Cooldown(4, 3) == true) Ralentissement(false);

        // Blindness ends once slot 10 has run for blind seconds. At that point the TimeSotm
        // component's blind flag, which GetBlind set, is cleared.
        if (blind > 0)
        {
            if (Timers.Cooldown(10, blind))
            {
                blind = 0;
                ((TimeSotm)GetComponent(typeof(TimeSotm))).blind = false;
                Timers.ReinitTimer(10);
            }
        }
    }

    /// <summary>
    /// Restarts slot 10 and overwrites the duration, so a new blind replaces a running one rather
    /// than adding to it. For example, 2.9 seconds becomes 2.
    /// </summary>
    public virtual void GetBlind(float sec)
    {
        Timers.InitializeTimer(10);
        blind = (int)sec;
        ((TimeSotm)GetComponent(typeof(TimeSotm))).blind = true;
    }

    /// <summary>
    /// Toggles the character sheet. Closing hides it and unpauses after 0.1 s. Opening requires the
    /// player to be able to move, pauses the game, and closes the other windows first.
    /// </summary>
    public virtual IEnumerator OpenCharSheet()
    {
        // In split-screen, with maxPlayers above 1, the sheet neither opens nor closes.
        if (maxPlayers > 1) yield break;

        language = PlayerPrefs.GetInt("Language");

        // On closing, the sheet is hidden at once, but Pause(false) is sent only after the 0.1 s
        // wait.
        if (charSheetOpen == true)
        {
            charSheetOpen = false;
            scriptSkills.displayed = false;
            yield return new WaitForSeconds(0.1f);
            gameObject.SendMessage("Pause", false);
            scriptAudioPlayer.PlaySound("BookClose");
            yield break;
        }

        // Opening is refused while movement is locked, as Freeze, Immobilisation and Death do.
        if (scriptDeplacement.canMove == false)
            yield break;

        // The CloseWindow message also reaches this class's own CloseWindow, which clears
        // charSheetOpen and scriptSkills.displayed. That is why both flags are set only after the
        // message; set earlier, they would be cleared again.
        gameObject.SendMessage("Pause", true);
        gameObject.SendMessage("CloseWindow");
        // Every Craft-tagged object is expected to carry a Crafting component, whose window is
        // closed too.
        GameObject[] objets = GameObject.FindGameObjectsWithTag("Craft");
        foreach (GameObject go in objets)
        {
            ((Crafting)go.GetComponent(typeof(Crafting))).CloseWindow();
        }

        scriptSkills.displayed = true;
        charSheetOpen = true;
        scriptAudioPlayer.PlaySound("Paper");
    }

    /// <summary>
    /// Multiplayer death. The kill is reported before lives are checked, so the final death is also
    /// credited; a death with no killer left reports none. With 0 lives left the player is
    /// dismissed instead of respawned.
    /// </summary>
    public virtual void DeathMultiplayer(GameObject killer)
    {
        if (killer) spawnerMaster.PlayerKilledBy(playerNum, killer.name);
        if (viesRestantes > 0)
        {
            viesRestantes -= 1;
            // RespawnPlayer is started on this MonoBehaviour, so the coroutine runs under this
            // player's object rather than the Spawner's.
            StartCoroutine(spawnerMaster.RespawnPlayer(playerNum));
        }
        else
        {
            spawnerMaster.DismissPlayer(playerNum);
        }
    }

    /// <summary>
    /// Undoes the multiplayer death state set in Death: movement, shooting, physics, the body
    /// pieces and the collider. It then refills life, mana and energy to their maximums.
    /// </summary>
    public virtual void RespawnMulti()
    {
        scriptDeplacement.canMove = true;
        scriptSkills.canShoot = true;
        rigidbody.isKinematic = false;
        transform.FindChild("CorpsPieces").gameObject.SetActive(true);
        life = lifeMax;
        mana = manaMax;
        energie = energieMax;
        collider.enabled = true;
    }

    /// <summary>
    /// Coroutine started by TakeDamage when life reaches 0. It rewards the killer, may be cancelled
    /// by a voodoo doll, locks the player, spawns a corpse, and then either hands off to
    /// multiplayer handling or waits and respawns at the checkpoint.
    /// </summary>
    public virtual IEnumerator Death(GameObject lanceur)
    {
        // A killer with a PNJ component gains 20 XP per player level and is healed to full, for
        // example 80 XP at level 4. This happens before the doll check, so it applies even when
        // the death is cancelled.
        if (lanceur)
        {
            PNJ scriptPNJ = (PNJ)lanceur.GetComponent(typeof(PNJ));
            if (scriptPNJ)
            {
                scriptPNJ.GetXP(20 * level);
                scriptPNJ.life = scriptPNJ.lifeMax;
            }
        }
        
        // Owning a poupeeVaudou cancels the death. The doll is consumed, the movement script's
        // light gains 10 intensity, life is restored to full, and nothing below runs.
        if (Inventaire.Possede("poupeeVaudou"))
        {
            scriptDeplacement.lightC.light.intensity += 10;
            Inventaire.RetirerObjet("poupeeVaudou");
            life = lifeMax;
            yield break;
        }       

        // Every Creature-tagged object is told of the death. Objects without an OnCreatureDeath
        // receiver are skipped without error.
        GameObject[] allNPCs = GameObject.FindGameObjectsWithTag("Creature");
        foreach (GameObject npc in allNPCs) npc.SendMessage("OnCreatureDeath", gameObject, SendMessageOptions.DontRequireReceiver);
        
        // Movement, shooting and physics are locked and the living body is hidden while the corpse
        // is on show.
        scriptDeplacement.canMove = false;
        scriptSkills.canShoot = false;
        rigidbody.isKinematic = true;
        transform.FindChild("CorpsPieces").gameObject.SetActive(false);

        GameObject corpsInst = null;
        // Multiplayer also disables the collider and the Lumière light, and places a corpse lying
        // at a fixed height of 0.458. It then returns, so the XP and gold penalty and the
        // checkpoint respawn below apply only in solo play.
        if (multiplayer == true)
        {
            collider.enabled = false;
            transform.Find("Lumière").light.enabled = false;
            corpsInst = (GameObject)Instantiate(corpsMulti, transform.position, transform.rotation);
            int xBack;
            xBack = -90;
            corpsInst.transform.localEulerAngles = new Vector3(xBack, corpsInst.transform.localEulerAngles.y, corpsInst.transform.localEulerAngles.z);
            int yBack;
            yBack = 180;
            corpsInst.transform.eulerAngles = new Vector3(corpsInst.transform.eulerAngles.x, yBack, corpsInst.transform.eulerAngles.z);
            float zBack;
            zBack = 0.458f;
            corpsInst.transform.position = new Vector3(corpsInst.transform.position.x, zBack, corpsInst.transform.position.z);
            DeathMultiplayer(lanceur);
            yield break;
        }

        // The solo corpse matches the class, is turned to 180 degrees of yaw and is raised 0.05
        // above the player's position.
        corpsInst = (GameObject)Instantiate(corps[classeSelected], transform.position, transform.rotation);
        int intrinsicA;
        intrinsicA = 180;
        corpsInst.transform.eulerAngles = new Vector3(corpsInst.transform.eulerAngles.x, intrinsicA, corpsInst.transform.eulerAngles.z);
        float intrinsicB;
        intrinsicB = (corpsInst.transform.position.y + 0.05f);
        corpsInst.transform.position = new Vector3(corpsInst.transform.position.x, intrinsicB, corpsInst.transform.position.z);
        // Death costs 20% of the current level's XP requirement, passed as a negative amount to
        // GetXP, which floors experience at 0. For example, experienceMax 200 costs 40 XP. The
        // inventory's GetGoldPercent is then called with -10.
        GetXP((int)(-((experienceMax / 100) * 20)));
        Inventaire.GetGoldPercent(-10);

        // The corpse stays for 5 seconds before the respawn map is loaded.
        yield return new WaitForSeconds(5);

        GameMaster gameMaster = (GameMaster)GetComponent(typeof(GameMaster));
        // LoadLevel runs as its own coroutine. After the 0.3 s wait the player is moved to the
        // saved respawn X and Z, keeping the current height.
        StartCoroutine(scriptSaveLoad.LoadLevel(gameMaster.respawnMap, true));
        yield return new WaitForSeconds(0.3f);
        float intrinsicC;
        intrinsicC = gameMaster.respawnX;
        transform.position = new Vector3(intrinsicC, transform.position.y, transform.position.z);
        float intrinsicD;
        intrinsicD = gameMaster.respawnZ;
        transform.position = new Vector3(transform.position.x, transform.position.y, intrinsicD);

        scriptDeplacement.canMove = true;
        scriptSkills.canShoot = true;
        rigidbody.isKinematic = false;
        Destroy(corpsInst);
        transform.FindChild("CorpsPieces").gameObject.SetActive(true);

        // Respawn life is two thirds of lifeMax in integer math, for example 31 / 3 * 2 = 20. Mana
        // and energy come back at half, rounded down.
        life = lifeMax / 3 * 2;
        if (life > lifeMax)
        {
            life = lifeMax;
            print("problème ici");
        }

        mana = manaMax / 2;
        energie = energieMax / 2;
    }

    /// <summary>
    /// Moves the player to the GameMaster's respawn X and Z, keeping the current height. If another
    /// scene is active it loads the respawn map first. In the same scene it instead resets the
    /// ambient light to grey 51, 51, 51.
    /// </summary>
    public virtual IEnumerator RetourCheckpoint(bool wait)
    {
        // Passing true delays the whole move by 0.5 s.
        if (wait) yield return new WaitForSeconds(0.5f);

        GameMaster gameMaster = (GameMaster)GetComponent(typeof(GameMaster));
        // Scenes are compared by the name Application.loadedLevelName reports against the stored
        // respawn map name.
        if (Application.loadedLevelName != gameMaster.respawnMap)
        {
            StartCoroutine(scriptSaveLoad.LoadLevel(gameMaster.respawnMap, true));
            yield return new WaitForSeconds(0.3f);
        } else RenderSettings.ambientLight = new Color32(51, 51, 51, 255);
        float intrinsicA;
        intrinsicA = gameMaster.respawnX;
        transform.position = new Vector3(intrinsicA, transform.position.y, transform.position.z);
        float intrinsicB;
        intrinsicB = gameMaster.respawnZ;
        transform.position = new Vector3(transform.position.x, transform.position.y, intrinsicB);
    }

    /// <summary>
    /// Grants one point, raises the threshold by 50 times the level being left, and refills life;
    /// mana and energy are not refilled. GetXP subtracts the old threshold before calling this.
    /// </summary>
    public virtual void LevelUp()
    {
        scriptAudioPlayer.PlaySound("LevelUp");
        pointsDispo += 1;
        experienceMax += 50 * level;
        level += 1;
        life = lifeMax;
    }

    /// <summary>
    /// Adds experience, shows the signed amount over the player's head, and handles a level-up or a
    /// negative total.
    /// </summary>
    public virtual void GetXP(int amount)
    {
        // An amount of zero does nothing, not even a message.
        if (amount == 0) return;
        experience += amount;
        string msgXP = null;
        if (amount > 0) msgXP = "+ " + amount + " XP";
        else msgXP = amount + " XP";
        scriptMessageOverHead.DisplayText(msgXP);

        // A call levels up at most once. If a gain covers more than one threshold, the surplus
        // stays above experienceMax until the next non-zero call. A negative total is floored at
        // 0, so the death penalty never removes a level.
        if (experience >= experienceMax)
        {
            experience -= experienceMax;
            LevelUp();
            msgXP = "Level Up !";
            scriptMessageOverHead.DisplayText(msgXP);
        }
        else if (experience < 0)
            experience = 0;
    }

    /// <summary>
    /// Self-inflicted life cost, expressed as a negative puissance. Zero or positive values return
    /// false with no change. A cost that would bring life to 0 or below is refused with a message:
    /// at life 10, -10 is refused and -9 leaves 1.
    /// </summary>
    public virtual bool AutoHurt(int puissance)
    {
        bool hasDamaged;
        if (puissance >= 0) hasDamaged = false;
        else if (life <= -puissance)
        {
            if (language == 1) scriptMessageOverHead.DisplayText("Je tiens trop à la vie");
            else scriptMessageOverHead.DisplayText("I don't want to die, thank you");
            hasDamaged = false;
        }
        else
        {
            life += puissance;
            int puissanceTemp = puissance;
            // The message shows the negative amount itself, such as -9, tagged red.
            scriptMessageOverHead.DisplayText(puissanceTemp + "[Color:red]");
            hasDamaged = true;
        }

        return hasDamaged;
    }

    /// <summary>
    /// Applies an incoming hit. The order is dodge, block, armour, fire shield, thaw, subtraction
    /// and death, the ice and thunder shield rolls, and finally the red tint.
    /// </summary>
    public virtual void TakeDamage(float puissance, string type, GameObject lanceur)
    {

        // The hit is ignored when the player is already dead, when the damage is zero, or during
        // dialogue.
        if (life <= 0 || puissance == 0 || dialogueOpened) return;

        string msgXP = null;
        language = PlayerPrefs.GetInt("Language");

        // Range(0, 31) returns 0 to 30, so the dodge chance is (agilite + 1) in 31, about 19% at
        // agilite 5. Dodging is impossible while frozen, slowed or immobilised, and against
        // Poison.
        int chanceEsquive = UnityEngine.Random.Range(0, 31);
        if (chanceEsquive <= agilite && frozen == false && ralentit == false && immobilisation == false && type != "Poison")
        {
            scriptAudioPlayer.PlaySound("Sword");
            if (language == 1) scriptMessageOverHead.DisplayText("Esquive");
            else scriptMessageOverHead.DisplayText("Dodge");
        }

        else
        {
            // With a melee weapon, a non-poison hit is blocked when a roll from 0 to 10 gives 0, 1
            // time in 11, unless the player is frozen. A block returns before armour, shields or
            // damage apply.
            if (puissanceArmeCac > 0 && type != "Poison")
            {
                chanceEsquive = UnityEngine.Random.Range(0, 11);
                if (chanceEsquive == 0 && !frozen)
                {
                    if (language == 1) scriptMessageOverHead.DisplayText("Parade");
                    else scriptMessageOverHead.DisplayText("Block");
                    return;
                }
            }

            // Calcul des dégâts en fonction de l'armure
            puissance /= UnityEngine.Random.Range(1.0f, valeurArmure + 1);
            // Armour divides the hit by a random float between 1 and valeurArmure + 1, then the
            // result is rounded and raised to at least 1. For example, 10 damage with armour 3 and
            // a roll of 2.5 gives 4. Armour 0 always divides by 1.
            puissance = Mathf.RoundToInt(puissance);
            if (puissance <= 0) puissance = 1;

            // An active fire shield burns the attacker for volonte + 1 Feu damage. Otherwise a
            // learnt fire shield rolls to come up. Both the burn and the ice and thunder shields
            // expect lanceur to carry a PNJ component.
            if (fireShieldActive)
            {
                ((PNJ)lanceur.GetComponent(typeof(PNJ))).TakeDamage(volonte + 1, "Feu", gameObject);
            }

            else if (fireShield) FireShield();

            // A hit shatters the ice and unfreezes the player. Damage above 1 also drops by its
            // rounded half: 5 gives 2.5, which Mathf.RoundToInt rounds to 2, leaving 3.
            if (frozen)
            {
                Unfreeze();
                if (puissance > 1) puissance -= Mathf.RoundToInt(puissance / 2);
            }

            // Calcul des dégats de la créature
            if (puissance < 0) puissance = 0;
            // Life is truncated to an int. At 0 the Death coroutine starts and no damage number is
            // shown.
            life = (int)(life - puissance);
            if (life <= 0)
            {
                life = 0;
                StartCoroutine_Auto(Death(lanceur));
            }
            else if (puissance > 0)
            {
                msgXP = "- " + puissance;
                scriptMessageOverHead.DisplayText(msgXP + "[Color:red]");
            }

            // The ice and thunder shields roll on every damaging hit, including a killing one
            // after Death has started.
            if (iceShield) IceShield(lanceur);
            if (thunderShield) ThunderShield(lanceur);

            // Only the direct children of CorpsPieces are visited, and each one that has a
            // renderer gets a red material colour.
            foreach (Transform child in transform.Find("CorpsPieces"))
            {
                if (child.renderer)
                {
                    child.renderer.material.color = new Color32(255, 50, 50, 255);
                }
            }
        }
    }

    /// <summary>
    /// Ralentissement matches anywhere in the string, while Immobilisation has to match exactly. An
    /// effect that is already running is not restarted or extended.
    /// </summary>
    public virtual void GiveEffect(string effet)
    {
        if (effet.Contains("Ralentissement") && !ralentit) Ralentissement(true);
        if (effet == "Immobilisation" && !immobilisation) Immobilisation(true);
    }

    /// <summary>
    /// Freezes the player when a roll from 0 to 100 is at most chance − 2 × volonte. For example,
    /// chance 30 at volonte 5 freezes on 0 to 20, which is 21 rolls out of 101. A player who is
    /// already frozen is not frozen again.
    /// </summary>
    public virtual void ChanceToFreeze(int chance)
    {
        int randomChance = UnityEngine.Random.Range(0, 101);
        if (!frozen && randomChance <= chance - (volonte * 2)) //Freeze
        {
            Freeze();
        }
    }

    /// <summary>
    /// Locks movement, shooting and physics, and spawns the ice prison one unit wider and deeper
    /// than the player, turned to 180 degrees and lifted 1 unit. It then starts slot 3, which
    /// Update checks against its 5-second limit.
    /// </summary>
    public virtual void Freeze()
    {
        rigidbody.isKinematic = true;
        scriptDeplacement.canMove = false;
        scriptSkills.canShoot = false;
        frozen = true;
        icePrisonLinked = (GameObject)Instantiate(icePrison, transform.position, Quaternion.identity);
        icePrisonLinked.transform.localScale = new Vector3(transform.localScale.x + 1, icePrisonLinked.transform.localScale.y, icePrisonLinked.transform.localScale.z);
        icePrisonLinked.transform.localScale = new Vector3(icePrisonLinked.transform.localScale.x, icePrisonLinked.transform.localScale.y, transform.localScale.z + 1);
        float intrinsicA;
        intrinsicA = 180;
        icePrisonLinked.transform.eulerAngles = new Vector3(icePrisonLinked.transform.eulerAngles.x, intrinsicA, icePrisonLinked.transform.eulerAngles.z);
        float intrinsicB;
        intrinsicB = (transform.position.y + 1);
        icePrisonLinked.transform.position = new Vector3(icePrisonLinked.transform.position.x, intrinsicB, icePrisonLinked.transform.position.z);
        Timers.InitializeTimer(3);
    }

    /// <summary>
    /// Destroys the prison if there is one, restores movement, shooting and physics, and resets
    /// slot 3, the slot immobilisation also uses.
    /// </summary>
    public virtual void Unfreeze()
    {
        if(icePrisonLinked) Destroy(icePrisonLinked);
        frozen = false;
        scriptDeplacement.canMove = true;
        scriptSkills.canShoot = true;
        rigidbody.isKinematic = false;
        Timers.ReinitTimer(3);
    }

    /// <summary>
    /// Same lock as Freeze, but with no ice prison and no block on shooting. It shares timer slot 3
    /// and its 5-second limit with freezing.
    /// </summary>
    public virtual void Immobilisation(bool on)
    {
        if (on == true)
        {
            rigidbody.isKinematic = true;
            scriptDeplacement.canMove = false;
            immobilisation = true;
            Timers.InitializeTimer(3);
        }

        else
        {
            rigidbody.isKinematic = false;
            scriptDeplacement.canMove = true;
            immobilisation = false;
            Timers.ReinitTimer(3);
        }
    }

    /// <summary>
    /// Switching on starts slot 4, calls LoseSpeed once and shows a red message. Switching off
    /// calls RestoreSpeed. GiveEffect, Update and Evasion call it only when the state actually
    /// changes, which keeps each LoseSpeed paired with one RestoreSpeed.
    /// </summary>
    public virtual void Ralentissement(bool on)
    {
        Deplacement scriptDeplacement = this.scriptDeplacement;
        if (on == true)
        {
            ralentit = true;
            Timers.InitializeTimer(4);
            scriptDeplacement.LoseSpeed();
            string msgXP;
            if (PlayerPrefs.GetInt("Language") == 1) msgXP = "Ralenti !";
            else msgXP = "Slowed down !";
            scriptMessageOverHead.DisplayText(msgXP + "[Color:red]");
        }

        else
        {
            Timers.ReinitTimer(4);
            scriptDeplacement.RestoreSpeed();
            ralentit = false;
        }
    }

    /// <summary>
    /// Clears each impairing effect that is currently on: freeze, slow and immobilisation.
    /// Blindness is left as it is.
    /// </summary>
    public virtual void Evasion()
    {
        if (frozen) Unfreeze();
        if (ralentit) Ralentissement(false);
        if (immobilisation) Immobilisation(false);
    }

    /// <summary>
    /// Raises the shield when Range(0, 16 − volonte) returns 0, so the chance per hit is 1 in (16 −
    /// volonte), for example 1 in 13 at volonte 3.
    /// </summary>
    public virtual void FireShield()
    {
        int randomChance;
        randomChance = default(int);
        randomChance = UnityEngine.Random.Range(0, 16 - (volonte));

        if (randomChance == 0)
        {
            // The shield is placed 0.256 below and 3 units along world Z from the player and
            // rotated 270 degrees about X. It is then parented so it follows the player, and slot
            // 6 times its duration.
            fireShieldInstantiate = (GameObject)Instantiate(fireShieldGO, transform.position, Quaternion.identity);
            int intrinsicA;
            intrinsicA = 180;
            fireShieldInstantiate.transform.eulerAngles = new Vector3(fireShieldInstantiate.transform.eulerAngles.x, intrinsicA, fireShieldInstantiate.transform.eulerAngles.z);
            int intrinsicB;
            intrinsicB = 270;
            fireShieldInstantiate.transform.eulerAngles = new Vector3(intrinsicB, fireShieldInstantiate.transform.eulerAngles.y, fireShieldInstantiate.transform.eulerAngles.z);
            fireShieldInstantiate.transform.position = (fireShieldInstantiate.transform.position + new Vector3(0f, -0.256f, 3f));
            fireShieldInstantiate.transform.parent = transform;

            Timers.InitializeTimer(6);
            fireShieldActive = true;
        }

        return;
    }

    /// <summary>
    /// Gives a 1 in (18 − volonte) chance per hit to call Freeze on the attacker's PNJ with volonte
    /// × 2 + 1. At volonte 3 that is 1 in 15, with a value of 7.
    /// </summary>
    public virtual void IceShield(GameObject cible)
    {
        int randomChance;
        randomChance = default(int);
        randomChance = UnityEngine.Random.Range(0, 18 - (volonte));
        if (randomChance == 0)
            ((PNJ)cible.GetComponent(typeof(PNJ))).Freeze((volonte * 2) + 1);
    }

    /// <summary>
    /// Gives a 1 in (12 − volonte) chance per hit to call Debuff on the attacker's PNJ, for example
    /// 1 in 7 at volonte 5.
    /// </summary>
    public virtual void ThunderShield(GameObject cible)
    {
        int randomChance;
        randomChance = default(int);
        randomChance = UnityEngine.Random.Range(0, 12 - (volonte));
        if (randomChance == 0)
            ((PNJ)cible.GetComponent(typeof(PNJ))).Debuff();
    }

    /// <summary>
    /// Negative amounts are passed to AutoHurt as a self-cost. Otherwise life is healed only when
    /// below lifeMax and clamped there. The message shows the requested amount rather than the life
    /// actually gained: at 28/30, healing 10 ends at 30 but shows + 10. It returns false when life
    /// is already full.
    /// </summary>
    public virtual bool Heal(int amount)
    {

        if (amount < 0)
        {
            return AutoHurt(amount);
        }

        if (life != lifeMax)
        {
            life += amount;
            if (life > lifeMax)
            {
                life = lifeMax;
            }

            float amountTemp = amount;

            // Within each language, both branches build the same text, in PV or in HP.
            language = PlayerPrefs.GetInt("Language");
            if (language == 1)
                if (Mathf.Abs(amountTemp) <= 1) scriptMessageOverHead.DisplayText("+ " + amountTemp + " PV");
                else scriptMessageOverHead.DisplayText("+ " + amountTemp + " PV");
            else
                if (Mathf.Abs(amountTemp) <= 1) scriptMessageOverHead.DisplayText("+ " + amountTemp + " HP");
                else scriptMessageOverHead.DisplayText("+ " + amountTemp + " HP");

            return true;
        }

        if (PlayerPrefs.GetInt("Language") == 1) scriptMessageOverHead.DisplayText("Vie déja au max");
        else scriptMessageOverHead.DisplayText("Already full life");

        return false;
    }

    /// <summary>
    /// Same pattern as Heal, applied to mana and without the negative case. The Hotbar copy is
    /// refreshed on both outcomes.
    /// </summary>
    public virtual bool GetMana(int amount)
    {
        if (mana != manaMax)
        {
            mana += amount;
            if (mana > manaMax)
            {
                mana = manaMax;
            }
            scriptMessageOverHead.DisplayText("+ " + amount + " Mana");
            scriptHotbar.manaDispo = mana;
            return true;
        }

        if (PlayerPrefs.GetInt("Language") == 1) scriptMessageOverHead.DisplayText("Mana déja au max");
        else scriptMessageOverHead.DisplayText("Already full mana");
        scriptHotbar.manaDispo = mana;
        return false;
    }

    /// <summary>
    /// Same pattern as GetMana, applied to energy, with the Hotbar's energieDispo kept in step.
    /// </summary>
    public virtual bool GetEnergie(int amount)
    {
        if (energie != energieMax)
        {
            energie += amount;
            if (energie > energieMax)
            {
                energie = energieMax;
            }
            scriptMessageOverHead.DisplayText("+ " + amount + " Energie");
            scriptHotbar.energieDispo = energie;
            return true;
        }

        if (PlayerPrefs.GetInt("Language") == 1) scriptMessageOverHead.DisplayText("Energie déja au max");
        else scriptMessageOverHead.DisplayText("Already full of energy");
        scriptHotbar.energieDispo = energie;
        return false;
    }

    /// <summary>
    /// Saves the switch states under the player's name.
    /// </summary>
    public virtual void CheckPoint()
    {
        Switches.SaveSwitches(playerName);
    }

    /// <summary>
    /// Draws the portrait, the level or player number, the life, mana and energy bars with their
    /// numbers, the multiplayer lives heart, the regen icons and the head cut from the hat texture.
    /// Everything sits inside a group whose position and size follow the split-screen layout.
    /// </summary>
    public virtual void HUD()
    {
        GUI.skin = hudSkin;

        // In solo play the panel is 245 × 135 at (15, 15). The bars start 15 px right of the 64 px
        // portrait ring, at x = 20 + 64 + 15 = 99.
        Vector2 hudSize = new Vector2(240 + 5, 128 + 7);
        Vector2 hudPos = new Vector2(15, 15);

        Rect portraitTourTemp = new Rect(20, 20, 64, 64);
        Vector2 hudPosTextLVL = new Vector2(20, (portraitTourTemp.y + portraitTourTemp.height));

        // barsPos holds one x position per bar (life, mana, energy) and barsTextPos one y position
        // per bar. In solo play all three bars share x 99 and sit at y 25, 45 and 65.
        Vector3 barsPos = new Vector3(portraitTourTemp.x + portraitTourTemp.width + 15, 0, 0);
        barsPos.y = barsPos.x;
        barsPos.z = barsPos.x;
        Vector3 barsTextPos = new Vector3(25, 25 + 20, 25 + (20 * 2));
        Vector2 barsSize = new Vector2(125, 15);
        int numberWidth = 50;
        int slashWidth = 15;

        Vector3 textLifePos = new Vector3(barsPos.x + 5, barsPos.y + 5, barsPos.z + 5);

        // In split-screen, with two players each panel is full width and half height; with three
        // or four each gets a quarter of the screen. The bars move to the panel's right edge, 10
        // px in.
        if (maxPlayers > 1)
        {
            hudPos = new Vector2(0, 0);

            if (maxPlayers <= 2)
            {
                hudSize = new Vector2(Screen.width, Screen.height / 2);
            }

            else
            {
                hudSize = new Vector2(Screen.width / 2, Screen.height / 2);
            }

            // Only the life row sits higher; mana and energy share the bottom row. A pool whose
            // maximum is 0 has its bar and numbers pushed to x -500, outside the group. Each class
            // SetClassMulti sets has at least one of the two maximums at 0.
            barsPos = new Vector3(hudSize.x - 10 - barsSize.x, hudSize.x - 10 - barsSize.x, hudSize.x - 10 - barsSize.x);
            barsTextPos = new Vector3(hudSize.y - ((barsSize.y + 5) * 2) - 5, hudSize.y - ((barsSize.y + 5) * 1) - 5, hudSize.y - ((barsSize.y + 5) * 1) - 5);
            textLifePos = new Vector3(barsPos.x + 5, barsPos.y + 5, barsPos.z + 5);

            if (manaMax == 0)
            {
                barsPos.y = -500;
                textLifePos.y = -500;
            }
            if (energieMax == 0)
            {
                barsPos.z = -500;
                textLifePos.z = -500;
            }

            // Seat 0 is top-left, 1 bottom-left, 2 top-right and 3 bottom-right. With two players
            // the panels are full width, so seat 0 is the top and seat 1 the bottom.
            if (playerNum == 1)
            {
                hudPos.y += Screen.height / 2;
            }

            else if (playerNum == 2)
            {
                hudPos.x += Screen.width / 2;
            }

            else if (playerNum == 3)
            {
                hudPos.x += Screen.width / 2;
                hudPos.y += Screen.height / 2;
            }

        }

        GUI.BeginGroup(new Rect(hudPos.x, hudPos.y, hudSize.x, hudSize.y));

        if (maxPlayers > 1)
        {
            GUI.DrawTexture(new Rect(25, 27, 64, 64), teteJoueur);
        }

        else
        {
            GUI.DrawTexture(new Rect(0, 0, hudSize.x, hudSize.y), portraitBackground[0]);
            GUI.DrawTexture(portraitTourTemp, portraitTour);
            GUI.DrawTexture(new Rect(25, 27, 64, 64), teteJoueur);
        }

        if (maxPlayers == 1)
        {
            if (language == 1) GUI.Label(new Rect(hudPosTextLVL.x, hudPosTextLVL.y, 140, 35), "Niv: " + level);
            else GUI.Label(new Rect(hudPosTextLVL.x, hudPosTextLVL.y, 100, 35), "Lvl: " + level);
        }

        else
        {
            GUI.Label(new Rect(9, 10, 100, 35), "P");
            GUI.Label(new Rect(9, 30, 100, 35), "" + (playerNum + 1));
        }

        // Bars are hidden for a dead multiplayer player but always drawn in solo play. The fill
        // width is the ratio times 125, so 15/30 gives 62.5 px. The mana and energy fills are
        // skipped when their maximum is 0.
        if (life > 0 || !multiplayer)
        {
            GUI.DrawTexture(new Rect(barsPos.x, barsTextPos.x, barsSize.x, barsSize.y), lifeEmptyFull[0]);
            GUI.DrawTexture(new Rect(barsPos.y, barsTextPos.y, barsSize.x, barsSize.y), manaEmptyFull[0]);
            GUI.DrawTexture(new Rect(barsPos.z, barsTextPos.z, barsSize.x, barsSize.y), energieEmptyFull[0]);

            GUI.DrawTexture(new Rect(barsPos.x, barsTextPos.x, ((float)life + 0) / lifeMax * barsSize.x, barsSize.y), lifeEmptyFull[1]);
            if (manaMax != 0) GUI.DrawTexture(new Rect(barsPos.y, barsTextPos.y, ((float)mana + 0) / manaMax * barsSize.x, barsSize.y), manaEmptyFull[1]);
            if (energieMax != 0) GUI.DrawTexture(new Rect(barsPos.z, barsTextPos.z, ((float)energie + 0) / energieMax * barsSize.x, barsSize.y), energieEmptyFull[1]);
        }

        // The alignment is saved and restored because it is set on the skin's label style, which
        // keeps the change into later frames and other GUI code.
        TextAnchor textSave = GUI.skin.label.alignment;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        if (multiplayer)
        {
            // The lives heart stays on screen while the player is alive or has lives left, and
            // shows viesRestantes.
            if (life > 0 || viesRestantes > 0)
            {
                int widthHearth = 64;
                Rect positionHearthMulti = new Rect((hudSize.x - widthHearth - 15), 10, widthHearth, widthHearth);
                GUI.DrawTexture(positionHearthMulti, hearthTexture);
                GUI.Label(new Rect(positionHearthMulti.x - 2, positionHearthMulti.y, positionHearthMulti.width, positionHearthMulti.height), "" + viesRestantes);
            }
        }

        if (life > 0 || !multiplayer)
        {
            GUI.Label(new Rect(textLifePos.x, barsTextPos.x, numberWidth, barsSize.y), "" + life);
            GUI.Label(new Rect(textLifePos.x + numberWidth, barsTextPos.x, slashWidth, barsSize.y), "/");
            GUI.Label(new Rect(textLifePos.x + numberWidth + slashWidth, barsTextPos.x, numberWidth, barsSize.y), "" + lifeMax);

            GUI.Label(new Rect(textLifePos.y, barsTextPos.y, numberWidth, barsSize.y), "" + mana);
            GUI.Label(new Rect(textLifePos.y + numberWidth, barsTextPos.y, slashWidth, barsSize.y), "/");
            GUI.Label(new Rect(textLifePos.y + numberWidth + slashWidth, barsTextPos.y, numberWidth, barsSize.y), "" + manaMax);

            // The energy numbers are drawn in black, then the content colour is restored.
            Color couleurSave = GUI.contentColor;
            GUI.contentColor = Color.black;

            GUI.Label(new Rect(textLifePos.z, barsTextPos.z, numberWidth, barsSize.y), "" + energie);
            GUI.Label(new Rect(textLifePos.z + numberWidth, barsTextPos.z, slashWidth, barsSize.y), "/");
            GUI.Label(new Rect(textLifePos.z + numberWidth + slashWidth, barsTextPos.z, numberWidth, barsSize.y), "" + energieMax);

            GUI.contentColor = couleurSave;

            // The regen icons sit in a row starting just past the panel's horizontal middle, 17 px
            // above its bottom, with one 32 px slot each for life, mana and energy. Each icon
            // shows while its bonus tick count is non-zero.
            int widthIcon = 32;
            int widthIconFull = ((int)hudSize.x / 2) - 7;
            int padding = 15;

            if (lifeRegen != 0) GUI.DrawTexture(new Rect(widthIconFull + padding, hudSize.y - widthIcon - 17, 32, 32), regenViePortraitIcon);
            if (manaRegen != 0) GUI.DrawTexture(new Rect(widthIconFull + padding + widthIcon, hudSize.y - widthIcon - 17, 32, 32), regenManaIcon);
            if (energieRegen != 0) GUI.DrawTexture(new Rect(widthIconFull + padding + (widthIcon * 2), hudSize.y - widthIcon - 17, 32, 32), regenEnergiePortraitIcon);
        }
        GUI.skin.label.alignment = textSave;

        GUI.EndGroup();

        // Toute la partie avec le chapeau du joueur
        if (chapeauJoueur)
        {
            // The head is cut from the bottom-left-origin pixel rows of the last fifth of the
            // texture's width and its lower half of the height. A new Texture2D is built on every
            // OnGUI call and destroyed once drawn.
            Rect tailleJoueur = new Rect((chapeauJoueur.width / 5) * 4, 0, chapeauJoueur.width / 5, chapeauJoueur.height / 2);
            Color[] pixels = chapeauJoueur.GetPixels((int)tailleJoueur.x, (int)tailleJoueur.y, (int)tailleJoueur.width, (int)tailleJoueur.height);
            Texture2D texteJoueur = new Texture2D((int)tailleJoueur.width, (int)tailleJoueur.height, TextureFormat.ARGB32, false, false);
            texteJoueur.SetPixels(pixels);
            texteJoueur.Apply(false);
            texteJoueur.filterMode = FilterMode.Point;

            Rect sizeChapeau = new Rect();
            // In solo play the hat is pinned to the top of the screen. In multiplayer it follows
            // the panel's top, 15 px higher. Inside the 88 px tall group the head is drawn 18 px
            // down.
            if (!multiplayer) sizeChapeau = new Rect(hudPos.x + 25, 0, 64, 64 + 24);
            else sizeChapeau = new Rect(hudPos.x + 25, hudPos.y - 15, 64, 64 + 24);

            GUI.BeginGroup(sizeChapeau);
            GUI.DrawTexture(new Rect(0, 18, 64, 64), texteJoueur);
            GUI.EndGroup();
            Destroy(texteJoueur);
        }

        // Clearing GUI.skin brings back Unity's default skin for whatever GUI code runs next.
        GUI.skin = null;
    }

    /// <summary>
    /// Draws the HUD, then the XP bar in solo play, then the character sheet and its tooltip while
    /// the sheet is open.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.depth = 5; //Background: 10, Perso: 5, NPC:0

        Vector2 size = new Vector2(512, 28);
        // The 512 × 28 XP bar is centred horizontally, 15 px from the top of the screen.
        int itemWidth = (int)(Screen.width / 2 - (size.x / 2));
        int itemHeight = 15;

        HUD();

        GUI.skin = skin;

        if (maxPlayers == 1)
        {
            GUI.DrawTexture(new Rect(itemWidth, itemHeight, size.x, size.y), xpEmptyTexture);
            // The fill is a clipping group whose width is experience / experienceMax × 512, so
            // 25/50 shows 256 px of the full texture.
            GUI.BeginGroup(new Rect(itemWidth, itemHeight, ((experience / experienceMax) * size.x), size.y), "");
            GUI.DrawTexture(new Rect(0, 0, size.x, size.y), xpFullTexture);
            GUI.EndGroup();
        }

        if (charSheetOpen == true)
        {
            GUI.skin = skin;

            // The sheet is a 960 × 960 group centred on the screen through the 1920 / 2 and 1920 /
            // 4 offsets, whatever the resolution.
            float windowX = Screen.width / 2 - (1920 / 4);
            float windowY = Screen.height / 2 - (1920 / 4);
            int posy = 205;
            int posz = 206;
            Color couleur = GUI.contentColor;
            int fontSizeSave = GUI.skin.label.fontSize;
            int textZoneX = 138;
            int textZoneY = 420;
            int textZoneWidth = 200;
            int textZoneHeight = 40;
            int textZoneX2 = textZoneX + textZoneWidth;
            int gap = 10;
            int pointsDispoX = 675;
            int pointsDispoY = 260;
            int w = 155;
            int ww = 255;
            int www = 363;
            int wwww = 330;
            int portraitSize = 88;
            int posPortraitX = posy - 78;
            int posPortraitY = posz - 4;

            GUI.BeginGroup(new Rect(windowX, windowY, 1920 / 2, 1920 / 2));
            //BACKGROUND
            GUI.Box(new Rect(0, 0, 1920 / 2, 1920 / 2), textureLivreMage);
            GUI.contentColor = Color.black;
            GUI.Label(new Rect(posy, posz, 200, 80), playerName);
            GUI.DrawTexture(new Rect(posPortraitX, posPortraitY, portraitSize, portraitSize), classePortrait[classeSelected]);

            GUI.contentColor = new Color(0.2f, 0.2f, 0.2f);
            GUI.skin.label.fontSize = 35;
            if (language == 1) GUI.Label(new Rect(pointsDispoX - 220, pointsDispoY - 90, 500, 100), "Points restants");
            else GUI.Label(new Rect(pointsDispoX - 220, pointsDispoY - 90, 500, 100), "Left points");
            GUI.contentColor = Color.black;

            GUI.skin.label.fontSize = fontSizeSave;
            // Each GUIContent tooltip is a key that HoverInfos matches once the group is closed.
            GUI.Label(new Rect(pointsDispoX, pointsDispoY, 40, 30), new GUIContent("" + pointsDispo, "PointsDispos"));

            GUI.Label(new Rect(w, wwww, 40, 30), new GUIContent("" + lifeMax, "Vie"));
            GUI.Label(new Rect(www, wwww, 40, 30), new GUIContent("" + energieMax, "Energie"));
            GUI.contentColor = couleur;
            // The mana figure is manaMaxBase, without intelligence or equipment, and it is drawn
            // in the saved colour instead of black.
            GUI.Label(new Rect(ww, wwww, 40, 30), new GUIContent("" + manaMaxBase, "Mana"));
            GUI.contentColor = Color.black;

            GUI.skin = skinJournalLeftAlign;
            // The display names change with the language, but the tooltip keys stay the French
            // names that HoverInfos compares against.
            if (language == 1)
            {
                GUI.Label(new Rect(textZoneX, textZoneY, textZoneWidth, textZoneHeight), new GUIContent("Intelligence", "Intelligence"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 1 + gap, textZoneWidth, textZoneHeight), new GUIContent("Volonté", "Volonté"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 2 + gap, textZoneWidth, textZoneHeight), new GUIContent("Force", "Force"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 3 + gap, textZoneWidth, textZoneHeight), new GUIContent("Dextérité", "Dextérité"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 4 + gap, textZoneWidth, textZoneHeight), new GUIContent("Agilité", "Agilité"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 5 + gap, textZoneWidth, textZoneHeight), new GUIContent("Célerité", "Célérité"));
            }
            else
            {
                GUI.Label(new Rect(textZoneX, textZoneY, textZoneWidth, textZoneHeight), new GUIContent("Intelligence", "Intelligence"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 1 + gap, textZoneWidth, textZoneHeight), new GUIContent("Will Power", "Volonté"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 2 + gap, textZoneWidth, textZoneHeight), new GUIContent("Strength", "Force"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 3 + gap, textZoneWidth, textZoneHeight), new GUIContent("Dexterity", "Dextérité"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 4 + gap, textZoneWidth, textZoneHeight), new GUIContent("Agility", "Agilité"));
                GUI.Label(new Rect(textZoneX, textZoneY + textZoneHeight * 5 + gap, textZoneWidth, textZoneHeight), new GUIContent("Swiftness", "Célérité"));
            }

            GUI.Label(new Rect(textZoneX2, textZoneY, textZoneWidth / 5, textZoneHeight), new GUIContent("" + intelligence, "Intelligence"));
            GUI.Label(new Rect(textZoneX2, textZoneY + textZoneHeight * 1 + gap, textZoneWidth / 5, textZoneHeight), new GUIContent("" + volonte, "Volonté"));
            GUI.Label(new Rect(textZoneX2, textZoneY + textZoneHeight * 2 + gap, textZoneWidth / 5, textZoneHeight), new GUIContent("" + force, "Force"));
            GUI.Label(new Rect(textZoneX2, textZoneY + textZoneHeight * 3 + gap, textZoneWidth / 5, textZoneHeight), new GUIContent("" + dexterite, "Dextérité"));
            GUI.Label(new Rect(textZoneX2, textZoneY + textZoneHeight * 4 + gap, textZoneWidth / 5, textZoneHeight), new GUIContent("" + agilite, "Agilité"));
            GUI.Label(new Rect(textZoneX2, textZoneY + textZoneHeight * 5 + gap, textZoneWidth / 5, textZoneHeight), new GUIContent("" + celerite, "Célérité"));

            int posBonusX = 30;
            int wBonus = 60;
            // Bonus labels sit 30 px right of the values. Each row below the first is offset by
            // gap plus one row height per row, matching the attribute names.
            int lifeTempX = textZoneX2 + posBonusX;
            int lifeTempY = textZoneY + gap;

            // Only non-zero bonuses are shown. Positive ones get an explicit plus sign, while
            // negative ones carry their own minus.
            if (bonusIntelligence > 0)
                GUI.Label(new Rect(lifeTempX, textZoneY, wBonus, textZoneHeight), new GUIContent("(+" + bonusIntelligence + ")", "BonusEquipement"));
            else if (bonusIntelligence < 0)
                GUI.Label(new Rect(lifeTempX, textZoneY, wBonus, textZoneHeight), new GUIContent("(" + bonusIntelligence + ")", "BonusEquipement"));

            if (bonusVolonte > 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 1, wBonus, textZoneHeight), new GUIContent("(+" + bonusVolonte + ")", "BonusEquipement"));
            else if (bonusVolonte < 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 1, wBonus, textZoneHeight), new GUIContent("(" + bonusVolonte + ")", "BonusEquipement"));

            if (bonusForce > 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 2, wBonus, textZoneHeight), new GUIContent("(+" + bonusForce + ")", "BonusEquipement"));
            else if (bonusForce < 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 2, wBonus, textZoneHeight), new GUIContent("(" + bonusForce + ")", "BonusEquipement"));

            if (bonusDexterite > 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 3, wBonus, textZoneHeight), new GUIContent("(+" + bonusDexterite + ")", "BonusEquipement"));
            else if (bonusDexterite < 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 3, wBonus, textZoneHeight), new GUIContent("(" + bonusDexterite + ")", "BonusEquipement"));

            if (bonusAgilite > 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 4, wBonus, textZoneHeight), new GUIContent("(+" + bonusAgilite + ")", "BonusEquipement"));
            else if (bonusAgilite < 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 4, wBonus, textZoneHeight), new GUIContent("(" + bonusAgilite + ")", "BonusEquipement"));

            if (bonusCelerite > 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 5, wBonus, textZoneHeight), new GUIContent("(+" + bonusCelerite + ")", "BonusEquipement"));
            else if (bonusCelerite < 0)
                GUI.Label(new Rect(lifeTempX, lifeTempY + textZoneHeight * 5, wBonus, textZoneHeight), new GUIContent("(" + bonusCelerite + ")", "BonusEquipement"));

            GUI.skin = skin;
            GUI.skin.label.fontSize = 14;
            // The spending buttons appear only while points are left. Life, mana and energy add 5
            // each while their maximum is below 100, so a value such as 98 could still step to
            // 103. The attributes add 1 each, up to 10.
            if (pointsDispo > 0)
            {
                int ikea = w + 8;
                int ikea2 = ww + 8;
                int ikea3 = www + 8;
                int ikea4 = wwww - 35;
                int ikea5 = 110; //pts
                int ikea6 = textZoneY + 11;
                if (lifeMax < 100)
                {
                    GUI.DrawTexture(new Rect(ikea, ikea4, 16, 16), plusButton);
                    GUI.Label(new Rect(ikea + 10, ikea4, 32, 32), "+5");
                    // The 16 px button is drawn transparent over the plus texture. Current life
                    // rises by the same 5 as lifeMax.
                    if (GUI.Button(new Rect(ikea, ikea4, 16, 16), ""))
                    {
                        lifeMax += 5; life += 5; pointsDispo -= 1;
                    }
                }
                if (manaMaxBase < 100)
                {
                    GUI.DrawTexture(new Rect(ikea2, ikea4, 16, 16), plusButton);
                    GUI.Label(new Rect(ikea2 + 10, ikea4, 32, 32), "+5");
                    // manaMax is recomputed first, so the +5 to current mana is clamped against
                    // the new maximum before the Hotbar copy is updated.
                    if (GUI.Button(new Rect(ikea2, ikea4, 16, 16), ""))
                    {
                        manaMaxBase += 5;
                        CalculeStats();
                        mana += 5;
                        if (mana > manaMax) mana = manaMax;
                        pointsDispo -= 1;
                        scriptHotbar.manaDispo = mana;
                    }
                }
                if (energieMax < 100)
                {
                    GUI.DrawTexture(new Rect(ikea3, ikea4, 16, 16), plusButton);
                    GUI.Label(new Rect(ikea3 + 10, ikea4, 32, 32), "+5");
                    if (GUI.Button(new Rect(ikea3, ikea4, 16, 16), ""))
                    {
                        energieMax += 5;
                        energie += 5;
                        if (energie > energieMax) energie = energieMax;
                        pointsDispo -= 1;
                        scriptHotbar.energieDispo = energie;
                    }
                }
                if (intelligence < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6, 16, 16), plusButton);
                    // Intelligence raises manaMax by 1 through CalculeStats. Current mana rises by
                    // 1 only if it was below the new maximum.
                    if (GUI.Button(new Rect(ikea5, ikea6, 16, 16), ""))
                    {
                        intelligence += 1;
                        CalculeStats();
                        if (mana < manaMax) mana += 1;
                        pointsDispo -= 1;
                    }
                }
                // The other attributes change only their own value. Their effects come from the
                // code that reads them, such as volonte in the shields and freeze roll and agilite
                // in the dodge roll.
                if (volonte < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6 + textZoneHeight * 1 + gap, 16, 16), plusButton);
                    if (GUI.Button(new Rect(ikea5, ikea6 + textZoneHeight * 1 + gap, 16, 16), ""))
                    {
                        volonte += 1;
                        pointsDispo -= 1;
                    }
                }
                if (force < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6 + textZoneHeight * 2 + gap, 16, 16), plusButton);
                    if (GUI.Button(new Rect(ikea5, ikea6 + textZoneHeight * 2 + gap, 16, 16), ""))
                    {
                        force += 1;
                        pointsDispo -= 1;
                    }
                }
                if (dexterite < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6 + textZoneHeight * 3 + gap, 16, 16), plusButton);
                    if (GUI.Button(new Rect(ikea5, ikea6 + textZoneHeight * 3 + gap, 16, 16), ""))
                    {
                        dexterite += 1;
                        pointsDispo -= 1;
                    }
                }
                if (agilite < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6 + textZoneHeight * 4 + gap, 16, 16), plusButton);
                    if (GUI.Button(new Rect(ikea5, ikea6 + textZoneHeight * 4 + gap, 16, 16), ""))
                    {
                        agilite += 1;
                        pointsDispo -= 1;
                    }
                }
                if (celerite < 10)
                {
                    GUI.DrawTexture(new Rect(ikea5, ikea6 + textZoneHeight * 5 + gap, 16, 16), plusButton);
                    if (GUI.Button(new Rect(ikea5, ikea6 + textZoneHeight * 5 + gap, 16, 16), ""))
                    {
                        celerite += 1;
                        pointsDispo -= 1;
                    }
                }
            }
            GUI.skin.label.fontSize = fontSizeSave;
            GUI.contentColor = couleur;

            // The icon row sits two rows below the last attribute: baseY = 420 + 280 − 15 = 685,
            // with the numbers 32 px lower at 717.
            int tailleLabelAllIcons = 32;
            int baseX = 200;
            int baseY = textZoneY + textZoneHeight * 7 - 15;
            int baseWidth = baseY + tailleLabelAllIcons;
            int checkIconPosX = baseX - 7;
            int gapIcons = 15;

            GUI.contentColor = Color.black;

            // The empty labels only carry the tooltip key for each icon area.
            GUI.Label(new Rect(baseX, baseY, tailleLabelAllIcons, tailleLabelAllIcons), new GUIContent("", "Degats Cac"));
            GUI.DrawTexture(new Rect(baseX, baseY, tailleLabelAllIcons, tailleLabelAllIcons), damageIcon);
            GUI.Label(new Rect(checkIconPosX, baseWidth, textZoneHeight, textZoneHeight), "" + puissanceArmeCac); //damage baseX - 7

            GUI.Label(new Rect(baseX + tailleLabelAllIcons + gapIcons, baseY, tailleLabelAllIcons, tailleLabelAllIcons), new GUIContent("", "Degats Distance"));
            GUI.DrawTexture(new Rect(baseX + tailleLabelAllIcons + gapIcons, baseY, tailleLabelAllIcons, tailleLabelAllIcons), damageDistanceIcon);
            GUI.Label(new Rect(checkIconPosX + tailleLabelAllIcons + gapIcons, baseWidth, textZoneHeight, textZoneHeight), "" + puissanceArmeDistance); //damage

            GUI.Label(new Rect(baseX + tailleLabelAllIcons * 2 + gapIcons * 2 + 5, baseY, tailleLabelAllIcons, tailleLabelAllIcons), new GUIContent("", "Valeur Armure"));
            GUI.DrawTexture(new Rect(baseX + tailleLabelAllIcons * 2 + gapIcons * 2 + 5, baseY, tailleLabelAllIcons, tailleLabelAllIcons), armorIcon);
            GUI.Label(new Rect(checkIconPosX + tailleLabelAllIcons * 2 + gapIcons * 2 + 5, baseWidth, textZoneHeight, textZoneHeight), "" + valeurArmure);

            GUI.contentColor = couleur;

            GUI.EndGroup();


            // GUI.tooltip holds the tooltip of the control under the mouse in this OnGUI pass. It
            // is read after EndGroup, so the popup is drawn in screen coordinates rather than
            // inside the sheet.
            string hover = GUI.tooltip;

            if (hover != null && hover != "")
            {
                HoverInfos(hover);
            }


        }
    }

    /// <summary>
    /// Draws a popup for the given tooltip key, horizontally centred on the cursor and below it.
    /// PointsDispos is the one popup placed above it. Keys that match no branch draw nothing.
    /// </summary>
    public virtual void HoverInfos(string hover)
    {
        GUI.skin = hoverBoxSkin;

        float x = Input.mousePosition.x;
        // Input.mousePosition has its origin at the bottom-left and GUI at the top-left, so y is
        // flipped and then moved 20 px below the cursor.
        float y = Screen.height - Input.mousePosition.y + 20;
        int posX = 400;
        int posY = 305;

        if (hover == "Vie")
        {
            if (language == 1)
            {
                posX = 150;
                posY = 50;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Vie");
            }
            else
            {
                posX = 150;
                posY = 50;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Life");
            }
            GUI.EndGroup();
        }

        else if (hover == "Mana")
        {
            posX = 150;
            posY = 50;
            GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
            GUI.Box(new Rect(0, 0, posX, posY), "");
            GUI.Label(new Rect(0, 0, posX, posY), "Mana");
            GUI.EndGroup();
        }

        else if (hover == "Energie")
        {
            if (language == 1)
            {
                posX = 150;
                posY = 50;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Energie");
            }
            else
            {
                posX = 150;
                posY = 50;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Energy");
            }
            GUI.EndGroup();
        }

        else if (hover == "PointsDispos")
        {
            if (language == 1)
            {
                posX = 150;
                posY = 80;
                // With y already 20 px below the cursor, subtracting posY + 20 puts the box's
                // bottom edge exactly at the cursor.
                GUI.BeginGroup(new Rect(x - posX / 2, y - posY - 20, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Points de skills/stats à dépenser");
            }
            else
            {
                posX = 150;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y - posY - 20, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Stats/skills points left to use");
            }
            GUI.EndGroup();
        }

        else if (hover == "Intelligence")
        {
            if (language == 1)
            {
                posX = 200;
                posY = 100;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(10, 0, posX - 20, posY), "Influence grandement la puissance de la magie, +1 en mana");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(10, 0, posX - 20, posY), "Impact the power of magic, +1 mana point");
            }
            GUI.EndGroup();
        }

        else if (hover == "Volonté")
        {
            if (language == 1)
            {
                posX = 270;
                posY = 100;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Permet de résister aux effets néfastes et influence la durée des sorts de bouclier");
            }
            else
            {
                posX = 270;
                posY = 100;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Can withstand the negative effects and impact the duration of magic shields");
            }
            GUI.EndGroup();
        }

        else if (hover == "Force")
        {
            if (language == 1)
            {
                posX = 320;
                posY = 130;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Influence fortement la puissance du corps à corps ainsi que la distance de tir. Faible impact sur la puissance des attaques distantes");
            }
            else
            {
                posX = 320;
                posY = 130;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(20, 0, posX - 40, posY), "Strongly influences the melee power and the shooting distance. Has also a low impact on the ranged attacks power");
            }
            GUI.EndGroup();
        }

        else if (hover == "Dextérité")
        {
            if (language == 1)
            {
                posX = 300;
                posY = 100;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Influence fortement les attaques à distance et faiblement les attaques au corps à corps");
            }
            else
            {
                posX = 300;
                posY = 100;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Strongly influences ranged attacks and sparsely the melee attacks");
            }
            GUI.EndGroup();
        }

        else if (hover == "Agilité")
        {
            if (language == 1)
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Permet d'esquiver la plupart des attaques");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(15, 0, posX - 30, posY), "Allow to dodge most of the attacks");
            }
            GUI.EndGroup();
        }

        else if (hover == "Célérité")
        {
            if (language == 1)
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Améliore la vitesse d'attaque");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Improves the attack speed");
            }
            GUI.EndGroup();
        }

        else if (hover == "BonusEquipement")
        {
            if (language == 1)
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Bonus d'équipement");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Bonus equipment");
            }
            GUI.EndGroup();
        }

        else if (hover == "Degats Cac")
        {
            if (language == 1)
            {
                posX = 250;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Puissance de l'équipement (corps à corps)");
            }
            else
            {
                posX = 200;
                posY = 120;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Equipment power (melee)");
            }
            GUI.EndGroup();
        }

        else if (hover == "Degats Distance")
        {
            if (language == 1)
            {
                posX = 250;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Puissance de l'équipement (distance)");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Equipment power (ranged)");
            }
            GUI.EndGroup();
        }

        else if (hover == "Valeur Armure")
        {
            if (language == 1)
            {
                posX = 180;
                posY = 60;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Valeur d'armure");
            }
            else
            {
                posX = 200;
                posY = 80;
                GUI.BeginGroup(new Rect(x - posX / 2, y, posX, posY), "");
                GUI.Box(new Rect(0, 0, posX, posY), "");
                GUI.Label(new Rect(0, 0, posX, posY), "Armor value");
            }
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Forwards the amount to the inventory cached in Start.
    /// </summary>
    public virtual void GetGold(int amount)
    {
        Inventaire.GetGold(amount);
    }

    /// <summary>
    /// Looks the Inventory component up again rather than using the cached field, and returns that
    /// component's answer.
    /// </summary>
    public virtual bool HasGold(int amount)
    {
        return ((Inventory)GetComponent("Inventory")).HasGold(amount);
    }

    /// <summary>
    /// Spends mana only when the full amount is available, with no partial payment: 3 mana cannot
    /// pay 4 and stays at 3. On success the Hotbar copy is updated.
    /// </summary>
    public virtual bool ManaCost(int amount)
    {
        if (mana >= amount)
        {
            mana -= amount;
            scriptHotbar.manaDispo = mana;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same all-or-nothing rule as ManaCost, applied to energy.
    /// </summary>
    public virtual bool EnergieCost(int amount)
    {
        if (energie >= amount)
        {
            energie -= amount;
            scriptHotbar.energieDispo = energie;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The first call only starts slot 11. Each later 2-second tick adds 1 life if below the
    /// maximum and uses up one tick either way. So lifeRegen 5 gives up to 5 life over about 10
    /// seconds.
    /// </summary>
    public virtual void RegenLife()
    {
        if (Timers.startedTime[11] == -1) Timers.InitializeTimer(11);
        else if (Timers.Cooldown(11, 2) == true)
        {
            Timers.ReinitTimer(11);
            if (life < lifeMax) life += 1;
            lifeRegen -= 1;
        }
    }

    /// <summary>
    /// Base regen adds 1 mana every 7 seconds in solo play, or every 2 in multiplayer, on slot 2.
    /// Bonus regen adds 1 every 1.5 seconds on slot 12 while manaRegen ticks remain, and each tick
    /// is used up even at full mana.
    /// </summary>
    public virtual void RegenMana()
    {
        int timerMana = 7;
        if (multiplayer) timerMana = 2;
        if (Timers.startedTime[2] == -1) Timers.InitializeTimer(2);
        else if (Timers.Cooldown(2, timerMana) == true )
        {
            Timers.ReinitTimer(2);
            if (mana < manaMax) mana += 1;
            // The Hotbar copy is refreshed on every base tick, even when mana is already full.
            scriptHotbar.manaDispo = mana;
        }

        if (manaRegen > 0)
        {
            if (Timers.startedTime[12] == -1) Timers.InitializeTimer(12);
            else if (Timers.Cooldown(12, 1.5f) == true )
            {
                Timers.ReinitTimer(12);
                if (mana < manaMax)
                {
                    mana += 1;
                    scriptHotbar.manaDispo = mana;
                }
                manaRegen -= 1;
            }
        }
    }

    /// <summary>
    /// Base regen adds 1 energy every 15 seconds in solo play, or every 8 in multiplayer, on slot
    /// 14. Bonus regen adds 1 each second on slot 13, using up one energieRegen tick each time.
    /// </summary>
    public virtual void RegenEnergie()
    {
        int timerEnergie = 15;
        if (multiplayer) timerEnergie = 8;
        if (Timers.startedTime[14] == -1) Timers.InitializeTimer(14);
        else if (Timers.Cooldown(14, timerEnergie) == true )
        {
            Timers.ReinitTimer(14);
            if (energie < energieMax)
            {
                energie += 1;
                scriptHotbar.energieDispo = energie;
            }
        }

        if (energieRegen > 0)
        {
            if (Timers.startedTime[13] == -1) Timers.InitializeTimer(13);
            else if (Timers.Cooldown(13, 1f) == true )
            {
                Timers.ReinitTimer(13);
                if (energie < energieMax)
                {
                    energie += 1;
                    scriptHotbar.energieDispo = energie;
                }
                energieRegen -= 1;
            }
        }
    }

    /// <summary>
    /// sorte 0, 1 and 2 pick life, mana or energy, and force is the number of ticks to add, not the
    /// force attribute. Ticks are added only when that pool is below its maximum, and the return
    /// value says whether they were. Any other sorte returns false.
    /// </summary>
    public virtual bool AddRegen(int sorte, int force)
    {
        if (sorte == 0)
        {
            if (life < lifeMax)
            {
                lifeRegen += force;
                return true;
            }
        }

        if (sorte == 1)
        {
            if (mana < manaMax)
            {
                manaRegen += force;
                return true;
            }
        }

        if (sorte == 2)
        {
            if (energie < energieMax)
            {
                energieRegen += force;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unlocks ice skill 0 and canLearnMagic, adds 5 base mana, recomputes manaMax and refills
    /// mana. The two messages are passed to DisplayText one after the other.
    /// </summary>
    public virtual void LearnMagic()
    {
        if (language == 1)
        {
            scriptMessageOverHead.DisplayText("Sort \"Flèche de Glace\" appris");
            scriptMessageOverHead.DisplayText("Mana maximum + 5");
        }
        else
        {
            scriptMessageOverHead.DisplayText("Spell \"Ice Arrow\" learnt");
            scriptMessageOverHead.DisplayText("Maximum mana + 5");
        }
        scriptSkills.iceSkills[0] = true;
        scriptSkills.canLearnMagic = true;

        manaMaxBase += 5;
        CalculeStats();
        mana = manaMax;
    }

    /// <summary>
    /// Receives the CloseWindow message that OpenCharSheet broadcasts, and can also be called
    /// directly. It hides the sheet without sending an unpause.
    /// </summary>
    public virtual void CloseWindow()
    {
        charSheetOpen = false;
        scriptSkills.displayed = false;
    }

    /// <summary>
    /// The array holds seat, player count, team and class, in that order, so it needs at least four
    /// entries. A scene object named "- Spawner Master" with a Spawner component is also required.
    /// </summary>
    public virtual void Multiplayer(int[] args)
    {
        multiplayer = true;
        playerNum = args[0];
        maxPlayers = args[1];
        equipePvP = args[2];
        SetClassMulti(args[3]);
        GameObject temp = GameObject.Find("- Spawner Master");
        spawnerMaster = (Spawner)temp.GetComponent(typeof(Spawner));
    }

    /// <summary>
    /// Sets fixed maximums per class: 0, the warrior, gets 110 life; 1, the mage, 60 life, 15 mana
    /// and volonte 5; 2, the archer, 85 life and 12 energy; 3, the rogue, 70 life and 6 energy. Any
    /// other value keeps the current maximums. Every case then fills all three pools.
    /// </summary>
    public virtual void SetClassMulti(int classe)
    {
        if (classe == 0) //guerrier
        {
            lifeMax = 110;
            manaMax = 0;
            energieMax = 0;
        }

        else if (classe == 1) //mage
        {
            lifeMax = 60;
            manaMax = 15;
            energieMax = 0;
            volonte = 5;
        }

        else if (classe == 2) //archer
        {
            lifeMax = 85;
            manaMax = 0;
            energieMax = 12;
        }

        else if (classe == 3) //rogue
        {
            lifeMax = 70;
            manaMax = 0;
            energieMax = 6;
        }

        life = lifeMax;
        energie = energieMax;
        mana = manaMax;
    }
}
