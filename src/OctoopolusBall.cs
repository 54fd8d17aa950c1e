/*
 * A trigger ball that, when touched by an object tagged Player, sends Hit to the Octoopolus
 * transform and bounces and rewards the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OctoopolusBall : MonoBehaviour {
    public Transform Octoopolus;

    public OctoopolusBall() {
    }

    public virtual void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            StartCoroutine(Disable());
            Octoopolus.SendMessage("Hit", 1);
            other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Enable() {
        collider.enabled = true;
    }

    /// <summary>
    /// Turning the collider off for three seconds makes one touch count as a single hit.
    /// </summary>
    public virtual IEnumerator Disable() {
        collider.enabled = false;
        yield return new WaitForSeconds(3f);
        Enable();
    }

    public virtual void Main() {
    }
}
