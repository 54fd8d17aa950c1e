/*
 * Destroys its game object timeOut seconds after Awake, optionally first detaching the children so
 * they stay.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake () {
		Invoke ("DestroyNow", timeOut);
	}
	
	void DestroyNow () {
		if (detachChildren) {
			transform.DetachChildren ();	
		}
		DestroyObject (gameObject);
	}		
}
