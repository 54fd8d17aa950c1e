/*
 * Drives the boss's intro and its attack loop. Intro plays the music and intro animation, shows
 * the title texture, sends Battlestart to the health component and then begins Chooseaction.
 * Chooseaction idles for two seconds and starts one of two attacks, picked by ActionNumber and a
 * coin flip. Each attack raises ActionNumber and, if AIGeneration is unchanged, calls Chooseaction
 * again. DisableAI and Dying halt the loop, and EnableAI raises AIGeneration so that attacks
 * already running end their chain.
 */
using UnityEngine;
[System.Serializable]
public class Skullzilla : MonoBehaviour
{
	public Texture BossName;
	public AudioClip bossmusic;
	public float MusicVolume = 1f;
	public bool Vulnlock;
	public bool Vulnerable;
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1f;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1f;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public AnimationClip AttackAnimation3;
	public float attackanimspeed3 = 1.5f;
	public AnimationClip SpinAnimation;
	public float spinanimspeed = 1f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	public float damping = 6f;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Attacking;
	public bool Moving;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Bosscam;
	public Transform Bosstrigger;
	public bool Text;
	public float textdelay = 3f;
	public float introduration = 6f;
	private bool AttackingLock;
	private int AttNumber;
	public GameObject Attackeffectprefab;
	public GameObject Firebreathprefab;
	public GameObject Eruptionwarningprefab;
	public GameObject Eruptioneffectprefab;
	public GameObject FireBallPhysicsprefab;
	/// <summary>
	/// At 0 it offers tail or fire breath, and at 1 stomp or fire breath. Each attack raises it and
	/// Update folds 2 back to 0, so the two sets alternate.
	/// </summary>
	private int ActionNumber;
	private int AIGeneration;
	public Transform SpawnPos;
	public Transform EruptPosR;
	public Transform EruptPosL;

	void Start()
	{
		Easy = true;
	}
	
	public void Easydiff()
	{
		Easy = true;
		Medium = false;
		Hard = false;
	}
	
	public void Mediumdiff()
	{
		Easy = false;
		Medium = true;
		Hard = false;
	}
	
	public void Harddiff()
	{
		Easy = false;
		Medium = false;
		Hard = true;
	}
	
	public System.Collections.IEnumerator Intro()
	{
		audio.clip = bossmusic;
		audio.Play();
		animation.CrossFade(IntroAnimation.name, 1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		StartCoroutine(Introtext());
		// The shake comes at three seconds and idle comes introduration seconds later, so the
		// battle starts 9 seconds in at the defaults.
		yield return new WaitForSeconds(3f);
		Bosscam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(introduration);
		animation.CrossFade(IdleAnimation.name, 1f);
		animation[IdleAnimation.name].speed = idleanimspeed;
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		yield return new WaitForSeconds(2f);
		StartCoroutine(Chooseaction());
	}
	
	public System.Collections.IEnumerator Introtext()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	public System.Collections.IEnumerator Chooseaction()
	{
		int gen = AIGeneration;
		if (!(Dying || Disabled)){
			Moving = false;
			Attacking = false;
			animation.CrossFade(IdleAnimation.name, 1f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(2f);
			// Checked again because DisableAI, death or EnableAI may arrive during the wait.
			if (Dying || Disabled || gen != AIGeneration){
				yield break;
			}
			// The int overload excludes the upper bound, so this gives 0 or 1.
			AttNumber = Random.Range(0, 2);
			// Read after the wait, so a 2 left by the attack that called this has already been
			// reset to 0 by Update.
			if (ActionNumber == 0){
				if (AttNumber == 0){
					StartCoroutine(TailAttack());
				}
				if (AttNumber == 1){
					StartCoroutine(FireBreathAttack());
				}
			}
			if (ActionNumber == 1){
				if (AttNumber == 0){
					StartCoroutine(StompAttack());
				}
				if (AttNumber == 1){
					StartCoroutine(FireBreathAttack());
				}
			}
		}
	}
	
	public System.Collections.IEnumerator TailAttack()
	{
		int gen = AIGeneration;
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed = attackanimspeed;
		yield return new WaitForSeconds(1.5f);
		Bosscam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(0.5f);
		// Each attack advances ActionNumber and starts the next choice itself unless EnableAI has
		// come since it began, so exactly one chain runs at a time.
		ActionNumber++;
		if (gen != AIGeneration){
			yield break;
		}
		StartCoroutine(Chooseaction());
	}
	
	public System.Collections.IEnumerator FireBreathAttack()
	{
		int gen = AIGeneration;
		Attacking = true;
		animation.CrossFade(AttackAnimation2.name, 0.5f);
		animation[AttackAnimation2.name].speed = attackanimspeed2;
		yield return new WaitForSeconds(1f);
		// Parented so the breath follows SpawnPos while it lasts.
		GameObject FireBreath = (GameObject)Instantiate(Firebreathprefab, SpawnPos.transform.position, Quaternion.identity);
		FireBreath.transform.rotation = SpawnPos.transform.rotation;
		FireBreath.transform.parent = SpawnPos;
		yield return new WaitForSeconds(5f);
		FireBreath.SendMessage("StopEmit", 1);
		FireBreath.SendMessage("Disable", 1);
		yield return new WaitForSeconds(1.2f);
		ActionNumber++;
		if (gen == AIGeneration){
			StartCoroutine(Chooseaction());
		}
		// Runs whether or not the chain continued, so the breath is removed either way.
		Destroy(FireBreath);
	}
	
	public System.Collections.IEnumerator StompAttack()
	{
		int gen = AIGeneration;
		Attacking = true;
		animation.CrossFade(AttackAnimation3.name, 0.5f);
		animation[AttackAnimation3.name].speed = attackanimspeed3;
		GameObject Warning1 = (GameObject)Instantiate(Eruptionwarningprefab, EruptPosL.transform.position, Quaternion.identity);
		GameObject Warning2 = (GameObject)Instantiate(Eruptionwarningprefab, EruptPosR.transform.position, Quaternion.identity);
		Warning1.transform.rotation = EruptPosL.transform.rotation;
		Warning2.transform.rotation = EruptPosR.transform.rotation;
		yield return new WaitForSeconds(2f);
		Bosscam.SendMessage("Shake", 1);
		GameObject Eruption = (GameObject)Instantiate(Eruptioneffectprefab, EruptPosR.transform.position, Quaternion.identity);
		GameObject Eruption2 = (GameObject)Instantiate(Eruptioneffectprefab, EruptPosL.transform.position, Quaternion.identity);
		Eruption.transform.rotation = EruptPosR.transform.rotation;
		Eruption2.transform.rotation = EruptPosL.transform.rotation;
		Instantiate(FireBallPhysicsprefab, EruptPosR.transform.position, Quaternion.identity);
		Instantiate(FireBallPhysicsprefab, EruptPosL.transform.position, Quaternion.identity);
		Instantiate(FireBallPhysicsprefab, EruptPosR.transform.position, Quaternion.identity);
		Instantiate(FireBallPhysicsprefab, EruptPosL.transform.position, Quaternion.identity);
		Warning1.SendMessage("StopEmit", 1);
		Warning2.SendMessage("StopEmit", 1);
		// Raised before the last wait here, while the other attacks raise it after theirs. In both
		// cases Update wraps it before the next choice reads it.
		ActionNumber++;
		yield return new WaitForSeconds(2);
		if (gen != AIGeneration){
			yield break;
		}
		StartCoroutine(Chooseaction());
	}
	
	public void NoIntrotext()
	{
		Text = false;
	}
	
	public void DisableAI()
	{
		Disabled = true;
	}
	
	public void EnableAI()
	{
		Disabled = false;
		// Any choice or attack that copied the old value now ends its chain, so only the next
		// Chooseaction continues the loop.
		AIGeneration++;
	}
	
	public System.Collections.IEnumerator Dyinghere()
	{
		// While Dying is set, Update fades the music, holds the death animation and keeps Disabled
		// set.
		Dying = true;
		yield return new WaitForSeconds(6f);
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	void Update()
	{
		audio.volume = MusicVolume;
		if (Dying){
			// At 0.1 per second, a volume of 1 reaches 0 after ten seconds. The new value is
			// applied at the top of the next Update.
			MusicVolume -= 0.1f * Time.deltaTime;
			// Set again each frame, so an EnableAI that arrives during death is undone on the next
			// frame.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		if (ActionNumber == 2){
			ActionNumber = 0;
		}
	}
	
	void OnGUI()
	{
		if (Text){
			// Integer division happens before the cast, so a screen 1366 pixels wide gives a width
			// of 455, not 455.33.
			GUI.DrawTexture(new Rect(600f, 600f, (float)(Screen.width / 3), Screen.height / 2.5f), BossName);
		}
	}
}
