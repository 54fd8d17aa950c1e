/*
 * Runs a boss fight as a chain of coroutines. Intro plays the opening and starts a spin, each spin
 * ends in StopSpin, and StopSpin hands control to Chooseaction and then Attack, which either
 * summons two minions or starts the next spin. FixedUpdate reads the shared flags Spinning,
 * AtRPos, AtLPos, MoveCoolDown, Disabled and Dying every physics step to move the boss, switch its
 * vulnerable area, set animations and ramp the music. AttackingLock and SpinNum keep the cycle
 * alternating between summoning and spinning, while DisableAI and Dyinghere stop it through flags
 * the cycle checks.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cragtoise : MonoBehaviour
{
	public AudioClip bossmusic;
	/// <summary>
	/// Set by Intro; while Dying is false, FixedUpdate then raises MusicVolume by 0.3 per second up
	/// to MusicVolumeOrigin, so from zero it reaches 0.5 in about 1.7 seconds.
	/// </summary>
	private bool MusicVolRise = false;
	public float MusicVolumeOrigin = 0.5f;
	/// <summary>
	/// Starts at zero and is copied to audio.volume every FixedUpdate, so the music stays silent
	/// until MusicVolRise is set.
	/// </summary>
	private float MusicVolume;

	public Transform Bosscam;

	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;

	public Transform RPos;
	public Transform LPos;

	public bool AtRPos = false;
	public bool AtLPos = false;
	/// <summary>
	/// Units per second passed to MoveTowards; FixedUpdate clamps it to Maxmovespeed every step and
	/// lets it fall by 1 per second only while MoveCoolDown is true.
	/// </summary>
	private float Movespeed = 3f;
	public float Maxmovespeed = 3f;
	public float MovespeedReduceNum = 1f;
	private int MoveNum = 0;
	/// <summary>
	/// A summon raises this to 1, which blocks further summons and selects the spin branch in
	/// Attack; the spins and DisableAI reset it to 0.
	/// </summary>
	private int SpinNum = 0;
	public float damping = 6.0f;
	public bool MoveCoolDown = false;

	private int SpinDurNumber = 0;

	public Transform SpawnPos;
	public Transform SpawnPos2;

	public Transform VeryVulnerableArea;

	public bool Attacking = false;
	/// <summary>
	/// StopSpin holds this for 2 seconds, which ends before Chooseaction's 3-second idle calls
	/// Attack.
	/// </summary>
	private bool AttackingLock = false;
	private bool SpawningLock = false;

	public bool Spinning = false;
	public bool Dying = false;
	public bool Disabled = false;

	public Transform Boss;
	public Transform Bosstrigger;

	public AnimationClip IntroAnimation;
	public float introanimspeed = 1f;
	public float introduration = 6f;

	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1f;

	private int ActionNumber = 0;
	private int AttNumber = 0;

	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;

	public AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;

	public AnimationClip AttackAnimation3;
	public float attackanimspeed3 = 1.5f;

	public GameObject Attackeffectprefab;

	public GameObject Enemy1prefab;
	public GameObject Enemy2prefab;
	public GameObject Enemy3prefab;
	/// <summary>
	/// These slots keep the minions from earlier summons so the next summon can send Kill to any
	/// still alive; each summon branch fills its own two slots.
	/// </summary>
	private GameObject Enemy;
	private GameObject Enemy2;
	private GameObject Enemy3;
	private GameObject Enemy4;
	private GameObject Enemy5;
	private GameObject Enemy6;

	public GameObject Healcookieprefab;

	public virtual void Start()
	{
		Movespeed = Maxmovespeed;
	}

	public virtual IEnumerator Intro()
	{
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		audio.clip = bossmusic;
		audio.Play();
		MusicVolRise = true;
		yield return new WaitForSeconds(introduration);
		Bosstrigger.SendMessage("Introover", 1);
		gameObject.SendMessage("Battlestart", 1);
		StartCoroutine(SpinLeft());
	}

	/// <summary>
	/// Idle phase between moves: waits 3 seconds, then calls Attack unless the AI was disabled
	/// meanwhile. It returns at once when dying or disabled, which ends the cycle.
	/// </summary>
	public virtual IEnumerator Chooseaction()
	{
		if (!Dying && !Disabled)
		{
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			Attacking = false;
			yield return new WaitForSeconds(3);
			if (!Disabled)
				StartCoroutine(Attack());
		}
	}

	public virtual IEnumerator Attack()
	{
		// A locked Attack retries through another idle wait instead of being dropped.
		if (AttackingLock)
			StartCoroutine(Chooseaction());
		if (!Disabled && !Dying && !AttackingLock)
		{
			// The int overload of Random.Range excludes its upper bound, so this picks 1, 2 or 3
			// with equal odds.
			AttNumber = UnityEngine.Random.Range(1, 4);
			// Value 1 puts Enemy1prefab at SpawnPos and Enemy2prefab at SpawnPos2. The three
			// summon branches differ only in prefabs and slots.
			if (!Disabled && !Spinning && AttNumber == 1 && SpinNum < 1 && !AttackingLock)
			{
				// DontRequireReceiver avoids an error when nothing handles Kill, and destroyed
				// minions compare equal to null and are skipped.
				if (Enemy != null)
					Enemy.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy2 != null)
					Enemy2.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy3 != null)
					Enemy3.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy4 != null)
					Enemy4.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy5 != null)
					Enemy5.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy6 != null)
					Enemy6.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				AttackingLock = true;
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].speed = attackanimspeed;
				// The dust and camera shake come 0.5 seconds into the animation, the minions 0.6
				// seconds later, and the next idle phase after one more second.
				yield return new WaitForSeconds(0.5f);
				GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				yield return new WaitForSeconds(0.6f);
				Enemy = (GameObject)Instantiate(Enemy1prefab, SpawnPos.transform.position, Quaternion.identity);
				Enemy4 = (GameObject)Instantiate(Enemy2prefab, SpawnPos2.transform.position, Quaternion.identity);
				SpinNum++;
				yield return new WaitForSeconds(1);
				StartCoroutine(Chooseaction());
			}

			// Value 2 spawns Enemy2prefab and Enemy3prefab into slots Enemy2 and Enemy5.
			if (!Disabled && !Spinning && AttNumber == 2 && SpinNum < 1 && !AttackingLock)
			{
				if (Enemy != null)
					Enemy.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy2 != null)
					Enemy2.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy3 != null)
					Enemy3.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy4 != null)
					Enemy4.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy5 != null)
					Enemy5.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy6 != null)
					Enemy6.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				AttackingLock = true;
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds(0.5f);
				GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				yield return new WaitForSeconds(0.6f);
				Enemy2 = (GameObject)Instantiate(Enemy2prefab, SpawnPos.transform.position, Quaternion.identity);
				Enemy5 = (GameObject)Instantiate(Enemy3prefab, SpawnPos2.transform.position, Quaternion.identity);
				SpinNum++;
				yield return new WaitForSeconds(1);
				StartCoroutine(Chooseaction());
			}

			// Value 3 spawns Enemy3prefab and Enemy1prefab into slots Enemy3 and Enemy6.
			if (!Disabled && !Spinning && AttNumber == 3 && SpinNum < 1 && !AttackingLock)
			{
				if (Enemy != null)
					Enemy.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy2 != null)
					Enemy2.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy3 != null)
					Enemy3.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy4 != null)
					Enemy4.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy5 != null)
					Enemy5.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				if (Enemy6 != null)
					Enemy6.BroadcastMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
				AttackingLock = true;
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds(0.5f);
				GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				yield return new WaitForSeconds(0.6f);
				Enemy3 = (GameObject)Instantiate(Enemy3prefab, SpawnPos.transform.position, Quaternion.identity);
				Enemy6 = (GameObject)Instantiate(Enemy1prefab, SpawnPos2.transform.position, Quaternion.identity);
				SpinNum++;
				yield return new WaitForSeconds(1);
				StartCoroutine(Chooseaction());
			}

			// After a summon in this same call, AttackingLock is still true, so this branch only
			// runs on a later Attack, once SpinNum is 1.
			if (!Disabled && !Spinning && SpinNum > 0 && !AttackingLock)
			{
				AttackingLock = true;
				animation.CrossFade(AttackAnimation2.name, 0.5f);
				animation[AttackAnimation2.name].speed = attackanimspeed2;
				yield return new WaitForSeconds(0.6f);
				StartCoroutine(SpinLeft());
			}
			AttackingLock = false;
		}
	}

	public virtual void SpinRight2()
	{
		AtRPos = true;
		AtLPos = false;
	}

	public virtual void SpinLeft2()
	{
		AtRPos = false;
		AtLPos = true;
	}

	/// <summary>
	/// This is a two-phase spin. It spends 3 seconds in cooldown with decaying speed and no
	/// turning, then up to 5 seconds at full speed, which tappedWaitForSecondsOrTap can cut short,
	/// and then it clears SpinNum and ends the spin. With Maxmovespeed 3, the speed clamps to 3 and
	/// falls to about 0 by the end of the cooldown.
	/// </summary>
	public virtual IEnumerator SpinRight()
	{
		Spinning = true;
		AtRPos = true;
		AtLPos = false;
		MoveCoolDown = true;
		Movespeed = Movespeed + MovespeedReduceNum;
		yield return new WaitForSeconds(3);
		MoveCoolDown = false;
		SpinDurNumber = 5;
		yield return StartCoroutine(WaitForSecondsOrTap(SpinDurNumber));
		SpinNum = 0;
		MoveCoolDown = false;
		StartCoroutine(StopSpin());
	}

	/// <summary>
	/// Same sequence as SpinRight but heading for LPos; Intro and Attack start this one.
	/// </summary>
	public virtual IEnumerator SpinLeft()
	{
		Spinning = true;
		AtRPos = false;
		AtLPos = true;
		MoveCoolDown = true;
		Movespeed = Movespeed + MovespeedReduceNum;
		yield return new WaitForSeconds(3);
		MoveCoolDown = false;
		SpinDurNumber = 5;
		yield return StartCoroutine(WaitForSecondsOrTap(SpinDurNumber));
		SpinNum = 0;
		MoveCoolDown = false;
		StartCoroutine(StopSpin());
	}

	/// <summary>
	/// When DisableAI and a spin coroutine both call this, only the first call acts, because it
	/// clears Spinning.
	/// </summary>
	public virtual IEnumerator StopSpin()
	{
		if (Spinning)
		{
			AtRPos = false;
			AtLPos = false;
			Spinning = false;
			AttackingLock = true;
			StartCoroutine(Chooseaction());
			yield return new WaitForSeconds(2);
			AttackingLock = false;
		}
	}

	public virtual void DisableAI()
	{
		Disabled = true;
		// Zeroing the countdown ends a running spin wait on its next frame. With Disabled set, the
		// Chooseaction that StopSpin starts exits at once, so the cycle halts; EnableAI starts no
		// coroutine.
		tappedWaitForSecondsOrTap();
		StartCoroutine(StopSpin());
		SpinNum = 0;
	}

	public virtual void EnableAI()
	{
		Disabled = false;
	}

	/// <summary>
	/// FixedUpdate turns Dying into Disabled, the death animation and a music fade of 0.05 per
	/// second. After 3 seconds, about 0.15 below the starting volume, Bosstrigger is told the
	/// battle is over.
	/// </summary>
	public virtual IEnumerator Dyinghere()
	{
		Dying = true;
		yield return new WaitForSeconds(3);
		Bosstrigger.SendMessage("Battleover", 1);
	}

	public virtual void FixedUpdate()
	{
		// The vulnerable area is open only while spinning and not disabled.
		if (!Spinning)
			VeryVulnerableArea.SendMessage("Disable", 1);
		if (!Disabled && Spinning)
		{
			animation.CrossFade(AttackAnimation3.name, 0.5f);
			animation[AttackAnimation3.name].speed = attackanimspeed3;
			VeryVulnerableArea.SendMessage("Enable", 1);
		}
		if (Spinning && AtRPos && !Disabled)
		{
			// MoveTowards stops exactly at the target, so the boss rests at RPos or LPos for the
			// rest of the spin.
			transform.position = Vector3.MoveTowards(transform.position, RPos.position, Time.deltaTime * Movespeed);
			if (!MoveCoolDown)
			{
				// After the cooldown, the yaw is forced each step to -90 degrees when heading
				// right and to 90 when heading left.
				int ifTempVar = -90;
				Vector3 eulertemp = transform.eulerAngles;
				float eulerTempF;
				eulertemp.y = eulerTempF = ifTempVar;
				Vector3 eulerTempV;
				transform.eulerAngles = eulerTempV = eulertemp;
			}
		}
		if (Spinning && AtLPos && !Disabled)
		{
			transform.position = Vector3.MoveTowards(transform.position, LPos.position, Time.deltaTime * Movespeed);
			if (!MoveCoolDown)
			{
				int ifTempVar2 = 90;
				Vector3 eulertemp2 = transform.eulerAngles;
				float eulerTempF2;
				eulertemp2.y = eulerTempF2 = ifTempVar2;
				Vector3 eulerTempV2;
				transform.eulerAngles = eulerTempV2 = eulertemp2;
			}
		}
		if (MoveCoolDown)
			Movespeed = Movespeed - 1 * Time.deltaTime;
		if (!MoveCoolDown)
			Movespeed = Maxmovespeed;
		if (!(Movespeed <= Maxmovespeed))
			Movespeed = Maxmovespeed;
		if (Dying)
		{
			MusicVolume = MusicVolume - 0.05f * Time.deltaTime;
			// Set again every step, so the AI cannot be re-enabled once dying.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		// The volume is applied before this step's rise or fade, so audio.volume trails
		// MusicVolume by one step.
		audio.volume = MusicVolume;
		if (!Dying && MusicVolRise)
			MusicVolume = MusicVolume + 0.3f * Time.deltaTime;
		if (!(MusicVolume <= MusicVolumeOrigin))
			MusicVolume = MusicVolumeOrigin;
	}

	/// <summary>
	/// This is shared so that tappedWaitForSecondsOrTap can end a wait from outside the coroutine.
	/// </summary>
	private float WaitCountdown = 0;

	public virtual void tappedWaitForSecondsOrTap()
	{
		WaitCountdown = 0;
	}

	/// <summary>
	/// The wait checks once per frame and ends on the first frame where the summed frame times
	/// reach the given seconds, or on the frame after the countdown is zeroed.
	/// </summary>
	public virtual IEnumerator WaitForSecondsOrTap(float seconds)
	{
		WaitCountdown = seconds;
		while (WaitCountdown > 0)
		{
			WaitCountdown -= Time.deltaTime;
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}
