/*
 * Runs the ice golem's two-stage fight in response to messages. While Shield holds, Hit takes
 * shield health and stuns the boss for four seconds. Once Update sees Shieldhealth below 1, it
 * drops the shield and calls NoLegs, which breaks Legs and switches the boss to its legless state;
 * after that, each Hit takes one health instead. SemiHit stuns for ten seconds and spawns
 * snowballs. At zero health Die disables Block, opens Block2, releases Crystal and breaks Head,
 * then sets DeadEnemy, which only hides the GUI here.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthIceGolem : MonoBehaviour
{
	public string BossName = "Boss";
	public bool Shield = true;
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
	/// <summary>
	/// Lets NoLegs run its body only once, although Update calls it every frame after the shield
	/// breaks.
	/// </summary>
	public bool NoLegsLock;
	public AnimationClip Idleanimation;
	public bool Legless;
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

	public virtual IEnumerator Hit()
	{
		// A shielded hit is ignored while a stun is running; an unshielded hit is not.
		if (Shield && !Damagelock)
		{
			Bosscam.SendMessage("Shake", 1);
			// Runs alongside this stun and crossfades back to the matching idle clip after
			// Damagedelay.
			StartCoroutine(Idle_damage());
			// For example, starting at 3, the third shielded hit brings Shieldhealth to 0, and the
			// next Update drops the shield and calls NoLegs.
			Shieldhealth = Shieldhealth - 1;
			if (Legs != null)
			{
				Legs.SendMessage("Disable", 1);
			}
			this.animation.CrossFade(Damageanimation.name, 0.5f);
			this.animation[Damageanimation.name].speed = DamageAnimSpeed;
			this.gameObject.SendMessage("DisableAI", 1);
			Damagelock = true;
			yield return new WaitForSeconds(4);
			// The hit that broke the legs ends here; a boss without Legs still recovers.
			if (Legless)
			{
				yield break;
			}
			if (Legs != null)
			{
				Legs.SendMessage("Enable", 1);
			}
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
		// Each unshielded hit costs one health, so with the default Health of 6 it takes six of
		// them to reach Die.
		if (!Shield)
		{
			Bosscam.SendMessage("Shake", 1);
			Health = Health - 1;
			this.animation.CrossFade(DamageLeglessanimation2.name, 0.5f);
			this.animation[DamageLeglessanimation2.name].speed = DamageAnimSpeed3;
			this.gameObject.SendMessage("DisableAI", 1);
			Damagelock = true;
			yield return new WaitForSeconds(4);
			this.gameObject.SendMessage("EnableAI", 1);
			this.gameObject.SendMessage("Chooseaction", 1);
			Damagelock = false;
		}
	}

	public virtual IEnumerator SemiHit()
	{
		Bosscam.SendMessage("Shake", 1);
		this.animation.CrossFade(DamageLeglessanimation.name, 0.5f);
		this.animation[DamageLeglessanimation.name].speed = DamageAnimSpeed2;
		this.gameObject.SendMessage("DisableAI", 1);
		Damagelock = true;
		Unstuck();
		this.gameObject.SendMessage("Snowballspawn", 1);
		yield return new WaitForSeconds(10);
		this.gameObject.SendMessage("EnableAI", 1);
		this.gameObject.SendMessage("Chooseaction", 1);
		Damagelock = false;
	}

	public virtual void Update()
	{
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
		// Die is started every frame at or below zero; Deathlock turns the extra calls into
		// no-ops.
		if (Health <= 0)
		{
			StartCoroutine(Die());
		}
		if (!(Shieldhealth >= 1))
		{
			Shield = false;
			NoLegs();
		}
		// Shield comes back only if Shieldhealth is raised above 0 again; nothing in this class
		// raises it.
		if (!(Shieldhealth <= 0))
		{
			Shield = true;
		}
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
	}

	public virtual void NoLegs()
	{
		if (!NoLegsLock)
		{
			// Ends the stun lock left by the hit that broke the shield, because that Hit exits
			// early and never clears it.
			Damagelock = false;
			if (Legs != null)
			{
				Legs.SendMessage("Break", 1);
			}
			Legless = true;
			this.gameObject.SendMessage("Legless", 1);
			NoLegsLock = true;
		}
	}

	public virtual void Stuck()
	{
		STUCK = true;
		if (Head != null)
		{
			Head.SendMessage("Activate", 1);
		}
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
		Head.SendMessage("Disable", 1);
	}

	public virtual IEnumerator Idle_damage()
	{
		if (!Deathlock)
		{
			yield return new WaitForSeconds(Damagedelay);
			if (!Legless)
			{
				this.animation.CrossFade(Idleanimation.name, 0.5f);
				this.animation[Idleanimation.name].speed = IdleAnimSpeed;
			}
			if (Legless)
			{
				this.animation.CrossFade(IdleAnimationLegless.name, 0.5f);
				this.animation[IdleAnimationLegless.name].speed = IdleAnimSpeed;
			}
		}
	}

	public virtual IEnumerator Die()
	{
		if (!Deathlock)
		{
			Deathlock = true;
			Block.SendMessage("Disable", 1);
			Block2.SendMessage("Open", 1);
			this.gameObject.SendMessage("DisableAI", 1);
			this.gameObject.SendMessage("Dyinghere", 1);
			this.animation.CrossFade(Deathanimation.name, 0.5f);
			this.animation[Deathanimation.name].speed = DeathAnimSpeed;
			// Thirteen seconds into the death clip, Crystal is unparented and Head broken;
			// Destroydelay then runs before DeadEnemy is set.
			yield return new WaitForSeconds(13);
			Crystal.SendMessage("Unparent", 1);
			Head.SendMessage("Break", 1);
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

	public virtual void OnGUI()
	{
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 30;
		if (!DeadEnemy && Battlestarted)
		{
			GUI.Label(new Rect(880, 50, 300, 300), BossName, gUIStyle);
			GUI.backgroundColor = Color.red;
			GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health, 0, 3);
			GUI.backgroundColor = Color.yellow;
			// The second bar shows Shieldhealth as the thumb size on a 0 to 3 range, below the
			// health bar.
			GUI.HorizontalScrollbar(new Rect(880, 90, 200, 300), 0, Shieldhealth, 0, 3);
		}
	}

	public virtual void Main()
	{
	}
}
