/*
 * Makes a carryable item. When a Player-tagged collider enters the trigger, it sets Pickup, keeps
 * the player, sends Item to the player in an ItemPickupReady message and reads the hold position
 * and bone from the player's PlayerItemIdentifier. Equip needs that trigger entry first, because
 * it moves Item onto the cached position and parents it to the cached bone. While Equipped, Update
 * switches the collider off every frame, so the carried item raises no more trigger events.
 */
using UnityEngine;

[System.Serializable]
public class ItemCarryOnly : MonoBehaviour
{
    private GameObject Player;
    private Transform Equippedposition;
    private Transform Bone;

    public Transform Item;
    public bool showText = false;
    public AudioClip itemsound;
    public bool Pickup;
    public bool Equipped;

    public virtual void OnTriggerEnter(Collider otherenter)
    {
        if (otherenter.tag == "Player")
        {
            Pickup = true;
            Debug.Log("Player entered trigger!");

            Player = otherenter.gameObject;
            // DontRequireReceiver means a player object with no ItemPickupReady handler raises no
            // error.
            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo();

        }
    }
    public virtual void OnTriggerStay(Collider other)
    {

        if (other.tag == "Player")
        {
            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);

        }

    }
    public virtual void OnTriggerExit(Collider otherexit)
    {
        if (otherexit.tag == "Player")
        {
            Pickup = false;
            Debug.Log("Player left trigger!");

        }
    }

    public virtual void Getplayerinfo()
    {

        // The player must carry a PlayerItemIdentifier. Without one, the field read throws.
        Equippedposition = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Datassplacement;
        Bone = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Itembone;

    }


    public virtual void Equip()
    {
        Pickup = false;
        Debug.Log("Picked up item!");
        animation.Stop();
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        // The world pose is copied before parenting, so the item keeps that pose and then follows
        // the bone.
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public virtual void UnEquip()
    {
        Equipped = false;
        Item.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        transform.parent = null;
        // Re-enabling the collider lets the trigger fire again, so the item can be picked up
        // again.
        collider.enabled = true;

    }
    public virtual void Throw()
    {

    }
    public virtual void ThrowAlt()
    {

    }
    public virtual void Update()
    {

        if (Equipped)
        {
            collider.enabled = false;
        }

    }
    public virtual void Main()
    {
    }

}
