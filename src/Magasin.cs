/*
 * A shop item shown in the world: it displays the item's image, works out a price from the item
 * data, and opens the inventory shop when it is clicked near the player. Start waits briefly, sets
 * the texture, records the starting z and runs Initialize. Initialize caches the player's
 * components and computes the price. After a random delay, Start enables bouncing, during which
 * Update keeps starting Mouvement coroutines that nudge z down when at or above the start and up
 * when below. Hovering changes the cursor and brightens the material like the lever does.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Magasin : MonoBehaviour
{
	private Switches Switches;

	private CurseurSouris Curseur;

	private StatsPlayer scriptStatsPlayer;

	private Inventory Inventaire;

	private InfoItem InfoItem;

	private GameObject player;

	public string item;

	public int quantity = -1;

	public bool prixFixe;

	/// <summary>
	/// When prixFixe is false this is added to the market value before the markup; when it is true
	/// it is the whole price.
	/// </summary>
	public int differenceWithRealPrice;

	private int price;

	private float prixRoublard;

	public bool bounce;

	public Vector2 vitesseForceBounce = new Vector2(0.2f, 0.06f);

	private float positionInit;

	private bool movmentStarted;

	public virtual IEnumerator Start()
	{
		// The Player-tagged object is looked up only after this short wait.
		yield return new WaitForSeconds(0.1f);
		this.renderer.material.mainTexture = (Texture)((InfoItem)GameObject.FindGameObjectWithTag("Player").GetComponent("InfoItem")).GetInfo(this.item, "Image");
		this.positionInit = this.transform.position.z;
		this.StartCoroutine(this.Initialize());
		// A random delay so that several items start bouncing at different times.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.2f));
		this.movmentStarted = true;
	}

	public virtual IEnumerator Initialize()
	{
		yield return new WaitForSeconds(0.1f);
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.Curseur = (CurseurSouris)this.player.GetComponent(typeof(CurseurSouris));
		this.Switches = (Switches)this.player.GetComponent("Switches");
		this.Inventaire = (Inventory)this.player.GetComponent(typeof(Inventory));
		this.scriptStatsPlayer = (StatsPlayer)this.player.GetComponent(typeof(StatsPlayer));
		this.InfoItem = (InfoItem)this.player.GetComponent("InfoItem");
		if (!(this.prixFixe))
		{
			// Worked example: market value 30 plus a difference of 6 gives 36, and integer
			// division adds 36/3 = 12, for a price of 48.
			this.price = Convert.ToInt32(this.InfoItem.GetInfo(this.item, "Valeur marchande"));
			this.price += this.differenceWithRealPrice;
			this.price += this.price / 3;
		}
		else
		{
			this.price = this.differenceWithRealPrice;
		}
		// A fixed price set to a negative amount, or a large negative difference, ends up at 0.
		if (this.price < 0)
		{
			this.price = 0;
		}
	}

	public virtual void Update()
	{
		if (this.bounce)
		{
			// A new Mouvement is started each frame while bouncing, and each one applies its step
			// vitesseForceBounce.x seconds later, so many steps are pending at once.
			if (this.transform.position.z >= this.positionInit && this.movmentStarted)
			{
				this.StartCoroutine(this.Mouvement(true));
			}
			else if (this.movmentStarted)
			{
				this.StartCoroutine(this.Mouvement(false));
			}
		}
		this.Surbrillance();
	}

	public void OnMouseDown()
	{
		float distance = Vector3.Distance(this.transform.position, this.player.transform.position);
		// The shop opens only within 30 units, with no Conditions component, and when no other
		// container is open.
		if ((distance <= 30) && (((Conditions)this.GetComponent(typeof(Conditions))) == null) && (this.Inventaire.contenerOpened == this.gameObject || this.Inventaire.contenerOpened == null))
		{
			// With this skill, the price is cut by 20% but not below market value. For example, 48
			// becomes 38.4, which floors to 38, while a price of 13 on a value of 10 becomes 10.4,
			// which floors to 10.
			if (((Skills)this.player.GetComponent(typeof(Skills))).survieSkills[4])
			{
				this.prixRoublard = price - (price / 100f) * 20;
				if (this.prixRoublard < Convert.ToSingle(this.InfoItem.GetInfo(item, "Valeur marchande")))
				{
					this.prixRoublard = Convert.ToSingle(this.InfoItem.GetInfo(this.item, "Valeur marchande"));
				}
				this.Inventaire.OpenShop(this.item, Mathf.FloorToInt(prixRoublard));
			}
			else
			{
				this.Inventaire.OpenShop(this.item, this.price);
			}
			this.Curseur.Change(-1);
		}
	}

	public void OnMouseOver()
	{
		// Hovering before Initialize has run starts it again, because player is still null.
		if ((this.player == null))
		{
			this.StartCoroutine(this.Initialize());
		}
		else
		{
			float distance = Vector3.Distance(this.transform.position, this.player.transform.position);
			if ((distance <= 30))
			{
				this.Curseur.Change(7);
			}
			else
			{
				this.Curseur.Change(-1);
			}
		}
	}

	public void OnMouseExit()
	{
		this.Curseur.Change(-1);
	}

	public virtual void Surbrillance()
	{
		if (!(Camera.main))
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		var hit = default(RaycastHit);
		if ((Physics.Raycast(ray, out hit, 1000)) && (PlayerPrefs.GetInt("Surbrillance", 1) == 1) && (hit.collider.gameObject == this.gameObject))
		{
			this.changeSurbrillance(1.5f);
		}
		if (Input.GetKey(KeyCode.F1))
		{
			this.changeSurbrillance(1.5f);
		}
		else if (this.renderer.material.color.r != 1)
		{
			// Keeps the highlight while the cursor stays on the item, as in the lever.
			if ((Physics.Raycast(ray, out hit, 1000)) && (hit.collider.gameObject == this.gameObject))
			{
				return;
			}
			this.changeSurbrillance(1);
		}
	}

	public virtual void changeSurbrillance(float valeur)
	{
		if ((this.GetComponent(typeof(Renderer)) as Renderer))
		{
			Color color = this.renderer.material.color;
			color.r = valeur;
			this.renderer.material.color = color;
			Color color2 = this.renderer.material.color;
			color2.g = valeur;
			this.renderer.material.color = color2;
			Color color3 = this.renderer.material.color;
			color3.b = valeur;
			this.renderer.material.color = color3;
		}
	}

	/// <summary>
	/// reinit true moves the item down by vitesseForceBounce.y and false moves it up, both after
	/// waiting vitesseForceBounce.x seconds.
	/// </summary>
	public virtual IEnumerator Mouvement(bool reinit)
	{
		yield return new WaitForSeconds(this.vitesseForceBounce.x);
		if (!(reinit))
		{
			float z = this.transform.position.z + this.vitesseForceBounce.y;
			Vector3 position = this.transform.position;
			position.z = z;
			this.transform.position = position;
		}
		else
		{
			float z2 = this.transform.position.z - this.vitesseForceBounce.y;
			Vector3 position2 = this.transform.position;
			position2.z = z2;
			this.transform.position = position2;
		}
	}
}
