/*
 * Tracks the boss's shield and health, turns player touches into hits, and runs the boss's death
 * and on-screen bars. A touch while the shield is up spends Shieldhealth. Once Update sees it at
 * zero, the shield drops and touches spend Health instead, and some Health values refill the
 * shield. Each hit sends DisableAI to this object, waits 2 seconds, then sends EnableAI and
 * Chooseaction. Update also sends a difficulty message chosen from Health every frame, and it
 * starts Die at zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossHealthStarvantula : MonoBehaviour
{
	public string BossName = "Boss";
	public bool Shield = true;
	public bool Battlestarted;
	public bool Damagelock;
	public bool Deathlock;
	public bool DeadEnemy;
	public Transform Mainenemy;
	public Transform Damagearea;
	public Transform Block;
	public Transform Block2;
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1;
	public AnimationClip ShieldedDamageanimation;
	public float ShieldedDamageAnimSpeed = 1;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1;
	public float Damagedelay = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public float Destroydelay = 1;
	public float Health = 6;
	public float Shieldhealth = 3;

	/// <summary>
	/// Unity runs this trigger handler as a coroutine, so the waits below delay the rest of the
	/// method without blocking the frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Further touches are ignored for 5 seconds, 2 with the AI off and 3 after it resumes.
			// The unshielded check comes after those 5 seconds, so the touch that breaks the
			// shield also costs a point of health then.
			if (Shield && !Damagelock)
			{
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
				animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
				
				Shieldhealth -= 1;                      
				                      
				// The AI is paused before the 2-second wait. EnableAI followed by Chooseaction
				// then restarts the attack loop from a fresh state.
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(2);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				yield return new WaitForSeconds(3);
				Damagelock = false;
			}

			if (!Shield && !Damagelock)
			{
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(Damageanimation.name, 0.5f);
				animation[Damageanimation.name].speed = DamageAnimSpeed;
				
				Health -= 1;                      
				                      
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;

				// From 6, hits take Health to 5, 4, 3, 2, 1 and 0. Only 4, 2 and 1 refill
				// Shieldhealth to 3, so three more shielded touches are needed after each of those
				// hits.
				if (Health == 4)
				{
					Shieldhealth = 3;
				}

				if (Health == 2)
				{
					Shieldhealth = 3;
				}

				if (Health == 1)
				{
					Shieldhealth = 3;
				}

				yield return new WaitForSeconds(2);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				yield return new WaitForSeconds(3);
				Damagelock = false;
			}
			
			// This is reached at once when Damagelock is already held. Otherwise it is reached
			// only after the 5 or 10 seconds of waits above, so the message to the player comes
			// late after a landed hit.
			Debug.Log ("Not the face! Agh!");
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Update()
	{
		// Health of exactly 4 or 2 matches none of these ranges, so the last difficulty is kept.
		// For example, dropping from 5 to 4 stays Easy until Health reaches 3.
		if (Health > 4)
		{
			gameObject.SendMessage("Easydiff", 1);
		}

		if (Health > 2 && Health < 4)
		{
			gameObject.SendMessage("Mediumdiff", 1);
		}

		if (Health < 2)
		{
			gameObject.SendMessage("Harddiff", 1);
		}
		
		// Health falls in whole steps from 6, so it lands exactly on 0. Die sets Deathlock before
		// its first yield, so only one Die is started.
		if (Health == 0 && !Deathlock)
		{
			StartCoroutine(Die());
		}

		// The shield drops when Shieldhealth runs out and comes back when a hit refills it.
		Shield = Shieldhealth > 0;
	}

	public virtual void Battlestart()
	{
		Battlestarted = true;
		
		Block2.SendMessage("Lock", 1);
	}

	/// <summary>
	/// Returns the boss to idle Damagedelay seconds after a hit. Deathlock is only checked on
	/// entry.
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
	/// Turns off this collider, Block and Damagearea, stops the AI and sends Dyinghere. After
	/// Destroydelay it sets DeadEnemy, which hides the bars in OnGUI.
	/// </summary>
	public virtual IEnumerator Die()
	{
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
			Block2.SendMessage("Open", 1);
		}
	}

	/// <summary>
	/// Toggles this collider together with Damagearea and Block; Block2 is not touched.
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
	
	/// <summary>
	/// Affects only this object's collider.
	/// </summary>
	public virtual void Disable()
	{
		collider.enabled = false;
	}
	
	public virtual void Activate()
	{
		collider.enabled = true;
	}

	public virtual void OnGUI ()
	{	
		GUIStyle smallFontStyle = new GUIStyle ((GUIStyle)"label");
		smallFontStyle.fontSize = 30;
		
		if (!DeadEnemy){
			if (Battlestarted){
				GUI.Label(new Rect(880, 30, 300, 300), BossName, smallFontStyle);
				GUI.backgroundColor = Color.red;
				// The thumb size is Health on a 0 to 6 track, so the red thumb loses a sixth per
				// hit. The yellow bar below sizes its thumb by Shieldhealth on a 0 to 2 track.
				GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health, 0, 6);
				GUI.backgroundColor = Color.yellow;
				GUI.HorizontalScrollbar(new Rect(880, 90, 200, 300), 0, Shieldhealth, 0, 2);
			}
		}
	}
}
