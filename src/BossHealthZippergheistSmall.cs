/*
 * Handles a smaller boss form whose trigger reacts to touching the player object itself, sending
 * score and bounce messages to the player and ExitBattle to its own object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthZippergheistSmall : MonoBehaviour
{
	public bool Damagelock = false;

	public bool Deathlock = false;

	public bool DeadEnemy = false;

	public Transform Damagearea;

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Damagelock is set before the first yield and cleared two seconds later, so repeated
		// contact in that window is ignored.
		if (other.tag == "Player" && !Damagelock)
		{
			Damagelock = true;
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("ExitBattle", 1);
			yield return new WaitForSeconds(2f);
			Damagelock = false;
		}
	}

	/// <summary>
	/// Turns off this collider and the damage area for three seconds, then turns both back on.
	/// </summary>
	public virtual IEnumerator Merge()
	{
		Disableallcolliders();
		yield return new WaitForSeconds(3f);
		Enableallcolliders();
	}

	public virtual void Disableallcolliders()
	{
		collider.enabled = false;
		Damagearea.SendMessage("Disable", 1);
	}

	public virtual void Enableallcolliders()
	{
		collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
	}

	public virtual void Disable()
	{
		collider.enabled = false;
	}

	public virtual void Activate()
	{
		collider.enabled = true;
	}
}
