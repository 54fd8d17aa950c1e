/*
 * Tracks an enemy's health and runs its hurt and death sequences, either for a whole enemy or for
 * a part (PartofEnemy) that reports to Mainenemy. Hits come from triggers tagged PlayerAttack or
 * Projectile and from the Hit message. Update starts Die once Health drops below 1. Die shuts off
 * the collider and damage areas, waits Destroydelay and sets DeadEnemy. Update then destroys a
 * whole enemy, or for a part spawns PSDeath and sends Youaredead.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class KillEnemy : MonoBehaviour {

	public bool PartofEnemy;
	
	public bool HasToDisableAScript;
	
	public bool InvincibleToPlayer;
	
	public bool KillAfterTime;
	public float KillTimer;
	
	public bool Facechange;
	public bool FacechangeOndeath;
	public Transform Eye1;
	public Transform Eye2;
	
	public bool Deathlock;
	
	
	public bool DeadEnemy;
	
	private bool partDeathHandled;
	
	//Enemy part
	
	
	
	public Transform Mainenemy;
	public Transform Mainenemybone;
	
	public Transform AI;
	
	public bool Damagelock;
	
	public Transform Damagearea;
	
	public bool CreatenewDamagearea;
	public Transform NewDamagearea;
	
	public Transform Block;
	
	public bool SmoothIdle;
	public AnimationClip SmoothIdleanimation;
	
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed =1;
	
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed =1;
	public float Damagedelay =1;
	public float DamagedelayExtra =1;
	
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed =1;
	public float Destroydelay =1;
	
	public GameObject PSDeath;
	
	public bool UsesPhysics;
	
	public bool UsesPhysicsMovement;
	
	/// <summary>
	/// Each accepted hit lowers this by one, and Update starts Die at 0 or below.
	/// </summary>
	public int Health =1;
	public virtual void Start (){
		Block.SendMessage("Activate", 1,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// There are three independent branches: a player attack on a whole enemy, a player attack on a
	/// part, and a projectile, which ignores InvincibleToPlayer and PartofEnemy.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter ( Collider other   ){
		if(other.tag=="PlayerAttack" && PartofEnemy==false){   
			if(Damagelock == false){
				if(InvincibleToPlayer == false){
					Damagelock = true;
					other.gameObject.SendMessage("Bounce", 1,SendMessageOptions.DontRequireReceiver);
					other.gameObject.SendMessage("EarnDatHealScore", 1,SendMessageOptions.DontRequireReceiver);
					
					
					if(HasToDisableAScript ==  true && AI != null){
						AI.SendMessage("Disablefunction",1,SendMessageOptions.DontRequireReceiver);
					}
					
					// Idle_damage starts before the decrement, and a coroutine runs up to its
					// first yield at once, so its first Health check sees the old value. At Health
					// 1 the damage animation still plays; then Health reaches 0 and Update starts
					// Die.
					StartCoroutine(Idle_damage());
					Health--;
					
					if(Facechange==true){
						Eye1.SendMessage("ChangeMat", 1);
						Eye2.SendMessage("ChangeMat", 1);
					}
					
					if(CreatenewDamagearea==true){
						
						// The new damage area opens 0.5 s after the hit, and Idle_damage disables
						// it again after Damagedelay plus DamagedelayExtra if the enemy survives.
						yield return new WaitForSeconds(0.5f);
						
						NewDamagearea.SendMessage("Activate", 1);
						
					}
				}
				
			}
		}
		
		
		// A part does not start Idle_damage; it asks Mainenemy to play Damageanim and runs the
		// unlock, AI re-enable and eye restore steps inline.
		if(other.tag == "PlayerAttack" && PartofEnemy==true){
			if(Damagelock == false){
				if(InvincibleToPlayer == false){
					Damagelock = true;
					
					
					if(HasToDisableAScript ==  true && AI != null){	
						AI.SendMessage("Disablefunction",1);
					}
					
					Mainenemy.SendMessage("Damageanim", 1);
					
					Health--;
					
					other.gameObject.SendMessage("Bounce", 1,SendMessageOptions.DontRequireReceiver);
					other.gameObject.SendMessage("EarnDatHealScore", 1,SendMessageOptions.DontRequireReceiver);
					
					yield return new WaitForSeconds(Damagedelay);
					
					Damagelock = false;
					
					if(HasToDisableAScript == true && AI != null){
						
						if(Health > 0){
							AI.SendMessage("Enablefunction",1,SendMessageOptions.DontRequireReceiver);
						}
					}
					
					
					
					yield return new WaitForSeconds(DamagedelayExtra);
					
					if(CreatenewDamagearea ==  true){
						if(Health > 0){
							NewDamagearea.SendMessage("Disable", 1);
						}
					}
					
					if(Facechange==true){
						Eye1.SendMessage("ChangeMatback", 1);
						Eye2.SendMessage("ChangeMatback", 1);
					}
				}
			}
		}
		
		if(other.tag=="Projectile"){   
			if(Damagelock == false){
				StartCoroutine(Idle_damage());
				Health--;
				
				if(CreatenewDamagearea==true){
					
					yield return new WaitForSeconds(0.5f);
					
					NewDamagearea.SendMessage("Activate", 1);
					
				}
				
				if(Facechange==true){
					Eye1.SendMessage("ChangeMat", 1);
					Eye2.SendMessage("ChangeMat", 1);
				}
			}
		}
	}

	public virtual void Update (){
		
		if(DeadEnemy == true && PartofEnemy == false){	
			if(Mainenemybone != null){
			
			// The death effect spawns at Mainenemybone's position and is skipped when no bone is
			// set; the object is destroyed either way.
			GameObject instanceDeath = Instantiate(PSDeath, Mainenemybone.transform.position, Quaternion.identity) as GameObject;
			}
			Destroy(gameObject);
		}
		// A part is not destroyed itself, so this sends Youaredead and spawns the effect once
		// after DeadEnemy becomes true.
		if(DeadEnemy == true && PartofEnemy == true && !partDeathHandled){	
			if(Mainenemybone != null){
			GameObject instanceDeath2 = Instantiate(PSDeath, Mainenemybone.transform.position, Quaternion.identity) as GameObject;
			}	
			if( Mainenemy != null){
				Mainenemy.SendMessage("Youaredead", 1,SendMessageOptions.DontRequireReceiver);
			}
			partDeathHandled = true;
		}
		
		if(Health < 1){
			StartCoroutine(Die());
		}
		
		// KillTimer falls by one per second, and once it is below 1 Kill zeroes Health, so a
		// KillTimer of 5 ends the enemy about 4 s after counting starts.
		if(KillAfterTime == true){
			KillTimer -= 1 * Time.deltaTime;
		}
		
		if(!(KillTimer >= 1) && KillAfterTime == true){
			Kill();
		}
	}
	
	public virtual void Idle (){
		animation.CrossFade(Idleanimation.name, 0.5f);
		animation[Idleanimation.name].speed = IdleAnimSpeed;
	}
	
	/// <summary>
	/// With Damagedelay 1 and DamagedelayExtra 1, the damage animation plays at once. At 1 s
	/// Damagelock clears, the smooth idle plays and the AI is re-enabled. At 2 s the plain idle
	/// plays, the new damage area shuts and the eyes are restored. The later steps check Health
	/// again, so a death during a wait skips the idle, AI and damage-area steps.
	/// </summary>
	public virtual System.Collections.IEnumerator Idle_damage (){
		if(Deathlock == false){
			if(Health > 0){
				if(PartofEnemy == false){
					
					animation.CrossFade(Damageanimation.name, 0.5f);
					animation[Damageanimation.name].speed = DamageAnimSpeed;	
				}
				if(PartofEnemy == true){
					if(Health > 0){
						Mainenemy.SendMessage("Damageanim", 1);
					}
				}	
				
				yield return new WaitForSeconds(Damagedelay);
				Damagelock = false;
				
				if(PartofEnemy == false){
					if(Health > 0){
						animation.CrossFade(SmoothIdleanimation.name, 0.3f);
						animation[SmoothIdleanimation.name].speed = IdleAnimSpeed;
					}
				}
				
				if(HasToDisableAScript == true && AI != null){
					
					if(Health > 0){
						AI.SendMessage("Enablefunction",1,SendMessageOptions.DontRequireReceiver);
					}
				}
				
				
				yield return new WaitForSeconds(DamagedelayExtra);
				
				if(PartofEnemy == false){
					if(Health > 0){
						animation.CrossFade(Idleanimation.name, 0.5f);
						animation[Idleanimation.name].speed = IdleAnimSpeed;
					}
				}
				
				if(CreatenewDamagearea ==  true){
					if(Health > 0){
						NewDamagearea.SendMessage("Disable", 1);
					}
				}
				
				
				if(Facechange==true){
					Eye1.SendMessage("ChangeMatback", 1);
					Eye2.SendMessage("ChangeMatback", 1);
				}
			}
		}
	}
	
	/// <summary>
	/// DeleteAI is sent before the PartofEnemy branch, so it reaches the AI for whole enemies and
	/// parts alike.
	/// </summary>
	public virtual System.Collections.IEnumerator Die (){
		if(HasToDisableAScript ==  true && AI != null){	
			AI.SendMessage("DeleteAI",1,SendMessageOptions.DontRequireReceiver);
		}
		
		if(PartofEnemy == false){
			if(Deathlock == false){
				if(UsesPhysics==true){
					rigidbody.isKinematic = true;
					
					if(UsesPhysicsMovement==true){
						gameObject.SendMessage("DisablePhysMovement", 1, SendMessageOptions.DontRequireReceiver);
					}
					
				}
				
				if(CreatenewDamagearea ==  true){
					NewDamagearea.SendMessage("Disable", 1, SendMessageOptions.DontRequireReceiver);
				}
				if(FacechangeOndeath ==  true){
					Eye1.SendMessage("ChangeMat2", 1, SendMessageOptions.DontRequireReceiver);
					Eye2.SendMessage("ChangeMat2", 1, SendMessageOptions.DontRequireReceiver);
				}
				collider.enabled = false;
				Damagearea.SendMessage("Disable", 1, SendMessageOptions.DontRequireReceiver);
				Block.SendMessage("Disable", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(Deathanimation.name, 0.5f);
				animation[Deathanimation.name].speed = DeathAnimSpeed;
				
				yield return new WaitForSeconds(Destroydelay);
				
				// DeadEnemy is set only after Destroydelay, so the death animation plays before
				// Update acts on it.
				DeadEnemy = true;
			}
		}
		if(PartofEnemy == true){
			if(Deathlock == false){
				
				// A part plays no animation of its own; it disables its collider and areas and
				// asks Mainenemy to play Deathanim.
				collider.enabled = false;
				if(UsesPhysics==true){
					Mainenemy.SendMessage("Kinematic", 1,SendMessageOptions.DontRequireReceiver);
				}
				
				Damagearea.SendMessage("Disable", 1, SendMessageOptions.DontRequireReceiver);
				Block.SendMessage("Disable", 1, SendMessageOptions.DontRequireReceiver);
				
				Mainenemy.SendMessage("Deathanim",1, SendMessageOptions.DontRequireReceiver);
				
				
				
				yield return new WaitForSeconds(Destroydelay);
				
				DeadEnemy = true;
			}
		}
	}
	
	/// <summary>
	/// This is the message entry for damage. With Health 1 the hit is lethal, so Die starts with no
	/// decrement; with Health 3 Health becomes 2 and Idle_damage plays.
	/// </summary>
	public virtual System.Collections.IEnumerator Hit (){
		if(Damagelock == false){
			if(Health < 2){
				StartCoroutine(Die());
			}
		}
		
		if(Damagelock == false){
			if(Health > 1){
				Damagelock = true;
				StartCoroutine(Idle_damage());
				Health--;
				
				if(Facechange==true){
					Eye1.SendMessage("ChangeMat", 1,SendMessageOptions.DontRequireReceiver);
					Eye2.SendMessage("ChangeMat", 1,SendMessageOptions.DontRequireReceiver);
				}
				
				if(CreatenewDamagearea==true){
					
					yield return new WaitForSeconds(0.5f);
					
					NewDamagearea.SendMessage("Activate", 1,SendMessageOptions.DontRequireReceiver);
					
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Zeroing Health lets the next Update start Die through the usual path.
	/// </summary>
	public virtual void Kill (){
		Health = 0;
	}
	
	/// <summary>
	/// Disable and Activate only toggle this collider, which turns trigger hits off and on.
	/// </summary>
	public virtual void Disable (){
		collider.enabled = false;
	}
	
	public virtual void Activate (){
		collider.enabled = true;
	}
	
}
