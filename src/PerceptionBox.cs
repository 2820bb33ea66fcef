using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class PerceptionBox : MonoBehaviour {
	private object scriptPNJ; //the script of the PNJ "owner" of the Perception Box (PNJ or PNJ_old)
	private PNJDialogue scriptDialogue; // the script called PNJDialogue attached to PNJ (if PNJ have dialogues)
	private MessageDisplayOverHead scriptDisplayOH;
	public string[] phraseSeeAlly = new string[0];
	public string[] phraseSeeAllyEn = new string[0];
	private StatsPlayer sStatsPlayer;
	private GameObject player;
	public bool onTriggerStay;

	/// <summary>
	/// Start is a coroutine: the player lookup waits 0.1 s, so player and sStatsPlayer stay null
	/// until then.
	/// </summary>
	public virtual IEnumerator Start () { //at the beginning of the game
		//Get the PNJ (new with the Mercenairies ad-on or old script)
		if ( transform.parent.GetComponent ( "PNJ" ) )
			scriptPNJ = transform.parent.GetComponent ( "PNJ" );
		else {
			scriptPNJ = transform.parent.GetComponent ( "PNJ" );
			print ( transform.name + " contient le script PNJ_old, obsolète" );
		}
		scriptDialogue = transform.root.GetComponent ( typeof ( PNJDialogue ) ) as PNJDialogue; // the script called PNJDialogue attached to PNJ (if PNJ have dialogues)
		// Stay events are only handled when the dialogue asks to trigger on perception;
		// CheckFaction on stay also depends on this flag.
		if ( scriptDialogue && scriptDialogue.onPerception ) onTriggerStay = true; // if PerceptionBox detect the player when he stay collider, we permit stay event
		scriptDisplayOH = transform.root.GetComponent ( typeof ( MessageDisplayOverHead ) ) as MessageDisplayOverHead;
		// Layer 2 is excluded by every Linecast mask in this class, so this box never blocks its
		// own sight checks.
		gameObject.layer = 2;
		yield return new WaitForSeconds ( 0.1f );
		player = GameObject.FindGameObjectWithTag ( "Player" );
		sStatsPlayer = player.GetComponent ( typeof ( StatsPlayer ) ) as StatsPlayer;
	}

	public virtual void Update () {
	}

	public virtual IEnumerator OnTriggerEnter ( Collider col ) {
		if ( col.gameObject == player ) { //Player in the perception box return true
			if ( scriptDialogue ) { //if PNJ have dialogues
				// Waiting to the end of the frame lets Start finish its own setup before
				// onPerception is read; player is only found after the 0.1 s wait in Start, so an
				// enter before then matches nothing.
				yield return new WaitForEndOfFrame ();
				if ( scriptDialogue.onPerception ) {
					if ( ! scriptDialogue.throughWalls ) {
						int layerMask = 1 << 8;
						layerMask = layerMask | 1 << 9; //ignore Ennemy PerceptionBox
						layerMask = layerMask | 1 << 2; //ignore Ignore Raycast PerceptionBox
						// The mask is inverted so the cast hits every layer except 8, 9 and 2, so
						// perception boxes (this one is moved to layer 2 in Start) never block
						// sight.
						layerMask = ~layerMask;
						RaycastHit hitInfo;
						hitInfo = new RaycastHit ();
						// Linecast runs from the player to this root; a hit on anything whose root
						// is not this NPC means a wall blocks sight, so the dialogue is not shown.
						// Hits on the NPC's own colliders do not block.
						if ( Physics.Linecast ( player.transform.position, transform.root.position, out hitInfo, layerMask ) && hitInfo.transform.root != transform.root )
							yield break;
					}
					StartCoroutine ( scriptDialogue.Display ( true ) ); // display messages
				}
			}
			if ( sStatsPlayer.life > 0 ) // if player is alive
				CheckFaction ( player, true, true );

		} else
			if ( col.gameObject.GetComponent ( "PNJ" ) ) //PNJ in the perceptionbox return true
				CheckFaction ( col.gameObject, false, true );
	}

	public virtual void OnTriggerStay ( Collider col ) {
	//Utilisé dans le cas PNJ actif qui rentre en collision avec le joueur, mais pour ca, il faut que le collider du pnj soit un enfant du collider vise par le raycast de ce pnj qui verifie s'il voit le joueur
		if ( onTriggerStay && player ) {
			// sStatsPlayer is fetched again here because a stay event can come before the delayed
			// lookup in Start has run.
			if ( ! sStatsPlayer ) sStatsPlayer = player.GetComponent ( typeof ( StatsPlayer ) ) as StatsPlayer;
			if ( col.gameObject.tag == "Player" ) {
				if ( ! sStatsPlayer ) sStatsPlayer = player.GetComponent ( typeof ( StatsPlayer ) ) as StatsPlayer;
				if ( sStatsPlayer.life > 0 ) // if player is alive
					CheckFaction ( col.gameObject, true, false );
				// The display check keeps the stay event, fired every physics step, from
				// restarting the dialogue coroutine while one is already showing.
				if ( scriptDialogue && scriptDialogue.onPerception && ! GetFlag ( scriptDialogue, "displayed" ) ) {
					if ( ! scriptDialogue.throughWalls ) {
						int layerMask = 1 << 8;
						layerMask = layerMask | 1 << 9; //ignore Ennemy PerceptionBox
						layerMask = layerMask | 1 << 2; //ignore Ignore Raycast PerceptionBox
						layerMask = ~layerMask;
						RaycastHit hitInfo;
						hitInfo = new RaycastHit ();
						if ( Physics.Linecast ( player.transform.position, transform.root.position, out hitInfo, layerMask ) && hitInfo.transform.root != transform.root )
							return;
					}
					StartCoroutine ( scriptDialogue.Display ( true ) ); // display messages
				}
			} else
				if ( col.transform.GetComponent ( "PNJ" ) ) //a npc
					CheckFaction ( col.gameObject, false, false );
		}
	}

	public virtual void Say ( string[] phrases, string[] phrasesEn ) { //Display in overhead what the NPC want to say
		// A non-empty enemies list means the NPC is fighting, so no greeting is shown.
		if ( RuntimeServices.ToBool ( RuntimeServices.InvokeBinaryOperator ( "op_GreaterThan", UnityRuntimeServices.GetProperty ( UnityRuntimeServices.GetProperty ( scriptPNJ, "enemies" ), "Length" ), 0 ) ) ) return; // if PNJ is fightin in paine don't say Hi
		string phrase;
		int randomPhrase;
		// Language 1 selects phrases, any other value selects phrasesEn; an empty array in the
		// chosen language shows nothing. Random.Range with ints excludes the upper bound, so the
		// index stays inside the array.
		if ( PlayerPrefs.GetInt ( "Language", 0 ) == 1 ) {
			if ( phrases.Length > 0 ) {
				randomPhrase = Random.Range ( 0, phrases.Length );
				phrase = phrases [ randomPhrase ];
			} else
				return;
		} else
			if ( phrasesEn.Length > 0 ) {
				randomPhrase = Random.Range ( 0, phrasesEn.Length );
				phrase = phrasesEn [ randomPhrase ];
			} else
				return;

		scriptDisplayOH.DisplayText ( "\"" + phrase + "\"" );
	}

	/// <summary>
	/// player selects the rules for the player against those for another PNJ; onTriggerEnter only
	/// controls greeting, so stay events can add enemies without repeating phrases.
	/// </summary>
	public virtual void CheckFaction ( GameObject detected, bool player, bool onTriggerEnter ) {
		// 	Defining the faction of the PNJ and the functions of the Perception Box
		if ( ( ! RuntimeServices.ToBool ( scriptPNJ ) ) && ( transform.parent.GetComponent ( "PNJ" ) ) )
			scriptPNJ = transform.parent.GetComponent ( "PNJ" );

		//First verification : perceptionBox can see object "detected"
		RaycastHit hit;
		hit = new RaycastHit ();
		int layerMask = 1 << 8;
		layerMask = layerMask | 1 << 9; //ignore Ennemy PerceptionBox
		layerMask = layerMask | 1 << 2; //ignore Ignore Raycast PerceptionBox
		layerMask = ~layerMask;
		// Sight is cast from this NPC to the detected object, the opposite way from the dialogue
		// check; a door lets sight through only while open, any other hit ends the check.
		if ( Physics.Linecast ( transform.root.position, detected.transform.position, out hit, layerMask ) )
			if ( hit.transform.GetComponent ( typeof ( Door ) ) ) { //If a door is in the collider, AND the door is closed, return false
				if ( ! ( hit.transform.GetComponent ( typeof ( Door ) ) as Door ).open ) return;
			} else //else if a wall or a npc body is hitted return false
				return;

		//Now, if player, and the PNJ is a... add or no enemy to enemies list, else if no player, ...
		if ( player ) {
			if ( GetFlag ( scriptPNJ, "playerFaction" ) ) {
				if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn ); //if ally PNJ see player, the PNJ say something
			} else
				if ( GetFlag ( scriptPNJ, "npcFaction" ) ) { //If PNJ is a NPC...
					if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
				} else
					if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) && ! GetFlag ( scriptPNJ, "hatePlayer" ) ) //If passive monster and its not a npc, don't add to enemies
						return;
					else
						UnityRuntimeServices.Invoke ( scriptPNJ, "AddToEnemies", new object[] { detected }, typeof ( MonoBehaviour ) );
		} else { //NO PLAYER
			if ( GetFlag ( detected.GetComponent ( "PNJ" ), "playerFaction" ) ) { //if detected is player faction PNJ...
				if ( GetFlag ( scriptPNJ, "playerFaction" ) ) { //and if the PNJ is player faction, don't add it to enemies
					if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
				} else
					if ( GetFlag ( scriptPNJ, "npcFaction" ) ) { //If PNJ is a NPC...
						if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
					} else
						if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) ) //If passive monster and its not a npc, don't add to enemies
							return;
						else
							UnityRuntimeServices.Invoke ( scriptPNJ, "AddToEnemies", new object[] { detected }, typeof ( MonoBehaviour ) );
			} else { //else ... the detected is not playerFaction
				if ( GetFlag ( detected.GetComponent ( "PNJ" ), "npcFaction" ) ) { //if detected is npc faction PNJ ...
					if ( GetFlag ( scriptPNJ, "playerFaction" ) ) //... and PNJ is a player faction, return
						return;
					else
						if ( GetFlag ( scriptPNJ, "npcFaction" ) ) //... and PNJ too, return
							return;
						else
							if ( GetFlag ( scriptPNJ, "madNPCFaction" ) ) //... and the PNJ is a madNPC, return
								return;
							else
								if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) ) //... and the PNJ is a passiveMonster faction, return
									return;
				}
				// A detected npc that no earlier rule stopped falls through to these checks and,
				// unless one matches, is added as an enemy at the end.
				if ( GetFlag ( detected.GetComponent ( "PNJ" ), "madNPCFaction" ) ) { //if the targit is a madNPC
					if ( GetFlag ( scriptPNJ, "npcFaction" ) ) {
						if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
						return;
					} else
						if ( GetFlag ( scriptPNJ, "madNPCFaction" ) ) {
							if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
							return;
						} else
							if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) ) return;
				}
				// Two evil NPCs greet each other and are never added as enemies.
				if ( GetFlag ( detected.GetComponent ( "PNJ" ), "evilNPCFaction" ) && GetFlag ( scriptPNJ, "evilNPCFaction" ) ) {
					if ( onTriggerEnter ) Say ( phraseSeeAlly, phraseSeeAllyEn );
				} else { //... and PNJ is not EvilNPCFaction
					if ( GetFlag ( detected.GetComponent ( "PNJ" ), "monsterFaction" ) ) { //the detected is a monster
						if ( GetFlag ( scriptPNJ, "monsterFaction" ) ) return;
						if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) ) return;
					}
					if ( GetFlag ( detected.GetComponent ( "PNJ" ), "passiveMonsterFaction" ) ) { //the detected is a passive monster
						if ( GetFlag ( scriptPNJ, "monsterFaction" ) ) return; //voit un monstre actif
						if ( GetFlag ( scriptPNJ, "playerFaction" ) ) return; //voit un joueur
						if ( GetFlag ( scriptPNJ, "passiveMonsterFaction" ) ) return; //voit un monstre passif aussi
						// An npc ignores a passive monster unless that monster hates the player.
						if ( GetFlag ( scriptPNJ, "npcFaction" ) && ! GetFlag ( detected.GetComponent ( "PNJ" ), "hatePlayer" ) ) return; // a npc se fiche des monstres passifs
					}
					// Reached only when no faction rule returned, so the detected object is added
					// as an enemy.
					UnityRuntimeServices.Invoke ( scriptPNJ, "AddToEnemies", new object[] { detected }, typeof ( MonoBehaviour ) );
				}
			}
		}
	}

	/// <summary>
	/// Reads a property by name through late binding and converts it to bool, so scriptPNJ can be
	/// either PNJ or PNJ_Old.
	/// </summary>
	private static bool GetFlag ( object target, string property ) {
		return RuntimeServices.ToBool ( UnityRuntimeServices.GetProperty ( target, property ) );
	}
}
