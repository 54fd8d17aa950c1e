/*
 * Tracks a boss's health behind a shield and relays its state to sibling components and scene
 * objects through SendMessage. SemiHit lowers Shieldhealth, and Update turns that count into the
 * Shield flag. While the shield is down, Hit takes one point of Health and then refills the shield
 * to one. Once Health reaches zero, Update starts Die, which opens the arena, disables the damage
 * areas, plays the death clip and, after Destroydelay, sets DeadEnemy so the next Update destroys
 * the object. OnGUI draws the name and two bars only after Battlestart has been received.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class MiniBossHealthTastyPhantom : MonoBehaviour
{
	public string BossName;
	public bool Shield;
	public bool Battlestarted;
	public Transform Bosscam;
	public bool Damagelock;
	public bool Deathlock;
	public bool DeadEnemy;
	public Transform Mainenemy;
	public bool STUCK;
	public Transform Damagearea;
	public Transform Damagearea2;
	public Transform Block;
	public Transform Block2;
	public bool NoLegsLock;
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed;
	public AnimationClip Damageanimation2;
	public float Damagedelay;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed;
	public float Destroydelay;
	/// <summary>
	/// Copied from the inspector's Health in Start and used as the health bar's upper bound.
	/// </summary>
	private int MaxHealth;
	public float Health;
	public float Shieldhealth;

	public MiniBossHealthTastyPhantom ()
	{
		BossName = "Boss";
		Shield = true;
		IdleAnimSpeed = 1;
		DamageAnimSpeed = 1;
		Damagedelay = 1;
		DeathAnimSpeed = 1;
		Destroydelay = 1;
		Health = 6;
		Shieldhealth = 3;
	}

	/// <summary>
	/// Ignored while the shield is up or a previous hit is still running, because Damagelock stays
	/// set for the whole 1.5 s wait.
	/// </summary>
	public virtual IEnumerator Hit ()
	{
		if (!Shield && !Damagelock) {
			Bosscam.SendMessage ("Shake", 1);
			Health -= 1;
			Damagearea.SendMessage ("Disable", 1);
			Damagearea2.SendMessage ("Disable", 1);
			// SendMessage reaches every component on the object, so TastyPhantom's Unstuck and
			// DisableAI run here as well as this class's Unstuck.
			gameObject.SendMessage ("Unstuck", 1);
			gameObject.SendMessage ("DisableAI", 1);
			animation.CrossFade (Damageanimation2.name, 0.5f);
			animation [Damageanimation2.name].speed = DamageAnimSpeed;
			Damagelock = true;
			yield return new WaitForSeconds (1.5f);
			// Refills the shield to one point, so after the first three SemiHits each further
			// Health point needs one more SemiHit first.
			Shieldhealth = 1;
			if (!Deathlock) {
				Damagearea.SendMessage ("Activate", 1);
				Damagearea2.SendMessage ("Activate", 1);
			}
			gameObject.SendMessage ("EnableAI", 1);
			gameObject.SendMessage ("Chooseaction", 1);
			Damagelock = false;
		}
	}

	/// <summary>
	/// Has no Shield or Damagelock guard. It leaves the AI disabled; in this code only Hit sends
	/// EnableAI again.
	/// </summary>
	public virtual IEnumerator SemiHit ()
	{
		Bosscam.SendMessage ("Shake", 1);
		Shieldhealth -= 1;
		Damagearea.SendMessage ("Disable", 1);
		Damagearea2.SendMessage ("Disable", 1);
		animation.CrossFade (Damageanimation.name, 0.5f);
		animation [Damageanimation.name].speed = DamageAnimSpeed;
		gameObject.SendMessage ("DisableAI", 1);
		Damagelock = true;
		yield return new WaitForSeconds (3);
		// After the 3 s stagger, TastyPhantom marks itself stuck, which exposes its very
		// vulnerable area while the AI is disabled.
		gameObject.SendMessage ("IsStuck", 1);
		Damagelock = false;
	}

	public virtual void Update ()
	{
		if (DeadEnemy) {
			Destroy (gameObject);
		}
		// Runs every frame while Health is zero; Deathlock inside Die makes only the first
		// coroutine act.
		if (Health == 0) {
			StartCoroutine (Die ());
		}
		// Worked trace: Shieldhealth 3 takes three SemiHits to reach 0, which clears Shield. A
		// negative value is clamped back to 0. Any value above 0 sets Shield again, and because
		// that check runs last, it wins for values between 0 and 1.
		if (!(Shieldhealth >= 1)) {
			Shield = false;
		}
		if (!(Shieldhealth >= 0)) {
			Shieldhealth = 0;
		}
		if (!(Shieldhealth <= 0)) {
			Shield = true;
		}
	}

	public virtual void Battlestart ()
	{
		Battlestarted = true;
	}

	/// <summary>
	/// Acts only on its first call, releasing Damagelock once.
	/// </summary>
	public virtual void NoLegs ()
	{
		if (!NoLegsLock) {
			Damagelock = false;
			NoLegsLock = true;
		}
	}

	public virtual void Stuck ()
	{
		STUCK = true;
	}

	public virtual void Unstuck ()
	{
		STUCK = false;
	}

	public virtual void Unstuck2 ()
	{
		STUCK = false;
		gameObject.SendMessage ("UnHurtReady", 1);
	}

	public virtual IEnumerator Idle_damage ()
	{
		if (!Deathlock) {
			yield return new WaitForSeconds (Damagedelay);
			animation.CrossFade (Idleanimation.name, 0.5f);
			animation [Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	/// <summary>
	/// Keeps DeadEnemy false for Destroydelay seconds so the death animation can play before Update
	/// destroys the object.
	/// </summary>
	public virtual IEnumerator Die ()
	{
		if (!Deathlock) {
			Deathlock = true;
			Block.SendMessage ("Disable", 1);
			Block2.SendMessage ("Open", 1);
			Damagearea.SendMessage ("Disable", 1);
			Damagearea2.SendMessage ("Disable", 1);
			gameObject.SendMessage ("DisableAI", 1);
			gameObject.SendMessage ("Dyinghere", 1);
			animation.CrossFade (Deathanimation.name, 0.5f);
			animation [Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds (Destroydelay);
			DeadEnemy = true;
		}
	}

	public virtual void Disableallcolliders ()
	{
		collider.enabled = false;
		Damagearea.SendMessage ("Disable", 1);
		Damagearea2.SendMessage ("Disable", 1);
		Block.SendMessage ("Disable", 1);
	}

	public virtual void Enableallcolliders ()
	{
		collider.enabled = true;
		Damagearea.SendMessage ("Activate", 1);
		Damagearea2.SendMessage ("Activate", 1);
		Block.SendMessage ("Activate", 1);
	}

	public virtual void Disable ()
	{
		collider.enabled = false;
	}

	public virtual void Activate ()
	{
		collider.enabled = true;
	}

	public virtual void Start ()
	{
		MaxHealth = (int)Health;
	}

	public virtual void OnGUI ()
	{
		GUIStyle nameBoss = new GUIStyle("label");
		nameBoss.fontSize = 30;
		if (!DeadEnemy && Battlestarted) {
			GUI.Label (new Rect (880, 30, 300, 300), BossName, nameBoss);
			GUI.backgroundColor = Color.red;
			// The health bar scales Health against MaxHealth; the shield bar uses a fixed range of
			// 0 to 1.
			GUI.HorizontalScrollbar (new Rect (880, 70, 250, 300), 0, Health, 0, MaxHealth);
			GUI.backgroundColor = Color.yellow;
			GUI.HorizontalScrollbar (new Rect (880, 90, 200, 300), 0, Shieldhealth, 0, 1);
		}
	}
}
