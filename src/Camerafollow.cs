/*
 * Keeps this object a set distance behind target along the z axis, leaving x and y untouched, and
 * lets messages change that distance. MoreRange, MoreRange2, LessRange and LessRange2 raise flags
 * that FixedUpdate turns into steady change at 45 or 2 units per second, until StopRange clears
 * them all. SetRange, ResetRange and the view methods set the distance directly.
 */
using UnityEngine;

[System.Serializable]
public class Camerafollow : MonoBehaviour
{

	public bool IncreaseDist = false;

	public bool IncreaseDist2 = false;

	public bool DecreaseDist = false;

	public bool DecreaseDist2 = false;

	public Transform target;

	public bool MapCam;

	public float NormalDistance = 16.0f;

	/// <summary>
	/// The initial 13 is replaced in Start by NormalDistance.
	/// </summary>
	float distance = 13.0f;

	public virtual void  Start (){
		// Non-map cameras start at 25 whatever NormalDistance is set to, and ResetRange and the
		// view methods then also return to 25.
		if (MapCam == false)
			NormalDistance = 25.0f;
		distance = NormalDistance;
	}

	public virtual void  SetRange ( int NewRange  ){
		distance = NewRange;
	}

	public virtual void  MoreRange (){
		IncreaseDist = true;
	}

	public virtual void  MoreRange2 (){
		IncreaseDist2 = true;
	}

	public virtual void  LessRange (){
		DecreaseDist = true;
	}

	public virtual void  LessRange2 (){
		DecreaseDist2 = true;
	}

	public virtual void  StopRange (){
		IncreaseDist = false;
		IncreaseDist2 = false;
		DecreaseDist = false;
		DecreaseDist2 = false;
	}

	public virtual void  ResetRange (){
		distance = NormalDistance;
	}

	public virtual void  FixedUpdate (){
		Vector3 position = transform.position;
		// With target at z 10 and distance 25, the camera goes to z -15. Changes made below apply
		// only from the next FixedUpdate. Distance has no lower bound, so below zero the camera
		// sits at a larger z than the target.
		position.z = (target.position.z - distance);
		transform.position = position;
		if (IncreaseDist == true)
			distance += 45 * Time.deltaTime;
		if (IncreaseDist2 == true)
			distance += 2 * Time.deltaTime;
		if (DecreaseDist == true)
			distance -= 45 * Time.deltaTime;
		if (DecreaseDist2 == true)
			distance -= 2 * Time.deltaTime;
	}

	public virtual void  NormalView (){
		distance = NormalDistance;
	}

	public virtual void  HalfView (){
		distance = NormalDistance;
	}

	public virtual void  HalfView2 (){
		distance = NormalDistance;
	}

	public virtual void  FourthView (){
		distance = NormalDistance;
	}

	public virtual void  FourthView2 (){
		distance = NormalDistance;
	}

	public virtual void  FourthView3 (){
		distance = NormalDistance;
	}

	public virtual void  FourthView4 (){
		distance = NormalDistance;
	}

	public virtual void  HalfView3 (){
		distance = NormalDistance;
	}

	public virtual void  FourthView33 (){
		distance = NormalDistance;
	}

	public virtual void  FourthView44 (){
		distance = NormalDistance;
	}

	public virtual void  Main (){
	}

}
