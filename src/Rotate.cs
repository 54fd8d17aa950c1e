/*
 * Spins the object every physics step. Without RigidBody, it rotates the transform about the Z
 * axis at SpinSpeed degrees per second; with RigidBody, it calls MoveRotation using per-second
 * Euler velocities.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {

	public bool RigidBody;
	bool Spinning = true;
	public float SpinSpeed = 1;
	public bool SpinToRight;
	public bool SpinToLeft;

	public Vector3 eulerAngleVelocityR = new Vector3 (20,0,0);
	public Vector3 eulerAngleVelocityL = new Vector3 (20,0,0);


	public virtual void Start () {
	
	}
	
	
	public virtual void FixedUpdate () {
		if(Spinning == true){
			if(!RigidBody){
				if(SpinToRight == true){
					transform.Rotate (Vector3.back * SpinSpeed * Time.deltaTime);
				}
				if(SpinToLeft == true){
					transform.Rotate (Vector3.forward * SpinSpeed * Time.deltaTime);
				}
			}
			if(RigidBody){
				if(SpinToRight == true){
	 				// Scaling the per-second angles by deltaTime gives this step's turn; for
	 				// example, (20,0,0) at a 0.02 s step turns 0.4 degrees about X.
	 				Quaternion deltaRotationR = Quaternion.Euler(eulerAngleVelocityR * Time.deltaTime);
	 				rigidbody.MoveRotation(rigidbody.rotation * deltaRotationR);
	  			}
				if(SpinToLeft == true){
	 				Quaternion deltaRotationL = Quaternion.Euler(eulerAngleVelocityL * Time.deltaTime);
	 				rigidbody.MoveRotation(rigidbody.rotation * deltaRotationL);
	  			}
			}
		}
	}
}
