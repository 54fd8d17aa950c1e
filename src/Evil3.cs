/*
 * Runs a scripted boss fight through this object's legacy Animation and AudioSource components.
 * Start holds the intro clip on its first pose. Once Intro is started, it plays the arena change,
 * the music and the title card, then hands control to Chooseaction. Chooseaction and the twelve
 * attack coroutines form a loop: each attack sets Attacking, spawns effects, orbs, lasers or
 * enemies at the anchor transforms, adds one to ActionNumber, clears Attacking and starts
 * Chooseaction again. Update wraps ActionNumber from 13 to 0, moves the boss toward its anchors
 * while Easy is set, and runs the death fade once Dying is set. The Disabled, Dying, Attacking,
 * Moving and Teleporting flags are shared by all these paths, and any of them can stop the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Evil3 : MonoBehaviour {
	/// <summary>
	/// Title texture that OnGUI draws while Text is true.
	/// </summary>
	public Texture BossName;
	
	public Transform BossMesh;
	/// <summary>
	/// Receives a "Shake" message from every attack that shakes the screen and from DeathShake;
	/// BossCamIntro is shaken only once, during Intro.
	/// </summary>
	public Transform BossCam;
	/// <summary>
	/// Receives "Play" from Dyinghere when the death sequence starts.
	/// </summary>
	public Transform Laughingsound;
	public Transform Platform;
	public Transform Cylinder1;
	public Transform Cylinder2;
	
	public Material otherSkybox;
	
	public Transform Dripping;
	public GameObject Playerspawn;
	public Transform BossCamIntro;
	
	public AudioClip bossmusic;
	/// <summary>
	/// Update copies this into audio.volume every frame. While Dying it falls by 0.1 per second, so
	/// from the default 1 it reaches 0 after 10 seconds.
	/// </summary>
	public float MusicVolume=1;
	
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed=1;
	/// <summary>
	/// Target that Update pulls the boss toward: at 5 units per second while AtNormalPosIntro is
	/// set, or at 8 while AtNormalPos is set.
	/// </summary>
	public Transform NormalPos;
	/// <summary>
	/// Origin and parent of the eye beam in EyeLaser, so that beam follows this transform while it
	/// exists.
	/// </summary>
	public Transform EyePos;
	private bool AtNormalPos = false;
	private bool AtNormalPosIntro = false;
	/// <summary>
	/// Target the boss moves to at 8 units per second while AtBackPos is set; GoldFireBall sets it
	/// for most of that attack.
	/// </summary>
	public Transform BackgroundPos;
	private bool AtBackPos = false;
	
	/// <summary>
	/// The difficulty methods leave exactly one of these three flags set, and Start sets Easy. Only
	/// Easy enables movement in Update.
	/// </summary>
	private bool Easy = false;
	private bool Medium = false;
	private bool Hard = false;
	/// <summary>
	/// Attacking stays true from the start of an attack until just before it restarts Chooseaction,
	/// and Chooseaction refuses to run while it is set. Disabled blocks new choices and attacks.
	/// Moving and Teleporting block every attack. Dying blocks everything and also forces Disabled
	/// each frame.
	/// </summary>
	private bool Attacking = false;
	private bool Teleporting = false;
	private bool Moving = false;
	private bool Dying = false;
	private bool Disabled = false;
	
	public Transform Boss;
	/// <summary>
	/// Receives "Introover" near the end of Intro.
	/// </summary>
	public Transform Bosstrigger;
	
	public AnimationClip IntroAnimation;
	public float introanimspeed=1;
	/// <summary>
	/// Read by OnGUI to show the title card. Introtext sets it and NoIntrotext clears it.
	/// </summary>
	public bool Text = false;
	/// <summary>
	/// Seconds Introtext waits before setting Text.
	/// </summary>
	public float textdelay=3;
	public float introduration=6;
	
	public AnimationClip IdleAnimation;
	public float idleanimspeed=1;
	
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	
	private int MoveNumber = 0;
	private bool AttackingLock = false;
	/// <summary>
	/// Scratch value. Chooseaction stores its 1-or-2 coin flip here, and Spawn overwrites it with a
	/// wave number from 1 to 5.
	/// </summary>
	private int AttNumber = 0;
	
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public GameObject Attackeffectprefab;
	
	public bool Movingtopos1 = false;
	public bool Movingtopos2 = false;
	public bool Movingtopos2special = false;
	public bool Movingtopos3 = false;
	public bool Movingtopos4 = false;
	public bool Movingtocenter = false;
	/// <summary>
	/// GoldFireBall spawns its charge effect here, parents the effect to this transform, and fires
	/// the fireball from it.
	/// </summary>
	public Transform ArtifactSpawn;
	public Transform FrontSpawnR;
	public Transform FrontSpawnL;
	/// <summary>
	/// Shared spawn points for the enemies in Spawn and for the green, yellow and red orbs.
	/// Whenever a green orb or the heal pickup is spawned, it goes to Teleport1.
	/// </summary>
	public Transform Teleport1;
	public Transform Teleport2;
	public Transform Teleport3;
	
	/// <summary>
	/// The Low, Top and Corner anchors give both position and rotation. Each portal, beam or blue
	/// orb is created with identity rotation and then given its anchor's rotation.
	/// </summary>
	public Transform LowPosR;
	public Transform LowPosL;
	public Transform LowPosR2;
	public Transform LowPosL2;
	public Transform TopPosR;
	public Transform TopPosL;
	public Transform TopPosR2;
	public Transform TopPosL2;
	public Transform CornerPosR;
	public Transform CornerPosL;
	/// <summary>
	/// Index from 0 to 12 into Chooseaction's table of attack pairs. Each attack adds exactly one,
	/// and Update resets 13 to 0, so the boss steps through the table in order and repeats it.
	/// </summary>
	public int ActionNumber = 0;
	
	public AnimationClip ShockWaveAnim;
	public float shockwaveanimspeed=1;
	
	public AnimationClip DoubleLaserAnim;
	public float doublelaseranimspeed=1;
	
	public AnimationClip DownLaserAnim;
	public float downlaseranimspeed=1;
	
	public AnimationClip EyeLaserAnim;
	public float eyelaseranimspeed=1;
	
	public GameObject Teleporteffectprefab;
	/// <summary>
	/// Each PREPARE prefab marks a point a few seconds before the matching effect or object spawns
	/// there.
	/// </summary>
	public GameObject ShockwavePREPAREeffectprefab;
	public GameObject Shockwaveeffectprefab;
	public Transform ShockwaveAREA;
	public GameObject SpawnPREPAREeffectprefab;
	public GameObject Spawneffectprefab;
	
	public GameObject GoldFirePREPAREprefab;
	public GameObject GoldFireprefab;
	public GameObject WingFireprefab;
	
	public GameObject Enemyprefab;
	public GameObject Enemyprefab2;
	public GameObject Enemyprefab3;
	public GameObject Enemyprefab4;
	public GameObject Enemyprefab5;
	public GameObject Enemyprefab6;
	public GameObject Healprefab;
	
	/// <summary>
	/// A red portal opens at each laser anchor before a Laserprefab beam fires from it. When the
	/// attack ends, portals receive StopEmit, and beams receive both StopEmit and Disable.
	/// </summary>
	public GameObject Redportalprefab;
	public GameObject Laserprefab;
	
	public GameObject BlueOrb;
	public GameObject GreenOrb;
	public GameObject RedOrb;
	public GameObject YellowOrb;
	
	/// <summary>
	/// Sets Easy as the default difficulty. It cross-fades to the intro clip at speed 0, which
	/// holds the boss at the clip's opening pose until Intro gives the clip its real speed.
	/// </summary>
	public void  Start (){
		Easy=true;
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed=0;
	}
	
	/// <summary>
	/// Each difficulty setter replaces any earlier choice, leaving only its own flag true.
	/// </summary>
	public void Easydiff () {
		Easy=true;
		Medium = false;
		Hard = false;
	}
	
	public void Mediumdiff () {
		Easy=false;
		Medium = true;
		Hard = false;
	}
	
	public void Harddiff () {
		Easy=false;
		Medium = false;
		Hard = true;
	}
	
	/// <summary>
	/// Timeline from the start of Intro: at 2 s the boss starts moving to NormalPos and the arena
	/// changes material and skybox. At 4 s the player fades in, the intro clip plays and the boss
	/// music starts. At 10 s come a shockwave and a camera shake. At 10.2 s the title-card timer
	/// starts. At 12.2 s the battle starts and the card is cleared. At 14.2 s the attack loop
	/// begins.
	/// </summary>
	public IEnumerator Intro (){
		yield return new WaitForSeconds(2);
		AtNormalPosIntro=true;
		// The dripping effect, the platform and both cylinders each need a receiver for their
		// message. With SendMessage's default options, a missing receiver logs an error.
		Dripping.SendMessage("Emit", 1);
		
		Platform.SendMessage("ChangeMat", 1);
		Cylinder1.SendMessage("ChangeMat", 1);
		Cylinder2.SendMessage("ChangeMat", 1);
		RenderSettings.skybox = otherSkybox;
		yield return new WaitForSeconds(2);
		// Playerspawn here is whatever Update last found by name, not the value set in the
		// inspector.
		Playerspawn.SendMessage("fadeIn", 1);
		animation.CrossFade(IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed=introanimspeed;
		// Replaces any clip already on the AudioSource with the boss music and plays it from the
		// beginning.
		audio.clip=bossmusic;
		audio.Play();
		yield return new WaitForSeconds(6);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		BossCamIntro.SendMessage("Shake", 1);
		yield return new WaitForSeconds(0.2f);
		// The title card appears textdelay seconds after this point, unless NoIntrotext, 2
		// seconds later, clears it first.
		StartCoroutine("Introtext");
		yield return new WaitForSeconds(2);
		// Sent to the boss's own GameObject, so every component on it that has a Battlestart
		// method receives it.
		this.gameObject.SendMessage("Battlestart",1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover",1);
		yield return new WaitForSeconds(2);
		// The first attack is picked 2 seconds after this inside Chooseaction, about 16.2 seconds
		// after Intro began.
		StartCoroutine(Chooseaction());

	}
	
	/// <summary>
	/// Worked timing: NoIntrotext runs 2 s after this starts. With textdelay 1, Text is true from 1
	/// s to 2 s, so the card shows for 1 second. With the default of 3, the coroutine is stopped 1
	/// second before it would set Text.
	/// </summary>
	public IEnumerator Introtext (){
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}

	/// <summary>
	/// Does nothing if Dying, Disabled or Attacking is set, and that ends the loop, because only
	/// the attacks restart it. Otherwise it shows the idle clip for 2 seconds, then flips a coin
	/// with Random.Range(1, 3). The integer upper bound is exclusive, so the result is 1 or 2, and
	/// it starts one of the two attacks listed for the current ActionNumber.
	/// </summary>
	public IEnumerator Chooseaction (){
		if(!Dying)
		if(!Disabled)
		if(!Attacking) {
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(2);
		Debug.Log("Choosing...");
		// Disabled is checked again after the wait. A DisableAI call during those 2 seconds
		// cancels the choice, and the loop stays ended even if EnableAI follows.
		if(!Disabled)
		if(ActionNumber==0){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(WingFireBalls());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(Shockwave());
		}
		// These are separate ifs, not else-ifs. Still, at most one case matches per call, because
		// StartCoroutine runs an attack only up to its first yield and every attack changes
		// ActionNumber only after yielding.
		if(!Disabled)
		if(ActionNumber==1){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(Spawn());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(DownLaser());
		}
		if(!Disabled)
		if(ActionNumber==2){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(DoubleLaser());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(EyeLaser());
		}
		if(!Disabled)
		if(ActionNumber==3){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(DownLaser());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(BlueOrbs());
		}
		if(!Disabled)
		if(ActionNumber==4){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(CornerLasers());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(Spawn());
		}
		if(!Disabled)
		if(ActionNumber==5){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(BlueOrbs());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(BlueOrbs2());
		}
		if(!Disabled)
		if(ActionNumber==6){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(RedOrbs());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(DoubleLaser());
		}
		if(!Disabled)
		if(ActionNumber==7){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(EyeLaser());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(GoldFireBall());
		}
		if(!Disabled)
		if(ActionNumber==8){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(CornerLasers());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(Spawn());
		}
		if(!Disabled)
		if(ActionNumber==9){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(BlueOrbs2());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(EyeLaser());
		}
		if(!Disabled)
		if(ActionNumber==10){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(WingFireBalls());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(YellowOrbs());
		}
		if(!Disabled)
		if(ActionNumber==11){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(RedOrbs());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(BlueOrbs2());
		}
		if(!Disabled)
		if(ActionNumber==12){
		AttNumber = Random.Range(1, 3);
		if(!Disabled)
		if(AttNumber==1)StartCoroutine(GoldFireBall());
		if(!Disabled)
		if(AttNumber==2)StartCoroutine(WingFireBalls());
		}
		}
		
	}
	
	/// <summary>
	/// Two pulses. Each charges for 3 seconds under the prepare effect, then shakes the camera,
	/// spawns the shockwave effect and opens the damage area for 0.2 s. One second of idle
	/// separates the pulses, and the loop restarts about 8 seconds after the start.
	/// </summary>
	public IEnumerator Shockwave (){
		// Like every attack, this runs only when Disabled, Moving, Teleporting and Dying are all
		// false. Otherwise it returns at once without restarting Chooseaction, and the loop stops.
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		Instantiate(ShockwavePREPAREeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		animation.CrossFade(ShockWaveAnim.name, 0.5f);
		animation[ShockWaveAnim.name].speed=shockwaveanimspeed;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		StartCoroutine(ShockwaveAREAAct());
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(1);
		animation.CrossFade(ShockWaveAnim.name, 0.2f);
		animation[ShockWaveAnim.name].speed=shockwaveanimspeed;
		Instantiate(ShockwavePREPAREeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		// ActionNumber is advanced before the second area pulse. Update wraps 13 to 0 during the
		// following waits, well before Chooseaction reads it.
		ActionNumber+=1;
		StartCoroutine(ShockwaveAREAAct());
		yield return new WaitForSeconds(1);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
	}
	
	/// <summary>
	/// After 4 seconds of prepare effects at the three teleport points, it shakes the camera and
	/// spawns a wave chosen by Random.Range(1, 6), which returns 1 to 5.
	/// </summary>
	public IEnumerator Spawn (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		Instantiate(Attackeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport3.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(4);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport3.transform.position,Quaternion.identity);
		
		// Waves 1 to 4 place enemy prefabs n, n+1 and n+2 at Teleport1, 2 and 3, so wave 3 gives
		// prefabs 3, 4 and 5. Wave 5 places prefabs 5 and 6 at Teleport3 and Teleport2 and the
		// heal pickup at Teleport1.
		AttNumber = Random.Range(1, 6);
		if(AttNumber==1)
		{
		Instantiate(Enemyprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab2,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab3,Teleport3.transform.position,Quaternion.identity);
		}
		if(AttNumber==2)
		{
		Instantiate(Enemyprefab2,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab3,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab4,Teleport3.transform.position,Quaternion.identity);
		}
		if(AttNumber==3)
		{
		Instantiate(Enemyprefab3,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab4,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab5,Teleport3.transform.position,Quaternion.identity);
		}
		if(AttNumber==4)
		{
		Instantiate(Enemyprefab4,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab5,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab6,Teleport3.transform.position,Quaternion.identity);
		}
		if(AttNumber==5)
		{
		Instantiate(Enemyprefab5,Teleport3.transform.position,Quaternion.identity);
		Instantiate(Enemyprefab6,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Healprefab,Teleport1.transform.position,Quaternion.identity);
		}
		
		// This method keeps no reference to the spawned enemies. It holds the attack for 5 more
		// seconds before restarting the loop.
		yield return new WaitForSeconds(1);
		ActionNumber+=1;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(4);
		Attacking = false;
		StartCoroutine(Chooseaction());
		}
		
	}
	
	/// <summary>
	/// Timeline from the start: portals open at LowPosR, TopPosR and TopPosL. At 3 s beams fire
	/// from those three and a portal opens at LowPosL. At 5 s the LowPosR beam stops. At 7 s the
	/// LowPosL beam fires. At 9 s every remaining beam and portal stops. At 11 s idle resumes. At
	/// 13 s all eight objects are destroyed and the loop restarts.
	/// </summary>
	public IEnumerator DoubleLaser (){
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(DoubleLaserAnim.name, 0.2f);
		animation[DoubleLaserAnim.name].speed=doublelaseranimspeed;
		// Each object is created with identity rotation and then turned to match its anchor, so it
		// faces where the anchor transform faces.
		GameObject Redportal1 = (GameObject)Instantiate(Redportalprefab,LowPosR.transform.position,Quaternion.identity);
		GameObject Redportal7 = (GameObject)Instantiate(Redportalprefab,TopPosR.transform.position,Quaternion.identity);
		Redportal7.transform.rotation=TopPosR.transform.rotation;
		Redportal1.transform.rotation=LowPosR.transform.rotation;
		GameObject Redportal8 = (GameObject)Instantiate(Redportalprefab,TopPosL.transform.position,Quaternion.identity);
		Redportal8.transform.rotation=TopPosL.transform.rotation;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		GameObject Beam11 = (GameObject)Instantiate(Laserprefab,TopPosR.transform.position,Quaternion.identity);
		GameObject Beam22 = (GameObject)Instantiate(Laserprefab,TopPosL.transform.position,Quaternion.identity);
		Beam22.transform.rotation=TopPosL.transform.rotation;
		GameObject Beam1 = (GameObject)Instantiate(Laserprefab,LowPosR.transform.position,Quaternion.identity);
		Beam11.transform.rotation=TopPosR.transform.rotation;
		Beam1.transform.rotation=LowPosR.transform.rotation;
		GameObject Redportal2 = (GameObject)Instantiate(Redportalprefab,LowPosL.transform.position,Quaternion.identity);
		Redportal2.transform.rotation=LowPosL.transform.rotation;
		yield return new WaitForSeconds(2);
		// Stopping a pair takes StopEmit on the portal, plus StopEmit and Disable on the beam. All
		// eight objects are destroyed only at the end, so these references are still live when the
		// messages are sent.
		Redportal1.SendMessage("StopEmit", 1);
		Beam1.SendMessage("StopEmit", 1);
		Beam1.SendMessage("Disable", 1);
		yield return new WaitForSeconds(2);
		BossCam.SendMessage("Shake", 1);
		GameObject Beam2 = (GameObject)Instantiate(Laserprefab,LowPosL.transform.position,Quaternion.identity);
		Beam2.transform.rotation=LowPosL.transform.rotation;
		yield return new WaitForSeconds(2);
		Redportal7.SendMessage("StopEmit", 1);
		Beam11.SendMessage("StopEmit", 1);
		Beam11.SendMessage("Disable", 1);
		Redportal2.SendMessage("StopEmit", 1);
		Beam2.SendMessage("StopEmit", 1);
		Beam2.SendMessage("Disable", 1);
		Redportal8.SendMessage("StopEmit", 1);
		Beam22.SendMessage("StopEmit", 1);
		Beam22.SendMessage("Disable", 1);
		yield return new WaitForSeconds(2);
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		ActionNumber+=1;
		yield return new WaitForSeconds(2);
		Destroy(Beam1);
		Destroy(Beam2);
		Destroy(Redportal1);
		Destroy(Redportal2);
		Destroy(Beam11);
		Destroy(Beam22);
		Destroy(Redportal7);
		Destroy(Redportal8);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
		
	}
	
	/// <summary>
	/// Portals at the four top anchors give 3 seconds of warning. Then four beams fire from the
	/// same anchors for 3 seconds, are stopped together and are destroyed 3 seconds later.
	/// Attacking is cleared 1 second before Chooseaction is restarted.
	/// </summary>
	public IEnumerator DownLaser (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(DownLaserAnim.name, 0.1f);
		animation[DownLaserAnim.name].speed=downlaseranimspeed;
		GameObject Redportal3 = (GameObject)Instantiate(Redportalprefab,TopPosR.transform.position,Quaternion.identity);
		GameObject Redportal4 = (GameObject)Instantiate(Redportalprefab,TopPosL.transform.position,Quaternion.identity);
		GameObject Redportal5 = (GameObject)Instantiate(Redportalprefab,TopPosR2.transform.position,Quaternion.identity);
		GameObject Redportal6 = (GameObject)Instantiate(Redportalprefab,TopPosL2.transform.position,Quaternion.identity);
		Redportal4.transform.rotation=TopPosL.transform.rotation;
		Redportal3.transform.rotation=TopPosR.transform.rotation;
		Redportal6.transform.rotation=TopPosL2.transform.rotation;
		Redportal5.transform.rotation=TopPosR2.transform.rotation;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		GameObject Beam3 = (GameObject)Instantiate(Laserprefab,TopPosR.transform.position,Quaternion.identity);
		GameObject Beam4 = (GameObject)Instantiate(Laserprefab,TopPosL.transform.position,Quaternion.identity);
		GameObject Beam5 = (GameObject)Instantiate(Laserprefab,TopPosR2.transform.position,Quaternion.identity);
		GameObject Beam6 = (GameObject)Instantiate(Laserprefab,TopPosL2.transform.position,Quaternion.identity);
		Beam4.transform.rotation=TopPosL.transform.rotation;
		Beam3.transform.rotation=TopPosR.transform.rotation;
		Beam6.transform.rotation=TopPosL2.transform.rotation;
		Beam5.transform.rotation=TopPosR2.transform.rotation;
		yield return new WaitForSeconds(3);
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		Redportal3.SendMessage("StopEmit", 1);
		Redportal4.SendMessage("StopEmit", 1);
		Redportal5.SendMessage("StopEmit", 1);
		Redportal6.SendMessage("StopEmit", 1);
		Beam3.SendMessage("StopEmit", 1);
		Beam3.SendMessage("Disable", 1);
		Beam4.SendMessage("StopEmit", 1);
		Beam4.SendMessage("Disable", 1);
		Beam5.SendMessage("StopEmit", 1);
		Beam5.SendMessage("Disable", 1);
		Beam6.SendMessage("StopEmit", 1);
		Beam6.SendMessage("Disable", 1);
		yield return new WaitForSeconds(3);
		Destroy(Beam3);
		Destroy(Beam4);
		Destroy(Beam5);
		Destroy(Beam6);
		Destroy(Redportal4);
		Destroy(Redportal3);
		Destroy(Redportal6);
		Destroy(Redportal5);
		ActionNumber+=1;
		Attacking = false;
		yield return new WaitForSeconds(1);
		StartCoroutine(Chooseaction());

		}
	}
	
	/// <summary>
	/// Portals open at both corners while prepare effects mark five spawn points. After 4 s it
	/// releases blue orbs at LowPosL and LowPosR, yellow orbs at Teleport3 and Teleport2 and a
	/// green orb at Teleport1, and it fires beams from both corners for 3 seconds.
	/// </summary>
	public IEnumerator CornerLasers (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		GameObject Redportal333 = (GameObject)Instantiate(Redportalprefab,CornerPosR.transform.position,Quaternion.identity);
		Redportal333.transform.rotation=CornerPosR.transform.rotation;
		GameObject Redportal444 = (GameObject)Instantiate(Redportalprefab,CornerPosL.transform.position,Quaternion.identity);
		Redportal444.transform.rotation=CornerPosL.transform.rotation;
		Instantiate(SpawnPREPAREeffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosR.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport3.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(4);
		GameObject BlueOrb111 = (GameObject)Instantiate(BlueOrb,LowPosL.transform.position,Quaternion.identity);
		BlueOrb111.transform.rotation=LowPosL.transform.rotation;
		GameObject BlueOrb222 = (GameObject)Instantiate(BlueOrb,LowPosR.transform.position,Quaternion.identity);
		BlueOrb222.transform.rotation=LowPosR.transform.rotation;
		Instantiate(YellowOrb,Teleport3.transform.position,Quaternion.identity);
		Instantiate(YellowOrb,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport3.transform.position,Quaternion.identity);
		Instantiate(GreenOrb,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		BossCam.SendMessage("Shake", 1);
		GameObject Beam44 = (GameObject)Instantiate(Laserprefab,CornerPosL.transform.position,Quaternion.identity);
		Beam44.transform.rotation=CornerPosL.transform.rotation;
		GameObject Beam55 = (GameObject)Instantiate(Laserprefab,CornerPosR.transform.position,Quaternion.identity);
		Beam55.transform.rotation=CornerPosR.transform.rotation;
		yield return new WaitForSeconds(3);
		Beam44.SendMessage("StopEmit", 1);
		Beam44.SendMessage("Disable", 1);
		Beam55.SendMessage("StopEmit", 1);
		Beam55.SendMessage("Disable", 1);
		Redportal333.SendMessage("StopEmit", 1);
		Redportal444.SendMessage("StopEmit", 1);
		yield return new WaitForSeconds(3);
		// Only the corner beams and portals are destroyed here. The orbs spawned above are not
		// destroyed by this method.
		Destroy(Beam44);
		Destroy(Beam55);
		Destroy(Redportal333);
		Destroy(Redportal444);
		ActionNumber+=1;
		Attacking = false;
		yield return new WaitForSeconds(1);
		StartCoroutine(Chooseaction());

		}
	}
	
	/// <summary>
	/// Sends the boss to BackgroundPos by turning AtNormalPosIntro off and then AtBackPos on within
	/// one frame, so Update never pulls it toward both targets at once. The two flags are swapped
	/// back 6 seconds later.
	/// </summary>
	public IEnumerator GoldFireBall (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		AtNormalPosIntro = false;
		AtBackPos = true;
		animation.CrossFade(DownLaserAnim.name, 0.1f);
		animation[DownLaserAnim.name].speed=downlaseranimspeed;
		GameObject GoldFireprepare = (GameObject)Instantiate(GoldFirePREPAREprefab,ArtifactSpawn.transform.position,Quaternion.identity);
		// Parenting keeps the charge effect at ArtifactSpawn if that transform moves during the
		// 3-second charge.
		GoldFireprepare.transform.parent = ArtifactSpawn;
		yield return new WaitForSeconds(3);
		GoldFireprepare.SendMessage("StopEmit", 1);
		GameObject GoldFire = (GameObject)Instantiate(GoldFireprefab,ArtifactSpawn.transform.position,Quaternion.identity);
		GoldFire.transform.rotation=ArtifactSpawn.transform.rotation;
		ActionNumber+=1;
		yield return new WaitForSeconds(3);
		Destroy(GoldFireprepare);
		AtNormalPosIntro = true;
		AtBackPos = false;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(2);
		Attacking = false;
		// Chooseaction starts while this coroutine is still running. The shake 3 seconds later
		// lands about 1 second into the next attack, after Chooseaction's 2-second idle.
		StartCoroutine(Chooseaction());
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);

		}
	}
	
	/// <summary>
	/// Four wing fireballs: the right one at 3 s and the left one at 6 s; then, after a switch to
	/// the down-laser pose at 10 s, both sides together at 13 s. Idle resumes at 16 s and the loop
	/// restarts at 18 s. The fireballs are not destroyed here.
	/// </summary>
	public IEnumerator WingFireBalls (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(DoubleLaserAnim.name, 0.2f);
		animation[DoubleLaserAnim.name].speed=doublelaseranimspeed;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		GameObject WingFire = (GameObject)Instantiate(WingFireprefab,FrontSpawnR.transform.position,Quaternion.identity);
		WingFire.transform.rotation=FrontSpawnR.transform.rotation;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		GameObject WingFire2 = (GameObject)Instantiate(WingFireprefab,FrontSpawnL.transform.position,Quaternion.identity);
		WingFire2.transform.rotation=FrontSpawnL.transform.rotation;
		yield return new WaitForSeconds(4);
		animation.CrossFade(DownLaserAnim.name, 0.1f);
		animation[DownLaserAnim.name].speed=downlaseranimspeed;
		yield return new WaitForSeconds(3);
		GameObject WingFire1 = (GameObject)Instantiate(WingFireprefab,FrontSpawnR.transform.position,Quaternion.identity);
		WingFire1.transform.rotation=FrontSpawnR.transform.rotation;
		GameObject WingFire22 = (GameObject)Instantiate(WingFireprefab,FrontSpawnL.transform.position,Quaternion.identity);
		WingFire22.transform.rotation=FrontSpawnL.transform.rotation;
		ActionNumber+=1;
		yield return new WaitForSeconds(3);
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(2);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
	}

	/// <summary>
	/// Portals at both corners and both inner top anchors warn for 3 seconds. Then five beams fire,
	/// one from each of those four anchors and one from EyePos, and are held for 18 seconds. Beams
	/// are destroyed 3 seconds after stopping, and the loop restarts 3 seconds after that, about 27
	/// seconds in total.
	/// </summary>
	public IEnumerator EyeLaser (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(EyeLaserAnim.name, 0.1f);
		animation[EyeLaserAnim.name].speed=eyelaseranimspeed;
		GameObject Redportal3333 = (GameObject)Instantiate(Redportalprefab,CornerPosR.transform.position,Quaternion.identity);
		Redportal3333.transform.rotation=CornerPosR.transform.rotation;
		GameObject Redportal4444 = (GameObject)Instantiate(Redportalprefab,CornerPosL.transform.position,Quaternion.identity);
		Redportal4444.transform.rotation=CornerPosL.transform.rotation;
		GameObject Redportal546 = (GameObject)Instantiate(Redportalprefab,TopPosR2.transform.position,Quaternion.identity);
		GameObject Redportal646 = (GameObject)Instantiate(Redportalprefab,TopPosL2.transform.position,Quaternion.identity);
		Redportal646.transform.rotation=TopPosL2.transform.rotation;
		Redportal546.transform.rotation=TopPosR2.transform.rotation;
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		GameObject Beam33 = (GameObject)Instantiate(Laserprefab,EyePos.transform.position,Quaternion.identity);
		Beam33.transform.rotation=EyePos.transform.rotation;
		// Parenting to EyePos makes this beam follow the eye while the eye-laser clip plays; the
		// other beams stay where they spawned.
		Beam33.transform.parent = EyePos;
		GameObject Beam66 = (GameObject)Instantiate(Laserprefab,CornerPosL.transform.position,Quaternion.identity);
		Beam66.transform.rotation=CornerPosL.transform.rotation;
		GameObject Beam77 = (GameObject)Instantiate(Laserprefab,CornerPosR.transform.position,Quaternion.identity);
		Beam77.transform.rotation=CornerPosR.transform.rotation;
		GameObject Beam56 = (GameObject)Instantiate(Laserprefab,TopPosR2.transform.position,Quaternion.identity);
		GameObject Beam65 = (GameObject)Instantiate(Laserprefab,TopPosL2.transform.position,Quaternion.identity);
		Beam65.transform.rotation=TopPosL2.transform.rotation;
		Beam56.transform.rotation=TopPosR2.transform.rotation;
		yield return new WaitForSeconds(18);
		Redportal3333.SendMessage("StopEmit", 1);
		Redportal4444.SendMessage("StopEmit", 1);
		Redportal546.SendMessage("StopEmit", 1);
		Redportal646.SendMessage("StopEmit", 1);
		Beam33.SendMessage("StopEmit", 1);
		Beam33.SendMessage("Disable", 1);
		Beam66.SendMessage("StopEmit", 1);
		Beam66.SendMessage("Disable", 1);
		Beam77.SendMessage("StopEmit", 1);
		Beam77.SendMessage("Disable", 1);
		Beam56.SendMessage("StopEmit", 1);
		Beam56.SendMessage("Disable", 1);
		Beam65.SendMessage("StopEmit", 1);
		Beam65.SendMessage("Disable", 1);
		yield return new WaitForSeconds(3);
		Destroy(Beam33);
		Destroy(Beam66);
		Destroy(Beam77);
		Destroy(Beam56);
		Destroy(Beam65);
		ActionNumber+=1;
		Attacking = false;
		yield return new WaitForSeconds(3);
		StartCoroutine(Chooseaction());
		}
		
	}
	
	/// <summary>
	/// Three volleys of two blue orbs one second apart, alternating between the LowPos pair and the
	/// LowPos2 pair, with a green orb at Teleport1 in the last volley. The loop restarts about 9
	/// seconds after the start.
	/// </summary>
	public IEnumerator BlueOrbs (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		Instantiate(Attackeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosR.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR.transform.position,Quaternion.identity);
		GameObject BlueOrb1 = (GameObject)Instantiate(BlueOrb,LowPosL.transform.position,Quaternion.identity);
		BlueOrb1.transform.rotation=LowPosL.transform.rotation;
		GameObject BlueOrb2 = (GameObject)Instantiate(BlueOrb,LowPosR.transform.position,Quaternion.identity);
		BlueOrb2.transform.rotation=LowPosR.transform.rotation;
		yield return new WaitForSeconds(1);
		GameObject BlueOrb3 = (GameObject)Instantiate(BlueOrb,LowPosL2.transform.position,Quaternion.identity);
		BlueOrb3.transform.rotation=LowPosL2.transform.rotation;
		GameObject BlueOrb4 = (GameObject)Instantiate(BlueOrb,LowPosR2.transform.position,Quaternion.identity);
		BlueOrb4.transform.rotation=LowPosR2.transform.rotation;
		Instantiate(Spawneffectprefab,LowPosL2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR2.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(1);
		GameObject BlueOrb5 = (GameObject)Instantiate(BlueOrb,LowPosL.transform.position,Quaternion.identity);
		BlueOrb5.transform.rotation=LowPosL.transform.rotation;
		GameObject BlueOrb6 = (GameObject)Instantiate(BlueOrb,LowPosR.transform.position,Quaternion.identity);
		BlueOrb6.transform.rotation=LowPosR.transform.rotation;
		Instantiate(GreenOrb,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(1);
		ActionNumber+=1;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(3);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
		
	}
	
	/// <summary>
	/// All six blue orbs spawn at once, two at the LowPos pair and four at the top anchors,
	/// together with a green orb at Teleport1. The loop restarts 3 + 1 + 3 = 7 seconds after the
	/// start.
	/// </summary>
	public IEnumerator BlueOrbs2 (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		Instantiate(Attackeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,TopPosL.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,TopPosR.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,TopPosL2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,TopPosR2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosR.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(3);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosL.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR.transform.position,Quaternion.identity);
		GameObject BlueOrb1111 = (GameObject)Instantiate(BlueOrb,LowPosL.transform.position,Quaternion.identity);
		BlueOrb1111.transform.rotation=LowPosL.transform.rotation;
		GameObject BlueOrb2222 = (GameObject)Instantiate(BlueOrb,LowPosR.transform.position,Quaternion.identity);
		BlueOrb2222.transform.rotation=LowPosR.transform.rotation;
		GameObject BlueOrb123 = (GameObject)Instantiate(BlueOrb,TopPosL.transform.position,Quaternion.identity);
		BlueOrb123.transform.rotation=TopPosL.transform.rotation;
		GameObject BlueOrb223 = (GameObject)Instantiate(BlueOrb,TopPosR.transform.position,Quaternion.identity);
		BlueOrb223.transform.rotation=TopPosR.transform.rotation;
		GameObject BlueOrb1233 = (GameObject)Instantiate(BlueOrb,TopPosL2.transform.position,Quaternion.identity);
		BlueOrb1233.transform.rotation=TopPosL2.transform.rotation;
		GameObject BlueOrb2233 = (GameObject)Instantiate(BlueOrb,TopPosR2.transform.position,Quaternion.identity);
		BlueOrb2233.transform.rotation=TopPosR2.transform.rotation;
		Instantiate(Spawneffectprefab,TopPosR.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,TopPosL.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,TopPosR2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,TopPosL2.transform.position,Quaternion.identity);
		Instantiate(GreenOrb,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(1);
		ActionNumber+=1;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(3);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
		
	}
	
	/// <summary>
	/// After 4 seconds of warning it spawns red and yellow orbs at both Teleport3 and Teleport2, a
	/// green orb at Teleport1 and blue orbs at the LowPos2 pair. The loop restarts 8 seconds after
	/// the start.
	/// </summary>
	public IEnumerator RedOrbs (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		Instantiate(Attackeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport3.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosL2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosR2.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(4);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport3.transform.position,Quaternion.identity);
		Instantiate(RedOrb,Teleport3.transform.position,Quaternion.identity);
		Instantiate(RedOrb,Teleport2.transform.position,Quaternion.identity);
		Instantiate(GreenOrb,Teleport1.transform.position,Quaternion.identity);
		GameObject BlueOrb5 = (GameObject)Instantiate(BlueOrb,LowPosL2.transform.position,Quaternion.identity);
		BlueOrb5.transform.rotation=LowPosL2.transform.rotation;
		GameObject BlueOrb6 = (GameObject)Instantiate(BlueOrb,LowPosR2.transform.position,Quaternion.identity);
		BlueOrb6.transform.rotation=LowPosR2.transform.rotation;
		Instantiate(Spawneffectprefab,LowPosL2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR2.transform.position,Quaternion.identity);
		Instantiate(YellowOrb,Teleport3.transform.position,Quaternion.identity);
		Instantiate(YellowOrb,Teleport2.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(1);
		ActionNumber+=1;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(3);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
		
	}
	
	/// <summary>
	/// Same layout and timing as RedOrbs without the red orbs: yellow at Teleport3 and Teleport2,
	/// green at Teleport1 and blue at the LowPos2 pair.
	/// </summary>
	public IEnumerator YellowOrbs (){
		
		if(!Disabled)
		if(!Moving)
		if(!Teleporting)
		if(!Dying) {
		Attacking = true;
		animation.CrossFade(AttackAnimation.name, 0.5f);
		animation[AttackAnimation.name].speed=attackanimspeed;
		Instantiate(Attackeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,Teleport3.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosL2.transform.position,Quaternion.identity);
		Instantiate(SpawnPREPAREeffectprefab,LowPosR2.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(4);
		BossCam.SendMessage("Shake", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport1.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,Teleport3.transform.position,Quaternion.identity);
		Instantiate(YellowOrb,Teleport3.transform.position,Quaternion.identity);
		Instantiate(YellowOrb,Teleport2.transform.position,Quaternion.identity);
		Instantiate(GreenOrb,Teleport1.transform.position,Quaternion.identity);
		GameObject BlueOrb7 = (GameObject)Instantiate(BlueOrb,LowPosL2.transform.position,Quaternion.identity);
		BlueOrb7.transform.rotation=LowPosL2.transform.rotation;
		GameObject BlueOrb8 = (GameObject)Instantiate(BlueOrb,LowPosR2.transform.position,Quaternion.identity);
		BlueOrb8.transform.rotation=LowPosR2.transform.rotation;
		Instantiate(Spawneffectprefab,LowPosL2.transform.position,Quaternion.identity);
		Instantiate(Spawneffectprefab,LowPosR2.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(1);
		ActionNumber+=1;
		animation.CrossFade(IdleAnimation.name, 0.5f);
		animation[IdleAnimation.name].speed=idleanimspeed;
		yield return new WaitForSeconds(3);
		Attacking = false;
		StartCoroutine(Chooseaction());

		}
		
	}

	/// <summary>
	/// Opens ShockwaveAREA for 0.2 seconds. Callers start this with StartCoroutine and do not wait
	/// for it, so it runs alongside the calling attack.
	/// </summary>
	public IEnumerator ShockwaveAREAAct (){
		ShockwaveAREA.SendMessage("Activate", 1);
		yield return new WaitForSeconds(0.2f);
		ShockwaveAREA.SendMessage("Disable", 1);
	}
	
	/// <summary>
	/// StopCoroutine with a string stops only coroutines started with that same string, which is
	/// why Intro starts Introtext by name. Clearing Text also hides a card that is already showing.
	/// </summary>
	public void NoIntrotext () {
		StopCoroutine("Introtext");
		Text = false;
	}
	
	/// <summary>
	/// Takes effect at the next Disabled check. An attack already past its opening guard runs to
	/// its end and restarts Chooseaction, which then does nothing and ends the loop. It also stops
	/// Update's movement at once.
	/// </summary>
	public void DisableAI () {
		Disabled=true;
	}
	
	/// <summary>
	/// Clears the flag only. If the loop has already ended, attacks resume only when Chooseaction
	/// is started again.
	/// </summary>
	public void EnableAI () {
		Disabled=false;
	}

	/// <summary>
	/// Seven shakes one second apart, spanning 6 seconds.
	/// </summary>
	public IEnumerator DeathShake (){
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
	/// Setting Dying first blocks every new attack and Chooseaction. From the next frame it also
	/// makes Update force Disabled, fade the music and play the death clip. The player fade-out is
	/// sent 3 seconds in.
	/// </summary>
	public IEnumerator Dyinghere (){
		Dying=true;
		StartCoroutine(DeathShake());
		Laughingsound.SendMessage("Play", 1);
		BossMesh.SendMessage("ChangeMatback", 1);
		Instantiate(Shockwaveeffectprefab,this.gameObject.transform.position,Quaternion.identity);
		yield return new WaitForSeconds(3);
		Playerspawn.SendMessage("fadeOut", 1);
		yield return new WaitForSeconds(10);
	}

/// <summary>
/// Searches the scene for an object named Playerspawn every frame and overwrites the field, so the
/// inspector value is replaced, and the field becomes null if no such object exists. Intro and
/// Dyinghere would then throw when they message it.
/// </summary>
public void Update (){
	Playerspawn=GameObject.Find("Playerspawn");
	audio.volume=MusicVolume;
	// Attacks add one to ActionNumber but never wrap it themselves. This check turns 13 back into
	// 0.
	if(ActionNumber==13)ActionNumber=0;
	if(Dying){
	// Disabled is set again every frame, so EnableAI cannot bring the AI back once Dying is set.
	MusicVolume-=0.1f*Time.deltaTime;
	Disabled=true;
	animation.CrossFade(Deathanimation.name, 0.5f);
	animation[Deathanimation.name].speed=DeathAnimSpeed;
	}
	// Movement runs only under Easy; with Medium or Hard the boss stays where it is. MoveTowards
	// never overshoots. At 5 units per second and 60 frames per second, each step is about 0.083
	// units, and the boss stops exactly on the target.
	if(Easy)
	{
	// The three flags each move the boss independently, so if two are set in the same frame the
	// boss takes two steps that frame.
	if(AtNormalPosIntro) if(!Disabled)if(!Dying)transform.position = Vector3.MoveTowards(this.transform.position, NormalPos.position, Time.deltaTime * 5);
	if(AtNormalPos) if(!Disabled)if(!Dying)transform.position = Vector3.MoveTowards(this.transform.position, NormalPos.position, Time.deltaTime * 8);
	if(AtBackPos)if(!Disabled)if(!Dying)transform.position = Vector3.MoveTowards(this.transform.position, BackgroundPos.position, Time.deltaTime * 8);
	}
	if(Hard)
	{
	
	}
}

/// <summary>
/// Draws the title at a fixed pixel offset of 600, 600, sized relative to the screen. On a 1920 by
/// 1080 screen the card is 640 by 432 pixels.
/// </summary>
public void OnGUI() {
	
	if(Text) GUI.DrawTexture(new Rect(600, 600, Screen.width / 3,Screen.height / 2.5f), BossName);
}
}
