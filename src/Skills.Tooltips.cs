/*
 * Draws a mouse-following tooltip for one skill, picked by the hover key, inside a 400 by 305 GUI
 * group placed up and left of the cursor. The key's prefix picks a skill family and its trailing
 * digit picks the skill; that digit also indexes the family's cost array. A language value of 1
 * picks the French text and any other value picks English, each with its own hand-tuned offsets.
 * Layout comes from a fixed ladder of row positions shared by every branch. Colours and skins are
 * switched around each label, and the content colour is put back at the end.
 */
using UnityEngine;

public partial class Skills : MonoBehaviour {

/// <summary>
/// Immediate-mode drawing, so it has to run inside OnGUI on every frame the tooltip should stay
/// visible. It returns nothing and keeps no state between calls. The hover key is matched against
/// exact string literals such as Fire0 or CacArcher3, so case and spelling must match. A key that
/// matches nothing still opens and closes the group but draws nothing inside it.
/// </summary>
public virtual void HoverInfos(string hover) {

// Left inset of every text label and icon from the box's left edge, in group pixels; it is added
// to decalageDebut, so a box moved right carries its text with it.
int offsetX = 20;

// Y of the coloured skill title, near the top of the box so the body rows below start well clear
// of it.
int FirstLineHoverSkill = 5;
// Body rows sit 30 pixels apart: 50, 80, 110, 140, 170 and 200 for the first to sixth rows.
// Branches add +20, +40, +60, +80 or +100 to a row when a label above it is tall enough to wrap
// onto extra lines.
int FirstLineSkill = 50;
int SecondLineSkill = FirstLineSkill+30;
int ThirdLineSkill = SecondLineSkill+30;
int FourthLineSkill = ThirdLineSkill+30;
int FifthLineSkill = FourthLineSkill+30;
int SixthLineSkill = FifthLineSkill+30;
// Raises the 32 by 32 warning icon above the cost label's row. For example, a cost at
// ThirdLineSkill (110) puts the icon at y 100, so the icon straddles the line of text instead of
// hanging below it.
int attentionOffset = 10;
// Horizontal start of the box inside the group. Only one hover branch can match per call, so no
// value leaks between skills, and branches that never assign it draw their icon with it still at
// 0.
int decalageDebut = 0;

// Captured before any change so the last line of the method can hand the caller back the exact
// content colour it had on entry, whatever that was.
Color originalColor = GUI.contentColor;
// Title colour. Colour components here are floats from 0 to 1 in red, green, blue order.
Color colorName = new Color(0.9f, 0.8f, 0.1f);
// Used for two roles: the mana cost line of spell skills and the passive tag on skills that have
// no cost.
Color colorSkillPassif = new Color(0.2f, 0.2f, 0.8f);
// Colour for energy cost lines, used by the CacArcher and Survie families.
Color colorEnergie = new Color(1f, 1f, 0.1f);
// Arrow cost colour. Color32 takes byte components from 0 to 255 and converts implicitly to Color
// when assigned to the float-based variable.
Color colorFleches = new Color32(52,41,0,255);

// ---------_________ FEU _________---------

GUI.BeginGroup(new Rect(Input.mousePosition.x-350, Screen.height-Input.mousePosition.y-50, 400, 305));
	// Everything below is in coordinates relative to the group opened just above.
	// Input.mousePosition counts y up from the bottom of the screen while GUI counts down from the
	// top, hence Screen.height minus the mouse y. With the cursor at (500, 300) on a screen 1080
	// high, the group starts at (150, 730): 350 left of the cursor and 50 above it. Content past
	// 400 by 305 is clipped.
	if (hover == "Fire0") {
	
		// The same check appears in every skill branch: 1 selects the French labels, every other
		// value, including 0 or unset, falls through to the English ones. Each language has its
		// own box size and offsets because the text lengths differ.
		if (language == 1) {
							
							// Box offsets are chosen so the box's right edge lands near group x
							// 350, which is the cursor's column. Here 35 + 315 = 350, so the
							// tooltip grows leftward from the pointer and doesn't sit under it.
							decalageDebut = 35;
						
							// Drawn before GUI.skin is changed, so the background uses whatever
							// skin is active when the method is entered. The empty string gives a
							// plain panel with no caption.
							GUI.Box (new Rect (decalageDebut,0,315,150), "");
						
							// The title skin is only active for the single title label; the body
							// switches skins right after.
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Boule de Feu");
						
							// Reset before the body so only the title takes colorName. Without it,
							// the description lines would be tinted too.
							GUI.contentColor = originalColor;
						
							// Body skin. It stays set after the method returns, since only the
							// content colour is restored at the end.
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Lance une boule de feu devant soi");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 300, 50), "Inflige quelques dégats");
						
							GUI.contentColor = colorSkillPassif;
							
							// The cost is read live from the field, so tooltip text follows any
							// change to the array. Index 0 matches the digit in the Fire0 key.
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 300, 50), "Coût: " + manaCostFire[0] + " mana");
							
							// The warning icon appears only when the skill costs more than the
							// player's maximum mana, meaning it can never be cast even at full
							// mana. With manaMax 20 and a cost of 25 the icon goes at x 20 + 35 +
							// 120 = 175, y 110 - 10 = 100, just right of the cost text.
							if (scriptStatsPlayer.manaMax < manaCostFire[0])
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
						
							// The English box is narrower but moved further right: 100 + 250 =
							// 350, so the right edge still meets the cursor column.
							decalageDebut = 100;
						
							GUI.Box (new Rect (decalageDebut,0,250,147), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Fireball");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Launch a fireball forward");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 300, 50), "Inflict few fire damages");
							
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 300, 50), "Cost: " + manaCostFire[0] + " mana");
							
							// Same affordability test as the French branch. The icon sits at x 20
							// + 100 + 120 = 240.
							if (scriptStatsPlayer.manaMax < manaCostFire[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill - attentionOffset, 32,32), attentionIcon  ); 
						
							}

		} else if (hover == "Fire1") {
		
						// A 350-wide box starting at 0 ends at 350 on its own, so no shift is
						// needed for this text length.
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,145), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Burning Trinity");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							// Body labels here are 320 wide, 20 more than the title, to fit the
							// longer damage line on one row.
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Lance 3 boules de feu devant soi");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Dégats: identiques à [Boule de Feu]");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 320, 50), "Coût: " + manaCostFire[1] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostFire[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
						
							// 60 + 290 = 350, again aligning the box's right edge with the cursor.
							decalageDebut = 60;
						
							GUI.Box (new Rect (decalageDebut,0,290,145), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Burning Trinity");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Launches 3 fireballs ahead");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Damages: Same as [Fireball]");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 320, 50), "Cost: " + manaCostFire[1] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostFire[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill - attentionOffset, 32,32), attentionIcon  ); 
						
							}

		} else if (hover == "Fire2") {
		
						// Passive skill: neither language shows a cost or a warning icon, so index
						// 2 of manaCostFire is never read by this method.
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,215), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Armure de Lave");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							// The passive tag borrows the cost colour, and the next reset puts the
							// description back to the caller's colour.
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Skill passif"); // passif
							
							GUI.contentColor = originalColor;
						
							// A height of 70 leaves room for the long sentence to wrap. That is
							// why the next label goes to ThirdLineSkill + 20 = 130 and the last to
							// FourthLineSkill + 40 = 180, inside a box 215 high.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "S'active parfois sur prise de dégâts, dépendamment de votre [Volonté]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Une fois activé, donne quelques dégâts à tout ennemi vous frappant");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Durée dépendante de la [Volonté]");
						
						}else{
						
							// Literal 0 offsets are used instead of decalageDebut. The result
							// matches a shift of 0, so the box spans x 0 to 355.
							GUI.Box (new Rect (0,0,355,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Lava Armor");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Passive"); // passif
							
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 70), "Activate sometimes on damages taken, depending on your [Willpower]");
						
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 60), "Once activated, gives few damage points to every enemy hitting you");
						
							GUI.Label (new Rect (offsetX, FourthLineSkill + 40, 320, 60), "Duration: depends on the [Willpower]");
						
						}

		} else if (hover == "Fire3") {
		
						if (language == 1) {
							
							// 70 + 280 = 350. The text rows start at x 90 and are 320 wide, so
							// they extend past the box's right edge into the rest of the group.
							decalageDebut = 70;
						
							GUI.Box (new Rect (decalageDebut,0,280,253), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Mur de Feu");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Crée un mur de flammes à l'emplacement du curseur");
						
							// The +20 clears a possible second wrapped line from the placement
							// description above.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Taille: dépend de la [Volonté]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Dégâts: faibles, dépendent de l'[Intelligence]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Durée: dépend de la [Volonté]");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							// The cost goes to FifthLineSkill + 40 = 210, below four description
							// rows. Its icon check uses the same y minus 10, which is 200.
							GUI.Label (new Rect (offsetX+decalageDebut, FifthLineSkill + 40, 320, 60), "Coût: " + manaCostFire[3] + " mana");
							
							// Index 3 for Fire3; the icon shares the cost label's adjusted row so
							// the two stay level.
							if (scriptStatsPlayer.manaMax < manaCostFire[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
						
							// 15 + 340 = 355, running five pixels past the cursor column because
							// the English text needs the width.
							decalageDebut = 15;
						
							GUI.Box (new Rect (decalageDebut,0,340,250), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Fire Wall");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Creates a wall of fire at the mouse position");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Size: depends on the [Willpower]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Damages: weak, depends on the [Intelligence]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Duration: depends on the [Willpower]");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, FifthLineSkill + 40, 320, 60), "Cost: " + manaCostFire[3] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostFire[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
						
						}

		} else if (hover == "Fire4") {
		
						// Box 0 to 355, 163 high. Only two description rows and a cost, so the box
						// is short.
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,163), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Danse du Feu");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Lance des boules de feu dans toutes les directions");
						
							// +20 below the first row, whose text can wrap in the 320-wide label.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Dégats: identiques à [Boule de Feu]");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							// Cost at ThirdLineSkill + 20 = 130. The warning icon below subtracts
							// attentionOffset from that same sum, giving 120.
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Coût: " + manaCostFire[4] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostFire[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						
						}else{
						
							// English box 60 + 290 = 350, with labels narrowed to 305 for the
							// title and first rows.
							decalageDebut = 60;
						
							GUI.Box (new Rect (decalageDebut,0,290,163), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 305, 50), "Fire Danse");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 305, 50), "Launches fire projectiles in all directions");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 305, 50), "Damages: Same as [Fireball]");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Cost: " + manaCostFire[4] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostFire[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						}	
		}

// ---------_________ GLACE _________---------

	if (hover == "Ice0") {
	
						// Each skill family is its own if chain rather than one long else-if. This
						// still works because one hover string can equal at most one literal, so
						// at most one branch in the whole method draws.
						if (language == 1){
						
							// 80 + 270 = 350 keeps the right edge at the cursor.
							decalageDebut = 80;
						
							GUI.Box (new Rect (decalageDebut,0,270,185), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Flèche de Glace");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Lance un projectile de glace");
						
							// This label is only 250 wide and 70 high, so the sentence wraps onto
							// more rows. The cost is pushed down to ThirdLineSkill + 40 = 150 to
							// clear it.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 250, 70), "Un peu moins efficace qu'une boule de feu mais peux geler les ennemis");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 60), "Coût: " + manaCostIce[0] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostIce[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
						
							// 40 + 315 = 355. The English text is shorter, so the box is 165 high
							// and the cost only needs +20.
							decalageDebut = 40;
						
							GUI.Box (new Rect (decalageDebut,0,315,165), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Ice Arrow");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Launches an ice projectile");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 305, 50), "A little less effective than a fireball but it can freeze your foes");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Cost: " + manaCostIce[0] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostIce[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						
							}	
		}else if (hover == "Ice1") {
						// decalageDebut is never assigned in either Ice1 branch, so it is still 0.
						// The box spans 0 to 355.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,355,235), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Gel");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Lance un projectile qui gèle les ennemis");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 50), "Dégâts: très faibles, dépendent de l'[Intelligence]");
						
							// The effect text is the longest of this skill, so it gets a 70-high
							// label at row 130. The cost drops to FourthLineSkill + 60 = 200
							// inside a 235-high box.
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 70), "Effet: s'il ne résiste pas, l'ennemi est immobilisé pendant quelques secondes ou jusqu'à ce qu'il prenne des dégats");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							GUI.Label (new Rect (offsetX, FourthLineSkill + 60, 320, 60), "Coût: " + manaCostIce[1] + " mana");
							// Content colour goes back to the caller's right after the cost line.
							// The method's final line would restore it anyway.
							GUI.contentColor = originalColor;
							// With decalageDebut at 0 the icon lands at x 20 + 0 + 120 = 140, y
							// 200 - 10 = 190.
							if (scriptStatsPlayer.manaMax < manaCostIce[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
						
						}else{
						
							GUI.Box (new Rect (0,0,355,235), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Frost");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Launches a projectile frosting enemies");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 50), "Damages: very weak, depend on the [Intelligence]");
						
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 70), "Effect: if he doesn't resist, the enemy is immobilized for few seconds or until he takes damages");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX, FourthLineSkill + 60, 320, 60), "Cost: " + manaCostIce[1] + " mana");
							GUI.contentColor = originalColor;
							if (scriptStatsPlayer.manaMax < manaCostIce[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
						
						}	
	
	}else if (hover == "Ice2") {
	
						// Passive: no cost row, so manaCostIce[2] is not used here. The box height
						// of 230 is sized for two long wrapped descriptions.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,355,230), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Regard Froid");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Skill passif"); // passif
							
							GUI.contentColor = originalColor;
						
							// A 90-high label allows about three wrapped lines. The effect line
							// therefore skips the third row and starts at FourthLineSkill + 40 =
							// 180.
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 90), "Donne une chance, sur prise de dégâts et dépendamment de votre [Volonté], de geler instantanément un ennemi");
						
							GUI.Label (new Rect (offsetX, FourthLineSkill + 40, 320, 70), "Effet: l'ennemi est immobilisé pendant un temp dépendant de la [Volonté] où jusqu'à ce qu'il prenne des dégâts");
							
						}else{
						
							GUI.Box (new Rect (0,0,355,230), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Cold Look");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Passive"); // passif
							
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 90), "Gives a chance, on damages taken and depending on your [Willpower], to instantly frost an enemy");
						
							GUI.Label (new Rect (offsetX, FourthLineSkill + 40, 320, 70), "Effect: the enemy is immobilized for an amount of time depending on your [Willpower] or until he takes damages");							
						}

	}else if (hover == "Ice3") {
						
							
							// Patinoire/Skating Rink: the longest Ice description, so the box is
							// 255 or 257 high.
							if (language == 1) {
						
								GUI.Box (new Rect (0,0,355,255), "");
						
								GUI.skin = skillInfoStyle;
						
								GUI.contentColor = colorName;
								
								GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Patinoire");
						
								GUI.contentColor = originalColor;
						
								GUI.skin = hoverSkin;
							
								GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Place une zone gelée à la position de la souris");
						
								// The 90-high effect label occupies roughly rows 100 to 190. That
								// is why the duration goes to ThirdLineSkill + 80 = 190 and the
								// cost to FourthLineSkill + 80 = 220, with the icon at 210.
								GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 90), "Effet: ralenti toute créature (vous y compris !) passant dessus. Les créatures ont une chance d'etre gelées, dépendamment de votre [Volonté]");
						
								GUI.Label (new Rect (offsetX, ThirdLineSkill + 80, 320, 70), "Durée: Dépendante de la [Volonté]");
								
								GUI.contentColor = colorSkillPassif; // coût
								
								GUI.Label (new Rect (offsetX, FourthLineSkill + 80, 320, 70), "Coût: " + manaCostIce[3] + " mana");
								
								if (scriptStatsPlayer.manaMax < manaCostIce[3] )
									GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 80 - attentionOffset, 32,32), attentionIcon  ); 
							}else{
						
								GUI.Box (new Rect (0,0,355, 257), "");
						
								GUI.skin = skillInfoStyle;
						
								GUI.contentColor = colorName;
								
								GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Skating Rink");
						
								GUI.contentColor = originalColor;
						
								GUI.skin = hoverSkin;
							
								GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Place a frozen area at the cursor position");
						
								GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 90), "Effect: Slow every creature (including yourself !) walking on it. The creatures have a chance to get frozen, depending on your Will power");
						
								GUI.Label (new Rect (offsetX, ThirdLineSkill + 80, 320, 70), "Duration: Dependent of the [Willpower]");
								
								GUI.contentColor = colorSkillPassif; // cost
								
								GUI.Label (new Rect (offsetX, FourthLineSkill + 80, 320, 70), "Cost: " + manaCostIce[3] + " mana");
								
								if (scriptStatsPlayer.manaMax < manaCostIce[3] )
									GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 80 - attentionOffset, 32,32), attentionIcon  ); 
							
							}							

		
	} else if (hover == "Ice4") {

						// 10 + 340 = 350. The heal text is long in French, so the box is 205 high
						// against 165 in English.
						if (language == 1) {
						
							decalageDebut = 10;
						
							GUI.Box (new Rect (decalageDebut,0,340,205), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Soin");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							// The formula is only part of the displayed string. Nothing here
							// computes the heal amount from the Intelligence stat.
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 315, 90), "Vous rend 5+(Intelligence x5) points de vie");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 315, 90), "Vous rend également 1 point de vie par seconde durant (Intelligence*2) secondes");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							// After two 90-high wrapped labels, the cost sits at FourthLineSkill +
							// 60 = 200 and its icon at 190.
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 60, 320, 70), "Coût: " + manaCostIce[4] + " mana");
							GUI.contentColor = originalColor;
							
							if (scriptStatsPlayer.manaMax < manaCostIce[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
							
							// The English body packs tighter: the second line starts at
							// FirstLineSkill + 20 = 70 instead of on its own row, and the cost is
							// at ThirdLineSkill + 20 = 130.
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,345,165), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Heal");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Heals you for 5 + (Intelligence x5) HP");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill+20, 320, 50), "You'll also recover 1 HP per second during (Intelligence*2) seconds");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 70), "Cost: " + manaCostIce[4] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostIce[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
							
							}
	}

// ---------_________ FOUDRE _________---------

	if (hover == "Thunder0") {
		
						// 25 + 320 = 345, five pixels short of the cursor column.
						if (language == 1) {
							
							decalageDebut = 25;
						
							GUI.Box (new Rect (decalageDebut,0,320,215), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Vortex");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 305, 50), "Sort de téléportation");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 305, 70), "Place un vortex magique sous vos pieds pour 30 secondes");
						
							// The +20 leaves room for the 70-high label above, which can wrap to
							// two lines.
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "Si un vortex existe déja vous serez téléporté sur celui-ci");
						
							GUI.contentColor = colorSkillPassif; // coût
							
							// The cost at FourthLineSkill + 40 = 180 sits below three description
							// rows. The affordability test uses manaCostThunder index 0.
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Coût: " + manaCostThunder[0] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostThunder[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
					
							// English uses a 0 shift with a 345-wide box, so the box matches the
							// French one's right edge within a few pixels.
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,345,215), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Vortex");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Teleportation spell");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "Place a magical vortex under your feet for 30 seconds");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "If a vortex already exists you will be teleported to it");
						
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Cost: " + manaCostThunder[0] + " mana");
							
							if (scriptStatsPlayer.manaMax < manaCostThunder[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
							}
	}else if (hover == "Thunder1") {

						// This French box is 305 high, exactly the group's height. Taller content
						// would be clipped by the group, so this is the limit for any tooltip.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,350,305), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Ô rage ! Ô désespoir !");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 70), "Crée un mini orage à la position de la souris");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 70), "Dégats: électriques, faibles mais périodiques. Dépendent de l'[Intelligence]");
						
							// Each wrapped 70-high label pushes the following row down by an extra
							// 20 to 40 pixels. The offsets here grow to +60 and +100 for that
							// reason.
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 60, 320, 70), "Effet: Peut réduire les résistances, le maximum de vie, les dégats,... de l'ennemi");

							GUI.Label (new Rect (offsetX, FourthLineSkill + 100, 320, 70), "Durée: dépend de la [Volonté]");
							
							GUI.contentColor = colorSkillPassif; // coût
							
							// The cost lands at FifthLineSkill + 100 = 270 with its icon at 260,
							// the lowest cost position in the method. That is why the box needs
							// the full 305.
							GUI.Label (new Rect (offsetX, FifthLineSkill + 100, 320, 90), "Coût: " + manaCostThunder[1] + " mana");
								
							GUI.contentColor = originalColor;
								
							if (scriptStatsPlayer.manaMax < manaCostThunder[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 100 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
						
							// The English lines wrap less, so offsets stop at +60. The cost is at
							// 230 and the box is 263 high.
							GUI.Box (new Rect (0,0,355,263), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Where is my umbrella ?");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 70), "Create a little storm at the mouse position");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 70), "Damages: electric, low but periodic. Rely on [Intelligence]");
						
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 40, 320, 70), "Effect: Can reduce resistances, life's maximum, damages,... of the enemy");

							GUI.Label (new Rect (offsetX, FourthLineSkill + 60, 320, 70), "Duration: rely on [Willpower]");
							
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX, FifthLineSkill + 60, 320, 90), "Cost: " + manaCostThunder[1] + " mana");
								
							GUI.contentColor = originalColor;
								
							// The icon again uses decalageDebut at 0, so x is 140 and y is 230 -
							// 10 = 220.
							if (scriptStatsPlayer.manaMax < manaCostThunder[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
						
						}
		} else if (hover == "Thunder2") {
		
						// Passive: no cost or icon, so manaCostThunder[2] is unused by this
						// method.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,360,270), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Electricité Statique");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Skill passif"); // passif
							
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 70), "Donne une chance, sur prise de dégâts, et dépendamment de votre [Volonté], d'affaiblir un ennemi");
						
							// A 100-high label at FourthLineSkill + 40 = 180 leaves room for up to
							// four wrapped lines in the 270-high box.
							GUI.Label (new Rect (offsetX, FourthLineSkill + 40, 320, 100), "Effet: l'ennemi perd un point dans diverses résistances, puissance, armure,... S'il est à 0 dans une résistance, faible chance de descendre en négatif");
							
						}else{
						
							GUI.Box (new Rect (0,0,360,250), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Static Electricity");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
						
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Skill passif"); // passif
							
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 70), "Gives a chance, on damages taken, and depending on your [Willpower], to weaken an enemy");
						
							GUI.Label (new Rect (offsetX, FourthLineSkill + 40, 320, 100), "Effect: The enemy loses one point on random resistances, damages, armor,... If he's at 0 on a resistance, there's a weak chance to drop in negative");
							
						}

		} else if (hover == "Thunder3") {
		
						// The description has three long labels, the last 90 high at row 150, so
						// the cost is pushed to FifthLineSkill + 80 = 250.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,355,263), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Chute de Tension");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Lance 8 boules d'électricité dans toutes les directions");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 70), "Les projectiles ne sont pas détruits lorsqu'ils touchent un ennemi");
						
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 40, 320, 90), "Tout ennemi touché voit ses résistances au feu, au froid et à l'électricité réduites à -1 (sauf si elles sont déja plus basses)");
							
							GUI.contentColor = colorSkillPassif; // coût
							
							GUI.Label (new Rect (offsetX, FifthLineSkill+80, 320, 90), "Coût: " + manaCostThunder[3] + " mana");
							GUI.contentColor = originalColor;
							// The icon sits at x 140, y 240, inside the 263-high box.
							if (scriptStatsPlayer.manaMax < manaCostThunder[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 80 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
						
							GUI.Box (new Rect (0,0,355,255), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "High Voltage");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Cast 8 thunder bolts in all directions");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 70), "The bolts aren't destroyed when they hit an enemy");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill+20, 320, 90), "Any enemy hit has every of his resistances to fire, ice and electricity reduced to -1 (except if they are already lower)");
							
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX, FifthLineSkill+80, 320, 90), "Cost: " + manaCostThunder[3] + " mana");
							GUI.contentColor = originalColor;
							if (scriptStatsPlayer.manaMax < manaCostThunder[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FifthLineSkill + 80 - attentionOffset, 32,32), attentionIcon  ); 
						
							}

		} else if (hover == "Thunder4") {

						// Summon skill. Stat-based power and life are described only in text, and
						// the cost is at FourthLineSkill + 20 = 160.
						if (language == 1) {
						
							GUI.Box (new Rect (0,0,355,200), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "It's Aliiiiiiiiiiiive !!");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Invoque un lapin maléfique pour combattre à vos côtés");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 70), "Puissance: basée sur votre [Intelligence]");
							
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 90), "Vie: basée sur votre [Volonté]");
							
							GUI.contentColor = colorSkillPassif; // coût
							
							GUI.Label (new Rect (offsetX, FourthLineSkill + 20, 320, 90), "Coût: " + manaCostThunder[4] + " mana");
							GUI.contentColor = originalColor;
							// Index 4 of manaCostThunder. The icon is at x 140, y 150.
							if (scriptStatsPlayer.manaMax < manaCostThunder[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
						
							GUI.Box (new Rect (0,0,355,200), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "It's Aliiiiiiiiiiiive !!");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Invokes an evil bunny to fight on your side");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 70), "Power: based on your [Intelligence]");
							
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 90), "Life: based on your [Will Power]");
							
							GUI.contentColor = colorSkillPassif; // cost
							
							GUI.Label (new Rect (offsetX, FourthLineSkill + 20, 320, 90), "Cost: " + manaCostThunder[4] + " mana");
							GUI.contentColor = originalColor;
							if (scriptStatsPlayer.manaMax < manaCostThunder[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 120, FourthLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						}

	}

// ---------_________ ARC _________---------

	if(hover == "Arc0") {
	
						// Bow skills price in arrows from costArc and use colorFleches. Unlike the
						// spell and energy families, no branch of this family compares the cost
						// with a maximum, so no warning icon is drawn.
						if (language == 1) {
						
							// 95 + 250 = 345 puts the right edge just left of the cursor.
							decalageDebut = 95;
						
							GUI.Box (new Rect (decalageDebut,0,250,150), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Tir simple");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Tire une flèche normale");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 300, 50), "Inflige peu de dégats");

							GUI.contentColor = colorFleches; // coût

							// The singular noun is fixed in the text, whatever value costArc[0]
							// holds.
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 300, 50), "Coût: " + costArc[0] + " flèche");
							
						}else{
						
							// 110 + 230 = 340, the narrowest box, for the shortest English text.
							decalageDebut = 110;
						
							GUI.Box (new Rect (decalageDebut,0,230,150), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Simple shot");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Shoot a simple arrow");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 300, 50), "Inflict few damages");

							GUI.contentColor = colorFleches; // cost

							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 300, 50), "Cost: " + costArc[0] + " arrow");
						
							}

		} else if (hover == "Arc1") {
		
						// Poison arrow: the 70-high effect label pushes the damage row to
						// ThirdLineSkill + 40 = 150 and the cost to FourthLineSkill + 60 = 200.
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,240), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Flèche Empoisonnée");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Tire une flèche trempée dans du poison");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "Effet: L'ennemi touché perd de la vie pendant un temps déterminé par la [Dexterité]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 50), "Dégâts: idem que [Tir Simple] + faibles dégats périodiques");
						
							GUI.contentColor = colorFleches; // coût

							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 60, 320, 50), "Coût: " + costArc[1] + " flèches");
							
						}else{		
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Poisoned Arrow");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Shoot an arrow dipped in poison");
						
							// The English effect label is only 50 high, so later rows use +20 and
							// +40 instead of +40 and +60, and the box is 20 shorter.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Effect: the enemy lose life for a certain time, depending on your [Dexterity]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "Damages: same as [Simple Shot] + low periodic damages");
						
							GUI.contentColor = colorFleches; // cost

							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 50), "Cost: " + costArc[1] + " arrows");						

							}

		} else if (hover == "Arc2") {
		
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,200), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Coup de Canon");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Tire trois flèches à têtes plates");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Effet: assomme brièvement les ennemis, les empechant d'attaquer et de bouger");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "Dégâts: idem à [Tir Simple]");
						
							GUI.contentColor = colorFleches; // coût

							// The plural noun is fixed regardless of the value of costArc[2].
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 20, 320, 50), "Coût: " + costArc[2] + " flèches");							
							
						}else{
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Cannon Shot");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Shoot three flathead arrows");
						
							// Here the English label is the 70-high one, so English offsets run 20
							// below the French ones and its box is 220 high.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "Effect: briefly stunt enemies, preventing them from moving and attacking for a few seconds");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 50), "Damages: same as [Simple Shot]");
						
							GUI.contentColor = colorFleches; // cost

							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 50), "Cost: " + costArc[2] + " arrows");							

							}

		} else if (hover == "Arc3") {
		
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Tir Précis");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Tire une flèche avec précision");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Effet: Ne peut pas être esquivé, ignore l'armure");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Dégâts: Un peu plus importants que [Tir Simple]");
						
							GUI.contentColor = colorFleches; // coût
							
							// Only this bow skill picks the noun from the value. More than 1 gives
							// the plural, and 1, 0 or a negative number give the singular. For
							// example, a cost of 2 reads "2 flèches" and a cost of 1 reads "1
							// flèche".
							if (costArc[3] > 1)
								GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Coût: " + costArc[3] + " flèches");	
							else
								GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Coût: " + costArc[3] + " flèche");	
							}else{
						
							// English uses no shift and a 200-high box. The rows are unshifted
							// except the cost at FourthLineSkill + 20 = 160.
							GUI.Box (new Rect (0,0,350,200), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Precise Shot");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Shoot an arrow with precision");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 50), "Effect: Can't be dodged, ignores armor");
						
							GUI.Label (new Rect (offsetX, ThirdLineSkill, 320, 60), "Damages: A little more than [Simple Shot]");
						
							GUI.contentColor = colorFleches; // cost
							
							// Same plural rule as the French branch, applied to the English nouns.
							if (costArc[3] > 1)
								GUI.Label (new Rect (offsetX, FourthLineSkill+20, 320, 60), "Cost: " + costArc[3] + " arrows");	
							else
								GUI.Label (new Rect (offsetX, FourthLineSkill+20, 320, 60), "Cost: " + costArc[3] + " arrow");	

							}

		} else if (hover == "Arc4") {
		
							// Burst shot: the French damage line gets +20 because the row above
							// can wrap. The cost lands at ThirdLineSkill + 40 = 150.
							if (language == 1) {
						
							GUI.Box (new Rect (0,0,350,185), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Tommy Boy");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Tire une rafale de trois flèches imprécises");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill + 20, 320, 50), "Dégâts: idem à [Tir Simple] pour chaque flèche");
						
							GUI.contentColor = colorFleches; // coût
							
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 40, 320, 60), "Coût: " + costArc[4] + " flèches");
						
						}else{
						
							GUI.Box (new Rect (0,0,350,165), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX, FirstLineHoverSkill, 300, 50), "Tommy Boy");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX, FirstLineSkill, 320, 50), "Shoot three imprecise arrows in a burst");
						
							GUI.Label (new Rect (offsetX, SecondLineSkill, 320, 50), "Damages: each arrow deal the same damages as [Simple Shot]");
						
							GUI.contentColor = colorFleches; // cost
							
							GUI.Label (new Rect (offsetX, ThirdLineSkill + 20, 320, 60), "Cost: " + costArc[4] + " arrows");
						
							}
					
	}

// ---------_________ CAC _________---------

	if (hover == "CacArcher0") {
	
						// Basic melee strike: neither language shows a cost, so
						// energieCostCacArcher[0] is not read by this method.
						if (language == 1) {
							decalageDebut = 25;
						
							GUI.Box (new Rect (decalageDebut, 0,315,205), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Coup Simple");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Donne un coup avec votre arme ou vos poings");
						
							// A 290 by 90 label lets the blocking note wrap to several lines. The
							// damage row therefore drops to ThirdLineSkill + 60 = 170.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 290, 90), "Utiliser une arme de corps à corps vous donne une chance de bloquer les attaques (passif)");
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 60, 300, 50), "Dégâts: élevés");
							
						}else{	
							
							// 38 + 310 = 348. The English note is shorter, so the damage row only
							// needs +40.
							decalageDebut = 38;
						
							GUI.Box (new Rect (decalageDebut,0,310,185), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Simple Strike");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "Gives a blow with your weapon or your fists");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 300, 50), "Using a melee weapon gives you a chance to block attacks (passive)");
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 50), "Damages: high");
							
						}

		} else if (hover == "CacArcher1") {
		
							// Energy-priced skills use colorEnergie and compare against energieMax
							// instead of manaMax.
							if (language == 1) {
							
							decalageDebut = 30;
						
							GUI.Box (new Rect (decalageDebut,0,320,205), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Coup Empoisonné");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 290, 50), "Enduit votre arme de poison avant de frapper");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 290, 70), "Dégâts: identiques à [Coup Simple] + faibles dégats périodiques influencés par la [Dexterité]");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 60, 290, 60), "Coût: " + energieCostCacArcher[1] + " énergie");
							
							// The icon offset is 130, not 120, to clear the longer energy label.
							// With energieMax 10 and a cost of 15, the icon appears at x 20 + 30 +
							// 130 = 180, y 170 - 10 = 160.
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,190), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Poisoned Hit");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Stab the enemy with a poisoned weapon");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "Damages: same as [Simple Strike] + weak periodic damages depending on [Dexterity]");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 60), "Cost: " + energieCostCacArcher[1] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
							
							}

		} else if (hover == "CacArcher2") {
			// The grapple text is short per row, so rows step by +20 and the cost lands at
			// FourthLineSkill + 40 = 180.
			if (language == 1) {
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,360,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Grappin");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Attrapes un ennemi avec un grappin pour l'empêcher de bouger");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Durée: 4 secondes");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "Immobilise également le joueur pendant ce laps de temps");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Coût: " + energieCostCacArcher[2] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[2] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, FourthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,220), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Grappling Iron");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Grab an enemy with a grappling iron to prevent it from moving");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Duration: 4 seconds");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 50), "Also immobilizes the player during this period");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill + 40, 320, 60), "Cost: " + energieCostCacArcher[2] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[2] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, FourthLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
								
							}
		} else if (hover == "CacArcher3") {
		
							// Unlike other branches, the body skin is set before the content
							// colour is reset. The subtitle under the title is therefore drawn in
							// hoverSkin but still in colorName. Body rows begin at ThirdLineSkill
							// = 110 because the subtitle takes the first row.
							if (language == 1) {
			
							decalageDebut = 10;
						
							GUI.Box (new Rect (decalageDebut,0,350,263), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Sharpnado");
							
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "(Pas de requins impliqués !)");
						
							GUI.contentColor = originalColor;
						
							// Sets the same skin a second time; the text from here on draws as if
							// it were set once.
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 320, 50), "Frappe tout autour de vous");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill, 320, 50), "Dégâts: plus faibles que [Coup Simple] car la [Dexterité] n'intervient pas");
						
							GUI.Label (new Rect (offsetX+decalageDebut, FifthLineSkill + 20, 320, 70), "Effet: étourdit les ennemis, les empechant de bouger et d'attaquer pour quelques secondes");
							
							GUI.contentColor = colorEnergie; // coût
							
							// The cost at SixthLineSkill + 60 = 260 is the only use of the sixth
							// row. Its icon at 250 stays inside the 263-high box.
							GUI.Label (new Rect (offsetX+decalageDebut, SixthLineSkill + 60, 320, 60), "Coût: " + energieCostCacArcher[3] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, SixthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
							
							// English follows the same title-then-subtitle colouring. Its body
							// starts at FirstLineSkill + 20 = 70 instead of row 110, yet the cost
							// keeps the same y of 260.
							decalageDebut = 7;
						
							GUI.Box (new Rect (decalageDebut,0,350,263), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Sharpnado");
							
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 300, 50), "(No sharks involved !)");
						
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill + 20, 320, 50), "You strike all around you");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill+20, 320, 50), "Damages: weaker than [Simple Strike] because [Dexterity] isn't used");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 70), "Effect: stun enemies, preventing them from moving and attacking for a few seconds");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, SixthLineSkill + 60, 320, 60), "Cost: " + energieCostCacArcher[3] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, SixthLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
								
							}
		} else if (hover == "CacArcher4") {
		
							if (language == 1) {
							
							decalageDebut = 10;
						
							GUI.Box (new Rect (decalageDebut,0,330,175), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Lancer de Poignards");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Lance trois poignards imprécis");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Dégâts: identiques à [Coup Simple]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 320, 50), "Portée: dépend de la [Force]");
							
							GUI.contentColor = colorEnergie; // coût
							
							// Each description fits on one row, so the cost uses FourthLineSkill =
							// 140 with no extra offset, and the icon goes at 130.
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill, 320, 60), "Coût: " + energieCostCacArcher[4] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, FourthLineSkill - attentionOffset, 32,32), attentionIcon  ); 
						}else{
							
							// 40 + 315 = 355; the French box is 10 + 330 = 340.
							decalageDebut = 40;
						
							GUI.Box (new Rect (decalageDebut,0,315,175), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Throwing Knives");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Launches three imprecise knives");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 50), "Damages: same as [Simple Strike]");
						
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill, 320, 50), "Range: rely on [Strength]");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, FourthLineSkill, 320, 60), "Cost: " + energieCostCacArcher[4] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostCacArcher[4] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, FourthLineSkill - attentionOffset, 32,32), attentionIcon  ); 
							
							}
					
	}

// ---------_________ AVENTURIER _________---------

	if (hover == "Survie0") {
	
						// Survival skills read from energieCostSurvie and use the same energy
						// colour and icon rules as the melee family.
						if (language == 1) {
							decalageDebut = 10;
						
							GUI.Box (new Rect (decalageDebut,0,330,170), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Feu de camp");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Construit un feu de camp s'il y a de la place");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Le feu permet de cuire des aliments");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Coût: " + energieCostSurvie[0] + " énergie");
							
							// For example, with a shift of 10 the icon goes to x 20 + 10 + 130 =
							// 160, y 130 - 10 = 120.
							if (scriptStatsPlayer.energieMax < energieCostSurvie[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{
							
							decalageDebut = 20;
						
							GUI.Box (new Rect (decalageDebut,0,325,150), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Campfire");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Create a fire if there's enough space");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "The fire allows you to cook food");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Cost: " + energieCostSurvie[0] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[0] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						
							}

		} else if (hover == "Survie1") {
		
						if (language == 1) {
							
							// Both languages share the 105 shift and the 245-wide box, ending at
							// 350, because their texts are similarly short.
							decalageDebut = 105;
						
							GUI.Box (new Rect (decalageDebut,0,245,150), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Premiers Secours");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Soin très superficiel");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Régénère 3 points de vie");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Coût: " + energieCostSurvie[1] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
						}else{
							
							decalageDebut = 105;
						
							GUI.Box (new Rect (decalageDebut,0,245,150), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "First Aid");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Superficial treatment");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill + 20, 320, 50), "Regenerates 3 HP");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Cost: " + energieCostSurvie[1] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[1] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
							
							}

		} else if (hover == "Survie2") {
		
						if (language == 1){
						
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,190), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Piège à Loup");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Pose un piège qui s'enclenchera au passage d'un ennemi");
						
							// The French trap effect is squeezed into a 50-high label, so the cost
							// needs only +40. The English one gets 70 height, pushing its cost to
							// ThirdLineSkill + 60 = 170.
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill+20, 320, 50), "Un ennemi pris au piège sera immobilisé durant 4 secondes et restera ralenti à vie");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 60), "Coût: " + energieCostSurvie[2] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[2] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
						}else{	
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,355,210), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Wolf Trap");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Sets a trap that will trigger on enemy's passage");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill+20, 320, 70), "An enemy trapped will be immobilized for 4 seconds and will remain slowed down for life");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 60, 320, 60), "Cost: " + energieCostSurvie[2] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[2] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 60 - attentionOffset, 32,32), attentionIcon  ); 
							
							}
		} else if (hover == "Survie3") {
		
						if (language == 1) {
							
							decalageDebut = 0;
						
							GUI.Box (new Rect (decalageDebut,0,350,165), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Dérobade");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							// Long sentence in a 50-high label, followed by a +20 row and the cost
							// at ThirdLineSkill + 20 = 130.
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 50), "Saute à la position du curseur et guérit de tout effet affectant le déplacement");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill+20, 320, 50), "Distance du saut: dépend de l'[Agilité]");
							
							GUI.contentColor = colorEnergie; // coût
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 20, 320, 60), "Coût: " + energieCostSurvie[3] + " énergie");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 20 - attentionOffset, 32,32), attentionIcon  ); 
							
						}else{	
							
							// English wraps its first line in a 70-high label. Every row below it
							// shifts down by an extra 20 compared with French, and the box is 190
							// high.
							decalageDebut = 30;
						
							GUI.Box (new Rect (decalageDebut,0,335,190), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Evasion");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 70), "Jump on the cursor position and free yourself from all movement-impairing effect");
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill+40, 320, 50), "Jump distance: depends on [Agility]");
							
							GUI.contentColor = colorEnergie; // cost
							
							GUI.Label (new Rect (offsetX+decalageDebut, ThirdLineSkill + 40, 320, 60), "Cost: " + energieCostSurvie[3] + " energy");
							
							if (scriptStatsPlayer.energieMax < energieCostSurvie[3] )
								GUI.DrawTexture( new Rect (offsetX+decalageDebut + 130, ThirdLineSkill + 40 - attentionOffset, 32,32), attentionIcon  ); 
							
							}

		} else if (hover == "Survie4") {
		
							// Passive: no cost row and no icon, so energieCostSurvie[4] is not
							// read here.
							if (language == 1) {
							decalageDebut = 0;
						
						
							GUI.Box (new Rect (decalageDebut,0,360,155), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Roublard");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							// Passive tag in the shared passive colour. The next reset returns the
							// description to the caller's colour.
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 60), "Aptitude passive");
						
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "Vous trouvez plus d'or dans les coffres et les marchands vous proposent de meilleurs prix");
						}else{
						
							// 15 + 330 = 345. Only two body rows, so this is one of the shortest
							// boxes at 140 high.
							decalageDebut = 15;
						
						
							GUI.Box (new Rect (decalageDebut,0,330,140), "");
						
							GUI.skin = skillInfoStyle;
						
							GUI.contentColor = colorName;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineHoverSkill, 300, 50), "Dodger");
						
							GUI.contentColor = originalColor;
						
							GUI.skin = hoverSkin;
							
							GUI.contentColor = colorSkillPassif;
							
							GUI.Label (new Rect (offsetX+decalageDebut, FirstLineSkill, 320, 60), "Passive skill");
						
							GUI.contentColor = originalColor;
						
							GUI.Label (new Rect (offsetX+decalageDebut, SecondLineSkill, 320, 70), "You can find more gold in chests and merchants offer you better prices");
						}
	
	}

// Closes the group opened before the first family check. It runs for every hover value, matched or
// not, so BeginGroup and EndGroup always stay paired.
GUI.EndGroup();

// Undoes whichever colour the last branch left set, such as a cost or tag colour. GUI.skin is not
// restored, so a matched branch leaves hoverSkin active for any drawing that follows.
GUI.contentColor = originalColor;

}
}
