/*
 * Runs a boss fight as a chain of coroutines. Intro plays the music and the spin animation, then
 * starts Chooseaction, which picks the next move from ActionNumber and the Roofed flag. Every move
 * ends by adding one to ActionNumber and starting Chooseaction again. FixedUpdate does the
 * per-step work that the coroutines only signal through flags: it wraps ActionNumber, faces the
 * boss left or right, switches the damage area, fades the music while dying, and steps toward
 * whichever target the MovingtoXX flags name. Disabled and Dying guard several moves and all
 * movement, and every timed pause in a move goes through WaitForSecondsOrTap, so DisableAI can end
 * all pending pauses at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lamivern : MonoBehaviour
{
	public Texture BossName;
	public AudioClip bossmusic;
	public float MusicVolume = 1.0f;
	public bool Vulnlock;
	public bool Vulnerable;
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	public AnimationClip IdleAnimationroof;
	public float idleanimspeedroof = 1;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimationT;
	public float attackanimspeedT = 1.5f;
	public AnimationClip AttackAnimationroof;
	public float attackanimspeedroof = 1.5f;
	public AnimationClip FlyAnimation;
	public float flyanimspeed = 1;
	public AnimationClip FlyAnimationroof;
	public float flyanimspeedroof = 1;
	public AnimationClip SpinAnimation;
	public float spinanimspeed = 1;
	public AnimationClip Stickanimation;
	public float StickAnimSpeed = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public float damping = 6.0f;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public Transform VulnArea;
	public bool Attacking;
	/// <summary>
	/// While true, FixedUpdate keeps DMGArea disabled and skips levelling the x and z angles.
	/// </summary>
	public bool Moving;
	public bool Dying;
	/// <summary>
	/// Chooses the roof branch in Chooseaction. HitRoof sets it, and RoofDive, RoofDiveSpecial and
	/// HitGround clear it.
	/// </summary>
	public bool Roofed;
	public bool Disabled;
	public bool LookingLeft;
	public bool LookingRight;
	public Transform Boss;
	public Transform Bosscam;
	public Transform Bosstrigger;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	private int MoveNumber;
	private bool AttackingLock;
	/// <summary>
	/// Holds the result of Random.Range(0,2). With int arguments the upper bound is excluded, so it
	/// is only ever 0 or 1.
	/// </summary>
	private int AttNumber;
	public GameObject Attackeffectprefab;
	/// <summary>
	/// Targets that FixedUpdate steps toward on each physics step. The coroutines only set these
	/// flags, and HitGround or HitRoof clear all five together.
	/// </summary>
	public bool MovingtoUL;
	public bool MovingtoUR;
	public bool MovingtoLL;
	public bool MovingtoLR;
	public bool Movingtocenter;
	public Transform UpperLeft;
	public Transform UpperRight;
	public Transform LowerLeft;
	public Transform LowerRight;
	public Transform Center;
	/// <summary>
	/// Step in the move cycle. Each finished move adds one, and FixedUpdate wraps it before
	/// Chooseaction reads it.
	/// </summary>
	private int ActionNumber;
	public Transform SpawnPos;
	public Transform SpawnPos2;
	public Transform SpawnPos3;
	public Transform SpawnPos4;
	public Transform SpawnPos5;
	public Transform SpawnPosroof;
	public Transform SpawnPosroof2;
	public Transform SpawnPosroof3;
	/// <summary>
	/// Per-drop pauses for the two special moves. Each is rolled as an int of 0 or 1 and stored as
	/// float seconds.
	/// </summary>
	private float SpawnDelay;
	private float SpawnDelay2;
	private float SpawnDelay3;
	private float SpawnDelay4;
	private float SpawnDelay5;
	private float SpawnDelay6;
	public GameObject RockPrefab;
	public GameObject StalagtiteHuge;
	public Transform DMGArea;
	public Transform DMGAreaTongue;
	public Transform StickArea;
	public GameObject Sphere;
	/// <summary>
	/// Tap counter. Each wait keeps a copy taken when it starts and compares it against this value
	/// every frame.
	/// </summary>
	private int WaitTaps;

	/// <summary>
	/// Easy is the starting difficulty. The three diff methods below each leave exactly one
	/// difficulty flag set.
	/// </summary>
	void Start()
	{
		Easy = true;
	}

	public void Easydiff()
	{
		Easy = true;
		Medium = false;
		Hard = false;
	}

	public void Mediumdiff()
	{
		Easy = false;
		Medium = true;
		Hard = false;
	}

	public void Harddiff()
	{
		Easy = false;
		Medium = false;
		Hard = true;
	}

	IEnumerator Intro()
	{
		audio.clip = bossmusic;
		audio.Play();
		animation.CrossFade(SpinAnimation.name, 0.5f);
		animation[SpinAnimation.name].speed = spinanimspeed;
		MovingtoUL = true;
		// Started by name so that NoIntrotext can stop it with StopCoroutine on the same string; a
		// string stop only matches coroutines started by name.
		StartCoroutine("Introtext");
		// A plain WaitForSeconds, so a tap does not shorten the intro.
		yield return new WaitForSeconds(introduration);
		animation.CrossFade(IdleAnimationroof.name, 1);
		animation[IdleAnimationroof.name].speed = idleanimspeedroof;
		LookingRight = true;
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		// The intro text is cleared before Bosstrigger gets Introover, and the first move waits a
		// further 2 seconds.
		Bosstrigger.SendMessage("Introover", 1);
		yield return new WaitForSeconds(2);
		StartCoroutine(Chooseaction());
	}

	IEnumerator Introtext()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}

	IEnumerator Chooseaction()
	{
		// If the boss is dying or disabled, the chain stops here and this method does not restart
		// itself. TongueStick therefore calls Chooseaction again on its own after EnableAI.
		if(!Dying && !Disabled)
		{
			Moving = false;
			Attacking = false;

			if(!Roofed)
			{
				animation.CrossFade(IdleAnimation.name, 1);
				animation[IdleAnimation.name].speed = idleanimspeed;
			}
			else
			{
				animation.CrossFade(IdleAnimationroof.name, 1);
				animation[IdleAnimationroof.name].speed = idleanimspeedroof;
			}

			// Idles for 2 seconds, or less if a tap arrives during the pause.
			yield return StartCoroutine(WaitForSecondsOrTap(2));

			if(!Roofed && !Disabled)
			{ 
				// Steps 0 and 2 both flip a coin between the rock throw and the tongue attack, so
				// on the ground those two steps are interchangeable.
				if (ActionNumber == 0)
				{
					AttNumber = Random.Range(0,2);
					if (AttNumber == 0)
						StartCoroutine(Attack());
					if (AttNumber == 1)
						StartCoroutine(AttackTongue());
				}

				if (ActionNumber == 1)
					StartCoroutine(GetRoofed());

				if(ActionNumber == 2)
				{ 
					AttNumber = Random.Range(0,2);
					if (AttNumber == 0)
						StartCoroutine(Attack());
					if (AttNumber == 1)
						StartCoroutine(AttackTongue());
				}

				if(ActionNumber == 3)
					StartCoroutine(GetRoofedSpecial());
			}

			// Both branches sit inside one synchronous stretch with no yield between them, so at
			// most one of them runs per call.
			if(Roofed)
			{
				if(ActionNumber == 0)
					StartCoroutine(AttackRoof());
				if(ActionNumber == 1)
					StartCoroutine(RoofDive());
				if(ActionNumber == 2)
					StartCoroutine(AttackRoof());
				if(ActionNumber == 3)
					StartCoroutine(RoofDiveSpecial());
			}
		}
	}

	IEnumerator Attack()
	{
		if(!Disabled && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			// Throws three rocks from SpawnPos, SpawnPos3 and SpawnPos5. Each rock copies its
			// spawn point's rotation after it is created.
			GameObject Rock = (GameObject)Instantiate (RockPrefab, SpawnPos.transform.position, Quaternion.identity);
			Rock.transform.rotation = SpawnPos.transform.rotation;
			GameObject Rock2 = (GameObject)Instantiate (RockPrefab, SpawnPos3.transform.position, Quaternion.identity);
			Rock2.transform.rotation = SpawnPos3.transform.rotation;
			GameObject Rock3 = (GameObject)Instantiate (RockPrefab, SpawnPos5.transform.position, Quaternion.identity);
			Rock3.transform.rotation = SpawnPos5.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(.3f));
			animation.CrossFade(IdleAnimation.name, 1);
			animation[IdleAnimation.name].speed = idleanimspeed;
			
			ActionNumber++;
			
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			StartCoroutine(Chooseaction());
		}
	}

	IEnumerator AttackTongue()
	{
		Attacking = true;
		animation.CrossFade(AttackAnimationT.name, 0.5f);
		animation[AttackAnimationT.name].speed = attackanimspeedT;
		yield return StartCoroutine(WaitForSecondsOrTap(1.3f));
		// After a 1.3 s wind-up, the vulnerable spot, the stick area and the tongue damage area
		// open together for 1.2 s. They then close in the same order.
		VulnArea.SendMessage("Activate", 1);
		StickArea.SendMessage("Activate", 1);
		DMGAreaTongue.SendMessage("Activate", 1);
		yield return StartCoroutine(WaitForSecondsOrTap(1.2f));
		VulnArea.SendMessage("Disable", 1);
		StickArea.SendMessage("Disable", 1);
		DMGAreaTongue.SendMessage("Disable", 1);
		yield return StartCoroutine(WaitForSecondsOrTap(0.5f));
		animation.CrossFade(IdleAnimation.name, 1);
		animation[IdleAnimation.name].speed = idleanimspeed;
		
		ActionNumber++;
		
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		StartCoroutine(Chooseaction());
	}

	IEnumerator AttackRoof()
	{
		Attacking = true;
		animation.CrossFade(AttackAnimationroof.name, 0.5f);
		animation[AttackAnimationroof.name].speed = attackanimspeedroof;
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		// The roof volley uses SpawnPos, SpawnPos2 and SpawnPos4 instead of the ground set.
		GameObject Rock4 = (GameObject)Instantiate (RockPrefab, SpawnPos.transform.position, Quaternion.identity);
		Rock4.transform.rotation = SpawnPos.transform.rotation;
		GameObject Rock5 = (GameObject)Instantiate (RockPrefab, SpawnPos2.transform.position, Quaternion.identity);
		Rock5.transform.rotation = SpawnPos2.transform.rotation;
		GameObject Rock6 = (GameObject)Instantiate (RockPrefab, SpawnPos4.transform.position, Quaternion.identity);
		Rock6.transform.rotation = SpawnPos4.transform.rotation;

		yield return StartCoroutine(WaitForSecondsOrTap(.3f));
			animation.CrossFade(IdleAnimationroof.name, 1);
			animation[IdleAnimationroof.name].speed = idleanimspeedroof;
		
		ActionNumber++;
		
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		StartCoroutine(Chooseaction());
	}

	IEnumerator GetRoofed()
	{
		if(!Disabled && !Dying)
		{
			animation.CrossFade(FlyAnimation.name, 0.5f);
			animation[FlyAnimation.name].speed = flyanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Moving = true;
			animation.CrossFade(SpinAnimation.name, 0.5f);
			animation[SpinAnimation.name].speed = spinanimspeed;
			// ActionNumber is raised before the flight ends, so the Chooseaction started after the
			// flight sees the next step.
			ActionNumber++;
			// Flies to the upper corner on the side the boss faces. This method does not set
			// Roofed; HitRoof does that on arrival.
			if(LookingLeft)
				MovingtoUL = true;
			else
				MovingtoUR = true;
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			// After 3 s the facing flips, so the next move faces the other side.
			if(LookingLeft)
			{
				LookingLeft = false;
				LookingRight = true;
			}
			else
			{
				LookingRight = false;
				LookingLeft = true;
			}

			StartCoroutine(Chooseaction());
		}
	}

	IEnumerator RoofDive()
	{
		animation.CrossFade(FlyAnimationroof.name, 0.5f);
		animation[FlyAnimationroof.name].speed = flyanimspeedroof;
		yield return StartCoroutine(WaitForSecondsOrTap(1));
			// Roofed drops as soon as the dive starts, before the boss lands, so the next
			// Chooseaction takes the ground branch.
			Roofed = false;
			Moving = true;
			animation.CrossFade(SpinAnimation.name, 0.5f);
			animation[SpinAnimation.name].speed = spinanimspeed;
			ActionNumber++;
			if(LookingLeft)
				MovingtoLL = true;
			else
				MovingtoLR = true;
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			if(LookingLeft)
			{
				LookingLeft = false;
				LookingRight = true;
			}
			else
			{
				LookingRight = false;
				LookingLeft = true;
			}
			
			StartCoroutine(Chooseaction());
	}

	IEnumerator GetRoofedSpecial()
	{
		if(!Disabled && !Dying)
		{
			animation.CrossFade(FlyAnimation.name, 0.5f);
			animation[FlyAnimation.name].speed = flyanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Moving = true;
			animation.CrossFade(SpinAnimation.name, 0.5f);
			animation[SpinAnimation.name].speed = spinanimspeed;
			ActionNumber++;

			// Unlike GetRoofed, this move crosses to the upper corner on the side the boss is not
			// facing. Facing is not flipped afterwards.
			if(LookingLeft)
				MovingtoUR = true;
			else
				MovingtoUL = true;

			yield return StartCoroutine(WaitForSecondsOrTap(2));
			animation.CrossFade(IdleAnimationroof.name, 1);
			animation[IdleAnimationroof.name].speed = idleanimspeedroof;

			// Each delay is 0 or 1 s, so the six drops take between 0 and 6 s in total. For
			// example, rolls of 1, 0, 1, 1, 0, 1 give 4 s.
			SpawnDelay = Random.Range(0,2);
			SpawnDelay2 = Random.Range(0,2);
			SpawnDelay3 = Random.Range(0,2);
			SpawnDelay4 = Random.Range(0,2);
			SpawnDelay5 = Random.Range(0,2);
			SpawnDelay6 = Random.Range(0,2);
			
			// A roll of 0 gives a wait whose loop never runs, so that rock follows the previous
			// one with no pause of its own.
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock11 = (GameObject)Instantiate (RockPrefab, SpawnPosroof.transform.position, Quaternion.identity);
			Rock11.transform.rotation = SpawnPosroof.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay2));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock22 = (GameObject)Instantiate (RockPrefab, SpawnPosroof2.transform.position, Quaternion.identity);
			Rock22.transform.rotation = SpawnPosroof2.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay3));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock33 = (GameObject)Instantiate (RockPrefab, SpawnPosroof3.transform.position, Quaternion.identity);
			Rock33.transform.rotation = SpawnPosroof3.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay4));
			Bosscam.SendMessage("Shake", 1);
			// The fourth and fifth drops reuse the second and third roof spawn points.
			GameObject Rock222 = (GameObject)Instantiate (RockPrefab, SpawnPosroof2.transform.position, Quaternion.identity);
			Rock222.transform.rotation = SpawnPosroof2.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay5));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock2222 = (GameObject)Instantiate (RockPrefab, SpawnPosroof3.transform.position, Quaternion.identity);
			Rock2222.transform.rotation = SpawnPosroof3.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay6));
			Bosscam.SendMessage("Shake", 1);
			// The last drop is the huge stalactite. Its rotation is not copied from the spawn
			// point.
			GameObject STite = (GameObject)Instantiate (StalagtiteHuge, SpawnPosroof.transform.position, Quaternion.identity);
			StartCoroutine(Chooseaction());
		}
	}

	IEnumerator RoofDiveSpecial()
	{
		if(!Disabled && !Dying)
		{
			// Roofed is cleared before the fly animation, earlier than in RoofDive.
			Roofed = false;
			animation.CrossFade(FlyAnimationroof.name, 0.5f);
			animation[FlyAnimationroof.name].speed = flyanimspeedroof;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Moving = true;
			animation.CrossFade(SpinAnimation.name, 0.5f);
			animation[SpinAnimation.name].speed = spinanimspeed;
			ActionNumber++;
			// Dives to the lower corner on the far side, the mirror of GetRoofedSpecial's
			// crossing.
			if(LookingLeft)
				MovingtoLR = true;
			else
				MovingtoLL = true;

			yield return StartCoroutine(WaitForSecondsOrTap(2));

			SpawnDelay = Random.Range(0,2);
			SpawnDelay2 = Random.Range(0,2);
			SpawnDelay3 = Random.Range(0,2);
			SpawnDelay4 = Random.Range(0,2);
			SpawnDelay5 = Random.Range(0,2);
			SpawnDelay6 = Random.Range(0,2);

			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock111 = (GameObject)Instantiate (RockPrefab, SpawnPosroof.transform.position, Quaternion.identity);
			Rock111.transform.rotation = SpawnPosroof.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay2));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock22222 = (GameObject)Instantiate (RockPrefab, SpawnPosroof2.transform.position, Quaternion.identity);
			Rock22222.transform.rotation = SpawnPosroof2.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay3));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock333 = (GameObject)Instantiate (RockPrefab, SpawnPosroof3.transform.position, Quaternion.identity);
			Rock333.transform.rotation = SpawnPosroof3.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay4));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock222222 = (GameObject)Instantiate (RockPrefab, SpawnPosroof2.transform.position, Quaternion.identity);
			Rock222222.transform.rotation = SpawnPosroof2.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay5));
			Bosscam.SendMessage("Shake", 1);
			GameObject Rock22222222 = (GameObject)Instantiate (RockPrefab, SpawnPosroof3.transform.position, Quaternion.identity);
			Rock22222222.transform.rotation = SpawnPosroof3.transform.rotation;
			
			yield return StartCoroutine(WaitForSecondsOrTap(SpawnDelay6));
			Bosscam.SendMessage("Shake", 1);

			// The final drop is a coin flip between the huge stalactite and one more rock.
			AttNumber = Random.Range(0,2);

			if(AttNumber == 0)
			{
				GameObject STite2 = (GameObject)Instantiate (StalagtiteHuge, SpawnPosroof.transform.position, Quaternion.identity);
			}

			if(AttNumber == 1)
			{
		GameObject Rock1111 = (GameObject)Instantiate (RockPrefab, SpawnPosroof.transform.position, Quaternion.identity);
		Rock1111.transform.rotation = SpawnPosroof.transform.rotation;
			}

			StartCoroutine(Chooseaction());
		}
	}

	IEnumerator TongueStick()
	{
		// DisableAI raises WaitTaps, which ends every wait already running. The waits started
		// below take the new count when they begin, so they run their full length.
		DisableAI();
		animation.CrossFade(Stickanimation.name, 0.5f);
		animation[Stickanimation.name].speed = StickAnimSpeed;
		yield return StartCoroutine(WaitForSecondsOrTap(0.7f));
		// Hurt and Shake go to other components: Hurt to the boss's own object and Shake to the
		// camera.
		gameObject.SendMessage("Hurt", 1);
		Bosscam.SendMessage("Shake", 1);
		yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
		// EnableAI must come before Chooseaction, or Chooseaction would exit at once on Disabled
		// and the chain would stop.
		EnableAI();
		ActionNumber++;
		StartCoroutine(Chooseaction());
	}

	IEnumerator HitGround()
	{
		// Movement carries on for 0.4 s more before every target flag is cleared. At a 0.02 s
		// fixed step that is about 20 steps.
		yield return StartCoroutine(WaitForSecondsOrTap(0.4f));
		MovingtoUL = false;
		MovingtoUR = false;
		MovingtoLL = false;
		MovingtoLR = false;
		Movingtocenter = false;
		Roofed = false;
		Bosscam.SendMessage("Shake", 1);
	}

	IEnumerator HitRoof()
	{
		// Roofed is set at once, before the wait, while the movement flags are only cleared after
		// it.
		Roofed = true;
		yield return StartCoroutine(WaitForSecondsOrTap(0.4f));
		MovingtoUL = false;
		MovingtoUR = false;
		MovingtoLL = false;
		MovingtoLR = false;
		Movingtocenter = false;
		Bosscam.SendMessage("Shake", 1);
	}

	public void NoIntrotext()
	{
		StopCoroutine("Introtext");
		Text = false;
	}

	public void DisableAI()
	{
		// Bosstrigger is told first, then Disabled is set, then every running wait is ended.
		Bosstrigger.SendMessage("HurtNow");
		Disabled = true;
		tappedWaitForSecondsOrTap();
	}

	public void EnableAI()
	{
		Disabled = false;
	}

	IEnumerator Dyinghere()
	{
		// Setting Dying makes FixedUpdate fade the music and hold the death animation. The two
		// waits here are plain WaitForSeconds, so taps do not shorten them.
		Dying = true;
		yield return new WaitForSeconds(3);
		// The sphere appears at SpawnPos after 3 s, and Battleover is sent 3 s after that.
		Instantiate(Sphere, SpawnPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(3);
		Bosstrigger.SendMessage("Battleover", 1);
	}

	void FixedUpdate()
	{
		// Volume is copied before the fade step below, so it trails MusicVolume by one step.
		audio.volume = MusicVolume;

		if(Dying)
		{
			// At 0.1 per second, a volume of 1.0 reaches zero after 10 seconds. Disabled is forced
			// on at every step while dying.
			MusicVolume -= 0.1f * Time.deltaTime;
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}

		// ActionNumber cycles 0 to 3, so a step past 3 wraps. On the ground that order is attack,
		// go to roof, attack, special roof move. On the roof it is roof attack, dive, roof attack,
		// special dive.
		if(ActionNumber >= 4)
			ActionNumber = 0;

		// Sent every step while moving. It is paired with the Activate below that fires only when
		// the boss is not moving.
		if(Moving && !Disabled && !Dying)
			DMGArea.SendMessage("Disable");

		// Facing is forced every step by setting the y angle to 90, or to -90 in the block below.
		// When standing still, the x and z angles are zeroed one axis at a time and the damage
		// area is reactivated.
		if(LookingRight && !Disabled && !Dying)
		{
			Vector3 angles = transform.eulerAngles;
			angles.y = 90;
			transform.eulerAngles = angles;
			
			if(!Moving)
			{
				angles = transform.eulerAngles;
				angles.x = 0;
				transform.eulerAngles = angles;
				angles = transform.eulerAngles;
				angles.z = 0;
				transform.eulerAngles = angles;
				DMGArea.SendMessage("Activate");
			}
		}

		if(LookingLeft && !Disabled && !Dying)
		{
			Vector3 angles = transform.eulerAngles;
			angles.y = -90;
			transform.eulerAngles = angles;
			
			if(!Moving)
			{
				angles = transform.eulerAngles;
				angles.x = 0;
				transform.eulerAngles = angles;
				angles = transform.eulerAngles;
				angles.z = 0;
				transform.eulerAngles = angles;
				DMGArea.SendMessage("Activate");
			}
		}

		if(MovingtoUL && !Disabled && !Dying)
		{
			// MoveTowards never passes the target. With Movespeed 1 and a 0.02 s step, the boss
			// moves 0.02 units per step. The Slerp fraction is step times damping, so 0.02 × 6 =
			// 0.12 of the remaining turn is covered per step.
			transform.position = Vector3.MoveTowards(transform.position, UpperLeft.position, Time.deltaTime * Movespeed);
			Quaternion rotation = Quaternion.LookRotation(UpperLeft.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

		if(MovingtoUR && !Disabled && !Dying)
		{
			transform.position = Vector3.MoveTowards(transform.position, UpperRight.position, Time.deltaTime * Movespeed);
			Quaternion rotation = Quaternion.LookRotation(UpperRight.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

		if(MovingtoLL && !Disabled && !Dying)
		{
			transform.position = Vector3.MoveTowards(transform.position, LowerLeft.position, Time.deltaTime * Movespeed);
			Quaternion rotation = Quaternion.LookRotation(LowerLeft.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

		if(MovingtoLR && !Disabled && !Dying)
		{
			transform.position = Vector3.MoveTowards(transform.position, LowerRight.position, Time.deltaTime * Movespeed);
			Quaternion rotation = Quaternion.LookRotation(LowerRight.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

		if(Movingtocenter && !Disabled && !Dying)
		{
			// The center target only moves the boss and leaves its rotation as it is.
			transform.position = Vector3.MoveTowards(transform.position, Center.position, Time.deltaTime * Movespeed);
		}
	}

	void OnGUI()
	{
		// Screen.width - Screen.width + 600 is just 600, so the name texture sits at (600, 600).
		// Its size is a third of the screen width by the height divided by 2.5, which is 640×432
		// at 1920×1080.
		if (Text)
		GUI.DrawTexture(new Rect (Screen.width - Screen.width + 600, Screen.height - Screen.height + 600, Screen.width/3, Screen.height/2.5f), BossName);		
	}

	/// <summary>
	/// Ends every running WaitForSecondsOrTap on its next frame.
	/// </summary>
	public void tappedWaitForSecondsOrTap()
	{
		WaitTaps++;
	}

	/// <summary>
	/// Each wait keeps its own countdown, and a tap through tappedWaitForSecondsOrTap ends every
	/// wait that is running on its next frame.
	/// </summary>
	public IEnumerator WaitForSecondsOrTap(float seconds)
	{
		float remaining = seconds;
		// A tap that arrives before this line runs does not end this wait, because the copy is
		// taken after it.
		int taps = WaitTaps;
		// A seconds value of zero or less skips the loop, so the wait ends without yielding a
		// frame. For example, 1 second at 0.02 s frames takes 50 frames when no tap arrives.
		while (remaining > 0 && taps == WaitTaps)
		{
			remaining -= Time.deltaTime;
			yield return null;
		}
	}
}
