/*
 * Runs a boss fight on one Unity object. Coroutines set boolean flags, and Update reads those
 * flags every frame to move, tilt and animate the boss, so timing lives in the coroutines and
 * motion lives in Update. After Intro finishes, Chooseaction and the two side attacks start one
 * another in a loop until Disabled, Dying or Stuck stops it. Disabled is checked between timed
 * steps, so DisableAI or Dyinghere can cut an attack short at its next step. Difficulty flags, GUI
 * text and music are shared state that other methods toggle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BenPod : MonoBehaviour {
	public Transform Wizard;	
	public Texture BossName;
	public AudioClip bossmusic;
	public float MusicVolume = 1;
	public Transform Bosscam;
	public Transform Bosscamintro;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public AnimationClip Fireanimation;
	public float FireAnimSpeed = 1;	
	public bool Stuck;
	public bool Stuck2;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Middle;
	public bool MiddleBack;
	public bool RightSide;
	public bool LeftSide;
	public bool Up;
	public bool Down;
	public bool AtLeftPos;
	public bool AtRightPos;	
	/// <summary>
	/// Movespeed drives the Middle and MiddleBack glides, and Movespeed2 drives the glides toward
	/// LeftPos and RightPos, both in units per second.
	/// </summary>
	public float Movespeed = 3;
	public float Movespeed2 = 5;	
	public Transform MiddlePos;
	public Transform MiddlePosBack;
	public Transform LeftPos;
	public Transform RightPos;
	public Transform BossEntranceblock;	
	public bool Attacking;
	bool AttackingLock;
	bool SpawningLock;			
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	int ActionNumber;
	public Transform FirePos;
	public GameObject Smoke;
	public GameObject Rocket;
	public GameObject Rocket2;
	
	/// <summary>
	/// As a coroutine Start waits 0.1 s before stopping every clip on the legacy Animation
	/// component, so any clip that auto-played is halted once.
	/// </summary>
	public virtual IEnumerator Start () {
		Easy = true;
		
		yield return new WaitForSeconds (0.1f);
		animation.Stop();
	}
	
	public virtual void  Easydiff () {
		Easy = true;
		Medium = false;
		Hard = false;
	}
	
	public virtual void  Mediumdiff () {
		Easy = false;
		Medium = true;
		Hard = false;
	}
	
	public virtual void  Harddiff () {
		Easy = false;
		Medium = false;
		Hard = true;
	}
	
	/// <summary>
	/// Timeline from the call: the entrance block and the Wizard are messaged at 0 s, the intro
	/// clip plays at 7 s, the name texture shows at 8 s, idle, Introover and boss music start at 9
	/// s, and at 11 s the text hides and the attack loop begins.
	/// </summary>
	public virtual IEnumerator  Intro () {
		BossEntranceblock.SendMessage ("Activate", 1);
		Wizard.SendMessage ("MoveToPos1", 1);
		
		yield return new WaitForSeconds (7);
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		
		
		yield return new WaitForSeconds (1);
		Introtext();
		
		yield return new WaitForSeconds (1);
		animation.CrossFade(IdleAnimation.name, 0.3f);
		animation[IdleAnimation.name].speed = idleanimspeed;		
		Bosstrigger.SendMessage ("Introover", 1);
		audio.clip = bossmusic;
		audio.Play();
		
		yield return new WaitForSeconds (2);
			NoIntrotext();
			// Middle makes Update glide the boss to MiddlePos before the first action.
			Middle = true;
			gameObject.SendMessage ("Battlestart", 1);
			StartCoroutine(Chooseaction());
		
	}
	
	public virtual void  Introtext () {
		Text = true;
	}
	
	public virtual void  NoIntrotext () {
		Text = false;
	}
	
	/// <summary>
	/// Dying and Stuck are tested only on entry. After the 5 s wait only Disabled is tested again
	/// before an attack is started.
	/// </summary>
	public virtual IEnumerator  Chooseaction () {
		if(!Dying && !Disabled && !Stuck) {
			Attacking = false;
			MiddleBack = false;
			Middle = true;
				
			yield return new WaitForSeconds (5);
			// The integer overload excludes the upper bound, so this yields 1 or 2 with equal
			// odds: 1 starts the left attack and 2 the right.
			ActionNumber = Random.Range(1, 3);
			if(!Disabled && ActionNumber == 1){		StartCoroutine(CannonFireLeft());}
			if(!Disabled && ActionNumber == 2) {	StartCoroutine(CannonFireRight());}
		}
	}
	
	/// <summary>
	/// Fires three Rocket volleys from the back middle position with Disabled held true, then
	/// re-enables the AI, restarts Chooseaction and keeps the boss invincible for 6 s.
	/// </summary>
	public virtual IEnumerator  CannonFire () {
		if(!Dying) {
			Disabled = true;
			
			Down = false;
			Middle = false;
			AtLeftPos = false;
			AtRightPos = false;
			// Clearing the other movement flags leaves MiddleBack as the only glide target, so
			// Update never pulls the boss toward two points at once here.
			MiddleBack = true;
			
			yield return new WaitForSeconds (2);
			animation.CrossFade(Fireanimation.name, 0.5f);
			animation[Fireanimation.name].speed = FireAnimSpeed;					
			
			LeftSide = false;
			RightSide = false;
			
			yield return new WaitForSeconds (1);
						
			// Smoke and rocket spawn at FirePos and are then turned to its rotation, so the rocket
			// flies along FirePos's facing.
			GameObject Smokeeffect = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
            GameObject RocketProjectile = (GameObject)Instantiate (Rocket, FirePos.transform.position, Quaternion.identity);
			RocketProjectile.transform.rotation = FirePos.transform.rotation;
			Smokeeffect.transform.rotation = FirePos.transform.rotation;
			
			yield return new WaitForSeconds (0.8f);
			
						
			GameObject Smokeeffect2 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
            GameObject RocketProjectile2 = (GameObject)Instantiate (Rocket, FirePos.transform.position, Quaternion.identity);
			RocketProjectile2.transform.rotation = FirePos.transform.rotation;
			Smokeeffect2.transform.rotation = FirePos.transform.rotation;
			
			yield return new WaitForSeconds (0.8f);
			
						
			GameObject Smokeeffect3 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
            GameObject RocketProjectile3 = (GameObject)Instantiate (Rocket, FirePos.transform.position, Quaternion.identity);
			RocketProjectile3.transform.rotation = FirePos.transform.rotation;
			Smokeeffect3.transform.rotation = FirePos.transform.rotation;
			
			yield return new WaitForSeconds (2);
			animation.CrossFade(IdleAnimation.name, 0.3f);
			animation[IdleAnimation.name].speed = idleanimspeed;	
			yield return new WaitForSeconds (2);
			Disabled = false;						
			// Chooseaction's 5 s wait runs alongside the 6 s invincibility, so the next attack
			// begins about 1 s before UnInvincible.
			gameObject.SendMessage("Invincible", 1);
			StartCoroutine(Chooseaction());
			yield return new WaitForSeconds (6);
			gameObject.SendMessage("UnInvincible", 1);
		}		
	}
	
	/// <summary>
	/// LeftSide makes Update turn the boss to yaw 90 and pitch 30, and AtLeftPos pulls it toward
	/// LeftPos for 2 s, which is up to 10 units at the default Movespeed2 of 5.
	/// </summary>
	public virtual IEnumerator  CannonFireLeft () {
		Middle = false;
		MiddleBack = false;
		RightSide = false;
		LeftSide = true;
		AtLeftPos = true;
		
			yield return new WaitForSeconds (2);
			if(!Disabled) {
				animation.CrossFade(Fireanimation.name, 0.5f);
				animation[Fireanimation.name].speed = FireAnimSpeed;					
				AtLeftPos = false;
			}
			yield return new WaitForSeconds (1);
			if(!Disabled) {			
				GameObject Smokeeffect22 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	            GameObject RocketProjectile22 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile22.transform.rotation = FirePos.transform.rotation;
				// Down drops the boss 5 units per second between volleys: 0.8 s then 1.0 s of
				// descent, about 9 units in all, until Chooseaction's Middle glides it back.
				Down = true;
			}
			yield return new WaitForSeconds (0.8f);
			if(!Disabled) {				
				Down = false;			
				GameObject Smokeeffect23 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	            GameObject RocketProjectile23 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile23.transform.rotation = FirePos.transform.rotation;
				Smokeeffect23.transform.rotation = FirePos.transform.rotation;
			}
			yield return new WaitForSeconds (0.4f);
			if(!Disabled) {
				Down = true;
			}
			yield return new WaitForSeconds (0.4f);
			if(!Disabled) {
				GameObject Smokeeffect33 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	           	GameObject RocketProjectile33 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile33.transform.rotation = FirePos.transform.rotation;
				Smokeeffect33.transform.rotation = FirePos.transform.rotation;
			}
			yield return new WaitForSeconds (0.6f);
			// This runs even when Disabled, so the descent always ends after the last volley.
			Down = false;
			yield return new WaitForSeconds (2);
			if(!Disabled) {
				animation.CrossFade(IdleAnimation.name, 0.3f);
				animation[IdleAnimation.name].speed = idleanimspeed;	
			}
			yield return new WaitForSeconds (2);
			if(!Disabled) {
				StartCoroutine(Chooseaction());
			}
	}
	
	/// <summary>
	/// Mirrors CannonFireLeft with RightSide and RightPos, giving yaw -90 in Update; it also spawns
	/// Rocket2.
	/// </summary>
	public virtual IEnumerator  CannonFireRight () {
		Middle = false;
		MiddleBack = false;
		LeftSide = false;
		RightSide = true;
		AtRightPos = true;
		
			yield return new WaitForSeconds (2);
			if(!Disabled) {
				animation.CrossFade(Fireanimation.name, 0.5f);
				animation[Fireanimation.name].speed = FireAnimSpeed;					
				AtRightPos = false;
			}
			yield return new WaitForSeconds (1);
			if(!Disabled) {			
				GameObject Smokeeffect22 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	            GameObject RocketProjectile22 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile22.transform.rotation = FirePos.transform.rotation;
				Smokeeffect22.transform.rotation = FirePos.transform.rotation;
				Down = true;
			}
			yield return new WaitForSeconds (0.8f);
			if(!Disabled) {				
				Down = false;
				
				GameObject Smokeeffect23 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	            GameObject RocketProjectile23 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile23.transform.rotation = FirePos.transform.rotation;
				Smokeeffect23.transform.rotation = FirePos.transform.rotation;
			}
			yield return new WaitForSeconds (0.4f);
			if(!Disabled) {
				Down = true;
			}
			yield return new WaitForSeconds (0.4f);
			if(!Disabled) {
				GameObject Smokeeffect33 = (GameObject)Instantiate (Smoke, FirePos.transform.position, Quaternion.identity);
	            GameObject RocketProjectile33 = (GameObject)Instantiate (Rocket2, FirePos.transform.position, Quaternion.identity);
				RocketProjectile33.transform.rotation = FirePos.transform.rotation;
				Smokeeffect33.transform.rotation = FirePos.transform.rotation;
			}
			yield return new WaitForSeconds (0.6f);
			Down = false;
			yield return new WaitForSeconds (2);
			if(!Disabled) {
				animation.CrossFade(IdleAnimation.name, 0.3f);
				animation[IdleAnimation.name].speed = idleanimspeed;	
			}
			yield return new WaitForSeconds (2);
			if(!Disabled) {			
				StartCoroutine(Chooseaction());
			}
	}
	
	/// <summary>
	/// Swaps the facing side unless the AI is disabled; when neither side is set, the else branch
	/// picks the right side.
	/// </summary>
	public virtual void  ChangeSide () {
		if(!Disabled) {
			if(RightSide)  {
				RightSide = false;
				LeftSide = true;
			}
			else {
				RightSide = true;
				LeftSide = false;
			}
		}
	}
	
	public virtual void  DisableAI () {
		Disabled = true;
	}
	
	public virtual void  EnableAI () {
		Disabled = false;
	}
	
	public virtual void  HurtReady () {
		Stuck2 = true;
	}
	
	public virtual void  UnHurtReady () {
		Stuck2 = false;
	}
	
	/// <summary>
	/// Middle pulls the dying boss back to MiddlePos while Update fades the music and plays the
	/// death clip; Battleover is sent 5 s later.
	/// </summary>
	public virtual IEnumerator  Dyinghere () {
		Dying = true;
		Disabled = true;
		RightSide = false;
		LeftSide = false;
		Middle = true;
		
		yield return new WaitForSeconds (5);
		Bosstrigger.SendMessage ("Battleover", 1);
	}
	
	public virtual void  Update () {
		// Translate works in local space, so with the 30 degree pitch of a side stance the drop
		// follows the tilted axis.
		if(Up) {
			transform.Translate(Vector3.up * 5 * Time.deltaTime);
		}
		if(Down) {
			transform.Translate(Vector3.down * 5 * Time.deltaTime);		
		}
		
		// Several glide flags can be true together. Each MoveTowards runs in turn from the result
		// of the one before.
		if(Middle) {
			transform.position = Vector3.MoveTowards(transform.position, MiddlePos.position, Time.deltaTime * Movespeed);
		}
		if(MiddleBack) {
			transform.position = Vector3.MoveTowards(transform.position, MiddlePosBack.position, Time.deltaTime * Movespeed);
		}
		if(AtLeftPos) {
			transform.position = Vector3.MoveTowards(transform.position, LeftPos.position, Time.deltaTime * Movespeed2);
		}
		if(AtRightPos) {
			transform.position = Vector3.MoveTowards(transform.position, RightPos.position, Time.deltaTime * Movespeed2);
		}
		
		// Each pair of assignments sets yaw first and then pitch while keeping the new yaw. When
		// both side flags are true, no branch runs and the rotation stays as it was.
		if(!RightSide && !LeftSide) {
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 180, transform.eulerAngles.z);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
		}
		
		
		if(LeftSide && !RightSide) {
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 90, transform.eulerAngles.z);
			transform.eulerAngles = new Vector3(30, transform.eulerAngles.y, transform.eulerAngles.z);
		}
		
		if(RightSide && !LeftSide) {
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, -90, transform.eulerAngles.z);
			transform.eulerAngles = new Vector3(30, transform.eulerAngles.y, transform.eulerAngles.z);
		}
		
		// The volume falls 0.05 per second, so from the default 1 it reaches 0 after 20 s. The
		// crossfade to the death clip is reissued every frame.
		if(Dying) {
			MusicVolume -= 0.05f * Time.deltaTime;
			audio.volume = MusicVolume;	
			Disabled = true;		
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;	
		}
	}
	
	public virtual void  OnGUI () {
		if(Text) {
			// The rectangle sits at fixed pixel 600,600 but its size scales with the screen. For
			// example, 1920 by 1080 gives 640 by 432.
			GUI.DrawTexture(new Rect(600, 600, Screen.width/3, Screen.height/2.5f), BossName);
		}
	}
	
	public virtual void  Main () {}
}
