/*
 * Keeps the boss's health and shield, and turns player touches into damage. Touches wear the
 * shield down first; once Update sees it empty, touches cost health, and reaching 4, 2 or 1 health
 * refills the shield. Each hit pauses the AI, then restarts it by sending EnableAI and
 * Chooseaction to this object, while Damagelock blocks further hits for five seconds. Update also
 * maps health to a difficulty message every frame and starts Die when health reaches zero.
 */
using UnityEngine;
[System.Serializable]
public class BossHealthSkullzilla : MonoBehaviour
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
	public float IdleAnimSpeed = 1f;
	public AnimationClip ShieldedDamageanimation;
	public float ShieldedDamageAnimSpeed = 1f;
	public AnimationClip Damageanimation;
	public float DamageAnimSpeed = 1f;
	public float Damagedelay = 1f;
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	public float Destroydelay = 1f;
	public float Health = 6f;
	public float Shieldhealth = 3f;
	
	/// <summary>
	/// A player's touch: shielded it wears the shield down, else it costs a point of health. Runs
	/// as a coroutine, so one touch can pass through both branches once the shield is gone.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player"){
			if (Shield && !Damagelock){
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
				animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
				Shieldhealth -= 1;
				// On Skullzilla, Disabled stops attack choices. The EnableAI sent later raises its
				// generation, so an attack already under way stops chaining and the Chooseaction
				// sent after it runs alone.
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				yield return new WaitForSeconds(2f);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				yield return new WaitForSeconds(3f);
				Damagelock = false;
			}
			if (!Shield && !Damagelock){
				StartCoroutine(Idle_damage());
				other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade(Damageanimation.name, 0.5f);
				animation[Damageanimation.name].speed = DamageAnimSpeed;
				Health -= 1;
				gameObject.SendMessage("DisableAI", 1);
				Damagelock = true;
				// From 6 health, three shielded hits empty the shield, then open hits take health
				// to 5 and 4, where the shield refills. The same happens at 3 and 2, then at 1,
				// and the last open hit takes health to 0.
				if (Health == 4 || Health == 2 || Health == 1){
					Shieldhealth = 3;
				}
				yield return new WaitForSeconds(2f);
				gameObject.SendMessage("EnableAI", 1);
				gameObject.SendMessage("Chooseaction", 1);
				yield return new WaitForSeconds(3f);
				Damagelock = false;
			}
			// Runs after any branch has finished its waits, or at once if Damagelock was set, so
			// every player touch sends this message.
			Debug.Log("Not the face! Agh!");
			other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Update()
	{
		// Above 4 is easy, between 2 and 4 is medium and below 2 is hard. At exactly 4 or 2
		// nothing is sent, so the last difficulty holds.
		if (!(Health <= 4)){
			gameObject.SendMessage("Easydiff", 1);
		}
		if (!(Health <= 2) && !(Health >= 4)){
			gameObject.SendMessage("Mediumdiff", 1);
		}
		if (!(Health >= 2)){
			gameObject.SendMessage("Harddiff", 1);
		}
		// Die sets Deathlock before its first yield, so this starts only one death.
		if (Health == 0 && !Deathlock){
			StartCoroutine(Die());
		}
		// Together these two checks keep Shield equal to Shieldhealth > 0, updated once per frame.
		if (!(Shieldhealth >= 1)){
			Shield = false;
		}
		if (!(Shieldhealth <= 0)){
			Shield = true;
		}
	}
	
	public void Battlestart()
	{
		Battlestarted = true;
		Block2.SendMessage("Lock", 1);
	}
	
	public System.Collections.IEnumerator Idle_damage()
	{
		if (!Deathlock){
			yield return new WaitForSeconds(Damagedelay);
			animation.CrossFade(Idleanimation.name, 0.5f);
			animation[Idleanimation.name].speed = IdleAnimSpeed;
		}
	}
	
	public System.Collections.IEnumerator Die()
	{
		if (!Deathlock){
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
	
	public void Disableallcolliders()
	{
		collider.enabled = false;
		Damagearea.SendMessage("Disable", 1);
		Block.SendMessage("Disable", 1);
	}
	
	public void Enableallcolliders()
	{
		collider.enabled = true;
		Damagearea.SendMessage("Activate", 1);
		Block.SendMessage("Activate", 1);
	}
	
	public void Disable()
	{
		collider.enabled = false;
	}
	
	public void Activate()
	{
		collider.enabled = true;
	}
	
	void OnGUI()
	{
		GUIStyle label = new GUIStyle("label");
		label.fontSize = 30;
		if (!DeadEnemy && Battlestarted){
			GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, label);
			GUI.backgroundColor = Color.red;
			// Thumb size is Health on a 0 to 6 range, so at Health 3 the red thumb spans half the
			// bar.
			GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, 6f);
			GUI.backgroundColor = Color.yellow;
			GUI.HorizontalScrollbar(new Rect(880f, 90f, 200f, 300f), 0f, Shieldhealth, 0f, 1f);
		}
	}
	
}
