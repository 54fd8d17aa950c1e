/*
 * Trigger that, on contact with a Dissolve-tagged object, sends HitPlatform and then SemiHit to
 * TheAngler; Enable and Disable toggle its collider.
 */
using System;
using UnityEngine;

[Serializable]
public class AnglerNose : MonoBehaviour
{
	public Transform TheAngler;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Dissolve")
		{
			TheAngler.SendMessage("HitPlatform", 1);
			TheAngler.SendMessage("SemiHit", 1);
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
