/*
 * Drives a boss fight: an intro, then an endless cycle of teleporting, idling and spawning orb
 * attacks, with each step started as a coroutine by the one before it. Intro hands off to
 * Teleport, Teleport moves the boss, advances ActionNumber and starts Chooseaction, Chooseaction
 * picks an attack from ActionNumber and Hard, and every attack ends by starting Teleport again.
 * The flags Disabled, Dying, Moving, Attacking and Teleporting are shared by all steps and checked
 * between waits, so a step that finds the boss disabled or dying ends without starting the next
 * one. Update wraps ActionNumber, fades the music and plays the death animation, and every timed
 * pause goes through WaitForSecondsOrTap, which DisableAI can cut short.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Shade : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Sets starting values for the inspector fields; values saved on the component in the scene or
    /// prefab replace these when Unity loads it.
    /// </summary>
    public Shade()
    {
	MusicVolumeOrigin = 0.5f;
	DeathAnimSpeed = 1;
	introanimspeed = 1;
	textdelay = 3;
	introduration = 6;
	idleanimspeed = 1;
	Movespeed = 1;
	Movespeedhard = 3;
	attackanimspeed = 1.5f;
	teleportanimspeed = 1;
	teleportdelay = 3;
    }
    
    /// <summary>
    /// Selects the second variant of each orb attack in Chooseaction.
    /// </summary>
    public bool Hard;
    
    public UnityEngine.Texture BossName;
    
    public UnityEngine.AudioClip bossmusic;
    
    /// <summary>
    /// While true, Update raises MusicVolume by 0.3 per second until it reaches MusicVolumeOrigin;
    /// with the default 0.5 that takes about 1.7 seconds from silence.
    /// </summary>
    private bool MusicVolRise;
    
    /// <summary>
    /// Upper limit for MusicVolume; Update clamps to it every frame.
    /// </summary>
    public float MusicVolumeOrigin;
    
    private float MusicVolume;
    
    public UnityEngine.AnimationClip Deathanimation;
    
    public float DeathAnimSpeed;
    
    public bool Attacking;
    
    public bool Teleporting;
    
    public bool Moving;
    
    /// <summary>
    /// Once set, Update forces Disabled to true on every frame, so EnableAI cannot undo it.
    /// </summary>
    public bool Dying;
    
    /// <summary>
    /// Checked after every wait; DisableAI sets it and EnableAI clears it.
    /// </summary>
    public bool Disabled;
    
    public UnityEngine.Transform Boss;
    
    public UnityEngine.Transform Bosstrigger;
    
    public UnityEngine.AnimationClip IntroAnimation;
    
    public float introanimspeed;
    
    public bool Text;
    
    public float textdelay;
    
    public float introduration;
    
    public UnityEngine.AnimationClip IdleAnimation;
    
    public float idleanimspeed;
    
    public float Movespeed;
    
    public float Movespeedhard;
    
    private int MoveNumber;
    
    private bool AttackingLock;
    
    private int AttNumber;
    
    public UnityEngine.AnimationClip AttackAnimation;
    
    public float attackanimspeed;
    
    public UnityEngine.GameObject Attackeffectprefab;
    
    private int TPNumber;
    
    public UnityEngine.AnimationClip TeleportAnimation;
    
    public float teleportanimspeed;
    
    public float teleportdelay;
    
    public UnityEngine.Transform Teleport1;
    
    public UnityEngine.Transform Teleport2;
    
    public UnityEngine.Transform Teleport3;
    
    public UnityEngine.Transform Teleport4;
    
    public UnityEngine.Transform Spawn;
    
    public UnityEngine.Transform Spawn2;
    
    public UnityEngine.Transform Spawn3;
    
    public UnityEngine.GameObject Teleporteffectprefab;
    
    public UnityEngine.GameObject SpawnEffectPrefab;
    
    public UnityEngine.GameObject SpawnPreparePrefab;
    
    public UnityEngine.GameObject BlueOrbprefab;
    
    public UnityEngine.GameObject RedOrbprefab;
    
    public UnityEngine.GameObject YellowOrbprefab;
    
    public UnityEngine.GameObject GreenOrbprefab;
    
    /// <summary>
    /// Counts completed teleports and chooses the next attack. Teleport increments it and Update
    /// resets any value above 5 to 0, so the cycle is 1 blue, 2 yellow, 3 blue, 4 red, 5 blue, then
    /// 6 wraps to 0, which only teleports again.
    /// </summary>
    private int ActionNumber;
    
    public virtual void Start()
    {
    }
    
    /// <summary>
    /// Starts the music at volume zero and lets Update fade it in, plays the intro animation and
    /// shows the name texture after textdelay. After introduration it signals this object and
    /// Bosstrigger, hides the texture and begins the teleport cycle. If textdelay exceeds
    /// introduration, Introtext sets Text after NoIntrotext has cleared it, and the texture stays
    /// on screen.
    /// </summary>
    public virtual IEnumerator Intro()
    {
	audio.clip = bossmusic;
	audio.Play();
	MusicVolRise = true;
	animation.CrossFade(IntroAnimation.name, 0.1f);
	animation[IntroAnimation.name].speed = introanimspeed;
	StartCoroutine(Introtext());
	yield return new UnityEngine.WaitForSeconds(introduration);
	// SendMessage calls the named method on every component of this object, so other scripts on
	// the boss receive the start of the battle here.
	gameObject.SendMessage("Battlestart", 1);
	NoIntrotext();
	Bosstrigger.SendMessage("Introover", 1);
	StartCoroutine(Teleport());
    }
    
    public virtual IEnumerator Introtext()
    {
	yield return new UnityEngine.WaitForSeconds(textdelay);
	Text = true;
    }
    
    /// <summary>
    /// Returns the boss to idle for two seconds, then starts one action picked from ActionNumber.
    /// The idle wait lasts at least one frame, so Update has already wrapped a value of 6 to 0
    /// before it is read here.
    /// </summary>
    public virtual IEnumerator Chooseaction()
    {
	if ((!Dying && !Disabled))
	{
	    // Clears every action flag, because each attack refuses to start while Moving or
	    // Teleporting is set.
	    Moving = false;
	    Attacking = false;
	    Teleporting = false;
	    animation.CrossFade(IdleAnimation.name, 0.5f);
	    animation[IdleAnimation.name].speed = idleanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(2));
	    if ((!Disabled && ActionNumber == 0))
	    {
		StartCoroutine(Teleport());
	    }
	    if ((((!Disabled && ActionNumber == 1) || ActionNumber == 3) || ActionNumber == 5))
	    {
		// Hard picks the second variant and exactly one of the two branches runs.
		if ((!Hard))
		{
		    StartCoroutine(BlueOrbs());
		}
		if (Hard)
		{
		    StartCoroutine(BlueOrbs2());
		}
	    }
	    if ((!Disabled && ActionNumber == 2))
	    {
		if ((!Hard))
		{
		    StartCoroutine(YellowOrbs());
		}
		if (Hard)
		{
		    StartCoroutine(YellowOrbs2());
		}
	    }
	    if ((!Disabled && ActionNumber == 4))
	    {
		if ((!Hard))
		{
		    StartCoroutine(RedOrbs());
		}
		if (Hard)
		{
		    StartCoroutine(RedOrbs2());
		}
	    }
	}
    }
    
    /// <summary>
    /// Hides the boss's colliders, plays the teleport animation and spawns an effect at the old
    /// position. After teleportdelay it jumps to one of the four points, waits 0.7 seconds,
    /// restores the colliders and moves on to the next action. If the boss is disabled or dying at
    /// the end, colliders stay off and the cycle stops here.
    /// </summary>
    public virtual IEnumerator Teleport()
    {
	if ((!Disabled && !Dying))
	{
	    Teleporting = true;
	    gameObject.SendMessage("Disableallcolliders", 1);
	    animation.CrossFade(TeleportAnimation.name, 0.5f);
	    animation[TeleportAnimation.name].speed = teleportanimspeed;
	    UnityEngine.GameObject tpeffect = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Teleporteffectprefab, gameObject.transform.position, UnityEngine.Quaternion.identity)));
	    yield return StartCoroutine(WaitForSecondsOrTap(teleportdelay));
	    // The integer overload of Random.Range excludes its upper bound, so this yields 1 to 4 and
	    // exactly one of the four branches below matches.
	    TPNumber = UnityEngine.Random.Range(1, 5);
	    if ((TPNumber == 1))
	    {
		gameObject.transform.position = Teleport1.transform.position;
	    }
	    if ((TPNumber == 2))
	    {
		gameObject.transform.position = Teleport2.transform.position;
	    }
	    if ((TPNumber == 3))
	    {
		gameObject.transform.position = Teleport3.transform.position;
	    }
	    if ((TPNumber == 4))
	    {
		gameObject.transform.position = Teleport4.transform.position;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(0.7f));
	    if ((!Disabled && !Dying))
	    {
		gameObject.SendMessage("Enableallcolliders", 1);
		// Advanced before Chooseaction reads it, so the first teleport after the intro takes
		// ActionNumber from 0 to 1 and leads to a blue attack.
		ActionNumber++;
		// Cleared before starting Chooseaction so the attack it picks passes its own Teleporting
		// check.
		Teleporting = false;
		StartCoroutine(Chooseaction());
	    }
	}
    }
    
    /// <summary>
    /// Marks the three spawn points, then after one second fires an effect and a blue orb at each,
    /// with each orb turned to match its spawn point's rotation. One second later the boss returns
    /// to idle, and after another second it teleports, about three seconds in all. If the opening
    /// check fails, nothing starts Teleport and the cycle stops.
    /// </summary>
    public virtual IEnumerator BlueOrbs()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if (!Disabled && !Dying)
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.GameObject BlueOrb = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity)));
		// The orb is created with no rotation and then given the spawn point's rotation, which
		// sets the way it faces after creation.
		BlueOrb.transform.rotation = Spawn.transform.rotation;
		UnityEngine.GameObject BlueOrb2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb2.transform.rotation = Spawn2.transform.rotation;
		UnityEngine.GameObject BlueOrb3 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb3.transform.rotation = Spawn3.transform.rotation;
	    }
	    // Here the waits sit inside the checks, so once the boss is disabled or dying this
	    // coroutine ends without waiting further.
	    if (!Disabled && !Dying)
	    {
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    if (!Disabled && !Dying)
	    {
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		StartCoroutine(Teleport());
	    }
	}
    }
    
    /// <summary>
    /// Follows the same steps, timings and spawns as BlueOrbs.
    /// </summary>
    public virtual IEnumerator BlueOrbs2()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if (!Disabled && !Dying)
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.GameObject BlueOrb4 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb4.transform.rotation = Spawn.transform.rotation;
		UnityEngine.GameObject BlueOrb5 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb5.transform.rotation = Spawn2.transform.rotation;
		UnityEngine.GameObject BlueOrb6 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb6.transform.rotation = Spawn3.transform.rotation;
	    }
	    if (!Disabled && !Dying)
	    {
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    if (!Disabled && !Dying)
	    {
		yield return StartCoroutine(WaitForSecondsOrTap(1));
		StartCoroutine(Teleport());
	    }
	}
    }
    
    /// <summary>
    /// A single-point attack: marks only Spawn, then creates one yellow and one green orb there,
    /// both with no rotation. The idle and teleport waits run even when the boss is disabled, and
    /// only the actions after them are skipped.
    /// </summary>
    public virtual IEnumerator YellowOrbs()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(YellowOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(GreenOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		StartCoroutine(Teleport());
	    }
	}
    }
    
    /// <summary>
    /// Marks all three points, then puts a green and a yellow orb at Spawn and a blue orb at each
    /// of Spawn2 and Spawn3, with the blue orbs turned to their spawn points' rotations.
    /// </summary>
    public virtual IEnumerator YellowOrbs2()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(GreenOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(YellowOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.GameObject BlueOrb44 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb44.transform.rotation = Spawn2.transform.rotation;
		UnityEngine.GameObject BlueOrb444 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrbprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity)));
		BlueOrb444.transform.rotation = Spawn3.transform.rotation;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		StartCoroutine(Teleport());
	    }
	}
    }
    
    /// <summary>
    /// Marks all three points, then puts a green orb at Spawn and a red orb at each of Spawn2 and
    /// Spawn3, none of them rotated.
    /// </summary>
    public virtual IEnumerator RedOrbs()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(GreenOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(RedOrbprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(RedOrbprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		StartCoroutine(Teleport());
	    }
	}
    }
    
    /// <summary>
    /// Spawns one more red orb than RedOrbs, at Spawn next to the green one, and uses 0.8-second
    /// waits, so it takes about 2.6 seconds before teleporting instead of about 3.
    /// </summary>
    public virtual IEnumerator RedOrbs2()
    {
	if (((!Disabled && !Moving) && !Teleporting) && !Dying)
	{
	    Attacking = true;
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
	    UnityEngine.Object.Instantiate(SpawnPreparePrefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    animation.CrossFade(AttackAnimation.name, 0.5f);
	    animation[AttackAnimation.name].speed = attackanimspeed;
	    yield return StartCoroutine(WaitForSecondsOrTap(0.8f));
	    if ((!Disabled && !Dying))
	    {
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(Attackeffectprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(GreenOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(RedOrbprefab, Spawn.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(RedOrbprefab, Spawn2.transform.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(RedOrbprefab, Spawn3.transform.position, UnityEngine.Quaternion.identity);
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(0.8f));
	    if ((!Disabled && !Dying))
	    {
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		Attacking = false;
	    }
	    yield return StartCoroutine(WaitForSecondsOrTap(1));
	    if ((!Disabled && !Dying))
	    {
		StartCoroutine(Teleport());
	    }
	}
    }
    
    public virtual void NoIntrotext()
    {
	Text = false;
    }
    
    /// <summary>
    /// Ends whichever WaitForSecondsOrTap is running by zeroing the shared countdown, so the
    /// waiting step resumes on the next frame, finds Disabled set and stops the chain. Bosstrigger
    /// is then told the boss can be hurt.
    /// </summary>
    public virtual void DisableAI()
    {
	Disabled = true;
	tappedWaitForSecondsOrTap();
	Bosstrigger.SendMessage("HurtNow");
    }
    
    /// <summary>
    /// Only clears the flag and starts no coroutine, so the action cycle does not resume from here.
    /// </summary>
    public virtual void EnableAI()
    {
	Disabled = false;
    }
    
    /// <summary>
    /// Sets Dying so Update starts the fade-out and death animation, and after a fixed four seconds
    /// tells Bosstrigger the battle is over.
    /// </summary>
    public virtual IEnumerator Dyinghere()
    {
	Dying = true;
	yield return new UnityEngine.WaitForSeconds(4);
	Bosstrigger.SendMessage("Battleover", 1);
    }
    
    public virtual void Update()
    {
	// Applies the volume from the previous frame before this frame's change, so the audio lags
	// MusicVolume by one frame.
	audio.volume = MusicVolume;
	if ((ActionNumber > 5))
	{
	    ActionNumber = 0;
	}
	if (Dying)
	{
	    MusicVolRise = false;
	    // Lowers the volume by 0.3 per second with no lower clamp, and stops the fade-in so the
	    // two changes do not cancel.
	    MusicVolume -= (0.3f * UnityEngine.Time.deltaTime);
	    Disabled = true;
	    // Runs on every frame while dying, so the death animation keeps being requested and also
	    // replaces any intro or attack animation.
	    animation.CrossFade(Deathanimation.name, 0.5f);
	    animation[Deathanimation.name].speed = DeathAnimSpeed;
	}
	if (MusicVolRise)
	{
	    MusicVolume += (0.3f * UnityEngine.Time.deltaTime);
	}
	// Runs after the fade-in step, so the volume never stays above MusicVolumeOrigin past the end
	// of a frame.
	if ((MusicVolume > MusicVolumeOrigin))
	{
	    MusicVolume = MusicVolumeOrigin;
	}
    }
    
    public virtual void OnGUI()
    {
	if (Text)
	{
	    // Places the name texture at a fixed pixel position with a size that scales with the
	    // screen: on a 1920 by 1080 screen it is 640 by 432. The width uses integer division, so
	    // 1000 pixels gives 333.
	    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(600, 600, ((UnityEngine.Screen.width / 3)), (UnityEngine.Screen.height / 2.5f)), BossName);
	}
    }
    
    /// <summary>
    /// One countdown serves every wait, so starting a wait overwrites the time left on any other
    /// wait still running, and each running wait takes deltaTime off it every frame.
    /// </summary>
    private float WaitCountdown;
    
    public virtual void tappedWaitForSecondsOrTap()
    {
	WaitCountdown = 0;
    }
    
    /// <summary>
    /// Counts down using scaled frame time, so Time.timeScale stretches the pause. One second at 60
    /// frames per second lasts about 60 frames, and a value of zero or less ends at once without
    /// yielding a frame.
    /// </summary>
    public virtual IEnumerator WaitForSecondsOrTap(float seconds)
    {
	WaitCountdown = seconds;
	while ((WaitCountdown > 0))
	{
	    WaitCountdown -= UnityEngine.Time.deltaTime;
	    yield return null;
	}
    }
    
    public virtual void Main()
    {
    }
}
