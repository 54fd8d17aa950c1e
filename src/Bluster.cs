/*
 * Runs a two-position boss fight. Intro plays the boss music and intro animation and shows the
 * name card after textdelay. After introduration it sends Battlestart and Introover and starts the
 * attack loop. That loop is a chain of coroutines: Chooseaction picks an action from ActionNumber
 * and a random roll, and each action waits, returns to idle, advances ActionNumber and calls
 * Chooseaction again. FixedUpdate reads the same Disabled, Dying, side and ActionNumber fields to
 * move the boss, ramp or fade the music and play the death animation, while DisableAI, EnableAI
 * and Dyinghere stop, restart or end the chain from outside.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
	[Serializable]
	public class Bluster : MonoBehaviour
	{
		public bool Hard;
		public Texture BossName;
		public AudioClip bossmusic;
		/// <summary>
		/// Set by Intro; FixedUpdate then raises MusicVolume by 0.3 per second up to
		/// MusicVolumeOrigin, so the default 0.5 is reached after about 1.67 s.
		/// </summary>
		private bool MusicVolRise;
		public float MusicVolumeOrigin = 0.5f;
		private float MusicVolume;
		public AnimationClip Deathanimation;
		public float DeathAnimSpeed = 1;
		public bool Attacking;
		public bool Moving;
		public bool Dying;
		public bool Disabled;
		public Transform Boss;
		public Transform Bosstrigger;
		public AnimationClip IntroAnimation;
		public float introanimspeed = 1;
		/// <summary>
		/// While true, OnGUI draws BossName; Introtext sets it after textdelay and NoIntrotext
		/// clears it when the intro ends.
		/// </summary>
		public bool Text;
		public float textdelay = 3;
		public float introduration = 6;
		public AnimationClip IdleAnimation;
		public float idleanimspeed = 1;
		public float MoveSpeed = 3;
		public Transform CPos;
		public Transform RPos;
		public Transform LPos;
		/// <summary>
		/// Left and Right always leave exactly one side flag true; FixedUpdate moves toward LPos or
		/// RPos and uses CPos only when both flags are false.
		/// </summary>
		public bool LeftSide;
		public bool RightSide = true;
		private bool AttackingLock;
		private int AttNumber;
		public AnimationClip AttackAnimation;
		public float attackanimspeed = 1.5f;
		public AnimationClip AttackAnimation2;
		public float attackanimspeed2 = 1.5f;
		public AnimationClip AttackAnimation3;
		public float attackanimspeed3 = 1.5f;
		public AnimationClip AttackAnimation4;
		public float attackanimspeed4 = 1.5f;
		public GameObject Attackeffectprefab;
		/// <summary>
		/// Position in a two-step cycle: each finished action increments it and FixedUpdate wraps 2
		/// back to 0, so Chooseaction alternates between its two tables.
		/// </summary>
		private int ActionNumber;
		public GameObject Explosion;
		public Transform BubblePos1;
		public Transform BubblePos2;
		public Transform BubblePos3;
		public Transform BubblePos4;
		public Transform BubblePos5;
		public Transform BubblePos6;
		public Transform BubblePos7;

		public virtual System.Collections.IEnumerator Start()
		{
			// Stops the animation only after a short yield, so it happens after Start has first
			// run rather than inside that call; the boss then stays still until Intro.
			yield return new WaitForSeconds(0.001f);
			animation.Stop();
		}
		
		public virtual System.Collections.IEnumerator Intro()
		{
			audio.clip = bossmusic;
			audio.Play();
			MusicVolRise = true;
			animation.CrossFade(IntroAnimation.name, 0.1f);
			animation[IntroAnimation.name].@speed = introanimspeed;
			StartCoroutine(Introtext());
			// Battlestart goes to this GameObject's own scripts and Introover to the trigger, both
			// only after the whole introduration.
			yield return new WaitForSeconds(introduration);
			gameObject.SendMessage("Battlestart", 1);
			NoIntrotext();
			Bosstrigger.SendMessage("Introover", 1);
			StartCoroutine(Chooseaction());
		}
		
		public virtual System.Collections.IEnumerator Introtext()
		{
			yield return new WaitForSeconds(textdelay);
			Text = true;
		}
		
		public virtual System.Collections.IEnumerator Chooseaction()
		{
			if (!(bool)(Dying) && !(bool)(Disabled))
			{
				animation.CrossFade(IdleAnimation.name, 0.5f);
				animation[IdleAnimation.name].@speed = idleanimspeed;
				// The integer overload excludes the maximum, so the roll is 1 or 2.
				AttNumber = UnityEngine.Random.Range(1, 3);
				yield return new WaitForSeconds(2);
				// Disabled is checked again because DisableAI may run during the 2 s wait. At step
				// 0 a roll of 1 gives Boomerang and 2 gives Tower; at step 1, 1 gives ChangeSide
				// and 2 gives Boomerang.
				if (!(bool)(Disabled) && ActionNumber == 0)
				{
					if (AttNumber == 1)
					{
						Boomerang();
					}
					if (AttNumber == 2)
					{
						Tower();
					}
				}
				if (!(bool)(Disabled) && ActionNumber == 1)
				{
					if (AttNumber == 1)
					{
						StartCoroutine(ChangeSide());
					}
					if (AttNumber == 2)
					{
						Boomerang();
					}
				}
			}
		}
		
		/// <summary>
		/// On the right side it plays AttackAnimation3 through TowerAttackL, on the left
		/// AttackAnimation4 through TowerAttackR.
		/// </summary>
		public virtual void Tower()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				if (!(bool)(Disabled) && (bool)(RightSide))
				{
					StartCoroutine(TowerAttackL());
				}
				if (!(bool)(Disabled) && (bool)(LeftSide))
				{
					StartCoroutine(TowerAttackR());
				}
			}
		}
		
		public virtual System.Collections.IEnumerator TowerAttackL()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				animation.CrossFade(AttackAnimation3.name, 0.5f);
				animation[AttackAnimation3.name].@speed = attackanimspeed3;
				yield return new WaitForSeconds(5);
				// If the boss was disabled or began dying during the 5 s, the chain ends here and
				// only EnableAI starts it again.
				if (!(bool)(Disabled) && !(bool)(Dying))
				{
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].@speed = idleanimspeed;
					// The increment lands on 2 after a step-1 action, and FixedUpdate wraps it to
					// 0 during the next 2 s choice wait.
					ActionNumber++;
					StartCoroutine(Chooseaction());
				}
			}
		}
		
		public virtual System.Collections.IEnumerator TowerAttackR()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				animation.CrossFade(AttackAnimation4.name, 0.5f);
				animation[AttackAnimation4.name].@speed = attackanimspeed4;
				yield return new WaitForSeconds(5);
				if (!(bool)(Disabled) && !(bool)(Dying))
				{
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].@speed = idleanimspeed;
					ActionNumber++;
					StartCoroutine(Chooseaction());
				}
			}
		}
		
		/// <summary>
		/// Same side mapping as Tower, using AttackAnimation on the right and AttackAnimation2 on
		/// the left.
		/// </summary>
		public virtual void Boomerang()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				if (!(bool)(Disabled) && (bool)(RightSide))
				{
					StartCoroutine(BoomerangAttackL());
				}
				if (!(bool)(Disabled) && (bool)(LeftSide))
				{
					StartCoroutine(BoomerangAttackR());
				}
			}
		}
		
		public virtual System.Collections.IEnumerator BoomerangAttackL()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].@speed = attackanimspeed;
				yield return new WaitForSeconds(5);
				if (!(bool)(Disabled) && !(bool)(Dying))
				{
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].@speed = idleanimspeed;
					ActionNumber++;
					StartCoroutine(Chooseaction());
				}
			}
		}
		
		public virtual System.Collections.IEnumerator BoomerangAttackR()
		{
			if (!(bool)(Disabled) && !(bool)(Dying))
			{
				animation.CrossFade(AttackAnimation2.name, 0.5f);
				animation[AttackAnimation2.name].@speed = attackanimspeed2;
				yield return new WaitForSeconds(5);
				if (!(bool)(Disabled) && !(bool)(Dying))
				{
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].@speed = idleanimspeed;
					ActionNumber++;
					StartCoroutine(Chooseaction());
				}
			}
		}

		public virtual void  NoIntrotext (
		)
		{
				Text = false;
		}
		
		public virtual void  DisableAI ()
		{
				Disabled = true;
			// Zeroing WaitCountdown ends any running WaitForSecondsOrTap on its next frame.
			tappedWaitForSecondsOrTap();
		}

		public virtual void  RespawnShield ()
		{
				// BroadcastMessage reaches each bubble transform and all of its children.
				BubblePos1.BroadcastMessage("ReSpawn2");
				BubblePos2.BroadcastMessage("ReSpawn2");
				BubblePos3.BroadcastMessage("ReSpawn2");
				BubblePos4.BroadcastMessage("ReSpawn2");
				BubblePos5.BroadcastMessage("ReSpawn2");
				BubblePos6.BroadcastMessage("ReSpawn2");
				BubblePos7.BroadcastMessage("ReSpawn2");
		}
		
		public virtual void  EnableAI ()
		{
				Disabled = false;
				// Restarts the chain that the Disabled checks ended.
				StartCoroutine(Chooseaction());
		}
		
		public virtual System.Collections.IEnumerator  Dyinghere ()
		{
				// Dying makes FixedUpdate fade the music and play the death animation; the trigger
				// hears Battleover 5.5 s later.
				Dying = true;
				yield return new WaitForSeconds (5.5f);
				Bosstrigger.SendMessage("Battleover", 1);
		}
		
		public virtual System.Collections.IEnumerator  ChangeSide ()
		{
				// Flipping the side flags makes FixedUpdate glide the boss to the other position
				// during the 5 s wait that follows.
				if (LeftSide)
				{
					Right();
				}
				else
				{
					if (RightSide)
					{
						Left();
					}
				}
				yield return new WaitForSeconds(5);
				ActionNumber++;
				StartCoroutine(Chooseaction());
		}
		
		public virtual void  Right ()
		{
				LeftSide = false;
				RightSide = true;
		}
		
		public virtual void  Left ()
		{
				LeftSide = true;
				RightSide = false;
		}
		
		public virtual void  FixedUpdate ()
		{
				audio.volume = MusicVolume;
				if (ActionNumber == 2)
				{
					ActionNumber = 0;
				}
				if (Dying)
				{
					// Fades by 0.1 per second, so a volume of 0.5 reaches 0 after 5 s; Disabled
					// and the death crossfade are reapplied on every step.
					MusicVolume -= 0.1f * Time.deltaTime;
					Disabled = true;
					animation.CrossFade(Deathanimation.name, 0.5f);
					animation[Deathanimation.name].@speed = DeathAnimSpeed;
				}
				if (RightSide && !(bool)(Disabled) && !(bool)(Dying))
				{
					// In FixedUpdate deltaTime is the fixed step, so with 0.02 s and MoveSpeed 3
					// the boss moves 0.06 units per step and MoveTowards never passes the target.
					transform.position = Vector3.MoveTowards(transform.position, RPos.position, Time.deltaTime * MoveSpeed);
				}
				if (LeftSide && !(bool)(Disabled) && !(bool)(Dying))
				{
					transform.position = Vector3.MoveTowards(transform.position, LPos.position, Time.deltaTime * MoveSpeed);
				}
				if (!(bool)(RightSide) && !(bool)(LeftSide) && !(bool)(Disabled) && !(bool)(Dying))
				{
					transform.position = Vector3.MoveTowards(transform.position, CPos.position, Time.deltaTime * MoveSpeed);
				}
				if (MusicVolRise && !(bool)(Dying))
				{
					MusicVolume += 0.3f * Time.deltaTime;
				}
				if (MusicVolume > MusicVolumeOrigin)
				{
					MusicVolume = MusicVolumeOrigin;
				}
		}
		
		public virtual void  OnGUI ()
		{
			if (Text)
			{
				// Screen.width / 3 is integer division: 1920 gives 640, and a height of 1080 gives
				// 432.
				GUI.DrawTexture(new Rect(600, 600, (float)(Screen.width / 3), Screen.height / 2.5f), BossName);
			}
		}
		
		/// <summary>
		/// Shared between the countdown loop and tappedWaitForSecondsOrTap, which ends it early.
		/// </summary>
		private float WaitCountdown = 0;

		public void tappedWaitForSecondsOrTap(){
			WaitCountdown = 0;
		}

		public IEnumerator WaitForSecondsOrTap(float seconds){
			WaitCountdown = seconds;
			// Counts down once per frame by that frame's deltaTime.
			while(WaitCountdown > 0){
				WaitCountdown -= Time.deltaTime;
				yield return null;
			}
		}
		
		public void Main(){}
	}
