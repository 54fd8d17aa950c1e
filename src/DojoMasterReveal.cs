/*
 * Plays a timed jump: Jump crossfades its clip and then sets InAir, Landing and Hit one after
 * another. Every frame Update moves the transform toward the target of each set flag, easing with
 * Lerp in the air and moving at a fixed speed on landing and hit. Talk only crossfades the talk
 * clip.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class DojoMasterReveal : MonoBehaviour {
	public Transform InAirPos;
	public Transform HasBeenHitPos;
	public Transform LandPos;
	
	public bool InAir;
	public bool Landing;
	public bool Hit;
	
	public AnimationClip Jumpanim;
	public float Jumpspeed = 1;
	
	public AnimationClip Talkanim;
	public float Talkspeed = 1;
	
	public virtual IEnumerator Jump () {
		animation.CrossFade(Jumpanim.name, 0.1f);
		animation[Jumpanim.name].speed = Jumpspeed;
		InAir = true;
		// InAir lasts 2 s and Landing 3.7 s, but Hit is never cleared, so the object keeps heading
		// to HasBeenHitPos.
		yield return new WaitForSeconds(2);
		InAir = false;
		Landing = true;
		yield return new WaitForSeconds(3.7f);
		Landing = false;
		Hit = true;
	yield break; }
	
	public virtual void Talk () {
		animation.CrossFade(Talkanim.name, 0.5f);
		animation[Talkanim.name].speed = Talkspeed;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(InAir){
			transform.position = Vector3.Lerp(transform.position, InAirPos.position, Time.deltaTime * 3);
		}
		
		if(Landing){
			transform.position = Vector3.MoveTowards(transform.position, LandPos.position, Time.deltaTime * 14);
		}
		if(Hit){
			transform.position = Vector3.MoveTowards(transform.position, HasBeenHitPos.position, Time.deltaTime * 16);
		}
	}
	
	public virtual void Main () {
	}
}
