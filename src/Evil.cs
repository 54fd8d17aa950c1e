/*
 * Runs a scripted boss fight: an entrance sequence, a loop of timed attacks, and a death sequence
 * that hands over to a second phase. Intro plays the entrance and then starts Chooseaction, which
 * idles for two seconds and picks one of two attacks from the slot given by ActionNumber. Each
 * attack coroutine sets Attacking, telegraphs with effects or portals, spawns beams, orbs or
 * enemies at anchor transforms, bumps ActionNumber and starts Chooseaction again, so the whole
 * fight is one coroutine chain that restarts itself. Update wraps ActionNumber from 8 back to 0,
 * applies MusicVolume and, once Dyinghere sets Dying, fades the music and holds the death
 * animation. Other objects are reached only through SendMessage with method names as strings, so a
 * renamed receiver shows up only at runtime.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Evil : MonoBehaviour
{
	public Texture BossName;

	public Transform BossMesh;

	public Transform SecondPhase;

	public Transform BossCam;

	public Transform BossCamIntro;

	public AudioClip bossmusic;

	/// <summary>
	/// Copied into the AudioSource volume every frame by Update; while dying it is lowered by 0.1
	/// per second.
	/// </summary>
	public float MusicVolume = 1f;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed = 1;

	public Transform NormalPos;

	/// <summary>
	/// Set to true nowhere in this class, so the faster 8 units/s move in Update only runs if
	/// something outside this class sets it.
	/// </summary>
	private bool AtNormalPos;

	/// <summary>
	/// Set by Intro; while true and the boss is on Easy, Update moves the boss toward NormalPos at
	/// 5 units per second.
	/// </summary>
	private bool AtNormalPosIntro;

	public Transform BackgroundPos;

	private bool AtBackPos;

	/// <summary>
	/// Exactly one of Easy, Medium and Hard is true once a difficulty method has run. Start picks
	/// Easy, and Update only moves the boss when Easy is set.
	/// </summary>
	private bool Easy;

	private bool Medium;

	private bool Hard;

	/// <summary>
	/// True while an attack coroutine runs. Chooseaction does nothing while it is set, so a second
	/// chain cannot start an attack over a running one.
	/// </summary>
	private bool Attacking;

	private bool Teleporting;

	private bool Moving;

	/// <summary>
	/// Set by Dyinghere and never cleared here. Update reacts to it every frame, and every attack
	/// guard refuses to start while it is true.
	/// </summary>
	private bool Dying;

	/// <summary>
	/// Blocks both the choice and the start of attacks. If it is set while Chooseaction waits, no
	/// attack starts and the chain ends; EnableAI only clears the flag and does not restart the
	/// chain.
	/// </summary>
	private bool Disabled;

	public Transform Boss;

	public Transform Bosstrigger;

	public AnimationClip IntroAnimation;

	public float introanimspeed = 1;

	/// <summary>
	/// When true, OnGUI draws the BossName texture. Introtext sets it and NoIntrotext clears it.
	/// </summary>
	public bool Text;

	public float textdelay = 3;

	public float introduration = 6;

	public AnimationClip IdleAnimation;

	public float idleanimspeed = 1;

	public float Movespeed = 1;

	public float Movespeedhard = 3;

	private int MoveNumber;

	private bool AttackingLock;

	/// <summary>
	/// Holds the random roll in Chooseaction. Spawn overwrites it with its own roll from 1 to 5.
	/// </summary>
	private int AttNumber;

	public AnimationClip AttackAnimation;

	public float attackanimspeed = 1.5f;

	public GameObject Attackeffectprefab;

	public bool Movingtopos1;

	public bool Movingtopos2;

	public bool Movingtopos2special;

	public bool Movingtopos3;

	public bool Movingtopos4;

	public bool Movingtocenter;

	private int TPNumber;

	public float teleportdelay = 3;

	/// <summary>
	/// Teleport1 to Teleport3 are the spawn points for Spawn and for the orb attacks. Teleport1
	/// always gets the GreenOrb or Healprefab in the orb attacks and in Spawn roll 5.
	/// </summary>
	public Transform Teleport1;

	public Transform Teleport2;

	public Transform Teleport3;

	/// <summary>
	/// LowPosR and LowPosL anchor the DoubleLaser portals and beams and the BlueOrbs orbs. Their
	/// rotation is copied onto each object spawned there.
	/// </summary>
	public Transform LowPosR;

	public Transform LowPosL;

	public Transform TopPosR;

	public Transform TopPosL;

	public Transform CornerPosR;

	public Transform CornerPosL;

	/// <summary>
	/// Selects one of eight attack pairs in Chooseaction (0 to 7). Each finished attack adds 1 and
	/// Update resets it to 0 when it reaches exactly 8.
	/// </summary>
	public int ActionNumber;

	public AnimationClip ShockWaveAnim;

	public float shockwaveanimspeed = 1;

	public AnimationClip DoubleLaserAnim;

	public float doublelaseranimspeed = 1;

	public AnimationClip DownLaserAnim;

	public float downlaseranimspeed = 1;

	public GameObject Teleporteffectprefab;

	public GameObject ShockwavePREPAREeffectprefab;

	public GameObject Shockwaveeffectprefab;

	public Transform ShockwaveAREA;

	public GameObject SpawnPREPAREeffectprefab;

	public GameObject Spawneffectprefab;

	public GameObject Enemyprefab;

	public GameObject Enemyprefab2;

	public GameObject Enemyprefab3;

	public GameObject Enemyprefab4;

	public GameObject Enemyprefab5;

	public GameObject Enemyprefab6;

	public GameObject Healprefab;

	public GameObject Redportalprefab;

	public GameObject Laserprefab;

	public GameObject BlueOrb;

	public GameObject GreenOrb;

	public GameObject RedOrb;

	public GameObject YellowOrb;

	/// <summary>
	/// Freezes the intro clip on its first frame by setting its speed to 0, so the boss holds its
	/// start pose until Intro sets the real speed.
	/// </summary>
	public virtual void Start()
	{
		Easy = true;
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = 0;
	}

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
	/// The entrance runs for 10.2 seconds before the first attack is chosen: 6 seconds of animation
	/// and music, the shockwave and material change, 0.2 seconds, 2 seconds of title card window,
	/// then 2 more seconds before Chooseaction.
	/// </summary>
	public virtual IEnumerator Intro()
	{
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		audio.clip = bossmusic;
		audio.Play();
		AtNormalPosIntro = true;
		yield return new WaitForSeconds(6);
		Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
		BossCamIntro.SendMessage("Shake", 1);
		yield return new WaitForSeconds(0.2f);
		BossMesh.SendMessage("ChangeMat", 1);
		// The title card appears textdelay seconds after this point, unless NoIntrotext, 2
		// seconds later, clears it first.
		StartCoroutine("Introtext");
		yield return new WaitForSeconds(2);
		// Sent to this same GameObject, so any other component on the boss with a Battlestart
		// method receives it.
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover", 1);
		yield return new WaitForSeconds(2);
		// Starts the attack loop. From here each attack starts the next Chooseaction itself.
		StartCoroutine_Auto(Chooseaction());
	}

	public virtual IEnumerator Introtext()
	{
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}

	/// <summary>
	/// Gives each of the eight ActionNumber slots two possible attacks. Random.Range with int
	/// bounds excludes the upper bound, so Range(1, 3) yields only 1 or 2. For example,
	/// ActionNumber 3 with a roll of 1 starts CornerLasers. If the guard fails, or Disabled turns
	/// true during the 2-second idle, nothing is started and the loop stops.
	/// </summary>
	public virtual IEnumerator Chooseaction()
	{
		if (!Dying && !Disabled && !Attacking)
		{
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(2);
			Debug.Log("Choosing...");
			if (!Disabled && ActionNumber == 0)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(BlueOrbs());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(Shockwave());
			}
			if (!Disabled && ActionNumber == 1)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(Spawn());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(DownLaser());
			}
			if (!Disabled && ActionNumber == 2)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(DoubleLaser());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(Shockwave());
			}
			if (!Disabled && ActionNumber == 3)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(CornerLasers());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(BlueOrbs());
			}
			if (!Disabled && ActionNumber == 4)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(RedOrbs());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(Spawn());
			}
			if (!Disabled && ActionNumber == 5)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(BlueOrbs());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(YellowOrbs());
			}
			if (!Disabled && ActionNumber == 6)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(RedOrbs());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(DoubleLaser());
			}
			if (!Disabled && ActionNumber == 7)
			{
				AttNumber = UnityEngine.Random.Range(1, 3);
				if (!Disabled && AttNumber == 1)
					StartCoroutine_Auto(CornerLasers());
				if (!Disabled && AttNumber == 2)
					StartCoroutine_Auto(DownLaser());
			}
		}
	}

	/// <summary>
	/// Lasts 5 seconds. There is a 4-second wind-up with the prepare effect, then the hit, then 1
	/// second before the next choice. The damaging area is live only for the 0.2 seconds that
	/// ShockwaveAREAAct gives it.
	/// </summary>
	public virtual IEnumerator Shockwave()
	{
		// This guard is repeated in every attack. When it fails, the coroutine ends without
		// calling Chooseaction, which ends the attack chain.
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			Instantiate(ShockwavePREPAREeffectprefab, gameObject.transform.position, Quaternion.identity);
			animation.CrossFade(ShockWaveAnim.name, 0.5f);
			animation[ShockWaveAnim.name].speed = shockwaveanimspeed;
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
			ActionNumber++;
			StartCoroutine_Auto(ShockwaveAREAAct());
			yield return new WaitForSeconds(1);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Telegraphs at all three teleport points for 4 seconds, then spawns three objects there. The
	/// attack takes 9 seconds before the next choice.
	/// </summary>
	public virtual IEnumerator Spawn()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport3.transform.position, Quaternion.identity);
			// The roll runs from 1 to 5 because the upper bound is excluded. Rolls 1 to 4 slide a
			// window of three consecutive enemy prefabs, so roll 2 gives prefabs 2, 3 and 4 at
			// Teleport1, 2 and 3. Roll 5 gives two enemies plus the heal pickup.
			AttNumber = UnityEngine.Random.Range(1, 6);
			if (AttNumber == 1)
			{
				Instantiate(Enemyprefab, Teleport1.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab2, Teleport2.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab3, Teleport3.transform.position, Quaternion.identity);
			}
			if (AttNumber == 2)
			{
				Instantiate(Enemyprefab2, Teleport1.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab3, Teleport2.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab4, Teleport3.transform.position, Quaternion.identity);
			}
			if (AttNumber == 3)
			{
				Instantiate(Enemyprefab3, Teleport1.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab4, Teleport2.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab5, Teleport3.transform.position, Quaternion.identity);
			}
			if (AttNumber == 4)
			{
				Instantiate(Enemyprefab4, Teleport1.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab5, Teleport2.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab6, Teleport3.transform.position, Quaternion.identity);
			}
			if (AttNumber == 5)
			{
				Instantiate(Enemyprefab5, Teleport3.transform.position, Quaternion.identity);
				Instantiate(Enemyprefab6, Teleport2.transform.position, Quaternion.identity);
				Instantiate(Healprefab, Teleport1.transform.position, Quaternion.identity);
			}
			yield return new WaitForSeconds(1);
			ActionNumber++;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(4);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Fires the two low beams one after the other, each appearing where its portal has shown for a
	/// while. The right portal opens alone, and 3 seconds later the right beam fires as the left
	/// portal opens. The right side stops 2 seconds later, the left beam fires 2 seconds after
	/// that, and it stops after 2 more. Everything is destroyed 4 seconds later, for 13 seconds in
	/// total.
	/// </summary>
	public virtual IEnumerator DoubleLaser()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(DoubleLaserAnim.name, 0.1f);
			animation[DoubleLaserAnim.name].speed = doublelaseranimspeed;
			GameObject Redportal1 = (GameObject)Instantiate(Redportalprefab, LowPosR.transform.position, Quaternion.identity);
			// The object is spawned with identity rotation and then turned to the anchor's
			// rotation, so the anchor's orientation sets the portal and beam direction.
			Redportal1.transform.rotation = LowPosR.transform.rotation;
			yield return new WaitForSeconds(3);
			BossCam.SendMessage("Shake", 1);
			GameObject Beam1 = (GameObject)Instantiate(Laserprefab, LowPosR.transform.position, Quaternion.identity);
			Beam1.transform.rotation = LowPosR.transform.rotation;
			GameObject Redportal2 = (GameObject)Instantiate(Redportalprefab, LowPosL.transform.position, Quaternion.identity);
			Redportal2.transform.rotation = LowPosL.transform.rotation;
			yield return new WaitForSeconds(2);
			// StopEmit and Disable go out seconds before Destroy, so the stopped objects stay in
			// the scene until the cleanup at the end.
			Redportal1.SendMessage("StopEmit", 1);
			Beam1.SendMessage("StopEmit", 1);
			Beam1.SendMessage("Disable", 1);
			yield return new WaitForSeconds(2);
			BossCam.SendMessage("Shake", 1);
			GameObject Beam2 = (GameObject)Instantiate(Laserprefab, LowPosL.transform.position, Quaternion.identity);
			Beam2.transform.rotation = LowPosL.transform.rotation;
			yield return new WaitForSeconds(2);
			Redportal2.SendMessage("StopEmit", 1);
			Beam2.SendMessage("StopEmit", 1);
			Beam2.SendMessage("Disable", 1);
			yield return new WaitForSeconds(2);
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			ActionNumber++;
			yield return new WaitForSeconds(2);
			Destroy(Beam1);
			Destroy(Beam2);
			Destroy(Redportal1);
			Destroy(Redportal2);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Both top portals open together, and both beams fire 3 seconds later and last 3 seconds.
	/// After 3 more seconds for cleanup and a final 1-second pause, the attack has taken 10
	/// seconds.
	/// </summary>
	public virtual IEnumerator DownLaser()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(DownLaserAnim.name, 0.1f);
			animation[DownLaserAnim.name].speed = downlaseranimspeed;
			GameObject Redportal3 = (GameObject)Instantiate(Redportalprefab, TopPosR.transform.position, Quaternion.identity);
			GameObject Redportal4 = (GameObject)Instantiate(Redportalprefab, TopPosL.transform.position, Quaternion.identity);
			Redportal4.transform.rotation = TopPosL.transform.rotation;
			Redportal3.transform.rotation = TopPosR.transform.rotation;
			yield return new WaitForSeconds(3);
			BossCam.SendMessage("Shake", 1);
			GameObject Beam3 = (GameObject)Instantiate(Laserprefab, TopPosR.transform.position, Quaternion.identity);
			GameObject Beam4 = (GameObject)Instantiate(Laserprefab, TopPosL.transform.position, Quaternion.identity);
			Beam4.transform.rotation = TopPosL.transform.rotation;
			Beam3.transform.rotation = TopPosR.transform.rotation;
			yield return new WaitForSeconds(3);
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			Redportal3.SendMessage("StopEmit", 1);
			Redportal4.SendMessage("StopEmit", 1);
			Beam3.SendMessage("StopEmit", 1);
			Beam3.SendMessage("Disable", 1);
			Beam4.SendMessage("StopEmit", 1);
			Beam4.SendMessage("Disable", 1);
			yield return new WaitForSeconds(3);
			Destroy(Beam3);
			Destroy(Beam4);
			Destroy(Redportal4);
			Destroy(Redportal3);
			ActionNumber++;
			// Attacking is cleared before the last 1-second wait, unlike the orb and spawn
			// attacks. A Chooseaction started from elsewhere during that second would not be
			// blocked.
			Attacking = false;
			yield return new WaitForSeconds(1);
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Same timing pattern as DownLaser, but with a 4-second wind-up using the corner anchors and
	/// the general attack animation, for 11 seconds in total.
	/// </summary>
	public virtual IEnumerator CornerLasers()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			GameObject Redportal333 = (GameObject)Instantiate(Redportalprefab, CornerPosR.transform.position, Quaternion.identity);
			Redportal333.transform.rotation = CornerPosR.transform.rotation;
			GameObject Redportal444 = (GameObject)Instantiate(Redportalprefab, CornerPosL.transform.position, Quaternion.identity);
			Redportal444.transform.rotation = CornerPosL.transform.rotation;
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			GameObject Beam44 = (GameObject)Instantiate(Laserprefab, CornerPosL.transform.position, Quaternion.identity);
			Beam44.transform.rotation = CornerPosL.transform.rotation;
			GameObject Beam55 = (GameObject)Instantiate(Laserprefab, CornerPosR.transform.position, Quaternion.identity);
			Beam55.transform.rotation = CornerPosR.transform.rotation;
			yield return new WaitForSeconds(3);
			Beam44.SendMessage("StopEmit", 1);
			Beam44.SendMessage("Disable", 1);
			Beam55.SendMessage("StopEmit", 1);
			Beam55.SendMessage("Disable", 1);
			Redportal333.SendMessage("StopEmit", 1);
			Redportal444.SendMessage("StopEmit", 1);
			yield return new WaitForSeconds(3);
			Destroy(Beam44);
			Destroy(Beam55);
			Destroy(Redportal333);
			Destroy(Redportal444);
			ActionNumber++;
			Attacking = false;
			yield return new WaitForSeconds(1);
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Telegraphs at both low anchors and Teleport1. After 4 seconds it spawns two blue orbs turned
	/// to the low anchors' rotation and a green orb at Teleport1. The attack takes 8 seconds before
	/// the next choice.
	/// </summary>
	public virtual IEnumerator BlueOrbs()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, LowPosL.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, LowPosR.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, LowPosL.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, LowPosR.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport1.transform.position, Quaternion.identity);
			GameObject BlueOrb1 = (GameObject)Instantiate(BlueOrb, LowPosL.transform.position, Quaternion.identity);
			BlueOrb1.transform.rotation = LowPosL.transform.rotation;
			GameObject BlueOrb2 = (GameObject)Instantiate(BlueOrb, LowPosR.transform.position, Quaternion.identity);
			BlueOrb2.transform.rotation = LowPosR.transform.rotation;
			Instantiate(GreenOrb, Teleport1.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			ActionNumber++;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(3);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Same structure and 8-second timing as BlueOrbs, but both red orbs spawn at Teleport3 and
	/// Teleport2 with identity rotation.
	/// </summary>
	public virtual IEnumerator RedOrbs()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport3.transform.position, Quaternion.identity);
			Instantiate(RedOrb, Teleport3.transform.position, Quaternion.identity);
			Instantiate(RedOrb, Teleport2.transform.position, Quaternion.identity);
			Instantiate(GreenOrb, Teleport1.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			ActionNumber++;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(3);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Matches RedOrbs step for step, with yellow orbs in place of red.
	/// </summary>
	public virtual IEnumerator YellowOrbs()
	{
		if (!Disabled && !Moving && !Teleporting && !Dying)
		{
			Attacking = true;
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(4);
			BossCam.SendMessage("Shake", 1);
			Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport1.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport2.transform.position, Quaternion.identity);
			Instantiate(Spawneffectprefab, Teleport3.transform.position, Quaternion.identity);
			Instantiate(YellowOrb, Teleport3.transform.position, Quaternion.identity);
			Instantiate(YellowOrb, Teleport2.transform.position, Quaternion.identity);
			Instantiate(GreenOrb, Teleport1.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			ActionNumber++;
			animation.CrossFade(IdleAnimation.name, 0.5f);
			animation[IdleAnimation.name].speed = idleanimspeed;
			yield return new WaitForSeconds(3);
			Attacking = false;
			StartCoroutine_Auto(Chooseaction());
		}
	}

	/// <summary>
	/// Keeps the shockwave hit area active for 0.2 seconds, then turns it off.
	/// </summary>
	public virtual IEnumerator ShockwaveAREAAct()
	{
		ShockwaveAREA.SendMessage("Activate", 1);
		yield return new WaitForSeconds(0.2f);
		ShockwaveAREA.SendMessage("Disable", 1);
	}

	/// <summary>
	/// Stops a pending Introtext before its delay ends and hides the title card either way. Called
	/// 2 seconds after the text timer starts, so the card shows only if textdelay is under 2.
	/// </summary>
	public virtual void NoIntrotext()
	{
		StopCoroutine("Introtext");
		Text = false;
	}

	/// <summary>
	/// These toggle the Disabled flag checked by Chooseaction, the attacks and Update's movement.
	/// They do not stop an attack already past its guard.
	/// </summary>
	public virtual void DisableAI()
	{
		Disabled = true;
	}

	public virtual void EnableAI()
	{
		Disabled = false;
	}

	/// <summary>
	/// Seven camera shakes, one second apart, for 6 seconds in total.
	/// </summary>
	public virtual IEnumerator DeathShake()
	{
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
		yield return new WaitForSeconds(1);
		BossCam.SendMessage("Shake", 1);
	}

	/// <summary>
	/// Starts the death sequence. Setting Dying makes Update force Disabled, fade the music and
	/// hold the death animation every frame. After 13 seconds the SecondPhase object receives
	/// Intro.
	/// </summary>
	public virtual IEnumerator Dyinghere()
	{
		Bosstrigger.SendMessage("HealPlayers", 1);
		Dying = true;
		StartCoroutine_Auto(DeathShake());
		BossMesh.SendMessage("ChangeMatback", 1);
		Instantiate(Shockwaveeffectprefab, gameObject.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(13);
		SecondPhase.SendMessage("Intro", 1);
	}

	public virtual void Update()
	{
		// Runs every frame so that changes to MusicVolume, including the death fade, reach the
		// AudioSource at once.
		audio.volume = MusicVolume;
		// Only the exact value 8 is wrapped. Attacks add 1 at most once per attack and
		// Chooseaction waits 2 seconds before reading it, so Update resets it before the next
		// read.
		if (ActionNumber == 8)
			ActionNumber = 0;
		if (Dying)
		{
			// From the default of 1, this reaches 0 after 10 seconds, before the 13-second wait in
			// Dyinghere ends. It keeps decreasing after that.
			MusicVolume -= 0.1f * Time.deltaTime;
			// Forced every frame so that an EnableAI call during death cannot bring the AI back.
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		if (Easy)
		{
			// MoveTowards never overshoots, so the boss stops exactly on NormalPos. On Medium or
			// Hard none of these moves run.
			if (AtNormalPosIntro && !Disabled && !Dying)
				transform.position = Vector3.MoveTowards(transform.position, NormalPos.position, Time.deltaTime * 5);
			if (AtNormalPos && !Disabled && !Dying)
				transform.position = Vector3.MoveTowards(transform.position, NormalPos.position, Time.deltaTime * 8);
		}
		if (Hard)
		{
		}
	}

	/// <summary>
	/// Drawn at a fixed pixel offset of 600 by 600, sized to a third of the screen width and the
	/// screen height divided by 2.5. On a 1920 by 1080 screen that is 640 by 432 pixels.
	/// </summary>
	public virtual void OnGUI()
	{
		if (Text)
			GUI.DrawTexture(new Rect(600, 600, Screen.width / 3, Screen.height / 2.5f), BossName);
	}

	public virtual void Main()
	{
	}
}
