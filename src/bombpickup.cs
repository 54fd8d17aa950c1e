/*
 * Runs a bomb that can be picked up, holstered and thrown. Before it is armed, player contact
 * offers it for pickup and caches the hip and bone transforms that Equip uses. Throw and ThrowAlt
 * free the bomb, push it forward and up for two seconds, and arm it after 0.2 s through
 * Readytimer. Once armed, Kaboom runs on Enemy or Destroyable contact, or on the fuse about three
 * seconds after the throw. Kaboom spawns PS, sends Destroy to Itemempty and removes the bomb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Bombpickup : MonoBehaviour
{
    GameObject Player;
    Transform Equippedposition;
    Transform Bone;
    public Transform Itemempty;
    public Transform Item;
    public bool showText;
    public AudioClip itempickupsound;
    public AudioClip blowupsound;
    public bool Pickup;
    public bool Equipped;
    public bool Thrown;
    public bool Thrownalt;
    public bool Itsgonnablow;
    public float throwspeed = 9;
    public float throwspeedalt = 9;
    public GameObject PS;

    public void OnTriggerEnter (Collider other)
    {
        // Itsgonnablow splits the two phases: unarmed, the bomb reacts only to the player; armed,
        // it reacts only to targets.
        if (!Itsgonnablow) {
            if (other.tag == "Player") {
                Pickup = true;
                Player = other.gameObject;
                Player.SendMessage ("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
                Getplayerinfo ();
            }
        }
        if (Itsgonnablow) {
            if (other.tag == "Enemy") {
                StartCoroutine (Kaboom ());
                other.gameObject.SendMessage ("Hit", SendMessageOptions.DontRequireReceiver);
            }
        }
        if (Itsgonnablow) {
            if (other.tag == "Destroyable") {
                StartCoroutine (Kaboom ());
                other.gameObject.SendMessage ("Destroy", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void OnTriggerStay (Collider other)
    {
        if (other.tag == "Player") {
            Player.SendMessage ("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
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
        Equippedposition = ((PlayerItemIdentifier)Player.GetComponent (typeof(PlayerItemIdentifier))).Hipplacement;
        Bone = ((PlayerItemIdentifier)Player.GetComponent (typeof(PlayerItemIdentifier))).Itembone;
    }

    public IEnumerator Blowuptimer ()
    {
        yield return new WaitForSeconds (3);
        StartCoroutine (Kaboom ());
    }

    public IEnumerator Kaboom ()
    {
        yield return new WaitForSeconds (0.05f);
        var Explosion = (GameObject)Instantiate (PS, gameObject.transform.position, Quaternion.identity);
        audio.PlayOneShot (blowupsound);
        Itemempty.SendMessage ("Destroy");
        // Destroying the object also stops its pending coroutines, including the extra fuse timers
        // started by Update.
        Destroy (gameObject);
    }

    public IEnumerator Forcestop ()
    {
        // Forcestop ends the scripted flight after 2 s, while Readytimer and the fuse keep running
        // on their own.
        yield return new WaitForSeconds (2);
        Thrown = false;
        Thrownalt = false;
    }

    public IEnumerator Readytimer ()
    {
        yield return new WaitForSeconds (0.2f);
        Itsgonnablow = true;
    }

    public void Equip ()
    {
        Pickup = false;
        Debug.Log ("Picked up item!");
        audio.PlayOneShot (itempickupsound, 1);
        animation.Stop ();
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public void UnEquip ()
    {
        Equipped = false;
        animation.Play ("Bomb");
        animation ["Bomb"].speed = 2;
        Item.rotation = Quaternion.Euler (0, 0, 0);
        transform.parent = null;
        collider.enabled = true;
    }

    public void Throw ()
    {
        rigidbody.isKinematic = false;
        animation.Play ("BombThrown");
        animation ["BombThrown"].speed = 6;
        collider.enabled = true;
        transform.parent = null;
        Thrown = true;
        StartCoroutine (Readytimer ());
        StartCoroutine (Forcestop ());
        Equipped = false;
        // This SendMessage call has no DontRequireReceiver, so Unity logs an error if no script on
        // the player has a Throw method.
        Player.SendMessage ("Throw", 1);
    }

    public void ThrowAlt ()
    {
        rigidbody.isKinematic = false;
        animation.Play ("BombThrown");
        animation ["BombThrown"].speed = 6;
        collider.enabled = true;
        transform.parent = null;
        Thrownalt = true;
        StartCoroutine (Readytimer ());
        StartCoroutine (Forcestop ());
        Equipped = false;
        Player.SendMessage ("Throw", 1);
    }

    public void Update ()
    {
        if (Thrown) {
            // Both translations are in local space, so with throwspeed 9 the bomb rises 9 units
            // per second and advances 9 units per second. That is about 12.7 units per second
            // along the diagonal, on top of any rigidbody motion.
            transform.Translate (Vector3.forward * throwspeed * Time.deltaTime);
            transform.Translate (Vector3.up * throwspeed * Time.deltaTime);
            // A new fuse starts on every frame of flight. The first one, started on the first
            // thrown frame, fires about 3 s after the throw, and its Kaboom destroys the bomb.
            StartCoroutine (Blowuptimer ());
        }
        if (Thrownalt) {
            transform.Translate (Vector3.forward * throwspeedalt * Time.deltaTime);
            transform.Translate (Vector3.up * throwspeedalt * Time.deltaTime);
            StartCoroutine (Blowuptimer ());
        }
        // The collider stays off while the bomb is held, so the trigger callbacks do not fire from
        // the hip.
        if (Equipped) {
            collider.enabled = false;
        }
    }

    public void Main ()
    {
        rigidbody.isKinematic = true;
    }
}
