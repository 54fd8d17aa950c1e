/*
 * Drives the boss through its intro, a repeating attack and move cycle, side switching, death and
 * music. Intro ends by sending Introover and starting Chooseaction, which idles for two seconds
 * and then starts the action picked by ActionNumber. Each action increments ActionNumber and calls
 * Chooseaction again, and FixedUpdate wraps 3 back to 0, so the boss cycles through Attack, Move
 * and Move2. Each step records AIGeneration, and EnableAI bumps it so any step from before ends at
 * its next check. FixedUpdate also fades the music and slides the boss toward LPos or RPos.
 */
using UnityEngine;
using System.Collections;

public class Viper : MonoBehaviour 
{
	//Music for Boss
	public AudioClip bossmusic;
	bool MusicVolRise;
	public float MusicVolumeOrigin = 0.5f;
	/// <summary>
	/// Starts at 0 and is capped at MusicVolumeOrigin in FixedUpdate.
	/// </summary>
	float MusicVolume;
	
	//Animations
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip move;
	public float movespeed = 1.5f;
	public AnimationClip move2;
	public float movespeed2 = 1.5f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	
	//Difficulty Setting
	public bool Easy;
	public bool Medium;
	public bool Hard;
	
	//Other
	public bool Moving;
	public bool Left;
	public Transform LPos;
	public bool Right = true;
	public Transform RPos;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	public Texture BossName;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	public Transform Ben;
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	int MoveNumber;
	
	//Attack
	public GameObject Laser;
	public Transform MouthSpawn;
	bool AttackingLock;
	int AttNumber;
	/// <summary>
	/// 0 starts Attack, 1 starts Move and 2 starts Move2.
	/// </summary>
	int ActionNumber;
	int AIGeneration;
	
	//Choose Easy Mode
	public virtual void Start ()
	{
		// Sets only Easy, so the other two flags keep their Inspector values until one of the diff
		// methods runs.
		Easy = true;
	}
	
	public virtual void Easydiff ()
	{
		Easy = true;
		Medium = false;
		Hard = false;
	}
	
	public virtual void Mediumdiff ()
	{
		Easy = false;
		Medium = true;
		Hard = false;
	}
	
	public virtual void Harddiff ()
	{
		Easy = false;
		Medium = false;
		Hard = true;
	}
	
	//Intro Bosss Battle
	public virtual IEnumerator Intro ()
	{
		// With the default values this takes 5.8 plus 2 plus 6, or 13.8 seconds, before Introover
		// is sent, and the name texture appears textdelay seconds into the animation.
		Ben.SendMessage("Idle", 1);
		yield return new WaitForSeconds(5.8f);
		Ben.SendMessage("GetUp", 1);
		MusicVolRise = true;
		yield return new WaitForSeconds(2);
		Ben.SendMessage("Parent", 1);
		audio.clip = bossmusic;
		audio.Play();
		
		animation.CrossFade (IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		
		StartCoroutine( Introtext() );
		yield return new WaitForSeconds(introduration);
		
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		
		StartCoroutine( Chooseaction() );
	}

	public virtual IEnumerator Introtext ()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	public virtual IEnumerator Chooseaction ()
	{
		int gen = AIGeneration;
		if (!Dying && !Disabled)
		{
			Moving = false;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds (2);
			// Stops this chain if EnableAI ran during the idle wait.
			if (gen != AIGeneration) yield break;
			// Only one ActionNumber branch can match, and if Disabled is set at this point nothing
			// is started and the cycle ends.
			if (!Disabled)
			if (ActionNumber == 0) StartCoroutine( Attack() );
			if (!Disabled)
			if (ActionNumber == 1) StartCoroutine( Move() );
			if (!Disabled)
			if (ActionNumber == 2) StartCoroutine( Move2() );
		}
	}
	
	//Actions
	public virtual IEnumerator Attack ()
	{
		int gen = AIGeneration;
		// If any of these checks fails, the coroutine ends without calling Chooseaction, which
		// stops the loop.
		if (!Disabled && !Moving && !Dying)
		{
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed = attackanimspeed;
		yield return new WaitForSeconds (2);
		
		// Parenting to MouthSpawn makes the laser follow the mouth. It emits for 2.4 seconds, then
		// gets StopEmit, and is destroyed a second later.
		var laser = (GameObject)Instantiate(Laser, MouthSpawn.transform.position, Quaternion.identity);
		laser.transform.rotation = MouthSpawn.rotation;
		laser.transform.parent = MouthSpawn;
		yield return new WaitForSeconds(2.4f);
		
		laser.SendMessage("StopEmit", 1);
		yield return new WaitForSeconds(1);
		Destroy(laser);
		
		// The increment comes before the generation check, so even a chain that is stopped here
		// still advances the cycle.
		ActionNumber++;
		if (gen != AIGeneration) yield break;
		StartCoroutine( Chooseaction() );
		}
	}
	
	public virtual IEnumerator Move ()
	{
		int gen = AIGeneration;
		if (!Disabled && !Moving && !Dying)
		{
		animation.CrossFade(move.name, 0.5f);
		animation[move.name].speed = movespeed;
		yield return new WaitForSeconds (3);
		
		ActionNumber++;
		if (gen != AIGeneration) yield break;
		StartCoroutine( Chooseaction() );
		}
	}
	
	public virtual IEnumerator Move2 ()
	{
		int gen = AIGeneration;
		if (!Disabled && !Moving && !Dying)
		{
		animation.CrossFade(move2.name, 0.5f);
		animation[move2.name].speed = movespeed2;
		yield return new WaitForSeconds (3);
		
		ActionNumber++;
		if (gen != AIGeneration) yield break;
		StartCoroutine( Chooseaction() );
		}
	}
	
	//Sidestuff
	public virtual void ChangeSide ()
	{
		// Left is checked first, so if both flags are set the boss turns to the right side.
		if (Left)
		StartCoroutine( RightSide() );
		
		else
		if (Right)
		StartCoroutine( LeftSide() );
	}
	
	public virtual IEnumerator LeftSide ()
	{
		Right = false;
		Left = true;
		
		var oldRotation = transform.rotation;
		// Both side methods turn by -180 degrees around Y. The target is read after the turn and
		// then eased from the old rotation with t counting seconds, so the turn takes about one
		// second.
		transform.Rotate(0, -180, 0);
		var newRotation = transform.rotation;
		
		float t = 0;

		while (t <= 1.0)
		{
   		    transform.rotation = Quaternion.Slerp (oldRotation, newRotation, t);
     	    yield return null;
      	    t += Time.deltaTime;
   		}
		// Snaps to the exact target, because the last loop step stops short of t equal to 1.
		transform.rotation = newRotation;
	}
	
	public virtual IEnumerator RightSide ()
	{
		Right = true;
		Left = false;
		
		var oldRotation = transform.rotation;
		transform.Rotate(0, -180, 0);
		var newRotation = transform.rotation;
		
		float t = 0;

		while (t <= 1.0)
		{
   		    transform.rotation = Quaternion.Slerp (oldRotation, newRotation, t);
     	    yield return null;
      	    t += Time.deltaTime;
   		}
		transform.rotation = newRotation;
	}
	
	//Boss talking
	public virtual void NoIntrotext ()
	{
		Text = false;
	}
	
	public virtual void DisableAI ()
	{
		Disabled = true;
	}
	
	public virtual void EnableAI ()
	{
		Disabled = false;
		// Bumping the generation makes steps started before this call end instead of running next
		// to a new chain.
		AIGeneration++;
	}
	
	//BOSS IS DYING
	public virtual IEnumerator Dyinghere ()
	{
		Dying = true;
		// Leaves 13 seconds for the death animation and music fade before the trigger ends the
		// battle.
		yield return new WaitForSeconds(13);
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	//Extra
	public virtual void FixedUpdate ()
	{
		// Applied before this step's change, so a new volume is heard on the next physics step.
		audio.volume = MusicVolume;
		// Wraps the action cycle Attack, Move, Move2 back to the attack.
		if (ActionNumber == 3)
		ActionNumber = 0;
		
		if (Dying)
		{
			MusicVolume -= (0.1f * Time.deltaTime);
			// Set on every step while dying, so any AI step still pending sees Disabled and starts
			// nothing more.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		
		if (MusicVolRise)
		if (!Dying)
		MusicVolume += 0.2f * Time.deltaTime;
		
		if (MusicVolume > MusicVolumeOrigin)
		MusicVolume = MusicVolumeOrigin;
		
		//MOVING left or right
		if (Left)
		if (!Right)
		transform.position = Vector3.MoveTowards(transform.position, LPos.position, Time.deltaTime * Movespeed);
		
		// The side methods always flip both flags together, so only one of these moves runs,
		// covering at most Movespeed times deltaTime per step.
		if (!Left)
		if (Right)
		transform.position = Vector3.MoveTowards(transform.position, RPos.position, Time.deltaTime * Movespeed);
	}
	
	public virtual void OnGUI ()
	{
		// The size follows the screen, so at 1920 by 1080 the texture is 640 by 432, but its
		// corner stays fixed at 600, 600.
		if (Text)
		GUI.DrawTexture(new Rect(600, 600, Screen.width/3, Screen.height/2.5f), BossName);
	}
}
