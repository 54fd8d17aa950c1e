/*
 * Moves the object in the x-y plane from its own velocity: damped horizontal input, a jump when
 * grounded and a growing fall speed while airborne.
 */
using System;
using UnityEngine;

[Serializable]
public class Movement : MonoBehaviour
{
	public float runSpeed = 3f;
	public float runSpeedDamping = 0.5f;
	public float jumpSpeed = 4;
	public float fallSpeed = 4;
	
	private bool isGrounded = true;
	private Vector2 velocity = Vector2.zero;
	
	public void Update ()
	{
		// Grounded while not rising and the ground is within this frame's fall below the object.
		isGrounded = velocity.y <= 0 && Physics.Raycast(transform.position, Vector3.down, 0.05f - velocity.y * Time.deltaTime);
		// Each frame closes runSpeedDamping of the gap to the target speed; with 0.5 and runSpeed
		// 3, velocity.x goes 0, 1.5, 2.25.
		velocity.x = Mathf.Lerp (velocity.x, runSpeed  * Input.GetAxis("Horizontal"), runSpeedDamping );
		if(isGrounded)
		{
			velocity.y = 0;
			if(Input.GetButtonDown("space")) velocity.y = jumpSpeed;
		}
		else
		{
			velocity.y -= fallSpeed * Time.deltaTime;
		}
		Vector3 movement = new Vector3(velocity.x * Time.deltaTime, velocity.y * Time.deltaTime, 0);
		transform.Translate(movement);
	}

	public void Main() {}}
