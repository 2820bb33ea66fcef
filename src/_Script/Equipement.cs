/*
 * Turns equipment names into what the CorpsPieces component on the same object draws for weapon,
 * armour and hat. Some names copy frames from this component's Texture2D arrays into CorpsPieces
 * texture slots. The rest only store an index in armeEquip, armureEquip or chapeauEquip, plus
 * layering flags, and every equip path ends with Corps.Look on the stored direction. Each equip
 * call first resets its index to -1, so texture-based items and unmatched names keep no index from
 * the previous item. Objects not tagged Player borrow the player's arrays shortly after Start, and
 * Desequipe hides the hat or armour objects or falls back to fists.
 */
namespace _Script
{
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityScript.Lang;

    [Serializable]
    public class Equipement : MonoBehaviour
    {
        /// <summary>
        /// Cached CorpsPieces of this same GameObject. Start sets it, and each public method
        /// fetches it again when it is still unset, so calls that arrive before Start don't hit a
        /// null reference.
        /// </summary>
        private CorpsPieces Corps;
        /// <summary>
        /// Weapon arrays such as this one are read as 12 frames in three blocks of four: entries
        /// 0–3 go to armeTextures, 4–7 to armeWalkTextures and 8–11 to armeAtkTextures. A shorter
        /// array throws IndexOutOfRangeException when that weapon is equipped.
        /// </summary>
        public Texture2D[] arcBase;
        public Texture2D[] armureFer;
        public Texture2D[] banditHood;
        public Texture2D[] batonBase;
        public Texture2D[] batonSimple;
        [HideInInspector]
        public int classeSelected;
        /// <summary>
        /// Hat arrays used by EquipeChapeau are not split: the whole array is handed to
        /// CorpsPieces.chapeauTextures.
        /// </summary>
        public Texture2D[] capucheBlanche;
        public Texture2D[] casqueFer;
        public Texture2D[] chapeauBouffon;
        public Texture2D[] chapeauCrabe;
        public Texture2D[] chapeauPirate;
        public Texture2D[] chapeauPoulet;
        public Texture2D[] chapeauRat;
        public Texture2D[] chapeauSanglion;
        public Texture2D[] dagueFer;
        public Texture2D[] epeeFer;
        public Texture2D[] fauxArgent;
        public Texture2D[] lanceBanane;
        public Texture2D[] lanceFer;
        public Texture2D[] poings;
        /// <summary>
        /// Armour arrays are read as 8 frames: entries 0–3 go into armureTextures and 4–7 into
        /// armureWalkTextures.
        /// </summary>
        public Texture2D[] robeBanane;
        public Texture2D[] robeBleue;
        public Texture2D[] robeMageNoire;
        public Texture2D[] tunique;
        public Texture2D[] tuniqueCuir;
        public Texture2D[] tuniqueVerte;

        /// <summary>
        /// Equips a weapon by name, and only exact, case-sensitive matches are recognised. An
        /// unknown name still resets armeEquip to -1 and armeDevantTete to false and then redraws.
        /// </summary>
        public virtual void EquipeArme1(string arme)
        {
            // The !Corps test uses Unity's object truth check, so a destroyed component also
            // counts as missing and is fetched again.
            if (!Corps)
            {
                Corps = (CorpsPieces) GetComponent(typeof(CorpsPieces));
            }
            // Both are cleared before matching. Texture-based weapons therefore run with armeEquip
            // -1, and armeDevantTete is true only when a branch below sets it again.
            Corps.armeEquip = -1;
            Corps.armeDevantTete = false;
            if (arme == "poings")
            {
                // Worked example for fists: poings[5] lands in armeWalkTextures[1] (5 − 4) and
                // poings[9] in armeAtkTextures[1] (9 − 8). The same three loops repeat in every
                // texture-based branch, and only the source array changes.
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = poings[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = poings[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = poings[index];
                }
                // Both layering flags are written here so the previous weapon's values don't carry
                // over. epeeFer, lanceBanane and fauxArgent set armeUpAvantPlan true instead.
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "batonSimple")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = batonSimple[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = batonSimple[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = batonSimple[index];
                }
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "arcBase")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = arcBase[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = arcBase[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = arcBase[index];
                }
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "epeeFer")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = epeeFer[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = epeeFer[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = epeeFer[index];
                }
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "dagueFer")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = dagueFer[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = dagueFer[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = dagueFer[index];
                }
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "lanceBanane")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = lanceBanane[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = lanceBanane[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = lanceBanane[index];
                }
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "fauxArgent")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armeTextures[i] = fauxArgent[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armeWalkTextures[index - 4] = fauxArgent[index];
                }
                for (int index = 8; index < 12; index++)
                {
                    Corps.armeAtkTextures[index - 8] = fauxArgent[index];
                }
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "batonBase")
            {
                // From here on, branches copy no frames and only store an index for CorpsPieces.
                // armeTextures and its walk and attack arrays keep the frames of the last
                // texture-based weapon.
                Corps.armeEquip = 0;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "batonQualite")
            {
                Corps.armeEquip = 1;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "batonFinementSculpte")
            {
                Corps.armeEquip = 2;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "dagueArgent")
            {
                Corps.armeEquip = 3;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
            }
            else if ((arme == "arbalèteLégère") || (arme == "arbaleteLegere"))
            {
                Corps.armeEquip = 4;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "epeeMarcus")
            {
                Corps.armeEquip = 5;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "lanceFer")
            {
                Corps.armeEquip = 6;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "vieilleLanceFer")
            {
                Corps.armeEquip = 7;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "pelle")
            {
                Corps.armeEquip = 8;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = false;
                Corps.armeDevantTete = true;
            }
            else if (arme == "epeeCuivre")
            {
                Corps.armeEquip = 9;
                Corps.armeUpAvantPlan = true;
                Corps.armeDownAvantPlan = true;
            }
            else if (arme == "arcTier2")
            {
                // This branch and arcMauvaisEtat set only the index, so armeUpAvantPlan and
                // armeDownAvantPlan keep whatever the previous weapon left.
                Corps.armeEquip = 10;
            }
            else if (arme == "blaster")
            {
                Corps.armeEquip = 11;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "baguetteMagiqueT0")
            {
                Corps.armeEquip = 12;
                Corps.armeUpAvantPlan = false;
                Corps.armeDownAvantPlan = true;
                Corps.armeDevantTete = true;
            }
            else if (arme == "arcMauvaisEtat")
            {
                Corps.armeEquip = 13;
            }
            // Look gets CorpsPieces' own stored direction and is called only after every weapon
            // field above has been written, so whatever it reads already reflects the new weapon.
            Corps.Look(Corps.directionLook);
        }

        /// <summary>
        /// Equips armour by name with the same pattern as EquipeArme1, but with only idle and walk
        /// frames and the armureAvantPlanUp/Down flags. It also re-shows the armour objects that
        /// Desequipe(1) hides.
        /// </summary>
        public virtual void EquipeArmure(string armure)
        {
            if (!Corps)
            {
                Corps = (CorpsPieces) GetComponent(typeof(CorpsPieces));
            }
            // All three are reset first, so the texture-based robes and tunics, and any unmatched
            // name, end with index -1 and both flags false.
            Corps.armureAvantPlanUp = false;
            Corps.armureAvantPlanDown = false;
            Corps.armureEquip = -1;
            if (armure == "robeBleue")
            {
                // Worked example: robeBleue[6] goes to armureWalkTextures[2] (6 − 4), and entries
                // past index 7 are never read.
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = robeBleue[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = robeBleue[index];
                }
            }
            else if (armure == "robeBanane")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = robeBanane[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = robeBanane[index];
                }
            }
            else if (armure == "robeMageNoire")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = robeMageNoire[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = robeMageNoire[index];
                }
            }
            else if (armure == "tuniqueVerte")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = tuniqueVerte[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = tuniqueVerte[index];
                }
            }
            else if (armure == "tunique")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = tunique[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = tunique[index];
                }
            }
            else if (armure == "armureFer")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = armureFer[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = armureFer[index];
                }
                // armureFer is the only texture-based armour that turns armureAvantPlanUp on.
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tuniqueCuir")
            {
                for (int i = 0; i < 4; i++)
                {
                    Corps.armureTextures[i] = tuniqueCuir[i];
                }
                for (int index = 4; index < 8; index++)
                {
                    Corps.armureWalkTextures[index - 4] = tuniqueCuir[index];
                }
            }
            else if (armure == "robeNecroTurquoise")
            {
                // Index-only armour starts here. armureTextures and armureWalkTextures keep the
                // frames of the last texture-based armour, and branches that don't touch the flags
                // keep the false values set above.
                Corps.armureEquip = 0;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tuniqueCapeBrune")
            {
                Corps.armureEquip = 1;
            }
            else if (armure == "cotteMailleFer")
            {
                Corps.armureEquip = 2;
            }
            else if (armure == "cotteMailleFerCape")
            {
                Corps.armureEquip = 3;
            }
            else if (armure == "cotteMailleFerRobe")
            {
                Corps.armureEquip = 4;
            }
            else if (armure == "robe")
            {
                Corps.armureEquip = 5;
            }
            else if (armure == "armureOr")
            {
                Corps.armureEquip = 6;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "armurePoulet")
            {
                Corps.armureEquip = 7;
            }
            else if (armure == "robeBanane2")
            {
                Corps.armureEquip = 8;
            }
            else if (armure == "armureAcier")
            {
                Corps.armureEquip = 9;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "armureAcierCapeVerte")
            {
                Corps.armureEquip = 10;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "guenilles")
            {
                Corps.armureEquip = 11;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tuniqueCuirRenforcee")
            {
                Corps.armureEquip = 12;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "robeBlanche")
            {
                Corps.armureEquip = 13;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tuniqueBleue")
            {
                Corps.armureEquip = 14;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "vesteScientifique")
            {
                Corps.armureEquip = 15;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "salopetteTissu")
            {
                // 0x10 to 0x16 are 16 to 22 written in hex, continuing the run after 15. The 20
                // further down is written in decimal, so the indices stay consecutive.
                Corps.armureEquip = 0x10;
                Corps.armureAvantPlanUp = false;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "salopetteBleue")
            {
                Corps.armureEquip = 0x11;
                Corps.armureAvantPlanUp = false;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tablierCuir")
            {
                Corps.armureEquip = 0x12;
                Corps.armureAvantPlanUp = false;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "armureCuivre")
            {
                Corps.armureEquip = 0x13;
                Corps.armureAvantPlanUp = true;
                Corps.armureAvantPlanDown = false;
            }
            else if (armure == "tuniqueBrune")
            {
                Corps.armureEquip = 20;
            }
            else if (armure == "robeModeBleue")
            {
                Corps.armureEquip = 0x15;
            }
            else if (armure == "spaceSuitBandeBleue")
            {
                Corps.armureEquip = 0x16;
            }
            else if (armure.Contains("armureMultiplayer"))
            {
                // Names containing armureMultiplayer carry their index as text. For
                // "armureMultiplayer7", Replace removes every occurrence of the marker and leaves
                // "7", which parseInt turns into armureEquip 7. Exact names are tested first, so
                // only otherwise unknown names reach this branch.
                armure = armure.Replace("armureMultiplayer", string.Empty);
                Corps.armureEquip = UnityBuiltins.parseInt(armure);
                // Only index 0 from this route also raises armureAvantPlanUp; every other parsed
                // index keeps both flags false.
                if (Corps.armureEquip == 0)
                {
                    Corps.armureAvantPlanUp = true;
                }
            }
            // Both armour objects are switched back on after every call, which undoes
            // Desequipe(1), even when the name matched nothing.
            Corps.Look(Corps.directionLook);
            Corps.armureGO.SetActive(true);
            Corps.armureWalkGO.SetActive(true);
        }

        /// <summary>
        /// Caches CorpsPieces. Any object not tagged Player then starts a coroutine that takes over
        /// the player's texture arrays.
        /// </summary>
        public virtual void Start()
        {
            Corps = (CorpsPieces) GetComponent(typeof(CorpsPieces));
            if (gameObject.tag != "Player")
            {
                StartCoroutine(GetTexturesFromPlayer());
            }
        }

        /// <summary>
        /// Waits 0.1 seconds, then reads Equipement and CorpsPieces from the object tagged Player.
        /// That object must exist with both components, or the lookup or the field reads throw.
        /// </summary>
        public virtual IEnumerator GetTexturesFromPlayer()
        {
            yield return new WaitForSeconds(0.1f);
            Equipement sPlayer = (Equipement) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Equipement));
            // Arrays are reference types, so these assignments make this object share the player's
            // arrays rather than hold copies. Changing an element on either side shows on both.
            robeBleue = sPlayer.robeBleue;
            robeMageNoire = sPlayer.robeMageNoire;
            tuniqueVerte = sPlayer.tuniqueVerte;
            tunique = sPlayer.tunique;
            armureFer = sPlayer.armureFer;
            tuniqueCuir = sPlayer.tuniqueCuir;
            poings = sPlayer.poings;
            batonBase = sPlayer.batonBase;
            batonSimple = sPlayer.batonSimple;
            arcBase = sPlayer.arcBase;
            epeeFer = sPlayer.epeeFer;
            lanceFer = sPlayer.lanceFer;
            dagueFer = sPlayer.dagueFer;
            fauxArgent = sPlayer.fauxArgent;
            chapeauBouffon = sPlayer.chapeauBouffon;
            chapeauPirate = sPlayer.chapeauPirate;
            chapeauSanglion = sPlayer.chapeauSanglion;
            chapeauCrabe = sPlayer.chapeauCrabe;
            chapeauPoulet = sPlayer.chapeauPoulet;
            chapeauRat = sPlayer.chapeauRat;
            casqueFer = sPlayer.casqueFer;
            banditHood = sPlayer.banditHood;
            capucheBlanche = sPlayer.capucheBlanche;
            CorpsPieces cpPlayer = (CorpsPieces) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CorpsPieces));
            // CorpsPieces.chapeauNewTextures and armureNewTextures are shared by reference in the
            // same way.
            Corps.chapeauNewTextures = cpPlayer.chapeauNewTextures;
            Corps.armureNewTextures = cpPlayer.armureNewTextures;
            // SetStuff runs only after every array above is in place, so any equip calls it makes
            // see the player's textures.
            if (GetComponent(typeof(PNJEquipement)))
            {
                ((PNJEquipement) GetComponent(typeof(PNJEquipement))).SetStuff();
            }
        }

        /// <summary>
        /// Equips a hat by name. Texture hats hand a whole array to CorpsPieces and the others set
        /// chapeauEquip. Every call ends by re-showing chapeauGO and calling ChapeauChanged(true).
        /// </summary>
        public virtual void EquipeChapeau(string chapeau)
        {
            if (!Corps)
            {
                Corps = (CorpsPieces) GetComponent(typeof(CorpsPieces));
            }
            Corps.chapeauEquip = -1;
            if (chapeau == "chapeauBouffon")
            {
                // The array itself is assigned, not copied frame by frame, so CorpsPieces reads
                // the same Texture2D[] instance this component holds.
                Corps.chapeauTextures = chapeauBouffon;
            }
            else if (chapeau == "chapeauSanglion")
            {
                Corps.chapeauTextures = chapeauSanglion;
            }
            else if (chapeau == "chapeauCrabe")
            {
                Corps.chapeauTextures = chapeauCrabe;
            }
            else if (chapeau == "chapeauPoulet")
            {
                Corps.chapeauTextures = chapeauPoulet;
            }
            else if (chapeau == "chapeauRat")
            {
                Corps.chapeauTextures = chapeauRat;
            }
            else if (chapeau == "capucheBlanche")
            {
                Corps.chapeauTextures = capucheBlanche;
            }
            else if (chapeau == "chapeauPlume")
            {
                // Index-based hats from here on leave chapeauTextures as the last texture hat set
                // it; only chapeauEquip changes.
                Corps.chapeauEquip = 0;
            }
            else if (chapeau == "couronne")
            {
                Corps.chapeauEquip = 1;
            }
            else if (chapeau == "tiareBleue")
            {
                Corps.chapeauEquip = 2;
            }
            else if (chapeau == "chapeauHautForme")
            {
                Corps.chapeauEquip = 3;
            }
            else if (chapeau == "casquetteBrune")
            {
                Corps.chapeauEquip = 4;
            }
            else if (chapeau == "capucheRenforcee")
            {
                Corps.chapeauEquip = 5;
            }
            else if (chapeau == "casqueFerArgent")
            {
                Corps.chapeauEquip = 6;
            }
            else if (chapeau == "casqueFermeOr")
            {
                Corps.chapeauEquip = 7;
            }
            else if (chapeau == "bandanaRouge")
            {
                Corps.chapeauEquip = 8;
            }
            else if (chapeau == "bandanaBleu")
            {
                Corps.chapeauEquip = 9;
            }
            else if (chapeau == "bandanaVert")
            {
                Corps.chapeauEquip = 10;
            }
            else if (chapeau == "bandanaJaune")
            {
                Corps.chapeauEquip = 11;
            }
            else if (chapeau == "casqueBois")
            {
                Corps.chapeauEquip = 12;
            }
            else if (chapeau == "chapeauMageBleu")
            {
                Corps.chapeauEquip = 13;
            }
            else if (chapeau == "casquetteJimmy")
            {
                Corps.chapeauEquip = 14;
            }
            else if (chapeau == "chapeauMageNoir")
            {
                Corps.chapeauEquip = 15;
            }
            else if (chapeau == "casqueFer")
            {
                Corps.chapeauEquip = 0x10;
            }
            else if (chapeau == "casqueFerRouille")
            {
                Corps.chapeauEquip = 0x11;
            }
            else if (chapeau == "chapeauPirate")
            {
                Corps.chapeauEquip = 0x12;
            }
            else if (chapeau == "chapeauInstructeur")
            {
                Corps.chapeauEquip = 0x13;
            }
            else if (chapeau == "chapeauInstructeurMagique")
            {
                Corps.chapeauEquip = 20;
            }
            else if (chapeau == "masqueBois")
            {
                Corps.chapeauEquip = 0x15;
            }
            else if (chapeau == "masqueJiub")
            {
                Corps.chapeauEquip = 0x16;
            }
            else if (chapeau == "chapeauAventurier")
            {
                Corps.chapeauEquip = 0x17;
            }
            else if (chapeau == "casqueCuir")
            {
                Corps.chapeauEquip = 0x18;
            }
            else if (chapeau == "tiareJaune")
            {
                Corps.chapeauEquip = 0x19;
            }
            else if (chapeau == "casqueFermeCuivre")
            {
                Corps.chapeauEquip = 0x1a;
            }
            else if (chapeau == "nezRougePerruque")
            {
                Corps.chapeauEquip = 0x1b;
            }
            else if (chapeau == "chapeauBrun")
            {
                Corps.chapeauEquip = 0x1c;
            }
            else if (chapeau == "chapeauHauteSocieteRose")
            {
                Corps.chapeauEquip = 0x1d;
            }
            else if (chapeau == "banditHood")
            {
                Corps.chapeauEquip = 30;
            }
            else if (chapeau == "casqueSpaceBase")
            {
                Corps.chapeauEquip = 0x1f;
            }
            else if (chapeau.Contains("chapeauMultiplayer"))
            {
                // Works like the armour case: "chapeauMultiplayer12" becomes "12" and then
                // chapeauEquip 12. Unlike armour, no flag depends on the parsed index.
                chapeau = chapeau.Replace("chapeauMultiplayer", string.Empty);
                Corps.chapeauEquip = UnityBuiltins.parseInt(chapeau);
            }
            // After the redraw, chapeauGO is re-enabled and ChapeauChanged(true) reports the
            // change, mirroring the false call in Desequipe(0). This runs even when the name
            // matched nothing.
            Corps.Look(Corps.directionLook);
            Corps.chapeauGO.SetActive(true);
            Corps.ChapeauChanged(true);
        }

        /// <summary>
        /// Removes one slot: 0 hides the hat and reports ChapeauChanged(false), 1 hides both armour
        /// objects, and 2 re-equips fists; any other value does nothing. Hat and armour indices are
        /// left untouched here, and the next equip call resets them.
        /// </summary>
        public virtual void Desequipe(int equipement)
        {
            if (!Corps)
            {
                Corps = (CorpsPieces) GetComponent(typeof(CorpsPieces));
            }
            if (equipement == 0)
            {
                Corps.chapeauGO.SetActive(false);
                Corps.ChapeauChanged(false);
            }
            else if (equipement == 1)
            {
                Corps.armureGO.SetActive(false);
                Corps.armureWalkGO.SetActive(false);
            }
            else if (equipement == 2)
            {
                // The weapon has no object to hide, so unequipping it means equipping "poings",
                // which also resets armeEquip to -1.
                EquipeArme1("poings");
            }
        }
    }
}
