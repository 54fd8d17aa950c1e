/*
 * Reports player trigger contact to the scene object named Alarm. On the alarm's replies, it
 * switches the camera's materials and this object's light between alarm and normal states.
 */
using UnityEngine;

[System.Serializable]
public class SecurityCamLight : MonoBehaviour {

	public Transform ThisCamera;

	GameObject Alarm;
	
	public virtual void Start () {
	Alarm = GameObject.Find("Alarm");
	}
	
	
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter(Collider other){
		// Enter fires once per entry, while Stay below fires every physics step as long as the
		// player remains inside.
		if(other.tag == "Player"){
			Alarm.SendMessage("AlarmTriggered");
		}
	}
	
	public virtual void OnTriggerStay(Collider other){
		if(other.tag == "Player"){
			Alarm.SendMessage("StillTriggered");
		}
	}
	
	public virtual void AlarmIsOn(){
		ThisCamera.BroadcastMessage("ChangeMat");
		gameObject.SendMessage("RedLight");
	}
	
	public virtual void AlarmIsOff(){
		ThisCamera.BroadcastMessage("ChangeMatback");
		gameObject.SendMessage("NormalLight");
	}
}
