/*
 * Runs a boss fight as a chain of coroutines. Intro plays music and the intro clip, then starts
 * the first teleport. From then on each action (Teleportstart, Move, Attack or Attackhard) ends by
 * starting Chooseaction, which idles for a moment and picks the next action at random. FixedUpdate
 * reads the Movingto* flags and glides the boss toward the matching point. ExitBattle splits the
 * boss into the OtherZippergheists group and drives them with Chooseaction2. Once four
 * CloneDefeated calls arrive, EnterBattle merges them back. Every pause goes through
 * WaitForSecondsOrTap, so one tappedWaitForSecondsOrTap call can cut them all short.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Zippergheist : MonoBehaviour
{
	/// <summary>
	/// True while the boss itself fights; false while it is split, when FixedUpdate pins it to
	/// PausePos and Chooseaction2 drives the clones instead.
	/// </summary>
	private bool Active = true;
	
	public Texture BossName;
	public Transform Joint1;
	public Transform OtherZippergheists;
	
	public AudioClip bossmusic;
	public float MusicVolume = 1f;
	
	public AnimationClip EyerevealAnimation;
	public float eyerevealanimspeed = 1;
	
	/// <summary>
	/// Set by Becomesvulnerable so the eye reveal clip plays once per vulnerable spell;
	/// IsNotVulnerable clears it.
	/// </summary>
	public bool Vulnlock;
	/// <summary>
	/// Picks which idle clip Chooseaction, Move and Teleportstart cross-fade to:
	/// IdleVulnerableAnimation when true, IdleAnimation when false.
	/// </summary>
	public bool Vulnerable;
	public AnimationClip IdleVulnerableAnimation;
	public float idlevulnerableanimspeed = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	
	
	/// <summary>
	/// The Easydiff, Mediumdiff and Harddiff setters keep one of these three true. Hard switches to
	/// Attackhard and the faster Movespeedhard; Easy and Medium share movement and differ only in
	/// the delay after a teleport.
	/// </summary>
	public bool Easy;
	public bool Medium;
	public bool Hard;
	/// <summary>
	/// Attacking, Teleporting and Moving act as mutual locks: each action coroutine refuses to
	/// start while another one's flag is set, and Chooseaction clears all three before picking.
	/// </summary>
	public bool Attacking;
	/// <summary>
	/// While true, Chooseaction does nothing, so the beam attack keeps control until it clears this
	/// and starts Chooseaction itself.
	/// </summary>
	public bool Specialattacking;
	public bool Teleporting;
	public bool Moving;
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
	public float Movespeed = 1;
	public float Movespeedhard = 3;
	private int MoveNumber;
	
	private bool AttackingLock;
	private int AttNumber;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public float attackanimspeedhard = 3;
	public float attackdelayeasy = 6;
	public float attackdelaymedium = 4;
	public float attackdelayhard = 2;
	public GameObject Attackeffectprefab;
	public GameObject Scarefaceprefab;
	public GameObject Scarefaceprefab2;
	public GameObject Healmeatprefab;
	public GameObject Beamprefab;
	public Transform Eyespawn;
	
	
	/// <summary>
	/// Each flag makes FixedUpdate lerp toward one target: Teleport1 to Teleport4 or Center.
	/// Movingtopos2special also heads to Teleport2, but at a fixed rate used for the beam sweep.
	/// </summary>
	public bool Movingtopos1;
	public bool Movingtopos2;
	public bool Movingtopos2special;
	public bool Movingtopos3;
	public bool Movingtopos4;
	public bool Movingtocenter;
	private int TPNumber;
	
	public AnimationClip TeleportAnimation;
	public float teleportanimspeed = 1;
	public float teleportdelay = 3;
	public Transform Teleport1;
	public Transform Teleport2;
	public Transform Teleport3;
	public Transform Teleport4;
	public Transform Center;
	public GameObject Teleporteffectprefab;
	
	public Transform PausePos;
	public GameObject Spliteffect;
	public AnimationClip Split;
	public float Splitspeed = 1;
	public float Splitspeed2 = -1;
	private int ActionNumber;
	
	public GameObject Sphere;
	public GameObject DieEffect;
	
	/// <summary>
	/// Counts CloneDefeated calls while split; FixedUpdate starts EnterBattle when it reaches 4.
	/// ExitBattle resets it to 0.
	/// </summary>
	private int ClonesDead = 3;
	
	public void  Start ()
	{
		Easy = true;
	}
	public  void  Easydiff (){
		Easy = true;
		Medium = false;
		Hard = false;
		
	}
	public  void  Mediumdiff (){
		Easy = false;
		Medium = true;
		Hard = false;
		
	}
	public  void  Harddiff (){
		Easy = false;
		Medium = false;
		Hard = true;
		
	}
	
	
	/// <summary>
	/// The wait for introduration (6 by default) also covers Introtext's textdelay (3), so the name
	/// texture shows for roughly the last 3 seconds. After that it is hidden, Bosstrigger gets
	/// Introover and the first teleport starts the action chain.
	/// </summary>
	public  IEnumerator  Intro (){
		audio.clip = bossmusic;
		audio.Play();
		
		animation.CrossFade (IntroAnimation.name, 0.1f);
		animation[IntroAnimation.name].speed = introanimspeed;
		StartCoroutine(Introtext());
		yield return StartCoroutine(WaitForSecondsOrTap(introduration));
		
		gameObject.SendMessage("Battlestart", 1);
		NoIntrotext();
		Bosstrigger.SendMessage("Introover",1);
		StartCoroutine(Teleportstart());
	}
	
	public  IEnumerator  Introtext (){ 
		yield return new WaitForSeconds(textdelay);
		Text = true;
	}
	
	/// <summary>
	/// Drives the clones while the boss is split. Each pass waits 1 second, sends the command for
	/// the current ActionNumber to the OtherZippergheists hierarchy, waits, increments ActionNumber
	/// and restarts itself. FixedUpdate wraps 4 back to 0, so the commands cycle 0, 1, 2, 3.
	/// ExitBattle seeds 1, so the first command is MoveReverse. The chain stops once Active is true
	/// again.
	/// </summary>
	public  IEnumerator  Chooseaction2 (){
		if(Active == false){
			if(Dying == false){
			
				yield return StartCoroutine(WaitForSecondsOrTap(1));
				if (ActionNumber == 0){
					OtherZippergheists.BroadcastMessage("Move");
					yield return StartCoroutine(WaitForSecondsOrTap(2));
				}
				if (ActionNumber == 1){
					OtherZippergheists.BroadcastMessage("MoveReverse");
					yield return StartCoroutine(WaitForSecondsOrTap(2));
				}
				if (ActionNumber == 2){
					// Random.Range with ints excludes the upper bound, so this is 1 or 2, an even
					// split between a plain attack and a shockwave.
					AttNumber = Random.Range(1, 3);
					if (AttNumber == 1){
						OtherZippergheists.BroadcastMessage("Attack");
						yield return StartCoroutine(WaitForSecondsOrTap(2));
					}
					if (AttNumber == 2){
						OtherZippergheists.BroadcastMessage("AttackShockwave");
						yield return StartCoroutine(WaitForSecondsOrTap(5));
					}
				}
				if (ActionNumber == 3){
					OtherZippergheists.BroadcastMessage("Move");
					yield return StartCoroutine(WaitForSecondsOrTap(2));
				}
				
							
				
				ActionNumber++;
				StartCoroutine(Chooseaction2());
			}
		}
	}
	
	/// <summary>
	/// Hub of the action loop. It resets the action locks, cross-fades to the right idle clip,
	/// waits 2 seconds and launches one action. If any guard fails here, this call starts nothing
	/// and the chain does not continue from it.
	/// </summary>
	public  IEnumerator  Chooseaction (){
		if(Active == true){
		if(Dying == false){
		if(Disabled == false){
		if(Specialattacking == false){
			Moving = false;
			Attacking = false;
			Teleporting = false;
			if (Vulnerable == false){
				animation.CrossFade(IdleAnimation.name, 0.5f);
				animation[IdleAnimation.name].speed = idleanimspeed;
			}
			if (Vulnerable == true){
				animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
				animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
			}
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			// Yields 1, 2 or 3: teleport, attack or move. Disabled is checked again because it may
			// have been set during the 2-second wait.
			ActionNumber = Random.Range(1, 4);
			if(Disabled == false){
		if (ActionNumber == 1){StartCoroutine(Teleportstart());}}
		if(Disabled == false){
		if (ActionNumber == 2){
		if(Hard == false){StartCoroutine(Attack());}
		if(Hard == true){StartCoroutine(Attackhard());}
			}}
		if (ActionNumber == 3){
		if(Disabled == false){StartCoroutine(Move());}}
			}}}}
	}
	
	/// <summary>
	/// Sends Activate to the GameObject's own components, idles 3 seconds, then raises one
	/// Movingto* flag. FixedUpdate moves the boss for 5 seconds before Movefalse clears all the
	/// flags and control returns to Chooseaction.
	/// </summary>
	public  IEnumerator  Move (){
		if(Disabled == false){
		if(Attacking == false){
		if(Teleporting == false){
		if(Dying == false){
			Moving = true;
			gameObject.SendMessage("Activate", 1);
			if (Vulnerable == false){
				animation.CrossFade(IdleAnimation.name, 0.5f);
				animation[IdleAnimation.name].speed = idleanimspeed;
			}
			if (Vulnerable == true){
				animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
				animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
			}
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			MoveNumber = Random.Range(1, 5);
			if (MoveNumber == 1){
				Movingtopos1 = true;
				yield return StartCoroutine(WaitForSecondsOrTap(5));
				Movefalse();
				StartCoroutine(Chooseaction());
				
			}
			if (MoveNumber == 2){
				Movingtopos2 = true;
				yield return StartCoroutine(WaitForSecondsOrTap(5));
				Movefalse();
				StartCoroutine(Chooseaction());
				
			}
			if (MoveNumber == 3){
				Movingtopos3 = true;
				yield return StartCoroutine(WaitForSecondsOrTap(5));
				Movefalse();
				StartCoroutine(Chooseaction());
				
			}
			if (MoveNumber == 4){
				Movingtopos4 = true;
				yield return StartCoroutine(WaitForSecondsOrTap(5));
				Movefalse();
				StartCoroutine(Chooseaction());
				
			}
			if (MoveNumber == 5){
				Movingtocenter = true;
				yield return StartCoroutine(WaitForSecondsOrTap(5));
				Movefalse();
				StartCoroutine(Chooseaction());
				
			}}}}}
	
	}
	/// <summary>
	/// Clears every movement flag except Movingtopos2special, which only the beam attacks set and
	/// clear.
	/// </summary>
	public  void  Movefalse (){
		Moving = false;
		Movingtopos1 = false;
		Movingtopos2 = false;
		Movingtopos3 = false;
		Movingtopos4 = false;
		Movingtocenter = false;
	}
	/// <summary>
	/// Colliders are off from the start of the teleport until the boss stands at its new point. The
	/// teleport effect is parented to Joint1 so it follows the boss. After teleportdelay a point is
	/// picked and the idle clip snaps in with a zero fade. A difficulty-based pause follows (6, 4
	/// or 2 seconds by default), with Teleporting still set, before Chooseaction runs.
	/// </summary>
	public  IEnumerator  Teleportstart (){
		if(Disabled == false){
		if(Moving == false){
		if(Attacking == false){
		if(Dying == false){
			Teleporting = true;
			gameObject.SendMessage("Disableallcolliders", 1);
			animation.CrossFade(TeleportAnimation.name, 0.5f);
			animation[TeleportAnimation.name].speed = teleportanimspeed;
			GameObject tpeffect = (GameObject) Instantiate(Teleporteffectprefab, gameObject.transform.position, Quaternion.identity);
			tpeffect.transform.parent = Joint1;
			yield return StartCoroutine(WaitForSecondsOrTap(teleportdelay));
			Instantiate(Spliteffect, Joint1.transform.position, Quaternion.identity);
			TPNumber = Random.Range(1, 4);
			if (TPNumber == 1){ gameObject.transform.position = Teleport1.transform.position;}
			if (TPNumber == 2){ gameObject.transform.position = Teleport2.transform.position;}
			if (TPNumber == 3){ gameObject.transform.position = Teleport3.transform.position;}
			if (TPNumber == 4){ gameObject.transform.position = Teleport4.transform.position;}
			gameObject.SendMessage("Enableallcolliders", 1);
			if (Vulnerable == false){
				animation.CrossFade(IdleAnimation.name, 0.0f);
				animation[IdleAnimation.name].speed = idleanimspeed;
			}
			if (Vulnerable == true){
				animation.CrossFade(IdleVulnerableAnimation.name, 0.0f);
				animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
			}
			Instantiate(Spliteffect, Joint1.transform.position, Quaternion.identity);
			if (Easy == true){
			yield return StartCoroutine(WaitForSecondsOrTap(attackdelayeasy));
			Teleporting = false;
			StartCoroutine(Chooseaction());
			}
			if (Medium == true){
			yield return StartCoroutine(WaitForSecondsOrTap(attackdelaymedium));
			Teleporting = false;
			StartCoroutine(Chooseaction());
			}
			if (Hard == true){
			yield return StartCoroutine(WaitForSecondsOrTap(attackdelayhard));
			Teleporting = false;
			StartCoroutine(Chooseaction());
			}
			
		
		}}}}
	}
	
	
	
	/// <summary>
	/// Spawns the attack effect, then one of three outcomes: a scareface, the second scareface, or
	/// a healmeat. Healmeat covers AttNumber 3 and 4, so it comes up 2 times in 5. After 2 seconds
	/// control returns to Chooseaction. This coroutine keeps running only to destroy the spawned
	/// objects 10 or 15 seconds later.
	/// </summary>
	public  IEnumerator  Attack (){
		if(Disabled == false){
		if(Moving == false){
		if(Teleporting == false){
		if(Dying == false){
			Attacking = true;
			gameObject.SendMessage("Disable", 1);
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeed;
			GameObject atteffect = (GameObject) Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			AttNumber = Random.Range(1, 6);
			if (AttNumber == 1){
				GameObject clone = (GameObject) Instantiate(Scarefaceprefab, gameObject.transform.position, Quaternion.identity);
				clone.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(2));
				
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				// A plain WaitForSeconds, not the tappable wait, so tappedWaitForSecondsOrTap does
				// not shorten how long the spawned objects live.
				yield return new WaitForSeconds(10);
				Destroy(clone);
				Destroy(atteffect);
				
			}
		 if (AttNumber == 2){
				GameObject clone2 = (GameObject) Instantiate(Scarefaceprefab2, gameObject.transform.position, Quaternion.identity);
				clone2.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(2));
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				yield return new WaitForSeconds(10);
				Destroy(clone2);
				Destroy(atteffect);
				
			}
		
		 if (AttNumber == 3 || AttNumber == 4){
				GameObject meatclone = (GameObject) Instantiate(Healmeatprefab, gameObject.transform.position, Quaternion.identity);
				meatclone.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(2));
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				yield return new WaitForSeconds(15);
				Destroy(meatclone);
				Destroy(atteffect);
				
			}
		
		// Beam attack: glide toward Teleport3 for 3.5 seconds, reveal the eye, and after 2 more
		// seconds attach a beam to Eyespawn so it moves with the boss. After 3 seconds the beam
		// sweeps toward Teleport2 for 6 seconds and is then destroyed. Specialattacking keeps
		// Chooseaction out for the whole sequence.
		if (AttNumber == 5){
			Movefalse();
			Specialattacking = true;
			Movingtopos3 = true;
			yield return StartCoroutine(WaitForSecondsOrTap(3.5f));
			animation.CrossFade(EyerevealAnimation.name, 0.5f);
			animation[EyerevealAnimation.name].speed = eyerevealanimspeed;
			Movingtopos3 = false;
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
			animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
			GameObject Beam = (GameObject) Instantiate(Beamprefab, Eyespawn.transform.position, Quaternion.identity);
			Beam.transform.parent = Eyespawn;
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			Movingtopos2special = true;
			yield return StartCoroutine(WaitForSecondsOrTap(6));
				Movingtopos2special = false;
			Destroy(Beam);
			Specialattacking = false;
			Attacking = false;
			gameObject.SendMessage("Activate", 1);
			StartCoroutine(Chooseaction());
		}
	}}}}

	
	}
	
	/// <summary>
	/// Hard-mode Attack. The scareface outcomes spawn both prefabs 1.5 seconds apart, in opposite
	/// order for AttNumber 1 and 2. Healmeat drops to 1 chance in 5, and the beam attack rises to 2
	/// in 5.
	/// </summary>
	public  IEnumerator  Attackhard (){
		if(Disabled == false){
		if(Moving == false){
		if(Teleporting == false){
		if(Dying == false){
			Attacking = true;
			gameObject.SendMessage("Disable", 1);
			animation.CrossFade(AttackAnimation.name, 0.5f);
			animation[AttackAnimation.name].speed = attackanimspeedhard;
			GameObject atteffect = (GameObject) Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
			AttNumber = Random.Range(1, 6);
			if (AttNumber == 1){
				GameObject clone = (GameObject) Instantiate(Scarefaceprefab, gameObject.transform.position, Quaternion.identity);
				clone.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
				GameObject clone2 = (GameObject) Instantiate(Scarefaceprefab2, gameObject.transform.position, Quaternion.identity);
				clone2.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				yield return new WaitForSeconds(15);
				Destroy(clone);
				Destroy(clone2);
				Destroy(atteffect);
				
			}
		 if (AttNumber == 2){
				GameObject clone3 = (GameObject) Instantiate(Scarefaceprefab2, gameObject.transform.position, Quaternion.identity);
				clone3.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
				GameObject clone4 = (GameObject) Instantiate(Scarefaceprefab, gameObject.transform.position, Quaternion.identity);
				clone4.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				yield return new WaitForSeconds(15);
				Destroy(clone3);
				Destroy(clone4);
				Destroy(atteffect);
				
			}
		 if (AttNumber == 3){
				GameObject meatclone = (GameObject) Instantiate(Healmeatprefab, gameObject.transform.position, Quaternion.identity);
				meatclone.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
				
				Attacking = false;
				gameObject.SendMessage("Activate", 1);
				StartCoroutine(Chooseaction());
				yield return new WaitForSeconds(15);
				Destroy(meatclone);
				Destroy(atteffect);
				
			}
				
		if (AttNumber == 4 || AttNumber == 5){
			Movefalse();
			Specialattacking = true;
			Movingtopos3 = true;
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			animation.CrossFade(EyerevealAnimation.name, 0.5f);
			animation[EyerevealAnimation.name].speed = eyerevealanimspeed;
			Movingtopos3 = false;
			yield return StartCoroutine(WaitForSecondsOrTap(2));
			GameObject Beam = (GameObject) Instantiate(Beamprefab, Eyespawn.transform.position, Quaternion.identity);
			Beam.transform.parent = Eyespawn;
			animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
			animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			Movingtopos2special = true;
			yield return StartCoroutine(WaitForSecondsOrTap(6));
			 Movingtopos2special = false;
			
			
			Attacking = false;
			Specialattacking = false;
			gameObject.SendMessage("Activate", 1);
			StartCoroutine(Chooseaction());
			// Here the beam outlives the attack: Chooseaction is already running, and the beam is
			// destroyed 8 seconds later on an untappable timer.
			yield return new WaitForSeconds(8);
			Destroy(Beam);

		}
	}}}}

	
	}
	
	public void  NoIntrotext(){
		Text = false;
	}
	
	/// <summary>
	/// Moves to Center, plays Split forward and tells the OtherZippergheists hierarchy to
	/// EnterBattle. It then parks itself: Active false makes FixedUpdate hold it at PausePos, and
	/// Disabled stops Chooseaction from acting. Chooseaction2 takes over from there.
	/// </summary>
	public  IEnumerator  ExitBattle (){
		if(Dying == false){
			Movefalse();
			Movingtocenter = true;
			yield return StartCoroutine(WaitForSecondsOrTap(1.5f));
			animation.CrossFade(Split.name, 0.5f);
			animation[Split.name].speed = Splitspeed;
			yield return StartCoroutine(WaitForSecondsOrTap(3));
			OtherZippergheists.BroadcastMessage("EnterBattle");
			Instantiate(Spliteffect, gameObject.transform.position, Quaternion.identity);
			Active = false;
			Movefalse();
			Disabled = true;
			gameObject.SendMessage("Enableallcolliders", 1);
			ClonesDead = 0;
			ActionNumber = 1;
			StartCoroutine(Chooseaction2());
		}
	}
	/// <summary>
	/// Started from FixedUpdate when ClonesDead reaches 4 while Active is false. Resetting
	/// ClonesDead before the first yield keeps the next FixedUpdate step from starting a second
	/// EnterBattle.
	/// </summary>
	public  IEnumerator  EnterBattle (){
		ClonesDead = 0;
		gameObject.SendMessage("Disableallcolliders", 1);
		yield return StartCoroutine(WaitForSecondsOrTap(2));
		Instantiate(Spliteffect, Teleport1.transform.position, Quaternion.identity);
		Instantiate(Spliteffect, Teleport2.transform.position, Quaternion.identity);
		Instantiate(Spliteffect, Teleport3.transform.position, Quaternion.identity);
		Instantiate(Spliteffect, Teleport4.transform.position, Quaternion.identity);
		// Broadcasts Merge to the OtherZippergheists hierarchy, with split effects at all four
		// teleport points and, 3 seconds later, at Center.
		OtherZippergheists.BroadcastMessage("Merge");
		yield return StartCoroutine(WaitForSecondsOrTap(3));
		Instantiate(Spliteffect, Center.transform.position, Quaternion.identity);
		// Active goes true before the 2-second wait. That ends the Chooseaction2 chain, which
		// checks Active, and frees FixedUpdate from pinning the boss to PausePos.
		Active = true;
		animation.CrossFade(Split.name, 0.5f);
		// Starting at the clip's end with Splitspeed2 (-1 by default) plays Split backwards,
		// reversing the split pose from ExitBattle.
		animation[Split.name].time = animation[Split.name].length;
		animation[Split.name].speed = Splitspeed2;
		gameObject.transform.position = Center.transform.position;
		Disabled = false;
		yield return StartCoroutine(WaitForSecondsOrTap(2));
		gameObject.SendMessage("Enableallcolliders", 1);
		StartCoroutine(Chooseaction());
	}
	
	public  void  CloneDefeated (){
		ClonesDead++;
	}
	
	
	/// <summary>
	/// Sends HurtNow to Bosstrigger, sets Disabled and ends every pending tappable wait, so the
	/// running coroutines move on at once. Their next Chooseaction then finds Disabled set and
	/// picks no action. FixedUpdate also stops lerping while Disabled is true.
	/// </summary>
	public  void  DisableAI (){
		Bosstrigger.SendMessage("HurtNow");
		Disabled = true;
		tappedWaitForSecondsOrTap();
		
	}
	public  void  EnableAI (){
		Disabled = false;
	}
	
	/// <summary>
	/// Sets Dying, which FixedUpdate turns into a forced death clip and a music fade. After 10
	/// seconds it spawns DieEffect and Sphere at Joint1, and 3 seconds later sends Battleover to
	/// Bosstrigger.
	/// </summary>
	public  IEnumerator  Dyinghere (){
		Dying = true;
		yield return new WaitForSeconds(10);
		Instantiate(DieEffect, Joint1.transform.position, Quaternion.identity);
		Instantiate(Sphere, Joint1.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(3);
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	public  void  IsVulnerable (){
		Vulnerable = true;
	}
	/// <summary>
	/// Plays the eye reveal clip only on the first call after IsNotVulnerable; repeat calls are
	/// ignored while Vulnlock is set.
	/// </summary>
	public  void  Becomesvulnerable (){
		if(Vulnlock == false){
		Vulnlock = true;	
		animation.CrossFade(EyerevealAnimation.name, 0.5f);
		animation[EyerevealAnimation.name].speed = eyerevealanimspeed;
		}
	}
	
	public  void  IsNotVulnerable (){
		Vulnerable = false;
		Vulnlock = false;
	}
	

	
	/// <summary>
	/// Time.deltaTime here is the fixed step, so with a 0.02 step each Lerp covers Movespeed × 0.02
	/// of the remaining distance. With Movespeed 1 that is 2%, giving an easing-out glide that
	/// slows as it nears the target.
	/// </summary>
	public  void  FixedUpdate (){
		// Volume is pushed from MusicVolume every step, so the death fade below takes effect on
		// the next step.
		audio.volume = MusicVolume;
		// Only Chooseaction2's counting reaches 4; Chooseaction assigns 1 to 3 directly. This wrap
		// keeps the clone commands cycling.
		if(ActionNumber == 4){ ActionNumber = 0;}
		if(Dying == true){
			// At 0.1 per second the default volume of 1 reaches 0 after 10 seconds, the same time
			// Dyinghere waits before its effects.
			MusicVolume -= 0.1f*Time.deltaTime;
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		// Easy and Medium share Movespeed. The beam sweep toward Teleport2 uses a fixed factor of
		// 1 here and 2 in Hard, independent of Movespeed.
		if(Easy == true || Medium == true){
			if(Movingtopos1 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport1.position,Time.deltaTime*Movespeed);
					}
				}
			}
			if(Movingtopos2 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport2.position,Time.deltaTime*Movespeed);
					}
				}
			}
			if(Movingtopos2special == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport2.position,Time.deltaTime*1);
					}
				}
			}
			if(Movingtopos3 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport3.position,Time.deltaTime*Movespeed);
					}
				}
			}
			if(Movingtopos4 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport4.position,Time.deltaTime*Movespeed);
					}
				}
			}
			if(Movingtocenter == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Center.position,Time.deltaTime*Movespeed);
					}
				}
			}
		}
		if(Hard == true){
			if(Movingtopos1 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport1.position,Time.deltaTime*Movespeedhard);
					}
				}
			}
			if(Movingtopos2 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport2.position,Time.deltaTime*Movespeedhard);
					}
				}
			}
			if(Movingtopos2special == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport2.position,Time.deltaTime*2);
					}
				}
			}
			if(Movingtopos3 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport3.position,Time.deltaTime*Movespeedhard);
					}
				}
			}
			if(Movingtopos4 == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Teleport4.position,Time.deltaTime*Movespeedhard);
					}
				}
			}
			if(Movingtocenter == true){
				if(Disabled == false){
					if(Dying == false){
						transform.position = Vector3.Lerp(transform.position,Center.position,Time.deltaTime*Movespeedhard);
					}
				}
			}
		}
		// While split, the position is overwritten each step after any lerp, holding the boss at
		// PausePos.
		if(Active == false){
			transform.position = PausePos.position;
			if (ClonesDead == 4){StartCoroutine(EnterBattle());}
		}
	
	}
	
		
	
	/// <summary>
	/// The name texture is drawn at fixed pixel offset (600, 600), sized to a third of the screen
	/// width and height divided by 2.5. On 1920×1080 that is 640×432.
	/// </summary>
	public void  OnGUI (){
		if(Text == true){GUI.DrawTexture(new Rect(600,600,Screen.width/3,Screen.height/2.5f),BossName);}
	}
	
	/// <summary>
	/// Generation counter for WaitForSecondsOrTap; every increment invalidates the snapshot held by
	/// each wait in progress.
	/// </summary>
	int WaitTaps;
	public void tappedWaitForSecondsOrTap() { WaitTaps++; }
	
	/// <summary>
	/// Each wait keeps its own countdown, and tappedWaitForSecondsOrTap ends every pending wait on
	/// the next frame.
	/// </summary>
	public IEnumerator WaitForSecondsOrTap(float seconds)
	{
		float remaining = seconds;
		// Each wait keeps the counter value from its start; any later tappedWaitForSecondsOrTap
		// call makes the loop test fail.
		int taps = WaitTaps;
		while (remaining > 0 && taps == WaitTaps) {
			// Subtracts elapsed frame time. With seconds of zero or less the loop never runs and
			// the wait ends without yielding.
			remaining -= Time.deltaTime;
			yield return null;
		}
	}
}
