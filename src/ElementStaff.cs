/*
 * Runs a staff the player can pick up and fire. While the player stays in its trigger, it copies
 * the player's hand, holster, spawn-point and bone transforms into fields. Equip and Throw depend
 * on those fields, so the player must have stayed in the trigger at least once before either is
 * called. Throw moves the staff to the hand and fires after 0.15 s. Reparent returns the staff to
 * the bone one second later, and UseLock blocks any throw that overlaps this sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ElementStaff : MonoBehaviour
{
    public GameObject Player;
    public GameObject Projectile;
    public Transform Handpos;
    public Transform Equippedposition;
    public Transform Bone;
    public Transform Item;
    Transform Spawn;
    public bool showText;
    public AudioClip itemsound;
    public AudioClip itempickupsound;
    public bool Pickup;
    public bool Equipped;
    public bool UseLock;
    public AnimationClip Anim;
    public float animspeed = 1;

    public void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Player") {
            Pickup = true;
            Player = other.gameObject;
            Player.SendMessage ("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Player and the copied transforms are refreshed on every physics step while a player
    /// overlaps, so they track whichever player is inside.
    /// </summary>
    public void OnTriggerStay (Collider other)
    {
        if (other.tag == "Player") {
            Player = other.gameObject;
            Player.SendMessage ("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo ();
        }
    }

    public void OnTriggerExit (Collider other)
    {
        if (other.tag == "Player") {
            Pickup = false;
            Player.SendMessage ("ItemPickupNOTReady", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Getplayerinfo ()
    {
        Handpos = ((RunandCrouch)Player.GetComponent (typeof(RunandCrouch))).HandPlacement;
        Equippedposition = ((PlayerItemIdentifier)Player.GetComponent (typeof(PlayerItemIdentifier))).Datassplacement;
        Spawn = ((PlayerItemIdentifier)Player.GetComponent (typeof(PlayerItemIdentifier))).SpawnFront;
        Bone = ((PlayerItemIdentifier)Player.GetComponent (typeof(PlayerItemIdentifier))).Itembone;
    }

    public IEnumerator Reparent ()
    {
        yield return new WaitForSeconds (1);
        Item.transform.parent = Bone;
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        UseLock = false;
    }

    public void Equip ()
    {
        Pickup = false;
        animation [Anim.name].time = 0;
        audio.PlayOneShot (itempickupsound, 1);
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        // Parenting after placement keeps the staff at the holster pose, and from then on it moves
        // with the bone.
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public void UnEquip ()
    {
        Equipped = false;
        Item.rotation = Quaternion.Euler (0, 0, 0);
        transform.parent = null;
        // Re-enabling the collider lets the trigger callbacks offer the staff for pickup again.
        collider.enabled = true;
        animation.CrossFade (Anim.name, 0.2f);
        animation [Anim.name].speed = animspeed;
    }

    public IEnumerator Throw ()
    {
        // UseLock stays true until Reparent finishes, so a throw requested within roughly 1.15 s
        // of the previous one does nothing.
        if (!UseLock) {
            UseLock = true;
            Item.transform.parent = Handpos;
            Item.transform.position = Handpos.transform.position;
            Player.BroadcastMessage ("Staff");
            yield return new WaitForSeconds (0.15f);
            // The shot takes Spawn's position first and then its rotation, so it faces the way the
            // spawn point faces.
            var Shot = (GameObject)Instantiate (Projectile, Spawn.transform.position, Quaternion.identity);
            Shot.transform.rotation = Spawn.transform.rotation;
            StartCoroutine (Reparent ());
        }
    }

    public void Update ()
    {
        transform.localScale = new Vector3 (1, 1, 1);
        // While equipped, the animation is held stopped and the collider stays off, so no trigger
        // callbacks fire until UnEquip.
        if (Equipped) {
            animation.Stop ();
            collider.enabled = false;
        }
    }

    public void Main ()
    {
    }
}
