/*
 * Animates a slime that hangs from a ceiling until Fall drops it under gravity. FixedUpdate picks
 * the hanging or landed animation from Roofed and a downward raycast, and Enabled, toggled by the
 * message handlers, pauses that choice.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class SlimeAI : MonoBehaviour {
	
	public Transform TheSlime;
	
	public AnimationClip roofedanim;
	public float roofedspeed=1;
	public AnimationClip dropanim;
	public float dropspeed=1;
	public AnimationClip airanim;
	public float airspeed=1;
	public AnimationClip groundedanim;
	public float groundedspeed=1;
	
	public bool Roofed = true;
	
	public float distToGround;
	
	public bool Enabled = true;
	
	/// <summary>
	/// The drop animation plays for 0.5 s before the rigidbody turns dynamic with gravity, so the
	/// slime starts falling only after that.
	/// </summary>
	public virtual System.Collections.IEnumerator Fall (){
		
		Roofed = false;
		animation.CrossFade(dropanim.name, 0.3f);
		animation[dropanim.name].speed = dropspeed;
		yield return new WaitForSeconds(0.5f);
		
		rigidbody.isKinematic = false;
		rigidbody.useGravity=true;
		
	}
	
	/// <summary>
	/// The ray reaches distToGround + 0.1 down from the transform position: a collider 1 unit tall
	/// gives extents.y 0.5 and a 0.6 ray.
	/// </summary>
	public virtual bool  IsGrounded (){
		return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
	}
	
	public virtual void FixedUpdate (){
		// This is refreshed every physics step, so the ray length follows the collider's current
		// size.
		distToGround = collider.bounds.extents.y;
		if(Roofed == true && Enabled== true){
			if(IsGrounded() ==  false){
				animation.CrossFade(roofedanim.name, 0.1f);
				animation[roofedanim.name].speed = roofedspeed;
				
			}
		}
		
		if(Roofed == false && Enabled== true){
			if(IsGrounded() ==  true){
				animation.CrossFade(groundedanim.name, 0.1f);
				animation[groundedanim.name].speed = groundedspeed;
				
			}
		}
	}
	
	public virtual void Disablefunction (){
		Enabled = false;
	}
	
	public virtual void Enablefunction (){
		Enabled = true;
	}
	
	
}
