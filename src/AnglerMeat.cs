/*
 * Trigger that, when touched by a Player or InvisiblePlayer, sends Hit to TheAngler, bounces the
 * toucher and disables its own collider.
 */
using System;
using UnityEngine;

[Serializable]
public class AnglerMeat : MonoBehaviour
{
	public Transform TheAngler;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			TheAngler.SendMessage("Hit", 1);
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			// The collider stays off until Enable is called.
			Disable();
		}
	}

	public virtual void Enable()
	{
		this.collider.enabled = true;
	}

	public virtual void Disable()
	{
		this.collider.enabled = false;
	}

	public virtual void Main()
	{
	}
}
