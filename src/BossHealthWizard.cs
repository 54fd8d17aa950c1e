/*
 * Tracks a boss's shield and health from player touches, and drives difficulty, death and an
 * on-screen health bar. While Shield is on, a player touch costs one Shieldhealth; once Update
 * sees Shieldhealth below 1 and turns Shield off, touches cost one Health. Every hit sets
 * Damagelock for five seconds and pauses the AI for the first two. When Health reaches exactly 0,
 * Die runs once under Deathlock, opening Block2 and disabling the colliders.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BossHealthWizard : MonoBehaviour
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

	public AnimationClip ShieldedDamageanimation;

	public float ShieldedDamageAnimSpeed;

	public AnimationClip Damageanimation;

	public float DamageAnimSpeed;

	public float Damagedelay;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed;

	public float Destroydelay;

	public float Health;

	public float Shieldhealth;

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && !Shield && !Damagelock)
		{
			StartCoroutine(Idle_damage());
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			animation.CrossFade(Damageanimation.name, 0.5f);
			animation[Damageanimation.name].speed = DamageAnimSpeed;
			Health = Health - 1;
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
			SendMessage("DisableAI", 1);
			// Damagelock blocks further hits until it is cleared after 2 + 3 = 5 seconds, so one
			// touch costs at most one point.
			Damagelock = true;
			yield return new WaitForSeconds(2f);
			SendMessage("EnableAI", 1);
			SendMessage("Chooseaction", 1);
			yield return new WaitForSeconds(3f);
			Damagelock = false;
		}

		// Checked after the unshielded touch, so one touch runs one branch.
		if (other.tag == "Player" && Shield && !Damagelock)
		{
			StartCoroutine(Idle_damage());
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
			animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
			animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
			Shieldhealth = Shieldhealth - 1;
			SendMessage("DisableAI", 1);
			Damagelock = true;
			yield return new WaitForSeconds(2f);
			SendMessage("EnableAI", 1);
			SendMessage("Chooseaction", 1);
			yield return new WaitForSeconds(3f);
			Damagelock = false;
		}
	}

	public void Update()
	{
		// Health steps down by 1 from 6: at 6 and 5 Easydiff is sent, at 3 Mediumdiff, and at 1
		// and 0 Harddiff. At 4 and 2 no branch matches, so no difficulty message is sent on those
		// frames.
		if (Health > 4)
		{
			SendMessage("Easydiff", 1);
		}

		if (Health > 2 && Health < 4)
		{
			SendMessage("Mediumdiff", 1);
		}

		if (Health < 2)
		{
			SendMessage("Harddiff", 1);
		}
		// Exact equality works because Health only changes in whole steps of 1.
		if (Health == 0 && !Deathlock)
		{
			StartCoroutine(Die());
		}

		// Starting from 3, Shieldhealth reaches 0 after three shielded hits.
		if (Shieldhealth < 1)
		{
			Shield = false;
		}
	}

	public void Battlestart()
	{
		Battlestarted = true;
		Block2.SendMessage("Lock", 1);
	}

	public IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			// This waits before the idle clip replaces the damage clip. If the boss dies during
			// the wait, the idle clip still plays.
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	public IEnumerator Die()
	{
		if (!Deathlock)
		{
			collider.enabled = false;
			Block.SendMessage("Disable", 1);
			Block2.SendMessage("Open", 1);
			// Deathlock is set before the first yield, so Update, which calls Die every frame
			// while Health is 0, starts Die only once.
			Deathlock = true;
			Damagearea.SendMessage("Disable", 1);
			SendMessage("DisableAI", 1);
			SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			// Setting DeadEnemy makes OnGUI stop drawing the name and health bar.
			DeadEnemy = true;
			Block2.SendMessage("Open", 1);
		}
	}

	public void Disableallcolliders()
	{
		{
			collider.enabled = false;
			Damagearea.SendMessage("Disable", 1);
			Block.SendMessage("Disable", 1);
		}
	}

	public void Enableallcolliders()
	{
		{
			collider.enabled = true;
			Damagearea.SendMessage("Activate", 1);
			Block.SendMessage("Activate", 1);
		}
	}

	public void Disable()
	{
		collider.enabled = false;
	}

	public void Activate()
	{
		collider.enabled = true;
	}

	public void OnGUI()
	{
		GUIStyle gUIStyle;
		gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			// The bar spans 0 to 6, which matches the starting Health.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, 6f);
		}
	}

	public BossHealthWizard()
	{
		BossName = "Boss";
		// The boss starts shielded and cannot be hurt until its Shieldhealth runs out.
		Shield = true;
		IdleAnimSpeed = 1f;
		ShieldedDamageAnimSpeed = 1f;
		DamageAnimSpeed = 1f;
		Damagedelay = 1f;
		DeathAnimSpeed = 1f;
		Destroydelay = 1f;
		Health = 6f;
		Shieldhealth = 3f;
	}
}
