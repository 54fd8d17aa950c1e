/*
 * Tracks a boss's health, reacts to a player touching it or to a SemiHit message by playing a
 * damage animation, pausing the AI and teleporting, and runs a death sequence once health reaches
 * zero. Damagelock holds for three seconds after a hit, so touches in that window cost no health.
 * Update polls Health and starts Die, which sets Deathlock and, after Destroydelay, sets DeadEnemy
 * so the next Update destroys the object. Battlestart turns on the name and health bar drawn in
 * OnGUI.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossHealthShade : MonoBehaviour {
	public string BossName = "Boss";
	public bool Shield = true;
	public bool Battlestarted = false;
	public bool Damagelock = false;
	public bool Deathlock = false;
	public bool DeadEnemy = false;
	public Transform Mainenemy;
	public Transform Damagearea;
	public Transform Block;
	public Transform Block2;
	public AnimationClip Idleanimation;
	public float IdleAnimSpeed = 1;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1;
	public float Damagedelay = 1;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1;
	public float Destroydelay = 1;
	public float MaxHealth = 10;
	public float Health = 10;
	public float Shieldhealth = 3;
	virtual public IEnumerator OnTriggerEnter (Collider other){
		if(other.tag == "Player" || other.tag == "InvisiblePlayer"){
			if(!Damagelock){
				Damagelock=true;
				Damagearea.SendMessage("Disable",1);
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce",1,SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(Damageanimation.name,0.5f);
				animation[Damageanimation.name].speed = DamageAnimSpeed;
				// With MaxHealth 10, the tenth hit takes Health to exactly 0, which is the value
				// Update checks for.
				Health-=1;
				gameObject.SendMessage("DisableAI",1);
				yield return new WaitForSeconds(1);
				gameObject.SendMessage("EnableAI",1);
				gameObject.SendMessage("Teleport",1);
				yield return new WaitForSeconds(2);
				Damagelock = false;
				// Die may have begun during the waits, so the damage area is only re-armed while
				// no death is in progress.
				if(!Deathlock){
					Damagearea.SendMessage("Activate",1);
				}
			}
			// This sits outside the Damagelock check, so the message is sent on every player
			// touch, including touches during the lock.
			other.gameObject.SendMessage("EarnDatHealScore",1,SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Takes the same path as a player touch, but sends no Bounce or score message.
	/// </summary>
	virtual public IEnumerator SemiHit (){
		if(!Damagelock){
			Damagelock=true;
			Damagearea.SendMessage("Disable",1);
			StartCoroutine(Idle_damage());
			animation.CrossFade(Damageanimation.name,0.5f);
			animation[Damageanimation.name].speed = DamageAnimSpeed;
			Health-=1;
			gameObject.SendMessage("DisableAI",1);
			yield return new WaitForSeconds(1);
			gameObject.SendMessage("EnableAI",1);
			gameObject.SendMessage("Teleport",1);
			yield return new WaitForSeconds(2);
			Damagelock = false;
			if(!Deathlock){
				Damagearea.SendMessage("Activate",1);
			}
		}
	}

	virtual public void Start () {
		// Any Health value set in the Inspector is replaced here.
		Health = MaxHealth;
	}

	virtual public void Update () {
		if (DeadEnemy==true){
			Destroy(gameObject);
		}
		// Die sets Deathlock before its first yield, so this starts only one death sequence.
		if (Health==0 && Deathlock == false){
			StartCoroutine(Die());
		}
		if (Shieldhealth >= 1){
			Shield = false;
		}
		// A Shieldhealth between 0 and 1 matches neither test, so Shield keeps its previous value.
		if (Shieldhealth <= 0){
			Shield = true;
		}
	}
	virtual public void Battlestart () {
		Battlestarted = true;
		Block2.SendMessage("Lock",1);
	}

	virtual public IEnumerator Idle_damage(){
		if (Deathlock==false){
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name,0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}

	virtual public IEnumerator Die(){
		if (Deathlock==false){
			Disableallcolliders();
			collider.enabled = false;
			Block.SendMessage("Disable",1);
			Block2.SendMessage("Open",1);
			Deathlock = true;
			Damagearea.SendMessage("Disable",1);
			gameObject.SendMessage("DisableAI",1);
			gameObject.SendMessage("Dyinghere",1);
			animation.CrossFade(Deathanimation.name,0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
			yield return new WaitForSeconds(Destroydelay);
			DeadEnemy = true;
			Block2.SendMessage("Open",1);
		}
	}

	virtual public void Disableallcolliders(){
		collider.enabled = false;
		Damagearea.SendMessage("Disable",1);
		Block.SendMessage("Disable",1);
	}

	virtual public void Enableallcolliders(){
		collider.enabled = true;
		Damagearea.SendMessage("Activate",1);
		Block.SendMessage("Activate",1);
	}

	virtual public void Disable(){
		collider.enabled = false;
	}

	virtual public void Activate(){
		collider.enabled = true;
	}
	virtual public void OnGUI () {
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		if(DeadEnemy == false && Battlestarted == true){
			GUI.Label(new Rect(880,30,300,300), BossName,style);
			GUI.backgroundColor = Color.red;
			// The thumb spans 0 to Health within a range of 0 to MaxHealth, so 5 of 10 fills half
			// the bar.
			GUI.HorizontalScrollbar(new Rect(880, 70, 250, 300), 0, Health ,0,MaxHealth);
		}
	}

	virtual public void Main () {}
}
