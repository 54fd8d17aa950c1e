/*
 * Waits TurnDelay seconds and starts a 90-degree turn about Y, left or right, then waits
 * TurnDelay2 more seconds and starts a second turn chosen the same way. Each turn runs as its own
 * coroutine, so Start does not wait for a turn to finish.
 */
using UnityEngine;
using System.Collections;

public class SlowTurning : MonoBehaviour {

	public float TurnDelay;
	public float TurnDelay2;
	public bool LeftAtFirstTurn;
	public bool LeftAtSecondTurn;
	// Use this for initialization
	IEnumerator Start () {
		
	
		yield return new WaitForSeconds(TurnDelay);
		
		if(LeftAtFirstTurn)
			StartCoroutine(RotateLeft());
		else
			StartCoroutine(RotateRight());
		
		yield return new WaitForSeconds(TurnDelay2);

		if(LeftAtSecondTurn)
			StartCoroutine(RotateLeft());
		else
			StartCoroutine(RotateRight());
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	
	IEnumerator RotateLeft ()
	{
		// The target is found by applying the turn at once and reading it back, and the slerp then
		// starts from the old rotation. With deltaTime 0.02, t reaches 1 after about 50 frames
		// (one second), and the last line snaps to the exact target.
		Quaternion oldRotation = this.transform.rotation;
		this.transform.Rotate(0,-90,0);
		
		Quaternion newRotation = this.transform.rotation;
		float t = 0;
		while(t <= 1.0f)
		{
			this.transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
			yield return null;
			t += Time.deltaTime;
		}
		
		this.transform.rotation = newRotation;
		
	}
	
	
	IEnumerator RotateRight ()
	{
		Quaternion oldRotation = this.transform.rotation;
		
		this.transform.Rotate(0,90,0);
		
		Quaternion newRotation = this.transform.rotation;
		float t = 0;
		while(t <= 1.0f)
		{
			this.transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
			yield return null;
			t += Time.deltaTime;
		}
		
		this.transform.rotation = newRotation;
		
	}
}
