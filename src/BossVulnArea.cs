/*
 * Marks a weak spot on the boss. Any collider tagged TAG sends SemiHit, while a PlayerAttack
 * collider sends Hit only when HurtReady is set, bounces the attacker and then switches this
 * collider off for ReEnableDelay seconds so one attack lands once.
 */
using UnityEngine;
using System.Collections;

public class BossVulnArea : MonoBehaviour 
{
	public string TAG;
	public Transform TheBoss;
	
	public bool HurtReady;
	
	public float ReEnableDelay = 3;
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == TAG)
		TheBoss.SendMessage("SemiHit", 1);
		
		if (HurtReady)
		if (other.tag == "PlayerAttack")
		{
			TheBoss.SendMessage("Hit", 1);
			Disable();
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);

			yield return new WaitForSeconds(ReEnableDelay);
			
			Enable();
		}
	}
	
	public virtual void Enable ()
	{
		collider.enabled = true;
	}
	
	public virtual void Disable ()
	{
		collider.enabled = false;
	}
}
