/*
 * Implements three thunder spells for the player and the skill-tree window that learns skills and
 * binds them to the hotbar. Orage, ChuteTension and Familier each run only when cooldown slot 9 is
 * idle (-1) and a ManaCost check on manaCostThunder passes. Each then starts the timer, plays the
 * attack animation and calls SetStats before spawning prefabs. OnGUI draws the selected tree from
 * its boolean array, spends points on unlearned slots and, on a click on a learned slot, stores a
 * pending binding in typeToBind and posTreeToBind. SetSkillToAdd turns a later key or mouse press
 * into a hotbar slot and calls AddToHotbar, which forwards the skill to the Hotbar component and
 * clears the pending binding.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class Skills : MonoBehaviour
{
    public virtual void Orage()
    {
        //Invoquer des orages par la suite fait disparaitre l'ancien
        if (scriptTimer.startedTime[9] == -1)
        {
            // When CheckIfWallToCursor(false) is false the cast is refused with an overhead
            // message and a "Negative" sound. Neither the cooldown nor the mana check is reached,
            // so a refused cast costs nothing.
            if (!CheckIfWallToCursor(false))
            {
                // The language is read from PlayerPrefs "Language" here, with 1 meaning French,
                // while OnGUI uses the language field instead.
                if (PlayerPrefs.GetInt("Language", 0) == 1)
                    ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText("\"Je ne vois rien !\"");
                else
                    ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText("\"I don't see anything !\"");

                ((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Negative");
            }
            else if (scriptStatsPlayer.ManaCost(manaCostThunder[1]))
            {
                // The storm goes ahead only when ManaCost(manaCostThunder[1]) returned true. Slot
                // 9 is shared by all three spells in this file, so casting any one of them blocks
                // the others until startedTime[9] returns to -1.
                scriptTimer.InitializeTimer(9);
                scriptDeplacement.AttackAnimation();
                SetStats();

                // Only one storm exists at a time. Any object already named "oragePlayerSkill" is
                // destroyed first, and the new one receives that name just below, so the next cast
                // finds and replaces it.
                GameObject test = GameObject.Find("oragePlayerSkill");
                if (test)
                    Destroy(test);

                // The storm is spawned at the player's x and z at a fixed height of 0.235, then
                // PlaceAtMousePosition moves it toward the cursor.
                GameObject AOE = (GameObject)GameObject.Instantiate(orage, new Vector3(transform.position.x, 0.235f, transform.position.z), Quaternion.identity);
                Projectile scriptAOE = (Projectile)AOE.GetComponent("Projectile");

                AOE.transform.name = "oragePlayerSkill";

                // The storm's power is the caster's intelligence, and lanceur records the caster
                // on the Projectile script.
                scriptAOE.puissance = intelligence;
                scriptAOE.lanceur = gameObject;

                PlaceAtMousePosition(AOE, 100);

                // Lifetime grows with volonte: with volonte 3 the storm is destroyed after 5 + 3 =
                // 8 seconds unless a later cast replaces it sooner.
                Destroy(AOE, 5 + volonte);
            }
        }
    }

    public virtual void ChuteTension()
    {
        // The && short-circuits, so ManaCost(manaCostThunder[3]) is evaluated only when cooldown
        // slot 9 is idle.
        if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostThunder[3]))
        {
            scriptTimer.InitializeTimer(9);
            scriptDeplacement.AttackAnimation();
            SetStats();

            // Eight bolts leave the player's position at hauteurProjectile. The branches below
            // give yaw angles 135, 45, -135, -45, 0, 90, 180 and -90, which covers every multiple
            // of 45 degrees exactly once, so the bolts fan out in all eight directions.
            for (int i = 0; i < 8; i++)
            {
                GameObject pylone = (GameObject)GameObject.Instantiate(thunderBolt, new Vector3(transform.position.x, hauteurProjectile, transform.position.z), Quaternion.identity);
                Projectile scriptPylone = (Projectile)pylone.GetComponent("Projectile");

                // Both faction flags are set. The PvP team is copied only in multiplayer, so in
                // single player equipePvP stays at the prefab's value.
                scriptPylone.playerFaction = true;
                scriptPylone.npcFaction = true;

                if (multiplayer)
                    scriptPylone.equipePvP = equipePvP;

                // Power is set to 0. Each bolt carries the type "Eclair" and the effect string
                // "Resi-1" for the Projectile script to act on.
                scriptPylone.puissance = 0;
                scriptPylone.type = "Eclair";
                scriptPylone.effet = "Resi-1";
                scriptPylone.lanceur = gameObject;

                if (i == 0)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, 135, pylone.transform.eulerAngles.z); }
                else if (i == 1)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, 45, pylone.transform.eulerAngles.z); }
                else if (i == 2)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, -135, pylone.transform.eulerAngles.z); }
                else if (i == 3)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, -45, pylone.transform.eulerAngles.z); }
                else if (i == 4)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, 0, pylone.transform.eulerAngles.z); }
                else if (i == 5)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, 90, pylone.transform.eulerAngles.z); }
                else if (i == 6)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, 180, pylone.transform.eulerAngles.z); }
                else if (i == 7)
                { pylone.transform.eulerAngles = new Vector3(pylone.transform.eulerAngles.x, -90, pylone.transform.eulerAngles.z); }

                // Each bolt is destroyed after 2 seconds, whether or not it has hit anything.
                Destroy(pylone, 2.0f);
            }
        }
    }

    public virtual void Familier()
    {
        // The companion spell uses index 4 of manaCostThunder and the same shared cooldown slot 9.
        if (scriptTimer.startedTime[9] == -1 && scriptStatsPlayer.ManaCost(manaCostThunder[4]))
        {
            scriptTimer.InitializeTimer(9);
            scriptDeplacement.AttackAnimation();
            SetStats();

            // The pouf effect starts at the player's position and is then moved to height 4, 1.7
            // units toward -z and 0.5 units toward -x, turned 180 degrees around Y, and removed
            // after 1.5 seconds. The three assignments each change one axis, which is the same as
            // setting all three at once.
            GameObject makeThePouf = (GameObject)GameObject.Instantiate(pouf, transform.position, Quaternion.identity);

            makeThePouf.transform.position = new Vector3(makeThePouf.transform.position.x, 4, makeThePouf.transform.position.z);
            makeThePouf.transform.position = new Vector3(makeThePouf.transform.position.x, makeThePouf.transform.position.y, makeThePouf.transform.position.z - 1.7f);
            makeThePouf.transform.position = new Vector3(makeThePouf.transform.position.x - 0.5f, makeThePouf.transform.position.y, makeThePouf.transform.position.z);

            makeThePouf.transform.Rotate(0, 180, 0);

            Destroy(makeThePouf, 1.5f);

            // The fluffy is spawned 0.05 above and 0.5 toward -z of the player. Unlike the pouf,
            // it gets no destroy timer here.
            GameObject makeTheFluffy = (GameObject)GameObject.Instantiate(fluffy, transform.position, Quaternion.identity);

            makeTheFluffy.transform.position = new Vector3(makeTheFluffy.transform.position.x, makeTheFluffy.transform.position.y + 0.05f, makeTheFluffy.transform.position.z);
            // Its PNJ stats below scale with the caster. With intelligence 2 and volonte 3 it gets
            // level 2, experienceMax 100 + 200 = 300, life and lifeMax 70 + 60 = 130, puissance 8
            // + 20 = 28 and xpDrop 5 + 10 = 15.
            makeTheFluffy.transform.position = new Vector3(makeTheFluffy.transform.position.x, makeTheFluffy.transform.position.y, makeTheFluffy.transform.position.z - 0.5f);

            ((PNJ)makeTheFluffy.GetComponent("PNJ")).level = intelligence;
            ((PNJ)makeTheFluffy.GetComponent("PNJ")).experienceMax = 100 + 100 * intelligence;

            ((PNJ)makeTheFluffy.GetComponent("PNJ")).life = 70 + volonte * 20;
            ((PNJ)makeTheFluffy.GetComponent("PNJ")).lifeMax = 70 + volonte * 20;

            ((PNJ)makeTheFluffy.GetComponent("PNJ")).puissance = 8 + intelligence * 10;

            ((PNJ)makeTheFluffy.GetComponent("PNJ")).xpDrop = 5 + 5 * intelligence;
        }
    }


    //HORS SKILLS :
    public virtual void OnGUI()
    {
        // Nothing is drawn unless displayed is true, so the tree and all its buttons are inert
        // while the window is hidden.
        if (displayed)
        {
            GUI.depth = 1; //Affiche en premier

            GUI.skin = skillInfoStyle;

            // x and y are the screen centre minus 480, so the panel sits 50 pixels right of centre
            // and 130 above it. On a 1920 by 1080 screen, x = 480 and y = 60, which places the
            // panel at (1010, 410).
            float x = Screen.width / 2 - 480;
            float y = Screen.height / 2 - 480;
            int width = 330;
            int height = 400;

            Rect place = new Rect(x + 480 + 50, y + 350, width, height);

            int decal = 27;

            int boutonSize = 16;
            int boutonBuySize = 64;

            Texture2D learnImage = null; //Image pour le petit encart Apprendre un skill
            if (language == 1)
                learnImage = learnImageFr; //lang FR
            else
                learnImage = learnImageEn; //lang EN

            // These are five slot positions in coordinates local to the group. With width 330 and
            // decal 27, the columns are at 330/6 + 27 = 82, 330/2 + 27 = 192 and 330/3 + 27 = 137,
            // and the rows are at 100, 200 and 300. Slots 0 and 2 form the top row, 1 and 3 the
            // middle row, and 4 sits alone at the bottom. Every tree array is indexed into pox and
            // poy, so none can hold more than five entries.
            int[] pox = new int[5];
            int[] poy = new int[5];
            int decallage = 100;

            pox[0] = width / 6 + decal;
            poy[0] = decallage;

            pox[1] = width / 6 + decal;
            poy[1] = decallage * 2;

            pox[2] = width / 2 + decal;
            poy[2] = poy[0];

            pox[3] = width / 2 + decal;
            poy[3] = poy[1];

            pox[4] = width / 3 + decal;
            poy[4] = decallage * 3;


            //Affichage des boutons à gauche de la fenetre des skills
            float boutonX = x + 480 + 50;
            // The second column of tree buttons is 285 pixels right of the first. In each column,
            // the 51 by 95 buttons are stacked at offsets 0, 95 and 190.
            float boutonX2 = boutonX + 285;

            float boutonY = y + 350;

            // sTButSurbri is the hover background only for the tree buttons. It is replaced by
            // caseSTHover before the skill slots are drawn.
            GUI.skin.button.hover.background = sTButSurbri;

            // The three magic trees (0 to 2) are offered only when canLearnMagic is true, while
            // trees 3 to 5 are always offered. skillTreeSelected is not reset here, so a magic
            // tree chosen earlier still shows below.
            if (canLearnMagic)
            {

                //Boutons pour les skilltree de magie primaire ligne 1
                GUI.DrawTexture(new Rect(boutonX, boutonY, 51, 95), sTButFire);
                // Each texture is drawn first and then covered by a button with an empty label, so
                // the texture is what the player sees and the button only catches the click. The
                // selected tree persists across frames in skillTreeSelected.
                if (GUI.Button(new Rect(boutonX, boutonY, 51, 95), string.Empty))
                    skillTreeSelected = 0; //Skill tree de magie feu


                GUI.DrawTexture(new Rect(boutonX, boutonY + 95, 51, 95), sTButIce);
                if (GUI.Button(new Rect(boutonX, boutonY + 95, 51, 95), string.Empty))
                    skillTreeSelected = 1; //Skill tree de magie glace


                GUI.DrawTexture(new Rect(boutonX, boutonY + 190, 51, 95), sTButThunder);
                if (GUI.Button(new Rect(boutonX, boutonY + 190, 51, 95), string.Empty))
                    skillTreeSelected = 2; //Skill tree de magie foudre
            }

            //Boutons pour les skilltree de magie secondaire ligne 2
            GUI.DrawTexture(new Rect(boutonX2, boutonY, 51, 95), sTButArc);
            if (GUI.Button(new Rect(boutonX2, boutonY, 51, 95), string.Empty))
                skillTreeSelected = 3; //Skill tree de magie arc

            GUI.DrawTexture(new Rect(boutonX2, boutonY + 95, 51, 95), sTButCac);
            if (GUI.Button(new Rect(boutonX2, boutonY + 95, 51, 95), string.Empty))
                skillTreeSelected = 4; //Skill tree de magie cac archer

            GUI.DrawTexture(new Rect(boutonX2, boutonY + 190, 51, 95), sTButSurvie);
            if (GUI.Button(new Rect(boutonX2, boutonY + 190, 51, 95), string.Empty))
                skillTreeSelected = 5; //Skill tree de magie survie
            //FIN BOUTONS

            GUI.skin.button.hover.background = caseSTHover;

            // Everything inside the group is positioned relative to place and clipped to its 330
            // by 400 area.
            GUI.BeginGroup(place);
            if (skillTreeSelected == 0) //FIRE
            {
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackFire); //260 et 348 = la moitié de 520 et 696 (taille skillTreeBackFire)

                for (int count = 0; count < fireSkills.Length; count++)
                {
                    // A learned slot shows the checked frame. An unlearned slot may also offer a
                    // learn strip above it.
                    if (fireSkills[count])
                    {
                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                    }
                    else
                    {
                        // The learn strip is gated on pointsRestants, while a purchase below
                        // decrements scriptStatsPlayer.pointsDispo.
                        if (pointsRestants > 0)
                        {
                            // The strip is 64 by 16 and sits 16 + 2 pixels above the slot, whose
                            // top is at poy - 50. For slot 0, the slot starts at (82, 50) and the
                            // strip at (82, 32).
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                            // hoverSkin is swapped in only for the learn button and restored right
                            // after, so the slot buttons keep skillInfoStyle.
                            GUI.skin = hoverSkin;
                            if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                            {
                                scriptStatsPlayer.pointsDispo -= 1;
                                fireSkills[count] = true;

                                // Fire slot 2 also sets fireShield on the player stats. It is the
                                // one fire slot the binding click below ignores.
                                if (count == 2)
                                    scriptStatsPlayer.fireShield = true;
                            }
                            GUI.skin = skillInfoStyle;
                        }

                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                    }


                    // The slot waiting to be bound gets a caseSTHover frame 4 pixels larger on
                    // every side.
                    if (typeToBind == "Fire" && posTreeToBind == count)
                        GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                    // The GUIContent carries the icon sTFire[count] and the tooltip "Fire" plus
                    // the index, for example "Fire3". Hovering the slot sets GUI.tooltip, which is
                    // read after EndGroup. A click on a learned slot other than 2 makes it the
                    // pending binding.
                    if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTFire[count], "Fire" + count)))
                    {
                        if (fireSkills[count] && count != 2)
                        {
                            typeToBind = "Fire";
                            posTreeToBind = count;
                        }
                    }
                }
            }
            else if (skillTreeSelected == 1) //ICE
            {
                // Ice follows the same pattern as fire: slot 2 sets iceShield when bought and
                // cannot be bound.
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackIce);

                for (int count = 0; count < iceSkills.Length; count++)
                {
                    if (iceSkills[count])
                    {
                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                    }
                    else
                    {
                        if (pointsRestants > 0)
                        {
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                            GUI.skin = hoverSkin;
                            if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                            {
                                scriptStatsPlayer.pointsDispo -= 1;
                                iceSkills[count] = true;

                                if (count == 2)
                                    scriptStatsPlayer.iceShield = true;
                            }
                            GUI.skin = skillInfoStyle;
                        }

                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                    }

                    if (typeToBind == "Ice" && posTreeToBind == count)
                        GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                    // The tooltip reads "Ice" plus the index, and this prefix is what AddToHotbar
                    // later matches in typeToBind.
                    if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTIce[count], "Ice" + count)))
                    {
                        if (iceSkills[count] && count != 2)
                        {
                            typeToBind = "Ice";
                            posTreeToBind = count;
                        }
                    }
                }
            }
            else if (skillTreeSelected == 2) //THUNDER
            {
                // Thunder follows the same pattern as fire: slot 2 sets thunderShield when bought
                // and cannot be bound.
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackThunder);

                for (int count = 0; count < thunderSkills.Length; count++)
                {
                    if (thunderSkills[count])
                    {
                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                    }
                    else
                    {
                        if (pointsRestants > 0)
                        {
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                            GUI.skin = hoverSkin;
                            if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                            {
                                scriptStatsPlayer.pointsDispo -= 1;
                                thunderSkills[count] = true;

                                if (count == 2)
                                    scriptStatsPlayer.thunderShield = true;
                            }
                            GUI.skin = skillInfoStyle;
                        }

                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                    }

                    if (typeToBind == "Thunder" && posTreeToBind == count)
                        GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                    if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTThunder[count], "Thunder" + count)))
                    {
                        if (thunderSkills[count] && count != 2)
                        {
                            typeToBind = "Thunder";
                            posTreeToBind = count;
                        }
                    }
                }
            }
            else if (skillTreeSelected == 3) //ARC
            {
                // The arc tree grants no shield, and the click below lets every learned slot be
                // bound, including slot 2.
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackArc);

                for (int count = 0; count < arcSkills.Length; count++)
                {
                    if (arcSkills[count])
                    {
                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                    }
                    else
                    {
                        if (pointsRestants > 0)
                        {
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                            GUI.skin = hoverSkin;
                            if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                            {
                                scriptStatsPlayer.pointsDispo -= 1;
                                arcSkills[count] = true;
                            }
                            GUI.skin = skillInfoStyle;
                        }

                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                    }

                    if (typeToBind == "Arc" && posTreeToBind == count)
                        GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                    if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTArc[count], "Arc" + count)))
                    {
                        if (arcSkills[count])
                        {
                            typeToBind = "Arc";
                            posTreeToBind = count;
                        }
                    }
                }
            }
            else if (skillTreeSelected == 4) //CACARCHER
            {
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackCacArcher);

                // The melee-archer loop skips index 2 entirely, so nothing is drawn, bought or
                // bound at position (192, 100) in this tree.
                for (int count = 0; count < cacArcherSkills.Length; count++)
                    if (count != 2)
                    {
                        if (cacArcherSkills[count])
                        {
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                        }
                        else
                        {
                            if (pointsRestants > 0)
                            {
                                GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                                GUI.skin = hoverSkin;
                                if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                                {
                                    scriptStatsPlayer.pointsDispo -= 1;
                                    cacArcherSkills[count] = true;
                                }
                                GUI.skin = skillInfoStyle;
                            }

                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                        }

                        if (typeToBind == "CacArcher" && posTreeToBind == count)
                            GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                        if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTCacArcher[count], "CacArcher" + count)))
                        {
                            if (cacArcherSkills[count])
                            {
                                typeToBind = "CacArcher";
                                posTreeToBind = count;
                            }
                        }
                    }
            }
            else if (skillTreeSelected == 5) //SURVIE
            {
                GUI.DrawTexture(new Rect(38, 0, 260, 348), skillTreeBackSurvie);

                // In the survival tree every slot can be bought, but slot 4 is excluded from
                // binding below.
                for (int count = 0; count < survieSkills.Length; count++)
                {
                    if (survieSkills[count])
                    {
                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseSTCheck);
                    }
                    else
                    {
                        if (pointsRestants > 0)
                        {
                            GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), learnImage);

                            GUI.skin = hoverSkin;
                            if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2) - (boutonSize) - 2, boutonBuySize, boutonSize), string.Empty))
                            {
                                scriptStatsPlayer.pointsDispo -= 1;
                                survieSkills[count] = true;
                            }
                            GUI.skin = skillInfoStyle;
                        }

                        GUI.DrawTexture(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), caseST);
                    }

                    if (typeToBind == "Survie" && posTreeToBind == count)
                        GUI.DrawTexture(new Rect(pox[count] - 4, poy[count] - (decallage / 2) - 4, boutonBuySize + 8, boutonBuySize + 8), caseSTHover);

                    if (GUI.Button(new Rect(pox[count], poy[count] - (decallage / 2), boutonBuySize, boutonBuySize), new GUIContent(sTSurvie[count], "Survie" + count)))
                    {
                        if (survieSkills[count] && count != 4)
                        {
                            typeToBind = "Survie";
                            posTreeToBind = count;
                        }
                    }
                }
            }
            // EndGroup closes the BeginGroup above, and both must stay paired for every path
            // through the branches.
            GUI.EndGroup();

            // GUI.tooltip holds the tooltip of the control under the mouse from this pass, so
            // HoverInfos receives a tree name plus index such as "Survie1".
            if (GUI.tooltip != null && GUI.tooltip != string.Empty)
            {
                HoverInfos(GUI.tooltip);
            }
        }
    }

    /// <summary>
    /// posBar is the hotbar slot index, and SetSkillToAdd passes values from 0 to 13. The method
    /// reads the pending choice from typeToBind and posTreeToBind.
    /// </summary>
    public virtual void AddToHotbar(int posBar)
    {
        string type = typeToBind;
        int pos = posTreeToBind;

        // The save arrays are written before the learned check below, so they record the pending
        // choice whatever its outcome.
        toSaveBarType[posBar] = typeToBind;
        toSaveBarPosInTree[posBar] = posTreeToBind;

        // Each branch calls AddSkill on the component named "Hotbar" by late-bound name, passing
        // type, tree index, bar slot, icon, mana cost and energy cost. An unknown type or an
        // unlearned skill calls nothing.
        if (type == "Fire" && fireSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTFire[pos], manaCostFire[pos], energieCostFire[pos] }, typeof(MonoBehaviour));
        else if (type == "Ice" && iceSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTIce[pos], manaCostIce[pos], energieCostIce[pos] }, typeof(MonoBehaviour));
        else if (type == "Thunder" && thunderSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTThunder[pos], manaCostThunder[pos], energieCostThunder[pos] }, typeof(MonoBehaviour));
        else if (type == "Arc" && arcSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTArc[pos], manaCostArc[pos], 0, "arrow", costArc[pos] }, typeof(MonoBehaviour));
        else if (type == "CacArcher" && cacArcherSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTCacArcher[pos], manaCostCacArcher[pos], energieCostCacArcher[pos] }, typeof(MonoBehaviour));
        else if (type == "Survie" && survieSkills[pos])
            UnityRuntimeServices.Invoke(GetComponent("Hotbar"), "AddSkill", new object[] { type, pos, posBar, sTSurvie[pos], manaCostSurvie[pos], energieCostSurvie[pos] }, typeof(MonoBehaviour));

        // Clearing typeToBind ends the pending binding. SetSkillToAdd then stops reacting, and the
        // slot highlight in OnGUI disappears.
        typeToBind = string.Empty;
    }

    /// <summary>
    /// SetSkillToAdd maps the first matching input, in order, to a bar slot: right mouse to 7, E to
    /// 8, A to 5, keys 1 to 5 to slots 0 to 4, and keys 6 to 0 to slots 9 to 13. No input here
    /// reaches slot 6.
    /// </summary>
    public virtual void SetSkillToAdd()
    {
        // GetKey stays true while a key is held, but AddToHotbar clears typeToBind, so each
        // pending choice is bound only once.
        if (typeToBind != string.Empty)
        {
            if (Input.GetMouseButtonDown(1))
                AddToHotbar(7);
            else if (Input.GetKey(KeyCode.E))
                AddToHotbar(8);
            else if (Input.GetKey(KeyCode.A))
                AddToHotbar(5);
            else if (Input.GetKey(KeyCode.Alpha1))
                AddToHotbar(0);
            else if (Input.GetKey(KeyCode.Alpha2))
                AddToHotbar(1);
            else if (Input.GetKey(KeyCode.Alpha3))
                AddToHotbar(2);
            else if (Input.GetKey(KeyCode.Alpha4))
                AddToHotbar(3);
            else if (Input.GetKey(KeyCode.Alpha5))
                AddToHotbar(4);
            else if (Input.GetKey(KeyCode.Alpha6))
                AddToHotbar(9);
            else if (Input.GetKey(KeyCode.Alpha7))
                AddToHotbar(10);
            else if (Input.GetKey(KeyCode.Alpha8))
                AddToHotbar(11);
            else if (Input.GetKey(KeyCode.Alpha9))
                AddToHotbar(12);
            else if (Input.GetKey(KeyCode.Alpha0))
                AddToHotbar(13);
        }
    }
}
