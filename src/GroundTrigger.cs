using UnityEngine;
using System.Collections;


[System.Serializable]
public class GroundTrigger : MonoBehaviour {
	
	public Transform TheFunction;
	public string FunctionName;
	public bool ReUseable;
	public bool Used;
	public float TriggerDelay;
	
	public virtual void Start (){
		
	}
	
	public virtual void Update (){
		
	}
	
	public virtual System.Collections.IEnumerator OnTriggerEnter ( Collider other   ){
		if(other.tag== "Untagged"){
			if(Used == false){
				
				// Used is set before the delay for a one-shot trigger, so later entries during
				// the wait do not send the message again.
				if(ReUseable == false){
					Used = true;
				}
				yield return new WaitForSeconds(TriggerDelay);
				TheFunction.SendMessage(FunctionName, 1);
				if(ReUseable == false){
					Used = true;
				}
			}
		}
	}
	
	
	
	
	
}
