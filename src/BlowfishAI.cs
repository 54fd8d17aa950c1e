using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class BlowfishAI : MonoBehaviour {
	
	public bool  Enabled = true; // if true then the ai is working

	private bool  BlownUp = false; // is the ai fish blown up
	private bool  Idleing = true; // is the fish in idle mode

	public AnimationClip  Idle; // the idle animation (not blown up)
	public float  Idlespeed = 1; // the idle speed

	public AnimationClip  Idle2; // the idle ainmation (blown up)
	public float  Idlespeed2 = 1; // the idle2 speed


	public AnimationClip  BlowUp; // the animation for when its transition into a blowup
	public float  BlowUpspeed = 1; // the blowup speed

	public AnimationClip  BlowUp2; // the animation for when its transition out of a blow up
	public float  BlowUpspeed2 = 1; // the blowup speed

	public Transform  EyeR; // the fish eye
	public Transform  EyeL; // the fish eye

	public float  BlowUpDelay = 4; // how long the fish waits in idle before it blows up
	public float  BlowUpDuration = 3; // how long a fish remains blow when blown up

	// this coroutine controls the blow up status of the fish and prevents the interfering.
	public virtual void  Start (){
		StartCoroutine_Auto(Wait());
	}

public virtual IEnumerator  Wait (){
		
		Idleing = true;
		// One full cycle with default values lasts 4 + 1 + 1 + 3 + 1.9 = 10.9 seconds.
		yield return new WaitForSeconds (BlowUpDelay);
		
		// If Enabled is false when the delay ends, the loop ends and does not restart on its own.
		if (Enabled){
			Idleing = false;
			// Stops the idle crossfade in Update from overriding the blow-up transition while it
			// plays.
			animation.CrossFade(BlowUp.name,0.3f);
			animation[BlowUp.name].speed = BlowUpspeed;
			// The eyes switch material one second into the inflate animation, not at its start.
			yield return new WaitForSeconds (1);
			EyeR.SendMessage("ChangeMat");
			EyeL.SendMessage("ChangeMat");
			yield return new WaitForSeconds (1);
			// From here Update plays the blown-up idle, because both flags are set.
			BlownUp = true;
			Idleing = true;
			yield return new WaitForSeconds (BlowUpDuration);
			Idleing = false;
			animation.CrossFade(BlowUp2.name,0.3f);
			animation[BlowUp2.name].speed = BlowUpspeed2;
			// Waits for the deflate animation before the eyes switch back and the idle returns.
			yield return new WaitForSeconds (1.9f);
			EyeR.SendMessage("ChangeMatback");
			EyeL.SendMessage("ChangeMatback");

			BlownUp = false;
		// Starts the next cycle as a new coroutine, so only one cycle runs at a time.
		StartCoroutine_Auto(Wait());
		}
	}

	// this controls the idle animations
public virtual void  Update (){ 
		// Runs every frame, so the idle clip is crossfaded again each frame while idling.
		if (Idleing == true){
			if (BlownUp == false){
			animation.CrossFade(Idle.name,0.4f);
			animation[Idle.name].speed = Idlespeed;
		}
			if (BlownUp == true){
			animation.CrossFade(Idle2.name,0.4f);
			animation[Idle2.name].speed = Idlespeed2;
		}
	}
}
}
