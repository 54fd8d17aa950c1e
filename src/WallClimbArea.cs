/*
 * Trigger that messages a Player or InvisiblePlayer with ClimbingWall on each physics step it
 * stays inside, and with NotClimbingWall when it leaves. Activate and Disable toggle the collider.
 */
using UnityEngine;

[System.Serializable]
public class WallClimbArea : MonoBehaviour {
public void Activate () {
	collider.enabled = true;
}

public void Disable () {
	collider.enabled = false;
}

public void Update () {
}

public void OnTriggerStay(Collider other) {
	if (other.tag == "Player" || other.tag == "InvisiblePlayer") other.SendMessage("ClimbingWall", SendMessageOptions.DontRequireReceiver);
}

public void OnTriggerExit(Collider other) {
	if (other.tag == "Player" || other.tag == "InvisiblePlayer") other.SendMessage("NotClimbingWall", SendMessageOptions.DontRequireReceiver);
}
}
