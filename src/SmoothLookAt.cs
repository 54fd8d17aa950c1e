using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;

	public virtual void  LateUpdate (){
		// The else belongs to "if (smooth)". With no target, nothing happens, and with smooth off
		// the camera snaps.
		if(target)
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// At 60 fps with a damping of 6, each frame turns about 10% of the remaining
				// angle.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
		else
		{
			// Just lookat
			transform.LookAt(target);
		}
	}

	public virtual void  Start (){
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	public virtual void  Main (){
	}

}
