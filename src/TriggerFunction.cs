/*
 * Sends FunctionName to TheFunction when a player-tagged collider stays in the trigger, or any
 * collider when TriggerOnAnything is set. With CallOnExit set, it sends FunctionName2 when such a
 * collider leaves. Both handlers are coroutines. The Used flag is set before the first wait, so
 * later stay calls do nothing until ReUseable clears it. DisableOnEnter switches the collider off
 * for a time, and Enable and Disable let other objects do the same.
 */
using UnityEngine;
using System.Collections;

public class TriggerFunction : MonoBehaviour
{
//use this script and attach it to a trigger collider, with this script you can trigger scripts of a object
	//with / without a delay
	
	public Transform TheFunction;
	public string FunctionName;
	public string FunctionName2;
	public bool ReUseable;
	public bool Used;
	public float TriggerDelay;
	public float TriggerDelay2;
	
	public bool CallOnExit;
	
	public bool DisableOnEnter;
	public bool DisableOnEnterNoEnable;
	public float DisableDelay;
	
	public bool BounceOnEnter;

	public bool TriggerOnAnything;
		
	public void Start ()
	{
	
	}
	
	public void Update ()
	{
	
	}
	
	public void OnTriggerEnter (Collider other)
	{
		// Bounce goes back to the entering collider and does not depend on Used.
		if (BounceOnEnter && other.tag == "PlayerAttack") {
		
			other.SendMessage("Bounce");
		}
	}
	
	
	public IEnumerator OnTriggerStay (Collider other)
	{
		
		if(TriggerOnAnything==false)
		{
		// Fires for Player, InvisiblePlayer or PlayerAttack tags, each only while TheFunction is
		// set and Used is false.
		if (TheFunction != null && Used == false && other.tag == "Player" || TheFunction != null && Used == false && other.tag == "InvisiblePlayer" || TheFunction != null && Used == false && other.tag == "PlayerAttack") {
			Used = true;
			// Example: with TriggerDelay2 0.5 and TriggerDelay 2, the message is sent at 0.5 s and
			// reuse is allowed at 2.5 s.
			yield return new WaitForSeconds (TriggerDelay2);
			// Passes 1 as the argument, and a target that lacks the method is ignored.
			TheFunction.SendMessage (FunctionName, 1, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (TriggerDelay);
			
			if (ReUseable) {
				Used = false;
			}
			
			if (DisableOnEnter) {
				yield return new WaitForSeconds (DisableDelay);
				collider.enabled = false;
				
				// Otherwise the collider stays off until Enable is called.
				if (DisableOnEnterNoEnable == false) {
					yield return new WaitForSeconds (1);
					collider.enabled = true;
				}
			}
		}
		}
		
		else if(TriggerOnAnything)
		{
			if (TheFunction != null && Used == false) {
				Used = true;
				yield return new WaitForSeconds (TriggerDelay2);
				TheFunction.SendMessage (FunctionName, 1, SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds (TriggerDelay);
			
				if (ReUseable) {
					Used = false;
				}
			
				if (DisableOnEnter) {
					yield return new WaitForSeconds (DisableDelay);
					collider.enabled = false;
					yield return new WaitForSeconds (1);
				
					if (DisableOnEnterNoEnable == false) {
						yield return new WaitForSeconds (1);
						collider.enabled = true;
					}
				}
		}
	}
	}
	
	public IEnumerator OnTriggerExit (Collider other)
	{
		if(TriggerOnAnything == false)
		{
		// A Player exit needs Used to be false, while an InvisiblePlayer exit is taken whatever
		// Used holds.
		if (CallOnExit && TheFunction != null && Used == false && other.tag == "Player" || CallOnExit && TheFunction != null && other.tag == "InvisiblePlayer") {
			Used = true;
			
			if (DisableOnEnter) {
				collider.enabled = false;
				yield return new WaitForSeconds (1);
				collider.enabled = true;
			}

			yield return new WaitForSeconds (TriggerDelay);
			TheFunction.SendMessage (FunctionName2, 1, SendMessageOptions.DontRequireReceiver);
			if (ReUseable) {
				Used = false;
			}
		}
		}
	
		else if (CallOnExit && TheFunction != null ) {
				Used = true;
			
			if (DisableOnEnter) {
				collider.enabled = false;
				yield return new WaitForSeconds (1);
				collider.enabled = true;
			}

			yield return new WaitForSeconds (TriggerDelay);
			TheFunction.SendMessage (FunctionName2, 1, SendMessageOptions.DontRequireReceiver);
			if (ReUseable) {
				Used = false;
			}
		}
	
	}
	
	public void Enable ()
	{
		collider.enabled = true;
	}

	public void Disable ()
	{
		collider.enabled = false;
	}
}
