using UnityEngine;

public class StayAtObject : MonoBehaviour {
	
	//this can stay at any object wether something is parented to it or not
	
	public Transform Objectthing;
	
	public void Start () {
		
	}
	
	public void Update () {
	
		// Skips when no target is set, leaving the object where it was.
		if(Objectthing)
			gameObject.transform.position = Objectthing.transform.position;
	
	}
}
