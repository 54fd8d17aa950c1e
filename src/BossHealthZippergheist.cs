/*
 * Tracks a boss's shield and health, reacting to player attacks that reach its trigger collider
 * and talking to other components on the same object through SendMessage. OnTriggerEnter lowers
 * Shieldhealth while shielded, or Health once exposed. Update turns those numbers into shield
 * state, difficulty messages and the start of Die. OnGUI draws the name and both bars once
 * Battlestart has been called.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthZippergheist : MonoBehaviour
{
	public string BossName = "Boss";

	public bool Shield = true;

	public bool Battlestarted = false;

	public bool Damagelock = false;

	public bool Deathlock = false;

	public bool DeadEnemy = false;

	public Transform Mainenemy;

	public Transform Damagearea;

	public AnimationClip Idleanimation;

	public float IdleAnimSpeed = 1f;

	public AnimationClip ShieldedDamageanimation;

	public float ShieldedDamageAnimSpeed = 1f;

	public AnimationClip Damageanimation;

	public float DamageAnimSpeed = 1f;

	public float Damagedelay = 1f;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed = 1f;

	public float Destroydelay = 1f;

	public float Health = 6f;

	public float Shieldhealth = 3f;

	/// <summary>
	/// Runs as a coroutine, so the waits below keep Damagelock set for four seconds in either
	/// branch, and repeated trigger contacts in that window count as a single hit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "PlayerAttack" && !Damagelock)
		{
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
			if (Shield)
			{
				StartCoroutine(Idle_damage());
				animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
				animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
				// From the starting value of 3, three shielded hits bring this to 0, and then
				// Update drops the shield.
				Shieldhealth -= 1;
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(2f);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				yield return new WaitForSeconds(2f);
				Damagelock = false;
				// Seventeen seconds after a shielded hit the shield is set back to 1, even if more
				// hits landed meanwhile.
				yield return new WaitForSeconds(13f);
				Shieldhealth = 1f;
			}
			else if (!Shield)
			{
				StartCoroutine(Idle_damage());
				animation.CrossFade(Damageanimation.name, 0.5f);
				animation[Damageanimation.name].speed = DamageAnimSpeed;
				// Health starts at 6 and drops in whole steps, so it lands on exactly 0, which the
				// equality test in Update relies on.
				Health -= 1;
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(1f);
				gameObject.SendMessage("ExitBattle", 1);
				// With the shield back at 1, the next shielded hit exposes the boss again.
				Shieldhealth = 1f;
				yield return new WaitForSeconds(1f);
				gameObject.SendMessage("EnableAI", 1);
				yield return new WaitForSeconds(2f);
				Damagelock = false;
			}
		}
	}

	/// <summary>
	/// Re-derives state every frame and sends the matching messages on every frame, not only when a
	/// value changes.
	/// </summary>
	public virtual void Update()
	{
		// Health above 4 gives easy, strictly between 2 and 4 gives medium, and below 2 gives
		// hard; at exactly 4 or 2 none of the three is sent.
		if (!(Health <= 4f))
		{
			gameObject.SendMessage("Easydiff", 1);
		}
		if (!(Health <= 2f) && !(Health >= 4f))
		{
			gameObject.SendMessage("Mediumdiff", 1);
		}
		if (!(Health >= 2f))
		{
			gameObject.SendMessage("Harddiff", 1);
		}
		// Die sets Deathlock before its first yield, so this starts it only once.
		if (Health == 0f && !Deathlock)
		{
			StartCoroutine(Die());
		}
		// With whole-number shield values, 0 or below makes the boss vulnerable and 1 or above
		// shields it.
		if (!(Shieldhealth >= 1f))
		{
			Shield = false;
			gameObject.SendMessage("IsVulnerable", 1);
		}
		if (!(Shieldhealth <= 0f))
		{
			Shield = true;
			gameObject.SendMessage("IsNotVulnerable", 1);
		}
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
	}

	public virtual IEnumerator Idle_damage()
	{
		// Deathlock is checked only before the wait, so the return to idle can still play if death
		// begins during Damagedelay.
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			collider.enabled = false;
			Deathlock = true;
			Damagearea.SendMessage("Disable", 1);
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			// Setting DeadEnemy after this delay is what hides the bars in OnGUI.
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
		}
	}

	public virtual void ReturnShield()
	{
		Shieldhealth = 1f;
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

	public virtual void OnGUI()
	{
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, 4f);
			GUI.backgroundColor = Color.yellow;
			GUI.HorizontalScrollbar(new Rect(880f, 90f, 200f, 300f), 0f, Shieldhealth, 0f, 1f);
		}
	}
}
