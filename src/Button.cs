/*
 * Acts as a switch pressed by a PlayerAttack collider, or by any collider when
 * OnlyTriggerByPlayers is false. Hammered spawns Effect, plays HammeredAnim and sets PressedDown.
 * Update turns that flag into a single FunctionName message to FunctionObject, using PressLock to
 * stop repeats, and disables the collider. With ReverseFunctionLater set, RevertFunc runs after
 * RevertTimer seconds: it replays the clip at Hammeredanimspeed2, sends FunctionNameReverted and
 * clears PressedDown, so Update re-enables the collider.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Button : MonoBehaviour
{

	public AnimationClip HammeredAnim;

	public float Hammeredanimspeed = 1;

	public float Hammeredanimspeed2 = -1;

	public bool PressedDown = false;

	public bool PressLock = false;

	public bool OnlyTriggerByPlayers = true;

	public Transform FunctionObject;

	public string FunctionName;

	public bool ReverseFunctionLater = false;

	public float RevertTimer = 0;

	public string FunctionNameReverted;

	public GameObject Effect;

	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "PlayerAttack" && OnlyTriggerByPlayers == true)
			StartCoroutine(Hammered());
		if (OnlyTriggerByPlayers == false)
			StartCoroutine(Hammered());
	}

	public virtual IEnumerator  Hammered (){
		Instantiate (Effect, gameObject.transform.position, Quaternion.identity);
		PressedDown = true;
		animation.CrossFade(HammeredAnim.name,0.2f);
		animation[HammeredAnim.name].speed = (Hammeredanimspeed);
		if (ReverseFunctionLater == true){
			yield return new WaitForSeconds(RevertTimer);
			RevertFunc();
		}
	}

	public virtual void  RevertFunc (){
		Instantiate (Effect, gameObject.transform.position, Quaternion.identity);
		animation.CrossFade(HammeredAnim.name,0.2f);
		// A negative speed, such as the default -1, plays the clip in reverse.
		animation[HammeredAnim.name].speed = (Hammeredanimspeed2);
		PressedDown = false;
		FunctionObject.SendMessage(FunctionNameReverted, 1);
	}

	public virtual void  Update (){
		if (PressedDown == true && PressLock == false){
			PressLock = true;
			FunctionObject.SendMessage(FunctionName, 1);
			collider.enabled = false;
		}
		if (PressedDown == false){
			PressLock = false;
			collider.enabled = true;
		}

	}

	public virtual void  Main (){
	}

}
