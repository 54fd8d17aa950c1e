/*
 * Keeps the boss's health, shield flag and death sequence. Hit removes one health point, pauses
 * the AI through DisableAI and restarts it one second later with EnableAI, and locks out further
 * hits for three seconds. When Update sees Health at 0, Die turns off the colliders and blocks,
 * opens Block2, sends DisableAI and Dyinghere to this object, and after Destroydelay sets
 * DeadEnemy, so the next Update destroys the object. After Battlestart, OnGUI draws the boss name
 * and a health bar.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossHealthAtomicKnuckle : MonoBehaviour {
	public string BossName = "Boss";
	public bool Shield = true;
	public bool Battlestarted = false;
	public bool Damagelock = false;
	public bool Deathlock = false;
	public bool DeadEnemy = false;
	public Transform Mainenemy ;
	public Transform Damagearea;
	public Transform Block ;
	public Transform Block2 ;
	public AnimationClip Idleanimation ;
	public float IdleAnimSpeed = 1;
	public AnimationClip Damageanimation  ;
	public float DamageAnimSpeed = 1;
	public float Damagedelay = 1;
	public AnimationClip Deathanimation  ;
	public float DeathAnimSpeed = 1;
	public float Destroydelay = 1;
	public float MaxHealth = 10;
	public float Health = 10;
	public float Shieldhealth = 3;
	
	public virtual void OnTriggerEnter ( Collider other  ){
		// Touching the boss makes a player object receive EarnDatHealScore and Bounce.
		if ( other.tag  ==  "Player" || other.tag  ==  "InvisiblePlayer" ){
			other.gameObject.SendMessage( "EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver );
			other.gameObject.SendMessage( "Bounce", 1, SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public virtual IEnumerator Hit (  ){
		// Stays set for the one-second AI pause plus two more seconds, so hits during that time
		// are ignored.
		if ( Damagelock == false ){
			Damagelock = true;
			StartCoroutine(Idle_damage ());
			animation.CrossFade( Damageanimation.name, 0.5f );
			animation[Damageanimation.name].speed = DamageAnimSpeed ;
			// Steps down by whole units from MaxHealth, so with the default 10 the tenth hit makes
			// Health exactly 0, which Update checks for.
			Health--;
			gameObject.SendMessage( "DisableAI", 1);
			yield return new WaitForSeconds(1);
			gameObject.SendMessage( "EnableAI", 1);
			yield return new WaitForSeconds(2);
			Damagelock = false;
		}
	}
	
	public virtual void Start (  ){
		Health = MaxHealth ;
	}
	
	public virtual void Update (  ){
		if ( DeadEnemy ){
			Destroy ( gameObject  );
		}
		// Die sets Deathlock before its first wait, so this starts only one Die coroutine.
		if ( Health  ==  0 && !Deathlock ){
			StartCoroutine(Die ());
		}
		// For a value between 0 and 1, such as 0.5, this check sets Shield to false and the next
		// check sets it back to true.
		if ( !(Shieldhealth  >=  1) ){
			Shield = false;
		}
		if ( !(Shieldhealth  <=  0) ){
			Shield = true;
		}
	}
	
	public virtual void Battlestart (  ){
		Battlestarted = true;
		Block2.SendMessage( "Lock", 1 );
	}
	
	public virtual IEnumerator Idle_damage (  ){
		if ( !Deathlock ){
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade( Idleanimation.name, 0.5f );
			animation[Idleanimation.name].speed = IdleAnimSpeed ;
		}
	}
	
	public virtual IEnumerator Die (  ){
		if ( !Deathlock ){
			Disableallcolliders ();
			collider.enabled = false;
			Block.SendMessage( "Disable", 1 );
			Block2.SendMessage( "Open", 1 );
			Deathlock = true;
			Damagearea.SendMessage( "Disable", 1 );
			gameObject.SendMessage( "DisableAI", 1 );
			gameObject.SendMessage( "Dyinghere", 1 );
			animation.CrossFade( Deathanimation.name, 0.5f );
			animation[Deathanimation.name].speed = DeathAnimSpeed ;
			// DeadEnemy set after this delay makes the next Update destroy the object.
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
			Block2.SendMessage( "Open", 1 );
		}
	}
	
	public virtual void Disableallcolliders (  ){
		collider.enabled = false;
		Damagearea.SendMessage( "Disable", 1 );
		Block.SendMessage( "Disable", 1 );
	}
	
	public virtual void Enableallcolliders (  ){
		collider.enabled = true;
		Damagearea.SendMessage( "Activate", 1 );
		Block.SendMessage( "Activate", 1 );
	}
	
	public virtual void Disable (  ){
		collider.enabled = false;
	}
	
	public virtual void Activate (  ){
		collider.enabled = true;
	}
	
	public virtual void OnGUI (  ){
		GUIStyle bignumbers = new GUIStyle("label");
		bignumbers.fontSize = 30;
		if ( !DeadEnemy && Battlestarted ){
			GUI.Label( new Rect( 880 , 30 , 300 , 300 ) , BossName , bignumbers);
			GUI.backgroundColor = Color.red;
			// The thumb position shows Health against the range 0 to MaxHealth, e.g. 5 of 10 is
			// halfway.
			GUI.HorizontalScrollbar( new Rect( 880 , 70 , 250 , 300 ) , 0f , Health , 0f , MaxHealth );
		}
	}
	
	public virtual void Main (  ){
	}
	
}
