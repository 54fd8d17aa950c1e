/*
 * Tracks a boss's hit points, plays its damage, idle and death animations, and draws its name and
 * a health bar once the battle has started. Hit and AssHit each remove one point, pause the AI and
 * ignore further hits for three seconds, then resume the AI and ask it to choose an action. Update
 * checks Health every frame, sends a difficulty message at 3, 2 and 1, and starts Die at 0. Die
 * opens the blocks, stops the AI and, after Destroydelay, marks the enemy dead, which hides the
 * GUI.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossHealthOctoopolus : MonoBehaviour
{
	public string BossName = "Boss";
	public bool Shield = true;
	public bool Battlestarted;
	public Transform Bosscam;
	public bool Damagelock;
	public bool Deathlock;
	public bool DeadEnemy;
	public Transform Mainenemy;
	public bool STUCK;
	public Transform Damagearea;
	public Transform Block;
	public Transform Block2;
	public bool NoLegsLock;

	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1f;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1f;
	public AnimationClip Damageanimation2;
	public float DamageAnimSpeed2 = 1f;
	public float Damagedelay = 1f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	public float Destroydelay = 1f;
	/// <summary>
	/// Start sets this from the inspector value of Health, truncated to int, so Health must be
	/// configured before Start runs; with 6 the bar spans 0 to 6.
	/// </summary>
	private int MaxHealth;
	public float Health = 6f;
	/// <summary>
	/// Damagelock keeps hits during the three-second window from counting. STUCK is cleared here
	/// and on any other component with an Unstuck handler, so the boss is free when the AI resumes.
	/// </summary>
	public virtual IEnumerator Hit()
	{
		if (!Damagelock)
		{
			Bosscam.SendMessage("Shake", 1);
			StartCoroutine(Idle_damage());
			Health--;
			this.animation.CrossFade(Damageanimation.name, 0.5f);
			this.animation[Damageanimation.name].speed = DamageAnimSpeed;
			this.gameObject.SendMessage("DisableAI", 1);
			Damagelock = true;
			Unstuck();
			this.gameObject.SendMessage("Unstuck", 1);
			yield return new WaitForSeconds(3f);
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
	}

	/// <summary>
	/// Works like Hit but plays the second damage clip at its own speed.
	/// </summary>
	public virtual IEnumerator AssHit()
	{
		if (!Damagelock)
		{
			Bosscam.SendMessage("Shake", 1);
			StartCoroutine(Idle_damage());
			Health--;
			this.animation.CrossFade(Damageanimation2.name, 0.5f);
			this.animation[Damageanimation2.name].speed = DamageAnimSpeed2;
			this.gameObject.SendMessage("DisableAI", 1);
			Damagelock = true;
			Unstuck();
			this.gameObject.SendMessage("Unstuck", 1);
			yield return new WaitForSeconds(3f);
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
	}

	/// <summary>
	/// These are exact comparisons, so each message is resent every frame while Health holds that
	/// value; from 6, the third hit brings Health to 3 and Easydiff starts firing.
	/// </summary>
	public virtual void Update()
	{
		if (Health == 3)
			this.gameObject.SendMessage("Easydiff", 1);
		if (Health == 2)
			this.gameObject.SendMessage("Mediumdiff", 1);
		if (Health == 1)
			this.gameObject.SendMessage("Harddiff", 1);
		if (Health == 0)
			StartCoroutine(Die());
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
	}

	public virtual void Stuck()
	{
		STUCK = true;
	}

	public virtual void Unstuck()
	{
		STUCK = false;
	}

	public virtual void Unstuck2()
	{
		STUCK = false;
		this.gameObject.SendMessage("UnHurtReady", 1);
	}

	/// <summary>
	/// Returns the boss to idle Damagedelay seconds after a hit; Deathlock is checked only before
	/// the wait.
	/// </summary>
	public virtual IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			this.animation.CrossFade(Idleanimation.name, 0.5f);
			this.animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	/// <summary>
	/// Update starts this every frame at zero health, and Deathlock makes every start after the
	/// first do nothing.
	/// </summary>
	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Deathlock = true;
			Block.SendMessage("Disable", 1);
			Block2.SendMessage("Open", 1);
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
		Block.SendMessage("Disable", 1);
	}

	public virtual void Enableallcolliders()
	{
		this.collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
		Block.SendMessage("Activate", 1);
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
		this.MaxHealth = ((int)Health);
	}

	public virtual void OnGUI()
	{
		GUI.depth = 0;
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880, 30, 300, 300), BossName, style);
			GUI.backgroundColor = Color.red;
			// A scrollbar with zero thumb size, placed at Health within 0..MaxHealth, serves as
			// the health bar.
			GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health, 0, MaxHealth);
		}
	}
}
