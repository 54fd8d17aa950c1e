using UnityEngine;
[System.Serializable]
public class Trunkenstein : MonoBehaviour {
	public Texture BossName;
	public AudioClip bossmusic;
	private bool MusicVolRise;
	public float MusicVolumeOrigin = 0.5f;
	private float MusicVolume;
	public Transform Root1;
	public Transform Root2;
	public Transform Root3;
	public Transform Treeobject;
	public bool Vulnerable = false;
	public AnimationClip DizzyAnimation;
	public float dizzyanimspeed = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public bool Easy;
	public bool Medium;
	public bool Hard;
	private int SpawnNumber;
	public Transform Spawn1;
	public GameObject Bombprefab;
	public bool Attacking;
	public bool Spawning;
	public bool Moving;
	private bool AttackingLock;
	private bool SpawningLock;
	public bool MovingLock;
	public bool MovingLeftLock = true;
	public bool MovingRightLock;
	public bool Dying;
	public bool Disabled;
	public Transform Boss;
	public Transform Roots;
	public Transform SpecialDamagearea;
	public Transform Bosstrigger;
	public Transform Spike1;
	public Transform Spike2;
	public Transform Spike3;
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1;
	public bool Text;
	public float textdelay = 3;
	public float introduration = 6;
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1;
	private int ActionNumber;
	private int AttNumber;
	public AnimationClip SpecialAttackAnimation;
	public float specialattackanimspeed = 1.5f;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public float attackanimspeedhard = 3;
	public float attackdelayeasy = 6;
	public float attackdelaymedium = 4;
	public float attackdelayhard = 2;
	public GameObject Attackeffectprefab;
	public GameObject SpecialAttackeffectprefab;
	public GameObject VerySpecialAttackeffectprefab;
	public GameObject Healmeatprefab;
	public float Movespeed = 1;
	public float Movespeedmedium = 2;
	public float Movespeedhard = 3;
	private int MoveNumber;
	public AnimationClip WalkAnimation;
	public float walkanimspeed = 1.5f;
	public float negativewalkanimspeed = -1.5f;
	public bool Movingtostartpos;
	public bool Movingtoleftpos;
	public bool Movingtorightpos;
	public Transform Startpos;
	public Transform Rightpos;
	public Transform Leftpos;
		public Trunkenstein() {
		}
		public virtual void Start() {
			Easy = true;
			// Easy is the default until Mediumdiff() or Harddiff() is called.
			animation.Stop();
		}
		public virtual void Easydiff() {
			Easy = true;
			Medium = false;
			Hard = false;
		}
		public virtual void Mediumdiff() {
			Easy = false;
			Medium = true;
			Hard = false;
		}
		public virtual void Harddiff() {
			Easy = false;
			Medium = false;
			Hard = true;
		}
		//		Intro behaviour is started upon player entering a trigger, with the trigger sending a message
		//		This start the Intro() coroutine and Introtext coroutine
		public virtual  System.Collections.IEnumerator  Intro (){
			audio.clip = bossmusic;
			audio.Play();
			MusicVolRise = true;
			animation.CrossFade(IntroAnimation.name, 0.1f);
			animation[IntroAnimation.name].speed = introanimspeed;
			StartCoroutine(Introtext());
			yield return new WaitForSeconds(introduration);
			// The battle begins only after introduration (6 s by default); the name text appears
			// at textdelay (3 s) and is hidden here.
			gameObject.SendMessage("Battlestart", 1);
			NoIntrotext();
			Bosstrigger.SendMessage("Introover", 1);
			animation.CrossFade(WalkAnimation.name, 0.5f);
			animation[WalkAnimation.name].speed = walkanimspeed;
			StartCoroutine(Moveatstart());
		}
		//		Shows the boss name on the GUI after a short delay
		public virtual  System.Collections.IEnumerator  Introtext (){
			yield return new WaitForSeconds(textdelay);
			Text = true;
		}
		//		Selects a number 1-5, performs behaviour based of above info. However, logic prevents other behaviours if currently moving or attacking
		public virtual  System.Collections.IEnumerator  Chooseaction (){
			// Every behaviour coroutine hands control back here, so the loop stops only while
			// Dying or Disabled is set at the time of entry. Once that happens, nothing shown
			// restarts it.
			if (!Dying && !Disabled) {
				// State flags are cleared before the 2 s idle, so the guards in Move(), Attack()
				// and Spawn() see a free boss unless one of the locks is still held.
				Moving = false;
				Attacking = false;
				Spawning = false;
				animation.CrossFade(IdleAnimation.name, 0.5f);
				animation[IdleAnimation.name].speed = idleanimspeed;
				yield return new WaitForSeconds(2);
				// Random.Range excludes 6, so this gives 1 to 5. Values 1 and 2 move, 3 and 4
				// attack, and 5 spawns.
				ActionNumber = Random.Range(1, 6);
				// C# binds && tighter than ||, so ActionNumber 2 starts Move() even when Disabled
				// or Vulnerable; the same holds for 4 on the attack branch below. Move() itself
				// still checks both flags before doing anything.
				if (!Disabled && !Vulnerable && ActionNumber == 1 || ActionNumber == 2) {
					StartCoroutine(Move());
				}
				if (!Disabled && !Vulnerable && ActionNumber == 3 || ActionNumber == 4) {
					Debug.Log("Ride into battle!");
					if (!Hard) {
						StartCoroutine(Attack());
					}
					if (Hard) {
						StartCoroutine(Attackhard());
					}
				}
				if (ActionNumber == 5 && !Disabled && !Vulnerable) {
					Debug.Log("Spawnz!");
					StartCoroutine(Spawn());
				}
			}
		}
		//		Moves to the middle position from the spawnpoint without calling behaviour options.
		//		However behaviour options are resumed 1 second after initial move
		public virtual  System.Collections.IEnumerator  Moveatstart (){
			// Update() lerps toward Startpos for 1 s, and only on Easy, before the action loop
			// begins.
			Movingtostartpos = true;
			yield return new WaitForSeconds(1);
			Movingtostartpos = false;
			StartCoroutine(Chooseaction());
		}
		//		Alternates between moving towards the left position and moving towards the right position.
		//		It recalls Chooseaction() after each 6 second move.
		public virtual  System.Collections.IEnumerator  Move (){
			// A repeat move while MovingLock is held falls through to a fresh Chooseaction(),
			// because the guard below also requires !MovingLock. The lock stays set for 15 s (6
			// walking plus 9 after) from the start of a move, so another move within that window
			// only re-rolls.
			if (MovingLock)
				StartCoroutine(Chooseaction());

			if (!Disabled && !Attacking && !Dying && !Spawning && !Vulnerable && !MovingLock) {
				Moving = true;
				MovingLock = true;
				gameObject.SendMessage("Activate", 1);
				animation.CrossFade(IdleAnimation.name, 0.5f);
				animation[IdleAnimation.name].speed = idleanimspeed;
				yield return new WaitForSeconds(0.5f);
				// Direction alternates. MovingLeftLock starts true, so the first move goes right,
				// and each branch swaps the two flags. The left branch sets the very flags the right
				// one tests, so the else keeps one call to one move.
				if (!Disabled && !Vulnerable && MovingRightLock && !MovingLeftLock) {
					MovingRightLock = false;
					MovingLeftLock = true;
					Debug.Log("HurrdurrLEFTpls");
					Movingtoleftpos = true;
					animation.CrossFade(WalkAnimation.name, 0.5f);
					animation[WalkAnimation.name].speed = walkanimspeed;
					yield return new WaitForSeconds(6);
					Movefalse();
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(9);
					MovingLock = false;
				}
				else if (!Disabled && !Vulnerable && MovingLeftLock && !MovingRightLock) {
					MovingRightLock = true;
					MovingLeftLock = false;
					Debug.Log("HurrdurrRIGHTpls");
					Movingtorightpos = true;
					animation.CrossFade(WalkAnimation.name, 0.5f);
					// Walking right plays the walk clip in reverse, using negativewalkanimspeed,
					// which defaults to -1.5.
					animation[WalkAnimation.name].speed = negativewalkanimspeed;
					yield return new WaitForSeconds(6);
					Movefalse();
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(9);
					MovingLock = false;
				}
			}
		}
		//		Sets the movement bools to false.
		public virtual void Movefalse (){
			Moving = false;
			Movingtostartpos = false;
			Movingtorightpos = false;
			Movingtoleftpos = false;
		}
		//		Main logic deck for Spawn behaviour, called if Action number is 5 and other conditions are met
		//		Spawns either a Healmeat prefab or a bomb at the spawn point.
		public virtual  System.Collections.IEnumerator  Spawn (){
			// While SpawningLock is held, this call only re-rolls. The lock is released 10 s (2
			// plus 8) after a spawn begins, so back-to-back spawns are not possible.
			if (SpawningLock)
				StartCoroutine(Chooseaction());

			if (!Disabled && !Attacking && !Dying && !Moving && !Vulnerable && !SpawningLock) {
				Spawning = true;
				SpawningLock = true;
				// Random.Range with int arguments excludes the upper bound, so this gives 1 or 2
				// with equal odds: meat or a bomb.
				SpawnNumber = Random.Range(1, 3);
				if (SpawnNumber == 1) {
					animation.CrossFade(AttackAnimation.name, 0.5f);
					animation[AttackAnimation.name].speed = attackanimspeed;
					GameObject healclone = (GameObject)Instantiate(Healmeatprefab, Spawn1.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					Spawning = false;
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(8);
					SpawningLock = false;
				}
				if (SpawnNumber == 2) {
					animation.CrossFade(AttackAnimation.name, 0.5f);
					animation[AttackAnimation.name].speed = attackanimspeed;
					GameObject bombclone = (GameObject)Instantiate(Bombprefab, Spawn1.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					Spawning = false;
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(8);
					SpawningLock = false;
				}
			}
		}
		//		The only regular really complex attack behaviour, it is called when Action number is 3 or 4 and other conditions are met
		//		Plays an animation, spawns two effect prefabs and either activates an AOE damage box on the surrounding area or makes the roots stab.
		//		Attack number has 3 options: one gives the AOE attack, the other two give the root attack
		public virtual  System.Collections.IEnumerator  Attack (){
			// While AttackingLock is held, this call only re-rolls. The lock is released 8.5 s
			// after an area attack and 6.5 s after a root attack, counted from the first yield, so
			// Chooseaction() runs again before it frees up.
			if (AttackingLock)
				StartCoroutine(Chooseaction());

			if (!Disabled && !Moving && !Dying && !Spawning && !Vulnerable && !AttackingLock) {
				Attacking = true;
				AttackingLock = true;
				gameObject.SendMessage("Disable", 1);
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].speed = attackanimspeed;
				AttNumber = Random.Range(1, 4);
				// Folding 1 into 3 leaves 2 for the area attack and 3 for the root stab, so on
				// non-hard difficulty the roots stab two times in three.
				if (AttNumber == 1)
					AttNumber = 3;

				if (AttNumber == 2 && !Disabled && !Vulnerable) {
					animation.CrossFade(SpecialAttackAnimation.name, 0.5f);
					animation[SpecialAttackAnimation.name].speed = specialattackanimspeed;
					GameObject atteffect = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					GameObject veryspecatteffect2 = (GameObject)Instantiate(VerySpecialAttackeffectprefab, gameObject.transform.position, Quaternion.identity);
					SpecialDamagearea.SendMessage("Activate", 1);
					yield return new WaitForSeconds(2.5f);
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					// Chooseaction() is restarted mid-attack, so the next action may be rolled
					// while the damage area is still active. The cleanup below keeps running
					// alongside it.
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(2.8f);
					Destroy(atteffect);
					SpecialDamagearea.SendMessage("Disable", 1);
					yield return new WaitForSeconds(5);
					AttackingLock = false;
				}
				if (AttNumber == 3 && !Disabled && !Vulnerable) {
					animation.CrossFade(SpecialAttackAnimation.name, 0.5f);
					animation[SpecialAttackAnimation.name].speed = specialattackanimspeed;
					GameObject atteffect2 = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					GameObject specatteffect2 = (GameObject)Instantiate(SpecialAttackeffectprefab, gameObject.transform.position, Quaternion.identity);
					Roots.SendMessage("StabWide");
					yield return new WaitForSeconds(2.5f);
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					StartCoroutine(Chooseaction());
					// The root branch destroys its first effect right away; the area branch waits
					// until the damage area is turned off.
					Destroy(atteffect2);
					yield return new WaitForSeconds(4);
					AttackingLock = false;
				}
			}
		}
		//	Much the same logic as Attack(), except the attack animation is faster.
		public virtual  System.Collections.IEnumerator  Attackhard (){
			if (AttackingLock)
				StartCoroutine(Chooseaction());

			if (!Disabled && !Moving && !Dying && !Spawning && !Vulnerable && !AttackingLock) {
				Attacking = true;
				AttackingLock = true;
				gameObject.SendMessage("Disable", 1);
				animation.CrossFade(AttackAnimation.name, 0.5f);
				animation[AttackAnimation.name].speed = attackanimspeedhard;
				AttNumber = Random.Range(1, 4);
				// && binds tighter than ||, so AttNumber 1 takes this area branch without the
				// Vulnerable and Disabled checks; only 2 is guarded by them. In hard mode the area
				// attack comes up two times in three.
				if (AttNumber == 1 || AttNumber == 2 && !Vulnerable && !Disabled) {
					animation.CrossFade(SpecialAttackAnimation.name, 0.5f);
					animation[SpecialAttackAnimation.name].speed = specialattackanimspeed;
					GameObject atteffect3 = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					GameObject veryspecatteffect = (GameObject)Instantiate(VerySpecialAttackeffectprefab, gameObject.transform.position, Quaternion.identity);
					SpecialDamagearea.SendMessage("Activate", 1);
					yield return new WaitForSeconds(2.5f);
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					StartCoroutine(Chooseaction());
					yield return new WaitForSeconds(2.7f);
					Destroy(atteffect3);
					SpecialDamagearea.SendMessage("Disable", 1);
					yield return new WaitForSeconds(5);
					AttackingLock = false;
				}
				if (!Disabled && !Moving && !Dying && !Spawning && !Vulnerable && AttNumber == 3) {
					animation.CrossFade(SpecialAttackAnimation.name, 0.5f);
					animation[SpecialAttackAnimation.name].speed = specialattackanimspeed;
					GameObject atteffect4 = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
					yield return new WaitForSeconds(2);
					GameObject specatteffect3 = (GameObject)Instantiate(SpecialAttackeffectprefab, gameObject.transform.position, Quaternion.identity);
					Roots.SendMessage("StabWide");
					yield return new WaitForSeconds(2.5f);
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					StartCoroutine(Chooseaction());
					Destroy(atteffect4);
					yield return new WaitForSeconds(4);
					AttackingLock = false;
				}
			}
		}
		//		Called when the intro is over, hiding the boss name.
		public virtual void NoIntrotext (){
			Text = false;
		}
		//		Used by other behaviours to disable movement and stuff.
		public virtual void DisableAI (){
			Disabled = true;
		}
		//		Used by other behaviours to enable movement and stuff.
		public virtual void EnableAI (){
			Disabled = false;
		}
		//		Called after a few seconds of dying animation and sends numerous messages to receivers
		public virtual  System.Collections.IEnumerator  Dyinghere (){
			// Root1 to Root3 play after 4 s, then the tree and the end-of-battle message 5.5 s
			// later.
			Dying = true;
			yield return new WaitForSeconds(4);
			Root1.SendMessage("Play", 1);
			Root2.SendMessage("Play", 1);
			Root3.SendMessage("Play", 1);
			yield return new WaitForSeconds(5.5f);
			Treeobject.SendMessage("Play", 1);
			Bosstrigger.SendMessage("Battleover", 1);
		}
		//		Called when dizzy behaviour is in effect
		public virtual void IsVulnerable (){
			Vulnerable = true;
		}
		//		Called when dizzy behaviour completed.
		public virtual void IsNotVulnerable (){
			Vulnerable = false;
		}
		//		Playback of certain animations based on state. Also has logic for deciding where the boss should move.
		public virtual void Update (){
			// The volume is applied before it changes this frame, so the audio follows the
			// computed value one frame behind.
			audio.volume = MusicVolume;
			if (Dying) {
				// Fading at 0.1 per second takes 5 s to go from the default 0.5 to 0. Nothing
				// clamps it at zero.
				MusicVolume -= 0.1f * Time.deltaTime;
				// Dying forces Disabled, so the movement blocks and Chooseaction() stop for good.
				Disabled = true;
				animation.CrossFade(Deathanimation.name, 0.5f);
				animation[Deathanimation.name].speed = DeathAnimSpeed;
			}
			if (Moving && !Disabled && !Dying)
				animation.CrossFade(WalkAnimation.name, 0.5f);

			if (Vulnerable && !Dying) {
				// The collider is on only while dizzy, so the boss can be hit only in that state,
				// and the spikes are off during that time.
				collider.enabled = true;
				animation.CrossFade(DizzyAnimation.name, 0.5f);
				animation[DizzyAnimation.name].speed = dizzyanimspeed;
				Spike1.SendMessage("Disable", 1);
				Spike2.SendMessage("Disable", 1);
				Spike3.SendMessage("Disable", 1);
			}
			if (!Vulnerable && !Dying) {
				collider.enabled = false;
				Spike1.SendMessage("Activate", 1);
				Spike2.SendMessage("Activate", 1);
				Spike3.SendMessage("Activate", 1);
			}
			if (Easy && !Dying && !Disabled) {
				// Moving to the start position is handled only on Easy; Medium and Hard have no
				// Startpos case. Start() sets Easy, so the intro walk runs unless a difficulty
				// message arrives first.
				if (Movingtostartpos && !Movingtoleftpos && !Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Startpos.position, Time.deltaTime * 3);

				if (!Movingtostartpos && Movingtoleftpos && !Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Leftpos.position, Time.deltaTime * Movespeed);

				if (!Movingtostartpos && !Movingtoleftpos && Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Rightpos.position, Time.deltaTime * Movespeed);

			}
			if (Medium && !Dying && !Disabled) {
				if (!Movingtostartpos && Movingtoleftpos && !Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Leftpos.position, Time.deltaTime * Movespeedmedium);

				if (!Movingtostartpos && !Movingtoleftpos && Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Rightpos.position, Time.deltaTime * Movespeedmedium);

			}
			if (Hard && !Dying && !Disabled) {
				if (!Movingtostartpos && Movingtoleftpos && !Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Leftpos.position, Time.deltaTime * Movespeedhard);

				if (!Movingtostartpos && !Movingtoleftpos && Movingtorightpos && !Disabled && !Vulnerable)
					transform.position = Vector3.Lerp(transform.position, Rightpos.position, Time.deltaTime * Movespeedhard);

			}
			if (!Dying && MusicVolRise)
				MusicVolume += 0.3f * Time.deltaTime;

			if (MusicVolume > MusicVolumeOrigin)
				MusicVolume = MusicVolumeOrigin;

		}
		public virtual void OnGUI (){
			if (Text)
				GUI.DrawTexture(new Rect(600, 600, Screen.width / 3, Screen.height / 2.5f), BossName);

		}
		public virtual void Main (){
		}
}
