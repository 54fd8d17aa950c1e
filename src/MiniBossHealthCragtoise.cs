/*
 * Tracks a mini boss's hit points, plays its damage and death animations, and draws its name and a
 * health bar during the battle. Hit removes one point, pauses the AI and ignores further hits for
 * three seconds. Update starts Die when Health reaches zero. Die runs once, opens the blocks and,
 * after Destroydelay, sets DeadEnemy, which makes Update destroy the game object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MiniBossHealthCragtoise : MonoBehaviour
{
	public string BossName = "Boss";
	public bool Battlestarted;
	public Transform Bosscam;
	public bool Damagelock;
	public bool Deathlock;
	public bool DeadEnemy;
	public Transform Mainenemy;
	public Transform Damagearea;
	public Transform Block;
	public Transform Block2;

	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1f;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1f;
	public float Damagedelay = 1f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	public float Destroydelay = 1f;
	/// <summary>
	/// Start copies this from the starting Health, 3 by default, and the health bar uses it as its
	/// upper end.
	/// </summary>
	private int MaxHealth;
	public float Health = 3f;
	/// <summary>
	/// Health drops before the lock is set. The lock is cleared only after the AI is re-enabled and
	/// told to choose an action.
	/// </summary>
	public virtual IEnumerator Hit()
	{
		if (!Damagelock)
		{
			Bosscam.SendMessage("Shake", 1);
			Health--;
			this.gameObject.SendMessage("DisableAI", 1);
			this.animation.CrossFade(Damageanimation.name, 0.5f);
			this.animation[Damageanimation.name].speed = DamageAnimSpeed;
			Damagelock = true;
			yield return new WaitForSeconds(3f);
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
	}

	/// <summary>
	/// DeadEnemy is set by Die Destroydelay seconds after the death animation starts, so the object
	/// is removed on the next frame after that.
	/// </summary>
	public virtual void Update()
	{
		if (DeadEnemy)
			Destroy(gameObject);
		if (Health == 0)
			StartCoroutine(Die());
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
			this.animation.CrossFade(Idleanimation.name, 0.5f);
			this.animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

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

	/// <summary>
	/// This and Enableallcolliders switch this collider together with the damage area and the first
	/// block; Block2 is left as it is.
	/// </summary>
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
		MaxHealth = (int)Health;
	}

	public virtual void OnGUI()
	{
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880, 30, 300, 300), BossName, style);
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health, 0, MaxHealth);
		}
	}
}
