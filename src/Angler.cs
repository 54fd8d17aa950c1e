/*
 * A MonoBehaviour that runs a boss fight. Coroutines (intro, low and high jumps, platform hit,
 * reset, death) set one target-position flag at a time and start the next step, while Update reads
 * those flags every frame and moves the transform toward the matching Transform. Intro hands off
 * to Chooseaction, which starts a jump; each finished jump starts Chooseaction again, so the loop
 * keeps itself going. Disabled, Stuck, Stuck2 and Dying are shared gates that stop this loop.
 * Other objects are driven through SendMessage: Meat, Nose, Bosscam, Bosscamintro and Bosstrigger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Angler : MonoBehaviour
{
	public Texture BossName;

	public AudioClip bossmusic;

	/// <summary>
	/// Starts at 1 and drops by 0.05 per second once Dying is set, so the music reaches silence
	/// after about 20 seconds.
	/// </summary>
	public float MusicVolume = 1;

	public Transform Bosscam;

	public Transform Bosscamintro;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed = 1;

	/// <summary>
	/// Set by HitPlatform and cleared by ResetAI; while it is true, Chooseaction picks no new jump.
	/// </summary>
	public bool Stuck;

	/// <summary>
	/// Set once the stuck phase is ready to be hurt, after HitPlatform's 5 second wait or through
	/// HurtReady; it switches Update from clearing the movement flags to playing the stuck
	/// animation.
	/// </summary>
	public bool Stuck2;

	public bool Easy;

	public bool Medium;

	public bool Hard;

	public Transform BounceArea;

	public Transform Meat;

	public Transform Nose;

	public GameObject Waterblast;

	public Transform LeftPos;

	public Transform RightPos;

	public Transform LeftPos2;

	public Transform RightPos2;

	public Transform LeftPosAir;

	public Transform RightPosAir;

	public Transform LeftPosAirLow;

	public Transform RightPosAirLow;

	public Transform LeftPosGround;

	public Transform RightPosGround;

	/// <summary>
	/// Each At* flag makes Update move the boss toward the matching Transform every frame. The
	/// coroutines switch each flag off before they switch on the next one, so only one move target
	/// is active at a time.
	/// </summary>
	private bool AtLeftPos;

	private bool AtRightPos;

	private bool AtLeftPos2;

	private bool AtRightPos2;

	private bool AtLeftPosAir;

	private bool AtRightPosAir;

	private bool AtLeftPosAirLow;

	private bool AtRightPosAirLow;

	private bool AtLeftPosGround;

	private bool AtRightPosGround;

	private bool Moveback;

	private bool Movedown;

	/// <summary>
	/// Picks the route of the next jump and the facing set in Update (y = -90 for right, 90 for
	/// left). ChangeSide keeps exactly one of the two sides true.
	/// </summary>
	public bool RightSide = true;

	public bool LeftSide;

	public bool Attacking;

	private bool AttackingLock;

	private bool SpawningLock;

	public bool Dying;

	public bool Disabled;

	/// <summary>
	/// Counts finished jumps and picks low or high in Chooseaction: values 0 to 2 give a low jump
	/// and 3 and up give a high jump.
	/// </summary>
	private int JumpNum;

	public Transform Boss;

	public Transform Bosstrigger;

	public AnimationClip IntroAnimation;

	public float introanimspeed = 1;

	/// <summary>
	/// While true, OnGUI draws the boss name texture.
	/// </summary>
	public bool Text;

	public float textdelay = 3;

	public float introduration = 6;

	public AnimationClip IdleAnimation;

	public AnimationClip IdleAnimationLegless;

	public float idleanimspeed = 1;

	private int ActionNumber;

	private int AttNumber;

	public AnimationClip JumpAnimationlow;

	public float jumpanimlowspeed = 1.5f;

	public GameObject Attackeffectprefab;

	public GameObject Healmeatprefab;

	public AnimationClip wallAnimation;

	public float wallanimspeed = 1;

	public AnimationClip StuckAnimation;

	public float stuckanimspeed = 1;

	/// <summary>
	/// Forces Easy when the object starts, whatever the Inspector set.
	/// </summary>
	public virtual void Start()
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

	/// <summary>
	/// Jumps from the right point to the left point along the same legs as JumpHigh's right-side
	/// path, spawning a water blast at each low point. Partway through it shows the name text and
	/// starts the music, then hides the text about 3 seconds before the battle starts. At the end
	/// it starts the action loop, then calls ChangeSide, so the first chosen jump starts from the
	/// left.
	/// </summary>
	public virtual IEnumerator Intro()
	{
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		Bosscamintro.SendMessage("Look", 1);
		AtRightPos = true;
		yield return new WaitForSeconds(1);
		AtRightPos = false;
		AtRightPos2 = true;
		yield return new WaitForSeconds(1.5f);
		AtRightPos2 = false;
		GameObject WBlast2 = (GameObject)Instantiate(Waterblast, RightPos2.transform.position, Quaternion.identity);
		Introtext();
		audio.clip = bossmusic;
		audio.Play();
		AtRightPosAir = true;
		yield return new WaitForSeconds(0.6f);
		AtRightPosAir = false;
		AtLeftPosAir = true;
		yield return new WaitForSeconds(0.6f);
		AtLeftPosAir = false;
		AtLeftPos2 = true;
		yield return new WaitForSeconds(0.6f);
		AtLeftPos2 = false;
		AtLeftPos = true;
		WBlast2 = (GameObject)Instantiate(Waterblast, LeftPos2.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(1);
		Bosstrigger.SendMessage("Introover", 1);
		yield return new WaitForSeconds(2);
		NoIntrotext();
		// SendMessage on its own gameObject reaches every component on it that has a Battlestart
		// method.
		gameObject.SendMessage("Battlestart", 1);
		StartCoroutine_Auto(Chooseaction());
		ChangeSide();
	}

	public virtual void Introtext()
	{
		Text = true;
	}

	public virtual void NoIntrotext()
	{
		Text = false;
	}

	/// <summary>
	/// StartCoroutine runs this code at once up to the first yield, so the JumpNum &gt; 6 reset
	/// happens before the caller's JumpNum++. Example: a jump ends with JumpNum 6, which is not
	/// reset, and is raised to 7; 3 seconds later 7 picks a high jump. When that jump ends, 7 is
	/// reset to 0 and raised to 1, which gives a low jump. So the first cycle is three low jumps
	/// then five high ones, and later cycles are two low then five high.
	/// </summary>
	public virtual IEnumerator Chooseaction()
	{
		if (JumpNum > 6)
		{
			JumpNum = 0;
		}
		if (!Dying)
		{
			if (!Disabled)
			{
				if (!Stuck)
				{
					Attacking = false;
					// The flags are checked before this 3 second wait, so a Disabled or Stuck
					// state set during the wait does not stop the jump that follows.
					yield return new WaitForSeconds(3);
					Debug.Log("Choosing...");
					if (JumpNum > 2)
					{
						StartCoroutine_Auto(JumpHigh());
						// While a jump is under way, the meat target is switched off and the nose
						// target is switched on.
						Meat.SendMessage("Disable", 1);
						Nose.SendMessage("Enable", 1);
					}
					if (JumpNum < 3)
					{
						StartCoroutine_Auto(JumpLow());
						Meat.SendMessage("Disable", 1);
						Nose.SendMessage("Enable", 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Does nothing while Disabled, so the side stays the same during the stuck phase.
	/// </summary>
	public virtual void ChangeSide()
	{
		if (!Disabled)
		{
			if (RightSide)
			{
				RightSide = false;
				LeftSide = true;
			}
			else
			{
				RightSide = true;
				LeftSide = false;
			}
		}
	}

	/// <summary>
	/// Moves from the current side's ground point up, across through the low air points, and down
	/// to the other side. A water blast spawns when the boss leaves the lower point and again when
	/// it lands. The legs take 1, 1.5, 0.8, 1 and 0.6 seconds, then a 2 second pause.
	/// </summary>
	public virtual IEnumerator JumpLow()
	{
		if (AttackingLock)
		{
			StartCoroutine_Auto(Chooseaction());
		}
		if (!Disabled)
		{
			if (!Dying)
			{
				if (!Attacking)
				{
					if (!Disabled)
					{
						if (RightSide)
						{
							Attacking = true;
							animation.CrossFade(JumpAnimationlow.name, 0.1f);
							animation[JumpAnimationlow.name].speed = jumpanimlowspeed;
							AtLeftPos = false;
							AtRightPos = true;
							yield return new WaitForSeconds(1);
							AtRightPos = false;
							AtRightPos2 = true;
							yield return new WaitForSeconds(1.5f);
							AtRightPos2 = false;
							GameObject WBlast2 = (GameObject)Instantiate(Waterblast, RightPos2.transform.position, Quaternion.identity);
							AtRightPosAirLow = true;
							yield return new WaitForSeconds(0.8f);
							AtRightPosAirLow = false;
							AtLeftPosAirLow = true;
							yield return new WaitForSeconds(1);
							AtLeftPosAirLow = false;
							AtLeftPos2 = true;
							yield return new WaitForSeconds(0.6f);
							AtLeftPos2 = false;
							AtLeftPos = true;
							if (!Disabled)
							{
								WBlast2 = (GameObject)Instantiate(Waterblast, LeftPos2.transform.position, Quaternion.identity);
							}
							yield return new WaitForSeconds(2);
							// Attacking is cleared and the next Chooseaction is queued before
							// JumpNum++ and ChangeSide; see the note on Chooseaction for why this
							// order matters.
							Attacking = false;
							StartCoroutine_Auto(Chooseaction());
							JumpNum++;
							ChangeSide();
						}
					}
					if (!Disabled)
					{
						if (LeftSide)
						{
							Attacking = true;
							animation.CrossFade(JumpAnimationlow.name, 0.1f);
							animation[JumpAnimationlow.name].speed = jumpanimlowspeed;
							AtRightPos = false;
							AtLeftPos = true;
							yield return new WaitForSeconds(1);
							AtLeftPos = false;
							AtLeftPos2 = true;
							yield return new WaitForSeconds(1.5f);
							AtLeftPos2 = false;
							GameObject WBlast2 = (GameObject)Instantiate(Waterblast, LeftPos2.transform.position, Quaternion.identity);
							AtLeftPosAirLow = true;
							yield return new WaitForSeconds(0.8f);
							AtLeftPosAirLow = false;
							AtRightPosAirLow = true;
							yield return new WaitForSeconds(1);
							AtRightPosAirLow = false;
							AtRightPos2 = true;
							yield return new WaitForSeconds(0.6f);
							AtRightPos2 = false;
							AtRightPos = true;
							if (!Disabled)
							{
								WBlast2 = (GameObject)Instantiate(Waterblast, RightPos2.transform.position, Quaternion.identity);
							}
							yield return new WaitForSeconds(2);
							Attacking = false;
							StartCoroutine_Auto(Chooseaction());
							JumpNum++;
							ChangeSide();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Like JumpLow, but it uses the higher air points and the intro animation, with 0.6 second air
	/// legs. The left-side path waits 2 seconds and then 0.6 seconds before the first blast; the
	/// right-side path waits 1 second and then 1.5 seconds.
	/// </summary>
	public virtual IEnumerator JumpHigh()
	{
		if (AttackingLock)
		{
			StartCoroutine_Auto(Chooseaction());
		}
		if (!Disabled)
		{
			if (!Dying)
			{
				if (!Attacking)
				{
					if (!Disabled)
					{
						if (RightSide)
						{
							Attacking = true;
							animation.CrossFade(IntroAnimation.name, 0.1f);
							animation[IntroAnimation.name].speed = introanimspeed;
							AtLeftPos = false;
							AtRightPos = true;
							yield return new WaitForSeconds(1);
							AtRightPos = false;
							AtRightPos2 = true;
							yield return new WaitForSeconds(1.5f);
							AtRightPos2 = false;
							GameObject WBlast2 = (GameObject)Instantiate(Waterblast, RightPos2.transform.position, Quaternion.identity);
							AtRightPosAir = true;
							yield return new WaitForSeconds(0.6f);
							AtRightPosAir = false;
							AtLeftPosAir = true;
							yield return new WaitForSeconds(0.6f);
							AtLeftPosAir = false;
							AtLeftPos2 = true;
							yield return new WaitForSeconds(0.6f);
							AtLeftPos2 = false;
							AtLeftPos = true;
							if (!Disabled)
							{
								WBlast2 = (GameObject)Instantiate(Waterblast, LeftPos2.transform.position, Quaternion.identity);
							}
							yield return new WaitForSeconds(2);
							Attacking = false;
							StartCoroutine_Auto(Chooseaction());
							JumpNum++;
							ChangeSide();
						}
					}
					if (!Disabled)
					{
						if (LeftSide)
						{
							Attacking = true;
							animation.CrossFade(IntroAnimation.name, 0.1f);
							animation[IntroAnimation.name].speed = introanimspeed;
							AtRightPos = false;
							AtLeftPos = true;
							yield return new WaitForSeconds(2);
							AtLeftPos = false;
							AtLeftPos2 = true;
							yield return new WaitForSeconds(0.6f);
							AtLeftPos2 = false;
							GameObject WBlast2 = (GameObject)Instantiate(Waterblast, LeftPos2.transform.position, Quaternion.identity);
							AtLeftPosAir = true;
							yield return new WaitForSeconds(0.6f);
							AtLeftPosAir = false;
							AtRightPosAir = true;
							yield return new WaitForSeconds(0.6f);
							AtRightPosAir = false;
							AtRightPos2 = true;
							yield return new WaitForSeconds(0.6f);
							AtRightPos2 = false;
							AtRightPos = true;
							if (!Disabled)
							{
								WBlast2 = (GameObject)Instantiate(Waterblast, RightPos2.transform.position, Quaternion.identity);
							}
							yield return new WaitForSeconds(2);
							Attacking = false;
							StartCoroutine_Auto(Chooseaction());
							JumpNum++;
							ChangeSide();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Stops the AI, turns off the nose target and shakes the camera. It then lowers the boss to
	/// the ground point of its side one second later, and after 5 seconds turns on the meat target
	/// and sets Stuck2. The check on Disabled means a second hit during this phase is ignored.
	/// </summary>
	public virtual IEnumerator HitPlatform()
	{
		if (!Disabled)
		{
			if (!Dying)
			{
				Disabled = true;
				Nose.SendMessage("Disable", 1);
				Bosscam.SendMessage("Shake", 1);
				Stuck = true;
				StartCoroutine_Auto(HitPlatformMovedown());
				animation.CrossFade(wallAnimation.name, 0.5f);
				animation[wallAnimation.name].speed = wallanimspeed;
				yield return new WaitForSeconds(5);
				EnableMeat();
				Stuck2 = true;
			}
		}
	}

	/// <summary>
	/// Picks the ground point from the current side; ChangeSide cannot flip the side here because
	/// Disabled is already set.
	/// </summary>
	public virtual IEnumerator HitPlatformMovedown()
	{
		if (!Dying)
		{
			yield return new WaitForSeconds(1);
			if (RightSide)
			{
				if (!LeftSide)
				{
					AtRightPosGround = true;
				}
			}
			if (LeftSide)
			{
				if (!RightSide)
				{
					AtLeftPosGround = true;
				}
			}
		}
	}

	/// <summary>
	/// Clears both stuck flags, waits 2 seconds, then climbs from the ground through the lower
	/// point back to the side's start point. After 3 more seconds it sets JumpNum to 0 and restarts
	/// Chooseaction. Chooseaction still does nothing unless Disabled has been cleared, for example
	/// through EnableAI.
	/// </summary>
	public virtual IEnumerator ResetAI()
	{
		Stuck = false;
		Stuck2 = false;
		yield return new WaitForSeconds(2);
		if (RightSide)
		{
			if (!LeftSide)
			{
				AtRightPosGround = false;
				AtRightPos2 = true;
				yield return new WaitForSeconds(0.6f);
				AtRightPos2 = false;
				AtRightPos = true;
			}
		}
		if (LeftSide)
		{
			if (!RightSide)
			{
				AtLeftPosGround = false;
				AtLeftPos2 = true;
				yield return new WaitForSeconds(0.6f);
				AtLeftPos2 = false;
				AtLeftPos = true;
			}
		}
		yield return new WaitForSeconds(3);
		JumpNum = 0;
		StartCoroutine_Auto(Chooseaction());
	}

	public virtual void DisableAI()
	{
		Disabled = true;
	}

	public virtual void EnableAI()
	{
		Disabled = false;
	}

	public virtual void HurtReady()
	{
		Stuck2 = true;
	}

	public virtual void UnHurtReady()
	{
		Stuck2 = false;
	}

	public virtual void EnableMeat()
	{
		Meat.SendMessage("Enable", 1);
	}

	/// <summary>
	/// Setting Dying makes Update fade the music and replay the death animation; Bosstrigger gets
	/// Battleover 3 seconds later.
	/// </summary>
	public virtual IEnumerator Dyinghere()
	{
		Dying = true;
		yield return new WaitForSeconds(3);
		Debug.Log("Battleover has been sent");
		Bosstrigger.SendMessage("Battleover", 1);
	}

	public virtual void Update()
	{
		if (RightSide)
		{
			if (!LeftSide)
			{
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = -90;
				transform.eulerAngles = eulerAngles;
			}
		}
		if (LeftSide)
		{
			if (!RightSide)
			{
				Vector3 eulerAngles2 = transform.eulerAngles;
				eulerAngles2.y = 90;
				transform.eulerAngles = eulerAngles2;
			}
		}
		// While the boss is stuck but not yet hurtable, this clears the side, lower and high air
		// flags every frame so they cannot pull against the ground move. The AirLow flags are not
		// cleared here.
		if (Disabled)
		{
			if (Stuck)
			{
				if (!Stuck2)
				{
					AtRightPos = false;
					AtLeftPos = false;
					AtRightPos2 = false;
					AtLeftPos2 = false;
					AtRightPosAir = false;
					AtLeftPosAir = false;
				}
			}
		}
		// Once hurtable, this sets the stuck animation and the ground flag for the current side
		// again every frame.
		if (Disabled)
		{
			if (Stuck)
			{
				if (Stuck2)
				{
					animation.CrossFade(StuckAnimation.name, 0.5f);
					animation[StuckAnimation.name].speed = stuckanimspeed;
					if (RightSide)
					{
						if (!LeftSide)
						{
							AtRightPosGround = true;
						}
					}
					if (LeftSide)
					{
						if (!RightSide)
						{
							AtLeftPosGround = true;
						}
					}
				}
			}
		}
		if (AtRightPos)
		{
			// MoveTowards never passes the target. At 80 units per second and 60 frames per
			// second, each step is about 1.33 units. The high air moves use 90 units per second
			// and the ground moves use 40.
			transform.position = Vector3.MoveTowards(transform.position, RightPos.position, Time.deltaTime * 80);
		}
		if (AtLeftPos)
		{
			transform.position = Vector3.MoveTowards(transform.position, LeftPos.position, Time.deltaTime * 80);
		}
		if (AtRightPos2)
		{
			transform.position = Vector3.MoveTowards(transform.position, RightPos2.position, Time.deltaTime * 80);
		}
		if (AtLeftPos2)
		{
			transform.position = Vector3.MoveTowards(transform.position, LeftPos2.position, Time.deltaTime * 80);
		}
		if (AtRightPosAir)
		{
			transform.position = Vector3.MoveTowards(transform.position, RightPosAir.position, Time.deltaTime * 90);
		}
		if (AtLeftPosAir)
		{
			transform.position = Vector3.MoveTowards(transform.position, LeftPosAir.position, Time.deltaTime * 90);
		}
		if (AtRightPosAirLow)
		{
			transform.position = Vector3.MoveTowards(transform.position, RightPosAirLow.position, Time.deltaTime * 80);
		}
		if (AtLeftPosAirLow)
		{
			transform.position = Vector3.MoveTowards(transform.position, LeftPosAirLow.position, Time.deltaTime * 80);
		}
		if (AtRightPosGround)
		{
			transform.position = Vector3.MoveTowards(transform.position, RightPosGround.position, Time.deltaTime * 40);
		}
		if (AtLeftPosGround)
		{
			transform.position = Vector3.MoveTowards(transform.position, LeftPosGround.position, Time.deltaTime * 40);
		}
		if (!Dying)
		{
			return;
		}
		MusicVolume -= 0.05f * Time.deltaTime;
		audio.volume = MusicVolume;
		// Disabled is forced on every frame while dying, so EnableAI cannot bring the AI back, and
		// the death cross-fade is requested again each frame.
		Disabled = true;
		animation.CrossFade(Deathanimation.name, 0.5f);
		animation[Deathanimation.name].speed = DeathAnimSpeed;
	}

	public virtual void OnGUI()
	{
		if (Text)
		{
			// The rectangle is at 600,600 and scales with the screen. On a 1920x1080 screen it is
			// 640 by 432 pixels.
			GUI.DrawTexture(new Rect(600f, 600f, Screen.width / 3, (float)Screen.height / 2.5f), BossName);
		}
	}

	public virtual void Main()
	{
	}
}
