/*
 * Tracks a boss's health and drives its hit, death and arena-lock behaviour, reaching other
 * components through SendMessage. Hit removes one point and pauses the AI for two seconds, and
 * Update calls Die once health reaches exactly 0. Die disables the damage area and AI and plays
 * the death animation, while AllDead opens Block2 and hides the health bar. OnGUI places the bar
 * according to TheCharacter, which Start reads once from the DarkHero component.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BossHealthDarkhero : MonoBehaviour
{
	private bool	Active;
	public	string	BossName = "Boss";
	public	bool	Shield = true;
	public	bool	Battlestarted;
	public	bool	Damagelock;
	public	bool	Deathlock;
	public	bool	DeadEnemy;
	public	Transform	Mainenemy;
	public	Transform	Damagearea;
	public	Transform	Block2;
	public	AnimationClip	Idleanimation;
	public	float	IdleAnimSpeed = 1.0f;
	public	AnimationClip	Damageanimation;
	public	float	DamageAnimSpeed = 1.0f;
	public	float	Damagedelay = 1.0f;
	public	AnimationClip	Deathanimation;
	public	float	DeathAnimSpeed = 1.0f;
	public	float	Destroydelay = 1.0f;
	public	float	MaxHealth = 10.0f;
	public	float	Health = 10.0f;
	public	float	Shieldhealth = 3.0f;
	private	int	TheCharacter;
	private	bool	Deathlock2;

	/// <summary>
	/// Receivers are optional, so a player object that lacks EarnDatHealScore or Bounce raises no
	/// error.
	/// </summary>
	virtual public void		OnTriggerEnter(Collider other)
	{
		if ((other.tag == "Player") || (other.tag == "InvisiblePlayer"))
		{
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	virtual public IEnumerator		Hit()
	{
		// Damagelock turns any further hit into a no-op until the two-second wait ends.
		if (!Damagelock)
		{
			Damagelock = true;
			StartCoroutine(Idle_damage());
			gameObject.SendMessage("DisableAI");
			// The character is swapped only when this hit leaves health above zero: at health 1
			// there is no swap, health becomes 0, and the next Update calls Die.
			if (Health > 1)
				gameObject.SendMessage("ChangeCharacterNow");
			Health -= 1;
			yield return new WaitForSeconds(2);
			gameObject.SendMessage("EnableAI");
			Damagelock = false;
		}
	}

	virtual public void		Start()
	{
		Health = MaxHealth;
		// A DarkHero component must be on the same object, or reading Character throws a
		// NullReferenceException.
		TheCharacter = ((DarkHero)gameObject.GetComponent(typeof(DarkHero))).Character;
	}

	virtual public void		Update()
	{
		// Health is capped at 4 every frame whatever MaxHealth is, so a Heal above 4 is undone on
		// the next frame.
		if (Health > 4)
			Health = 4;
		if ((Health == 0) && (!Deathlock))
			Die();
		// Both checks run in order, so a fractional value such as 0.5 first clears Shield and then
		// sets it again.
		if (Shieldhealth < 1)
			Shield = false;
		if (Shieldhealth > 0)
			Shield = true;
	}

	virtual public void		Battlestart()
	{
		Battlestarted = true;
		Block2.SendMessage("Lock", 1);
	}

	virtual public void		Heal()
	{
		Health += 1;
	}

	virtual public IEnumerator		Idle_damage()
	{
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	virtual public void		Die()
	{
		if (!Deathlock)
		{
			Health = 0;
			Disableallcolliders();
			Deathlock = true;
			Damagearea.SendMessage("Disable", 1);
			gameObject.SendMessage("DisableAI", 1);
			gameObject.SendMessage("Dyinghere", 1);
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
	}

	virtual public void		AllDead()
	{
		// Deathlock2 lets Block2 open only once, however many times AllDead is sent.
		if (!Deathlock2)
		{
			Deathlock2 = true;
			Block2.SendMessage("Open", 1);
			DeadEnemy = true;
		}
	}

	virtual public void		Disableallcolliders()
	{
		Damagearea.SendMessage("Disable", 1);
	}

	virtual public void		Enableallcolliders()
	{
		collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
	}

	virtual public void		Disable()
	{
		collider.enabled = false;
	}

	virtual public void		Activate()
	{
		collider.enabled = true;
	}

	virtual public void		OnGUI()
	{
		var	style = new GUIStyle("label");
		style.fontSize = 30;
		// Character 1 shows the name and a bar at y 70. Characters 2 to 4 show only the bar, 20
		// pixels lower for each step, and any other value draws nothing.
		if ((!DeadEnemy) && (Battlestarted) && (TheCharacter == 1))
		{
			GUI.Label(new Rect(880, 30, 300, 300), BossName, style);
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health, 0, MaxHealth);
		}
		if ((!DeadEnemy) && (Battlestarted) && (TheCharacter == 2))
		{
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 90, 250, 300), 0, Health, 0, MaxHealth);
		}
		if ((!DeadEnemy) && (Battlestarted) && (TheCharacter == 3))
		{
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 110, 250, 300), 0, Health, 0, MaxHealth);
		}
		if ((!DeadEnemy) && (Battlestarted) && (TheCharacter == 4))
		{
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 130, 250, 300), 0, Health, 0, MaxHealth);
		}
	}
}
