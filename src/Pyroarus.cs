/*
 * Runs a boss fight as a Unity MonoBehaviour. Intro starts the music and intro animation, spawns a
 * lava fall, and after a fixed delay starts the AI loop. The loop is a chain of coroutines:
 * Chooseaction idles for WaitTimer, then starts one action picked by ActionNumber. Each action
 * bumps ActionNumber and starts Chooseaction again. FixedUpdate wraps ActionNumber, snaps the boss
 * to the anchor for its current side, sets WaitTimer from the difficulty flags and ramps the music
 * volume. Every timed step goes through WaitForSecondsOrTap, and AIGeneration keeps a stale chain
 * from restarting the loop after EnableAI.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pyroarus : MonoBehaviour {
	/// <summary>
	/// Hard alone selects the middle tier and Hard together with VeryHard selects the top tier.
	/// With VeryHard set and Hard clear, none of the difficulty branches in Chooseaction or
	/// FixedUpdate match.
	/// </summary>
	public bool Hard;
	public bool VeryHard;

	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	public AnimationClip SwitchSideAnim;
	public float switchsideanimspeed = 1.5f;
	public AnimationClip SwitchSideAnim2;
	public float switchsideanimspeed2 = 1.5f;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimationhard;
	public float attackanimspeedhard = 1.5f;
	public AnimationClip AttackAnimationvhard;
	public float attackanimspeedvhard = 1.5f;
	public AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public AnimationClip AttackAnimation22;
	public float attackanimspeed22 = 1.5f;
	public AnimationClip Dodgeanim;
	public float dodgeanimspeed = 1.3f;
	public GameObject Attackeffectprefab;
	public Texture BossName;
	public AudioClip bossmusic;
	public Transform BossCam;
	/// <summary>
	/// While true, FixedUpdate raises MusicVolume by 0.3 per second, capped at MusicVolumeOrigin;
	/// from 0 it reaches the default 0.5 in about 1.67 s.
	/// </summary>
	bool MusicVolRise;
	public float MusicVolumeOrigin = 0.5f;
	/// <summary>
	/// Copied to audio.volume on every FixedUpdate, so writing audio.volume directly elsewhere is
	/// overwritten.
	/// </summary>
	float MusicVolume;
	bool Attacking;
	bool Moving;
	bool Dying;
	bool Disabled;
	public Transform Boss;
	public Transform Bosstrigger;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	/// <summary>
	/// Exactly one of AtRPos and AtLPos is meant to be true. FixedUpdate teleports the boss to the
	/// matching anchor on every step.
	/// </summary>
	bool AtRPos = true;
	bool AtLPos;
	public Transform RPos;
	public Transform LPos;
	public Transform WideSplashPos;
	public Transform SpawnPos;
	public Transform HeadArea;
	public Transform BodyArea;
	bool AttackingLock;
	int AttNumber = 0;
	/// <summary>
	/// Cycles 0 to 3: attack, dodge, low attack, side switch. Each action increments it after its
	/// last wait, and FixedUpdate turns 4 back into 0.
	/// </summary>
	int ActionNumber;
	/// <summary>
	/// Each coroutine copies this value at entry and only restarts Chooseaction if it is unchanged.
	/// </summary>
	int AIGeneration;

	public GameObject SideSwitchEffect;
	public GameObject LavaFallEffect;
	public GameObject FireBall;
	/// <summary>
	/// Idle time before each action: 2 s normal, 1.4 s hard, 0.7 s very hard, rewritten every
	/// FixedUpdate.
	/// </summary>
	float WaitTimer;
	float WaitCountdown;
	
	/// <summary>
	/// Waits a moment, then stops whatever clip the Animation component is playing.
	/// </summary>
	public IEnumerator Start () {
		yield return new WaitForSeconds(0.001f);

		animation.Stop();
	}
	/// <summary>
	/// Runs about 1.3 s plus introduration (7.3 s by default) before the AI starts. Only the first
	/// 1.3 s can be cut short by a tap.
	/// </summary>
	public IEnumerator Intro() {
		MusicVolRise = true;
		audio.clip = bossmusic;
		audio.Play();
		animation.CrossFade(IntroAnimation.name,0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		StartCoroutine(Introtext());
		yield return StartCoroutine(WaitForSecondsOrTap(1.3f));
		GameObject lavasplashwide = (GameObject)Instantiate(LavaFallEffect, WideSplashPos.transform.position, Quaternion.identity); 
		yield return new WaitForSeconds(introduration);
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		StartCoroutine(Chooseaction());
		MusicVolRise = false;
	}

	public IEnumerator Introtext() {
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	/// <summary>
	/// All the ActionNumber tests read the same value. Each started action runs only to its first
	/// yield before returning, and ActionNumber changes only after an action's waits, so at most
	/// one branch fires per call.
	/// </summary>
	public IEnumerator Chooseaction() {
		int gen = AIGeneration;
		if (!Dying && !Disabled) {
			animation.CrossFade(IdleAnimation.name,0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(WaitTimer));
			// EnableAI ran during the idle wait and already started a newer chain, so this one
			// stops here.
			if (gen != AIGeneration) yield break;
			if (!Disabled && ActionNumber == 0) {
				if (!Hard && !VeryHard)
				StartCoroutine(Attack());

				if (Hard && !VeryHard)
				StartCoroutine(Attackhard());

				if (Hard && VeryHard)
				StartCoroutine(Attackveryhard());
			}
			if (!Disabled && ActionNumber == 1)
				StartCoroutine(Dodge());
			if (!Disabled && ActionNumber == 2)
				StartCoroutine(AttackLow());
			if (!Disabled && ActionNumber == 3)
				StartCoroutine(SwitchSide());
		}
	}
	/// <summary>
	/// Normal attack: one fireball after 1.5 s, aimed by copying SpawnPos's rotation, then 2 s of
	/// recovery.
	/// </summary>
	public IEnumerator Attack() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(AttackAnimation.name,0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
			GameObject fball2 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball2.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			// The increment comes before the generation check, so even a superseded chain still
			// advances the cycle.
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	/// <summary>
	/// Hard attack: fireballs at 1.4 s and 2.5 s, then 1 s of recovery (about 3.5 s in all).
	/// </summary>
	public IEnumerator Attackhard() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(AttackAnimationhard.name,0.5f);
			animation[AttackAnimationhard.name].speed = attackanimspeedhard;
			yield return StartCoroutine(WaitForSecondsOrTap(1.4f));
			GameObject fball2 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball2.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(1.1f));
			GameObject fball3 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball3.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	/// <summary>
	/// Very hard attack: like the hard one plus a third fireball 1 s after the second.
	/// </summary>
	public IEnumerator Attackveryhard() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(AttackAnimationvhard.name,0.5f);
			animation[AttackAnimationvhard.name].speed = attackanimspeedvhard;
			yield return StartCoroutine(WaitForSecondsOrTap(1.4f));
			GameObject fball2 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball2.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(1.1f));
			GameObject fball3 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball3.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			GameObject fball32 = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball32.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(1));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	/// <summary>
	/// Low attack: one fireball after 2.1 s, then 2.4 s of recovery.
	/// </summary>
	public IEnumerator AttackLow() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(AttackAnimation2.name,0.5f);
			animation[AttackAnimation2.name].speed = attackanimspeed2;
			yield return StartCoroutine(WaitForSecondsOrTap(2.1f));
			GameObject fball = (GameObject)GameObject.Instantiate(FireBall, SpawnPos.transform.position, Quaternion.identity);
			fball.transform.rotation = SpawnPos.transform.rotation;
			yield return StartCoroutine(WaitForSecondsOrTap(2.4f));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	public IEnumerator Dodge() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(Dodgeanim.name,0.5f);
			animation[Dodgeanim.name].speed = dodgeanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(2.5f));
			GameObject lavasplash3 = (GameObject)Instantiate(SideSwitchEffect, gameObject.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(2.1f));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	/// <summary>
	/// Plays the exit animation and drops a splash at the current spot. It then flips the side
	/// flags, so the next FixedUpdate moves the boss to the other anchor. The entry animation
	/// follows, with a second splash at the new spot.
	/// </summary>
	public IEnumerator SwitchSide() {
		int gen = AIGeneration;
		if (!Disabled && !Dying) {
			animation.CrossFade(SwitchSideAnim.name,0.5f);
			animation[SwitchSideAnim.name].speed = switchsideanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(1.1f));
			GameObject lavasplash = (GameObject)Instantiate(SideSwitchEffect, gameObject.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(1.1f));
			// The else branch also catches both flags being equal and resets the boss to the right
			// side.
			if (AtRPos && !AtLPos) {
				AtRPos = false;
				AtLPos = true;
			}
			else {
				AtRPos = true;
				AtLPos = false;
			}
			animation.CrossFade(SwitchSideAnim2.name,0.5f);
			animation[SwitchSideAnim2.name].speed = switchsideanimspeed2;
			yield return StartCoroutine(WaitForSecondsOrTap(0.5f));
			GameObject lavasplash2 = (GameObject)Instantiate(SideSwitchEffect, gameObject.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(1.7f));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	/// <summary>
	/// Reacts to a hit during a side switch. It runs even while Disabled and checks only Dying.
	/// </summary>
	public IEnumerator SideSwitchHurt() {
		int gen = AIGeneration;
		if (!Dying) {
			// Ends whichever wait is running, so the interrupted action moves on to its next step
			// instead of finishing its timer.
			tappedWaitForSecondsOrTap();
			BossCam.SendMessage("Shake");
			// A plain WaitForSeconds, so a tap cannot shorten these 3.5 s.
			yield return new WaitForSeconds(3.5f);
			GameObject lavasplashwide = (GameObject)Instantiate(LavaFallEffect, WideSplashPos.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(0.5f));
			if (AtRPos && !AtLPos) {
				AtRPos = false;
				AtLPos = true;
			}
			else {
				AtRPos = true;
				AtLPos = false;
			}
			animation.CrossFade(SwitchSideAnim2.name,0.1f);
			animation[SwitchSideAnim2.name].speed = switchsideanimspeed2;
			yield return StartCoroutine(WaitForSecondsOrTap(0.3f));
			GameObject lavasplash3 = (GameObject)Instantiate(SideSwitchEffect, gameObject.transform.position, Quaternion.identity);
			yield return StartCoroutine(WaitForSecondsOrTap(2.8f));
			ActionNumber++;
			if (gen != AIGeneration) yield break;
			StartCoroutine(Chooseaction());
		}
	}
	public void HardDif() {
		Hard = true;
	}
	public void VeryHardDif() {
		VeryHard = true;
		Debug.Log("Mau!!!");
	}

	public void NoIntrotext() {
		Text = false;
	}
	/// <summary>
	/// Ending the current wait lets the running action finish its remaining steps early. The next
	/// Chooseaction then sees Disabled and starts nothing, which ends the chain.
	/// </summary>
	public void DisableAI() {
		Disabled = true;
		tappedWaitForSecondsOrTap();
	}
	/// <summary>
	/// Restarts the loop. An action coroutine that is still active sees the new AIGeneration and
	/// starts no second chain.
	/// </summary>
	public void EnableAI() {
		Disabled = false;
		AIGeneration++;
		StartCoroutine(Chooseaction());
	}
	/// <summary>
	/// Setting Dying makes FixedUpdate fade the music and hold the death animation; Battleover is
	/// sent after 14 s.
	/// </summary>
	public IEnumerator Dyinghere() {
		Dying = true;
		yield return new WaitForSeconds(14);
		Bosstrigger.SendMessage("Battleover", 1);
	}

	public void FixedUpdate(){
		audio.volume = MusicVolume;

		// Actions only increment ActionNumber, so this wrap is the only thing keeping it in the
		// range 0 to 3.
		if (ActionNumber == 4) ActionNumber = 0;

		// Right side faces yaw -90 and left side faces yaw 90.
		if (AtRPos) {
			gameObject.transform.position = RPos.transform.position;
			int bb = -90;
			Vector3 tod = this.transform.eulerAngles;
			tod.y = bb;
			this.transform.eulerAngles = tod;
		}
		if (AtLPos) {
			gameObject.transform.position = LPos.transform.position;	
			int cc = 90;
			Vector3 rr = this.transform.eulerAngles;
			rr.y = cc;
			this.transform.eulerAngles = rr;
		}

		if (Dying) {
			MusicVolume -= 0.3f * Time.deltaTime;
			// Forcing Disabled here makes any later Chooseaction or action coroutine start
			// nothing.
			Disabled = true;
			animation.CrossFade(Deathanimation.name,0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}


		if (!Hard && !VeryHard)
		WaitTimer = 2;
		
		if (Hard && !VeryHard)
		WaitTimer = 1.4f;

		if (Hard && VeryHard)
		WaitTimer = 0.7f;
		
		if (MusicVolRise) 
		MusicVolume += 0.3f * Time.deltaTime;
		// The cap runs even when not rising, so changing MusicVolumeOrigin takes effect at once.
		if (MusicVolume > MusicVolumeOrigin) 
			MusicVolume = MusicVolumeOrigin;
		
	}

	/// <summary>
	/// Drawn at fixed pixel offset (600, 600) with size relative to the screen; on a 1920x1080
	/// screen that is 640 by 432 pixels.
	/// </summary>
	public void OnGUI () {
		if (Text)
		GUI.DrawTexture(new Rect(600, 600, Screen.width / 3, Screen.height / 2.5f), BossName);
	}

	/// <summary>
	/// The loop in WaitForSecondsOrTap checks the countdown each frame, so the running wait ends on
	/// its next frame.
	/// </summary>
	public void tappedWaitForSecondsOrTap(){
		WaitCountdown = 0;
	}
	/// <summary>
	/// Every wait shares the one WaitCountdown countdown. Starting a wait overwrites the time left
	/// on any other wait that is running, and each running loop subtracts deltaTime, so two
	/// concurrent waits drain it faster.
	/// </summary>
	public IEnumerator WaitForSecondsOrTap(float seconds) {
	   WaitCountdown = seconds;
	   while (WaitCountdown > 0) {
	       WaitCountdown -= Time.deltaTime;
	       yield return null;
	   }
	}
}
