/*
 * Scripts a timed chase. StartChase locks the players, plays the intro camera and music, and
 * slides this object to StartPos. After 12.5 s it restores movement, switches cameras, and makes
 * Update drive the object forward, with speed increases on a schedule. FireBalls spawns a fireball
 * every 6 s while Chasing2 holds. StopChase halts the chase, plays the KO animation, fades the
 * music and returns player cameras after 3 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class W8Chase : MonoBehaviour
{
	public AudioClip chasemusic;

	public float MusicVolume;

	public Transform ChaseCamIntro;

	public Transform ChaseCam;

	public Transform FrontChaseBlock;

	public Transform DMGAREA;

	public Transform StartPos;

	public AnimationClip Intro;

	public float Introspeed;

	public AnimationClip Chase;

	public float Chasespeed;

	public AnimationClip KO;

	public float KOspeed;

	public bool Chasing;

	public bool Chasing2;

	public GameObject[] Players;

	public Transform Playerspawn;

	public float Movespeed;

	private bool Fadeout;

	public Transform FireballSpawn;

	public GameObject FireBallPrefab;

	public W8Chase()
	{
		MusicVolume = 1f;
		Introspeed = 1;
		Chasespeed = 1;
		KOspeed = 1;
		Movespeed = 2;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.05f);
		// Stops any animation started on load, so nothing plays before StartChase.
		animation.Stop();
	}

	public virtual IEnumerator StartChase()
	{
		for (int i = 0; i < Players.Length; i++)
		{
			// DontRequireReceiver lets players without these handlers be skipped without an error.
			Players[i].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
			Players[i].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
		}
		audio.clip = chasemusic;
		audio.Play();
		ChaseCamIntro.SendMessage("Turnoncam", 1);
		Playerspawn.SendMessage("StopMusic", 1);
		animation.CrossFade(Intro.name, 0.1f);
		animation[Intro.name].speed = Introspeed;
		// Makes Update glide the object to StartPos during the intro.
		Chasing = true;
		yield return new WaitForSeconds(12.5f);
		Chasing2 = true;
		animation.CrossFade(Chase.name, 0f);
		animation[Chase.name].speed = Chasespeed;
		for (int j = 0; j < Players.Length; j++)
		{
			Players[j].SendMessage("Enableallmovement", 1, SendMessageOptions.DontRequireReceiver);
		}
		FrontChaseBlock.SendMessage("Parent", 1);
		ChaseCamIntro.SendMessage("Turnoffcam", 1);
		ChaseCam.SendMessage("Turnoncam", 1);
		Chasing = false;
		yield return new WaitForSeconds((float)10);
		StartCoroutine_Auto(FireBalls());
		// From the base of 2, Movespeed rises to 2.1, 2.3, 2.5, 2.7, 3.0 and 3.6 at 10, 35, 60,
		// 80, 93 and 118 s. Over the same steps, Chasespeed goes 1.05, 1.12, 1.22, 1.37 and 1.67.
		Movespeed += 0.1f;
		yield return new WaitForSeconds((float)25);
		Movespeed += 0.2f;
		Chasespeed += 0.05f;
		yield return new WaitForSeconds((float)25);
		Movespeed += 0.2f;
		Chasespeed += 0.07f;
		yield return new WaitForSeconds((float)20);
		Movespeed += 0.2f;
		Chasespeed += 0.1f;
		yield return new WaitForSeconds((float)13);
		Movespeed += 0.3f;
		Chasespeed += 0.15f;
		yield return new WaitForSeconds((float)25);
		Movespeed += 0.6f;
		Chasespeed += 0.3f;
	}

	public virtual IEnumerator StopChase()
	{
		DMGAREA.SendMessage("Disable", 1);
		FrontChaseBlock.SendMessage("Disable", 1);
		Chasing2 = false;
		animation.CrossFade(KO.name, 0.2f);
		animation[KO.name].speed = KOspeed;
		Fadeout = true;
		yield return new WaitForSeconds((float)3);
		FrontChaseBlock.SendMessage("Disable", 1);
		ChaseCam.SendMessage("Turnoffcam", 1);
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Turnoncam", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual IEnumerator FireBalls()
	{
		if (Chasing2)
		{
			UnityEngine.Object.Instantiate(FireBallPrefab, FireballSpawn.transform.position, Quaternion.identity);
		}
		yield return new WaitForSeconds((float)6);
		// Checked again after the wait, so clearing Chasing2 ends this self-repeating chain within
		// 6 s.
		if (Chasing2)
		{
			StartCoroutine_Auto(FireBalls());
		}
	}

	public virtual void Update()
	{
		// Set every frame, so Chasespeed increments take effect on the running chase animation at
		// once.
		animation[Chase.name].speed = Chasespeed;
		// Refreshed every frame, so the loops in StartChase and StopChase use the current players.
		Players = GameObject.FindGameObjectsWithTag("Player");
		if (Chasing2)
		{
			// Snapping the rotation first makes the forward translation follow StartPos's facing.
			gameObject.transform.rotation = StartPos.transform.rotation;
			transform.Translate(Vector3.forward * Movespeed * Time.deltaTime);
		}
		if (Chasing)
		{
			transform.position = Vector3.MoveTowards(transform.position, StartPos.position, Time.deltaTime * 17);
		}
		audio.volume = MusicVolume;
		if (Fadeout)
		{
			audio.volume = MusicVolume;
			// Falls 0.1 per second, so music at volume 1 goes silent after 10 s.
			MusicVolume -= 0.1f * Time.deltaTime;
		}
	}

	public virtual void Main()
	{
	}
}
