/*
 * Drives a boss fight on one animated object: Intro plays the entrance, starts the music and then
 * hands control to Chooseaction, which waits two seconds, picks one of two moves from a six-step
 * table and starts that move's coroutine. Most moves end by advancing ActionNumber and restarting
 * Chooseaction, while Attack2 and Flip instead set Disabled and a stuck flag, ending the chain.
 * Update runs every frame alongside this chain, wrapping ActionNumber, playing stuck or death
 * animations from the flags, easing the object toward its current target point and ramping the
 * music volume. AIGeneration is shared by the coroutines so a stale chain stops itself once
 * EnableAI has run.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Octoopolus : MonoBehaviour
{
	public Texture BossName;
	public AudioClip bossmusic;
	private bool MusicVolRise;
	public float MusicVolumeOrigin = 0.5f;
	private float MusicVolume;
	public Transform Bosscam;
	
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	
	public bool Stuck;
	public bool Stuck2;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public GameObject Waterblast;
	public int SnowballNum;
	public Transform Spawn1;
	public Transform Spawn2;
	public Transform Spawn3;
	public Transform Spawn4;
	public Transform Originpos;
	public Transform Newpos;
	public bool AtOriginpos = true;
	public bool AtNewpos;
	public bool Attacking;
	private bool AttackingLock;
	private bool SpawningLock;
	/// <summary>
	/// Bumped by EnableAI; coroutines copy it at start and stop restarting Chooseaction once it
	/// differs, so moves begun before re-enabling end without starting another chain.
	/// </summary>
	private int AIGeneration;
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
	/// <summary>
	/// Position in the six-step move table used by Chooseaction; each finished move adds one and
	/// Update wraps 6 back to 0.
	/// </summary>
	private int ActionNumber;
	private int AttNumber;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public AnimationClip AttackAnimation3;
	public float attackanimspeed3 = 1.5f;
	public AnimationClip AttackAnimation4;
	public float attackanimspeed4 = 1.5f;
	public float attackanimspeedhard = 3;
	public AnimationClip FlipAnimation;
	public float Flipanimspeed = 1.5f;
	public AnimationClip SpinAnimation;
	public float Spinanimspeed = 1.5f;
	public AnimationClip SpawnAnimation;
	public float Spawnanimspeed = 1.5f;
	public Transform SpawnPosL;
	public Transform SpawnPosR;
	public Transform SpawnPosM;
	public Transform Punchposleft;
	public Transform Punchposmiddle;
	public Transform Punchposright;
	public GameObject Attackeffectprefab;
	public GameObject Healmeatprefab;
	public AnimationClip StuckAnimation;
	public float stuckanimspeed = 1;
	public AnimationClip StuckAnimation2;
	public float stuckanimspeed2 = 1;
	public GameObject WaterDropPrefab; 
	public GameObject WaterDropPrefab2;
	
	/// <summary>
	/// Only Easy is set here; Medium and Hard keep whatever the inspector gave them, whereas the
	/// three diff methods below clear the other two flags.
	/// </summary>
	public virtual void Start() {
		Easy = true;
		return;
	}

	public virtual void Easydiff() {
		Easy = true;
		Medium = false;
		Hard = false;
		return;
	}

	public virtual void Mediumdiff() {
		Easy = false;
		Medium = true;
		Hard = false;
		return;
	}

	public virtual void Harddiff() {
		Easy = false;
		Medium = false;
		Hard = true;
		return;
	}

	/// <summary>
	/// With default fields the entrance takes 11.5 s: 2.5 s before the music and the move to
	/// Newpos, introduration (6 s) with the title shown, then 3 s after the water blast before the
	/// fight begins.
	/// </summary>
	public virtual IEnumerator Intro() {
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		yield return new WaitForSeconds(2.5f);
		MusicVolRise = true;
		audio.clip = bossmusic;
		audio.Play();
		AtOriginpos = false;
		AtNewpos = true;
		Bosstrigger.SendMessage("Introover", 1);
		Introtext();
		yield return new WaitForSeconds(introduration);
		GameObject WBlast = (GameObject)Instantiate(Waterblast, Newpos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(3);
		// Battlestart goes to the components on this object, not to Bosstrigger.
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		StartCoroutine(Chooseaction());
	}

	public virtual void Introtext() {
		Text = true;
		return;
	}

	/// <summary>
	/// Each move coroutine restarts this one when it ends, unless EnableAI has come since the move
	/// began, so only one chain of moves runs at a time.
	/// </summary>
	public virtual IEnumerator Chooseaction() {
		int gen = AIGeneration;
		// If the boss is dying or disabled when this runs, nothing is scheduled and the chain
		// stops until something starts Chooseaction again.
		if(!Dying && !Disabled)
		{
			Attacking = false;
			animation.CrossFade(IdleAnimation.name, 0.1f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(2);
			// A re-enable during the idle pause means a newer chain exists, so this one quits
			// before picking a move.
			if(gen != AIGeneration) yield break;
			// Integer Range excludes the upper bound, so AttNumber is 1 or 2.
			AttNumber = UnityEngine.Random.Range(1, 3);
			// Each step offers two moves; for example ActionNumber 4 with AttNumber 1 starts
			// Attack2, which leaves the boss stuck instead of looping.
			if(ActionNumber == 0)
			{
				if(AttNumber == 1) StartCoroutine(Attack());
				if(AttNumber == 2) StartCoroutine(Spawn());
			}
			if(ActionNumber == 1)
			{
				if(AttNumber == 1) StartCoroutine(Spin());
				if(AttNumber == 2) StartCoroutine(Flip());
			}
			if(ActionNumber == 2)
			{
				if(AttNumber == 1) StartCoroutine(Attack2());
				if(AttNumber == 2) StartCoroutine(Spawn());
			}
			if(ActionNumber == 3)
			{
				if(AttNumber == 1) StartCoroutine(Spin());
				if(AttNumber == 2) StartCoroutine(Attack());
			}
			if(ActionNumber == 4)
			{
				if(AttNumber == 1) StartCoroutine(Attack2());
				if(AttNumber == 2) StartCoroutine(Flip());
			}
			if(ActionNumber == 5)
			{
				if(AttNumber == 1) StartCoroutine(Attack());
				if(AttNumber == 2) StartCoroutine(Spawn());
			}
		}
	}

	public virtual IEnumerator Attack() {
		int gen = AIGeneration;
		// Starting Chooseaction here and skipping the body below keeps the chain alive when a move
		// is refused.
		if(AttackingLock) StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock)
		{
			// Range(1, 4) yields 1, 2 or 3, one per punch variant.
			AttNumber = UnityEngine.Random.Range(1, 4);
			if(!Disabled && AttNumber == 1)
			{
				animation.CrossFade(AttackAnimation.name, 0.1f);
				animation[AttackAnimation.name].speed = attackanimspeed;
				yield return new WaitForSeconds(1.5f);
				GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, Punchposleft.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				yield return new WaitForSeconds(2);
				// The counter advances before the generation check, so a move abandoned after
				// EnableAI still moves the table on.
				ActionNumber++;
				if(gen != AIGeneration) yield break;
				StartCoroutine(Chooseaction());
			}
			if(!Disabled && AttNumber == 2)
			{
				animation.CrossFade(AttackAnimation2.name, 0.1f);
				animation[AttackAnimation2.name].speed = attackanimspeed2;
				yield return new WaitForSeconds(1.5f);
				GameObject Dust2 = (GameObject)Instantiate(Attackeffectprefab, Punchposright.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				yield return new WaitForSeconds(2);
				ActionNumber++;
				if(gen != AIGeneration) yield break;
				StartCoroutine(Chooseaction());
			}
			if(!Disabled && AttNumber == 3)
			{
				animation.CrossFade(AttackAnimation3.name, 0.1f);
				animation[AttackAnimation3.name].speed = attackanimspeed3;
				yield return new WaitForSeconds(1.5f);
				GameObject Dust3 = (GameObject)Instantiate(Attackeffectprefab, Punchposmiddle.transform.position, Quaternion.identity);
				Bosscam.SendMessage("Shake", 1);
				// The middle punch recovers for 4 s against 2 s for the side punches.
				yield return new WaitForSeconds(4);
				ActionNumber++;
				if(gen != AIGeneration) yield break;
				StartCoroutine(Chooseaction());
			}
		}
	}

	public virtual IEnumerator Attack2() {
		if(AttackingLock) StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock && !Disabled)
		{
			animation.CrossFade(AttackAnimation4.name, 0.1f);
			animation[AttackAnimation4.name].speed = attackanimspeed4;
			yield return new WaitForSeconds(1.5f);
			GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, Punchposleft.transform.position, Quaternion.identity);
			Bosscam.SendMessage("Shake", 1);
			yield return new WaitForSeconds(0.5f);
			// Unlike the looping moves, this ends the chain: Disabled plus Stuck makes Update
			// replay the stuck animation each frame until Unstuck clears Stuck or EnableAI clears
			// Disabled.
			ActionNumber++;
			Disabled = true;
			Stuck = true;
		}
	}

	public virtual IEnumerator Flip() {
		if(AttackingLock) StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock && !Disabled)
		{
			animation.CrossFade(FlipAnimation.name, 0.1f);
			animation[FlipAnimation.name].speed = Flipanimspeed;
			yield return new WaitForSeconds(3);
			GameObject Dust = (GameObject)Instantiate(Attackeffectprefab, Punchposmiddle.transform.position, Quaternion.identity);
			Bosscam.SendMessage("Shake", 1);
			yield return new WaitForSeconds(1);
			ActionNumber++;
			// Same ending as Attack2 but through Stuck2, which UnHurtReady can clear on its own.
			Disabled = true;
			Stuck2 = true;
		}
	}

	public virtual IEnumerator Spin() {
		int gen = AIGeneration;
		if(AttackingLock) StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock && !Disabled)
		{
			animation.CrossFade(SpinAnimation.name, 0.1f);
			animation[SpinAnimation.name].speed = Spinanimspeed;
			// Spin spawns nothing; the whole move is the 12.5 s animation wait.
			yield return new WaitForSeconds(12.5f);
			ActionNumber++;
			if(gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}

	public virtual IEnumerator Spawn() {
		int gen = AIGeneration;
		if(AttackingLock) StartCoroutine(Chooseaction());
		if(!Disabled && !Dying && !AttackingLock && !Disabled)
		{
			animation.CrossFade(SpawnAnimation.name, 0.1f);
			animation[SpawnAnimation.name].speed = Spawnanimspeed;
			yield return new WaitForSeconds(1.5f);
			// Two WaterDropPrefab copies go to the sides and one WaterDropPrefab2 to the middle.
			GameObject Drop = (GameObject)Instantiate(WaterDropPrefab, SpawnPosL.transform.position, Quaternion.identity); 
			GameObject Drop2 = (GameObject)Instantiate(WaterDropPrefab, SpawnPosR.transform.position, Quaternion.identity);
			GameObject Drop3 = (GameObject)Instantiate(WaterDropPrefab2, SpawnPosM.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(2);
			ActionNumber++;
			if(gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}

	public virtual void NoIntrotext() {
		Text = false;
		return;
	}

	public virtual void DisableAI() {
		Disabled = true;
		return;
	}

	/// <summary>
	/// Only clears the flag and bumps the generation; it does not start Chooseaction itself.
	/// </summary>
	public virtual void EnableAI() {
		Disabled = false;
		AIGeneration++;
		return;
	}

	public virtual void Unstuck() {
		Stuck = false;
		Stuck2 = false;
		return;
	}

	public virtual void UnHurtReady() {
		Stuck2 = false;
		return;
	}
	
	/// <summary>
	/// At the Update fall rate of 0.05 per second, the default 0.5 volume reaches zero after 10 s,
	/// before Battleover goes out at 13 s.
	/// </summary>
	public virtual IEnumerator Dyinghere() {
		Dying = true;
		yield return new WaitForSeconds(13);
		Bosstrigger.SendMessage("Battleover", 1);
	}

	public virtual void Update() {
		// Wrap after the sixth move so Chooseaction's table, steps 0 to 5, repeats.
		if(ActionNumber == 6) ActionNumber = 0;
		if(Disabled) SnowballNum = 0;

		// These run every frame while the flags hold, so the crossfade and the Stuck message
		// repeat rather than fire once.
		if(Disabled && Stuck)
		{
			animation.CrossFade(StuckAnimation.name, 0.5f);
			animation[StuckAnimation.name].speed = stuckanimspeed;
			gameObject.SendMessage("Stuck", 1);
		}

		if(Disabled && Stuck2)
		{
			animation.CrossFade(StuckAnimation2.name, 0.5f);
			animation[StuckAnimation2.name].speed = stuckanimspeed2;
			gameObject.SendMessage("Stuck", 1);
		}

		// Lerp by deltaTime times a rate closes a share of the remaining gap each frame; at 60 fps
		// that is about 5% toward Originpos and about 13% toward Newpos.
		if(AtOriginpos) transform.position = Vector3.Lerp(transform.position, Originpos.position, Time.deltaTime * 3);
		if(AtNewpos) transform.position = Vector3.Lerp(transform.position, Newpos.position, Time.deltaTime * 8);
		// The volume applied here is last frame's value, which the clamp at the end already
		// capped.
		audio.volume = MusicVolume;
		if(Dying)
		{
			MusicVolume -= 0.05f * Time.deltaTime;
			// Forcing Disabled each frame keeps Chooseaction and the moves from starting while
			// dying.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		// Rising at 0.3 per second from zero, the volume reaches the 0.5 cap in about 1.7 s.
		if(!Dying && MusicVolRise) MusicVolume += 0.3f * Time.deltaTime;
		if(MusicVolume > MusicVolumeOrigin) MusicVolume = MusicVolumeOrigin;
	}

	public virtual void OnGUI() {
		// Fixed pixel origin with size taken from the screen; on 1920 by 1080 the texture is 640
		// by 432.
		if(Text) GUI.DrawTexture(new Rect(600, 600, Screen.width/3, Screen.height/2.5f), BossName);
		return;
	}
}
