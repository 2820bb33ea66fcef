/*
 * Builds a layered character sprite from separate quads (head, body, hat, armour, weapon, with
 * idle, walk and attack copies) by swapping their textures and adjusting local position and scale
 * for each facing direction. Look(direction) does the work: with nothing equipped it takes one
 * texture per direction from the plain arrays, and with an item equipped it shows one cell of an
 * atlas by setting UV scale and offset. Start picks a random head for objects that also carry a
 * PNJ component. The equip indices and the layering flags are only read inside Look, so set them
 * before calling it. Update fades a tint on the "CorpsPieces" children back to white.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CorpsPieces : MonoBehaviour
{
	[HideInInspector]
	public bool multiplayer;

	public GameObject teteGO;

	public GameObject corpsGO;

	public GameObject teteWalkGO;

	public GameObject corpsWalkGO;

	public GameObject chapeauGO;

	public GameObject armureGO;

	public GameObject armeGO;

	public GameObject armureWalkGO;

	public GameObject armeWalkGO;

	public GameObject armeAtkGO;

	public Texture2D[] teteTextures;

	public Texture2D[] teteWalkTextures;

	public Texture2D[] corpsTextures;

	public Texture2D[] corpsWalkTextures;

	public Texture2D[] armureTextures;

	public Texture2D[] armureWalkTextures;

	public Texture2D[] armeTextures;

	public Texture2D[] armeWalkTextures;

	public Texture2D[] armeAtkTextures;

	public Texture2D[] chapeauTextures;

	public Texture2D[] chapeauNewTextures;

	public Texture2D[] armureNewTextures;

	public Texture2D[] armeNewTextures;

	public Texture2D[] chapeauMultiTextures;

	public Texture2D[] armureMultiTextures;

	[HideInInspector]
	public int chapeauEquip;

	[HideInInspector]
	public int armureEquip;

	public int armeEquip;

	/// <summary>
	/// Last direction passed to Look, stored once the redraw has finished.
	/// </summary>
	[HideInInspector]
	public int directionLook;

	/// <summary>
	/// The four layering flags below are only read by Look, which uses them to pick the local Y
	/// heights of weapon and armour.
	/// </summary>
	[HideInInspector]
	public bool armeUpAvantPlan;

	[HideInInspector]
	public bool armeDownAvantPlan;

	[HideInInspector]
	public bool armureAvantPlanUp;

	[HideInInspector]
	public bool armureAvantPlanDown;

	[HideInInspector]
	public bool armeDevantTete;

	/// <summary>
	/// Which head set is used: teteTextures holds four frames per head, one per direction. It stays
	/// 0 unless Start picks a head.
	/// </summary>
	private int teteChoisie;

	/// <summary>
	/// -1 means nothing is equipped. Look then uses the per-direction arrays instead of the atlas
	/// arrays indexed by these values.
	/// </summary>
	public CorpsPieces()
	{
		chapeauEquip = -1;
		armureEquip = -1;
		armeEquip = -1;
	}

	public virtual void Start()
	{
		if ((bool)GetComponent(typeof(PNJ)))
		{
			// Integer division drops leftover frames, so 10 textures give 2 heads. Random.Range on
			// ints excludes its maximum, so teteChoisie ends up 0 or 1.
			int headCount = teteTextures.Length / 4;
			teteChoisie = UnityEngine.Random.Range(0, headCount);
		}
	}

	public virtual void Update()
	{
		// Only the head colour is tested. While it is not white, every child renderer is faded,
		// including children whose colour is already white.
		if (teteGO.renderer.material.color != new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue))
		{
			// The transform enumerator yields untyped objects, so each one is coerced to Transform
			// before use.
			for (IEnumerator enumerator = transform.Find("CorpsPieces").GetEnumerator(); enumerator.MoveNext(); )
			{
				object current = enumerator.Current;
				if (!(current is Transform))
				{
					current = RuntimeServices.Coerce(current, typeof(Transform));
				}
				Transform child = (Transform)current;
				if ((bool)child.renderer)
				{
					// Moves the colour toward white by 3*deltaTime of the remaining gap. At 60 fps
					// t is 0.05, so each frame closes 5% of what is left.
					child.renderer.material.color = Color.Lerp(child.renderer.material.color, new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue), 3f * Time.deltaTime);
					UnityRuntimeServices.Update(enumerator, child);
				}
			}
		}
	}

	public virtual void Look(int direction)
	{
		// Frame index is head*4+direction. For example, head 2 facing 1 uses teteTextures[9].
		teteGO.renderer.material.mainTexture = teteTextures[teteChoisie * 4 + direction];
		corpsGO.renderer.material.mainTexture = corpsTextures[direction];
		// An unequipped hat resets scale and offset to the full texture. This is needed because
		// the equipped branch leaves them set to an atlas cell.
		if (chapeauEquip == -1)
		{
			chapeauGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			chapeauGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			chapeauGO.renderer.material.mainTexture = chapeauTextures[direction];
		}
		else
		{
			if (multiplayer)
			{
				chapeauGO.renderer.material.mainTexture = chapeauMultiTextures[chapeauEquip];
			}
			else
			{
				chapeauGO.renderer.material.mainTexture = chapeauNewTextures[chapeauEquip];
			}
			// The atlas has columns 0.2 wide, and the direction picks the column: 0→0.2, 3→0.4,
			// 1→0.6, 2→0.8. The column at offset 0 is never used here.
			chapeauGO.renderer.material.mainTextureScale = new Vector2(0.2f, 0.5f);
			if (direction == 0)
			{
				SetTextureOffsetX(chapeauGO, 0.2f);
			}
			else if (direction == 3)
			{
				SetTextureOffsetX(chapeauGO, 0.4f);
			}
			else if (direction == 1)
			{
				SetTextureOffsetX(chapeauGO, 0.6f);
			}
			else if (direction == 2)
			{
				SetTextureOffsetX(chapeauGO, 0.8f);
			}
		}
		if (armureEquip == -1)
		{
			armureGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			armureGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			armureWalkGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			armureWalkGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			armureGO.renderer.material.mainTexture = armureTextures[direction];
			// Unity's bool test on a texture is false for an empty slot, so the walk quad falls
			// back to the idle frame.
			if ((bool)armureWalkTextures[direction])
			{
				armureWalkGO.renderer.material.mainTexture = armureWalkTextures[direction];
			}
			else
			{
				armureWalkGO.renderer.material.mainTexture = armureTextures[direction];
			}
		}
		else
		{
			if (multiplayer)
			{
				armureGO.renderer.material.mainTexture = armureMultiTextures[armureEquip];
				armureWalkGO.renderer.material.mainTexture = armureMultiTextures[armureEquip];
			}
			else
			{
				armureGO.renderer.material.mainTexture = armureNewTextures[armureEquip];
				armureWalkGO.renderer.material.mainTexture = armureNewTextures[armureEquip];
			}
			// The armour atlas has cells 0.2 by 0.25. The idle row starts at v=0.5 and the walk
			// row at v=0.25, and the columns match the hat's direction order.
			armureGO.renderer.material.mainTextureScale = new Vector2(0.2f, 0.25f);
			armureWalkGO.renderer.material.mainTextureScale = new Vector2(0.2f, 0.25f);
			SetTextureOffsetY(armureGO, 0.5f);
			SetTextureOffsetY(armureWalkGO, 0.25f);
			if (direction == 0)
			{
				SetTextureOffsetX(armureGO, 0.2f);
				SetTextureOffsetX(armureWalkGO, 0.2f);
			}
			else if (direction == 3)
			{
				SetTextureOffsetX(armureGO, 0.4f);
				SetTextureOffsetX(armureWalkGO, 0.4f);
			}
			else if (direction == 1)
			{
				SetTextureOffsetX(armureGO, 0.6f);
				SetTextureOffsetX(armureWalkGO, 0.6f);
			}
			else if (direction == 2)
			{
				SetTextureOffsetX(armureGO, 0.8f);
				SetTextureOffsetX(armureWalkGO, 0.8f);
			}
		}
		// The plain weapon only sets Z scale here. X scale (±2) is set later by the direction
		// branch, which mirrors it for directions 0 and 1.
		if (armeEquip == -1)
		{
			SetLocalScaleZ(armeGO, 2f);
			SetLocalScaleZ(armeWalkGO, 2f);
			SetLocalScaleZ(armeAtkGO, 2f);
			armeGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			armeWalkGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			armeAtkGO.renderer.material.mainTextureScale = new Vector2(1f, 1f);
			armeGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			armeWalkGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			armeAtkGO.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			armeGO.renderer.material.mainTexture = armeTextures[direction];
			armeAtkGO.renderer.material.mainTexture = armeAtkTextures[direction];
			if ((bool)armeWalkTextures[direction])
			{
				armeWalkGO.renderer.material.mainTexture = armeWalkTextures[direction];
			}
			else
			{
				armeWalkGO.renderer.material.mainTexture = armeTextures[direction];
			}
		}
		else
		{
			armeGO.renderer.material.mainTexture = armeNewTextures[armeEquip];
			armeAtkGO.renderer.material.mainTexture = armeNewTextures[armeEquip];
			armeWalkGO.renderer.material.mainTexture = armeNewTextures[armeEquip];
			// The weapon atlas has cells 0.1875 wide and 0.3 tall, with rows for idle (0.7), walk
			// (0.4) and attack (0.1). The columns step by 0.1875: direction 0→0, 3→0.1875,
			// 1→0.375, 2→0.5625.
			armeGO.renderer.material.mainTextureScale = new Vector2(0.1875f, 0.3f);
			armeWalkGO.renderer.material.mainTextureScale = new Vector2(0.1875f, 0.3f);
			armeAtkGO.renderer.material.mainTextureScale = new Vector2(0.1875f, 0.3f);
			SetTextureOffsetY(armeGO, 0.7f);
			SetTextureOffsetY(armeWalkGO, 0.4f);
			SetTextureOffsetY(armeAtkGO, 0.1f);
			// Fixed scale for the atlas weapon. The direction branch below only flips X when
			// armeEquip is -1, so this weapon is never mirrored.
			armeGO.transform.localScale = new Vector3(3f, 1f, 3f);
			armeWalkGO.transform.localScale = new Vector3(3f, 1f, 3f);
			armeAtkGO.transform.localScale = new Vector3(3f, 1f, 3f);
			if (direction == 0)
			{
				SetTextureOffsetX(armeGO, 0f);
				SetTextureOffsetX(armeAtkGO, 0f);
				SetTextureOffsetX(armeWalkGO, 0f);
			}
			else if (direction == 3)
			{
				SetTextureOffsetX(armeGO, 0.1875f);
				SetTextureOffsetX(armeAtkGO, 0.1875f);
				SetTextureOffsetX(armeWalkGO, 0.1875f);
			}
			else if (direction == 1)
			{
				SetTextureOffsetX(armeGO, 0.375f);
				SetTextureOffsetX(armeAtkGO, 0.375f);
				SetTextureOffsetX(armeWalkGO, 0.375f);
			}
			else if (direction == 2)
			{
				SetTextureOffsetX(armeGO, 0.5625f);
				SetTextureOffsetX(armeAtkGO, 0.5625f);
				SetTextureOffsetX(armeWalkGO, 0.5625f);
			}
		}
		// Same head index as above. An empty walk frame falls back to the idle head.
		if ((bool)teteWalkTextures[teteChoisie * 4 + direction])
		{
			teteWalkGO.renderer.material.mainTexture = teteWalkTextures[teteChoisie * 4 + direction];
		}
		else
		{
			teteWalkGO.renderer.material.mainTexture = teteTextures[teteChoisie * 4 + direction];
		}
		if ((bool)corpsWalkTextures[direction])
		{
			corpsWalkGO.renderer.material.mainTexture = corpsWalkTextures[direction];
		}
		else
		{
			corpsWalkGO.renderer.material.mainTexture = corpsTextures[direction];
		}
		// Armour starts at height 0.01. The foreground flags below may raise it to 0.05.
		SetLocalPositionY(armureGO, 0.01f);
		SetLocalPositionY(armureWalkGO, 0.01f);
		// Directions 0 and 1 shift the body and armour to x=-1.25 and mirror the plain weapon.
		// Directions 2 and 3 keep x=0.
		if (direction == 0 || direction == 1)
		{
			SetLocalPositionX(armureGO, -1.25f);
			SetLocalPositionX(armureWalkGO, -1.25f);
			SetLocalPositionX(corpsGO, -1.25f);
			SetLocalPositionX(corpsWalkGO, -1.25f);
			if (armeEquip == -1)
			{
				SetLocalScaleX(armeGO, -2f);
				SetLocalScaleX(armeWalkGO, -2f);
				SetLocalScaleX(armeAtkGO, -2f);
			}
			// Direction 0 flips the hat with scale -1 at x=0. Direction 1 keeps it unflipped but
			// moves it to x=-1.26, next to the shifted body.
			if (direction == 0)
			{
				SetLocalScaleX(chapeauGO, -1f);
				SetLocalPositionX(chapeauGO, 0f);
				// When the weapon is in front with armeDevantTete unset, idle and walk go up to
				// 0.21 but the attack quad stays at -0.01.
				if (armeUpAvantPlan)
				{
					if (armeDevantTete)
					{
						SetLocalPositionY(armeGO, 0.26f);
						SetLocalPositionY(armeWalkGO, 0.26f);
						SetLocalPositionY(armeAtkGO, 0.26f);
					}
					else
					{
						SetLocalPositionY(armeGO, 0.21f);
						SetLocalPositionY(armeWalkGO, 0.21f);
						SetLocalPositionY(armeAtkGO, -0.01f);
					}
				}
				else
				{
					SetLocalPositionY(armeGO, -0.01f);
					SetLocalPositionY(armeWalkGO, -0.01f);
					SetLocalPositionY(armeAtkGO, -0.01f);
				}
				// armureAvantPlanUp only applies to direction 0.
				if (armureAvantPlanUp)
				{
					SetLocalPositionY(armureGO, 0.05f);
					SetLocalPositionY(armureWalkGO, 0.05f);
				}
			}
			else
			{
				// Direction 1 always uses the raised weapon heights and ignores armeUpAvantPlan.
				SetLocalScaleX(chapeauGO, 1f);
				SetLocalPositionX(chapeauGO, -1.26f);
				if (armeDevantTete)
				{
					SetLocalPositionY(armeGO, 0.06f);
					SetLocalPositionY(armeWalkGO, 0.06f);
					SetLocalPositionY(armeAtkGO, 0.06f);
				}
				else
				{
					SetLocalPositionY(armeGO, 0.033f);
					SetLocalPositionY(armeWalkGO, 0.033f);
					SetLocalPositionY(armeAtkGO, 0.06f);
				}
			}
		}
		else
		{
			SetLocalPositionX(armureGO, 0f);
			SetLocalPositionX(armureWalkGO, 0f);
			SetLocalPositionX(corpsGO, 0f);
			SetLocalPositionX(corpsWalkGO, 0f);
			if (armeEquip == -1)
			{
				SetLocalScaleX(armeGO, 2f);
				SetLocalScaleX(armeWalkGO, 2f);
				SetLocalScaleX(armeAtkGO, 2f);
			}
			SetLocalScaleX(chapeauGO, 1f);
			SetLocalPositionX(chapeauGO, 0f);
			// Direction 2 always takes the raised branch. Direction 3 needs armeDownAvantPlan for
			// it.
			if (armeDownAvantPlan || direction == 2)
			{
				if (armeDevantTete)
				{
					SetLocalPositionY(armeGO, 0.06f);
					SetLocalPositionY(armeWalkGO, 0.06f);
					SetLocalPositionY(armeAtkGO, 0.06f);
				}
				else
				{
					SetLocalPositionY(armeGO, 0.033f);
					SetLocalPositionY(armeWalkGO, 0.033f);
					SetLocalPositionY(armeAtkGO, 0.06f);
				}
			}
			else
			{
				SetLocalPositionY(armeGO, -0.01f);
				SetLocalPositionY(armeWalkGO, -0.01f);
				SetLocalPositionY(armeAtkGO, -0.01f);
			}
			// armureAvantPlanDown raises the armour only for direction 3.
			if (armureAvantPlanDown && direction != 2)
			{
				SetLocalPositionY(armureGO, 0.05f);
				SetLocalPositionY(armureWalkGO, 0.05f);
			}
		}
		directionLook = direction;
	}

	/// <summary>
	/// mainTextureOffset returns a Vector2 copy, so the value must be read, changed and assigned
	/// back. The other helpers below do the same for positions and scales.
	/// </summary>
	private static void SetTextureOffsetX(GameObject target, float value)
	{
		Vector2 offset = target.renderer.material.mainTextureOffset;
		offset.x = value;
		target.renderer.material.mainTextureOffset = offset;
	}

	private static void SetTextureOffsetY(GameObject target, float value)
	{
		Vector2 offset = target.renderer.material.mainTextureOffset;
		offset.y = value;
		target.renderer.material.mainTextureOffset = offset;
	}

	private static void SetLocalPositionX(GameObject target, float value)
	{
		Vector3 position = target.transform.localPosition;
		position.x = value;
		target.transform.localPosition = position;
	}

	private static void SetLocalPositionY(GameObject target, float value)
	{
		Vector3 position = target.transform.localPosition;
		position.y = value;
		target.transform.localPosition = position;
	}

	private static void SetLocalScaleX(GameObject target, float value)
	{
		Vector3 scale = target.transform.localScale;
		scale.x = value;
		target.transform.localScale = scale;
	}

	private static void SetLocalScaleZ(GameObject target, float value)
	{
		Vector3 scale = target.transform.localScale;
		scale.z = value;
		target.transform.localScale = scale;
	}

	/// <summary>
	/// Copies the hat texture into the player's stats when disp is true and a hat is equipped,
	/// taking it from the multiplayer or single-player set. Otherwise it clears the texture to
	/// null. Objects without StatsPlayer are left untouched.
	/// </summary>
	public virtual void ChapeauChanged(bool disp)
	{
		if (!GetComponent(typeof(StatsPlayer)))
		{
			return;
		}
		// The hat texture is chosen with the same multiplayer test that Look uses.
		if (disp && chapeauEquip != -1)
		{
			if (multiplayer)
			{
				((StatsPlayer)GetComponent(typeof(StatsPlayer))).chapeauJoueur = chapeauMultiTextures[chapeauEquip];
			}
			else
			{
				((StatsPlayer)GetComponent(typeof(StatsPlayer))).chapeauJoueur = chapeauNewTextures[chapeauEquip];
			}
		}
		else
		{
			((StatsPlayer)GetComponent(typeof(StatsPlayer))).chapeauJoueur = null;
		}
	}

	/// <summary>
	/// args is not read. The method switches Look to the multiplayer hat and armour atlases, then
	/// redraws facing direction 3.
	/// </summary>
	public virtual void Multiplayer(int[] args)
	{
		multiplayer = true;
		Look(3);
	}

	public virtual void Main()
	{
	}
}
