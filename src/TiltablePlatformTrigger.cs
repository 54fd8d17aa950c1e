using UnityEngine;

//use this script to control a TiltablePlatform for exemple

public class TiltablePlatformTrigger : MonoBehaviour {

	public bool L;
	public bool R;
	public Transform Platform;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	public void OnTriggerStay(Collider other){

		
		// Other trigger-tagged colliders are ignored so overlapping triggers don't tilt the
		// platform.
		if(other.tag != "Trigger")
		{
		// L takes precedence; with both L and R set only TiltL is sent.
		if(L)
		Platform.SendMessage("TiltL");
		
		else if (R)
		Platform.SendMessage("TiltR");
		}
	}
	
	/// <summary>
	/// Any non-trigger collider leaving clears tilt, even if another one is still inside.
	/// </summary>
	public void OnTriggerExit (Collider other)
	{
		if(other.tag != "Trigger"){
		if(L)
			Platform.SendMessage("NoTiltL");
		
		else if (R)
			Platform.SendMessage("NoTiltR");
		}
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
