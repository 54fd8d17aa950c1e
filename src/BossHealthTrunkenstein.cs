/*
 * Tracks a boss's shield and health, answering hits and player contact with animations and
 * messages to other components on the same object. Hit wears the shield down; once Shieldhealth
 * drops below 1, Update clears Shield, and a player entering the trigger then costs one Health and
 * resets Shieldhealth to 1. Both damage paths hold Damagelock for three seconds while the AI is
 * disabled. Update sends difficulty messages by remaining Health and starts Die at zero, which
 * sets DeadEnemy after Destroydelay and hides the bars.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BossHealthTrunkenstein : MonoBehaviour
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

	/// <summary>
	/// Captured from Health in Start, so the health bar keeps its full scale as Health drops.
	/// </summary>
	private int MaxHealth;

	public float Health;

	public float Shieldhealth;

	/// <summary>
	/// With these defaults the first three Hit calls break the shield; after each contact hit
	/// resets Shieldhealth to 1, a single Hit exposes the boss again.
	/// </summary>
	public BossHealthTrunkenstein()
	{
		BossName = "Boss";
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

	public virtual IEnumerator Hit()
	{
		StartCoroutine(Idle_damage());
		// Hits while unshielded or during the lock only schedule the return to the idle animation.
		if (Shield && !Damagelock)
		{
			animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
			animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
			Shieldhealth--;
			gameObject.SendMessage("DisableAI", 1);
			Damagelock = true;
			yield return new WaitForSeconds(3f);
			gameObject.SendMessage("EnableAI", 1);
			gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (!Shield && !Damagelock)
			{
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(Damageanimation.name, 0.5f);
				animation[Damageanimation.name].speed = DamageAnimSpeed;
				Health--;
				// Setting this to 1 makes the next Update restore Shield, so the player must break
				// it again.
				Shieldhealth = 1f;
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(3f);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				Damagelock = false;
			}
			// Runs on every player entry, after the three-second wait when damage was dealt.
			Debug.Log("Not the face! Agh!");
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Update()
	{
		// These checks repeat every frame while Health holds the value, so each difficulty message
		// is sent once per frame, not once.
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
		// Deathlock keeps Update from starting Die again on later frames.
		if (Health == 0f && !Deathlock)
		{
			StartCoroutine(Die());
		}
		// For whole values such as 0 or 1, exactly one of these two branches runs each frame.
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
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	public virtual IEnumerator Die()
	{
		// The body runs up to its first yield inside StartCoroutine, so Deathlock is already set
		// before Update's next frame.
		if (!Deathlock)
		{
			collider.enabled = false;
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
		}
	}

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
			GUI.Label(new Rect(880f, 50f, 300f, 300f), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, MaxHealth);
			GUI.backgroundColor = Color.yellow;
			GUI.HorizontalScrollbar(new Rect(880f, 90f, 200f, 300f), 0f, Shieldhealth, 0f, 1f);
		}
	}
}
