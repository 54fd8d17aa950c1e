/*
 * Drives a boss that slides between two points and throws projectiles, started by Intro. Intro
 * plays the intro clip, then fades in the music, sends Battlestart and starts two loops:
 * Move/Move2 for movement and Chooseaction/Attack for attacks. FixedUpdate applies the chosen
 * movement, ramps speed and music volume, and shows the stuck and death states. DisableAI,
 * EnableAI, IsStuck, Unstuck and Dyinghere arrive from the health component on the same object
 * through SendMessage. Disabled pauses both loops, and EnableAI restarts movement under a new
 * AIGeneration.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class TastyPhantom : MonoBehaviour
{
	public AudioClip bossmusic;
	private bool MusicVolRise;
	public float MusicVolumeOrigin;
	private float MusicVolume;
	public Transform Bosscam;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed;
	public bool Stuck;
	public Transform RPos;
	public Transform LPos;
	private bool AtRPos;
	private bool AtLPos;
	private float Movespeed;
	public float Maxmovespeed;
	public float MovespeedReduceNum;
	/// <summary>
	/// Seconds until the next Move, drawn from 5 to 7 by Move2.
	/// </summary>
	private int MoveNum;
	/// <summary>
	/// Bumped by EnableAI; a Move2 that wakes with an older value ends its loop.
	/// </summary>
	private int AIGeneration;
	public float damping;
	public bool MoveCoolDown;
	public GameObject Snowballprefab;
	public GameObject SnowballprefabPink;
	public int SnowballNum;
	public Transform SpawnPos;
	public Transform VulnerableArea;
	public Transform VeryVulnerableArea;
	public bool Attacking;
	private bool AttackingLock;
	private bool SpawningLock;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	public AnimationClip IntroAnimation;
	public float introanimspeed;
	public bool Text;
	public float textdelay;
	public float introduration;
	public AnimationClip IdleAnimation;
	public float idleanimspeed;
	private int ActionNumber;
	private int AttNumber;
	public AnimationClip AttackAnimation;
	public float attackanimspeed;
	public GameObject Attackeffectprefab;
	public GameObject Healcookieprefab;
	public AnimationClip StuckAnimation;
	public float stuckanimspeed;

	public TastyPhantom ()
	{
		MusicVolumeOrigin = 0.5f;
		DeathAnimSpeed = 1;
		Movespeed = 1;
		Maxmovespeed = 1;
		MovespeedReduceNum = 1;
		damping = 6f;
		introanimspeed = 1;
		textdelay = 3;
		introduration = 6;
		idleanimspeed = 1;
		attackanimspeed = 1.5f;
		stuckanimspeed = 1;
	}

	public virtual void Start ()
	{
		Movespeed = Maxmovespeed;
	}

	/// <summary>
	/// Movement and attacks start only after introduration seconds; MusicVolRise lets FixedUpdate
	/// fade the boss music in from zero.
	/// </summary>
	public virtual IEnumerator Intro ()
	{
		animation.CrossFade (IntroAnimation.name, 0.1f);
		animation [IntroAnimation.name].speed = introanimspeed;
		yield return new WaitForSeconds (introduration);
		MusicVolRise = true;
		Bosstrigger.SendMessage ("Introover", 1);
		audio.clip = bossmusic;
		audio.Play ();
		gameObject.SendMessage ("Battlestart", 1);
		StartCoroutine (Move ());
		StartCoroutine (Chooseaction ());
	}

	public virtual void Introtext ()
	{
		Text = true;
	}

	/// <summary>
	/// Idles for 2 s before each attack; a Disabled check after the wait drops the attack if a hit
	/// came in meanwhile.
	/// </summary>
	public virtual IEnumerator Chooseaction ()
	{
		if (!Dying && !Disabled) {
			animation.CrossFade (IdleAnimation.name, 0.5f);
			animation [IdleAnimation.name].speed = idleanimspeed;
			Attacking = false;
			yield return new WaitForSeconds (2);
			if (!Disabled)
				StartCoroutine (Attack ());
		}
	}

	public virtual IEnumerator Attack ()
	{
		if (AttackingLock)
			StartCoroutine (Chooseaction ());
		if (!Disabled && !Dying && !AttackingLock) {
			// Integer Range excludes the upper bound, so this yields 1, 2 or 3. Branches 1 and 3
			// both use SpawnSnowballs, so it is picked two times in three.
			AttNumber = UnityEngine.Random.Range (1, 4);
			if (!Disabled && AttNumber == 1) {
				animation.CrossFade (AttackAnimation.name, 0.5f);
				animation [AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds (0.71f);
				StartCoroutine (SpawnSnowballs ());
				yield return new WaitForSeconds (0.4f);
				StartCoroutine (Chooseaction ());
				// The counter goes up after the spawn coroutine has read it. With counts 0, 1 and
				// 2, normal projectiles are thrown, and the fourth throw (count 3) is pink and
				// resets the count, which this increment then brings back to 0.
				SnowballNum = SnowballNum + 1;
			}
			if (!Disabled && AttNumber == 2) {
				animation.CrossFade (AttackAnimation.name, 0.5f);
				animation [AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds (0.71f);
				StartCoroutine (SpawnSnowballsalt ());
				yield return new WaitForSeconds (0.4f);
				StartCoroutine (Chooseaction ());
				SnowballNum = SnowballNum + 1;
			}
			if (!Disabled && AttNumber == 3) {
				animation.CrossFade (AttackAnimation.name, 0.5f);
				animation [AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds (0.71f);
				StartCoroutine (SpawnSnowballs ());
				yield return new WaitForSeconds (0.4f);
				StartCoroutine (Chooseaction ());
				SnowballNum = SnowballNum + 1;
			}
		}
	}

	/// <summary>
	/// The count check runs synchronously inside StartCoroutine, before the caller's increment. The
	/// projectile gets one short wait after it is created before UseItem is sent.
	/// </summary>
	public virtual IEnumerator SpawnSnowballs ()
	{
		if (!Disabled && SnowballNum < 3) {
			GameObject Snowball = (GameObject)UnityEngine.Object.Instantiate (Snowballprefab, SpawnPos.transform.position, Quaternion.identity);
			Snowball.transform.rotation = SpawnPos.transform.rotation;
			yield return new WaitForSeconds (0.01f);
			Snowball.SendMessage ("UseItem", 1);
		}
		if (!Disabled && SnowballNum > 2) {
			GameObject Snowballpink = (GameObject)UnityEngine.Object.Instantiate (SnowballprefabPink, SpawnPos.transform.position, Quaternion.identity);
			Snowballpink.transform.rotation = SpawnPos.transform.rotation;
			yield return new WaitForSeconds (0.01f);
			Snowballpink.SendMessage ("UseItem", 1);
			SnowballNum = -1;
		}
	}

	/// <summary>
	/// Same counting as SpawnSnowballs, but the projectile receives UseItemAlt.
	/// </summary>
	public virtual IEnumerator SpawnSnowballsalt ()
	{
		if (!Disabled && SnowballNum < 3) {
			GameObject Snowball2 = (GameObject)UnityEngine.Object.Instantiate (Snowballprefab, SpawnPos.transform.position, Quaternion.identity);
			Snowball2.transform.rotation = SpawnPos.transform.rotation;
			yield return new WaitForSeconds (0.01f);
			Snowball2.SendMessage ("UseItemAlt", 1);
		}
		if (!Disabled && SnowballNum > 2) {
			GameObject Snowballpink2 = (GameObject)UnityEngine.Object.Instantiate (SnowballprefabPink, SpawnPos.transform.position, Quaternion.identity);
			Snowballpink2.transform.rotation = SpawnPos.transform.rotation;
			yield return new WaitForSeconds (0.01f);
			Snowballpink2.SendMessage ("UseItemAlt", 1);
			SnowballNum = -1;
		}
	}

	/// <summary>
	/// Not an iterator, so its body runs at once when called. The first call, with neither position
	/// set, heads right; later calls alternate sides once the 3 s cooldown has passed.
	/// </summary>
	public virtual IEnumerator Move ()
	{
		if (!Dying && !Disabled) {
			if (!AtLPos && !AtRPos && !Disabled)
				StartCoroutine (ToRPos ());
			if (AtLPos && !Disabled && !MoveCoolDown)
				StartCoroutine (ToRPos ());
			if (AtRPos && !Disabled && !MoveCoolDown)
				StartCoroutine (ToLPos ());
			StartCoroutine (Move2 ());
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Worked case: EnableAI during a 6 s wait sets AIGeneration from 0 to 1, and this Move2,
	/// holding 0, stops instead of calling Move twice.
	/// </summary>
	public virtual IEnumerator Move2 ()
	{
		int gen = AIGeneration;
		if (!Dying && !Disabled) {
			MoveNum = UnityEngine.Random.Range (5, 8);
			yield return new WaitForSeconds (MoveNum);
			if (gen != AIGeneration)
				yield break;
			StartCoroutine (Move ());
		}
	}

	/// <summary>
	/// With the defaults Maxmovespeed 1 and MovespeedReduceNum 1, speed drops to 0 and then ramps
	/// at 0.1 per second, reaching about 0.3 before the cooldown ends.
	/// </summary>
	public virtual IEnumerator ToRPos ()
	{
		AtRPos = true;
		AtLPos = false;
		MoveCoolDown = true;
		Movespeed -= MovespeedReduceNum;
		yield return new WaitForSeconds (3);
		MoveCoolDown = false;
	}

	public virtual IEnumerator ToLPos ()
	{
		AtRPos = false;
		AtLPos = true;
		MoveCoolDown = true;
		Movespeed -= MovespeedReduceNum;
		yield return new WaitForSeconds (3);
		MoveCoolDown = false;
	}

	public virtual void NoIntrotext ()
	{
		Text = false;
	}

	public virtual void DisableAI ()
	{
		Disabled = true;
	}

	/// <summary>
	/// Each call starts a new Move loop; the pending Move2 of the old loop sees the new
	/// AIGeneration and ends it, so one loop runs at a time.
	/// </summary>
	public virtual void EnableAI ()
	{
		Disabled = false;
		AIGeneration++;
		StartCoroutine (Move ());
	}

	public virtual void IsStuck ()
	{
		Stuck = true;
	}

	public virtual void Unstuck ()
	{
		Stuck = false;
	}

	public virtual IEnumerator Dyinghere ()
	{
		Dying = true;
		yield return new WaitForSeconds (2);
		Bosstrigger.SendMessage ("Battleover", 1);
	}

	public virtual void FixedUpdate ()
	{
		// Each frame spent disabled restarts the pink-projectile cycle from zero.
		if (Disabled)
			SnowballNum = 0;
		int rad;
		int ava;
		if (AtRPos && !Disabled) {
			// The Lerp factor is time step times speed; at speed 1 with a 0.02 s step, the boss
			// covers 2% of the remaining distance per step.
			transform.position = Vector3.Lerp (transform.position, RPos.position, Time.deltaTime * Movespeed);
			if (!MoveCoolDown) {
				// Facing is set only after the 3 s cooldown: -90 degrees at RPos and 90 degrees at
				// LPos.
				rad = -90;
				Vector3 tom = transform.eulerAngles;
				tom.y = rad;
				transform.eulerAngles = tom;
			}
		}
		if (AtLPos && !Disabled) {
			transform.position = Vector3.Lerp (transform.position, LPos.position, Time.deltaTime * Movespeed);
			if (!MoveCoolDown) {
				ava = 90;
				Vector3 val2 = transform.eulerAngles;
				val2.y = ava;
				transform.eulerAngles = val2;
			}
		}
		if (MoveCoolDown) {
			Movespeed += 0.1f * Time.deltaTime;
		}
		// Leaving the cooldown snaps speed back to Maxmovespeed, and the next check caps the ramp
		// at that value.
		if (!MoveCoolDown) {
			Movespeed = Maxmovespeed;
		}
		if (!(Movespeed <= Maxmovespeed)) {
			Movespeed = Maxmovespeed;
		}
		// Sent every physics step while stunned. Leaving Stuck sends Disable every step instead.
		if (Disabled && Stuck) {
			animation.CrossFade (StuckAnimation.name, 0.5f);
			animation [StuckAnimation.name].speed = stuckanimspeed;
			VeryVulnerableArea.SendMessage ("Enable", 1);
		}
		if (!Stuck)
			VeryVulnerableArea.SendMessage ("Disable", 1);
		// Dying forces Disabled each step, which halts movement and attack scheduling while the
		// death clip plays.
		if (Dying) {
			MusicVolume -= 0.1f * Time.deltaTime;
			Disabled = true;
			animation.CrossFade (Deathanimation.name, 0.5f);
			animation [Deathanimation.name].speed = DeathAnimSpeed;
		}
		// Applied before this step's change, so the volume lags by one step. A rise of 0.3 per
		// second reaches the default cap of 0.5 in about 1.7 s; while dying it falls at 0.1 per
		// second.
		audio.volume = MusicVolume;
		if (!Dying && MusicVolRise) {
			MusicVolume += 0.3f * Time.deltaTime;
		}
		if (!(MusicVolume <= MusicVolumeOrigin)) {
			MusicVolume = MusicVolumeOrigin;
		}
	}
}
