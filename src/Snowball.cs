/*
 * Makes a snowball that can be carried, thrown and exploded. Pickup follows the carry pattern,
 * using the player's hip placement and bone. Throw, ThrowAlt, UseItem and UseItemAlt make the
 * rigidbody non-kinematic, detach it, set a flight flag and start two timers. Readytimer arms the
 * snowball after 0.2 s and Forcestop clears the flight flags after 2 s. Once armed, whatever it
 * touches decides the outcome: an explosion through Kaboom, damage to a player, or a reset back to
 * a pickup. The Throw variants differ from the UseItem ones only in sending Throw to Player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Snowball : MonoBehaviour
{
    private GameObject Player;
    private Transform Equippedposition;
    private Transform Bone;
    public bool DangerousToPlayers;

    public Transform Itemempty;
    public Transform Item;
    public bool showText = false;
    public AudioClip itempickupsound;
    public AudioClip blowupsound;
    public bool Pickup;
    public bool Equipped;
    public bool Thrown;
    public bool Thrownalt;
    public bool Itsgonnablow;
    public float throwspeedforward = 9;
    public float throwspeedaltforward = 9;
    public float throwspeedup = 9;
    public float throwspeedaltup = 9;
    public GameObject PS;
    public bool PickUpIfHitsNothing;
    public bool ThrowAtSpawn;
    /// <summary>
    /// Counts ResetItem calls. Update explodes the snowball when the count reaches 2.
    /// </summary>
    private int ResetNum = 0;
    public bool DoNotResizeCollider;

    public virtual void Start()
    {
        if (ThrowAtSpawn)
        {
            // UseItem launches the snowball without messaging a player, so a thrown-at-spawn
            // snowball needs no Player.
            UseItem();

        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {

        // Once armed, the snowball no longer offers itself as a pickup.
        if (other.tag == "Player" && !Itsgonnablow)
        {
            Pickup = true;

            Player = other.gameObject;
            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo();

        }

        if (Itsgonnablow)
        {
            if (other.tag == "Enemy")
            {
                other.gameObject.SendMessage("Hit", SendMessageOptions.DontRequireReceiver);
                Kaboom();

            }

            // Without PickUpIfHitsNothing, any armed contact other than a Player explodes it,
            // Untagged scenery included.
            if (!PickUpIfHitsNothing && other.tag != "Player")
            {
                Kaboom();
            }
            // With PickUpIfHitsNothing, hitting scenery turns the snowball back into a pickup
            // instead of exploding it.
            if (PickUpIfHitsNothing && other.tag != "Enemy" && other.tag != "Player")
            {
                ResetItem();
            }

            // Players are hurt only when DangerousToPlayers is set. A harmless armed snowball
            // passes through them.
            if (other.tag == "Player" && DangerousToPlayers)
            {
                other.gameObject.SendMessage("ApplyDamage", 1, SendMessageOptions.DontRequireReceiver);
                other.gameObject.SendMessage("LoseDatScore", 1, SendMessageOptions.DontRequireReceiver);
                Kaboom();
            }
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {

        if (other.tag == "Player")

        {
            // Unlike OnTriggerEnter, this re-caches Player from the overlapping collider on every
            // stay event.
            Player = other.gameObject;
            if (Player != null)
            {
                Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);

            }
        }

    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Pickup = false;
        }
    }

    public virtual void Getplayerinfo()
    {

        Equippedposition = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Hipplacement;
        Bone = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Itembone;
    }

    public virtual void Kaboom()
    {
        GameObject ParticleObject = (GameObject)Instantiate(PS, gameObject.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    public virtual IEnumerator Forcestop()
    {
        // After 2 s the scripted translation stops. Itsgonnablow stays true, so the snowball
        // remains armed while the rigidbody keeps it moving.
        yield return new WaitForSeconds(2);

        Thrown = false;
        Thrownalt = false;

    }

    public virtual IEnumerator Readytimer()
    {
        // The 0.2 s delay keeps the snowball from exploding on the thrower's own collider at
        // release.
        yield return new WaitForSeconds(.2f);
        Itsgonnablow = true;
    }

    public virtual void Equip()
    {
        Pickup = false;
        audio.PlayOneShot(itempickupsound, 1);

        animation.Stop();
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public virtual void UnEquip()
    {


        Equipped = false;
        Item.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        transform.parent = null;
        collider.enabled = true;
    }

    public virtual void Throw()
    {

        rigidbody.isKinematic = false;
        collider.enabled = true;
        transform.parent = null;
        Thrown = true;
        StartCoroutine(Readytimer());
        StartCoroutine(Forcestop());
        Equipped = false;
        Player.SendMessage("Throw", 1);
    }

    public virtual void ThrowAlt()
    {

        rigidbody.isKinematic = false;
        collider.enabled = true;
        transform.parent = null;
        Thrownalt = true;
        StartCoroutine(Readytimer());
        StartCoroutine(Forcestop());
        Equipped = false;
        Player.SendMessage("Throw", 1);
    }



    public virtual void Update()
    {
        // Update assumes a BoxCollider and looks it up every frame. If none exists, the size
        // writes below throw unless DoNotResizeCollider is set.
        BoxCollider Bcoll = (BoxCollider)GetComponent(typeof(BoxCollider)) as BoxCollider;

        if (Thrown)
        {
            // Two local-space moves per frame. With both speeds at 9, the snowball climbs 9 and
            // advances 9 units per second while Thrown.
            transform.Translate(Vector3.forward * throwspeedforward * Time.deltaTime);
            transform.Translate(Vector3.up * throwspeedup * Time.deltaTime);
        }
        if (Thrownalt)
        {
            transform.Translate(Vector3.forward * throwspeedaltforward * Time.deltaTime);
            transform.Translate(Vector3.up * throwspeedaltup * Time.deltaTime);
        }

        if (!DoNotResizeCollider)
        {
            if (!Equipped && !Thrown && !Thrownalt && !Itsgonnablow)
            {
                // An idle pickup gets a 6x6x6 box, a wider reach for pickup. Carried or flying
                // snowballs shrink to 4x4x4.
                Bcoll.size = new Vector3(6, 6, 6);
            }
            else
            {
                if (!DoNotResizeCollider)
                {
                    Bcoll.size = new Vector3(4, 4, 4);
                }
            }
        }


        if (Equipped)
        {
            collider.enabled = false;

        }
        // Two scenery resets, with a re-throw between them, end in an explosion on the next frame.
        if (ResetNum == 2)
        {
            Kaboom();

        }
    }

    public virtual void UseItem()
    {
        rigidbody.isKinematic = false;
        collider.enabled = true;
        transform.parent = null;
        Thrown = true;
        StartCoroutine(Readytimer());
        StartCoroutine(Forcestop());
        Equipped = false;

    }

    public virtual void UseItemAlt()
    {
        rigidbody.isKinematic = false;
        collider.enabled = true;
        transform.parent = null;
        Thrownalt = true;
        StartCoroutine(Readytimer());
        StartCoroutine(Forcestop());
        Equipped = false;
    }

    public virtual void ResetItem()
    {
        ResetNum++;
        // It becomes kinematic again so it rests as a pickup. DangerousToPlayers is cleared for
        // good at this point.
        rigidbody.isKinematic = true;
        DangerousToPlayers = false;
        Equipped = false;
        Thrown = false;
        Thrownalt = false;
        Itsgonnablow = false;
        Item.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        transform.parent = null;
        collider.enabled = true;
    }


    public virtual void Main()
    {
        rigidbody.isKinematic = true;
    }

}
