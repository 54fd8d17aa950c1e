/*
 * Moves an object up and down on a repeating timed cycle. The Bounce coroutine flips the movingup
 * and movingdown flags, and Update reads them each frame to translate the object. The jump clip
 * plays during a cycle, and the idle clip is cross-faded whenever jumping is false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BounceEnemy : MonoBehaviour
{
	public bool Disabled = false;
	public bool movingup = false;
	public bool movingdown = false;
	public float speed = 1F;
	public float originspeed = 1F;
	public float upduration = 1F;
	public float downduration = 1F;
	public float InAirTime;
	public AnimationClip idleanimation;
	public float idlespeed = 1F;
	public AnimationClip jumpanimation;
	public float jumpspeed = 1F;
	public float jumpspeed2 = -1F;
	public bool ReverseJumpAnim = true;
	public bool BeIdleBetweenJumps;
	public bool jumping;
	public bool InWater;
	public GameObject Splash;

	public virtual void Start () {
		StartCoroutine(Bounce());
		// This runs after the coroutine starts, but Bounce waits a second before reading
		// originspeed, so the copy is already in place.
		originspeed = speed;
	}

	public virtual void Disablefunction () {
	Disabled = true;
	}

	public virtual void Enablefunction () {
	Disabled = false;
	}
	
	public virtual IEnumerator Bounce () {
		yield return new WaitForSeconds(1);
		jumping = true;
		speed = originspeed;
		if (InWater)
		{
		GameObject Splasheffect = (GameObject)Instantiate(Splash, transform.position, Quaternion.identity);
		}
		movingup = true;
		animation.CrossFade(jumpanimation.name,0.5f);
		animation[jumpanimation.name].speed = jumpspeed;
		yield return new WaitForSeconds(upduration);
		movingup = false;
		yield return new WaitForSeconds(InAirTime);
		if(ReverseJumpAnim){
		animation.CrossFade(jumpanimation.name, 0.5f);
		animation[jumpanimation.name].speed = jumpspeed2;
		}
		movingdown = true;
		yield return new WaitForSeconds(downduration);
		if (InWater)
		{
		GameObject Splasheffect2 = (GameObject)Instantiate(Splash, transform.position, Quaternion.identity);
		}
		movingdown = false;
		jumping = false;

		// With the one-second wait at the top of the next Bounce, this leaves four seconds between
		// landing and the next rise.
		yield return new WaitForSeconds(3);
		StartCoroutine(Bounce());
	}
	
	public virtual void Update () {
		if (!jumping){
		animation.CrossFade(idleanimation.name, 0.5f);
		animation[idleanimation.name].speed = idlespeed;
		}
		// Disabled only halts movement here; the coroutine keeps cycling the flags and animations.
		if (movingup && !Disabled){
			transform.Translate (Vector3.up * speed * Time.deltaTime);
			// Speed drops by a fixed 0.1 per frame, not per second: starting from 1 it reaches
			// about zero after ten frames, then turns negative and moves the object downward.
			speed = speed - 0.1F;
		}
		if (movingdown && !Disabled){
			transform.Translate (Vector3.down * speed * Time.deltaTime);
			speed = speed + 0.1027F;
		}
	}
}
