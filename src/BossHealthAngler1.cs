/*
 * Keeps health for a boss that is damaged by Projectile-tagged triggers. Each hit takes one
 * health, plays the damage clip and pauses the AI for three seconds before restarting it. Update
 * picks a difficulty message from bands of Health and starts Die at or below zero. Die disables
 * the colliders, plays the death clip and sets DeadEnemy, which makes the next Update destroy the
 * object. Start records the starting Health as the health bar's maximum.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthAngler1 : MonoBehaviour
{
	public string BossName = "Boss";
	public bool Battlestarted;
	public Transform Bosscam;
	public bool Damagelock;
	public bool Deathlock;
	public bool DeadEnemy;
	public Transform Mainenemy;
	public bool STUCK;
	public Transform Damagearea;
	public Transform Block2;
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1;
	public float Damagedelay = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public float Destroydelay = 1;
	public float Health = 6;
	/// <summary>
	/// Truncated copy of Health taken in Start; for example, 6.5 becomes 6.
	/// </summary>
	private int MaxHealth;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Projectile")
		{
			// A new Hit starts on every projectile contact; Damagelock is not consulted here.
			StartCoroutine(Hit());
		}
	}

	public virtual IEnumerator Hit()
	{
		Damagelock = true;
		Damagearea.SendMessage("Disable", 1);
		Bosscam.SendMessage("Shake", 1);
		Health = Health - 1;
		this.animation.CrossFade(Damageanimation.name, 0.5f);
		this.animation[Damageanimation.name].speed = DamageAnimSpeed;
		this.gameObject.SendMessage("DisableAI", 1);
		// Three-second stun before the AI is asked to pick a new action.
		yield return new WaitForSeconds(3);
		if (!Deathlock)
		{
			Damagearea.SendMessage("Activate", 1);
		}
		this.gameObject.SendMessage("EnableAI", 1);
		this.gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
	}

	public virtual void Update()
	{
		if (DeadEnemy)
		{
			GameObject.Destroy(this.gameObject);
		}
		// With the default 6, Health 6 or 5 sends Easydiff, 3 sends Mediumdiff, and 2 or below
		// sends Harddiff; Health 4 matches no band.
		if (!(Health <= 4))
		{
			this.gameObject.SendMessage("Easydiff", 1);
		}
		if (!(Health <= 2) && !(Health >= 4))
		{
			this.gameObject.SendMessage("Mediumdiff", 1);
		}
		if (!(Health >= 3))
		{
			this.gameObject.SendMessage("Harddiff", 1);
		}
		// Health at or below zero: overlapping hits can take it past zero within one frame.
		if (Health <= 0)
		{
			StartCoroutine(Die());
		}
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Deathlock = true;
			this.collider.enabled = false;
			Damagearea.SendMessage("Disable", 1);
			this.gameObject.SendMessage("DisableAI", 1);
			this.gameObject.SendMessage("Dyinghere", 1);
			this.animation.CrossFade(Deathanimation.name, 0.5f);
			this.animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
		}
	}

	public virtual void Disableallcolliders()
	{
		this.collider.enabled = false;
		Damagearea.SendMessage("Disable", 1);
	}

	public virtual void Enableallcolliders()
	{
		this.collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
	}

	public virtual void Disable()
	{
		this.collider.enabled = false;
	}

	public virtual void Activate()
	{
		this.collider.enabled = true;
	}

	public virtual void Start()
	{
		MaxHealth = (int)Health;
	}

	public virtual void OnGUI()
	{
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880, 30, 600, 600), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			// Health is the thumb size on a 0 to MaxHealth range.
			GUI.HorizontalScrollbar(new Rect(880, 80, 250, 300), 0, Health, 0, MaxHealth);
		}
	}

	public virtual void Main()
	{
	}
}
