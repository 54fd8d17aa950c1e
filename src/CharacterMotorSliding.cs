/*
 * Serializable holder of four sliding settings, with their defaults set in the constructor.
 */
using System;

[Serializable]
public class CharacterMotorSliding
{
	public bool jumpenabled;

	public float slidingSpeed;

	public float sidewaysControl;

	public float speedControl;

	public CharacterMotorSliding()
	{
		jumpenabled = true;
		slidingSpeed = 15;
		sidewaysControl = 1f;
		speedControl = 0.4f;
	}
}
