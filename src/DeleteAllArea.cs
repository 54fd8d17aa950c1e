/*
 * Destroys the whole game object of any collider entering this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class DeleteAllArea : MonoBehaviour 
{
 public virtual void OnTriggerEnter ( Collider  other  ) 
	{
		UnityEngine.Object.Destroy(other.gameObject);
	}
	
	
	public virtual void Main () {
	}
}
