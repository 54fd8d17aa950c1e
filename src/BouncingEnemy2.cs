/*
 * Drives a physics-based hopping enemy. Every physics step it starts a jump, adding forward and
 * upward force, whenever a downward ray finds ground, and it turns around when a sideways ray from
 * WallAreaFront hits something. Coroutines set JumpLock and TurnLock to stop overlapping jumps and
 * turns while several steps in a row still see the ground or the wall.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BouncingEnemy2 : MonoBehaviour
{
	public Transform WallAreaFront;
	public bool Enabled = true;
	public bool JumpLock = false;
	public float JumpPowerForward = 5F;
	public float JumpPowerUp = 5F;
	public float JumpDelay = 0F;
	public float distToGround;
	public float distToWall;
	public bool TurnLock = false;
	public float TurnDur = 1F;
	bool Turning = false;
	public Vector3 v3ForceF;
	public Vector3 v3ForceU;
	public bool FacingForwards = true;
	public bool UseAnimations = false;
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1F;
	public AnimationClip Jumpanimation;
	public float JumpAnimSpeed = 1F;

	public virtual void Start () {
		distToGround = collider.bounds.extents.y;
		// FixedUpdate replaces both values every step with extents of this object's own collider.
		distToWall = WallAreaFront.collider.bounds.extents.z;
	}

	public virtual bool IsHittingWall () {
		// The ray points left while FacingForwards and right otherwise, reaching 0.1 past
		// distToWall.
		if (!FacingForwards)
		return Physics.Raycast(WallAreaFront.transform.position, Vector3.right, distToWall + 0.1F);
		else
		return Physics.Raycast(WallAreaFront.transform.position, Vector3.left, distToWall + 0.1F);
	}

	public virtual bool IsGrounded () {
		return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1F);
	}

	public virtual IEnumerator Jump () {
		if(!JumpLock){
		JumpLock = true;
		if (UseAnimations)
		{
		animation.CrossFade(Idleanimation.name,0.5f);
		animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
		// JumpLock stays set through this delay and for 0.2 seconds after the force, so Jump
		// coroutines started by later physics steps return at once.
		yield return new WaitForSeconds(JumpDelay);
		if(UseAnimations)
		{
		animation.CrossFade(Jumpanimation.name,0.5f);
		animation[Jumpanimation.name].speed = JumpAnimSpeed;
		}
		v3ForceF = JumpPowerForward * transform.forward;
		// With the default force mode, the push acts for a single physics step, so the jump's size
		// comes from JumpPowerForward and JumpPowerUp against the body's mass.
		rigidbody.AddForce(v3ForceF);
		v3ForceU = JumpPowerUp * transform.up;
		rigidbody.AddForce(v3ForceU);
		yield return new WaitForSeconds(0.2F);
		JumpLock = false;
		}
	}
	
	public virtual void Turn () {
		if (FacingForwards && !TurnLock)
		StartCoroutine(TurnL());
		else if (!FacingForwards && !TurnLock)
		StartCoroutine(TurnR());
	}
	
	public virtual IEnumerator TurnL () {
		if(Enabled && !TurnLock){
		FacingForwards = false;
		// Turnlock sets TurnLock before its first yield, so TurnLock is already true when this
		// coroutine continues, and further Turn calls are ignored for one second.
		StartCoroutine(Turnlock());
		System.Type type_Rotate = typeof(Rotate);
		if (type_Rotate != null){
		Turning = true;
		Quaternion oldRotation = transform.rotation;
		transform.Rotate(0, -180, 0);
		Quaternion newRotation = transform.rotation;
		float t = 0;
		// t grows by frame time, so the slerp spans about one second; the rotation is then set
		// exactly to the target to drop the leftover fraction.
		while(t <= 1.0){
		transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
		yield return null;
		t += Time.deltaTime;
		}
		transform.rotation = newRotation;
		yield return new WaitForSeconds(TurnDur);
		Turning = false;
	}
		}
	}
		

	
	public virtual IEnumerator TurnR () {
		if(Enabled && !TurnLock){
		FacingForwards = true;
		StartCoroutine(Turnlock());
		System.Type type_Rotate = typeof(Rotate);
		if (type_Rotate != null)
		{
		Turning = true;
		Quaternion oldRotation = transform.rotation;
		transform.Rotate(0, -180, 0);
		Quaternion newRotation = transform.rotation;
		float t = 0;
		while(t <= 1.0){
		transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
		yield return null;
		t += Time.deltaTime;
		}
		transform.rotation = newRotation;
		yield return new WaitForSeconds(TurnDur);
		Turning = false;
	}
		}
	}

	
	public virtual IEnumerator Turnlock () {
		if (!TurnLock){
		TurnLock = true;
		yield return new WaitForSeconds(1);
		TurnLock = false;
		}
	}


	public virtual void FixedUpdate () {
		distToGround = collider.bounds.extents.y;
		distToWall = collider.bounds.extents.z;
		if (Enabled && IsGrounded())
		StartCoroutine(Jump());
		if (Enabled && IsHittingWall())
		Turn();
		// These fixed-length rays are only drawn for viewing in the editor and do not affect the
		// wall test.
		Debug.DrawRay (WallAreaFront.position, (Vector3.left*1), Color.green);
		Debug.DrawRay (WallAreaFront.position, (Vector3.right*1), Color.red);
	}

	public virtual void Disablefunction () {
	Enabled = false;
	}

	public virtual void Enablefunction () {
	Enabled = true;
	}

}
