/*
 * Runs a scripted boss encounter on a single object: Intro plays music and an entrance animation,
 * shows the boss-name texture, notifies other objects, then hands off to Chooseaction.
 * Chooseaction and the attack coroutines form a loop: each attack increments ActionNumber when it
 * finishes and starts Chooseaction again, and Update wraps ActionNumber from 3 back to 0. Dying
 * and Disabled are checked only in Chooseaction, so they stop the loop at its next decision rather
 * than mid-attack. Dyinghere sets Dying, after which Update fades the music and holds the death
 * animation every frame.
 */
using System;

[Serializable] public class Trisanthemum : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Only Easy is set here, so Medium and Hard keep their default false until one of the
	/// difficulty methods runs.
	/// </summary>
	public virtual void Start () 
	{
		Easy = true;
	}

	/// <summary>
	/// Each difficulty method sets exactly one of the three flags.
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
	/// Timeline from the start: name texture appears after textdelay (3 s by default), the camera
	/// shakes at 3 s, and the idle pose and Battlestart come 3 + introduration seconds in (9 s by
	/// default).
	/// </summary>
	public virtual System.Collections.IEnumerator Intro () 
	{
		audio.clip = bossmusic;
		audio.Play();
		animation.CrossFade(IntroAnimation.name, 1);
		animation[IntroAnimation.name].speed = introanimspeed;
		// Started rather than yielded on, so the text delay runs alongside the intro timeline
		// instead of pausing it.
		StartCoroutine_Auto (Introtext());
		yield return new UnityEngine.WaitForSeconds(3);
		Bosscam.SendMessage("Shake", 1);
		yield return new UnityEngine.WaitForSeconds(introduration);
		animation.CrossFade(IdleAnimation.name, 1);
		animation[IdleAnimation.name].speed = idleanimspeed;
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		yield return new UnityEngine.WaitForSeconds(2);
		// A 2 second pause after Introover before the first decision; Chooseaction then adds its
		// own 2 second idle wait.
		StartCoroutine_Auto (Chooseaction());
	}

	public virtual System.Collections.IEnumerator Introtext()
	{
		yield return new UnityEngine.WaitForSeconds(textdelay);
		Text = true;
	}
	
	/// <summary>
	/// Each call makes one decision and starts a single attack coroutine, and that attack calls
	/// back here when done. If Dying or Disabled is set, the chain ends, and clearing Disabled
	/// alone does not restart it; a new call is needed.
	/// </summary>
	public virtual System.Collections.IEnumerator Chooseaction () 
	{

		if (!Dying && !Disabled)
		{
			Moving = false;
			Attacking = false;
			animation.CrossFade(IdleAnimation.name, 1);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new UnityEngine.WaitForSeconds(2);
			// Checked again because either flag can change during the 2 second idle wait.
			if (Dying || Disabled)
			{
				yield break;
			}
			// Integer Random.Range excludes the upper bound, so AttNumber is 0, 1 or 2.
			AttNumber = UnityEngine.Random.Range(0,3);
			// ActionNumber picks the set of moves and AttNumber the move within it. For example,
			// ActionNumber 1 with AttNumber 2 runs HitI, and the third option differs by step:
			// HitF, then HitI, then HitL.
			if (ActionNumber == 0)
			{
				if (AttNumber == 0) StartCoroutine_Auto (Attack());
				if (AttNumber == 1) StartCoroutine_Auto (Attack3());
				if (AttNumber == 2) StartCoroutine_Auto (HitF());
			}

			if (ActionNumber == 1)
			{
				if (AttNumber == 0) StartCoroutine_Auto (Attack4());
				if (AttNumber == 1) StartCoroutine_Auto (Attack2());
				if (AttNumber == 2) StartCoroutine_Auto (HitI());
			}
	
			if (ActionNumber == 2)
			{
				if (AttNumber == 0) StartCoroutine_Auto (Attack());
				if (AttNumber == 1) StartCoroutine_Auto (Attack3());
				if (AttNumber == 2) StartCoroutine_Auto (HitL());
			}
		}
	}
	
	/// <summary>
	/// Takes 3 seconds: a 2 second wind-up, then one fire, ice and lightning ball at once, each
	/// copying its spawn point's position and rotation.
	/// </summary>
	public virtual System.Collections.IEnumerator Attack () 
	{
		Attacking = true;
		animation.CrossFade(AttackAnimation.name,0.5f);
		animation[AttackAnimation.name].speed = attackanimspeed;
		yield return new UnityEngine.WaitForSeconds(2);
		UnityEngine.GameObject FBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(FireBallprefab, SpawnPosF.transform.position, UnityEngine.Quaternion.identity);
		FBall.transform.rotation = SpawnPosF.transform.rotation;
		UnityEngine.GameObject IBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(IceBallprefab, SpawnPosI.transform.position, UnityEngine.Quaternion.identity);
		IBall.transform.rotation = SpawnPosI.transform.rotation;
		UnityEngine.GameObject LBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(LightningBallprefab, SpawnPosL.transform.position, UnityEngine.Quaternion.identity);
		LBall.transform.rotation = SpawnPosL.transform.rotation;
		yield return new UnityEngine.WaitForSeconds(1);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}

	/// <summary>
	/// Takes 5 seconds: fire ball at 2 s, ice and lightning at 3 s, and a second fire ball at 4 s.
	/// </summary>
	public virtual System.Collections.IEnumerator Attack2 () 
	{
		Attacking = true;
		animation.CrossFade(AttackAnimation2.name,0.5f);
		animation[AttackAnimation2.name].speed = attackanimspeed2;
		yield return new UnityEngine.WaitForSeconds(2);
		UnityEngine.GameObject FBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(FireBallprefab, SpawnPosF.transform.position, UnityEngine.Quaternion.identity);
		FBall.transform.rotation = SpawnPosF.transform.rotation;
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.GameObject IBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(IceBallprefab, SpawnPosI.transform.position, UnityEngine.Quaternion.identity);
		IBall.transform.rotation = SpawnPosI.transform.rotation;
		UnityEngine.GameObject LBall = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(LightningBallprefab, SpawnPosL.transform.position, UnityEngine.Quaternion.identity);
		LBall.transform.rotation = SpawnPosL.transform.rotation;
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.GameObject FBall2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(FireBallprefab, SpawnPosF.transform.position, UnityEngine.Quaternion.identity);
		FBall2.transform.rotation = SpawnPosF.transform.rotation;
		yield return new UnityEngine.WaitForSeconds(1);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}
	
	/// <summary>
	/// Plays only the animation for 4 seconds and spawns nothing. Attack4 below follows the same
	/// pattern.
	/// </summary>
	public virtual System.Collections.IEnumerator Attack3 () 
	{
		Attacking = true;
		animation.CrossFade(AttackAnimation3.name,0.5f);
		animation[AttackAnimation3.name].speed = attackanimspeed3;
		yield return new UnityEngine.WaitForSeconds(4);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}
	
	public virtual System.Collections.IEnumerator Attack4 () 
	{
		Attacking = true;
		animation.CrossFade(AttackAnimation4.name,0.5f);
		animation[AttackAnimation4.name].speed = attackanimspeed4;
		yield return new UnityEngine.WaitForSeconds(4);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}

	/// <summary>
	/// Takes 3.3 seconds: impact with a camera shake at 1.5 s, then the vulnerable area stays
	/// enabled for 1.5 s.
	/// </summary>
	public virtual System.Collections.IEnumerator HitF () 
	{
		Attacking = true;
		animation.CrossFade(HitAnimF.name,0.5f);
		animation[HitAnimF.name].speed = HitAnimFspeed;
		yield return new UnityEngine.WaitForSeconds(1.5f);
		Bosscam.SendMessage("Shake", 1);
		VulnAreaF.SendMessage("Enable", 1);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		// Disable is sent before ActionNumber advances, so each hit window closes before the next
		// decision.
		VulnAreaF.SendMessage("Disable", 1);
		yield return new UnityEngine.WaitForSeconds(0.3f);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}

	public virtual System.Collections.IEnumerator HitI () 
	{
		Attacking = true;
		animation.CrossFade(HitAnimI.name,0.5f);
		animation[HitAnimI.name].speed = HitAnimIspeed;
		yield return new UnityEngine.WaitForSeconds(1.5f);
		Bosscam.SendMessage("Shake", 1);
		VulnAreaI.SendMessage("Enable", 1);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		VulnAreaI.SendMessage("Disable", 1);
		yield return new UnityEngine.WaitForSeconds(0.3f);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}

	public virtual System.Collections.IEnumerator HitL () 
	{
		Attacking = true;
		animation.CrossFade(HitAnimL.name,0.5f);
		animation[HitAnimL.name].speed = HitAnimLspeed;
		yield return new UnityEngine.WaitForSeconds(1.5f);
		Bosscam.SendMessage("Shake", 1);
		VulnAreaL.SendMessage("Enable", 1);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		VulnAreaL.SendMessage("Disable", 1);
		yield return new UnityEngine.WaitForSeconds(0.3f);
		ActionNumber++;
		StartCoroutine_Auto (Chooseaction());
	}
	
	public virtual void NoIntrotext()
	{
		Text = false;
	}
	
	public virtual void DisableAI()
	{
		Disabled = true;
	}

	public virtual void EnableAI()
	{
		Disabled = false;
	}
	
	/// <summary>
	/// After 6 seconds Update has cut MusicVolume from 1.0 to 0.4 at 0.1 per second, and Battleover
	/// is sent to the trigger.
	/// </summary>
	public virtual System.Collections.IEnumerator Dyinghere () 
	{
		Dying = true;
		yield return new UnityEngine.WaitForSeconds(6);
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	/// <summary>
	/// Applies MusicVolume every frame, so changes to the field, including the death fade, are
	/// heard immediately.
	/// </summary>
	public virtual void Update () 
	{
		audio.volume = MusicVolume;
		// Wraps the three-step cycle. This runs before the next Chooseaction reads ActionNumber
		// because that read follows a 2 second wait.
		if (ActionNumber == 3) ActionNumber = 0;
		
		if (Dying)
		{
			MusicVolume-= 0.1f*UnityEngine.Time.deltaTime;
			// Forcing Disabled each frame keeps the action loop stopped even if EnableAI is called
			// while dying.
			Disabled = true;
			animation.CrossFade(Deathanimation.name,0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
	}
	
	public virtual void OnGUI()
	{
		if (Text)
		{
			// Width uses integer division and height uses float division. On a 1920x1080 screen
			// this gives a 640 by 432 rect drawn at 600, 600.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(600f, 600f, UnityEngine.Screen.width/3, UnityEngine.Screen.height/2.5f), BossName);
		}
	}
	
	public UnityEngine.Texture BossName;
	public UnityEngine.AudioClip bossmusic;
	/// <summary>
	/// Copied into audio.volume every frame and reduced during the death fade.
	/// </summary>
	public float MusicVolume = 1.0f;
	public bool Vulnlock = false;
	public bool Vulnerable = false;
	
	public UnityEngine.AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public UnityEngine.AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	public UnityEngine.AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation3;
	public float attackanimspeed3 = 1.5f;
	public UnityEngine.AnimationClip AttackAnimation4;
	public float attackanimspeed4 = 1.5f;
	public UnityEngine.AnimationClip HitAnimF;
	public float HitAnimFspeed = 1.2f;
	public UnityEngine.AnimationClip HitAnimI;
	public float HitAnimIspeed = 1.2f;
	public UnityEngine.AnimationClip HitAnimL;
	public float HitAnimLspeed = 1.2f;
	public UnityEngine.AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public float damping = 6.0f;
	
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Attacking;
	public bool Moving;
	public bool Dying;
	public bool Disabled;
	public UnityEngine.Transform Boss;
	public UnityEngine.Transform Bosscam;
	public UnityEngine.Transform Bosstrigger;
	public UnityEngine.Transform VulnAreaF;
	public UnityEngine.Transform VulnAreaI;
	public UnityEngine.Transform VulnAreaL;
	/// <summary>
	/// Set by Introtext and cleared by NoIntrotext; OnGUI draws BossName while it is true.
	/// </summary>
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	
	bool AttackingLock;
	/// <summary>
	/// Random move index from 0 to 2, set anew on each decision in Chooseaction.
	/// </summary>
	int AttNumber;
	public UnityEngine.Transform SpawnPosF;
	public UnityEngine.Transform SpawnPosI;
	public UnityEngine.Transform SpawnPosL;
	
	public UnityEngine.GameObject Firebreathprefab;
	public UnityEngine.GameObject FireBallprefab;
	public UnityEngine.GameObject Icebreathprefab;
	public UnityEngine.GameObject IceBallprefab;
	public UnityEngine.GameObject Lightningbreathprefab;
	public UnityEngine.GameObject LightningBallprefab;
	
	/// <summary>
	/// Position in the three-step cycle, 0 to 2. Attacks raise it to 3 and Update resets it to 0.
	/// </summary>
	int ActionNumber;
}
