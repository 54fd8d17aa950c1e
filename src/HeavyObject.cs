/*
 * Large object a player can lift overhead and throw. Entering its trigger caches the player and
 * that player's overhead and wrist transforms. Equip starts the lift, and while Equipped is set,
 * Update eases the object toward the overhead point every frame. Throw and ThrowAlt put it back
 * under the parent it had at Start and pass the follow-up steps to its children by broadcast.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class HeavyObject : MonoBehaviour
{
    private GameObject Player;

    private Transform Equippedposition;

    private Transform Bone;

    public Transform Item;

    public Transform Empty;

    public bool showText;

    public AudioClip itemsound;

    public bool Pickup;

    public bool Equipped;

    public virtual void Start()
    {
        // The starting parent is kept so that Throw and ThrowAlt can put the object back under it.
        Empty = gameObject.transform.parent;
    }

    public virtual void OnTriggerEnter(Collider otherenter)
    {
        if (otherenter.tag == "Player")
        {
            Pickup = true;
            this.Player = otherenter.gameObject;
            this.Player.SendMessage("ItemPickupReadyBIG", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo();
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // Messages the player cached on enter rather than other.
            this.Player.SendMessage("ItemPickupReadyBIG", Item, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void OnTriggerExit(Collider otherexit)
    {
        if (otherexit.tag == "Player")
        {
            Pickup = false;
        }
    }

    public virtual void Getplayerinfo()
    {
        Equippedposition = ((PlayerItemIdentifier)this.Player.GetComponent(typeof(PlayerItemIdentifier))).TopArea;
        Bone = ((RunandCrouch)this.Player.GetComponent(typeof(RunandCrouch))).HandPlacementWrist;
    }

    public virtual System.Collections.IEnumerator Equip()
    {
        Pickup = false;
        Equipped = true;
        gameObject.BroadcastMessage("Play");
        gameObject.BroadcastMessage("Emit");
        // The object is parented to the wrist bone only after one second of the lift.
        yield return new WaitForSeconds(1);
        Item.transform.parent = Bone;
    }

    public virtual void UnEquip()
    {
        Equipped = false;
        Item.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
        transform.parent = null;
        collider.enabled = true;
    }

    public virtual System.Collections.IEnumerator Throw()
    {
        // Equipped stays set for the first 0.4 s, so Update keeps easing the object toward TopArea
        // until then. A further 0.4 s later it is turned into a trigger and made destroyable, two
        // steps that ThrowAlt skips.
        this.Player.BroadcastMessage("ThrowHeavyObject");
        yield return new WaitForSeconds(0.4f);
        Equipped = false;
        transform.parent = Empty;
        gameObject.BroadcastMessage("Play2");
        gameObject.BroadcastMessage("ThrowObject");
        yield return new WaitForSeconds(0.4f);
        gameObject.BroadcastMessage("TurnIntoTrigger");
        gameObject.BroadcastMessage("MakeDestroyable");
        yield break;
    }

    public virtual System.Collections.IEnumerator ThrowAlt()
    {
        this.Player.BroadcastMessage("ThrowHeavyObject");
        yield return new WaitForSeconds(0.4f);
        Equipped = false;
        transform.parent = Empty;
        gameObject.BroadcastMessage("Play2");
        gameObject.BroadcastMessage("ThrowObjectALT");
        yield return new WaitForSeconds(0.4f);
        yield break;
    }

    public virtual void ReEnable()
    {
        collider.enabled = true;
    }

    public virtual void Update()
    {
        transform.localScale = new Vector3(1, 1, 1);
        if (Equipped)
        {
            collider.enabled = false;
            // Lerp covers a fraction Time.deltaTime*3 of the remaining distance each frame, about
            // 5 % at 60 fps, so the object slows as it nears TopArea. Scale is reset to 1 every
            // frame.
            transform.position = Vector3.Lerp(transform.position, Equippedposition.position, Time.deltaTime * 3);
            Item.transform.rotation = Equippedposition.transform.rotation;
        }
    }

    public virtual void Main()
    {
    }
}
