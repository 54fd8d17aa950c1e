/*
 * Counts a second player's hit points, removing one point per ApplyDamage call whatever the damage
 * value, and sets isDead through Die when the count reaches zero. OnGUI draws a bar scaled 0 to 3
 * on every GUI pass and then calls Main, whose death panel either restores 3 points and clears
 * isDead, or loads scene index 0.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageReceiver2 : MonoBehaviour 
{
	public int maximumhitPoints = 100;
	
	public int playerhitpoints = 100;
	
	
	public virtual void RemoveDamage () {
		playerhitpoints = 3;
	}
	
	
	public virtual void ApplyDamage ( float damage  ) {
		// At exactly 0 the guard still lets one more hit through, so 0 becomes -1 and Die runs
		// again.
		if ( playerhitpoints < 0 )
			return;
			
		playerhitpoints -= 1;
			
		if (playerhitpoints <= 0)
			Die();
	}
		
	
	public virtual void OnGUI () {
		GUI.Label(new Rect(310,580,150,100), "Player 2 Health");		
	 	GUI.backgroundColor = Color.blue;
		GUI.HorizontalScrollbar (new Rect (300, 600, 200, 300), 0.0f, playerhitpoints, 0.0f, 3.0f);
		Main();
	}
	
	
	public bool isDead;
	
	public virtual void Die () {
		// Only setting isDead depends on the count; the log line below runs on every call.
		if (playerhitpoints <= 0) isDead = true;
			Debug.Log("You are dead! Not big surprise, Heavy says.");
	}
	
public virtual void Kill (){
	playerhitpoints = 0;
	Die();
}
	
public virtual void DestroyP2 (){
	UnityEngine.Object.Destroy(gameObject);
}
	
	public virtual void Main () {
		if (isDead){
			GUI.Box(new Rect(500,300,450,300), "You're dead!");
			GUI.backgroundColor = Color.green;
			if (GUI.Button(new Rect(625,375,100,100), "Try Again?")) {
				RemoveDamage();
				isDead = false;
			}
			GUI.backgroundColor = Color.red;
			if (GUI.Button(new Rect(725,375,100,100), "Quit")){
				Application.LoadLevel(0);
			}
		}
	}
}
