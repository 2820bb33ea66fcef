using UnityEngine;
using System.Collections;

[System.Serializable]
[AddComponentMenu("Scripts Triés/Divers/Conditions")]
public class Conditions : MonoBehaviour {
	
	private Switches Switches;
	private Inventory Inventaire;
	private CurseurSouris Curseur;
	private GameObject player;
	
	/// if true, cant touch
	public bool surPassage = false;
	/// items needed to get access
	public string[] inventoryKey;
	/// does it delete the item
	public bool destroyKeys;
	/// switch that need to be activate
	public string[] switchNecessaire;
	/// switch that need to be unactivate (confusing yeah ...)
	public string[] switchInterdit;
	/// if true, a class cant get access
	public bool[] classesInterdites = new bool[3];
	/// sound that will be play if failure
	public AudioClip soundLocked;
	/// message by default "c'est verrouillé"
	public string messageLocked = "C'est verrouillé";
	/// the english message by default "locked"
	public string messageEnLocked = "Locked";
	/// if true, the player displays the "locked" message
	public bool messageFromPlayer;
	/// if true, the object is disabled when access fails at start
	public bool disabledIfFail = false;
	/// if true, calls the reparation of StructureComplete
	public bool reparationStructure;
	
	/// <summary>
	/// Initialize waits 0.1 s before finding the player, so the access test also waits 0.1 s;
	/// calling CanGetAccess earlier would use unset references.
	/// </summary>
	public virtual IEnumerator Start () {
		StartCoroutine(Initialize());
		
		if(disabledIfFail)
		{
			yield return new WaitForSeconds(0.1f);
			if(!CanGetAccess())
				gameObject.SetActive(false);
		}
		
		// Door must be disabled so that it only opens through CalledByConditions after the checks.
		if(GetComponent(typeof(Door)) && ((Door)GetComponent(typeof(Door))).enabled)
			print("Conditions.js a besoin que Door soit disabled pour fonctionner : " + transform.name);
	}
	
	public virtual void  Update (){
		Surbrillance();
	}
	
	public virtual void  Surbrillance (){
		if(!Camera.main) return;
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast (ray, out hit, 1000)) {
			if(!surPassage)
			{
				if(!GetComponent(typeof(Door)) 
					&& PlayerPrefs.GetInt("Surbrillance", 1) == 1
					&& hit.collider.gameObject == gameObject)
				{
					changeSurbrillance(1.5f);
				}
			}
		
		}
		
		// F1 highlights every such object; otherwise the highlight is reset to 1 unless the mouse
		// is still over this object. An object without a renderer, such as a passage trigger, has
		// no highlight.
		if(Input.GetKey(KeyCode.F1))
			changeSurbrillance(1.5f);
		else if(renderer && renderer.material.color.r!=1)
		{
			if (Physics.Raycast (ray, out hit, 1000))
			{
				if(hit.collider.gameObject == gameObject)
					return;
			}
			changeSurbrillance(1);
		}
	}
	
	/// <summary>
	/// Only the RGB channels change, so alpha is kept; 1.5 brightens, 1 restores.
	/// </summary>
	public virtual void  changeSurbrillance ( float valeur  ){
		if(renderer)
		{
			Color couleur = renderer.material.color;
			couleur.r = valeur;
			couleur.g = valeur;
			couleur.b = valeur;
			renderer.material.color = couleur;
		}
	}
	
	/// <summary>
	/// The delay lets the player object exist before the tag lookup; until then player, Curseur,
	/// Switches and Inventaire are null and mouse handlers would fail.
	/// </summary>
	public virtual IEnumerator Initialize (){
		yield return new WaitForSeconds(0.1f);
		player = GameObject.FindGameObjectWithTag("Player");
		Curseur = (CurseurSouris)player.GetComponent(typeof(CurseurSouris));
		Switches = (Switches)player.GetComponent("Switches");
		Inventaire = (Inventory)player.GetComponent("Inventory");
	}
	
	public virtual void  OnMouseDown (){
		if(!enabled || surPassage) return;
		
		//on verifie que le coffre soit a proximité et a vue
		RaycastHit hit = new RaycastHit();
		// Layer 8 is the player, so the line cast ignores the player's own collider; 1 << 8 is
		// 256, the same mask used in OnMouseOver.
		int layerMask = 1 << 8; //Player
		layerMask = ~layerMask;  //Everything but Player
		if(Physics.Linecast (transform.position, player.transform.position, out hit, layerMask))
		{
			// Blocked only by a solid collider that is not part of this object's hierarchy;
			// triggers do not block.
			if(hit.transform.root != transform && !hit.collider.isTrigger)
			{
				Curseur.Change(-1);
				return;
			}
		}
		
		var distance = Vector3.Distance(transform.position, player.transform.position);
		// Clicks farther than 20 units do nothing, not even the locked feedback.
		if(distance <= 20)
		{
			if(GetAccess())
				return;
			else {
				CantOpen();
			}
		}
	}
	
	public virtual void  OnMouseOver (){
		if(!enabled || surPassage) return;
		
		//on verifie que le coffre soit a proximité et a vue
		RaycastHit hit = new RaycastHit();
		int layerMask = 256; //Player
		layerMask = ~layerMask;  //Everything but Player
		if(Physics.Linecast (transform.position, player.transform.position, out hit, layerMask))
		{
			if(hit.transform.root != transform && !hit.collider.isTrigger)
			{
				Curseur.Change(-1);
				return;
			}
		}
		
		var distance = Vector3.Distance(transform.position, player.transform.position);
		if(distance > 20)
		{
			Curseur.Change(-1);
			return;
		}
		// Containers and signs show their cursor only when access is possible; otherwise the
		// cursor is left as it was.
		if(GetComponent(typeof(Contener)))
		{
			if(CanGetAccess())
				Curseur.Change(0);
		}
		else if(GetComponent(typeof(Sign)) && !GetComponent(typeof(Door)) && !GetComponent(typeof(PickUpObject)))
		{
			if(CanGetAccess())
				Curseur.Change(8);
		}
		else {
			Curseur.Change(1);
		}
		
	}
	
	public virtual void  OnMouseExit (){
		if(!enabled || surPassage) return;
		
		Curseur.Change(-1);
	}
	
	
	public virtual void  CantOpen (){
		
		if(audio && soundLocked)
		{
			// VolumeSound is stored as 0 to 10; default 7 gives volume 0.7.
			audio.volume = PlayerPrefs.GetInt("VolumeSound", 7) / 10f;
			audio.PlayOneShot(soundLocked);
		}
		
		// Language 1 picks the French message; any other value, or an empty French message, falls
		// back to English.
		if(PlayerPrefs.GetInt("Language", 0) == 1 && messageLocked != null && messageLocked != "") {
			if(messageFromPlayer)
				((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText(messageLocked);
			else
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(messageLocked);
		}
		else if(messageEnLocked != null && messageEnLocked != "") {
			if(messageFromPlayer)
				((MessageDisplayOverHead)player.GetComponent(typeof(MessageDisplayOverHead))).DisplayText(messageEnLocked);
			else
				((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(messageEnLocked);
		}
		
	}
	
	/// <summary>
	/// Same three checks as GetAccess but with no side effects; used for cursors and the start-up
	/// disable test, so it must stay free of key removal.
	/// </summary>
	public virtual bool CanGetAccess (){
		return VerifyClass(((Classes)player.GetComponent(typeof(Classes))).classeChoisie) && VerifySwitches()
			&& VerifyKeys();
	}
	
	public virtual bool GetAccess (){
		if(!VerifyClass(((Classes)player.GetComponent(typeof(Classes))).classeChoisie))
				return false;
		else if(!VerifySwitches())
				return false;
		else if(!VerifyKeys())
				return false;
		
		// The keys are taken once, when the object acts.
		if(destroyKeys)
			for(var i = 0 ; i < inventoryKey.Length ; i++)
				Inventaire.RetirerObjet(inventoryKey[i]);
		
		// Runs only after every check passed; each attached behaviour is triggered in this order,
		// and an object may carry several of them.
		if(GetComponent(typeof(TriggerSwitches)))
			((TriggerSwitches)GetComponent(typeof(TriggerSwitches))).CheckAndActive();
		
		if(GetComponent(typeof(Contener)))
			((Contener)GetComponent(typeof(Contener))).Open();
		
		if(GetComponent(typeof(Sign)))
			((Sign)GetComponent(typeof(Sign))).Utiliser();
		
		if(GetComponent(typeof(PickUpObject)))
			((PickUpObject)GetComponent(typeof(PickUpObject))).PickUp();
		
		// reparationStructure expects a StructureComplete on the same object.
		if(reparationStructure)
			((StructureComplete)GetComponent(typeof(StructureComplete))).Reparation();
		
		if(GetComponent(typeof(ObelisquesWLB)))
			((ObelisquesWLB)GetComponent(typeof(ObelisquesWLB))).ActiveByPlayer();
		
		if(GetComponent(typeof(Levier)))
			((Levier)GetComponent(typeof(Levier))).Activate();
		
		if(GetComponent(typeof(Door)))
			((Door)GetComponent(typeof(Door))).CalledByConditions();
		
		return true;
	}
	
	/// <summary>
	/// Class indices beyond the array are always allowed; with the default size 3, class 3 and up
	/// pass.
	/// </summary>
	public virtual bool VerifyClass ( int classeJoueur  ){
		if(classeJoueur >= classesInterdites.Length)
			return true;
		else if(classesInterdites[classeJoueur])
			return false;
		else
			return true;
	}
	
	public virtual bool VerifySwitches (){
		if(switchNecessaire.Length != 0)
		{
			for(var i = 0 ; i < switchNecessaire.Length ; i++)
			{
				if(!Switches.HasSwitch(switchNecessaire[i]))
					return false;
			}		
		}
		
		if(switchInterdit.Length != 0)
		{
			for(var i = 0 ; i < switchInterdit.Length ; i++)
			{
				if(Switches.HasSwitch(switchInterdit[i]))
					return false;
			}		
		}
		
		return true;
	}
	
	public virtual bool VerifyKeys (){
		
		for(var i = 0 ; i < inventoryKey.Length ; i++)
		{
			if(!Inventaire.Possede(inventoryKey[i]))
				return false;
		}
		return true;
	}
	
	public virtual void  OnTriggerEnter ( Collider col  ){
		// Passage objects grant access by the player walking into the trigger instead of clicking.
		if(surPassage && col.gameObject.tag == "Player" && surPassage)
			GetAccess();
	}
}
