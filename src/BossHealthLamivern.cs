/*
 * Runs a boss's health, hit reactions and death using legacy Animation clips and SendMessage calls
 * to its own GameObject, a damage-area transform, a camera transform and a blocking transform. Hit
 * and SemiHit each take one point, play a damage clip and pause the AI, then restore it unless
 * death has begun. Update turns the remaining health into a difficulty message every frame and
 * starts Die once health reaches zero. Deathlock is shared by every coroutine, so nothing restores
 * the AI after death, and OnGUI shows a name and bar only while the battle has started and the
 * boss is not dead.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthLamivern : MonoBehaviour
{
	public string BossName;

	public bool Battlestarted;

	public bool Damagelock;

	public bool Deathlock;

	public bool DeadEnemy;

	public Transform Mainenemy;

	public Transform Bosscam;

	public Transform Damagearea;

	public Transform Block2;

	public AnimationClip Idleanimation;

	public float IdleAnimSpeed;

	public AnimationClip Damageanimation;

	public float DamageAnimSpeed;

	public AnimationClip Damageanimation2;

	public float DamageAnimSpeed2;

	public float Damagedelay;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed;

	public float Destroydelay;

	public float Health;

	public BossHealthLamivern()
	{
		BossName = "Boss";
		IdleAnimSpeed = 1f;
		DamageAnimSpeed = 1f;
		DamageAnimSpeed2 = 1f;
		Damagedelay = 1f;
		DeathAnimSpeed = 1f;
		Destroydelay = 1f;
		// Six points start the bar full, since OnGUI draws it on a 0 to 5 scale.
		Health = 6f;
	}

	public virtual IEnumerator Hit()
	{
		Damagelock = true;
		Damagearea.SendMessage("Disable", 1);
		Bosscam.SendMessage("Shake", 1);
		Health -= 1f;
		animation.CrossFade(Damageanimation.name, 0.5f);
		animation[Damageanimation.name].speed = DamageAnimSpeed;
		gameObject.SendMessage("DisableAI", 1);
		// The AI stays paused for a fixed 3 seconds, whatever the length of the damage clip.
		yield return new WaitForSeconds(3f);
		// Re-enabling only when not dead stops a hit that landed just before death from waking the
		// AI again.
		if (!Deathlock)
		{
			Damagearea.SendMessage("Activate", 1);
			gameObject.SendMessage("EnableAI", 1);
			gameObject.SendMessage("Chooseaction", 1);
		}
		Damagelock = false;
	}

	public virtual IEnumerator SemiHit()
	{
		Damagelock = true;
		Damagearea.SendMessage("Disable", 1);
		Bosscam.SendMessage("Shake", 1);
		Health -= 1f;
		animation.CrossFade(Damageanimation2.name, 0.5f);
		animation[Damageanimation2.name].speed = DamageAnimSpeed2;
		gameObject.SendMessage("DisableAI", 1);
		// Runs alongside this coroutine, so the idle clip returns after Damagedelay while the AI
		// stays paused for the full 5 seconds.
		StartCoroutine_Auto(Idle_damage());
		yield return new WaitForSeconds(5f);
		if (!Deathlock)
		{
			Damagearea.SendMessage("Activate", 1);
			gameObject.SendMessage("EnableAI", 1);
			gameObject.SendMessage("Chooseaction", 1);
		}
		Damagelock = false;
	}

	public virtual void Hurt()
	{
		Health -= 1f;
	}

	public virtual void Update()
	{
		// These run every frame, so the matching message repeats continuously: above 4 is easy,
		// strictly between 2 and 4 is medium, below 2 is hard. At exactly 4 or exactly 2 none of
		// the three is sent.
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
		// Health at or below zero: overlapping hits can take it past zero within one frame.
		if (Health <= 0f && !Deathlock)
		{
			// Die sets Deathlock before its first yield, so later frames skip this even while
			// health stays at or below zero.
			StartCoroutine_Auto(Die());
		}
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
		Block2.SendMessage("Lock", 1);
	}

	public virtual IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			// If death starts during this wait, the idle clip still plays, because Deathlock is
			// checked only before the wait.
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			// Turning off the collider first keeps further hits from reaching this object while
			// the death clip plays.
			collider.enabled = false;
			Deathlock = true;
			Damagearea.SendMessage("Disable", 1);
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
			// Block2 is sent Open only after Destroydelay, which ends the Lock sent in
			// Battlestart.
			Block2.SendMessage("Open", 1);
		}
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
		// A new style is built on every OnGUI call, which can run several times a frame.
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			// The bar's value is Health on a 0 to 5 range, so it shows full until health falls
			// below 5.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, 5f);
		}
	}

	public virtual void Main()
	{
	}
}
