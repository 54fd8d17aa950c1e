/*
 * Runs a scripted chase on this object over a fixed timeline. StartChase freezes the players,
 * plays the chase music and the intro clip, then sets Chasing and Chasing2 and lets the players
 * move again. Update reads those flags every frame to move the object, so the coroutine only flips
 * flags and raises Movespeed and Chasespeed while it fires hazards and starts the Leap, DiveDown,
 * DiveUp and ChargeNow animations. These overlap with the timeline because they run as separate
 * coroutines. The timeline ends by starting StopChase, which sets Fadeout so Update lowers the
 * music volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class W1Chase : MonoBehaviour
 {
	public AudioClip chasemusic;
	public float MusicVolume = 1;
	
	public Transform ChaseCamIntro;
	public Transform ChaseCam;
	public Transform FrontChaseBlock;
	public Transform DMGAREA;
	public Transform StartPos;
	public AnimationClip Intro;
	public float Introspeed = 1;
	
	
	public AnimationClip Chase;
	public float Chasespeed = 1;
	
	public AnimationClip Chase2;
	public float Chasespeed2 = 1;
	
	public AnimationClip Dive;
	public float Divespeed = 1;
	
	public AnimationClip Dive2;
	public float Divespeed2 = 1;
	
	public AnimationClip Jump;
	public float Jumpspeed = 1;

	public AnimationClip Charge;
	public float Chargespeed = 1;
	
	
	/// <summary>
	/// While Chasing is set, Update pulls the object toward StartPos at 17 units per second. While
	/// Chasing2 is set, Update moves it forward at Movespeed.
	/// </summary>
	public bool Chasing = false;
	public bool Chasing2 = false;
	/// <summary>
	/// Update replaces this array every frame with all objects tagged "Player", so any value set in
	/// the inspector is overwritten.
	/// </summary>
	public GameObject[] Players;
	public Transform Playerspawn;
	public float Movespeed = 2;
	
	
	private bool Fadeout = false;
	
	
	//The Attacks
	public Transform SeadinoEND;
	public Transform Seadinohazard1;
	public Transform Seadinohazard2;
	public Transform Seadinohazard3;
	public Transform Seadinohazard4;
	public Transform Seadinohazard5;
	public Transform Seadino2hazard1;
	public Transform Seadino2hazard2;
	public Transform Seadino2hazard3;
	public Transform Seadino2hazard4;
	
	
	public IEnumerator StartChase ()
	{
		// Uses Players as last refreshed by Update. DontRequireReceiver stops players that lack a
		// handler from logging an error. The calls below use the default option, so their targets
		// must have a receiver.
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Disableallmovement", 1,  SendMessageOptions.DontRequireReceiver);
			Players[i].SendMessage("Turnoffcam", 1,  SendMessageOptions.DontRequireReceiver);
		}
	    audio.clip = chasemusic;
	    audio.Play();
      
		ChaseCamIntro.SendMessage("Turnoncam", 1);
		Playerspawn.SendMessage("StopMusic", 1);
		animation.CrossFade(Intro.name, 0.1f);
		animation[Intro.name].speed = Introspeed;
		yield return new WaitForSeconds(10);
		// For the next 3 seconds both flags are set, so each frame first moves forward and then is
		// pulled toward StartPos.
		Chasing = true;
		Chasing2 = true;
		animation.CrossFade(Chase.name, 0);
		animation[Chase.name].speed = Chasespeed;
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Enableallmovement", 1,  SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds(3);
		FrontChaseBlock.SendMessage("Parent", 1);
		ChaseCamIntro.SendMessage("Turnoffcam", 1);
		ChaseCam.SendMessage("Turnoncam", 1);			
		// From here on, only the forward motion in Update remains.
		Chasing = false;
		yield return new WaitForSeconds(10);
		// With the defaults, the raises in this timeline take Movespeed from 2 to 3.2 and
		// Chasespeed from 1 to 1.32.
		Movespeed += 0.3f;
		yield return new WaitForSeconds(25); 
		// StartCoroutine does not wait, so the 12-second Leap runs alongside the following waits.
		StartCoroutine(Leap());
		Movespeed += 0.2f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(25);
		// DiveDown never switches back to Chase. The Dive clip stays on until DiveUp crossfades
		// away at the next step.
		DiveDown();
		Movespeed += 0.2f;
		Chasespeed += 0.07f;
		yield return new WaitForSeconds(10);
		Seadinohazard1.SendMessage("Play");
		yield return new WaitForSeconds(7);		
		Seadinohazard2.SendMessage("Play");
		yield return new WaitForSeconds(10);		
		Seadinohazard3.SendMessage("Play");
		yield return new WaitForSeconds(25);
		StartCoroutine(DiveUp());
		Movespeed += 0.2f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(20);
		StartCoroutine(Leap());
		Movespeed += 0.1f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(15);
		StartCoroutine(Leap());
		yield return new WaitForSeconds(50);
		StartCoroutine(ChargeNow());
		Movespeed += 0.2f;
		Chasespeed += 0.1f;
		yield return new WaitForSeconds(35);
		StartCoroutine(ChargeNow());
		yield return new WaitForSeconds(60);
		// No DiveUp follows this dive, so Dive stays on through the rest of the timeline.
		DiveDown();
		yield return new WaitForSeconds(12);
		Seadinohazard4.SendMessage("Play");
		yield return new WaitForSeconds(10);		
		Seadino2hazard1.SendMessage("Play");
		yield return new WaitForSeconds(3);		
		// Each hazard here gets Play, then Play2 a few seconds later.
		Seadino2hazard1.SendMessage("Play2");
		yield return new WaitForSeconds(9);		
		Seadino2hazard2.SendMessage("Play");
		yield return new WaitForSeconds(2.5f);		
		Seadino2hazard2.SendMessage("Play2");
		yield return new WaitForSeconds(8);		
		Seadino2hazard3.SendMessage("Play");
		yield return new WaitForSeconds(2.5f);		
		Seadino2hazard3.SendMessage("Play2");
		yield return new WaitForSeconds(22);		
		Seadinohazard5.SendMessage("Play");
		yield return new WaitForSeconds(10);		
		Seadino2hazard4.SendMessage("Play");		
		yield return new WaitForSeconds(2.5f);		
		Seadino2hazard4.SendMessage("Play2");		
		yield return new WaitForSeconds(50);		
		SeadinoEND.SendMessage("Play");
		yield return new WaitForSeconds(8);
		// The waits add up to 444.5 seconds after StartChase began.
		StartCoroutine(StopChase());
	}
	
	
	public IEnumerator StopChase ()
	{
		DMGAREA.SendMessage("Disable", 1);
		FrontChaseBlock.SendMessage("Disable", 1);
		Chasing2 = false;
		// From here on, Update lowers MusicVolume by 0.1 per second, which is 10 seconds from the
		// default of 1 to 0.
		Fadeout = true;
		yield return new WaitForSeconds(3);
		FrontChaseBlock.SendMessage("Disable", 1);
		ChaseCam.SendMessage("Turnoffcam", 1);
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Turnoncam", 1,  SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	/// <summary>
	/// Plays Jump for 8 seconds and Dive2 for 4, then returns to Chase at the current Chasespeed.
	/// </summary>
	public IEnumerator Leap ()
	{
		animation.CrossFade(Jump.name, 0.4f);
		animation[Jump.name].speed = Jumpspeed;
		yield return new WaitForSeconds(8);
		animation.CrossFade(Dive2.name, 0);
		animation[Dive2.name].speed = Divespeed2;
		yield return new WaitForSeconds(4);
		animation.CrossFade(Chase.name, 0.5f);
		animation[Chase.name].speed = Chasespeed;
	}
	
	public void DiveDown ()
	{
		animation.CrossFade(Dive.name, 0.4f);
		animation[Dive.name].speed = Divespeed;
	}
	/// <summary>
	/// Plays Dive2 for 4 seconds, then returns to Chase.
	/// </summary>
	public IEnumerator DiveUp ()
	{
		animation.CrossFade(Dive2.name, 0.4f);
		animation[Dive2.name].speed = Divespeed2;
		yield return new WaitForSeconds(4);
		animation.CrossFade(Chase.name, 0.5f);
		animation[Chase.name].speed = Chasespeed;
	}
	
		
	/// <summary>
	/// Plays Charge for 7 seconds, then returns to Chase.
	/// </summary>
	public IEnumerator ChargeNow ()
	{
		animation.CrossFade(Charge.name, 0.4f);
		animation[Charge.name].speed = Chargespeed;
		yield return new WaitForSeconds(7);
		animation.CrossFade(Chase.name, 0.1f);
		animation[Chase.name].speed = Chasespeed;
	}
	
	
	public void Update () 
	{
		// Set every frame, so raises to Chasespeed reach the Chase clip even while it is already
		// playing.
		animation[Chase.name].speed = Chasespeed;
		Players = GameObject.FindGameObjectsWithTag ("Player");
		if (Chasing2 == true)
		{

		// Copies StartPos's rotation so that Translate, which works in local space, moves the
		// object along StartPos's forward direction.
		gameObject.transform.rotation = StartPos.transform.rotation;
		transform.Translate(Vector3.forward * Movespeed * Time.deltaTime);		
		}
		
		if (Chasing == true)
		transform.position = Vector3.MoveTowards(transform.position, StartPos.position, Time.deltaTime * 17);

		
		
		
	    // Applied every frame. During a fade the volume therefore trails MusicVolume by one frame.
	    audio.volume = MusicVolume;
		
		if (Fadeout == true)
		{
		audio.volume = MusicVolume;
		MusicVolume -= 0.1f * Time.deltaTime;		
		}
	}
}
