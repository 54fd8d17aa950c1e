/*
 * Waits Delay seconds after a collider enters, then, if it is tagged PlayerAttack, sends it
 * softBounce, softSuperBounce or softHyperBounce as chosen by the Super and Hyper flags. With both
 * flags true, none of the checks passes and nothing is sent. Enable and Disable switch the area by
 * toggling the collider.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BounceArea : MonoBehaviour
{

	public float Delay;

	public bool Super = false;

	public bool Hyper = false;

	public virtual IEnumerator  OnTriggerEnter ( Collider other  ){
		yield return new WaitForSeconds(Delay);

		if (Super == false && Hyper == false && other.tag == "PlayerAttack")
			other.gameObject.SendMessage("softBounce", 1, SendMessageOptions.DontRequireReceiver);
		if (Super == true && Hyper == false && other.tag == "PlayerAttack")
			other.gameObject.SendMessage("softSuperBounce", 1, SendMessageOptions.DontRequireReceiver);
		if (Super == false && Hyper == true && other.tag == "PlayerAttack")
			other.gameObject.SendMessage("softHyperBounce", 1, SendMessageOptions.DontRequireReceiver);

	}

	public virtual void  Enable (){
		collider.enabled = true;
	}

	public virtual void  Disable (){
		collider.enabled = false;
	}

	public virtual void  Main (){
	}

}
