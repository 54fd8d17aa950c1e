/*
 * Runs a repeating timed attack while a player stays in the trigger. Attacklock holds off a new
 * attack until the cycle ends, and Disabled, set through the message handlers, blocks new cycles.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SerpentAI : MonoBehaviour {
	
	public Transform Enemy;
	
	public Transform NewDamagearea;
	
	public bool Attacklock;
	
	public bool Disabled;
	
	public bool UsePS;
	public GameObject PS;
	
	public virtual void Update (){
		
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
	/// One cycle lasts 5.85 s. The damage area opens 1.75 s after the attack animation and stays
	/// active for 0.1 s, and the optional particle object spawns at this object's position. Idle is
	/// sent 1.8 s later, and the lock clears 2.2 s after that.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerStay ( Collider other   ){
		if(other.tag == "Player"){
			if(Attacklock == false){
				if(Disabled==false){
				Attacklock = true;
				Enemy.SendMessage("Attackanim", 1);
				yield return new WaitForSeconds(1.75f);
				NewDamagearea.SendMessage("Activate", 1);
				if(UsePS==true){
					GameObject ThePS = Instantiate(PS, gameObject.transform.position, Quaternion.identity) as GameObject;
				}
				yield return new WaitForSeconds(0.1f);
				NewDamagearea.SendMessage("Disable", 1);
				yield return new WaitForSeconds(1.8f);
				Enemy.SendMessage("Idle", 1);
				yield return new WaitForSeconds(2.2f);
				Attacklock = false;
					
				}
			}
		}
	}
	
	
}
