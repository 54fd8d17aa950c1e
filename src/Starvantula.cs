/*
 * Runs the boss's intro, attack loop, turning and music, mostly in response to messages. Intro
 * starts the music and intro animation, and after introduration it hands over to the battle and
 * starts Chooseaction. Chooseaction idles 2 seconds and runs Attack, which fires a laser and calls
 * Chooseaction again. DisableAI and EnableAI pause this loop, and EnableAI also bumps AIGeneration
 * so that chains started earlier stop at their next check. FixedUpdate fades the music in, fades
 * it out once Dying is set, and keeps the death animation playing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Starvantula : MonoBehaviour
{
	public Texture BossName;
	public AudioClip bossmusic;
	private bool MusicVolRise;
	public float MusicVolumeOrigin = 0.5f;
	private float MusicVolume;
	private GameObject TheRope;
	public GameObject Rope;
	public Transform RopePos;

	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	public AnimationClip fall;
	public float fallspeed = 1;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;

	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	private bool Hanging = true;
	private bool Left;
	private bool Right;
	private bool TurnLock;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	private int MoveNumber;
	public GameObject Laser;
	public Transform MouthSpawn;
	private bool AttackingLock;
	private int AttNumber;
	private int ActionNumber;
	private int AIGeneration;

	public virtual void Start()
	{
		Easy = true;
		// The rope is spawned at RopePos and told which object it hangs from; Intro later sends it
		// Swing.
		TheRope = (GameObject)Instantiate(Rope, RopePos.transform.position, Quaternion.identity);
		TheRope.BroadcastMessage("SetAttachedObj", gameObject);
	}

	/// <summary>
	/// Each difficulty handler leaves exactly one of Easy, Medium and Hard set.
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
	/// Setting MusicVolRise lets FixedUpdate raise the volume from 0. After introduration,
	/// Battlestart shows the health bars, the title is cleared, Bosstrigger is told the intro
	/// ended, and the attack loop begins.
	/// </summary>
	public virtual IEnumerator Intro()
	{
		MusicVolRise = true;
		audio.clip = bossmusic;
		audio.Play();
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		StartCoroutine(Introtext());
		yield return new WaitForSeconds(introduration);
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		StartCoroutine(Chooseaction());
		TheRope.BroadcastMessage("Swing");
	}

	/// <summary>
	/// With the defaults, the title shows from 3 s until NoIntrotext at 6 s. If textdelay is at
	/// least introduration, Text is set after it was cleared and stays on.
	/// </summary>
	public virtual IEnumerator Introtext()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}  

	public virtual IEnumerator Chooseaction()
	{
		// The generation is captured before waiting. If EnableAI ran meanwhile, this older chain
		// ends and the Chooseaction sent with EnableAI carries on alone.
		int gen = AIGeneration;
		if (!Dying && !Disabled)
		{
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(2);
			if (gen != AIGeneration) yield break;

			// An attack happens only while ActionNumber is 0. Attack increments it and FixedUpdate
			// wraps it back to 0, so the next Chooseaction attacks again.
			if (!Disabled && ActionNumber == 0)
			{
				StartCoroutine(Attack());    
			}
		}
	}

	public virtual IEnumerator Attack()
	{
		int gen = AIGeneration;
		// Disabled is checked only on entry, so an attack that is already winding up still spawns
		// and removes its laser.
		if (!Disabled && !Dying)
		{
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			yield return new WaitForSeconds(2);
			// The laser is parented to MouthSpawn so it follows the mouth. A full cycle is 2 s
			// windup, 2.4 s emitting, 1 s before removal, then 2 s of idle.
			GameObject laser = (GameObject)Instantiate( Laser, MouthSpawn.transform.position, Quaternion.identity );
			laser.transform.rotation = MouthSpawn.rotation;
			laser.transform.parent = MouthSpawn;
			yield return new WaitForSeconds(2.4f);
			laser.SendMessage("StopEmit", 1);
			yield return new WaitForSeconds(1);
			Destroy(laser);
			ActionNumber++;
			// ActionNumber is raised before this check, so an abandoned attack still advances the
			// cycle.
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}

	public virtual IEnumerator Gravity()
	{
		animation.CrossFade(fall.name, 0.5f);
		animation[fall.name].speed = fallspeed;
		yield return new WaitForSeconds(1);
		Hanging = false;
	}

	/// <summary>
	/// Left and Right both start false, so this does nothing until LeftSide or RightSide has run
	/// once.
	/// </summary>
	public virtual void ChangeSide()
	{
		if (Left && !TurnLock)
		{
			StartCoroutine(RightSide());
		}
		else if (Right && !TurnLock)
		{
			StartCoroutine(LeftSide());
		}
	}

	public virtual IEnumerator LeftSide()
	{
		if (!TurnLock)
		{
			Right = false;
			Left = true;
			
			// Turnlock sets TurnLock before its first yield, so a ChangeSide in the same frame is
			// refused.
			StartCoroutine(Turnlock());
			
			Quaternion oldRotation = transform.rotation;
			
			// Rotate only computes the target. The first loop pass puts the old rotation back, t
			// grows by frame time so the turn takes about 1 s, and the final assignment lands
			// exactly on the target.
			transform.Rotate(0, -180, 0);
			
			Quaternion newRotation = transform.rotation;
			
			for(float t = 0; t <= 1.0f; t += Time.deltaTime)
			{    
				transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
				yield return null;
			}
			
			transform.rotation = newRotation;
		} 
	}

	public virtual IEnumerator RightSide()
	{
		if (!TurnLock)
		{
			Right = true;
			Left = false;
			
			StartCoroutine(Turnlock());
			
			Quaternion oldRotation = transform.rotation;
			
			// This is the same -180 yaw turn as LeftSide; only the side flags differ.
			transform.Rotate(0, -180, 0);
			
			Quaternion newRotation = transform.rotation;
			
			for(float t = 0; t <= 1.0f; t += Time.deltaTime)
			{    
				transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
				yield return null;
			}
			
			transform.rotation = newRotation;
		}      
	}

	/// <summary>
	/// TurnLock is released after 0.8 s, before the roughly 1 s turn finishes.
	/// </summary>
	public virtual IEnumerator Turnlock()
	{
		if (!TurnLock)
		{
			TurnLock = true;
			yield return new WaitForSeconds(0.8f);
			TurnLock = false;
		}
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
		// Bumping the generation stops any Chooseaction or Attack started before this call at its
		// next check.
		AIGeneration++;
	}

	public virtual IEnumerator Dyinghere()
	{
		Dying = true;
		// Bosstrigger hears Battleover 13 s after dying starts. In that time, at 0.1 per second,
		// the music fades from 0.5 to 0 in 5 s.
		yield return new WaitForSeconds(13);
		Bosstrigger.SendMessage("Battleover", 1);
	}

	public virtual void FixedUpdate()
	{
		audio.volume = MusicVolume;
		
		// Wraps the action cycle back to the attack.
		if (ActionNumber == 1)
		{
			ActionNumber = 0;
		}
		
		if (Dying)
		{
			MusicVolume -= 0.1f * Time.deltaTime;
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		
		if (MusicVolRise && !Dying)
		{
			// At 0.2 per second, the default target of 0.5 is reached after 2.5 s. Only the upper
			// bound is clamped below.
			MusicVolume += 0.2f * Time.deltaTime;
		}
		
		if (MusicVolume >= MusicVolumeOrigin)
		{
			MusicVolume = MusicVolumeOrigin;
		}
	}

	public virtual void OnGUI()
	{
		if (Text)
		{
			// The title texture is drawn at a fixed pixel corner, sized to a third of the screen
			// width and 40% of its height.
			GUI.DrawTexture(new Rect( 600, 600, Screen.width / 3, Screen.height / 2.5f ), BossName);
		}
	}
}
