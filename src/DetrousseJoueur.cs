using UnityEngine;
using System.Collections;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class DetrousseJoueur : MonoBehaviour 
{
	private GameObject player;
	
	private Inventory Inventaire;
	
	public GameObject[] coffresInventaire; // là où les items d'inventaires seront mis
	
	public GameObject[] coffresEquipement; // là où les équipements sont déséquipés puis mis
	
	public  bool   changePlayerPosition; // change la position grâce au script Door.js
	
	public bool rasePlayer; // le joueur est rasé
	
	public virtual System.Collections.IEnumerator Start ()
	{
		// Waits for the player object to exist before looking it up; before then, player and
		// Inventaire are null.
		yield return new WaitForSeconds(0.2f);
		
		player=GameObject.FindGameObjectWithTag("Player");
		Inventaire=(Inventory)player.GetComponent(typeof(Inventory));
	}
	
	public  virtual void Stocke (bool inventaire)
	{
		// a est le compteur servant à savoir de quel coffre on parle dans le tableau
		var a= 0;
		
		// One counter, a, covers the whole pass and only moves forward, so items fill the chests
		// in array order.
		if (inventaire)
		{
			
			for (var b=0; b < Inventaire.inventaire.Length; b++)// scanne tout l'inventaire
			{
				// si la case de l'inventaire n'est pas vide
				if ((Inventaire.inventaire[b] != string.Empty) && (Inventaire.inventaire[b] != null))
				{
					// on stocke dans le premier coffre tapé en surveillant si la place y est ou non
					if (((Contener)coffresInventaire[a].GetComponent(typeof(Contener))).AddItem(Inventaire.inventaire[b]))
					{
						// Emptied only after the chest accepted the item.
						Inventaire.inventaire[b]=string.Empty;
					}
					else
					{
						// Moves on through the following chests until one accepts the item. If none
						// does, the item stays in the inventory.
						while (a + 1 < coffresInventaire.Length)
						{
							a=a + 1; // on comprendra que 1 coffre n'est pas assez grand
							if (((Contener)coffresInventaire[a].GetComponent(typeof(Contener))).AddItem(Inventaire.inventaire[b]))
							{
								Inventaire.inventaire[b]=string.Empty;
								break;
							}
						}
					}
				}
			}
		}
		else
		{
			for (var c=0; c < Inventaire.equipement.Length; c++)
			{
				if (Inventaire.equipement[c] != string.Empty && Inventaire.equipement[c] != null)
				{
					if (((Contener)coffresEquipement[a].GetComponent(typeof(Contener))).AddItem(Inventaire.equipement[c]))
					{
						// Unequips and empties the slot, as is done for inventory items.
						Inventaire.DesequiperEtSupprimer(c);
					}
					else
					{
						while (a + 1 < coffresEquipement.Length)
						{
							a=a + 1;
							if (((Contener)coffresEquipement[a].GetComponent(typeof(Contener))).AddItem(Inventaire.equipement[c]))
							{
								Inventaire.DesequiperEtSupprimer(c); // vider le slot en question
								break;
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnTriggerStay (Collider col)
	{
		// Runs on every physics step while the player stays inside, so every item that appears
		// gets stored again at once.
		if (col.gameObject==player)
		{
			// Transfère dans les coffres, 
			if (coffresInventaire.Length > 0)
			{
				Stocke(true);// tous les items de l'inventaire dans le(s) coffre spécifié par le bouton
			}
			if (coffresEquipement.Length > 0)
			{
				Stocke(false); // tous les items de l'équipement dans le(s) coffre spécifié par le bouton
			}
			if (rasePlayer)
			{
				((Classes)col.transform.GetComponent(typeof(Classes))).RasePlayer(true);	
			}
			// envoi maintenant le joueur à l'extérieur
			if (changePlayerPosition)
			{
				((Door)GetComponent(typeof(Door))).Open();
			}
			
			((StatsPlayer)col.transform.GetComponent(typeof(StatsPlayer))).GetBlind(5f);
		}
	}
	
	
	
	
	
}
