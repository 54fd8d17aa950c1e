/*
 * When a collider tagged TagToLookFor enters, calls TheFunction with argument 1 on that collider's
 * object, or on Other if SendToOther is set; Disable and Activate switch the trigger off and on.
 */
using UnityEngine;

[System.Serializable]
public class SendMessageOnObjectEnter : MonoBehaviour {
	
	public string TagToLookFor;
	public string TheFunction;
	
	public bool SendToOther;
	public Transform Other;
	
	public virtual void Start () {
	}

	public virtual void OnTriggerEnter(Collider other){
		
		if(!SendToOther && other.tag == TagToLookFor){
			other.gameObject.SendMessage(TheFunction, 1, SendMessageOptions.DontRequireReceiver);
		}
		
		if(SendToOther && other.tag == TagToLookFor){
			Other.SendMessage(TheFunction, 1, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Disable(){
		collider.enabled = false;
	}
	
	public virtual void Activate(){
		collider.enabled = true;
	}
}
