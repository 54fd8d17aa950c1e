using System;

/// <summary>
/// The walking limits of a CharacterMotor. RunandCrouch writes the speeds every frame and the
/// gravity whenever a skill changes it.
/// </summary>
[Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed;

	public float maxBackwardsSpeed;

	// Downward acceleration, in units per second squared; a negative value lifts.
	public float gravity;

	public CharacterMotorMovement()
	{
		maxForwardSpeed = 10f;
		maxBackwardsSpeed = 10f;
		gravity = 20f;
	}
}
