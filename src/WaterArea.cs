/*
 * Water volume that sends InWater to every collider inside it on each physics step and NotInWater
 * when it leaves. It spawns the Splash prefab at an Enemy's or Projectile's position both on entry
 * and on exit.
 */
using UnityEngine;

[System.Serializable]
public class WaterArea : MonoBehaviour {
public void Start () {

}

public void Update () {

}

public GameObject Splash;

public void OnTriggerEnter (Collider other) {
	if (other.tag == "Enemy" || other.tag == "Projectile") Instantiate (Splash, other.transform.position, Quaternion.identity);
}
public void OnTriggerStay (Collider other) {
	// Sent regardless of tag. Objects without an InWater method ignore it.
	other.gameObject.SendMessage("InWater", 1, SendMessageOptions.DontRequireReceiver);
}

public void OnTriggerExit (Collider other) {
	other.gameObject.SendMessage("NotInWater", 1, SendMessageOptions.DontRequireReceiver);
	if (other.tag == "Enemy" || other.tag == "Projectile") Instantiate (Splash, other.transform.position, Quaternion.identity);
}
}
