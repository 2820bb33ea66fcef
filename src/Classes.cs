/*
 * Applies a player class to the character: head and body textures, starting equipment, time of
 * day, and the class id that other player components read. classeChoisie drives the single-player
 * setup. Once a multiplayer message sets classeMulti to something other than -1, classeMulti
 * decides the skin and equipment instead. Start broadcasts the class to tagged scene objects,
 * caches sibling components, then runs SetAll, which stores the class in PlayerPrefs and applies
 * time, skin, equipment and interface in that order. SetSkin must run before SetInterface, because
 * SetInterface reads a head texture that SetSkin chose.
 */
using _Script;

[System.Serializable]
public class Classes : UnityEngine.MonoBehaviour
{
    private Deplacement scriptDeplacement;
    private Inventory Inventaire;
    private CorpsPieces Corps;
    public int classeChoisie;
    [UnityEngine.HideInInspector]
    public int classeMulti = -1;
    /// <summary>
    /// Shaved head: it applies in single player only, replacing the class head textures for both
    /// standing and walking.
    /// </summary>
    public bool rase;
    private UnityEngine.GameObject teteGO;
    private UnityEngine.GameObject corpsGO;
    private UnityEngine.GameObject teteWalkGO;
    private UnityEngine.GameObject corpsWalkGO;
    /// <summary>
    /// These arrays are filled in the Inspector and handed whole to CorpsPieces by SetSkin.
    /// </summary>
    public UnityEngine.Texture2D[] raseTextures;
    public UnityEngine.Texture2D[] mageTeteTextures;
    public UnityEngine.Texture2D[] mageTeteWalkTextures;
    public UnityEngine.Texture2D[] mageCorpsTextures;
    public UnityEngine.Texture2D[] mageCorpsWalkTextures;
    public UnityEngine.Texture2D[] archerTeteTextures;
    public UnityEngine.Texture2D[] archerTeteWalkTextures;
    public UnityEngine.Texture2D[] archerCorpsTextures;
    public UnityEngine.Texture2D[] archerCorpsWalkTextures;
    public UnityEngine.Texture2D[] knightTeteTextures;
    public UnityEngine.Texture2D[] knightTeteWalkTextures;
    public UnityEngine.Texture2D[] knightCorpsTextures;
    public UnityEngine.Texture2D[] knightCorpsWalkTextures;
    public UnityEngine.Texture2D[] wlbTeteTextures;
    public UnityEngine.Texture2D[] baseTeteTextures;
    public UnityEngine.Texture2D[] bardeTeteTextures;
    public UnityEngine.Texture2D[] wizardTeteTextures;
    public UnityEngine.Texture2D[] wizardTeteWalkTextures;
    public UnityEngine.Texture2D[] thiefTeteTextures;

    public virtual void Start()
    {
        // The broadcast uses only classeChoisie, so it can run before the component lookups;
        // calling it here covers the scene the player starts in.
        OnLevelWasLoaded(0);
        scriptDeplacement = (Deplacement)(this.GetComponent("Deplacement"));
        Inventaire = (Inventory)(this.GetComponent("Inventory"));
        Corps = (CorpsPieces)(this.GetComponent(typeof(CorpsPieces)));
        teteGO = Corps.teteGO;
        corpsGO = Corps.corpsGO;
        teteWalkGO = Corps.teteWalkGO;
        corpsWalkGO = Corps.corpsWalkGO;
        // SetAll must wait until Inventaire and Corps are set, since every step after SetTime uses
        // them.
        SetAll();
    }

    public virtual void SetAll()
    {
        // The value saved is classeChoisie even while a multiplayer class is active.
        UnityEngine.PlayerPrefs.SetInt("Classe", classeChoisie);
        SetTime();
        SetSkin();
        SetStuff();
        SetInterface();
    }

    /// <summary>
    /// Spawner's deathmatch message: args[3] is the player's class, whose look and equipment replace
    /// the single player's. A player that has already started takes them at once.
    /// </summary>
    public virtual void Multiplayer(int[] args)
    {
        classeMulti = args[3];
        // Before Start, Inventaire is still null, so only classeMulti is stored and Start's own
        // SetAll applies it later.
        if (Inventaire) SetAll();
    }

    public virtual void SetSkin()
    {
        // The body defaults to the mage set, and only the archer and knight branches replace it.
        // So classes 0 and 3, and all multiplayer classes, wear the mage body.
        Corps.corpsTextures = mageCorpsTextures;
        Corps.corpsWalkTextures = mageCorpsWalkTextures;
        if (classeMulti == -1)
        {
            // A classeChoisie outside 0 to 3 leaves whatever head arrays Corps already holds.
            if (classeChoisie == 0)
            {
                Corps.teteTextures = mageTeteTextures;
                Corps.teteWalkTextures = mageTeteWalkTextures;
            }
            else if (classeChoisie == 1)
            {
                Corps.corpsTextures = archerCorpsTextures;
                Corps.corpsWalkTextures = archerCorpsWalkTextures;
                Corps.teteTextures = archerTeteTextures;
                Corps.teteWalkTextures = archerTeteWalkTextures;
            }
            else if (classeChoisie == 2)
            {
                Corps.corpsTextures = knightCorpsTextures;
                Corps.corpsWalkTextures = knightCorpsWalkTextures;
                Corps.teteTextures = knightTeteTextures;
                Corps.teteWalkTextures = knightTeteWalkTextures;
            }
            else if (classeChoisie == 3)
            {
                // Here one array serves for both standing and walking, as it does in the rase
                // branch and in every multiplayer branch except wizard.
                Corps.teteTextures = wlbTeteTextures;
                Corps.teteWalkTextures = wlbTeteTextures;
            }
            // This check comes after the class branch so that the shaved head overrides any class
            // head.
            if (rase)
            {
                Corps.teteTextures = raseTextures;
                Corps.teteWalkTextures = raseTextures;
            }
        }
        else if (classeMulti == 0)
        {
            Corps.teteTextures = baseTeteTextures;
            Corps.teteWalkTextures = baseTeteTextures;
        }
        else if (classeMulti == 1)
        {
            Corps.teteTextures = wizardTeteTextures;
            Corps.teteWalkTextures = wizardTeteWalkTextures;
        }
        else if (classeMulti == 2)
        {
            Corps.teteTextures = thiefTeteTextures;
            Corps.teteWalkTextures = thiefTeteTextures;
        }
        else if (classeMulti == 3)
        {
            Corps.teteTextures = bardeTeteTextures;
            Corps.teteWalkTextures = bardeTeteTextures;
        }
        scriptDeplacement.Look("Bas");
    }

    public virtual void SetStuff()
    {
        if (classeMulti == -1)
        {
            // Class 2 has no branch here, so this method gives it no starting equipment.
            if (classeChoisie == 0)
            {
                Inventaire.Equiper("chapeauMageBleu");
                Inventaire.Equiper("batonBase");
                Inventaire.Equiper("robeBleue");
            }
            else if (classeChoisie == 1)
            {
                Inventaire.Equiper("arcBase");
                Inventaire.Equiper("tuniqueVerte");
                // Slots 0 and 1 are written directly, overwriting whatever they held: one dagger
                // in slot 0 and 30 arrows in slot 1.
                Inventaire.inventaire[0] = "dagueFer";
                Inventaire.inventaire[1] = "arrow";
                Inventaire.quantityInv[0] = 1;
                Inventaire.quantityInv[1] = 30;
                ((Equipement)(this.GetComponent(typeof(Equipement)))).Desequipe(0);
            }
            else if (classeChoisie == 3)
            {
                Inventaire.Equiper("salopetteTissu");
                ((Equipement)(this.GetComponent(typeof(Equipement)))).Desequipe(0);
                ((Equipement)(this.GetComponent(typeof(Equipement)))).Desequipe(2);
            }
        }
        else
        {
            ((CorpsPieces)(this.GetComponent(typeof(CorpsPieces)))).multiplayer = true;
            // Item names are built from the class number. For example, classeMulti 2 equips
            // chapeauMultiplayer2 and armureMultiplayer2, then dagueArgent.
            Inventaire.Equiper("chapeauMultiplayer" + classeMulti);
            Inventaire.Equiper("armureMultiplayer" + classeMulti);
            if (classeMulti == 0)
                Inventaire.Equiper("epeeMarcus");
            else if (classeMulti == 1)
                Inventaire.Equiper("batonSimple");
            else if (classeMulti == 2)
                Inventaire.Equiper("dagueArgent");
            else if (classeMulti == 3)
                Inventaire.Equiper("arcBase");
        }
        scriptDeplacement.Look("Bas");
    }

    public virtual void SetTime()
    {
        // Only class 3 changes the clock, setting heure to 20; every other class keeps the current
        // hour.
        if (classeChoisie == 3)
            ((TimeSotm)(this.GetComponent(typeof(TimeSotm)))).heure = 20;
    }

    public virtual void SetInterface()
    {
        // Every value handed out here is classeChoisie, never classeMulti, so a multiplayer player
        // keeps the single-player interface class. The StatsPlayer portrait reads the third head
        // texture, so the head array chosen in SetSkin needs at least three entries.
        Inventaire.textureEquipBackground = classeChoisie;
        ((dynamic)(this.GetComponent("Inventory"))).classeSelected = classeChoisie;
        ((dynamic)(this.GetComponent("InGameGUI"))).classeSelected = classeChoisie;
        // WLB is only ever set to true here and is never cleared.
        if (classeChoisie == 3)
            ((MainMenu)(this.GetComponent(typeof(MainMenu)))).WLB = true;
        ((dynamic)(this.GetComponent("StatsPlayer"))).classeSelected = classeChoisie;
        ((dynamic)(this.GetComponent("StatsPlayer"))).teteJoueur = Corps.teteTextures[2];
        ((dynamic)(this.GetComponent("Skills"))).classeSelected = classeChoisie;
        ((Equipement)(this.GetComponent(typeof(Equipement)))).classeSelected = classeChoisie;
    }

    /// <summary>
    /// Only the skin is redone. rase is ignored while classeMulti is not -1, and StatsPlayer's
    /// teteJoueur keeps its old texture until SetAll runs again.
    /// </summary>
    public virtual void RasePlayer(bool state)
    {
        rase = state;
        SetSkin();
    }

    /// <summary>
    /// level is not read. Every object tagged Creature, Porte or VerificationClasse is sent
    /// VerifyClass with classeChoisie, and DontRequireReceiver lets objects without that method
    /// pass without an error.
    /// </summary>
    public virtual void OnLevelWasLoaded(int level)
    {
        UnityEngine.GameObject[] creatures = UnityEngine.GameObject.FindGameObjectsWithTag("Creature");
        foreach (UnityEngine.GameObject creature in creatures)
        {
            creature.SendMessage("VerifyClass", classeChoisie, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }

        UnityEngine.GameObject[] portes = UnityEngine.GameObject.FindGameObjectsWithTag("Porte");
        foreach (UnityEngine.GameObject porte in portes)
        {
            porte.SendMessage("VerifyClass", classeChoisie, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }

        UnityEngine.GameObject[] verifyClasses = UnityEngine.GameObject.FindGameObjectsWithTag("VerificationClasse");
        foreach (UnityEngine.GameObject verifyClass in verifyClasses)
        {
            verifyClass.SendMessage("VerifyClass", classeChoisie, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }
}
