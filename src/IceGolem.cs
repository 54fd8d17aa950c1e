/*
 * Runs an ice golem boss fight as a chain of Unity coroutines. Intro plays the opening animation
 * and music, then starts Chooseaction, which idles for two seconds and starts one attack; each
 * attack ends by starting Chooseaction again, so only one loop normally runs at a time.
 * SnowballNum counts finished stomp or punch attacks, and at four it switches to the heavier
 * Attack2 or Attack3. AIGeneration is captured by each coroutine and compared after its waits, so
 * calling EnableAI cancels loops that were started before it. Update eases the boss between two
 * anchor transforms and drives the stuck and death states.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class IceGolem : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture BossName;
	public bool LegLess;
	public UnityEngine.AnimationClip LeglossAnimation;
	public float Leglossanimspeed = 1.5f;
	public UnityEngine.AudioClip bossmusic;
	public UnityEngine.AudioClip rocksounds;
	public float MusicVolume = 1f;
	public UnityEngine.Transform Bosscam;
	public UnityEngine.AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	public bool Stuck;
	public bool Stuck2;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	/// <summary>
	/// Counts finished Attack rounds; Chooseaction reads it to pick between Attack and the heavier
	/// attacks, and Attack2, Attack3, Legless and a disabled Update reset it to 0.
	/// </summary>
	public int SnowballNum;
	public UnityEngine.Transform Spawn1;
	public UnityEngine.Transform Spawn2;
	public UnityEngine.Transform Spawn3;
	public UnityEngine.Transform Spawn4;
	public UnityEngine.Transform Crystal;
	public UnityEngine.Transform CrystalCam;
	public UnityEngine.Transform Originpos;
	public UnityEngine.Transform Newpos;
	/// <summary>
	/// Update lerps toward Originpos while this is set and toward Newpos while AtNewpos is set;
	/// LegLess forces it off every frame.
	/// </summary>
	public bool AtOriginpos = true;
	public bool AtNewpos;
	public bool Attacking;
	private bool AttackingLock;
	private bool SpawningLock;
	public bool Dying;
	public bool Disabled;
	public UnityEngine.Transform Boss;
	public UnityEngine.Transform Bosstrigger;
	public UnityEngine.AnimationClip IntroAnimation;
	public float introanimspeed = 1f;
	/// <summary>
	/// While true, OnGUI draws the BossName texture; Introtext sets it and NoIntrotext clears it.
	/// </summary>
	public bool Text;
	public float textdelay = 3f;
	public float introduration = 6f;
	public UnityEngine.AnimationClip IdleAnimation;
	public UnityEngine.AnimationClip IdleAnimationLegless;
	public float idleanimspeed = 1f;
	private int ActionNumber;
	/// <summary>
	/// Each AI coroutine copies this at its start and quits after a wait if it has changed, so only
	/// loops begun after the latest EnableAI keep running.
	/// </summary>
	private int AIGeneration;
	private int AttNumber;
	public UnityEngine.AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation3;
	public float attackanimspeed3 = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation4;
	public float attackanimspeed4 = 1.5f;
	public float attackanimspeedhard = 3f;
	public UnityEngine.Transform Stomppos;
	public UnityEngine.Transform Punchposleft;
	public UnityEngine.Transform Punchposright;
	public UnityEngine.GameObject Attackeffectprefab;
	public UnityEngine.GameObject Healmeatprefab;
	public UnityEngine.AnimationClip StuckAnimation;
	public float stuckanimspeed = 1f;
	public UnityEngine.AnimationClip StuckAnimation2;
	public float stuckanimspeed2 = 1f;
	public UnityEngine.GameObject Iceicleprefab;
	public UnityEngine.GameObject Iceicleprefab2;
	public UnityEngine.GameObject Snowballprefab;
	public UnityEngine.Transform SphereSpawn;
	public UnityEngine.GameObject Sphere;
	
	public virtual void Start()
	{
		Easy = true;
	}

	
	/// <summary>
	/// Each of the three difficulty setters clears the other two flags, so exactly one stays true.
	/// </summary>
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
	/// With default values the boss music starts 6 s in and the battle starts 12 s in (6 s fixed
	/// plus introduration). The name texture shows from 3 s (textdelay) until then.
	/// </summary>
	public virtual IEnumerator Intro()
	{
		this.animation.CrossFade(IntroAnimation.name, 0.1f);
		this.animation[IntroAnimation.name].speed = introanimspeed;
		StartCoroutine(Introtext());
		this.audio.clip = rocksounds;
		this.audio.Play();
		// This wait is fixed at 6 s and does not use introduration; the rock sounds play until the
		// music clip replaces them.
		yield return new UnityEngine.WaitForSeconds(6.0f);
		this.audio.clip = bossmusic;
		this.audio.Play();
		yield return new UnityEngine.WaitForSeconds(introduration);
		// The battle start and the end of the intro are announced before the AI loop begins, so
		// listeners are set up before the first attack.
		this.gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		StartCoroutine(Chooseaction());
	}


	public virtual IEnumerator Introtext()
	{
		yield return new UnityEngine.WaitForSeconds(textdelay);
		Text = true;
	}

	public virtual IEnumerator Chooseaction()
	{
		// Captured before the idle wait so that an EnableAI call during the two seconds stops this
		// loop instead of leaving two loops running.
		int gen = AIGeneration;
		// Once Dying or Disabled is set, the loop ends here without starting an attack, which is
		// how DisableAI and death halt the AI.
		if(!Dying && !Disabled)
		{
			Attacking = false;
			if(!LegLess)
			{
				this.animation.CrossFade(IdleAnimation.name, 0.5f);
				this.animation[IdleAnimation.name].speed = idleanimspeed;
			}
			if(LegLess)
			{
				this.animation.CrossFade(IdleAnimationLegless.name, 0.5f);
				this.animation[IdleAnimationLegless.name].speed = idleanimspeed;
			}
			yield return new UnityEngine.WaitForSeconds(2);
			if(gen != AIGeneration)
				yield break;
			// These three conditions do not overlap, so at most one attack starts. For example,
			// after four Attack rounds SnowballNum is 4, and the next pass picks Attack2, or
			// Attack3 when legless.
			if(SnowballNum < 4 && !Disabled)
				StartCoroutine(Attack());
			if(SnowballNum > 3 && !LegLess && !Disabled)
				StartCoroutine(Attack2());
			if(SnowballNum > 3 && LegLess && !Disabled)
				StartCoroutine(Attack3());
		}
	}

	public virtual IEnumerator Attack()
	{
		int gen = AIGeneration;
		// If the lock is set, the attack is skipped and a fresh Chooseaction is started, so the
		// loop keeps going.
		if(AttackingLock)
			StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
			if(!LegLess)
			{
				// The integer overload excludes its maximum, so this yields 1 or 2 and picks one
				// of the two icicle layouts.
				AttNumber = UnityEngine.Random.Range(1, 3);
				if(!Disabled && AttNumber == 1)
				{
					this.animation.CrossFade(AttackAnimation.name, 0.1f);
					this.animation[AttackAnimation.name].speed = attackanimspeed;
					yield return new UnityEngine.WaitForSeconds(1.3f);
					// Disabled is only checked when a branch starts, so DisableAI during the 1.3 s
					// wind-up still lets the stomp, shake and icicles happen.
					UnityEngine.GameObject Dust = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Stomppos.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn3.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(3.0f);
					if(gen != AIGeneration)
						yield break;
					// Starting the next loop before the increment is harmless because Chooseaction
					// reads SnowballNum only after its two-second idle.
					StartCoroutine(Chooseaction());
					SnowballNum++;
				}
				if(!Disabled && AttNumber == 2)
				{
					this.animation.CrossFade(AttackAnimation.name, 0.1f);
					this.animation[AttackAnimation.name].speed = attackanimspeed;
					yield return new UnityEngine.WaitForSeconds(1.3f);
					UnityEngine.GameObject Dust2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Stomppos.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn4.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle6 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(3.0f);
					if(gen != AIGeneration)
						yield break;
					StartCoroutine(Chooseaction());
					SnowballNum++;
				}
			}
			if(LegLess)
			{
				// In the legless state, both branches punch twice (left, then right 1.5 s later),
				// and each punch drops four icicles, one at each spawn point.
				AttNumber = UnityEngine.Random.Range(1, 3);
				if(!Disabled && AttNumber == 1)
				{
					this.animation.CrossFade(AttackAnimation4.name, 0.1f);
					this.animation[AttackAnimation4.name].speed = attackanimspeed4;
					yield return new UnityEngine.WaitForSeconds(1.3f);
					UnityEngine.GameObject Dust3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Punchposleft.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle7 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle8 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn3.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle9 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle10 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn4.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(1.5f);
					UnityEngine.GameObject Dust4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Punchposright.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle15 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle16 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn3.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle17 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle18 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn4.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(2.5f);
					if(gen != AIGeneration)
						yield break;
					StartCoroutine(Chooseaction());
					SnowballNum++;
				}
				if(!Disabled && AttNumber == 2)
				{
					this.animation.CrossFade(AttackAnimation4.name, 0.1f);
					this.animation[AttackAnimation4.name].speed = attackanimspeed4;
					yield return new UnityEngine.WaitForSeconds(1.3f);
					UnityEngine.GameObject Dust5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Punchposleft.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle11 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle12 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn4.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle13 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle14 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn3.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(1.5f);
					UnityEngine.GameObject Dust6 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Attackeffectprefab, Punchposright.transform.position, UnityEngine.Quaternion.identity);
					Bosscam.SendMessage("Shake", 1);
					UnityEngine.GameObject Iceicle19 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn1.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle21 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn3.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle22 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn2.transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.GameObject Iceicle23 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Iceicleprefab2, Spawn4.transform.position, UnityEngine.Quaternion.identity);
					yield return new UnityEngine.WaitForSeconds(2.5f);
					if(gen != AIGeneration)
						yield break;
					StartCoroutine(Chooseaction());
					SnowballNum++;
				}
			}
		}
	}

	/// <summary>
	/// The charge attack moves the boss to Newpos and resets the counter at the start, so the next
	/// Chooseaction goes back to ordinary attacks.
	/// </summary>
	public virtual IEnumerator Attack2()
	{
		int gen = AIGeneration;
		if(!Disabled && !Dying && !AttackingLock)
		{
			AtNewpos = true;
			AtOriginpos = false;
			SnowballNum = 0;
			this.animation.CrossFade(AttackAnimation2.name, 0.1f);
			this.animation[AttackAnimation2.name].speed = attackanimspeed2;
			yield return new UnityEngine.WaitForSeconds(1.8f);
			Bosscam.SendMessage("Shake", 1);
			UnityEngine.GameObject Snowball = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Snowballprefab, Spawn1.transform.position, UnityEngine.Quaternion.identity);
			UnityEngine.GameObject Snowball2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Snowballprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
			// The 3.5 s wait covers the snowball roll before the idle loop resumes.
			yield return new UnityEngine.WaitForSeconds(3.5f);
			if(gen != AIGeneration)
				yield break;
			StartCoroutine(Chooseaction());
		}
	}

	/// <summary>
	/// The legless finisher does not restart the AI loop. It leaves the boss Stuck and Disabled,
	/// and Update then plays the stuck state until another component calls EnableAI or a similar
	/// method.
	/// </summary>
	public virtual IEnumerator Attack3()
	{
		if(!Disabled && !Dying && !AttackingLock)
		{
			AtNewpos = true;
			this.animation.CrossFade(AttackAnimation3.name, 0.1f);
			this.animation[AttackAnimation3.name].speed = attackanimspeed3;
			yield return new UnityEngine.WaitForSeconds(1.8f);
			Bosscam.SendMessage("Shake", 1);
			yield return new UnityEngine.WaitForSeconds(3.0f);
			// Setting Disabled here also makes Update zero SnowballNum every frame while the boss
			// stays stuck.
			SnowballNum = 0;
			Stuck = true;
			Disabled = true;
		}
	}


	public virtual void Snowballspawn()
	{
		UnityEngine.GameObject Snowball = null;
		if(Snowball == null)
			Snowball = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Snowballprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	}

	
	public virtual void NoIntrotext()
	{
		Text = false;
	}
	
	public virtual void DisableAI()
	{
		Disabled = true;
	}

	/// <summary>
	/// The generation bump cancels any coroutine still waiting from before the disable, and the
	/// boss eases back to Originpos. This method does not start Chooseaction itself.
	/// </summary>
	public virtual void EnableAI()
	{
		Disabled = false;
		AIGeneration++;
		AtNewpos = false;
		AtOriginpos = true;
	}

	/// <summary>
	/// Re-enables the AI after a 2 s transition animation and starts a new loop. AIGeneration is
	/// left unchanged, so loops already waiting can still continue.
	/// </summary>
	public virtual IEnumerator Legless()
	{
		LegLess = true;
		this.animation.CrossFade(LeglossAnimation.name, 0.5f);
		this.animation[LeglossAnimation.name].speed = Leglossanimspeed;
		yield return new UnityEngine.WaitForSeconds(2.0f);
		Disabled = false;
		SnowballNum = 0;
		StartCoroutine(Chooseaction());
	}

	/// <summary>
	/// Stuck2 stops Update from restarting the stuck animation each frame, while the Stuck message
	/// is still sent.
	/// </summary>
	public virtual void HurtReady()
	{
		Stuck2 = true;
	}

	public virtual void UnHurtReady()
	{
		Stuck2 = false;
	}

	/// <summary>
	/// With the default values, the crystal camera runs from 13 s to 22 s after death starts.
	/// Players are healed and frozen during that time, then released, and the Sphere is spawned at
	/// the end.
	/// </summary>
	public virtual IEnumerator Dyinghere()
	{
		Dying = true;
		yield return new UnityEngine.WaitForSeconds(13.0f);
		CrystalCam.SendMessage("Turnoncam", 1);
		Crystal.SendMessage("BattleIsOver", 1);
		Bosstrigger.SendMessage("HealPlayers", 1);
		Bosstrigger.SendMessage("PlayersDisableMovement", 1);
		Bosstrigger.SendMessage("PlayersDisableCams", 1);
		yield return new UnityEngine.WaitForSeconds(9.0f);
		CrystalCam.SendMessage("Turnoffcam", 1);
		Bosstrigger.SendMessage("PlayersEnableMovement", 1);
		Bosstrigger.SendMessage("PlayersEnableCams", 1);
		Bosstrigger.SendMessage("Battleover", 1);
		UnityEngine.Object.Instantiate(Sphere, SphereSpawn.transform.position, UnityEngine.Quaternion.identity);
	}

	public virtual void Update()
	{
		// Runs every frame, so no count can build up while the boss is disabled or stuck.
		if(Disabled)
			SnowballNum = 0;
		if(LegLess)
			AtOriginpos = false;
		// While stuck, the message is sent every frame, not once. The animation is re-crossfaded
		// every frame until HurtReady sets Stuck2.
		if(Disabled && Stuck && !Stuck2)
		{
			this.animation.CrossFade(StuckAnimation.name, 0.5f);
			this.animation[StuckAnimation.name].speed = stuckanimspeed;
			this.gameObject.SendMessage("Stuck", 1);
		}
		if(Disabled && Stuck && Stuck2)
			this.gameObject.SendMessage("Stuck", 1);
		// Lerp by deltaTime*3 closes a fixed share of the remaining gap each frame, an ease-out.
		// At 60 fps the factor is about 0.05, so 5% of the distance is covered per frame.
		if(AtOriginpos)
			this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, Originpos.position, UnityEngine.Time.deltaTime * 3);
		if(AtNewpos)
			this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, Newpos.position, UnityEngine.Time.deltaTime * 3);
		// Copied every frame so that the fade in the Dying branch below takes effect on the
		// playing clip.
		this.audio.volume = MusicVolume;
		if(Dying)
		{
			// At 0.05 per second, a MusicVolume of 1 reaches 0 after 20 s, close to the 22 s that
			// Dyinghere takes.
			MusicVolume -= 0.05f * UnityEngine.Time.deltaTime;
			// Forcing Disabled every frame keeps any late attack or Chooseaction from resuming
			// once the death sequence has begun.
			Disabled = true;
			this.animation.CrossFade(Deathanimation.name, 0.5f);
			this.animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
	}

	public virtual void OnGUI()
	{
		if(Text)
		{
			// The width uses integer division and the height float division. On a 1920x1080 screen
			// that gives 640 by 432 pixels, drawn from the fixed point (600, 600).
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(600, 600, UnityEngine.Screen.width / 3, UnityEngine.Screen.height / 2.5f), BossName);
		}
	}

	public virtual void Main()
	{
	}

}
