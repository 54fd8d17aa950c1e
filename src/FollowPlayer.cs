/*
 * Steers an object toward a target Transform, usually a Player that enters its trigger. The
 * trigger callbacks choose the target and switch Following on or off. FixedUpdate then turns the
 * object toward the target and moves it, through the Rigidbody when HasRigidBody is set and by
 * writing the Transform otherwise. GoForwards switches from homing on the target to driving along
 * the object's own forward axis.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class FollowPlayer : MonoBehaviour {
	
	public bool HasRigidBody;
	public Transform Target;
	public bool Following;
	public float FollowSpeed = 2;
	public bool Enabled = true;
	public float damping = 6.0f;
	public bool GoForwards;
	public bool AlwaysGoForwards;
	public bool CanLoseTarget;
	public bool OnlyTargetAtSpawn;
	
	/// <summary>
	/// Clearing Enabled stops steering and trigger targeting, and turning the collider off stops
	/// trigger callbacks until Enablefunction restores both.
	/// </summary>
	public virtual void Disablefunction (){
		Enabled = false;
		collider.enabled = false;
	}
	
	public virtual void Enablefunction (){
		Enabled = true;
		collider.enabled = true;
	}
	
	public virtual void SetTarget ( Transform NewTarget   ){
		Target = NewTarget;
		Following = true;
	}
	
	/// <summary>
	/// Entering only records the target; following begins in OnTriggerStay.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider other   ){
		if(OnlyTargetAtSpawn==false && other.tag == "Player" && Enabled == true){
			Target = other.transform;
		}
		
	}
	
	public virtual System.Collections.IEnumerator OnTriggerStay ( Collider other   ){
		if(OnlyTargetAtSpawn==false && other.tag == "Player" && Enabled == true){
			Following = true;
			if(OnlyTargetAtSpawn==true){
				yield return new WaitForSeconds(0.1f);
				Enabled=false;
			}
		}
	}
	
	/// <summary>
	/// With CanLoseTarget set, leaving stops following but keeps the player as Target, so a later
	/// stay resumes toward it.
	/// </summary>
	public virtual void OnTriggerExit ( Collider other   ){
		if(OnlyTargetAtSpawn==false){
			if(CanLoseTarget==true){
				if(other.tag == "Player" && Enabled == true){
					Target = other.transform;
					Following = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Target is read whenever Following and Enabled are both true, so it must be assigned first,
	/// by SetTarget or OnTriggerEnter.
	/// </summary>
	public virtual void FixedUpdate (){
		if(HasRigidBody ==true){
			if(Following == true && Enabled == true){
				if(GoForwards==false){
					transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime);
					
					var rotation = Quaternion.LookRotation(Target.position - transform.position);
					// The Slerp factor is the share of the remaining turn closed per step: with
					// damping 6 and a 0.02 s fixed step, 0.12 of the angle is closed each time.
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
			}
			if(Following == true && Enabled == true){
				if(GoForwards==true){
					var rotation1 = Quaternion.LookRotation(Target.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation1, Time.deltaTime * damping);
				}
			}
			
			// Forward drive here ignores Enabled, and with AlwaysGoForwards it ignores Following
			// too.
			if(GoForwards==true){
				if(AlwaysGoForwards==true){
					
					transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime);
				}
				if(AlwaysGoForwards==false){
					if(Following==true){
						transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime);
					}
				}
			}
		}
		
		if(HasRigidBody ==false){
			if(Following == true && Enabled == true){
				if(GoForwards==false){
					// MoveTowards caps each step at FollowSpeed * deltaTime and stops on the
					// target instead of passing it; FollowSpeed 2 at a 0.02 s step moves 0.04
					// units.
					transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * FollowSpeed);
					
					var rotation = Quaternion.LookRotation(Target.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
			}
			if(Following == true && Enabled == true){
				if(GoForwards==true){
					var rotation1 = Quaternion.LookRotation(Target.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation1, Time.deltaTime * damping);
				}
			}
			
			if(GoForwards==true){
				if(AlwaysGoForwards==true){
					
					transform.Translate(Vector3.forward * FollowSpeed * Time.deltaTime);
				}
				if(AlwaysGoForwards==false){
					if(Following==true){
						transform.Translate(Vector3.forward * FollowSpeed * Time.deltaTime);
					}
				}
			}
		}
	}
	
}
