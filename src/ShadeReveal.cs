/*
 * Plays a three-step appear animation on this object. Appear is a coroutine that crossfades to
 * Appanim at Jumpspeed, switches to Idleanim after 2 seconds, and after 2 more seconds calls
 * POWAH. POWAH sends ChangeMat to This and crossfades to Idleanim2 at Talkspeed2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShadeReveal : MonoBehaviour {

	public Transform This;
	public AnimationClip Appanim;
	public float Jumpspeed = 1;
	public AnimationClip Idleanim;
	public float Talkspeed = 1;
	public AnimationClip Idleanim2;
	public float Talkspeed2 = 1;

	public IEnumerator Appear() {
		animation.CrossFade(Appanim.name, 0.1f);
		animation[Appanim.name].speed = Jumpspeed;
		yield return new WaitForSeconds(2);
		Idle();
		yield return new WaitForSeconds(2);
		POWAH();
	}

	public void Idle() {
		animation.CrossFade(Idleanim.name, 0.5f);
		animation[Idleanim.name].speed = Talkspeed;
	}

	public void POWAH() {
		This.SendMessage("ChangeMat",1);
		animation.CrossFade(Idleanim2.name, 0.5f);
		animation[Idleanim2.name].speed = Talkspeed2;
	}

	// Update is called once per frame
	public void Update () {
	
	}
}
