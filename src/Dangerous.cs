/*
 * Makes a trigger collider act on whatever enters or stays in it, with inspector flags choosing
 * the effect. Fire sends Melt, Sharp cuts objects tagged Rope, and DestroyStuff destroys objects
 * tagged Destroyable. Players and enemies get damage or a kill by SendMessage. Self-removal goes
 * through a "Destroy" message to ThisObject, after an optional particle spawn and a Destroydelay
 * wait, and Destroy here removes the object only when DestroyWithThisScript is set. Start can
 * disable the collider and schedule a timed self-destruct, and Disable and Activate toggle the
 * collider.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Dangerous : MonoBehaviour 
{
	bool Enabled;
    /// <summary>
    /// Receives every self-destruct "Destroy" message, so it must be assigned or those sends throw.
    /// </summary>
    public Transform ThisObject; 
	public bool HurtEnemies;
	public bool Disableatstart;
	public float Destroydelay;
	public bool DestroyAfterTime;
	public float DestroyAfterTimeTimer = 3;
	public bool DestroyOnImpact;
	public bool DestroyOnImpactWithPlayer;
	public bool DestroyOnImpactWithDestroyable;
	public bool DestroyStuff;
	public GameObject PSDestroyImpact;
	public bool EmitPS = true;
	public bool Fire;
	public bool Sharp;
	public bool InstantKillToPlayers;
	public bool InstantKillToEnemies;
	public bool DestroyWithThisScript = true;
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		// The collider stays off until Activate is called.
		if (Disableatstart )
			collider.enabled = false;
		
		if (DestroyAfterTime)
		{
			
			// Total lifetime is DestroyAfterTimeTimer plus Destroydelay: with 3 and 0.5 the
			// Destroy message goes out 3.5 s after Start.
			yield return new WaitForSeconds(DestroyAfterTimeTimer);	
			
			if(EmitPS){
				GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
			}
				
			yield return new WaitForSeconds(Destroydelay);
			// Without DontRequireReceiver, Unity logs an error if nothing on ThisObject handles
			// Destroy.
			ThisObject.SendMessage("Destroy", 1);
			
		
		}
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine. The blocks below are independent,
	/// so one contact can melt, cut, destroy and self-destruct in turn.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter ( Collider  other  ) 
	{
		// After this 0.05 s wait, other may already be destroyed, which is what the null checks
		// catch.
		yield return new WaitForSeconds (0.05f);
		if (other != null && Fire)
			
			{
				other.gameObject.SendMessage("Melt",1, SendMessageOptions.DontRequireReceiver);
				
				// This fire branch reuses DestroyOnImpactWithDestroyable, so with Fire set it
				// self-destructs on any collider, whatever its tag.
				if (DestroyOnImpactWithDestroyable)
					{
						
						if(EmitPS){
							GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
						}
							
						yield return new WaitForSeconds (Destroydelay);
						ThisObject.SendMessage("Destroy",1);
						
					}
			}
		
		if (other != null && Sharp){
			if (other.tag == "Rope"){	
				other.gameObject.SendMessage("Cut",1, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if (other != null)
		{
			if(other.tag == "Destroyable")
			{
				if(DestroyStuff)
				{
					other.gameObject.SendMessage("Destroy",1, SendMessageOptions.DontRequireReceiver);
					
					if (DestroyOnImpactWithDestroyable)
					{
						
						if(EmitPS){
							GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
						}
							
						yield return new WaitForSeconds (Destroydelay);
						ThisObject.SendMessage("Destroy",1);
					
					}
				}
			
			}
		}
		
		
		// Not tied to other or its tag, so any contact starts the self-destruct.
		if(DestroyOnImpact)
		{
			if(EmitPS){
				GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
			}
							
			yield return new WaitForSeconds (Destroydelay);
			ThisObject.SendMessage("Destroy",1);
		}
		
		
	}
	
	/// <summary>
	/// Unity calls this on every physics step while the contact lasts, so a non-instant hazard
	/// sends ApplyDamage and LoseDatScore on each step, not once.
	/// </summary>
	public virtual IEnumerator OnTriggerStay( Collider other  ) 
	{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			if(InstantKillToPlayers)
				other.gameObject.SendMessage("Kill",1, SendMessageOptions.DontRequireReceiver);
				
			if(!InstantKillToPlayers){
				other.gameObject.SendMessage("ApplyDamage",1, SendMessageOptions.DontRequireReceiver);
				
				other.gameObject.SendMessage("LoseDatScore",1, SendMessageOptions.DontRequireReceiver);
				
				if(DestroyOnImpactWithPlayer){
					
						
					if(EmitPS){
						GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
					}
						
					yield return new WaitForSeconds (Destroydelay);
					ThisObject.SendMessage("Destroy",1, SendMessageOptions.DontRequireReceiver);
				}
			}
		
		}
		
		
		// Enemies are affected only with HurtEnemies set, and this self-destruct reads the same
		// DestroyOnImpactWithPlayer flag as the player branch.
		if (other.tag == "Enemy")
		{

			if (HurtEnemies)
			{
				if(InstantKillToEnemies)
					{
					other.gameObject.SendMessage("Kill",1, SendMessageOptions.DontRequireReceiver);
					}
				
				if(!InstantKillToEnemies){
					other.gameObject.SendMessage("Hit",1, SendMessageOptions.DontRequireReceiver);
					
					
					if(DestroyOnImpactWithPlayer){
						
						if(EmitPS){
							GameObject ImpactPS = (GameObject) Instantiate(PSDestroyImpact,gameObject.transform.position, Quaternion.identity);
						}
						yield return new WaitForSeconds (Destroydelay);
						ThisObject.SendMessage("Destroy",1, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Handles the Destroy messages when ThisObject is this object; with DestroyWithThisScript off,
	/// a message arriving here does nothing.
	/// </summary>
	public virtual void Destroy () {
		
		if(DestroyWithThisScript)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
/// <summary>
/// Disable and Activate need a collider on this object.
/// </summary>
public virtual void Disable () {
	
	collider.enabled = false;
}
public virtual void Activate () {
	
	collider.enabled = true;
}
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}
