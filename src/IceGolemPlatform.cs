/*
 * Moves an ice platform through scripted phases and keeps every tagged player in step with it.
 * Update refreshes the player list each frame and moves the platform toward one of two targets
 * chosen by private flags. Fall is the main sequence: dislodge, fall toward the landing point,
 * land, then slide toward the slide point, with player movement blocked throughout. Hit and the
 * Bounce methods send PlatformBounce impulses, and EndOfBattle throws players forward and
 * broadcasts Disable.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IceGolemPlatform : MonoBehaviour
{
	public AnimationClip DislodgeAnim;

	public float DislodgeAnimSpeed;

	public AnimationClip FallAnim;

	public float FallAnimSpeed;

	public AnimationClip LandAnim;

	public float LandAnimSpeed;

	public AnimationClip SlideAnim;

	public float SlideAnimSpeed;

	public AnimationClip End;

	public float EndSpeed;

	public Transform Movingicecaves;

	public Transform Spawner;

	public Transform SlidePos;

	private bool ToSlidePos;

	public Transform SlidePosLanding;

	private bool ToSlidePosLanding;

	public GameObject[] Players;

	public IceGolemPlatform()
	{
		DislodgeAnimSpeed = 1f;
		FallAnimSpeed = 1f;
		LandAnimSpeed = 1f;
		SlideAnimSpeed = 1f;
		EndSpeed = 1f;
	}

	public virtual IEnumerator Start()
	{
		// The short wait lets the Animation component start before Stop, so no clip keeps playing
		// from load.
		yield return new WaitForSeconds(0.001f);
		animation.Stop();
	}

	public virtual IEnumerator Fall()
	{
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Disableallmovement", 6, SendMessageOptions.DontRequireReceiver);
		}
		animation.CrossFade(DislodgeAnim.name, 0.1f);
		animation[DislodgeAnim.name].speed = DislodgeAnimSpeed;
		yield return new WaitForSeconds(3f);
		// Sent a second time because Update may have added newly tagged players to the list during
		// the 3-second wait.
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Disableallmovement", 6, SendMessageOptions.DontRequireReceiver);
		}
		Spawner.BroadcastMessage("Spawn");
		animation.CrossFade(FallAnim.name, 1f);
		animation[FallAnim.name].speed = FallAnimSpeed;
		// For the next 8 seconds Update moves the platform toward SlidePosLanding at 20 units per
		// second.
		ToSlidePosLanding = true;
		yield return new WaitForSeconds(8f);
		animation.CrossFade(LandAnim.name, 1f);
		animation[LandAnim.name].speed = LandAnimSpeed;
		ToSlidePosLanding = false;
		// The flags switch in this order, so only one target pulls the platform at a time.
		ToSlidePos = true;
		gameObject.BroadcastMessage("Emit", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(2f);
		animation.CrossFade(SlideAnim.name, 1f);
		animation[SlideAnim.name].speed = SlideAnimSpeed;
		yield return new WaitForSeconds(4f);
		// Movement is restored about 17 seconds after Fall begins: 3 + 8 + 2 + 4.
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("Enableallmovement", 6, SendMessageOptions.DontRequireReceiver);
		}
		yield return null;
	}

	public virtual IEnumerator Hit()
	{
		animation.CrossFade(LandAnim.name, 1f);
		animation[LandAnim.name].speed = LandAnimSpeed;
		yield return new WaitForSeconds(1f);
		// The bounce comes 1 second after the land clip starts, and the slide clip follows half a
		// second later.
		Bounce();
		yield return new WaitForSeconds(0.5f);
		animation.CrossFade(SlideAnim.name, 1f);
		animation[SlideAnim.name].speed = SlideAnimSpeed;
	}

	public virtual IEnumerator EndOfBattle()
	{
		Movingicecaves.SendMessage("GetUp");
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("ThrowForwards", SendMessageOptions.DontRequireReceiver);
		}
		animation.CrossFade(End.name, 1f);
		animation[End.name].speed = EndSpeed;
		yield return new WaitForSeconds(0.5f);
		// BroadcastMessage also reaches this object, so its own Disable receiver gets the message
		// too.
		gameObject.BroadcastMessage("Disable");
		yield return null;
	}

	public virtual void Bounce()
	{
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("PlatformBounce", 10, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Bounce2()
	{
		for (int i = 0; i < Players.Length; i++)
		{
			Players[i].SendMessage("PlatformBounce", 20, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Update()
	{
		// The tag search runs every frame, so loops in the coroutines always use the latest set of
		// players.
		Players = GameObject.FindGameObjectsWithTag("Player");
		if (ToSlidePos)
		{
			// MoveTowards clamps at the target, so the platform stops at SlidePos without
			// overshooting.
			transform.position = Vector3.MoveTowards(transform.position, SlidePos.position, Time.deltaTime * 10f);
		}
		if (ToSlidePosLanding)
		{
			transform.position = Vector3.MoveTowards(transform.position, SlidePosLanding.position, Time.deltaTime * 20f);
		}
	}

	public virtual void Main()
	{
	}
}
