/*
 * Trigger that reports its contacts to the Player transform by message. Touching scenery allows a
 * wall jump, and touching another Player offers a pickup of that Player's transform. Leaving
 * either contact revokes it. It also relays climbing messages to Player with an argument of 1.
 * Activate re-enables the collider after a 0.1-second delay, while Disable turns it off at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WallJump : MonoBehaviour {
public Transform Player;

private Transform OtherPlayer;

public IEnumerator Activate () {
	yield return new WaitForSeconds(0.1f);
	collider.enabled = true;
}

public void Disable () {
	collider.enabled = false;
}

public void OnTriggerEnter(Collider other) {
	if (other.tag == "Player") {
		OtherPlayer = other.transform;
		// These messages have no DontRequireReceiver, so Unity logs an error if Player has no
		// matching method.
		Player.SendMessage("CanPickupPlayer", OtherPlayer);
}
}

public void OnTriggerStay(Collider other) {
	// Any tag outside this exclusion list counts as a wall, including untagged objects.
	if (other.tag != "Player" && other.tag != "DeadPlayer" && other.tag != "InvisiblePlayer" && other.tag != "Enemy" && other.tag != "Trigger" && other.tag != "Projectile" && other.tag != "HealItem" && other.tag != "Fire" && other.tag != "Water" && other.tag != "Rope") Player.SendMessage("YouCanWallJump");

	if (other.tag == "Player") {
		OtherPlayer = other.transform;
		Player.SendMessage("CanPickupPlayer", OtherPlayer);
}
}

public void OnTriggerExit(Collider other) {
	if (other.tag != "Player" && other.tag != "DeadPlayer" && other.tag != "InvisiblePlayer" && other.tag != "Enemy" && other.tag != "Trigger" && other.tag != "Projectile" && other.tag != "HealItem" && other.tag != "Fire" && other.tag != "Water" && other.tag != "Rope") Player.SendMessage("YouCanNOTWallJump");
	if (other.tag == "Player") Player.SendMessage("CanNOTPickupPlayer");
}

public void ClimbingWallInit() {
	Player.SendMessage("ClimbingWallInit", 1);
}

public void ClimbingWall() {
	Player.SendMessage("ClimbingWall", 1);
}

public void NotClimbingWall() {
	Player.SendMessage("NotClimbingWall", 1);
}
}
