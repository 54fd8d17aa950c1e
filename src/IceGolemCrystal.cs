/*
 * Drives a character's face and pose: Unparent detaches it once and sets its rotation, and
 * BattleIsOver plays a timed sequence of face-material messages and animation clips. The face
 * changes go as SendMessage calls to the Eye, Eye2 and Mouth transforms, and the clips play on
 * this object's legacy Animation component.
 */
using System;
using UnityEngine;

[Serializable]
public class IceGolemCrystal : MonoBehaviour
{
	public Transform Eye;

	public Transform Eye2;

	public Transform Mouth;

	public AnimationClip Dizzyanim;

	public float speed;

	public AnimationClip Runanim;

	public float speed2;

	public bool Lock;

	public IceGolemCrystal()
	{
		speed = 1f;
		speed2 = 1f;
	}

	public virtual void Unparent()
	{
		// Lock makes this a one-shot action, so repeated calls cannot reset the rotation.
		if (!Lock)
		{
			Lock = true;
			// Once the parent is cleared, local Euler angles equal world rotation, so the next
			// steps leave the object upright and facing y = 180 degrees.
			transform.parent = null;
			int num = 180;
			Vector3 vector = transform.localEulerAngles;
			vector.y = num;
			Vector3 vector3 = (transform.localEulerAngles = vector);
			int num2 = 0;
			Vector3 vector4 = transform.localEulerAngles;
			vector4.x = num2;
			Vector3 vector6 = (transform.localEulerAngles = vector4);
			int num3 = 0;
			Vector3 vector7 = transform.localEulerAngles;
			vector7.z = num3;
			Vector3 vector9 = (transform.localEulerAngles = vector7);
		}
	}

	public virtual System.Collections.IEnumerator BattleIsOver()
	{
		Eye.SendMessage("ChangeMatConfused", 1);
		Eye2.SendMessage("ChangeMatConfused", 1);
		Mouth.SendMessage("ChangeMatZiggy", 1);
		animation.CrossFade(Dizzyanim.name, 0.5f);
		animation[Dizzyanim.name].speed = speed;
		// Timeline: dizzy face and clip for 3 seconds, then normal eyes, a happy mouth and the run
		// clip, then the hurt mouth 2 seconds later.
		yield return new WaitForSeconds(3f);
		Eye.SendMessage("ChangeMatBack", 1);
		Eye2.SendMessage("ChangeMatBack", 1);
		Mouth.SendMessage("ChangeMatHappy", 1);
		animation.CrossFade(Runanim.name, 0.5f);
		animation[Runanim.name].speed = speed2;
		yield return new WaitForSeconds(2f);
		Mouth.SendMessage("ChangeMatHurt", 1);
	}

	public virtual void Main()
	{
	}
}
