/*
 * Runs a boss fight as a chain of coroutines. Intro plays the opening animation, drops the
 * platform, starts the music and then hands off to Chooseaction. Chooseaction idles, then starts
 * the move picked by ActionNumber. Each move takes AttackingLock, plays its clip, advances
 * ActionNumber and calls Chooseaction again. The coroutines only set position flags; Update reads
 * them every frame to slide the transform toward the matching target, and also wraps ActionNumber
 * and drives the death fade.
 */
using UnityEngine;
using System.Collections;

public class IceGolem1 : MonoBehaviour {
	public Texture BossName;
	// music
	public AudioClip bossmusic;
	public float MusicVolume = 1;
	public Transform Bosscam;
	public Transform BosscamEndPos;
	// difficulties
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool HammerLess;
	public Transform HammerJoint;
	public Transform HeadSpawn;
	public Transform SpawnPos;
	public Transform SpawnPos2;
	public Transform SpawnPos3;
	public GameObject Iceicle;
	public GameObject Iceicle2;
	public Transform SlidePosFront;
	public bool AtSlidePosFront;
	public Transform SlidePosBack;
	public Transform SlidePosBack2;
	public bool AtSlidePosBack;
	public bool AbovePlatform;
	public Transform AbovePlatformPos;
	public Transform SlidePosBehind;
	public bool AtSlidePosBehind;
	public Transform Originpos;
	public Transform Newpos;
	public bool AtIntropos1;
	public bool AtIntropos2;
	public bool Attacking;
	private bool AttackingLock;
	private bool SpawningLock;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	public Transform Platform;
	//
	// Intro
	//
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public float introduration = 6;
	private int ActionNumber;
	//
	// Battle moves 0-5
	//
		// idle animations (0.5f) use
	public AnimationClip IdleAnimation;
    public float idleanimspeed = 1;
	public AnimationClip IdleAnimation2;
    public float idleanimspeed2 = 1;
		// attack animations (0.1f) use
	public AnimationClip AttackAnimation;
    public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimation2;
    public float attackanimspeed2 = 1.5f;
	public AnimationClip AttackAnimation3;
    public float attackanimspeed3 = 1.5f;
	public AnimationClip AttackAnimation4;
	public float attackanimspeed4 = 1.5f;
	public float attackanimspeedhard = 3;
		// sideswitch animations (0.1f) use
	public AnimationClip SwitchAnim;
	public float SwitchAnimSpeed = 1.5f;
	public float SwitchAnimSpeed2 = -1.5f;
		// death animation
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	//
	// additional
	//
	private int AttNumber;
	public Transform SphereSpawn;
	public GameObject Sphere;
	bool MoveCamToEndPos;
	/// <summary>
	/// Only Easy is forced on here; Medium and Hard keep whatever values they already hold.
	/// </summary>
	public virtual void Start () 
	{
		Easy = true;
	}
	public virtual void Easydiff()
	{
		Easy = true;
		Medium = false;
		Hard = false;
	}
	public virtual void Mediumdiff()
	{
		Easy = false;
		Medium = true;
		Hard = false;
	}
	public virtual void Harddiff()
	{
		Easy = false;
		Medium = false;
		Hard = true;
	}
	
	public virtual IEnumerator Intro ()
	{
		animation.CrossFade(this.IntroAnimation.name,0.1f);
		animation[this.IntroAnimation.name].speed = introanimspeed;
		AtIntropos1 = true;
		yield return new WaitForSeconds(1);
		// WaitForSeconds runs on scaled time, so at 0.2 the 0.4 second wait lasts about 2 real
		// seconds of slow motion.
		Time.timeScale = 0.2F;
		yield return new WaitForSeconds(0.4f);
		introanimspeed += 1;
		Time.timeScale  = 1;
		AtIntropos1 = false;
		AtIntropos2 = true;
		yield return new WaitForSeconds(1);
		Platform.SendMessage("Fall",1);
		yield return new WaitForSeconds(1);
		gameObject.SendMessage("Battlestart",1);
		audio.clip = bossmusic;
		audio.Play();
		Bosstrigger.SendMessage("Introover",1);
		yield return new WaitForSeconds(15);
		AtIntropos2 = false;
		// Teleports to SlidePosBack2; with AtSlidePosBack set, Update then slides the boss toward
		// SlidePosBack at 10 units per second.
		gameObject.transform.position = SlidePosBack2.transform.position;
		AtSlidePosBack = true;
		// Sets the yaw to 90 degrees and keeps the other rotation axes.
		int a = 90;
		Vector3 b = transform.eulerAngles;
		b.y = a;
		transform.eulerAngles = b;
		animation.CrossFade(this.IdleAnimation.name,0.5f);
		animation[this.IdleAnimation.name].speed = this.idleanimspeed;
		yield return new WaitForSeconds(4);
		StartCoroutine(Chooseaction());
	}
	
	/// <summary>
	/// Ends without starting another move if Dying or Disabled, which stops the whole chain.
	/// EnableAI only clears the flag and does not call this again.
	/// </summary>
	public virtual IEnumerator Chooseaction ()
	{
		if(!Dying)
		{
			if(!Disabled)
			{
				Attacking = false;
					// Idle clip depends on the side; with neither flag set, the current clip keeps
					// playing.
					if(AtSlidePosBack)
					{
						animation.CrossFade(this.IdleAnimation.name,0.5f);
						animation[this.IdleAnimation.name].speed = this.idleanimspeed;
					}
					if(AtSlidePosFront)
					{
						animation.CrossFade(this.IdleAnimation2.name,0.5f);
						animation[this.IdleAnimation2.name].speed = this.idleanimspeed2;
					}
				yield return new WaitForSeconds(3);
				// The cycle is attack, spawn, switch, attack, spawn, switch for 0 to 5, and Update
				// resets 6 to 0. For 0 and 3, if neither side flag is set, no move starts and the
				// chain ends.
				if(ActionNumber == 0)
				{
					if(AtSlidePosBack)
					StartCoroutine(AttackBack());
					if(AtSlidePosFront)
					StartCoroutine(AttackFront());
				}
				if(ActionNumber == 1)
				StartCoroutine(Spawn());
				if(ActionNumber == 2)
				StartCoroutine(Sideswitch());
				if(ActionNumber == 3)
				{
					if(AtSlidePosBack)
					StartCoroutine(AttackBack());
					if(AtSlidePosFront)
					StartCoroutine(AttackFront());
				}
				if(ActionNumber == 4)
				StartCoroutine(Spawn());
				if(ActionNumber == 5)
				StartCoroutine(Sideswitch());
			}
		}
	}
	
	public virtual IEnumerator AttackBack ()
	{
		// While another move holds the lock, this call restarts selection instead, and selection
		// waits 3 seconds before trying again.
		if(AttackingLock)
		StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
			AttackingLock = true;
			animation.CrossFade(this.AttackAnimation.name,0.1f);
			animation[this.AttackAnimation.name].speed = this.attackanimspeed;
			// The platform Hit and camera shake land 2.3 seconds into the clip. The whole move
			// lasts 4 seconds.
			yield return new WaitForSeconds(2.3f);
			Platform.SendMessage("Hit",1);
			Bosscam.SendMessage("Shake",1);
			yield return new WaitForSeconds(1.7f);
			// ActionNumber is advanced before Chooseaction so the next pick sees the next step.
			// The lock is released right after; Chooseaction waits 3 seconds before its next move,
			// so the lock is clear by then.
			ActionNumber ++;
			StartCoroutine(Chooseaction());
			AttackingLock = false;
		}
	}
	
	public virtual IEnumerator AttackFront ()
	{
		if(AttackingLock)
		StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
		if(!Disabled)
		{
			AttackingLock = true;
			animation.CrossFade(this.AttackAnimation2.name,0.1f);
			animation[this.AttackAnimation2.name].speed = this.attackanimspeed2;
			yield return new WaitForSeconds(3);
			ActionNumber ++;
			StartCoroutine(Chooseaction());
			AttackingLock = false;	
		}

		}
	}
	
	public virtual IEnumerator Spawn ()
	{
		if(AttackingLock)
		StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
		if(!Disabled)
		{
			AttackingLock = true;
			// While set, Update moves the boss toward SlidePosBehind instead of its side position.
			// That lasts 4 seconds, then it slides back while idling 5 more.
			AtSlidePosBehind = true;
			animation.CrossFade(this.AttackAnimation3.name,0.1f);
			animation[this.AttackAnimation3.name].speed = this.attackanimspeed3;
			yield return new WaitForSeconds(1);
			yield return new WaitForSeconds(3);
			AtSlidePosBehind = false;
			if(AtSlidePosBack)
			{
					animation.CrossFade(this.IdleAnimation.name,0.5f);
					animation[this.IdleAnimation.name].speed = this.idleanimspeed;
			}
			if(AtSlidePosFront)
			{
					animation.CrossFade(this.IdleAnimation2.name,0.5f);
					animation[this.IdleAnimation2.name].speed = this.idleanimspeed2;
			}
			yield return new WaitForSeconds(5);
			ActionNumber ++;
			StartCoroutine(Chooseaction());
			AttackingLock = false;	
		}

		}
	}
	
	/// <summary>
	/// The same clip is used both ways: positive speed from the back, SwitchAnimSpeed2 (negative by
	/// default) from the front, so it plays reversed.
	/// </summary>
	public virtual IEnumerator Sideswitch ()
	{
		if(AttackingLock)
		StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
			AttackingLock = true;
			if(AtSlidePosBack)
			{
				animation.CrossFade(this.SwitchAnim.name,0.1f);
				animation[this.SwitchAnim.name].speed = this.SwitchAnimSpeed;
			}
			else if(AtSlidePosFront)
			{
				animation.CrossFade(this.SwitchAnim.name,0.1f);
				animation[this.SwitchAnim.name].speed = this.SwitchAnimSpeed2;
			}
			// For 1.5 seconds Update targets AbovePlatformPos. After that the side flags swap, and
			// the boss slides to the opposite side.
			AbovePlatform = true;
			yield return new WaitForSeconds(1.5f);
			AbovePlatform = false;
			if(AtSlidePosBack)
			{
				AtSlidePosBack = false;
				AtSlidePosFront = true;
			}
			else if(AtSlidePosFront)
			{
				AtSlidePosFront = false;
				AtSlidePosBack = true;
			}
			yield return new WaitForSeconds(2);
			// The shake comes 3.5 seconds after the switch starts, and the next pick follows 1
			// second later.
			Bosscam.SendMessage("Shake",1);
			yield return new WaitForSeconds(1);
			ActionNumber ++;
			StartCoroutine(Chooseaction());
			AttackingLock = false;
		}
	}
	
	public virtual void DisableAI () {
	Disabled = true;
	}
	
	public virtual void EnableAI () {
	Disabled = false;
	}
	
	/// <summary>
	/// Setting Dying makes Update fade the music, hold Disabled and play the death clip each frame.
	/// The steps here then span 8 seconds before the sphere appears.
	/// </summary>
	public virtual IEnumerator Dyinghere ()
	{
		Dying = true;
		yield return new WaitForSeconds(3);
		Bosstrigger.SendMessage("PlayersDisableMovement",1);
		yield return new WaitForSeconds(3);
		Platform.SendMessage("EndOfBattle");
		yield return new WaitForSeconds(2);
		Bosstrigger.SendMessage("PlayersEnableMovement",1);
		// Unparenting lets Update move the camera on its own toward BosscamEndPos at 7 units per
		// second.
		Bosscam.transform.parent = null;
		MoveCamToEndPos = true;
		Instantiate(Sphere, SphereSpawn.transform.position, Quaternion.identity);
	}
	
	public virtual void Update ()
	{
		// The moves only increment ActionNumber, so wrapping here keeps it within 0 to 5 for
		// Chooseaction.
		if(ActionNumber == 6)
		ActionNumber = 0;

		// Scale zero hides the hammer, and the scale is reapplied every frame.
		if(HammerLess)
		HammerJoint.localScale = new Vector3(0,0,0);
		else
		HammerJoint.localScale = new Vector3(1,1,1);
	
		// When several flags hold, the later assignment in this sequence wins. So AbovePlatform
		// and the intro flags override the side targets.
		if(AtSlidePosBack && !AtSlidePosBehind && !AbovePlatform)
		transform.position = Vector3.MoveTowards(transform.position, SlidePosBack.position, Time.deltaTime*10);
		if(AbovePlatform)
		transform.position = Vector3.MoveTowards(transform.position, AbovePlatformPos.position, Time.deltaTime*10);
		if(AtSlidePosFront && !AtSlidePosBehind && !AbovePlatform)
		transform.position = Vector3.MoveTowards(transform.position, SlidePosFront.position, Time.deltaTime*10);
		if(AtSlidePosBehind)
		transform.position = Vector3.MoveTowards(transform.position, SlidePosBehind.position, Time.deltaTime*10);
		// Lerp moves 3 times deltaTime of the remaining gap each frame, easing in without a fixed
		// speed. The MoveTowards lines use constant units per second.
		if(AtIntropos1)
		transform.position = Vector3.Lerp(transform.position, Originpos.position, Time.deltaTime*3);
		if(AtIntropos2)
		transform.position = Vector3.MoveTowards(transform.position, Newpos.position, Time.deltaTime*25);
		if(MoveCamToEndPos)
		Bosscam.transform.position = Vector3.MoveTowards(Bosscam.transform.position, BosscamEndPos.position, Time.deltaTime*7);
		audio.volume = MusicVolume;
		if(Dying)
		{
			// Starting from 1, the volume drops 0.05 per second and reaches 0 after 20 seconds. It
			// is written to the AudioSource on the next frame.
			MusicVolume -= 0.05f * Time.deltaTime;
			Disabled = true;
			// CrossFade is called every frame while dying, so the death clip stays the target over
			// any clip another coroutine starts.
			animation.CrossFade(this.Deathanimation.name,0.5f);
			animation[this.Deathanimation.name].speed = DeathAnimSpeed;
		}	
	}
}
