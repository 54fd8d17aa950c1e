/*
 * Handles impacts for a heavy or thrown object. Its destroy and damage checks apply only after
 * MakeDestroyable sets Enabled, and UndoDestroyable clears it again; Disable and Activate toggle
 * the collider. Each self-removal path sends a "Destroy" message to ThisObject, optionally after a
 * particle effect and a Destroydelay wait. The path can start from the timer in Start, from an
 * impact in OnTriggerEnter or from an enemy hit in OnTriggerStay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HeavyObjectCollider : MonoBehaviour
{
    bool Enabled;
    public Transform ThisObject;
    public bool HurtEnemies;
    public bool Disableatstart;
    public float Destroydelay;

    public bool DestroyAfterTime;
    public float DestroyAfterTimeTimer = 3;
    public bool DestroyOnImpact;
    public bool DestroyOnImpactWithPlayer;

    public bool DestroyOnImpactWithDestroyable;
    public bool DestroyStuff;

    public GameObject PSDestroyImpact;
    public bool EmitPS = true;

    public bool InstantKillToPlayers;
    public bool InstantKillToEnemies;

    /// <summary>
    /// Because Start returns IEnumerator, Unity runs it as a coroutine. With the defaults, the
    /// object is removed 3 s plus Destroydelay after it spawns.
    /// </summary>
    public IEnumerator Start ()
    {
        if (Disableatstart) {
            collider.enabled = false;
        }
        if (DestroyAfterTime) {
            yield return new WaitForSeconds (DestroyAfterTimeTimer);
            if (EmitPS) {
                var ImpactPS = (GameObject)Instantiate (PSDestroyImpact, gameObject.transform.position, Quaternion.identity);
            }
            yield return new WaitForSeconds (Destroydelay);
            ThisObject.SendMessage ("Destroy", 1);
        }
    }

    public IEnumerator OnTriggerEnter (Collider other)
    {
        // Unity runs this message as a coroutine, and the 0.05 s wait means Enabled and the tags
        // are read slightly after contact, not at the moment of entry.
        yield return new WaitForSeconds (0.05f);

        if (Enabled == true && other.tag != "Player" && other != null && other.tag == "Destroyable" && DestroyStuff == true) {
            other.gameObject.SendMessage ("Destroy", 1, SendMessageOptions.DontRequireReceiver);
            if (DestroyOnImpactWithDestroyable) {
                if (EmitPS) {
                    var ImpactPS3 = (GameObject)Instantiate (PSDestroyImpact, gameObject.transform.position, Quaternion.identity);
                }
                yield return new WaitForSeconds (Destroydelay);
                ThisObject.SendMessage ("Destroy", 1);
            }
        }
        // A Destroyable contact can pass both this check and the one above, giving two effects and
        // two Destroy messages.
        if (Enabled == true && other.tag != "Player" && DestroyOnImpact == true) {
            if (EmitPS) {
                var ImpactPS2 = (GameObject)Instantiate (PSDestroyImpact, gameObject.transform.position, Quaternion.identity);
            }
            yield return new WaitForSeconds (Destroydelay);
            ThisObject.SendMessage ("Destroy", 1);
        }
    }

    public IEnumerator OnTriggerStay (Collider other)
    {
        // This runs on every physics step while overlapping, so an enemy receives Kill or Hit
        // repeatedly until one side leaves or is removed.
        if (other.tag != "Player") {
            if (Enabled == true && other.tag == "Enemy" && HurtEnemies == true) {
                if (InstantKillToEnemies == true) {
                    other.gameObject.SendMessage ("Kill", 1, SendMessageOptions.DontRequireReceiver);
                }
                if (InstantKillToEnemies == false) {
                    other.gameObject.SendMessage ("Hit", 1, SendMessageOptions.DontRequireReceiver);
                    // Reached only for Enemy-tagged contacts that were just sent Hit rather than
                    // Kill.
                    if (DestroyOnImpactWithPlayer) {
                        if (EmitPS) {
                            var ImpactPS5 = (GameObject)Instantiate (PSDestroyImpact, gameObject.transform.position, Quaternion.identity);
                        }
                        yield return new WaitForSeconds (Destroydelay);
                        ThisObject.SendMessage ("Destroy", 1, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    public void MakeDestroyable ()
    {
        Enabled = true;
    }

    public void UndoDestroyable ()
    {
        Enabled = false;
    }

    public void Destroy ()
    {
        // A "Destroy" message reaching this object lands here and calls the static Object.Destroy
        // on the whole GameObject.
        Destroy (gameObject);
    }

    public void Disable ()
    {
        collider.enabled = false;
    }

    public void Activate ()
    {
        collider.enabled = true;
    }

    public void Update ()
    {
    }

    public void Main ()
    {
    }
}
