/*
 * Moves the player on the X/Z plane and keeps its facing, footstep sounds, walk animation and
 * light halo in step. While canMove is set, FixedUpdate calls Deplacements, which reads four
 * directional inputs from a component fetched by the name "InputC" through Boo late binding. It
 * turns the body toward the cursor's screen region unless Multiplayer switched mouse facing off.
 * Moving away from the cursor uses speedWalk instead of speed. Update fades the child light back
 * to its starting intensity.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using Boo.Lang.Runtime;

[Serializable]
public class Deplacement : MonoBehaviour {
	
	private Timer Timers;

	private StatsPlayer scriptStatsPlayer;

	private object InputC;

	private CorpsPieces Corps;

	/// <summary>
	/// Gates all movement; PauseTotale sets it.
	/// </summary>
	public bool canMove;

	[HideInInspector]
	public string directionLook="Bas";

	private string directionShot="Bas";

	private bool mouseLook=true;

	private float initialSpeed;

	[HideInInspector]
	public float speed=27;

	/// <summary>
	/// Two thirds of speed, e.g. 27 gives 18 and the slowed 15 gives 10.
	/// </summary>
	private float speedWalk;

	private float vitesseRalentissement=15; // la vitesse lorsque qu'on est au ralentis (mais pas freezé)

	[HideInInspector]
	public GameObject lightC; // le halo de lumière autour du perso

	private float lightCIntensity; // l'intensité de la lumière autour du joueur

	[HideInInspector]
	public bool dialogueOpened;
	
	public virtual void Awake ()
	{
		DontDestroyOnLoad(this);
	}
	
	public virtual void Start ()
	{
		speedWalk=speed/3*2;

		Corps=(CorpsPieces)GetComponent(typeof(CorpsPieces));

		// Stored as object and read through Boo runtime calls; Deplacements fetches it again while
		// it is missing.
		InputC=GetComponent("InputC");

		// Kept so RestoreSpeed can undo LoseSpeed; both recompute speedWalk from speed.
		initialSpeed=speed;
		
		Timers=(Timer)GetComponent(typeof(Timer));

		scriptStatsPlayer=(StatsPlayer)GetComponent(typeof(StatsPlayer));
		
		// Only direct children are scanned; with several named "Lumière" the last one wins, and
		// with none lightC stays null so Update skips the fade.
		foreach (Transform child in transform)
		{
			if (child.name == "Lumière") 
			{
				lightC=child.gameObject; // et non pas juste .gameobject ... 
				
				lightCIntensity=lightC.light.intensity;
			}
		}
		
		Look(directionLook);
	}
	
	public virtual void Update ()
	{
		// si la l'intensité de la lumière du joueur est modifié, on estompe
		if (lightC && lightC.light.intensity != lightCIntensity) {				
			// Each frame closes about 3 × deltaTime of the remaining gap, e.g. 5% at 60 fps, so a
			// changed intensity eases back instead of snapping.
			lightC.light.intensity=Mathf.Lerp(lightC.light.intensity, lightCIntensity, 3 * Time.deltaTime); // "3" c'est la vitesse de retour
		}
	}

	public virtual void FixedUpdate ()
	{
		if (canMove) {
			Deplacements();
		}
	}

	public virtual void  RestoreSpeed ()
	{
		speed=initialSpeed;
		speedWalk=speed/3*2;
	}

	public virtual void  LoseSpeed ()
	{
		speed=vitesseRalentissement;
		speedWalk=speed/3*2;
	}
	
	public virtual void  Deplacements ()
	{
		if (!RuntimeServices.ToBool(InputC)) 
		{
			InputC=GetComponent("InputC");
		}
		
		Vector2 input=Vector2.zero;
		
		// Fait que le personnage regarde toujours l'endroit où le curseur se situe
		// determine sur quel axe se dirige le curseur de la souris
		// si axe plus grand horizontalement que verticalement 
		if (mouseLook) {
			// Maps the cursor to -0.5..0.5 on each axis with the screen centre at 0. On 1920×1080,
			// a cursor at (1440, 1000) gives (0.25, 0.426); 0.426 > 0.25 + 0.15, so the player
			// looks "Haut".
			input = new Vector2((Input.mousePosition.x/Screen.width) - 0.5f, (Input.mousePosition.y/Screen.height) - 0.5f);
			
			// The 0.15 margin widens the left/right sectors around the diagonals, so near-diagonal
			// cursors face sideways.
			if (input.x >= 0)
			{
				// droite
				if (input.y >input.x  + 0.15f)
				{
					Look("Haut");
				} 
				else if (input.y <-input.x  - 0.15f)
				{
					Look("Bas");
				}
				else
				{
					Look("Droite");
				}
			}
			else
			{
				// gauche
				if (input.y > - input.x + 0.15f)
				{
					Look("Haut");
				}
				else if (input.y < input.x - 0.15f)
				{
					Look("Bas");
				}
				else 
				{
					Look("Gauche");
				}
			}
		}
		
		// Indices 0 to 3 move +Z, -Z, -X and +X. The checks are independent, so two held keys move
		// on both axes and trigger two footsteps.
		if (RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInput", new object[] { 0 })))
		{
			if (!mouseLook)
			{
				Look("Haut");
			}
			
			// Cursor below centre while moving +Z means walking away from the facing, so speedWalk
			// applies. With mouseLook off, input stays zero and full speed is used.
			if (input.y < 0)
			{
				// Inside FixedUpdate, Time.deltaTime is the fixed step, so speed 27 at 0.02 s
				// moves 0.54 units per step.
				rigidbody.MovePosition(rigidbody.position+new Vector3(0,0, Time.deltaTime * speedWalk));
			}
			else
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(0,0, Time.deltaTime * speed));
			}
			
			// Restarts the walk clip only when no clip is playing, so a running attack is not cut
			// off.
			if (!animation.isPlaying)
			{
				WalkAnimation();
			}
			
			Footstep();
		}
		if (RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInput", new object[] { 1 })))
		{
			if (!mouseLook)
			{
				Look("Bas");
			}
			
			if (input.y > 0)
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(0,0, Time.deltaTime * -speedWalk));
			}
			else
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(0,0, Time.deltaTime * -speed));
			}
			
			if (!animation.isPlaying)
			{
				WalkAnimation();
			}
			
			Footstep();
		}
		if (RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInput", new object[] { 2 })))
		{
			if (!mouseLook)
			{
				Look("Gauche");
			}
			
			if (input.x > 0)
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(Time.deltaTime * -speedWalk,0,0));
			}
			else
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(Time.deltaTime * -speed,0,0));
			}
			
			if (!animation.isPlaying)
			{
				WalkAnimation();
			}
			
			Footstep();
		}
		if (RuntimeServices.ToBool(RuntimeServices.GetSlice(InputC, "isInput", new object[] { 3 })))
		{
			if (!mouseLook)
			{
				Look("Droite");
			}
			
			if (input.x < 0)
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(Time.deltaTime * speedWalk,0,0));
			}
			else
			{
				rigidbody.MovePosition(rigidbody.position+new Vector3(Time.deltaTime * speed,0,0));
			}
			
			if (!animation.isPlaying)
			{
				WalkAnimation();
			}
			
			Footstep();
		}
	}
	
	public virtual void  Footstep ()
	{
		RaycastHit hit;
		
		// Casts straight down up to 10 units. The first matching name test picks the sound; no hit
		// or no match gives "StoneStep".
		if (Physics.Raycast(transform.position, Vector3.down, out hit, 10.0f))
		{
			var name= hit.transform.name;
			if (name.Contains("Grass") ||  name.Contains("grass") || name.Contains("Herbe") || name.Contains("herbe"))
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("GrassStep");
			} 
			else if (name.Contains("Bois")  ||  name.Contains("bois")  || name.Contains("Wood")  || name.Contains("wood")  || name.Contains("Plancher")  || name.Contains("plancher") )
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("WoodStep");
			} 
			else if (name.Contains("Dirt")  ||  name.Contains("dirt"))
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("DirtStep");
			}
			else if (name.Contains("Carpet")  ||  name.Contains("carpet")  ||  name.Contains("Moquette")  ||  name.Contains("moquette")  ||  name.Contains("tapis")  ||  name.Contains("Tapis"))
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("CarpetStep");
			}
			else if (name.Contains("Sable")  ||  name.Contains("sable")  || name.Contains("Gravier") )
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("SandStep");
			}
			else if (name.Contains("Flaque"))
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("WaterStep");
			}
			else
			{
				((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("StoneStep");
			}
		} else
		{
			((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("StoneStep");
		}
	}
	
	public virtual void WalkAnimation()
	{
		// Both walk and attack clips run at five times normal speed, and Play interrupts whatever
		// is playing.
		animation["NewWalk"].speed = 5.0f;
 		animation.Play("NewWalk");
	}
	
	public virtual void AttackAnimation()
	{
		animation["NewAtk"].speed = 5.0f;
 		animation.Play("NewAtk");
	}
	
	public virtual void SecondaryAttackAnimation()
	{
		// Unlike AttackAnimation, this waits until no clip is playing.
		if (!animation.isPlaying)
		{
			animation["SecondaryAttack"].speed = 5.0f;
	 		animation.Play("SecondaryAttack");
	 	}
	}
	
	public virtual void Look(string direction)
	{
		// Maps "Haut", "Gauche", "Droite" and "Bas" to CorpsPieces indices 0, 1, 2 and 3. Any
		// other string leaves directionLook unchanged.
		if (! Corps) {
			return;
		}
		
		if (direction == "Gauche") {
			directionLook = "Gauche";
			Corps.Look(1);
		} else if (direction == "Droite") {
			directionLook = "Droite";
			Corps.Look(2);
		} else if (direction == "Bas") {
			directionLook = "Bas";
			Corps.Look(3);
		} else if (direction == "Haut") {
			directionLook = "Haut";
			Corps.Look(0);
		}
	}	
	

	
	
	public virtual void PauseTotale(bool pause)
	{
		// Only movement stops; the light fade in Update keeps running.
		canMove=! pause;
	}
	
	public virtual void Multiplayer(int[] args)
	{
		// The args are ignored; facing then follows pressed directions, and both speeds collapse
		// to full speed because input stays zero.
		mouseLook=false;
		Look("Bas");
	}
	
	
}
