/*
 * On any trigger contact, this object waits briefly, damages the player or hits enemies when
 * Dangerous, spawns one explosion effect when Exploding, tells destroyable objects to destroy
 * themselves, then removes itself.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class FallingObject : MonoBehaviour {
    public bool Dangerous;
    public bool DestroyingStuff;
    public bool Exploding;
    public bool Explodinglock;
    public GameObject PSexplosion;
    public void Start() {}
    public void Update() {}
    public void Main() {}
    public IEnumerator OnTriggerEnter(Collider other) {
        yield return new WaitForSeconds(1f/1000f);
        if (other.tag == "Player" && this.Dangerous) {other.gameObject.SendMessage("ApplyDamage",1);}
        if (other.tag == "Enemy" && this.Dangerous) {other.gameObject.SendMessage("Hit",SendMessageOptions.DontRequireReceiver);}
        // Explodinglock keeps overlapping contacts pending in the delay from spawning more than
        // one explosion.
        if (this.Exploding && !this.Explodinglock) {
            this.Explodinglock = true;
            GameObject Explosion = (GameObject)(GameObject.Instantiate(this.PSexplosion, this.gameObject.transform.position, Quaternion.identity));
        }
        if (other.tag == "Destroyable" && this.DestroyingStuff) {other.gameObject.SendMessage("Destroy",SendMessageOptions.DontRequireReceiver);}
        // Runs on every contact, whatever the tag or flags.
        GameObject.Destroy(this.gameObject);
    }
}
