/*
 * Plays bounce reactions for the object it is attached to. Each of the six coroutines waits 0.01
 * seconds, spawns an effect at HitEffectPosition and sends Enemybounce, Enemybounce2 or
 * Enemybounce3 to the same object. The hard variants spawn HitEffect and the soft ones
 * BounceEffect; otherwise each pair is identical. All of them are skipped while Mega is set.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class EnemyInteraction : MonoBehaviour
{
		public bool Mega  = false;
		public Transform HitEffectPosition;
		public GameObject HitEffect;
		public GameObject BounceEffect;
	
		 public virtual IEnumerator Bounce()
		{
				// Mega is checked before the wait, so a change during those 0.01 seconds does not
				// stop the bounce.
				if (!Mega) {
						yield return new WaitForSeconds(0.01f);
						GameObject HitPS = (GameObject) (GameObject.Instantiate(HitEffect, HitEffectPosition.transform.position, Quaternion.identity));
						gameObject.SendMessage("Enemybounce");
				}
		}
		
		 public virtual IEnumerator SuperBounce()
		{
		if (Mega == false) {
				yield return new WaitForSeconds(0.01f);
				GameObject HitPS2 = (GameObject) (GameObject.Instantiate(HitEffect, HitEffectPosition.transform.position, Quaternion.identity));
				gameObject.SendMessage("Enemybounce2");
		}
	}
	
		 public virtual IEnumerator HyperBounce()
		{
		if (Mega == false) {
				yield return new WaitForSeconds(0.01f);
				GameObject HitPS3 = (GameObject) (GameObject.Instantiate(HitEffect, HitEffectPosition.transform.position, Quaternion.identity));
				gameObject.SendMessage("Enemybounce3");
		}
	}
	
		 public virtual IEnumerator softBounce()
		{
				if (!Mega) {
						yield return new WaitForSeconds(0.01f);
						GameObject HitPS1 = (GameObject) (GameObject.Instantiate(BounceEffect, HitEffectPosition.transform.position, Quaternion.identity));
						gameObject.SendMessage("Enemybounce");
				}
				
		}
		
		 public virtual IEnumerator softSuperBounce()
		{
		if (Mega == false) {
				yield return new WaitForSeconds(0.01f);
				GameObject HitPS12 = (GameObject) (GameObject.Instantiate(BounceEffect, HitEffectPosition.transform.position, Quaternion.identity));
				gameObject.SendMessage("Enemybounce2");
		}
	}
	
		 public virtual IEnumerator softHyperBounce()
		{
		if (Mega == false) {
				yield return new WaitForSeconds(0.01f);
				GameObject HitPS13 = (GameObject) (GameObject.Instantiate(BounceEffect, HitEffectPosition.transform.position, Quaternion.identity));
				gameObject.SendMessage("Enemybounce3");
		}
	}
		
		/// <summary>
		/// Matches the message DamageReceiver sends to its own object when Mega starts, so this
		/// flag stays in step when both components sit on one object.
		/// </summary>
		public virtual void YouAreMega()
		{
				Mega = true;
		}
		
		public virtual void YouAreNotMega()
		{
				Mega = false;
		}
		
		public virtual void Main()
		{
		}
}
