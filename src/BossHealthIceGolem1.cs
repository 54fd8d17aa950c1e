/*
 * Tracks a boss's health and shield, reacts to player contact and to Hit/SemiHit messages by
 * playing damage animations and pausing its AI through messages, and draws its name and bars on
 * screen. Update turns Health into difficulty messages or death each frame and derives Shield from
 * Shieldhealth. Damagelock stops overlapping contact damage, and Deathlock makes the death
 * sequence run once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BossHealthIceGolem1 : MonoBehaviour
{
	public string BossName;

	public bool Shield;

	public Transform Legs;

	public bool Battlestarted;

	public Transform Bosscam;

	public bool Damagelock;

	public bool Deathlock;

	public bool DeadEnemy;

	public Transform Mainenemy;

	public Transform Head;

	public Transform Crystal;

	public bool STUCK;

	public Transform Damagearea;

	public Transform Block;

	public Transform Block2;

	public AnimationClip Idleanimation;

	public float IdleAnimSpeed;

	public AnimationClip Damageanimation;

	public AnimationClip DamageLeglessanimation;

	public float DamageAnimSpeed2;

	public AnimationClip DamageLeglessanimation2;

	public float DamageAnimSpeed3;

	public float DamageAnimSpeed;

	public float Damagedelay;

	public AnimationClip Deathanimation;

	public float DeathAnimSpeed;

	public float Destroydelay;

	public float Health;

	public float Shieldhealth;

	/// <summary>
	/// Defaults give six health points and three shield points, with the shield up.
	/// </summary>
	public BossHealthIceGolem1()
	{
		BossName = "Boss";
		Shield = true;
		IdleAnimSpeed = 1f;
		DamageAnimSpeed2 = 1f;
		DamageAnimSpeed3 = 1f;
		DamageAnimSpeed = 1f;
		Damagedelay = 1f;
		DeathAnimSpeed = 1f;
		Destroydelay = 1f;
		Health = 6f;
		Shieldhealth = 3f;
	}

	/// <summary>
	/// Unlike contact damage, this checks neither Shield nor Damagelock, so it always costs one
	/// Health and pauses the AI for 3 seconds.
	/// </summary>
	public virtual IEnumerator Hit()
	{
		Bosscam.SendMessage("Shake", 1);
		Health -= 1;
		animation.CrossFade(DamageLeglessanimation2.name, 0.5f);
		animation[DamageLeglessanimation2.name].speed = DamageAnimSpeed3;
		gameObject.SendMessage("DisableAI", 1);
		Damagelock = true;
		yield return new WaitForSeconds(3f);
		gameObject.SendMessage("EnableAI", 1);
		gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
	}

	/// <summary>
	/// Costs one shield point and pauses the AI for 10 seconds; Update drops the shield once
	/// Shieldhealth reaches 0.
	/// </summary>
	public virtual IEnumerator SemiHit()
	{
		Bosscam.SendMessage("Shake", 1);
		Shieldhealth -= 1;
		animation.CrossFade(DamageLeglessanimation.name, 0.5f);
		animation[DamageLeglessanimation.name].speed = DamageAnimSpeed2;
		gameObject.SendMessage("DisableAI", 1);
		Damagelock = true;
		yield return new WaitForSeconds(10f);
		gameObject.SendMessage("EnableAI", 1);
		gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Damagelock is set before the yield, so further player entries during the 3-second
			// wait deal no damage.
			if (!Shield && !Damagelock)
			{
				Bosscam.SendMessage("Shake", 1);
				// Runs alongside this coroutine and cross-fades back to idle after Damagedelay.
				StartCoroutine_Auto(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(DamageLeglessanimation.name, 0.5f);
				animation[DamageLeglessanimation.name].speed = DamageAnimSpeed;
				Health -= 1;
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(3f);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				Damagelock = false;
			}
			// Runs on every player contact, whether or not damage was dealt.
			Debug.Log("Not the face! Agh!");
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Exact float comparisons make each message repeat every frame while Health holds that value;
	/// for example, after three hits from 6, Easydiff is sent each frame until the next hit.
	/// </summary>
	public virtual void Update()
	{
		if (Health == 3f)
		{
			gameObject.SendMessage("Easydiff", 1);
		}
		if (Health == 2f)
		{
			gameObject.SendMessage("Mediumdiff", 1);
		}
		if (Health == 1f)
		{
			gameObject.SendMessage("Harddiff", 1);
		}
		// Started every frame at 0, but Die's Deathlock check makes later starts return at once.
		if (Health == 0f)
		{
			StartCoroutine_Auto(Die());
		}
		// With whole-number steps down from 3, the second test re-raises the shield for any value
		// above 0, so Shield is false only at 0 or below.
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
	}

	public virtual void Stuck()
	{
		STUCK = true;
		Head.SendMessage("Activate", 1);
	}

	public virtual void Unstuck()
	{
		STUCK = false;
		gameObject.SendMessage("HurtReady", 1);
	}

	public virtual void Unstuck2()
	{
		STUCK = false;
		gameObject.SendMessage("UnHurtReady", 1);
		Head.SendMessage("Disable", 1);
	}

	/// <summary>
	/// Deathlock is checked only before the wait, not after it.
	/// </summary>
	public virtual IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	/// <summary>
	/// Setting DeadEnemy after Destroydelay hides the bars drawn in OnGUI.
	/// </summary>
	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Deathlock = true;
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
		}
	}

	/// <summary>
	/// Sends Disable and Activate messages to Damagearea and Block alongside toggling this object's
	/// own collider.
	/// </summary>
	public virtual void Disableallcolliders()
	{
		collider.enabled = false;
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
		GUIStyle guiStyle = new GUIStyle("label");
		guiStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, guiStyle);
			GUI.backgroundColor = Color.red;
			// The health bar spans 0 to 8 and the shield bar spans 0 to 1, so any Shieldhealth of
			// 1 or more shows as a full bar.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, 8f);
			GUI.backgroundColor = Color.yellow;
			GUI.HorizontalScrollbar(new Rect(880f, 90f, 200f, 300f), 0f, Shieldhealth, 0f, 1f);
		}
	}
}
