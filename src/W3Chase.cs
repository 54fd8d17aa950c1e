/*
 * Runs a shorter chase that follows the same pattern as the other chase script, using flags that
 * Update reads each frame. Here Chasing is set as soon as the intro starts, so the object is
 * pulled toward StartPos during the 7-second intro. Forward motion begins at 7 seconds. StartChase
 * only raises speeds and never starts StopChase. StopChase crossfades to the KO clip and sets
 * Fadeout so Update lowers the music volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class W3Chase : MonoBehaviour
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
	
	
	public AnimationClip KO;
	public float KOspeed = 1;

	
	public bool Chasing = false;
	public bool Chasing2 = false;
	public GameObject[] Players;
	public Transform Playerspawn;
	public float Movespeed = 2;
	
	
	private bool Fadeout = false;
	
	
	/// <summary>
	/// Movement and camera messages to players tolerate a missing handler. The other targets must
	/// have one.
	/// </summary>
	public IEnumerator StartChase ()
	{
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
		// Set before the wait, unlike the other chase script, so the pull toward StartPos covers
		// the whole intro.
		Chasing = true;
		yield return new WaitForSeconds(7);
		// From here until Chasing is cleared 4 seconds later, each frame moves forward and is then
		// pulled toward StartPos.
		Chasing2 = true;
		animation.CrossFade(Chase.name, 0);
		animation[Chase.name].speed = Chasespeed;
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Enableallmovement", 1,  SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds(4);
		FrontChaseBlock.SendMessage("Parent", 1);
		ChaseCamIntro.SendMessage("Turnoffcam", 1);
		ChaseCam.SendMessage("Turnoncam", 1);			
		Chasing = false;
		yield return new WaitForSeconds(10);
		// With the defaults, these raises take Movespeed from 2 to 3.1 and Chasespeed from 1 to
		// 1.32. The last raise comes 151 seconds after the start.
		Movespeed += 0.1f;
		yield return new WaitForSeconds(25); 
		Movespeed += 0.2f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(25);
		Movespeed += 0.2f;
		Chasespeed += 0.07f;
		yield return new WaitForSeconds(20);
		Movespeed += 0.1f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(20);
		Movespeed += 0.1f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds(40);
		Movespeed += 0.4f;
		Chasespeed += 0.1f;
	}
	
	
	public IEnumerator StopChase ()
	{
		DMGAREA.SendMessage("Disable", 1);
		FrontChaseBlock.SendMessage("Disable", 1);
		Chasing2 = false;
		
		// KO replaces Chase because Update stops the forward motion once Chasing2 is cleared.
		animation.CrossFade(KO.name, 0.2f);
		animation[KO.name].speed = KOspeed;
		
		Fadeout = true;
		yield return new WaitForSeconds(3);
		FrontChaseBlock.SendMessage("Disable", 1);
		ChaseCam.SendMessage("Turnoffcam", 1);
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Turnoncam", 1,  SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	public void Update () 
	{
		// Set every frame so raises to Chasespeed take effect at once.
		animation[Chase.name].speed = Chasespeed;
		Players = GameObject.FindGameObjectsWithTag ("Player");
		if (Chasing2 == true)
		{

		// Aligns the object with StartPos so the local forward Translate follows StartPos's
		// forward direction.
		gameObject.transform.rotation = StartPos.transform.rotation;
		transform.Translate(Vector3.forward * Movespeed * Time.deltaTime);		
		}
		
		if (Chasing == true)
		transform.position = Vector3.MoveTowards(transform.position, StartPos.position, Time.deltaTime * 17);

		
		
		
	    audio.volume = MusicVolume;
		
		if (Fadeout == true)
		{
		audio.volume = MusicVolume;
		// Lowers the volume by 0.1 per second, which is 10 seconds from 1 to 0.
		MusicVolume -= 0.1f * Time.deltaTime;		
		}
	}
}
