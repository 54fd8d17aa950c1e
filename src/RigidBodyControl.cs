/*
 * Switches the Rigidbody's gravity and kinematic state on request; while flagged as in water, it
 * turns gravity off each physics step and holds a fixed upward velocity.
 */
using UnityEngine;

[System.Serializable]
public class RigidBodyControl : MonoBehaviour {

	public float Mass;
	public bool Water;
	float WaterHitForce;
	public float FloatValue = 20;
	public bool Floating = true;
	
	
	public virtual void Start () {
		Mass = rigidbody.mass;
		// This upward force is applied only once, on the first InWater call, and is twenty times
		// the mass.
		WaterHitForce = Mass * 20;
	}
	
	public virtual void Gravity(){
		rigidbody.useGravity = true;
	}
	
	public virtual void NoGravity(){
	
		rigidbody.useGravity = false;
		
	}
	
	public virtual void Kinematic(){
	
		rigidbody.isKinematic = true;
	
	}

	public virtual void NotKinematic(){
	
		rigidbody.isKinematic = false;
	
	}
	
	public virtual void InWater(){
	
		if(!Water){
			Water = true;
			rigidbody.AddForce (0,WaterHitForce,0);
		}
	}
	
	public virtual void NotInWater(){
	
		// Restores the gravity that FixedUpdate turned off while in water.
		Water = false;
		Gravity ();
	
	}
	
	public virtual void FixedUpdate(){
		if(Water == true){
			NoGravity ();
			if(Floating == true){
				rigidbody.velocity = new Vector3 (0,FloatValue,0);
			}
		}
	
	}
}
