/*
 * Moves an object back and forth along its own forward axis, by Rigidbody.MovePosition or by
 * Translate depending on HasRigidBody. In two-direction mode FixedUpdate keeps starting Move or
 * Move2, and switchPending lets only one wait at a time, so direction flips every
 * turnSpeeddirection seconds. With Turning, each flip also rotates the object through Turn so it
 * faces its travel, and with TurningAtWalls a raycast from IsHittingWall starts a turn near an
 * obstacle. Enabled gates all movement and switching.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Circlemovement : MonoBehaviour {

	public bool HasRigidBody;
	public float turnSpeeddirection = 1.0F;
	public float turnSpeed = 1.0F;
	public float speed = 1.0F;
	public bool OnlyOneDirection;
	public bool Turning;
	public bool TurningAtWalls;
	public bool movingforwards;
	public bool movingbackwards;
	public bool Enabled = true;
	public bool DisableAtStart;
	/// <summary>
	/// Half the collider's world-space depth, set in Start only when TurningAtWalls is on;
	/// IsHittingWall adds 0.1 to it as its ray length.
	/// </summary>
	public float distToWall;
	/// <summary>
	/// True while a Move or Move2 is waiting to flip direction; FixedUpdate starts one every
	/// physics step, and the extra ones exit at once while this is set.
	/// </summary>
	private bool switchPending;
	// Use this for initialization
	public virtual void Start () {
		if (TurningAtWalls)
		distToWall = collider.bounds.extents.z;

		if (DisableAtStart)
		Enabled = false;

		// Rigidbody movement runs at double the Inspector speed, e.g. 1.0 becomes 2.0 units per
		// second.
		if (HasRigidBody)
		speed *= 2;



		if (Enabled)
		{
			if (!OnlyOneDirection)
			{
				if (movingforwards)
				StartCoroutine(Move());
				if (movingbackwards)
				StartCoroutine(Move2());
			}
		}
	}

	
	// does the ray hit the wall
	public virtual bool IsHittingWall(){
		if (TurningAtWalls)
		{
			// With Turning, a non-forward object has been rotated to face its travel, so the ray
			// goes along its forward axis; without Turning it probes behind.
			if (!movingforwards)
			return Physics.Raycast(transform.position, Turning ? transform.forward : -transform.forward, distToWall + 0.1f);

			if (movingforwards)
			return Physics.Raycast(transform.position, transform.forward, distToWall + 0.1f);
		}

		return false;
	}


	public virtual void StopCircleMovement()
	{
		Enabled = false;
	}

	public virtual void StartCircleMovement()
	{
		Enabled = true;
	}

	/// <summary>
	/// A deactivated object's coroutines stop, so a wait cut short there would otherwise leave the
	/// flag set and block every later flip.
	/// </summary>
	private void OnDisable()
	{
		switchPending = false;
	}

	public virtual IEnumerator Turn(float angle)
	{
		// The angle is an absolute yaw and the loop only adds to yaw; e.g. turnSpeed 90 at 0.02 s
		// per frame adds 1.8° a frame, then snaps once within 1.8° of the target.
		while (Mathf.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, angle)) > turnSpeed * Time.deltaTime) {
			float turnspeed = turnSpeed;

			transform.eulerAngles = transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + turnspeed * Time.deltaTime, transform.eulerAngles.z);
			yield return null;
		}
		//Fix the angle
		transform.eulerAngles = transform.eulerAngles = new Vector3(transform.eulerAngles.x, angle, transform.eulerAngles.z);
	}



	/// <summary>
	/// Waits turnSpeeddirection seconds, then switches to moving backwards. FixedUpdate starts
	/// these while moving forwards, but only one waits at a time.
	/// </summary>
	public virtual IEnumerator Move()
	{
		if (!OnlyOneDirection && Enabled && !switchPending)
		{
			switchPending = true;
			yield return new WaitForSeconds(turnSpeeddirection);
			switchPending = false;
			movingforwards = false;
			movingbackwards = true;

			if (Turning)
			StartCoroutine(Turn(-90.0f));
		
		}
	}

	public virtual IEnumerator Move2 ()
	{
		if (!OnlyOneDirection && Enabled && !switchPending)
		{
			switchPending = true;
			yield return new WaitForSeconds(turnSpeeddirection);
			switchPending = false;
			movingforwards = true;
			movingbackwards = false;

			if (Turning)
			StartCoroutine(Turn(90.0f));
		
		}
	}
	public virtual void FixedUpdate (){

		//If you're having rigidbody
		if (HasRigidBody)
		{
			if (movingforwards && !movingbackwards && OnlyOneDirection && Enabled)
			{
				transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * speed * Time.deltaTime);
			}
			
			if (!movingforwards && movingbackwards && OnlyOneDirection && Enabled)
			{
				transform.rigidbody.MovePosition(transform.rigidbody.position - transform.forward * speed * Time.deltaTime);
			}
			
			
			if (movingforwards && !movingbackwards && !OnlyOneDirection && Enabled)
			{
				transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * speed * Time.deltaTime);
				StartCoroutine(Move());
			}
			
			if (!movingforwards && movingbackwards && !Turning && !OnlyOneDirection && Enabled)
			{
				transform.rigidbody.MovePosition(transform.rigidbody.position - transform.forward * speed * Time.deltaTime);
				StartCoroutine(Move2());
			}
			
			
			// After a Turning flip the object already faces its backward travel, so it moves along
			// forward.
			if (!movingforwards && movingbackwards && Turning && !OnlyOneDirection && Enabled)
			{
				transform.rigidbody.MovePosition(transform.rigidbody.position + transform.forward * speed * Time.deltaTime);
				StartCoroutine(Move2());
			}


		}	else
		//If you're NOT having rigidbody
		if (!HasRigidBody) {

		if (movingforwards && !movingbackwards && OnlyOneDirection && Enabled)
		{
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
		
		if (!movingforwards && movingbackwards && OnlyOneDirection && Enabled)
		{
			transform.Translate(Vector3.back * speed * Time.deltaTime);
		}
			
		if (movingforwards && !movingbackwards && !OnlyOneDirection && Enabled)
		{
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			StartCoroutine(Move());
		}
			
		if (!movingforwards && movingbackwards && !Turning && !OnlyOneDirection && Enabled)
		{
			transform.Translate(Vector3.back * speed * Time.deltaTime);
			StartCoroutine(Move2());
		}
			
			
		if (!movingforwards && movingbackwards && Turning && !OnlyOneDirection && Enabled)
		{
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			StartCoroutine(Move2());
		}
	}


		// Turn at the wall
		if (Enabled && TurningAtWalls)
		{
			if (IsHittingWall())
			{
				if (movingforwards)
				{
					movingforwards = true;
					movingbackwards = false;
					
					// Turn takes an absolute yaw, so this heads towards 90°, not 90° from the
					// current heading.
					StartCoroutine(Turn(90.0f));
				}
				
				if (movingbackwards)
				{
					movingforwards = false;
					movingbackwards = true;
					StartCoroutine(Turn(-90.0f));
				}
			}
		}
	
	
	
	

	}
}
