/*
 * Keeps the angler boss's health and runs its hit and death sequences in response to messages. Hit
 * takes one health and stuns the boss for five seconds with Meat and Damagearea disabled, then
 * restarts the AI unless Die has begun; SemiHit stuns without taking health. Each frame Update
 * sends a difficulty message that matches Health and starts Die at zero. Die opens Block2, plays
 * the death clip, raises PlatformToRaiseOnDeath after Destroydelay and sets DeadEnemy, so the next
 * Update destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthAngler : MonoBehaviour
{
 	public string BossName = "Boss";
 	public bool Shield = true;
 	public bool Battlestarted;
 	public Transform Bosscam;
 	/// <summary>
 	/// Set for the length of a Hit or SemiHit stun and cleared when the stun ends.
 	/// </summary>
 	public bool Damagelock;
 	/// <summary>
 	/// Set once Die starts; it keeps Die from running twice and stops Hit from reactivating
 	/// Damagearea and the AI.
 	/// </summary>
 	public bool Deathlock;
 	public bool DeadEnemy;
 	public Transform Mainenemy;
 	public bool STUCK;
 	public Transform Damagearea;
 	public Transform Block;
 	public Transform Block2;
 	public Transform PlatformToRaiseOnDeath;
 	public AnimationClip Idleanimation;
 	public AnimationClip IdleAnimationLegless;
 	public float IdleAnimSpeed = 1;
 	public AnimationClip Damageanimation;
 	public AnimationClip DamageLeglessanimation;
 	public float DamageAnimSpeed2 = 1;
 	public AnimationClip DamageLeglessanimation2;
 	public float DamageAnimSpeed3 = 1;
 	public float DamageAnimSpeed = 1;
 	public float Damagedelay = 1;
 	public AnimationClip Deathanimation;
 	public float DeathAnimSpeed = 1;
 	public float Destroydelay = 1;
 	public float Health = 6;
 	public float Shieldhealth = 3;
 	public Transform Meat;

	public virtual IEnumerator Hit()
	{
		Damagelock = true;
		this.gameObject.SendMessage("ResetAI", 1);
		Meat.SendMessage("Disable", 1);
		Damagearea.SendMessage("Disable", 1);
		Bosscam.SendMessage("Shake", 1);
		Health = Health - 1;
		this.animation.CrossFade(DamageLeglessanimation2.name, 0.5f);
		this.animation[DamageLeglessanimation2.name].speed = DamageAnimSpeed3;
		this.gameObject.SendMessage("DisableAI", 1);
		// Five-second stun. Health is already reduced, so Update can start Die during the wait,
		// and Deathlock then keeps the AI off.
		yield return new WaitForSeconds(5);
		if (!Deathlock)
		{
			Damagearea.SendMessage("Activate", 1);
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
		}
		Damagelock = false;
	}

	public virtual IEnumerator SemiHit()
	{
		Damagearea.SendMessage("Disable", 1);
		Bosscam.SendMessage("Shake", 1);
		Meat.SendMessage("Disable", 1);
		this.gameObject.SendMessage("DisableAI", 1);
		Damagelock = true;
		yield return new WaitForSeconds(5);
		// No EnableAI or Chooseaction follows, so the AI stays disabled until another message
		// restarts it.
		Damagelock = false;
	}

	public virtual void Update()
	{
		if (DeadEnemy)
		{
			GameObject.Destroy(this.gameObject);
		}
		// Difficulty messages go out every frame while Health sits at 3, 2 or 1, not just once
		// when it changes.
		if (Health == 3)
		{
			this.gameObject.SendMessage("Easydiff", 1);
		}
		if (Health == 2)
		{
			this.gameObject.SendMessage("Mediumdiff", 1);
		}
		if (Health == 1)
		{
			this.gameObject.SendMessage("Harddiff", 1);
		}
		if (Health == 0)
		{
			// Called every frame while Health is 0; Deathlock makes the later coroutines exit at
			// once.
			StartCoroutine(Die());
		}
		// Shield turns off once Shieldhealth drops below 1 and turns on whenever it is above 0.
		if (!(Shieldhealth >= 1))
		{
			Shield = false;
		}
		if (!(Shieldhealth <= 0))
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
	}

	public virtual void Unstuck()
	{
		STUCK = false;
		this.gameObject.SendMessage("HurtReady", 1);
	}

	public virtual void Unstuck2()
	{
		STUCK = false;
		this.gameObject.SendMessage("UnHurtReady", 1);
	}

	public virtual IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
		}
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Deathlock = true;
			Block2.SendMessage("Open", 1);
			this.gameObject.SendMessage("DisableAI", 1);
			this.gameObject.SendMessage("Dyinghere", 1);
			this.animation.CrossFade(Deathanimation.name, 0.5f);
			this.animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			PlatformToRaiseOnDeath.SendMessage("GetUp", 1);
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

	public virtual void OnGUI()
	{
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(840, 50, 300, 300), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			// Health is drawn as the thumb size on a fixed 0 to 3 range.
			GUI.HorizontalScrollbar(new Rect(800, 70, 300, 300), 0, Health, 0, 3);
			GUI.backgroundColor = Color.yellow;
		}
	}

	public virtual void Main()
	{
	}
}
