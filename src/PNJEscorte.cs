/*
 * When the escorted NPC reaches the extraction point, it says its line, updates the player's story
 * switches, then deactivates and hides itself. Start must run first so that scriptPNJ is cached.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
[AddComponentMenu("Scripts Triés/PNJ/Escorte")]
public class PNJEscorte : MonoBehaviour
{
	private PNJ scriptPNJ;
	public string[] phraseZoneExtraction;
	public string[] phraseZoneExtractionEn;
	public string[] switchToAdd;
	public string[] switchToRemove;
	public PNJEscorte() {
		phraseZoneExtraction = new string[0];
		phraseZoneExtractionEn = new string[0];
	}
	
	public virtual void  Start ()
	{
		scriptPNJ = (PNJ)GetComponent("PNJ");
	}
	
	public virtual void  OnExtractionPoint ()
	{
		// Needs an object tagged Player that has a Switches component. Additions run before
		// removals, so a name in both lists ends up removed.
		var go = GameObject.FindWithTag("Player");
		var switchesRef = (Switches)go.GetComponent("Switches");
		scriptPNJ.Say(phraseZoneExtraction, phraseZoneExtractionEn);
		for (var i=0; i<switchToAdd.Length; i++) {
			switchesRef.AddSwitch(switchToAdd[i]);
		}
		for (int o=0; o<switchToRemove.Length; o++) {
			switchesRef.RemoveSwitch(switchToRemove[o]);
		}
		scriptPNJ.Desactive();
		scriptPNJ.Undisplayed();
	}
	
	public virtual void Main() {}
}
