/*
 * Plays the break animation, waits BreakDelay seconds, then takes one of two paths. PlatformBreak
 * sends the object a Destroy message. PlatformFall hands the body to physics so it drops, and
 * destroys it seven seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakablePlatform : MonoBehaviour
{

	public AnimationClip BreakAnimation;
	public float breakanimspeed = 1;
	public float BreakDelay = 1;

	public virtual IEnumerator  PlatformBreak (){
		animation.CrossFade(BreakAnimation.name,0.5f);
		animation[BreakAnimation.name].speed = (breakanimspeed);
		yield return new WaitForSeconds(BreakDelay);
		gameObject.SendMessage("Destroy");
	}

	public virtual IEnumerator  PlatformFall (){
		animation.CrossFade(BreakAnimation.name,0.5f);
		animation[BreakAnimation.name].speed = (breakanimspeed);
		yield return new WaitForSeconds(BreakDelay);
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		Destroy(gameObject,7);
	}

	public virtual void  Update (){
	}

	public virtual void  Main (){
	}

}
