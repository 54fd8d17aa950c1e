/*
 * Runs a boss fight as a chain of coroutines: Intro plays the entrance, then Chooseaction starts a
 * teleport or a wall attack, and each of those ends by raising ActionNumber and starting
 * Chooseaction again. Update moves the boss toward ThePos while Moving is set, wraps ActionNumber
 * back to zero at five, and fades the music once Dying is set. Every timed pause goes through
 * WaitForSecondsOrTap, which DisableAI can end early. Other components on the object hear about
 * state changes through SendMessage, and Bosstrigger is told when the intro and the battle end.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Wizard : MonoBehaviour
{
	public Texture BossName;

	public AudioClip bossmusic;
	public float MusicVolume = 1.0f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Attacking;
	public bool Teleporting;
	public bool Moving;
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
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	int MoveNumber;
	bool AttackingLock;
	int AttNumber;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimationwall;
	public float attackanimwallspeed = 1.5f;
	public GameObject Attackeffectprefab;
	/// <summary>
	/// Target point: Update glides toward it while Moving, and TeleportTo jumps straight to it.
	/// </summary>
	Transform ThePos;
	int TPNumber;
	public AnimationClip TeleportAnimation;
	public float teleportanimspeed = 1;
	public float teleportanimspeed2 = -1;
	public float teleportdelay = 3;
	public Transform Teleport1;
	public Transform Teleport2;
	public Transform Teleport3;
	public Transform Teleport4;
	public Transform Center;
	public GameObject Teleporteffectprefab;
	public GameObject Wall;
	public GameObject WallMove;
	public GameObject Ball;
	/// <summary>
	/// Counts finished actions and selects the next one in Chooseaction; Update wraps it from 5 to
	/// 0.
	/// </summary>
	int ActionNumber;
	GameObject walleffect;
	bool wallmoving;
	bool wallmoving2;

	/// <summary>
	/// Only Easy is set here; Medium and Hard keep their serialized values until one of the setters
	/// below runs.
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
	
	public virtual IEnumerator Intro()
	{
		// Starting the teleport clip at its end with the negative teleportanimspeed2 plays it
		// backward, so the boss appears rather than vanishes.
		animation[TeleportAnimation.name].time = animation[TeleportAnimation.name].length;
		animation.CrossFade(TeleportAnimation.name, 0.5f);
		animation[TeleportAnimation.name].speed = teleportanimspeed2;
		audio.clip = bossmusic;
		audio.Play();
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		// Introtext uses a plain WaitForSeconds, so a tap does not shorten it; with the defaults
		// the name shows about 4 seconds in (1 + 3) and is hidden at 8 (1 + 1 + 6).
		StartCoroutine(Introtext());
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		Moving = true;
		ThePos = Center;
		yield return StartCoroutine(WaitForSecondsOrTap(introduration));
		    gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		// Hands control to the action loop; nothing after this point in Intro runs again.
		StartCoroutine(Chooseaction());
	}
	
	public virtual IEnumerator Introtext()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	public virtual IEnumerator Chooseaction()
	{
		if (!Dying && !Disabled)
		{
			Moving = false;
			Attacking = false;
			Teleporting = false;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			// The 2 second pause gives Update at least a frame to wrap ActionNumber from 5 to 0
			// before it is tested below.
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			// Range with int bounds excludes the upper bound, so AttNumber is 1 or 2. Only action
			// 0 is random; actions 1 to 4 always attack, so a cycle is one coin flip then four
			// wall attacks.
			AttNumber = UnityEngine.Random.Range(1, 3);
			if (ActionNumber==0)
			{
				if (AttNumber==1)
				StartCoroutine(Teleportstart());
				if (AttNumber==2)
				Attack();
			}
			if (ActionNumber==1)
			Attack();
			if (ActionNumber==2)
			Attack();
			if (ActionNumber==3)
			Attack();
			if (ActionNumber==4)
			Attack();
		}
	}
	
	public virtual void Movefalse()
	{
		Moving = false;
	}
	
	public virtual IEnumerator Move()
	{
		if (!Disabled && !Teleporting && !Dying)
		{
			gameObject.SendMessage("Activate", 1);
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Moving = true;
			// Steps through the corners in the order 2, 1, 4, 3, 2; if ThePos is Center or null it
			// is left unchanged.
			if (ThePos == Teleport2)
			ThePos = Teleport1;
			else
			if (ThePos == Teleport1)
			ThePos = Teleport4;
			else
			if (ThePos == Teleport4)
			ThePos = Teleport3;
			else
			if (ThePos == Teleport3)
			ThePos = Teleport2;
		}
	}
	
	public virtual IEnumerator Teleportstart()
	{
		if (!Disabled && !Dying)
		{
			Teleporting = true;
			gameObject.SendMessage("Disableallcolliders", 1);
			animation.CrossFade(TeleportAnimation.name, 0.5f);
			animation[TeleportAnimation.name].speed = teleportanimspeed;
			// The effect is parented to Boss so it follows the boss's transform.
			GameObject tpeffect = (GameObject)Instantiate(Teleporteffectprefab, gameObject.transform.position, Quaternion.identity);
			tpeffect.transform.parent = Boss;
			yield return StartCoroutine(WaitForSecondsOrTap(teleportdelay));
			// Range(1, 5) gives 1 to 4, one per teleport point.
			TPNumber = UnityEngine.Random.Range(1, 5);
			if (TPNumber==1)
			gameObject.transform.position = Teleport1.transform.position;
			if (TPNumber==2)
			gameObject.transform.position = Teleport2.transform.position;
			if (TPNumber==3)
			gameObject.transform.position = Teleport3.transform.position;
			if (TPNumber==4)
			gameObject.transform.position = Teleport4.transform.position;
			animation[TeleportAnimation.name].time = animation[TeleportAnimation.name].length;
			animation.CrossFade(TeleportAnimation.name, 0.5f);
			animation[TeleportAnimation.name].speed = teleportanimspeed2;
			// Colliders come back only after the boss is at its new spot, matching the disable
			// call made before it vanished.
			gameObject.SendMessage("Enableallcolliders", 1);
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Teleporting = false;
			// Teleportstart is only reached when ActionNumber is 0, so this makes the next pick an
			// attack.
			ActionNumber++;
			StartCoroutine(Chooseaction());
		}
	}
	
	public virtual IEnumerator TeleportTo()
	{
		if (!Disabled && !Dying)
		{
			Teleporting = true;
			gameObject.SendMessage("Disableallcolliders", 1);
			animation.CrossFade(TeleportAnimation.name, 0.5f);
			animation[TeleportAnimation.name].speed = teleportanimspeed;
			GameObject tpeffect = (GameObject)Instantiate(Teleporteffectprefab, gameObject.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(teleportdelay));
			animation[TeleportAnimation.name].time = animation[TeleportAnimation.name].length;
			animation.CrossFade(TeleportAnimation.name, 0.5f);
			animation[TeleportAnimation.name].speed = teleportanimspeed2;
			// Unlike Teleportstart, the destination is whatever ThePos the caller set beforehand.
			gameObject.transform.position = ThePos.transform.position;
			gameObject.SendMessage("Enableallcolliders", 1);
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			Teleporting = false;
		}
	}
	
	public virtual void Attack()
	{
		if (!Disabled && !Teleporting && !Dying)
		{
			Attacking = true;
			gameObject.SendMessage("Disable", 1);
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			GameObject effect = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			// All four values start the same wall attack.
			AttNumber = UnityEngine.Random.Range(1, 5);
			if (AttNumber==1)
			StartCoroutine(WallAtt());
			else
			if (AttNumber==2)
			StartCoroutine(WallAtt());
			else
			if (AttNumber==3)
			StartCoroutine(WallAtt());
			else
			if (AttNumber==4)
			StartCoroutine(WallAtt());
		}
	}
	
	public virtual IEnumerator WallAtt()
	{
		// Moving must be false; Chooseaction clears it before calling Attack.
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			// Case 1 sends the boss to Teleport3 and fires the wall from Teleport1 toward
			// Teleport2; case 2 goes to Teleport4 and fires from Teleport2 toward Teleport1.
			AttNumber = UnityEngine.Random.Range(1, 3);
			if (AttNumber==1)
			ThePos = Teleport3;
			else
			if (AttNumber==2)
			ThePos = Teleport4;
			// TeleportTo runs in parallel; this coroutine does not wait for it to finish.
			StartCoroutine(TeleportTo());
			Attacking = true;
			// The wall is spawned 2 seconds after the teleport begins, released 3.5 seconds later,
			// and stops emitting 3 seconds after that.
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			gameObject.SendMessage("Disable", 1);
			animation.CrossFade(AttackAnimationwall.name, 0.5f);
			animation[AttackAnimationwall.name].speed = attackanimwallspeed;
			if (AttNumber==1)
			{
				walleffect = (GameObject)Instantiate(Wall, Teleport1.transform.position, Quaternion.identity);
				walleffect.transform.rotation = Teleport1.rotation;
				Vector3 angles = transform.eulerAngles;
				// Turns the boss to face along the wall's path; the y angle is set back to 180
				// once the attack ends.
				angles.y = -225;
				transform.eulerAngles = angles;
			}
			else
			if (AttNumber==2)
			{
				walleffect = (GameObject)Instantiate(Wall, Teleport2.transform.position, Quaternion.identity);
				walleffect.transform.rotation = Teleport2.rotation;
				Vector3 angles = transform.eulerAngles;
				angles.y = 225;
				transform.eulerAngles = angles;
			}
			yield return StartCoroutine(WaitForSecondsOrTap(3.5f));
			if (AttNumber==1)
			walleffect.SendMessage("SetTarget", Teleport2);
			else
			if (AttNumber==2)
			walleffect.SendMessage("SetTarget", Teleport1);
			GameObject Moveeffect = (GameObject)Instantiate(WallMove, walleffect.transform.position, Quaternion.identity);
			Moveeffect.transform.rotation = walleffect.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(0.5f));
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(2.5f));
			walleffect.SendMessage("StopEmit", 1);
			ThePos = Center;
			// Returns the boss to Center; the wall is destroyed 2 seconds later, while that
			// teleport is still playing with the default timings.
			StartCoroutine(TeleportTo());
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			Destroy(walleffect);
			Vector3 resetAngles = transform.eulerAngles;
			resetAngles.y = 180;
			transform.eulerAngles = resetAngles;
			ActionNumber++;
			StartCoroutine(Chooseaction());
		}
	}
	
	public virtual void NoIntrotext()
	{
		Text = false;
	}
	
	public virtual void DisableAI()
	{
		Disabled = true;
		// Raising the tap counter ends every wait that is running, so paused coroutines resume at
		// once; Chooseaction, Attack, WallAtt, Move and the teleport methods test Disabled on
		// entry, which blocks any new action they would start.
		tappedWaitForSecondsOrTap();
	}
	
	public virtual void EnableAI()
	{
		Disabled = false;
	}
	
	public virtual IEnumerator Dyinghere()
	{
		Dying = true;
		// With the default MusicVolume of 1 and a fall of 0.1 per second, the music is silent
		// after 10 of these 13 seconds, before Bosstrigger is told the battle is over.
		yield return StartCoroutine(WaitForSecondsOrTap(13));
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	public virtual void Update()
	{
		// Applied every frame, so changing MusicVolume, including the fade below, takes effect at
		// once.
		audio.volume = MusicVolume;
		if (ActionNumber==5)
		ActionNumber = 0;
		if (Dying)
		{
			MusicVolume-=0.1f * Time.deltaTime;
			// Keeps forcing Disabled so EnableAI cannot restart the AI during death.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		if (Easy && Moving && !Dying && ThePos != null)
		transform.position = Vector3.Lerp(transform.position, ThePos.position, Time.deltaTime * Movespeed);
		// Medium has no movement branch here.
		if (Hard && Moving && !Dying && ThePos != null)
		transform.position = Vector3.Lerp(transform.position, ThePos.position, Time.deltaTime * Movespeedhard);
	}
	
	public virtual void OnGUI()
	{
		if (Text)
		GUI.DrawTexture(new Rect(600, 600, Screen.width/3, Screen.height/2.5f) , BossName);
	}
	/// <summary>
	/// Counts taps; each wait compares it with the value it saw at start.
	/// </summary>
	private int WaitTaps = 0;
	/// <summary>
	/// Ends every running WaitForSecondsOrTap on its next frame.
	/// </summary>
	public virtual void tappedWaitForSecondsOrTap()
	{
		WaitTaps++;
	}
	
	/// <summary>
	/// Each wait keeps its own countdown, and a tap cuts short every wait that is running. The
	/// count drops by frame time, so it pauses while time scale is zero.
	/// </summary>
	public virtual IEnumerator WaitForSecondsOrTap(float seconds)
	{
		float remaining = seconds;
		// The counter is copied when the wait starts, so only taps that come after that point end
		// this wait.
		int taps = WaitTaps;
		while (remaining > 0.0f && taps == WaitTaps)
		{
			remaining -= Time.deltaTime;
			yield return null;
		}
	}
	
	public virtual void Main()
	{
	}
}
