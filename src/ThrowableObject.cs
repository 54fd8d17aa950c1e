using UnityEngine;

public class ThrowableObject : MonoBehaviour

{//apply this script to the object you would like to throw
	
	public float UpSpeed = 0;
	public float SideSpeed = 0;
	
	public float UpSpeed2 = 0;
	public float SideSpeed2 = 0;
	
	public bool Thrownalt;
	public Transform PickupCol;
	public Transform PickupColPos;
	
	
	public bool ThrowAtStart;
	
	public void Start(){
		
		if(ThrowAtStart)
			ThrowObject();
		
	}
	
	public RaycastHit hit2;
	
	private bool IsGrounded =false;	
	public void ThrowObject () {		
		rigidbody.isKinematic = false;	
		rigidbody.AddRelativeForce (Vector3.forward*SideSpeed);
		rigidbody.AddRelativeForce (Vector3.up*UpSpeed);
	}
	public void ThrowObjectALT () {		
		
		// Unparenting first keeps the relative force from being applied while still attached to
		// the carrier.
		transform.parent = null;
		
		rigidbody.isKinematic = false;	
		Thrownalt=true;
		rigidbody.AddRelativeForce (Vector3.forward*SideSpeed2);
		rigidbody.AddRelativeForce (Vector3.up*UpSpeed2);
	}
	
	public void FixedUpdate () {
		// Objects not thrown at start are forced to scale 3 every physics step.
		if(ThrowAtStart == false )
			transform.localScale = new Vector3 (3,3,3);
		
		//trying to detect if the object is still above a object to the below; this just to check if the object would return to the pool or not
		Debug.DrawRay (transform.position, Vector3.down*3, Color.red);
		// The direction is scaled by 3 but no max distance is passed, so the ray is unlimited and
		// the distance check below does the limiting.
		if (Physics.Raycast (transform.position, Vector3.down*3, out hit2))
		{ 
		
			if (hit2.distance > 3)
				IsGrounded =false;
			else if(hit2.collider.tag=="Untagged"){				
				IsGrounded =true;
			}else			
				IsGrounded =false;	

		}
		
		// Landing after ThrowObjectALT makes the object kinematic again, re-enables PickupCol,
		// moves it to PickupColPos and reparents the object to it; Thrownalt is cleared so this
		// runs once per throw.
		if(ThrowAtStart==false && Thrownalt && IsGrounded){
			
			rigidbody.isKinematic =true;
			gameObject.SendMessage("Stop");
			Thrownalt =false;
			PickupCol.SendMessage("ReEnable");
			PickupCol.transform.position = PickupColPos.position;
			transform.parent = PickupCol;			
		}
	}	
	
}
