/*
 * A lever that, when used, sends "ActiveByLever" to linked objects or puts an item into linked
 * containers, flips the active state of other objects, swaps its own material and plays a sound.
 * It can be activated in three ways. The player presses the action key while an "ActionField"
 * collider overlaps it, the player walks into it when surPassage is set, or a projectile hits it
 * when surProjectileRecu is set. The trigger callbacks set playerInTrigger and cache the input
 * component, and Update polls both each frame. Update also brightens the renderer while the cursor
 * is on the lever or F1 is held.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts Triés/Objets/Levier")]
public class Levier : MonoBehaviour
{
	/// <summary>
	/// Captured from the renderer in Start; ChangeState toggles between this and state1.
	/// </summary>
	private Material state0;

	public Material state1;

	public bool activated;

	/// <summary>
	/// With no itemToAddInChest, the first activation blocks the lever; with an item, it blocks
	/// only once a container accepts the item.
	/// </summary>
	public bool blockOnceActivate;

	public bool surProjectileRecu;

	public bool surPassage;

	[HideInInspector]
	public bool blocked;

	public GameObject linkedObject;

	public GameObject[] linkedObjects;

	public GameObject[] objectsToEnableDisable;

	public string itemToAddInChest;

	private bool playerInTrigger;

	/// <summary>
	/// Resolved at runtime; element 4 of its isInputDown is polled as the use key.
	/// </summary>
	private dynamic InputC;

	public AudioClip sound;

	public virtual void Start()
	{
		this.state0 = this.renderer.material;
		if (this.activated)
		{
			this.ChangeState();
		}
	}

	public virtual void Update()
	{
		if (this.playerInTrigger)
		{
			// The component cached by OnTriggerStay's path may be absent, so it is fetched from
			// the Player-tagged object.
			if (!(this.InputC as UnityEngine.Object))
			{
				this.InputC = GameObject.FindGameObjectWithTag("Player").GetComponent("InputC");
			}
			if (((bool)this.InputC.isInputDown[4]) && (!this.blocked) && (!((Conditions)this.GetComponent(typeof(Conditions)))))
			{
				this.Activate();
			}
		}
		this.Surbrillance();
	}

	public virtual void Activate()
	{
		// Disabling the component makes every activation route do nothing, including projectile
		// hits.
		if ((this.blocked) || (!this.enabled))
		{
			return;
		}
		if (this.linkedObject)
		{
			this.linkedObject.SendMessage("ActiveByLever");
		}
		for (int i = 0; i < this.linkedObjects.Length; i++)
		{
			// A linked object that has a Contener receives the item instead of the message, but
			// only when an item name is set.
			if (((this.itemToAddInChest != null) && (this.itemToAddInChest != "") && ((bool)((Contener)this.linkedObjects[i].GetComponent(typeof(Contener))))))
			{
				if (((Contener)this.linkedObjects[i].GetComponent(typeof(Contener))).AddItem(this.itemToAddInChest) && (this.blockOnceActivate))
				{
					this.blocked = true;
				}
			}
			else
			{
				this.linkedObjects[i].SendMessage("ActiveByLever");
			}
		}
		for (int i = 0; i < this.objectsToEnableDisable.Length; i++)
		{
			// Flips each object, so a second activation restores the original states.
			if (this.objectsToEnableDisable[i].active)
			{
				this.objectsToEnableDisable[i].SetActive(false);
			}
			else
			{
				this.objectsToEnableDisable[i].SetActive(true);
			}
		}
		if (this.blockOnceActivate)
		{
			if ((this.itemToAddInChest == null) || (this.itemToAddInChest == ""))
			{
				this.blocked = true;
			}
		}
		this.activated = true;
		// The material toggles on every activation, so repeated uses alternate between the two
		// materials.
		this.ChangeState();
		if (this.sound)
		{
			// The saved setting runs on a scale of ten, and the default 7 gives a volume of 0.7.
			this.audio.volume = ((float)PlayerPrefs.GetInt("VolumeSound", 7)) / 10;
			this.audio.PlayOneShot(this.sound);
		}
	}

	public virtual void Surbrillance()
	{
		if (!(Camera.main) || !(this.enabled))
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		var hit = default(RaycastHit);
		// Hover highlighting is skipped for projectile and walk-over levers and when the
		// "Surbrillance" setting is 0.
		if ((Physics.Raycast(ray, out hit, 1000)) && (!this.surProjectileRecu) && (!this.surPassage) && (PlayerPrefs.GetInt("Surbrillance", 1) == 1) && (hit.collider.gameObject == this.gameObject))
		{
			this.changeSurbrillance(1.5f);
		}
		if (Input.GetKey(KeyCode.F1))
		{
			this.changeSurbrillance(1.5f);
		}
		else if (this.renderer.material.color.r != 1)
		{
			// Once the colour has left 1, it stays highlighted while the cursor remains on the
			// lever and returns to 1 only when the cursor leaves.
			if ((Physics.Raycast(ray, out hit, 1000)) && (hit.collider.gameObject == this.gameObject))
			{
				return;
			}
			this.changeSurbrillance(1);
		}
	}

	public virtual void changeSurbrillance(float valeur)
	{
		// Sets red, green and blue to one value and leaves alpha alone; 1.5 marks the highlight
		// and 1 the rest state that Surbrillance tests.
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

	public virtual void ChangeState()
	{
		// Without state1 the material never changes.
		if ((this.state1))
		{
			if (this.renderer.material == this.state0)
			{
				this.renderer.material = this.state1;
			}
			else
			{
				this.renderer.material = this.state0;
			}
		}
		if ((this.GetComponent(typeof(ae)) as ae))
		{
			((ae)this.GetComponent(typeof(ae))).CycleThrough();
		}
	}

	public virtual void HitByProjectile(GameObject projectile)
	{
		if ((this.surProjectileRecu))
		{
			this.Activate();
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if ((((Conditions)this.GetComponent(typeof(Conditions))) != null))
		{
			return;
		}
		// The "ActionField" collider only arms the key route, while a Player-tagged collider
		// triggers walk-over levers at once.
		if ((col.gameObject.name == "ActionField") && (!this.surPassage))
		{
			this.InputC = col.transform.root.GetComponent("InputC");
			this.playerInTrigger = true;
		}
		else if ((col.gameObject.tag == "Player") && (this.surPassage) && (!this.blocked))
		{
			this.Activate();
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "ActionField")
		{
			this.playerInTrigger = false;
		}
	}

	public void OnTriggerStay(Collider col)
	{
		// Re-arms the key route if the flag was cleared while the action field is still inside the
		// trigger.
		if ((col.gameObject.name == "ActionField") && (!this.playerInTrigger) && (!this.surPassage))
		{
			this.playerInTrigger = true;
		}
	}

	public void ActiveByLever()
	{
		// This is the message that Activate sends, so one lever can switch other levers on and
		// off.
		this.enabled = !this.enabled;
	}
}
