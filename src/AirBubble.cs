using UnityEngine;
using System.Collections;

public class AirBubble : MonoBehaviour {

/// <summary>
/// The collider is off for the first second so the bubble cannot be collected the moment it spawns.
/// </summary>
IEnumerator Start () { // Lets collider start disabled
	collider.enabled = false;
	yield return new WaitForSeconds(1);
	collider.enabled = true; // This is so it doesnt collide with you first spawn.
}
	

void OnTriggerEnter(Collider other) {
	if ((other.tag == "Player") || (other.tag == "InvisiblePlayer")) { 
	other.gameObject.SendMessage("RefillAir", 70);// Refills your air supply.
	}
	// Runs for any collider entering, not only the player, so anything touching the bubble uses it
	// up.
	gameObject.SendMessageUpwards("Kill"); // Kills everything above this object.
	// Turns off after the first hit so one bubble cannot refill twice.
	collider.enabled = false;
}

public void Update () {
}
}
