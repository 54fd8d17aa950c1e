/*
 * Runs a boss's health, shield flag and death sequence on one GameObject. Other components drive
 * it through messages: Hit lowers health and pauses the AI, and Battlestart shows the health bar
 * and locks Block2. Update starts Die once Health reaches zero. Die opens Block2, disables the
 * damage area and Block, and plays the death clip, then sets DeadEnemy so the next Update destroys
 * the object. Damagelock and Deathlock keep a hit or a death from running twice at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BossHealthBluster : MonoBehaviour
{
	public string BossName;

	public bool Shield;

	public bool Battlestarted;

	public bool Damagelock;

	public bool Deathlock;

	public bool DeadEnemy;

	public Transform Mainenemy;

	public Transform Damagearea;

	public Transform Block;

	public Transform Block2;

	public AnimationClip Idleanimation;

	public float IdleAnimSpeed;

	public AnimationClip Damageanimation;

	public float DamageAnimSpeed;

	public float Damagedelay;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed;

	public float Destroydelay;

	public float MaxHealth;

	public float Health;

	public float Shieldhealth;

	public BossHealthBluster()
	{
		BossName = "Boss";
		Shield = true;
		IdleAnimSpeed = 1f;
		DamageAnimSpeed = 1f;
		Damagedelay = 1f;
		DeathAnimSpeed = 1f;
		Destroydelay = 1f;
		MaxHealth = 10f;
		Health = 10f;
		Shieldhealth = 3f;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// A touching player gets a score message and a bounce, and DontRequireReceiver lets either
		// message go unhandled.
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Damagelock stays set for the whole five seconds (2 before RespawnShield, 3 before EnableAI),
	/// so any hit in that window is ignored and costs no health.
	/// </summary>
	public virtual IEnumerator Hit()
	{
		if (!Damagelock)
		{
			Damagelock = true;
            StartCoroutine(Idle_damage());
			animation.CrossFade(Damageanimation.name, 0.5f);
			animation[Damageanimation.name].speed = DamageAnimSpeed;
			Health--;
			gameObject.SendMessage("DisableAI", 1);
			yield return new WaitForSeconds(2f);
			gameObject.SendMessage("RespawnShield", 1);
			yield return new WaitForSeconds(3f);
			gameObject.SendMessage("EnableAI", 1);
			Damagelock = false;
		}
	}

	public virtual void Start()
	{
		// Health starts from the Inspector's MaxHealth rather than the constructor default.
		Health = MaxHealth;
	}

	public virtual void Update()
	{
		if (DeadEnemy)
        {
            Destroy(gameObject);
        }
		// Die sets Deathlock before its first yield, so only one Die coroutine starts even though
		// this check runs every frame.
		if (Health == 0f && !Deathlock)
		{
			StartCoroutine(Die());
		}
		// Shieldhealth 0 gives false and 3 gives true, while a value between 0 and 1 is set false
		// and then true here, ending true.
		if (!(Shieldhealth >= 1f))
		{
			Shield = false;
		}
		if (!(Shieldhealth <= 0f))
		{
			Shield = true;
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
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Disableallcolliders();
			Block.SendMessage("Disable", 1);
			Block2.SendMessage("Open", 1);
			Deathlock = true;
			Damagearea.SendMessage("Disable", 1);
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
			Block2.SendMessage("Open", 1);
		}
	}

	public virtual void Disableallcolliders()
	{
		Damagearea.SendMessage("Disable", 1);
		Block.SendMessage("Disable", 1);
	}

	public virtual void Enableallcolliders()
	{
		collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
		Block.SendMessage("Activate", 1);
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
			// The value is 0 and the thumb size is Health over the range 0 to MaxHealth, so the
			// thumb's width shows remaining health: 5 of 10 fills half.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, MaxHealth);
		}
	}
}
