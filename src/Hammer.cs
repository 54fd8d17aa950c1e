/*
 * Hammer item a player can pick up, hold on a bone and swing. While a player stands in its
 * trigger, it keeps announcing itself with ItemPickupReady and copies the hand, hold-point and
 * bone transforms from the player's components, which Equip and Throw then rely on. Throw moves
 * the hammer to the hand and broadcasts Hammer to the player, and Reparent switches the HammerHead
 * collider on only for a short window before returning the hammer to the bone.
 */
using System;
using UnityEngine;

[Serializable]
public class Hammer : MonoBehaviour
{
    public GameObject Player;

    public Transform HammerHead;

    public Transform Handpos;

    public Transform Equippedposition;

    public Transform Bone;

    public Transform Item;

    public bool showText;

    public AudioClip itemsound;

    public AudioClip itempickupsound;

    public bool Pickup;

    public bool Equipped;

    public bool UseLock;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Pickup = true;
            this.Player = other.gameObject;
            this.Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            this.Player = other.gameObject;
            this.Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo();
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Pickup = false;
            this.Player.SendMessage("ItemPickupNOTReady", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Getplayerinfo()
    {
        // Runs on every stay step, so these transforms follow whichever Player-tagged object last
        // stood in the trigger.
        Handpos = ((RunandCrouch)this.Player.GetComponent(typeof(RunandCrouch))).HandPlacement;
        Equippedposition = ((PlayerItemIdentifier)this.Player.GetComponent(typeof(PlayerItemIdentifier))).Datassplacement;
        Bone = ((PlayerItemIdentifier)this.Player.GetComponent(typeof(PlayerItemIdentifier))).Itembone;
    }

    /// <summary>
    /// The head collider is live from 0.8 s to 1.4 s after the throw starts. UseLock stays set for
    /// the whole 1.4 s, so a second Throw in that time is ignored.
    /// </summary>
    public virtual System.Collections.IEnumerator Reparent()
    {
        yield return new WaitForSeconds(0.8f);
        HammerHead.SendMessage("Activate");
        yield return new WaitForSeconds(0.6f);
        Item.transform.parent = Bone;
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        HammerHead.SendMessage("Disable");
        UseLock = false;
    }

    /// <summary>
    /// The pose is copied before parenting, and setting the parent keeps the world pose, so the
    /// hammer sits exactly on Equippedposition under the bone.
    /// </summary>
    public virtual void Equip()
    {
        Pickup = false;
        audio.PlayOneShot(itempickupsound, 1);
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public virtual void UnEquip()
    {
        Equipped = false;
        Item.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
        transform.parent = null;
        collider.enabled = true;
    }

    public virtual void Throw()
    {
        if (!UseLock)
        {
            UseLock = true;
            Item.transform.parent = Handpos;
            Item.transform.position = Handpos.transform.position;
            Item.rotation = UnityEngine.Quaternion.Euler(180, 0, 0);
            this.Player.BroadcastMessage("Hammer");
            StartCoroutine(Reparent());
        }
    }

    public virtual void Update()
    {
        // Scale is forced to 0.6 every frame, whatever its parent. The collider stays off while
        // the hammer is held, until UnEquip clears Equipped and turns it back on.
        transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        if (Equipped)
        {
            collider.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
