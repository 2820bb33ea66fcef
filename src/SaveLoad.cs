using UnityEngine;
using System.IO;
using System.Collections;
using System;

[System.Serializable]

public class SaveLoad : MonoBehaviour
{
    private StatsPlayer scriptStatsPlayer;
    private Skills scriptSkills;
    private object scriptObjet;
    public bool onPlayer = false;
    public string profileName;
    string levelName;
    string fileName;
    public GameObject sacButin = null;
    int language;
    public Texture2D[] loadingScreens;
    int loadingScreen;
    public Texture2D[] background;
    bool loading = false;
    public GUISkin skinLoading;
    int currentVersion = new int();

    // Debut
    public virtual void Start()
    {

        // Si c'est sur le joueur

        if (onPlayer)
        {
            // La variable scriptStatsPlayer regroupe les scripts du joueur

            // Récupération du script
            scriptStatsPlayer = (StatsPlayer)GetComponent("StatsPlayer");
            scriptSkills = (Skills)GetComponent("Skills");

            // Récupération du nom du joueur qui sera le nom du profil sous lequel ses sauvegardes sont stockées
            profileName = scriptStatsPlayer.playerName;
        }

    } // Fin


    // Sauvegarde du joueur /////////
    public virtual void SavePlayer()
    {
        // The write order below is the file format. LoadPlayer reads the same fields in the same
        // order, one value per line, so any field added, removed or moved here must change there
        // too.
        object temp = null;

        // Sauvegarde des switches
        ((Switches)GetComponent("Switches")).SaveSwitches(profileName);

        // On stocke le chemin du fichier dans une chaine de caractère
        fileName = "Saves/" + profileName + "/" + "player.sotm";

        // Création des dossiers au chemin indiqué
        Directory.CreateDirectory("Saves/" + profileName);

        // Déclaration d'un fichier en écriture avec comme nom le chemin stocké sur la chaine de caractère
        StreamWriter sw = File.CreateText(fileName);



        // Ecriture de la version du jeu dans le fichier
        sw.WriteLine(currentVersion);

        // Ecriture du nom du niveau actuel dans le fichier
        sw.WriteLine(Application.loadedLevelName);

        // Ecriture de la position X du joueur dans le fichier
        sw.WriteLine(transform.position.x);

        // Ecriture de la position Z du joueur dans le fichier
        sw.WriteLine(transform.position.z);

        // Lecture du script des stats du joueur
        scriptStatsPlayer = (StatsPlayer)GetComponent("StatsPlayer");

        // Ecriture des points dispos du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.pointsDispo);

        // Ecriture de la vie du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.life);

        // Ecriture de la vie max du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.lifeMax);

        // Ecriture de la mana de base du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.mana);

        // Ecriture de la mana max du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.manaMaxBase);

        // Ecriture de l'energie du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.energie);

        // Ecriture de l'energie max du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.energieMax);

        // Ecriture du niveau du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.level);

        // Ecriture de l'experience du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.experience);

        // Ecriture de l'experience max du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.experienceMax);

        // Ecriture de l'intelligence du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.intelligence);

        // Ecriture de la volonte du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.volonte);

        // Ecriture de la force du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.force);

        // Ecriture de la dexterite du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.dexterite);

        // Ecriture de l'agilite du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.agilite);

        // Ecriture de la celerite du joueur dans le fichier
        sw.WriteLine(scriptStatsPlayer.celerite);


        // Ecriture de la classe du joueur dans le fichier
        Classes scriptClasses = (Classes)GetComponent("Classes");
        sw.WriteLine(scriptClasses.classeChoisie);


        // Ecriture de la race du joueur dans le fichier
        sw.WriteLine(scriptClasses.rase);

        // On écrit les compétences activées et leur rang ///////////////
        int compteur;

        // Guerrier ultime
        compteur = 0;
        // Each skill array is written with its current length and no count line, so on load the
        // arrays must have the same lengths or every later line moves.
        while (compteur < scriptSkills.fireSkills.Length)
        {
            sw.WriteLine(scriptSkills.fireSkills[compteur]);
            compteur += 1;
        }
        compteur = 0;
        while (compteur < scriptSkills.iceSkills.Length)
        {
            sw.WriteLine(scriptSkills.iceSkills[compteur]);
            compteur += 1;
        }
        compteur = 0;
        while (compteur < scriptSkills.thunderSkills.Length)
        {
            sw.WriteLine(scriptSkills.thunderSkills[compteur]);
            compteur += 1;
        }
        // Archers
        compteur = 0;
        while (compteur < scriptSkills.arcSkills.Length)
        {
            sw.WriteLine(scriptSkills.arcSkills[compteur]);
            compteur += 1;
        }
        compteur = 0;
        while (compteur < scriptSkills.cacArcherSkills.Length)
        {
            sw.WriteLine(scriptSkills.cacArcherSkills[compteur]);
            compteur += 1;
        }
        compteur = 0;
        while (compteur < scriptSkills.survieSkills.Length)
        {
            sw.WriteLine(scriptSkills.survieSkills[compteur]);
            compteur += 1;
        }
        sw.WriteLine(scriptSkills.canLearnMagic);
        /////////////////////////////////////////

        // Ecriture de l'argent du joueur dans le fichier
        Inventory scriptInv = (Inventory)GetComponent("Inventory");
        sw.WriteLine(scriptInv.gold);

        ///// Ecriture dans le fichier du contenu de l'equipement ///////
        // Equipement
        compteur = 0;
        while (compteur < scriptInv.equipement.Length)
        {
            sw.WriteLine(scriptInv.equipement[compteur]);
            compteur += 1;
        }

        // Equipement de vanité
        compteur = 0;
        while (compteur < scriptInv.equipementVanity.Length)
        {
            sw.WriteLine(scriptInv.equipementVanity[compteur]);
            compteur += 1;
        }
        ////////////////////////////////////////////////////////////////

        /////// Ecriture de l'inventaire dans le fichier ///////////////
        compteur = 0;
        // Each inventory slot is two lines, the item and then its quantity; quantityInv must be at
        // least as long as inventaire.
        while (compteur < scriptInv.inventaire.Length)
        {
            sw.WriteLine(scriptInv.inventaire[compteur]);
            sw.WriteLine(scriptInv.quantityInv[compteur]);
            compteur += 1;
        }

        // Ecriture de l'inventaire du coffre du joueur
        compteur = 0;
        while (compteur < scriptInv.inventaireCoffrePerso.Length)
        {
            sw.WriteLine(scriptInv.inventaireCoffrePerso[compteur]);
            sw.WriteLine(scriptInv.quantityCoffrePerso[compteur]);
            compteur += 1;
        }
        ////////////////////////////////////////////////////////////////
        
        // On stocke le contenu de la hotbar et on recupere son script
        
        Hotbar scriptHot = (Hotbar)GetComponent("Hotbar");

        // On récupère le script des skills pour savoir si un skill est lié à une case de la hotbar
        Skills scriptSkill = (Skills)GetComponent("Skills");
        // Ecriture de la hotbar dans le fichier
        compteur = 0;
        while (compteur < scriptHot.typeCase.Length)
        {
            // On ecrit le contenu de chaque variable representant une case
            sw.WriteLine(scriptHot.typeCase[compteur]);
            // Skill slots write two more lines after these, tree position then type, taken from
            // arrays indexed by hotbar slot.
            sw.WriteLine(scriptHot.contenuCase[compteur]);
            // Si c'est un skill on ecrit sa position dans l'arbre et son type
            if (scriptHot.typeCase[compteur] == "Skill")
            {              
                    sw.WriteLine(scriptSkill.toSaveBarPosInTree[compteur]);
                    sw.WriteLine(scriptSkill.toSaveBarType[compteur]);
            }
            compteur += 1;
        }
        
       
        // Ecriture des stats d'artisanat
        temp = GetComponent("Artisanat");
        sw.WriteLine(((Artisanat)temp).alchimie);
        sw.WriteLine(((Artisanat)temp).herboristerie);
        sw.WriteLine(((Artisanat)temp).minage);

        // Ecriture de la position de respawn dans le fichier
        temp = GetComponent("GameMaster");
        sw.WriteLine(((GameMaster)temp).respawnMap);
        sw.WriteLine(((GameMaster)temp).respawnX);
        sw.WriteLine(((GameMaster)temp).respawnZ);

        // Ecriture des infos du temps
        temp = GetComponent("TimeSotm");
        sw.WriteLine(((TimeSotm)temp).inDark);
        sw.WriteLine(((TimeSotm)temp).heure);
        
        // Fermeture du fichier d'ecriture
        sw.Close();

    }


    // StatsPlayer.Start hands the player's profile name to its scripts.
    public virtual void GetProfileName(string nameOfProfile)
    {
        profileName = nameOfProfile;
    }

    // Permet de savoir si un profile existe
    public virtual bool PlayerExist(string nameOfProfile)
    {

        // On stocke le chemin du fichier dans une chaine de caractère
        fileName = "Saves/" + nameOfProfile + "/" + "player.sotm";

        // On charge le fichier à partir de sa chaine de caractere pour le chargement

        if (File.Exists(fileName) == true)
        {

            return true;

        }
        else
        {
            return false;
        }
       
    }
    

    // Chargement des joueurs /////////

    public virtual IEnumerator LoadPlayer(string nameOfProfile)
    {
        object temp = null;

        // On charge les switches
        ((Switches)GetComponent("Switches")).LoadSwitches(nameOfProfile);

        fileName = "Saves/" + nameOfProfile + "/" + "player.sotm";

        if (File.Exists(fileName))
        {

            // On ouvre le fichier de sauvegarde correspondant au profil sélectionné

            StreamReader sr = File.OpenText(fileName);

            // On lit la version du jeu utilisée pour écrire le fichier
            int versionSave = int.Parse(sr.ReadLine());


            // On charge le niveau, pour cela on récupère la chaine de caractère se trouvant sur la 2ème ligne du fichier (la première étant la version du jeu)

            StartCoroutine(LoadLevel(sr.ReadLine(), false));


            // Waits two seconds so the coroutine started above can load the scene before the
            // position and stats are applied to it; the rest of the file is read only after that.
            yield return new WaitForSeconds(2);

            // On charge la position X du joueur
            float vX = float.Parse(sr.ReadLine());

            // On prend la position actuelle
            Vector3 pos = transform.position;

            // On change la position en X (par vX)
            pos.x = vX;


            // On change la position = position x + changement de position en X
            transform.position = pos;



            // On charge la position Z du joueur
            float vZ = float.Parse(sr.ReadLine());

            Vector3 pos1 = transform.position;

            pos1.z = vZ;

            transform.position = pos1;



            // On charge les points dispo du joueur
            scriptStatsPlayer.pointsDispo = int.Parse(sr.ReadLine());


            // On charge la vie du joueur
            scriptStatsPlayer.life = int.Parse(sr.ReadLine());

            // On charge la vie  max du joueur
            scriptStatsPlayer.lifeMax = int.Parse(sr.ReadLine());



            // On charge la mana du joueur
            scriptStatsPlayer.mana = int.Parse(sr.ReadLine());

            // On charge la mana max du joueur
            scriptStatsPlayer.manaMaxBase = int.Parse(sr.ReadLine());


            // On charge l'energie du joueur
            scriptStatsPlayer.energie = int.Parse(sr.ReadLine());

            // On charge l'energie max du joueur
            scriptStatsPlayer.energieMax = int.Parse(sr.ReadLine());

            // On charge le niveau du joueur
            scriptStatsPlayer.level = int.Parse(sr.ReadLine());


            // On charge l'experience du joueur
            scriptStatsPlayer.experience = float.Parse(sr.ReadLine());

            // On charge l'experience max du joueur
            scriptStatsPlayer.experienceMax = float.Parse(sr.ReadLine());


            // On charge l'intelligence du joueur
            scriptStatsPlayer.intelligence = int.Parse(sr.ReadLine());

            // On charge la volonte du joueur
            scriptStatsPlayer.volonte = int.Parse(sr.ReadLine());

            // On charge la force du joueur
            scriptStatsPlayer.force = int.Parse(sr.ReadLine());

            // On charge la dexterite du joueur
            scriptStatsPlayer.dexterite = int.Parse(sr.ReadLine());

            // On charge l'agilite du joueur
            scriptStatsPlayer.agilite = int.Parse(sr.ReadLine());

            // On charge la celerite du joueur
            scriptStatsPlayer.celerite = int.Parse(sr.ReadLine());


            // On lance la recalculation des stats pour bien mettre à jour les infos
            scriptStatsPlayer.CalculeStats();



            // On charge la classe du joueur
            Classes scriptClasses = (Classes)GetComponent("Classes");
            // Class and race are read after the stats and right before scriptClasses.Start(),
            // which runs on the loaded values.
            scriptClasses.classeChoisie = int.Parse(sr.ReadLine());


            // On charge la race du joueur
            scriptClasses.rase = bool.Parse(sr.ReadLine());

            // On met à jour la classe du joueur ce qui va charger les images d'attaques corrspondantes
            scriptClasses.Start();

            // On charge les compétences du joueur et le niveau du rang dedits compétences
            int compteur;

            // Guerrier ultime
            compteur = 0;
            while (compteur < scriptSkills.fireSkills.Length)
            {
                scriptSkills.fireSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            compteur = 0;
            while (compteur < scriptSkills.iceSkills.Length)
            {
                scriptSkills.iceSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            compteur = 0;
            while (compteur < scriptSkills.thunderSkills.Length)
            {
                scriptSkills.thunderSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            // Index 2 of each elemental tree is copied into the matching shield flag, so each tree
            // needs at least three entries.
            scriptStatsPlayer.fireShield = scriptSkills.fireSkills[2];
            scriptStatsPlayer.iceShield = scriptSkills.iceSkills[2];
            scriptStatsPlayer.thunderShield = scriptSkills.thunderSkills[2];
            // Archers
            compteur = 0;
            while (compteur < scriptSkills.arcSkills.Length)
            {
                scriptSkills.arcSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            compteur = 0;
            while (compteur < scriptSkills.cacArcherSkills.Length)
            {
                scriptSkills.cacArcherSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            compteur = 0;
            while (compteur < scriptSkills.survieSkills.Length)
            {
                scriptSkills.survieSkills[compteur] = bool.Parse(sr.ReadLine());
                compteur += 1;
            }
            scriptSkills.canLearnMagic = bool.Parse(sr.ReadLine());
            // When magic cannot be learned and a tree below 3 is selected, the selection moves to
            // tree 4.
            if (scriptSkills.canLearnMagic == false && scriptSkills.skillTreeSelected < 3)
            {
                scriptSkills.skillTreeSelected = 4;
            }


            // On charge les informations de l'eventuel equipement du joueur dans le Repertoire

            Inventory scriptInv = (Inventory)GetComponent("Inventory");

            // On charge l'argent du joueur
            scriptInv.gold = int.Parse(sr.ReadLine());


            // On charge l'equipement du joueur
            compteur = 0;

            // Each equipment slot is emptied before the saved item is equipped, so gear from the
            // previous profile does not stay on.
            while (compteur < scriptInv.equipement.Length)
            {
                // s'il a déjà un objet d'équipement, on vide le slot de l'equipement concerné pour efficacité (purge equipement et stats)
                scriptInv.DesequiperEtSupprimer(compteur);
                // On charge l'item equipé dans le slot
                scriptInv.Equiper(sr.ReadLine());
                compteur += 1;
            }

            // On charge l'equipement de vanite du joueur
            compteur = 0;

            while (compteur < scriptInv.equipementVanity.Length)
            {
                // On charge l'item equipé dans le slot
                scriptInv.EquipVanity(sr.ReadLine(), compteur);
                compteur += 1;
            }


            // On charge l'inventaire du joueur
            compteur = 0;

            while (compteur < scriptInv.inventaire.Length)
            {
                // On charge le contenu de l'inventaire
                scriptInv.inventaire[compteur] = sr.ReadLine();

                // On charge la quantité
                scriptInv.quantityInv[compteur] = int.Parse(sr.ReadLine());

                compteur += 1;

            }

            // On charge le contenu du coffre du joueur
            compteur = 0;
            while (compteur < scriptInv.inventaireCoffrePerso.Length)
            {
                // On charge le contenu du coffre
                scriptInv.inventaireCoffrePerso[compteur] = sr.ReadLine();

                // On charge la quantité
                scriptInv.quantityCoffrePerso[compteur] = int.Parse(sr.ReadLine());

                compteur += 1;

            }





            // On charge le contenu de la hotbar et on recupere son script
            Hotbar scriptHot = (Hotbar)GetComponent("Hotbar");

            // Lecture de la hotbar dans le fichier
            compteur = 0;
            while (compteur < scriptHot.typeCase.Length)
            {
                // On lit le contenu de chaque variable representant une case
                scriptHot.typeCase[compteur] = sr.ReadLine();
                // A skill slot carries two extra lines, its tree position and type, and they are
                // read only when the type is "Skill", mirroring SavePlayer; other types have
                // exactly two lines.
                scriptHot.contenuCase[compteur] = sr.ReadLine();
                // Si c'est un item on charge son image dans la hotbar
                if (scriptHot.typeCase[compteur] == "Item")
                {
                    scriptHot.AddItem(scriptHot.contenuCase[compteur], compteur, (Texture2D)((InfoItem)GetComponent("InfoItem")).GetInfo(scriptHot.contenuCase[compteur], "Image"));
                }
                else if (scriptHot.typeCase[compteur] == "Skill")
                {
                    ((Skills)GetComponent("Skills")).posTreeToBind = int.Parse(sr.ReadLine());
                    ((Skills)GetComponent("Skills")).typeToBind = sr.ReadLine();
                    ((Skills)GetComponent("Skills")).AddToHotbar(compteur);
                }
                compteur += 1;
            }


            // On charge les stats d'artisanat
            temp = GetComponent("Artisanat");
            ((Artisanat)temp).alchimie = int.Parse(sr.ReadLine());
            ((Artisanat)temp).herboristerie = int.Parse(sr.ReadLine());
            ((Artisanat)temp).minage = int.Parse(sr.ReadLine());


            // On charge la position de respawn du joueur
            temp = GetComponent("GameMaster");
            ((GameMaster)temp).respawnMap = sr.ReadLine();
            ((GameMaster)temp).respawnX = float.Parse(sr.ReadLine());
            ((GameMaster)temp).respawnZ = float.Parse(sr.ReadLine());

            // Chargement des infos du temps
            temp = GetComponent("TimeSotm");
            ((TimeSotm)temp).inDark = bool.Parse(sr.ReadLine());
            ((TimeSotm)temp).heure = int.Parse(sr.ReadLine());
            ((TimeSotm)temp).Start();

            // Fermeture du fichier en lecture
            sr.Close();
        }
        else
        {
            // With no player file nothing else happens, and the Switches loaded above are kept.
            yield return 0;
        }

    }



    // Sauvegarde des objets
    public virtual void CreateFileItem(GameObject objet)
    {
        // Nom du fichier de sauvegarde
        string filesave;

        // On determine le chemin(chaine) du fichier en fonction de l'objet
        if (objet.tag == "StructureAbimee")
        {
            // Damaged structures add their X and Z position to the file name so that several
            // objects with the same name each get their own file; LoadObject builds the same name,
            // so moving one of them between save and load orphans its file.
            filesave = "Saves/" + profileName + "/" + levelName + "/" + objet.name + "X" + objet.transform.position.x + "Z" + objet.transform.position.z + ".sotm";
        }
        else
        {
            // Every other object is keyed by name alone, so two objects with the same name in one
            // level share a single file and the last one written wins.
            filesave = "Saves/" + profileName + "/" + levelName + "/" + objet.name + ".sotm";
        }

        // Ecriture du fichier à partir de cette chaine de caractère
        StreamWriter sw = File.CreateText(filesave);


        // Ecriture de la version du jeu
        sw.WriteLine(currentVersion);
        // On vérifie ce qu'est l'objet et en fonction on stocke son script

        if (objet.tag == "Creature")
        {
            // On sauvegarde sa position
            sw.WriteLine(objet.transform.position.x);
            // Only X and Z are stored for creatures; on load Y keeps the value the scene gave it.
            sw.WriteLine(objet.transform.position.z);

            // On récupère le script de la créature
            PNJ objScript = (PNJ)objet.GetComponent("PNJ");

            // On écrit le nom de l'objet
            sw.WriteLine(objScript.nameOf);
            // On enregistre s'il s'agissait d'un pnj immobile ou non jusqu'à notification
            sw.WriteLine(objScript.immobile);


            // Niveau
            sw.WriteLine(objScript.level);

            // Experience
            sw.WriteLine(objScript.experience);

            // Experience Max
            sw.WriteLine(objScript.experienceMax);

            // Vie
            sw.WriteLine(objScript.life);

            // Vie Max
            sw.WriteLine(objScript.lifeMax);

            // Puissance
            sw.WriteLine(objScript.puissance);

            // Exp Drop
            sw.WriteLine(objScript.xpDrop);


            // Sauvegarde des factions
            sw.WriteLine(objScript.playerFaction);
            sw.WriteLine(objScript.npcFaction);
            sw.WriteLine(objScript.madNPCFaction);
            sw.WriteLine(objScript.evilNPCFaction);
            sw.WriteLine(objScript.monsterFaction);
            sw.WriteLine(objScript.passiveMonsterFaction);

            // Resistances
            sw.WriteLine(objScript.resFeu);
            sw.WriteLine(objScript.resGlace);
            sw.WriteLine(objScript.resEclair);

            // Horizontal
            sw.WriteLine(objScript.horizontalOnly);

            // Creature désactivée lors de la sauvegarde
            sw.WriteLine(objScript.notActive);

            // Si le PNJ a un script de dialogue
            if ((PNJDialogue)objet.GetComponent("PNJDialogue"))
            {
                // On enregistre si le PNJ est actif ou non sur le dialogue
                PNJDialogue scriptDialogue = (PNJDialogue)objet.GetComponent("PNJDialogue");
                // The three dialogue lines are written only when the creature has a PNJDialogue,
                // and LoadObject reads them only under the same test, so adding or removing that
                // component between save and load shifts every field after it.
                sw.WriteLine(scriptDialogue.enabled);

                // On enregistre quel bloc de texte a été activé pour savoir où on s'est arreté par la suite
                sw.WriteLine(scriptDialogue.blocDisplayed);

                // On enregistre s'il y a un evenement de perception qui doit retest pour la perception
                sw.WriteLine(scriptDialogue.onPerception);

            }

            // Si c'est un Boss, en mode multi il faudra savoir où on en est
            if ((bool)objet.GetComponent("MultiCreature"))
            {
                MultiCreature scriptMulti = (MultiCreature)objet.GetComponent("MultiCreature");
                // aspet is the last line of a creature file and exists only for objects with
                // MultiCreature.
                sw.WriteLine(scriptMulti.aspet);
            }
        }

        else if (objet.tag == "Porte")
        {
            // On récupère le script de la porte et on enregistre si elle est ouverte ou non
            Door objScript = (Door)objet.GetComponent("Door");
            sw.WriteLine(objScript.open);
            sw.WriteLine(objScript.locked);
            sw.WriteLine(objScript.key);
        }


        else if (objet.tag == "Craft")
        {
            // On récupère le script de l'éventuel object craft afin d'enregisrer son état
            Crafting objScript = (Crafting)objet.GetComponent("Crafting");

            // On ecrit les instances du tableau enfant de ingredient correspondant
            int i = 0;
            while (i < objScript.ingredient.Length)
            {
                sw.WriteLine(objScript.ingredient[i]);
                i += 1;
            }

        }

        else if (objet.tag == "Contener")
        {
            Contener objScript = (Contener)objet.GetComponent("Contener");
            sw.WriteLine(objScript.enabled);
            sw.WriteLine(objScript.alreadyOpened);

            // Items and quantities are written only once the container has been opened; LoadObject
            // reads them only when the alreadyOpened value it read back is true.
            if (objScript.alreadyOpened)
            {

                sw.WriteLine(objScript.goldLooted);

                // On enregistre les objets contenus

                // On ecrit les instances du tableau objets
                int i = 0;

                while (i < objScript.objets.Length)
                {
                    sw.WriteLine(objScript.objets[i]);
                    i += 1;
                }

                // On écrit les instances du tableau quantity

                i = 0;

                while (i < objScript.quantity.Length)
                {
                    sw.WriteLine(objScript.quantity[i]);
                    i += 1;

                }
            }
        }

        else if (objet.tag == "Levier")
        {
            Levier objScript = (Levier)objet.GetComponent("Levier");
            sw.WriteLine(objScript.activated);
            sw.WriteLine(objScript.blocked);

        }
        else if (objet.tag == "ObjetRamassable")
        {
            PickUpObject objScript = (PickUpObject)objet.GetComponent("PickUpObject");
            sw.WriteLine(objScript.taken);

        }
        else if (objet.tag == "StructureAbimee")
        {
            StructureComplete objScript = (StructureComplete)objet.GetComponent(typeof(StructureComplete));
            sw.WriteLine(objScript.bombe);
            sw.WriteLine(objScript.explosed);
        }

        // Fermeture du fichier d'ecriture
        sw.Close();

    }


    // Sauvegarde du niveau
    public virtual void SaveLevel()
    {
        // On enregistre le joueur
        SavePlayer();

        // Tableau d'objet a stocker
        var objetsMonde = new GameObject[1];
        object scriptLoot = null;

        // On récupère les infos relatives à la map actuelle
        GetInfos();

        // Le nom du fichier de sauvegarde est le nom du fichier de la scène en cours + s'il le faut un identifiant du script auquel nous sommes liés
        fileName = "Saves/" + profileName + "/" + levelName + "_level.sotm";

        // S'il manque des dossiers dans le chemin indiqué on les construit
        Directory.CreateDirectory("Saves/" + profileName + "/" + levelName);

        // Fichier en écriture avec ce nom
        StreamWriter sw = File.CreateText(fileName);

        // Script de contenu du sac
        Contener objScript = null;



        // Compteur pour le nombre d'objets
        int compteur = 0;

        // On compte le nombre de sacs présents dans le niveau

        objetsMonde = GameObject.FindGameObjectsWithTag("Loot");

        foreach (GameObject objet in objetsMonde)
        {
            compteur += 1;
        }

        // On écrit en début de fichier le nombre d'instances
        sw.WriteLine("CompteurSacs");
        // The bag count goes first so LoadLevel can compare it with the number of bags present
        // before reading any bag block.
        sw.WriteLine(compteur);


        // Tant qu'il y a des instances dans le tableau
        foreach (GameObject objet in objetsMonde)
        {

            // on ecrit le nom du sac en décomptant
            sw.WriteLine("SACBUTIN_" + compteur);
            compteur -= 1;

            // On sauvegarde la position de l'objet
            sw.WriteLine(objet.transform.position.x);
            sw.WriteLine(objet.transform.position.y);
            sw.WriteLine(objet.transform.position.z);

            // On vérifie ce qu'est l'objet et en fonction on stocke son script
            if ((Contener)objet.GetComponent(typeof(Contener)))
            {
                objScript = (Contener)objet.GetComponent("Contener");


                // Each bag block is position x, y, z, then alreadyOpened, goldLooted, every objets
                // entry and every quantity entry; LoadLevel reads back in this order.
                sw.WriteLine(objScript.alreadyOpened);

                sw.WriteLine(objScript.goldLooted);

                // On enregistre les objets contenus

                // On ecrit les instances du tableau objets
                int i = 0;
                while (i < objScript.objets.Length)
                {
                    sw.WriteLine(objScript.objets[i]);
                    i += 1;
                }

                // On écrit les instances du tableau quantity
                i = 0;
                while (i < objScript.quantity.Length)
                {
                    sw.WriteLine(objScript.quantity[i]);
                    i += 1;
                }
            }
        }

        // Fermeture du fichier des sacs
        sw.Close();




        // On doit repecter la chronologique des scripts
        // Les créatures

        // On remplit le tableau avec les objets 

        objetsMonde = FindAndOrderGO("Creature");

        foreach (GameObject objet in objetsMonde)
        {
            if (objet.GetComponent("PNJ"))
            {
                if (((PNJ)objet.GetComponent(typeof(PNJ))).saved)
                {
                    CreateFileItem(objet);
                }
            }
            else
            {
                print("Erreur: " + objet.transform.name + " n'est pas une Créature bien que taggé comme tel");
            }

        }


        // Les portes

        objetsMonde = FindAndOrderGO("Porte");

        foreach (GameObject objet in objetsMonde)
        {

            if ((Door)objet.GetComponent(typeof(Door)))
            {
                CreateFileItem(objet);
            }
            else
            {
                print("Erreur: " + objet.transform.name + " n'est pas une Porte bien que taggé comme tel");
            }

        }



        // Les crafts

        objetsMonde = FindAndOrderGO("Craft");

        foreach (GameObject objet in objetsMonde)
        {
            if ((Crafting)objet.GetComponent(typeof(Crafting)))
            {
                CreateFileItem(objet);
            }

        }

        // Les contenairs

        objetsMonde = FindAndOrderGO("Contener");

        foreach (GameObject objet in objetsMonde)
        {
            if ((Contener)objet.GetComponent(typeof(Contener)))
            {
                CreateFileItem(objet);
            }
            else
            {
                print("Erreur: " + objet.transform.name + " n'est pas un Contener bien que taggé comme tel");
            }

        }

        // Les leviers

        objetsMonde = FindAndOrderGO("Levier");

        foreach (GameObject objet in objetsMonde)
        {
            if ((Levier)objet.GetComponent(typeof(Levier)))
            {
                CreateFileItem(objet);
            }
        }

        // Les objets ramassables

        objetsMonde = FindAndOrderGO("ObjetRamassable");

        foreach (GameObject objet in objetsMonde)
        {
            if ((PickUpObject)objet.GetComponent(typeof(PickUpObject)))
            {
                CreateFileItem(objet);
            }
        }

        // Les structures bombe et abimé

        objetsMonde = GameObject.FindGameObjectsWithTag("StructureAbimee");

        foreach (GameObject objet in objetsMonde)
        {
            if ((StructureComplete)objet.GetComponent(typeof(StructureComplete)))
            {
                CreateFileItem(objet);
            }
        }

        // Copie de secours des sauvegardes dans un dossier daté
        string today = DateTime.Now.ToString("MM-dd-yyyy");
        string clock = DateTime.Now.ToString("HH-mm-ss");

        string Source_path = "Saves";
        string Dest_path = "Saves/%Backup%/" + today + "/";
        CopyDirectory(Source_path, Dest_path);
    }


    // Chargement des objets
    public virtual void LoadObject(GameObject objet)
    {
        GetInfos();

        // On récupère le nom du fichier en fonction de l'objet
        if (objet.tag == "StructureAbimee")
        {
            fileName = "Saves/" + profileName + "/" + levelName + "/" + objet.name + "X" + objet.transform.position.x + "Z" + objet.transform.position.z + ".sotm";
        }
        else
        {
            fileName = "Saves/" + profileName + "/" + levelName + "/" + objet.name + ".sotm";
        }

        // An object with no file keeps its scene state; only its name is printed.
        if (File.Exists(fileName) == false)
        {
            print(objet.transform.name + " ne possède pas de fichier de sauvegarde");
        }

        else
        {


            // On ouvre le fichier de sauvegarde correspondant au profil sélectionné
            StreamReader sr = File.OpenText(fileName);

            // On lit la version du jeu utilisée pour écrire le fichier
            int versionSave = int.Parse(sr.ReadLine());


            // On vérifie ce qu'est l'objet et en fonction on charge la sauvegarde le concernant

            if (objet.tag == "Creature")
            {
                // On charge la position de l'objet
                float p1 = float.Parse(sr.ReadLine());

                Vector3 posListe = objet.transform.position;

                posListe.x = p1;

                objet.transform.position = posListe;

                float p2 = float.Parse(sr.ReadLine());

                Vector3 posListe2 = objet.transform.position;

                posListe2.z = p2;

                objet.transform.position = posListe2;

                PNJ scriptObjet = null;

                if (objet.GetComponent("PNJ"))
                {
                    // On stocke le script de la créature
                    scriptObjet = (PNJ)objet.GetComponent("PNJ");


                    // On charge son nom
                    scriptObjet.nameOf = sr.ReadLine();

                    // On charge s'il s'agissait d'un PNJ immobile jusqu'à notification
                    string im = sr.ReadLine();
                    // A creature that was immobile in the scene but saved as mobile goes through
                    // PlusImmobile instead of only having the flag cleared, so whatever that
                    // method sets up also runs.
                    if (scriptObjet.immobile && !bool.Parse(im))
                    {
                        scriptObjet.PlusImmobile();
                    }
                    else
                    {
                        scriptObjet.immobile = bool.Parse(im);
                    }


                    // On charge le niveau de la créature
                    scriptObjet.level = int.Parse(sr.ReadLine());

                    // On charge l'experience 
                    scriptObjet.experience = int.Parse(sr.ReadLine());

                    scriptObjet.experienceMax = int.Parse(sr.ReadLine());

                    // On charge la vie
                    scriptObjet.life = int.Parse(sr.ReadLine());

                    // Si la créature est déjà morte on la désactive

                    if (scriptObjet.life <= 0)
                    {
                        scriptObjet.life = 0;
                        scriptObjet.Desactive();
                    }



                    scriptObjet.lifeMax = int.Parse(sr.ReadLine());

                    // On charge la puissance de la créature
                    scriptObjet.puissance = int.Parse(sr.ReadLine());

                    // On charge l'xp drop
                    scriptObjet.xpDrop = int.Parse(sr.ReadLine());


                    // On charge les factions

                    scriptObjet.playerFaction = bool.Parse(sr.ReadLine());

                    scriptObjet.npcFaction = bool.Parse(sr.ReadLine());

                    scriptObjet.madNPCFaction = bool.Parse(sr.ReadLine());

                    scriptObjet.evilNPCFaction = bool.Parse(sr.ReadLine());

                    scriptObjet.monsterFaction = bool.Parse(sr.ReadLine());

                    scriptObjet.passiveMonsterFaction = bool.Parse(sr.ReadLine());


                    // On charge la résistance feu

                    scriptObjet.resFeu = int.Parse(sr.ReadLine());

                    // On charge la résistance glace

                    scriptObjet.resGlace = int.Parse(sr.ReadLine());

                    // On charge la résistance éclair

                    scriptObjet.resEclair = int.Parse(sr.ReadLine());

                    // Horizontal only
                    scriptObjet.horizontalOnly = bool.Parse(sr.ReadLine());

                    // NotActive
                    scriptObjet.notActive = bool.Parse(sr.ReadLine());
                    if (scriptObjet.notActive)
                    {
                        scriptObjet.Desactive();
                    }

                }
                // Si le PNJ a un script de dialogue
                if ((PNJDialogue)objet.GetComponent("PNJDialogue"))
                {
                    // On stocke le script
                    PNJDialogue scriptDialogue = (PNJDialogue)objet.GetComponent("PNJDialogue");

                    // On vérifie si le dialogue du PNJ est activé ou non
                    scriptDialogue.enabled = bool.Parse(sr.ReadLine());

                    // On vérifie maintenant le bloc de texte sur lequel on s'était arreté
                    scriptDialogue.blocDisplayed = int.Parse(sr.ReadLine());

                    // On vérifie si le dialogue est activé sur perception ou non
                    scriptDialogue.onPerception = bool.Parse(sr.ReadLine());


                }
                // scriptObjet is still null here when the object has no PNJ, since the dialogue
                // read above does not set it.
                if (!scriptObjet.notActive)
                {
                    StartCoroutine(scriptObjet.Start());
                }
                // Si c'est un Boss, en mode multi il faudra savoir où on en est
                if ((bool)objet.GetComponent("MultiCreature"))
                {
                    MultiCreature scriptMulti = (MultiCreature)objet.GetComponent("MultiCreature");
                    scriptMulti.aspet = int.Parse(sr.ReadLine());

                    scriptMulti.OnLoaded();
                }

            }


            // On charge les portes
            else if (objet.tag == "Porte")
            {
                // On stocke le script de la porte et on affecte l'état ouvert ou non
                Door scriptObjet = (Door)objet.GetComponent("Door");
                scriptObjet.open = bool.Parse(sr.ReadLine());
                scriptObjet.locked = bool.Parse(sr.ReadLine());
                scriptObjet.key = sr.ReadLine();
                // On relance le script pour faire tourner la porte selon son état
                scriptObjet.Start();
            }

            // On charge les crafts
            else if (objet.tag == "Craft")
            {
                // On correspond au script
                Crafting scriptObjet = (Crafting)objet.GetComponent("Crafting");

                // On enregistre les instances du tableau enfant de ingredient correspondant
                int i = 0;
                while (i < scriptObjet.ingredient.Length)
                {
                    scriptObjet.ingredient[i] = sr.ReadLine();
                    i += 1;
                }
            }

            // On charge les contenairs
            else if (objet.tag == "Contener")
            {
                Contener scriptObjet = (Contener)objet.GetComponent("Contener");

                scriptObjet.enabled = bool.Parse(sr.ReadLine());
                scriptObjet.alreadyOpened = bool.Parse(sr.ReadLine());

                if (scriptObjet.alreadyOpened)
                {
                    // On enregistre l'argent si le contenair en contenait
                    scriptObjet.goldLooted = int.Parse(sr.ReadLine());

                    // On enregistre les objets contenus

                    // On ecrit les instances du tableau objets
                    int i = 0;
                    while (i < scriptObjet.objets.Length)
                    {
                        scriptObjet.objets[i] = sr.ReadLine();
                        i += 1;
                    }
                    // On écrit les instances du tableau quantity
                    i = 0;
                    // The quantity loop is bounded by objets.Length, the same bound as the item
                    // loop, so quantity must be at least that long.
                    while (i < scriptObjet.objets.Length)
                    {
                        scriptObjet.quantity[i] = int.Parse(sr.ReadLine());
                        i += 1;
                    }
                }
            }

            // On charge les Leviers

            else if (objet.tag == "Levier")
            {
                Levier scriptObjet = (Levier)objet.GetComponent("Levier");

                // Activated
                scriptObjet.activated = bool.Parse(sr.ReadLine());

                // Blocked
                scriptObjet.blocked = bool.Parse(sr.ReadLine());

                // ChangeState is called only for an activated lever, so an inactive lever keeps
                // the state the scene gave it.
                if (scriptObjet.activated)
                    scriptObjet.ChangeState();
            }


            // On charge les objets du monde à ramasser

            else if (objet.tag == "ObjetRamassable")
            {

                // On enregistre s'il avait été pris ou non

                PickUpObject scriptObjet = (PickUpObject)objet.GetComponent("PickUpObject");

                scriptObjet.taken = bool.Parse(sr.ReadLine());
                scriptObjet.Start();
            }

            // On charge les structures abimees et bombes

            else if (objet.tag == "StructureAbimee")
            {
                StructureComplete scriptObjet = (StructureComplete)objet.GetComponent(typeof(StructureComplete));

                // On récupère les infos de savegarde
                scriptObjet.bombe = bool.Parse(sr.ReadLine());

                scriptObjet.explosed = bool.Parse(sr.ReadLine());

                // An exploded structure has its texture set, its collider turned into a trigger,
                // and when resetAfterBomb is set its neighbours reset.
                if (scriptObjet.explosed)
                {
                    scriptObjet.SetTexture(new Vector2(7, 1));
                    // Pour le couloir qui trigger le JDC pour son retrecissement
                    objet.collider.isTrigger = true;
                    if (scriptObjet.resetAfterBomb)
                        scriptObjet.ResetVoisins();
                }
            }

            // Fermeture du fichier en lecture
            sr.Close();
        }
    }


    // Lorsqu'on change de Niveau on sauvegarde d'abord l'ensemble des infos que le joueur a trouvées
    public virtual IEnumerator LoadLevel(string newLevel, bool save)
    {

        // On affiche le bon loading
        Loading();

        // Variable de lecture pour le chargement
        string line = null;

        // On compte le nbre de ligne s'il y  a beaucoup trop de ligne on cancel la lecteure du fichier pour éviter un plantage du script
        int secuNumber = 0;

        object scriptMenu = null;


        // On met le jeu en pause
        gameObject.SendMessage("Pause", true);

        // On sauvegarde le niveau actuel si l'on souhaite la sauvegarder
        if (save)
        {
            GetInfos();
            SaveLevel();
        }


        // Si le niveau n'est pas un niveau vide, ou égal au niveau en cours (changement non souhaité)

        // On charge le nouveau niveau
        if (newLevel != string.Empty && newLevel != Application.loadedLevelName)
        {
            Application.LoadLevel(newLevel);
        }

        // On attend que l'ensemble se charge
        yield return new WaitForSeconds(0.2f);
        // The main camera stays off while objects are restored and comes back on after the final
        // save.
        GameObject.FindWithTag("MainCamera").camera.enabled = false;


        // On récupère les infos relatives à la map nouvellement chargée
        GetInfos();


        // Si le niveau a déja une sauvegarde
        // On remet desactive les objets et on remplace en fonction de l'état de sauvegarde de fichier

        // Le nom du fichier de sauvegarde est le nom du niveau
        fileName = "Saves/" + profileName + "/" + levelName + "_level.sotm";



        // On verifie si le niveau a déjà fait l'objet d'une sauvegarde
        if (File.Exists(fileName) == true)
        {

            // On ouvre le fichier de sauvegarde correspondant au profil sélectionné

            StreamReader sr = File.OpenText(fileName);



            // Les objets à ramasser

            bool continueLecture = false;

            // Lines are skipped until the "CompteurSacs" marker, so the file must contain that
            // marker; SaveLevel always writes it on the first line.
            while (continueLecture == false)
            {
                // On lit par ligne
                line = sr.ReadLine();

                if (line == "CompteurSacs")
                {
                    continueLecture = true;

                    // On lit le nombre de sacs sauvegardés
                    line = sr.ReadLine();

                    // The bag count sits on the line right after the "CompteurSacs" marker; the
                    // reader is closed right away and reopened once per bag below.
                    int compteurSacs = int.Parse(line);

                    // On ferme le fichier
                    sr.Close();

                    // On recherche l'ensemble des objets
                    GameObject[] objets;

                    objets = GameObject.FindGameObjectsWithTag("Loot");

                    int compteurSacsPresents = 0;

                    // Si le nombre de sac dans le fichier de sauvegarde et si le nombre de sac estimé à la lecture de l'état des objects ne sont pas équal,
                    // on recrée les sacs à partir des infos du fichier de sauvegarde
                    foreach (GameObject objet in objets)
                    {
                            // This loop only counts; the bags themselves are not inspected here.
                            compteurSacsPresents += 1;
                    }

                    // Bags are rebuilt from the file only when the count in the scene differs from
                    // the saved count; when the counts match, the bags already present keep their
                    // state and nothing is read back for them.
                    if (compteurSacsPresents != compteurSacs)
                    {
                        // On retire les sacs présents, ils sont recréés depuis le fichier
                        foreach (GameObject objet in objets)
                        {
                            if (objet != sacButin)
                            {
                                DestroyImmediate(objet);
                            }
                        }

                        // S'il y a des sacs
                        if (compteurSacs != 0)
                        {
                            // Bags are recreated as SACBUTIN_N down to SACBUTIN_1, the same names
                            // SaveLevel writes while counting down, so each new bag can later find
                            // its own block in the file by name.
                            int j = compteurSacs;

                            while (j > 0)
                            {
                                // On instancie un sac en provenance d'un object existant placé hors champ
                                GameObject sac = ((GameObject)Instantiate(sacButin, new Vector3(0, 0, 0), Quaternion.identity));
                                // On change son nom en fonction du nom de la sauvegarde à lire par la suite
                                sac.name = "SACBUTIN_" + j;
                                // Pour la continuité, on réoriente le sac
                                Vector3 angles = sac.transform.localEulerAngles;
                                angles.y = 180;
                                sac.transform.localEulerAngles = angles;
                                j -= 1;
                            }
                        }

                        // On réinitialise les objets sur la map
                        objets = FindAndOrderGO("Loot");

                        // On déplace les objets qui bougent dans la map
                        foreach (GameObject objet in objets)
                        {
                            // On relit le fichier de sauvegarde puisqu'on est arrivé en fin de fichier
                            sr = File.OpenText(fileName);

                            // On réinitialise le compteur de sécurité et le contrôle de lecture
                            continueLecture = false;
                            secuNumber = 0;
                            // Each bag rescans the level file from its first line for a line equal
                            // to its name; secuNumber caps the scan at 10000 lines per bag, and a
                            // bag whose name is never found has its name printed once the cap is
                            // hit.
                            while (continueLecture == false && secuNumber < 10000)
                            {
                                line = sr.ReadLine();

                                // Si on a atteint la ligne correspondante au premier fichier
                                if (line == objet.name)
                                {
                                    continueLecture = true;

                                    // On change sa position
                                    line = sr.ReadLine();
                                    float p1 = float.Parse(line);

                                    Vector3 posListe = objet.transform.position;

                                    posListe.x = p1;

                                    objet.transform.position = posListe;


                                    line = sr.ReadLine();
                                    float p2 = float.Parse(line);

                                    Vector3 posListe2 = objet.transform.position;

                                    posListe2.y = p2;

                                    objet.transform.position = posListe2;


                                    line = sr.ReadLine();
                                    float p3 = float.Parse(line);

                                    Vector3 posListe3 = objet.transform.position;

                                    posListe3.z = p3;

                                    objet.transform.position = posListe3;


                                    if (objet.GetComponent("Contener"))
                                    {
                                        // On charge les infos de l'objet
                                        Contener scriptLoot = (Contener)objet.GetComponent("Contener");

                                        scriptLoot.alreadyOpened = bool.Parse(sr.ReadLine());

                                        scriptLoot.goldLooted = int.Parse(sr.ReadLine());

                                        // On charge les instances du tableau objet
                                        int i = 0;
                                        while (i < scriptLoot.objets.Length)
                                        {
                                            scriptLoot.objets[i] = sr.ReadLine();
                                            i += 1;
                                        }
                                        // On charge les instances du tableau quantity
                                        i = 0;
                                        while (i < scriptLoot.objets.Length)
                                        {
                                            scriptLoot.quantity[i] = int.Parse(sr.ReadLine());
                                            i += 1;
                                        }

                                        sr.Close();

                                    }
                                }
                                secuNumber += 1;
                                if (secuNumber >= 10000)
                                {
                                    print(objet.name);
                                }
                            }
                            sr.Close();
                        }

                    }

                    // On réinitialise les créatures sur la map
                    objets = FindAndOrderGO("Creature");

                    // On charge les créatures de la map
                    foreach (GameObject objet in objets)
                    {
                        // On ne charge que les créatures sauvegardées
                        if (objet.GetComponent("PNJ") && ((PNJ)objet.GetComponent("PNJ")).saved)
                        {
                            LoadObject(objet);
                        }
                    }


                    // On réinitialise l'état des portes dans la map
                    objets = FindAndOrderGO("Porte");

                    // On bouge les portes qui sont librement actionnables

                    foreach (GameObject objet in objets)
                    {
                        // On vérifie si l'objet a un script de porte
                        if (objet.GetComponent("Door"))
                        {
                            LoadObject(objet);
                        }
                    }


                    // On réinitialise les crafts dans la map
                    objets = FindAndOrderGO("Craft");

                    foreach (GameObject objet in objets)
                    {
                        // On vérifie si l'objet a un script de craft
                        if (objet.GetComponent("Crafting"))
                        {
                            LoadObject(objet);
                        }
                    }



                    // On réinitialise les contenairs dans la map
                    objets = FindAndOrderGO("Contener");

                    foreach (GameObject objet in objets)
                    {
                        // On vérifie si l'objet a un script de contenair
                        if ((Contener)objet.GetComponent(typeof(Contener)))
                        {
                            LoadObject(objet);
                        }
                    }


                    // On réinitialise les Leviers

                    objets = FindAndOrderGO("Levier");

                    // On bouge les leviers qui sont librement actionnables

                    foreach (GameObject objet in objets)
                    {
                        // On vérifie si l'objet a un script de levier
                        if (objet.GetComponent("Levier"))
                        {
                            LoadObject(objet);
                        }
                    }


                    // On réinitialise les objets ramassables

                    objets = FindAndOrderGO("ObjetRamassable");


                    foreach (GameObject objet in objets)
                    {
                        // On vérifie si l'objet est un objet ramassable
                        if (objet.GetComponent("PickUpObject"))
                        {
                            LoadObject(objet);
                        }
                    }

                    // On réinitialise les structures abimees et bombes

                    objets = FindAndOrderGO("StructureAbimee");

                    foreach (GameObject objet in objets)
                    {
                        if ((StructureComplete)objet.GetComponent(typeof(StructureComplete)))
                        {
                            LoadObject(objet);
                        }
                    }
                }
            }
        }


        gameObject.SendMessage("Pause", false);

        // After a two second wait the level is saved again, so a reload after death finds the
        // creature positions of this level.
        yield return new WaitForSeconds(2);


        GetInfos();
        // On sauvegarde l'état actuel de niveau pour avoir les infos sur la position des créatures en cas de mort
        SaveLevel();


        GameObject.FindWithTag("MainCamera").camera.enabled = true;


        // Chargement terminé
        loading = false;

        // En fonction de la dernière lumière selectionnée on met à jour le jeu 
        if (onPlayer) ((CurseurSouris)GetComponent(typeof(CurseurSouris))).Change(-1);


    }

    /// <summary>
    /// Deletes the FR and EN journal folders, their files and the Journal folder, then the whole
    /// profile folder. The CreateDirectory calls make sure each folder exists before it is deleted.
    /// </summary>
    public virtual void DeleteSave(string folder)
    {
        // On s'assure que les dossiers FR et EN du journal existent avant de les vider et de les supprimer
        Directory.CreateDirectory("Saves/" + folder + "/Journal/FR/");
        Directory.CreateDirectory("Saves/" + folder + "/Journal/EN/");

        // On parcourt les fichiers des dossiers du journal
        for (var i = 0; i < 2; i++)
        {
            // On détermine le repertoire actuel en fonction de l'état de la boucle (FR puis EN)
            DirectoryInfo directory = null;

            if (i == 0)
            {
                directory = new DirectoryInfo("Saves/" + folder + "/Journal/FR/");
            }
            else
            {
                directory = new DirectoryInfo("Saves/" + folder + "/Journal/EN/");
            }



            var fileInfo = directory.GetFiles();

            foreach (FileInfo obj in fileInfo)
            {
                File.Delete(obj.FullName);
            }

            // On supprime le journal FR puis le EN
            if (i == 0)
            {
                Directory.Delete("Saves/" + folder + "/Journal/FR/");
            }
            else
            {
                Directory.Delete("Saves/" + folder + "/Journal/EN/");
            }
        }

        // On supprime le répertoire du journal
        Directory.Delete("Saves/" + folder + "/Journal");

        // On s'assure que le répertoire du profil existe avant de le vider et de le supprimer
        Directory.CreateDirectory("Saves/" + folder);

        FlushDirectory("Saves/" + folder, true);
    }

    public virtual void CopyDirectory(string sourcePath, string destPath)
    {
        string tempPath = null;

        if (!Directory.Exists(destPath))
        {
            Directory.CreateDirectory(destPath);
        }

        foreach (string fileName in Directory.GetFiles(sourcePath))
        {
            tempPath = Path.Combine(destPath, Path.GetFileName(fileName));
            File.Copy(fileName, tempPath, true);
        }

        foreach (string subDir in Directory.GetDirectories(sourcePath))
        {
            tempPath = Path.Combine(destPath, Path.GetFileName(subDir));
            // Folders with %Backup% in their name are skipped so the backup does not copy itself.
            if (!subDir.Contains("%Backup%"))
            {
                CopyDirectory(subDir, tempPath);
            }

        }


    }



    /// <summary>
    /// Deletes every file and subfolder under dir; the top folder itself is deleted only when
    /// delete is true.
    /// </summary>
    public virtual void FlushDirectory(string dir, bool delete)
    {
        DirectoryInfo di = new DirectoryInfo(dir);
        FileInfo[] fis = di.GetFiles();

        foreach (FileInfo finfo in fis)
        {
            File.Delete(finfo.FullName);
        }

        DirectoryInfo[] dis = di.GetDirectories();

        foreach (DirectoryInfo dinfo in dis)
        {
            FlushDirectory(dinfo.FullName, true);
        }

        if (delete)
        {
            Directory.Delete(dir);
        }
    }

    public virtual void GetInfos()
    {


        // On enregistre le nom du niveau actuel
        levelName = Application.loadedLevelName;

    }

    // Tri par ordre d'arrivée lors de l'initialisation récupère un nom et ordonne les objets
    public virtual GameObject[] FindAndOrderGO(string tag)
    {
        // Returns the objects with this tag sorted by name. Two objects with the same name are
        // each pushed once for every match, so a name shared by two objects yields four entries.
        GameObject[] testObjets = null;
        var nomsObjets = new UnityScript.Lang.Array();

        var objetsMonde = new UnityScript.Lang.Array();
        testObjets = GameObject.FindGameObjectsWithTag(tag);
        foreach (GameObject testObjet in testObjets)
        {
            nomsObjets.Push(testObjet.name);
        }

        // On les réordonne dans l'ordre alphabétique
        nomsObjets.Sort();

        foreach (string nomObjet in nomsObjets)
        {
            foreach (GameObject testObjet in testObjets)
            {
                if (testObjet.name == nomObjet)
                {
                    objetsMonde.Push(testObjet);
                }
            }
        }

        // ToBuiltin turns the UnityScript array into a plain GameObject[] for callers that iterate
        // it with foreach.
        return (GameObject[])objetsMonde.ToBuiltin(typeof(GameObject));
    }


    public virtual void OnGUI()
    {
        if (loading)
        {
            GUI.depth = 0;
            GUI.skin = skinLoading;

            int width = Screen.width;
            int hight = Screen.height;

            int sizeWLoad = 300;
            int sizeHLoad = 40;

            // Centers the 300 pixel wide label; on a 1920 pixel wide screen it starts at 960 - 150
            // = 810.
            float posWLoad = width / 2 - sizeWLoad / 2;
            float posHLoad = hight - 150;

            // The background and the loading image use the same index, so background must have at
            // least as many entries as loadingScreens.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background[loadingScreen]);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingScreens[loadingScreen], ScaleMode.ScaleToFit);

            if (language == 1)
            {
                GUI.Label(new Rect(posWLoad, posHLoad, sizeWLoad, sizeHLoad) , "Chargement...");
            }
            else
            {
                GUI.Label(new Rect(posWLoad, posHLoad, sizeWLoad, sizeHLoad), "Loading...");
            }
        }
    }

    public virtual void Loading()
    {
        // On stocke la langue
        language = PlayerPrefs.GetInt("Language", 0);

        // On choisit une image de chargement au hasard et on affiche le chargement
        if (loadingScreens.Length > 0)
        {
            loadingScreen = UnityEngine.Random.Range(0, loadingScreens.Length);
            loading = true;
        }
    }

    public virtual void Main()
    {
    }
}
