using System;
using UnityEngine;

/// <summary>
/// Moves the CharacterController from the input that FPSInputController writes: walking at the
/// movement speeds, jumping from the ground and falling under gravity. RunandCrouch sets the
/// speeds, pushes the character with SetVelocity and takes control away with canControl.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;

	// The wanted direction in world space, of length 1 or less.
	public Vector3 inputMoveDirection = Vector3.zero;

	public bool inputJump;

	public CharacterMotorMovement movement = new CharacterMotorMovement();

	public CharacterMotorSliding sliding = new CharacterMotorSliding();

	// The upward speed a jump starts with.
	public float jumpSpeed = 12f;

	// How fast the horizontal speed turns to the wanted one, on the ground and in the air.
	public float groundAcceleration = 60f;
	public float airAcceleration = 20f;

	private Vector3 velocity;
	private bool grounded;
	private bool jumpingDisabled;
	private CharacterController controller;

	public virtual void Awake()
	{
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

	public virtual void FixedUpdate()
	{
		Vector3 wanted = Vector3.zero;
		if (canControl)
		{
			Vector3 local = transform.InverseTransformDirection(inputMoveDirection);
			wanted = inputMoveDirection * (local.z < 0 ? movement.maxBackwardsSpeed : movement.maxForwardSpeed);
		}
		// In the air without control the character keeps the speed SetVelocity gave it.
		if (grounded || canControl)
		{
			Vector3 flat = Vector3.MoveTowards(new Vector3(velocity.x, 0, velocity.z), new Vector3(wanted.x, 0, wanted.z),
				(grounded ? groundAcceleration : airAcceleration) * Time.deltaTime);
			velocity = new Vector3(flat.x, velocity.y, flat.z);
		}

		if (grounded && canControl && inputJump && sliding.jumpenabled && !jumpingDisabled)
		{
			velocity.y = jumpSpeed;
			grounded = false;
		}
		else
		{
			velocity.y = velocity.y - movement.gravity * Time.deltaTime;
		}
		jumpingDisabled = false;

		bool wasGrounded = grounded;
		controller.Move(velocity * Time.deltaTime);
		grounded = controller.isGrounded;
		if (grounded && velocity.y < 0)
		{
			velocity.y = 0;
		}
		if (grounded && !wasGrounded)
		{
			SendMessage("Landed", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Replaces the velocity; an upward push leaves the ground.
	/// </summary>
	public virtual void SetVelocity(Vector3 newVelocity)
	{
		velocity = newVelocity;
		if (newVelocity.y > 0)
		{
			grounded = false;
		}
	}

	// A carried character is held by its carrier: the motor stops moving it at all.
	public virtual void Disablemotor()
	{
		enabled = false;
	}

	public virtual void Enablemotor()
	{
		enabled = true;
	}

	// Blocks jumping for the frame; the sender repeats it every frame.
	public virtual void Disablejumping()
	{
		jumpingDisabled = true;
	}
}
