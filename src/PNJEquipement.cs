/*
 * Picks a random outfit for the NPC from the editor-filled name lists and equips it through the
 * Equipement component. Each item that gets equipped is appended to the PNJ component's
 * possibleLoots when lootStuff is true. The armour roll decides the index, and hat and weapon
 * reuse it when their set flags are on, so matched sets stay together.
 */
using UnityEngine;
using _Script;

[System.Serializable]
[AddComponentMenu("Scripts Triés/PNJ/Equipement PNJ")]
public class PNJEquipement : MonoBehaviour
{
	public string[] chapeau;
	public string[] armure;
	public string[] arme;
	public bool setArmureChapeau;
	public bool setTenuArme;
	public bool lootStuff;
	public PNJEquipement() {
		chapeau = new string[1];
		armure = new string[1];
		arme = new string[1];
		lootStuff = true;
	}
	
	public virtual void SetStuff()
	{
		// One roll picks the armour index j. When setArmureChapeau or setTenuArme is true, chapeau
		// and arme are read at that same index, so those arrays must be at least as long as
		// armure. Example: armure has length 3 and the roll gives 2, so the set also uses
		// chapeau[2] and arme[2].
		int i = Random.Range(0, armure.Length);
		var j = i;
		
		if (armure[j]!="" && armure[j]!=null){
			((Equipement)GetComponent(typeof(Equipement))).EquipeArmure(armure[j]);
			AddLoot(armure[j]);
		}else
			((Equipement)GetComponent(typeof(Equipement))).Desequipe(1);
		
		if (setArmureChapeau){
			if (chapeau[j]!="" && chapeau[j]!=null){
				((Equipement)GetComponent(typeof(Equipement))).EquipeChapeau(chapeau[j]);
				AddLoot(chapeau[j]);
			}else
				((Equipement)GetComponent(typeof(Equipement))).Desequipe(0);
		}else{
		i = Random.Range(0, chapeau.Length);
		if (chapeau.Length>0 && chapeau[i]!="" && chapeau[i]!=null){
			((Equipement)GetComponent(typeof(Equipement))).EquipeChapeau(chapeau[i]);
			AddLoot(chapeau[i]);
		}else
			((Equipement)GetComponent(typeof(Equipement))).Desequipe(0);
		}
		
		
		if (setTenuArme){
			if (arme[j]!="" && arme[j]!=null){
				((Equipement)GetComponent(typeof(Equipement))).EquipeArme1(arme[j]);
				AddLoot(arme[j]);
			}else
				((Equipement)GetComponent(typeof(Equipement))).Desequipe(2);
		}else{
			
		if (arme.Length>0){
			i = Random.Range(0, arme.Length);
			if (arme[i] != null && arme[i]!="") {
				((Equipement)GetComponent(typeof(Equipement))).EquipeArme1(arme[i]);
				AddLoot(arme[i]);
				// The return skips the Desequipe(2) below, which is reached for an empty arme
				// array and for a null or empty entry.
				return;
			}
		}
		((Equipement)GetComponent(typeof(Equipement))).Desequipe(2);
		}
	}
	
	public virtual void AddLoot(string loot)
	{
		if (lootStuff){
			var pnjRef = (PNJ)GetComponent(typeof(PNJ));
			var objLootTable = pnjRef.possibleLoots;
			// Grows possibleLoots by one, copies the old entries and puts the new item last.
			// Duplicates are kept.
			pnjRef.possibleLoots = new string[objLootTable.Length + 1];
			
			for (var j = 0; j < objLootTable.Length; j++) {
				pnjRef.possibleLoots[j] = objLootTable[j];
			}
			pnjRef.possibleLoots[pnjRef.possibleLoots.Length - 1] = loot;
		}
	}
	public virtual void Main()
	{
	}
}
