using UnityEngine;
using System.Collections;

public class Triggercontrol : MonoBehaviour
{
	//you can control wether a trigger is to be send a trigger signel or collision signel
	//this script can work on all triggers
	public bool DisableAfterTime;
	public float Timer;
	public bool OnAndOff;
	public float OnTime;
	public float OffTime;
	public IEnumerator Start ()
	{

		// If both options are set, the on/off loop only starts after Timer has elapsed.
		if (DisableAfterTime) {
			yield return new WaitForSeconds (Timer);
			Disable ();
		}

		if (OnAndOff) {
			StartCoroutine (Loop ());
		}
	}
	
	public IEnumerator Loop ()
	{
		// The loop begins in the off state, then alternates OffTime off and OnTime on
		// indefinitely.
		Disable ();
		yield return new WaitForSeconds (OffTime);
		Activate ();
		yield return new WaitForSeconds (OnTime);
	
		// Each cycle starts a new coroutine rather than looping in place; the old one then ends.
		StartCoroutine (Loop ());
	
	}
	
	public void Disable ()
	{
		collider.enabled = false;
	}
	
	public void Activate ()
	{
		collider.enabled = true;
	}
	
	public void TurnIntoTrigger ()
	{
		collider.isTrigger = true;
	}
	
	public void TurnIntoCollider ()
	{
		collider.isTrigger = false;
	}
}
