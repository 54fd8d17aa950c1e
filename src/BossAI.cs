/*
 * Runs a boss fight as chained coroutines. Intro starts the music, plays the intro animation,
 * shows the name texture after textdelay, and after introduration announces Battlestart, starts
 * the movement and starts Chooseaction. Chooseaction idles for two seconds and then runs Punch or
 * Punch2. Each attack raises ActionNumber and calls Chooseaction again, and FixedUpdate wraps
 * ActionNumber, so the two attacks alternate. DisableAI and EnableAI pause and restart this loop,
 * and the AIGeneration counter makes coroutines left over from an older loop quit. FixedUpdate
 * moves the rigidbody, plays the death animation and fades the music volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossAI : MonoBehaviour {
	public bool Hard = false;
	public Texture BossName ;
	public AudioClip bossmusic  ;
	private bool MusicVolRise = false;
	public float MusicVolumeOrigin = 0.5f;
	/// <summary>
	/// The volume applied to the audio source on each physics step: it rises at 0.3 per second, is
	/// capped at MusicVolumeOrigin and falls at 0.3 per second while Dying.
	/// </summary>
	private float MusicVolume ;
	public AnimationClip Deathanimation ;
	public float DeathAnimSpeed = 1;
	public bool Attacking = false;
	public bool Moving = false;
	public bool Dying = false;
	public bool Disabled = false;
	public Transform Boss;
	public Transform Bosstrigger ;
	public AnimationClip IntroAnimation  ;
	public float introanimspeed = 1;
	public bool Text = false;
	public float textdelay = 3;
	public float introduration = 6;
	public AnimationClip IdleAnimation  ;
	public float idleanimspeed = 1;
	public float MoveSpeed = 3;
	/// <summary>
	/// Negative, so moving by transform.right * MoveSpeed2 goes the other way. Each EnableAI call
	/// adds 1.5 to the size of both speeds, e.g. 3 and -3 become 4.5 and -4.5.
	/// </summary>
	public float MoveSpeed2 = -3;
	public bool MovingLeft = false;
	public bool MovingRight = false;
	private bool AttackingLock = false;
	private int AttNumber ;
	public AnimationClip AttackAnimation  ;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimation2  ;
	public float attackanimspeed2 = 1.5f;
	public GameObject Attackeffectprefab ;
	private int ActionNumber  ;
	/// <summary>
	/// A generation token: a coroutine stores it at start and exits after a wait if it has changed,
	/// so only the newest AI loop keeps chaining.
	/// </summary>
	private int AIGeneration ;
	public GameObject Explosion  ;
	public Transform Joint1;
	
	public virtual void Start (  ){
	}
	
	public virtual IEnumerator Intro (  ){
		audio.clip = bossmusic;
		audio.Play();
		MusicVolRise = true;
		animation.CrossFade( IntroAnimation.name, 0.1f );
		animation[IntroAnimation.name].speed = introanimspeed ;
		StartCoroutine(Introtext ());
		yield return new WaitForSeconds(introduration);
		gameObject.SendMessage( "Battlestart", 1 );
		NoIntrotext ();
		Bosstrigger.SendMessage( "Introover", 1 );
		Right ();
		StartCoroutine(Chooseaction ());
	}
	
	public virtual IEnumerator Introtext (  ){
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	public virtual IEnumerator Chooseaction (  ){
		int gen = AIGeneration;
		if ( Dying == false && Disabled == false ){
			animation.CrossFade( IdleAnimation.name, 0.5f );
			animation[IdleAnimation.name].speed = idleanimspeed ;
			yield return new WaitForSeconds(2);
			// Set when EnableAI started a newer loop during this wait; continuing here would run
			// two attack loops at once.
			if ( gen != AIGeneration ) yield break;
			// ActionNumber 0 chooses Punch and 1 chooses Punch2, so after a wrap the order is
			// Punch, Punch2, Punch, and so on.
			if ( Disabled == false && ActionNumber == 0 ){
				StartCoroutine(Punch ());
			}
			if ( Disabled == false && ActionNumber == 1 ){
				StartCoroutine(Punch2 ());
			}
		}
	}
	
	public virtual IEnumerator Punch (  ){
		int gen = AIGeneration;
		if ( Disabled == false && Dying == false ){
			animation.CrossFade( AttackAnimation.name, 0.5f );
			animation[AttackAnimation.name].speed = attackanimspeed ;
			yield return new WaitForSeconds(3.5f);
			if ( gen != AIGeneration ) yield break;
			if ( Disabled == false && Dying == false ){
				animation.CrossFade( IdleAnimation.name, 0.5f );
				animation[IdleAnimation.name].speed = idleanimspeed ;
				// Goes from 1 to 2 after Punch2; FixedUpdate resets it to 0 during the next
				// two-second idle.
				ActionNumber ++;
				StartCoroutine(Chooseaction ());
			}
		}
	}
	
	public virtual IEnumerator Punch2 (  ){
		int gen = AIGeneration;
		if ( Disabled == false && Dying == false ){
			animation.CrossFade( AttackAnimation2.name, 0.5f );
			animation[AttackAnimation2.name].speed = attackanimspeed2 ;
			yield return new WaitForSeconds(7f);
			if ( gen != AIGeneration ) yield break;
			if ( Disabled == false && Dying == false ){
				animation.CrossFade( IdleAnimation.name, 0.5f );
				animation[IdleAnimation.name].speed = idleanimspeed ;
				ActionNumber ++;
				StartCoroutine(Chooseaction ());
			}
		}
	}
	
	public virtual void NoIntrotext (  ){
		Text = false;
	}
	
	public virtual void DisableAI (  ){
		Disabled = true;
// Clears WaitCountdown, so any running WaitForSecondsOrTap loop ends on its next frame.
tappedWaitForSecondsOrTap ();
	}
	
	public virtual void EnableAI (  ){
		Disabled = false;
		MoveSpeed += 1.5f;
		MoveSpeed2 -= 1.5f;
		// Raised before the new Chooseaction starts, so coroutines that were waiting from before
		// the pause see a changed generation and stop.
		AIGeneration ++;
		StartCoroutine(Chooseaction ());
	}
	
	public virtual IEnumerator Dyinghere (  ){
		Dying = true;
		yield return new WaitForSeconds(5.5f);
		// Runs 5.5 seconds after dying starts, when the death animation has been playing in
		// FixedUpdate.
		Instantiate( Explosion , Joint1.transform.position , Quaternion.identity);
		Bosstrigger.SendMessage( "Battleover", 1 );
	}
	
	/// <summary>
	/// Sets MovingLeft, which FixedUpdate applies with the negative MoveSpeed2.
	/// </summary>
	public virtual void Right (  ){
		MovingLeft = true;
		MovingRight = false;
	}
	
	public virtual void Left (  ){
		MovingLeft = false;
		MovingRight = true;
	}
	
	public virtual void FixedUpdate (  ){
		audio.volume = MusicVolume ;
		if ( ActionNumber  >  1 ){
			ActionNumber = 0;
		}
		// Repeats on every step while dying: it forces Disabled, stops the volume rise and plays
		// the death animation again.
		if ( Dying ){
			MusicVolRise = false;
			MusicVolume -= ( 0.3f * Time.deltaTime );
			Disabled = true;
			animation.CrossFade( Deathanimation.name, 0.5f );
			animation[Deathanimation.name].speed = DeathAnimSpeed ;
		}
		if ( MovingRight == true && Disabled == false && Dying == false ){
			rigidbody.MovePosition( rigidbody.position + transform.right * MoveSpeed * Time.deltaTime );
		}
		if ( MovingLeft == true && Disabled == false && Dying == false ){
			rigidbody.MovePosition( rigidbody.position + transform.right * MoveSpeed2 * Time.deltaTime );
		}
		if ( MusicVolRise ){
			MusicVolume += ( 0.3f * Time.deltaTime );
		}
		// Caps the rise. For example, starting at 0 with the default 0.5 cap, the volume reaches
		// the cap after about 1.7 seconds.
		if ( MusicVolume  >  MusicVolumeOrigin ){
			MusicVolume = MusicVolumeOrigin;
		}
	}
	
	public virtual void OnGUI (  ){
		if ( Text ){
			GUI.DrawTexture( new Rect( 600 , 600 , Screen.width / 3 , Screen.height / 2.5f ) , BossName );
		}
	}
	
	private float WaitCountdown = 0;
	public virtual void tappedWaitForSecondsOrTap (  ){
		WaitCountdown = 0;
		return;
	}
	
	/// <summary>
	/// A countdown reduced by the frame time on each frame; tappedWaitForSecondsOrTap can end it
	/// early by setting it to zero.
	/// </summary>
	public virtual IEnumerator WaitForSecondsOrTap ( float seconds  ){
		WaitCountdown = seconds;
		while (WaitCountdown > 0 ){
			WaitCountdown -= Time.deltaTime;
			yield return null;
		}
	}
	
	public virtual void Main (  ){
	}
	
}
