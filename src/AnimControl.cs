using UnityEngine;
using System.Collections;

/// <summary>
/// Plays creature animations by clip name and pauses or resumes the AI through messages.
/// </summary>
public class AnimControl : MonoBehaviour {
public Transform AI; // Gets the object that contains the ai script. prederably the main script.
public bool Dead; // Checis if the AI is dead or alive.
	
public AnimationClip Deathanimation; // Gets the animation clip is used for death.
public float DeathAnimSpeed; // Gets a value patamiter for the animation to use for its speed.
public AnimationClip Damageanimation; // Gets the animation clip is used for damage.
public float DamageAnimSpeed; // Gets a value patamiter for the animation to use for its speed.
public float Damagedelay; // Gets a value patamiter for the animation to use for its length.
public AnimationClip Idleanimation; // Gets the animation clip is used for idle.
public float IdleAnimSpeed; // Gets a value patamiter for the animation to use for its speed.
public AnimationClip Attackanimation; // Gets the animation clip is used for attack.
public float AttackAnimSpeed; // Gets a value patamiter for the animation to use for its speed.
public AnimationClip Dizzyanimation; // Gets the animation clip is used for dizzyness when targeted and spotted.
public float DizzyAnimSpeed; // Gets a value patamiter for the animation to use for its speed.

public AnimControl (){
DeathAnimSpeed = 1;
DamageAnimSpeed = 1;
Damagedelay = 1;
IdleAnimSpeed = 1;
AttackAnimSpeed = 1;
DizzyAnimSpeed = 1;
}

public void Deathanim () { // When AI Dies is does the following
		StopAllCoroutines(); // Stops a pending return to idle so it cannot replace the death animation.
		// Every clip must be in this object's Animation component, or indexing by name fails.
		animation.CrossFade (Deathanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays death animation.
		animation[Deathanimation.name].speed = DeathAnimSpeed; // This plays the speed.
	// The collider check makes the disable message go out only on the first death call; later
	// calls replay the animation alone.
	if ((collider != null) && (collider.enabled != false)){ // This checks if the ai is dead or desserved.
		collider.enabled = false; // This disables the collider so its player does not get stuck on a dead body.
		// SendMessage needs a receiver named Disablefunction on AI, or Unity logs an error.
		AI.SendMessage("Disablefunction", 1); // This disables the AI so it does not have complications with its death animation.
	} 
}

public void Dizzyanim () { // When AI is spotted or targeted
		animation.CrossFade (Dizzyanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays dizzyness animation.
		animation[Dizzyanimation.name].speed = DizzyAnimSpeed; // This plays the speed.
}

public void Attackanim () { // When AI Attacks player the following happens.
		animation.CrossFade (Attackanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays attack animation.
		animation[Attackanimation.name].speed = AttackAnimSpeed; // This plays the speed.
}

public void Damageanim () { // When AI get damage from a player the following happens.
	// Dead is never set in this class; it must be set from outside to stop damage playing after
	// death.
	if(Dead == false){ // It applies only if the AI is not dead.
		// The coroutine is started before the crossfade; repeated hits start overlapping
		// coroutines, so the first to finish re-enables the AI early.
		StartCoroutine(Idle_damage()); // A Coroutine is called to go back to idle animation.
		AI.SendMessage("Disablefunction", 1); // This disables the AI so it does not have complications with its damage animation.
		animation.CrossFade (Damageanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays damage animation.
		animation[Damageanimation.name].speed = DamageAnimSpeed; // This plays the speed.
	}
}
	
public void Idle() { // checks if the AI is in idle and plays idle animation.
		animation.CrossFade (Idleanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays idle animation.
		animation[Idleanimation.name].speed = IdleAnimSpeed; // This plays the speed.
}
	
IEnumerator Idle_damage() { // The coroutine
		// The AI stays disabled for Damagedelay seconds, 1 by default, whatever the clip length.
		yield return new WaitForSeconds (Damagedelay); // This plays everything after the damage delay(set by user in unity.)
		AI.SendMessage("Enablefunction", 1); // This makes the AI work.
		animation.CrossFade (Idleanimation.name, 0.5f); // This creates an animation crossfade(A smooth transition) and then plays idle animation.
		animation[Idleanimation.name].speed = IdleAnimSpeed; // This plays the speed.
}
	
public void Youaredead() { // After AI is done with damage and death, it gets destroyed using this.
		// Destroys the whole creature object, not just this component.
		Destroy(gameObject); // The game object that holds this script.
}
	
public void Update () { 


}
}
