/*
 * Tracks a boss's health and shield, and drives the fight by sending messages to its own
 * GameObject, Bosscam and Block2. Each frame, Update picks a difficulty message from health,
 * starts Die once health reaches zero, and sets the shield flag from shield health. Each of the
 * three damage coroutines takes one point of health, plays its own clip and pauses the AI for
 * three seconds. OnGUI shows the health bar only between Battlestart and death.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BossHealthTrisanthemum : MonoBehaviour
{
	public string BossName;

	public bool Shield;

	public bool Battlestarted;

	public bool Damagelock;

	public bool Deathlock;

	public bool DeadEnemy;

	public Transform Mainenemy;

	public Transform Bosscam;

	public Transform Block2;

	public AnimationClip Idleanimation;

	public float IdleAnimSpeed;

	public AnimationClip Damageanimation;

	public float DamageAnimSpeed;

	public AnimationClip Damageanimation2;

	public float DamageAnimSpeed2;

	public AnimationClip Damageanimation3;

	public float DamageAnimSpeed3;

	public float Damagedelay;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed;

	public float Destroydelay;

	/// <summary>
	/// Starts at 6, the same maximum OnGUI uses for the bar; each damage coroutine subtracts
	/// exactly 1.
	/// </summary>
	public float Health;

	public float Shieldhealth;

	public BossHealthTrisanthemum()
	{
		BossName = "Boss";
		Shield = true;
		IdleAnimSpeed = 1f;
		DamageAnimSpeed = 1f;
		DamageAnimSpeed2 = 1f;
		DamageAnimSpeed3 = 1f;
		Damagedelay = 1f;
		DeathAnimSpeed = 1f;
		Destroydelay = 1f;
		Health = 6f;
		Shieldhealth = 3f;
	}

	public virtual void Update()
	{
		// Above 4 sends Easydiff, strictly between 2 and 4 sends Mediumdiff, and below 2 sends
		// Harddiff; at exactly 4 or 2 none is sent that frame.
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
		// The exact comparison works because health falls from 6 in whole steps; Deathlock stops a
		// new coroutine from starting on each later frame.
		if ((Health == 0f) && !Deathlock)
		{
			StartCoroutine(Die());
		}
		// Below 1 clears Shield and above 0 sets it, so a value such as 0.5 passes both checks and
		// the second leaves Shield true.
		if (!(Shieldhealth >= 1f))
		{
			Shield = false;
		}
		if (!(Shieldhealth <= 0f))
		{
			Shield = true;
		}
		return;
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
		Block2.SendMessage("Lock", 1);
		return;
	}

	public virtual System.Collections.IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			// Deathlock is checked only before this wait, so the idle clip still plays if death
			// begins during it.
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.2f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
		yield break;
	}

	public virtual System.Collections.IEnumerator DMGF()
	{
		// Stays true from the hit until the AI is re-enabled and told to choose an action three
		// seconds later.
		Damagelock = true;
		Bosscam.SendMessage("Shake", 1);
		Health--;
		animation.CrossFade(Damageanimation.name, 0.2f);
		animation[Damageanimation.name].speed = DamageAnimSpeed;
		gameObject.SendMessage("DisableAI", 1);
		yield return new WaitForSeconds(3);
		gameObject.SendMessage("EnableAI", 1);
		gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
		yield break;
	}

	public virtual System.Collections.IEnumerator DMGI()
	{
		Damagelock = true;
		Bosscam.SendMessage("Shake", 1);
		Health--;
		animation.CrossFade(Damageanimation2.name, 0.2f);
		animation[Damageanimation2.name].speed = DamageAnimSpeed2;
		gameObject.SendMessage("DisableAI", 1);
		yield return new WaitForSeconds(3);
		gameObject.SendMessage("EnableAI", 1);
		gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
		yield break;
	}

	public virtual System.Collections.IEnumerator DMGL()
	{
		Damagelock = true;
		Bosscam.SendMessage("Shake", 1);
		Health--;
		animation.CrossFade(Damageanimation3.name, 0.5f);
		animation[Damageanimation3.name].speed = DamageAnimSpeed3;
		gameObject.SendMessage("DisableAI", 1);
		yield return new WaitForSeconds(3);
		gameObject.SendMessage("EnableAI", 1);
		gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
		yield break;
	}

	public virtual System.Collections.IEnumerator Die()
	{
		if (!Deathlock)
		{
			Block2.SendMessage("Open", 1);
			// Set before the first yield, so Update's repeated check and any second Die call do
			// nothing.
			Deathlock = true;
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
			Block2.SendMessage("Open", 1);
		}
		yield break;
	}

	public virtual void Disableallcolliders()
	{
		collider.enabled = false;
		return;
	}

	public virtual void Enableallcolliders()
	{
		collider.enabled = true;
		return;
	}

	public virtual void Disable()
	{
		collider.enabled = false;
		return;
	}

	public virtual void Activate()
	{
		collider.enabled = true;
		return;
	}

	public virtual void OnGUI()
	{
		GUIStyle labelStyle = new GUIStyle("label");
		labelStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, labelStyle);
			GUI.backgroundColor = Color.red;
			// A value of 0 with size Health over a 0 to 6 range makes the thumb's length show
			// remaining health; 3 health fills half the bar.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 400f), 0f, Health, 0f, 6f);
		}
		return;
	}
}
