/*
 * Trigger at the water's surface that sends WaterSurfaced to a Player or InvisiblePlayer on each
 * physics step it stays inside, and NotWaterSurfaced when it leaves. Entering sends nothing, and
 * other tags get no messages.
 */
using UnityEngine;

[System.Serializable]
public class WaterSurface : MonoBehaviour {
public void Start () {

}

public void Update () {

}

public void OnTriggerEnter (Collider other) {
	if (other.tag == "Player") {
	}
	if (other.tag == "InvisiblePlayer") {
	}
}

public void OnTriggerStay (Collider other) {
	if (other.tag == "Player") {
	// SendMessage targets the collider's own GameObject, so the receiving method must be on that
	// object rather than on a parent.
	other.gameObject.SendMessage("WaterSurfaced", 1, SendMessageOptions.DontRequireReceiver);
	}
	if (other.tag == "InvisiblePlayer") {
	other.gameObject.SendMessage("WaterSurfaced", 1, SendMessageOptions.DontRequireReceiver);
	}
}

public void OnTriggerExit (Collider other) {
	if (other.tag == "Player") {
	other.gameObject.SendMessage("NotWaterSurfaced", 1, SendMessageOptions.DontRequireReceiver);
	}
	if (other.tag == "InvisiblePlayer") {
	other.gameObject.SendMessage("NotWaterSurfaced", 1, SendMessageOptions.DontRequireReceiver);
	}
}
}
