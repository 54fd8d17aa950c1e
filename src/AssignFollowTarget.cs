using UnityEngine;

/// <summary>
/// Moves and turns this object toward a named target, through its rigidbody or its transform.
/// </summary>
public class AssignFollowTarget : MonoBehaviour {

public bool HasRigidBody; // Does it contain a rigidbody?
public string TargetName; // What's the name of the object it is to follow.
public GameObject TargetObj; // What's the object?
public Transform Target; // What's the target?
public bool Following; // Is it following something?
public float FollowSpeed; // How fast is it to follow it?
public bool Enabled; // Is the script set active?
public float damping; // It's turn speed.
public bool GoForwards; // Should the object follw the target or go straight?
public bool AlwaysGoForwards; // Should it auto move? or wait until a signal defines so?
public bool CanLoseTarget; // Can it lose target (At the moment doesnt serve any need).
public bool OnlyTargetAtSpawn; // Should it only target something when it spawns and not over time?
	
/// <summary>
/// Defaults: 2 units per second forward and a turn rate of 6.
/// </summary>
public AssignFollowTarget (){
FollowSpeed = 2;
Enabled = true;
damping = 6.0f;
}

public void StartFollow () { // A little start button. Sets it to follow the object with the set name.
Following = true;
}

/// <summary>
/// Both methods need a collider on this object.
/// </summary>
public void Disable () { // Disables it.
Enabled = false;
collider.enabled = false;
}

public void Activate () { // Let's you reenable it from a script.
Enabled = true;
collider.enabled = true;
}

public void FixedUpdate() { // Fixedupdate is used for objects with a rigidbody attached.
	if(Following){ // It's set to follow
	// Searched by name every physics step while following; if no object has the name, following
	// stops.
	TargetObj = GameObject.Find(TargetName); // Find the object with the set name.

	if(TargetObj == null){ Following = false; } // Nothing with that name to follow.
	else Target = TargetObj.transform; // finds the transform of this.
	}
	
	if(HasRigidBody){ // Detects if it has a rigidbody.
	
	if(Following && Enabled && !GoForwards){ // When it does this will occur.
	// Moves along its current facing, not straight at the target, so it curves in as it turns.
	rigidbody.MovePosition(rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime); // This will move it's rigidbody towards it's target.
	// If the target is at the same position the direction is zero and LookRotation gives no useful
	// rotation.
	Quaternion rotation = Quaternion.LookRotation (Target.position - transform.position); // This will look at the target.

	// Slerp by deltaTime times damping: with 6 and a 0.02 step it closes 12 percent of the
	// remaining turn each step.
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping); // This will make it turn towards it's current rotation.
	}
	
	if(Following && Enabled && GoForwards){	// When it's set to go forwards this will occur.
	Quaternion rotation = Quaternion.LookRotation (Target.position - transform.position); // This will look at the target.

	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping); // This will make it turn towards it's current rotation.
	}
	
	// With AlwaysGoForwards it moves even when not following or disabled, since Enabled is not
	// checked here.
	if(GoForwards){ // checks if it goes forwards
	if(AlwaysGoForwards){ // This will always occur and it will go forwards.
	rigidbody.MovePosition(rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime); // This will move it forwards.
	}
	if ((AlwaysGoForwards == false) && (Following)){ // checks if it always goes forwards. But it will only move if it actually preforms the other acts first.
	rigidbody.MovePosition(rigidbody.position + transform.forward * FollowSpeed * Time.deltaTime); // This will move it forwards.
	}
	}
	} 
	
	// Same rules as the rigidbody branch, moving the transform directly.
	if(HasRigidBody == false){ // You don't need these bits of code if you even have a rigidbody. only if you don't. It is basically all of the above codes but with a different way of performing. this is due to the fact that we can't use a moveposition. It is set to move the normal wayand not a rigidbody way.
	
		if(Following && Enabled && !GoForwards){ // Refer to the 'Following && Enabled && !GoForwards' in the start of the fixedupdate area. This will just move it normally(translate)
	
		// Without a rigidbody it moves straight at the target and stops on reaching it.
		transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * FollowSpeed);
		Quaternion rotation = Quaternion.LookRotation (Target.position - transform.position);

		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	
	}
	
	if(Following && Enabled && GoForwards){// Refer to the 'Following && Enabled && GoForwards' in the start of the fixedupdate area. This will just move it normally(translate)
		Quaternion rotation = Quaternion.LookRotation (Target.position - transform.position);

		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	
	}
	
	if(GoForwards){ // Refer to the 'GoForwards' in the start of the fixedupdate area. This will just move it normally(translate)
	if(AlwaysGoForwards){
	// Translate is in local space, so this moves along its facing.
	transform.Translate(Vector3.forward * FollowSpeed * Time.deltaTime);
	}
	if ((AlwaysGoForwards == false) && (Following)){
	transform.Translate(Vector3.forward * FollowSpeed * Time.deltaTime);
	}
	}
	}
}
}
