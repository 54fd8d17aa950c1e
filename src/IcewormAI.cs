/*
 * Runs one timed strike against a player entering the trigger and then leaves the enemy dizzy.
 * OnTriggerEnter sets Dizzy when the strike ends, and Update reacts to it once, with Dizzylock
 * keeping Dizzyanim from being sent again.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class IcewormAI : MonoBehaviour {
	
	public Transform Enemy;
	
	public Transform NewDamagearea;
	public Transform Iceblock;
	public Transform Vulnerablearea;
	
	public bool Attacklock;
	
	public bool Dizzy;
	public bool Dizzylock;
	
	public bool Disabled;
	
	public virtual void Update (){
		if(Dizzy == true){
			if(Dizzylock == false){
				Attacklock = true;
				Dizzylock = true;
				Enemy.SendMessage("Dizzyanim", 1);
			}
		}
	}
	
	public virtual void Disable (){
		Disabled = true;
	}
	
	public virtual void Activate (){
		Disabled = false;
	}
	
	public virtual void Disablefunction (){
		Disabled = true;
	}
	
	public virtual void Enablefunction (){
		Disabled = false;
	}
	
	/// <summary>
	/// The vulnerable area is disabled and the attack animation starts. After 0.75 s the damage
	/// area is active for 0.5 s. Then the ice block, if set, gets Destroy and the vulnerable area
	/// returns, 1.25 s after the touch.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter ( Collider other   ){
		if(other.tag == "Player"){
			if(Attacklock == false){
				if(Disabled==false){
					
					Attacklock = true;
					Vulnerablearea.SendMessage("Disable",1);
					Enemy.SendMessage("Attackanim", 1);
					yield return new WaitForSeconds(0.75f);
					NewDamagearea.SendMessage("Activate", 1);
					yield return new WaitForSeconds(0.5f);
					NewDamagearea.SendMessage("Disable", 1);
					if(Iceblock != null){
						Iceblock.SendMessage("Destroy", 1);
					}
					Vulnerablearea.SendMessage("Activate",1);
					
					Dizzy = true;
				}
			}
		}
	}
	
	
}
