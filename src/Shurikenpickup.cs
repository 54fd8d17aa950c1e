/*
 * Makes a shuriken that can be carried and thrown. A Player or InvisiblePlayer entering while the
 * shuriken is not in flight arms the pickup. It caches the hip hold position, the bone, and the
 * throw origin taken from RunandCrouch's WallJumpArea. Throw and ThrowAlt place the shuriken at
 * that origin, play ShurikenThrown at speed 6, set a flight flag and send Throw to the player.
 * FixedUpdate then moves it along its local axes each step. While in flight, Enemy colliders
 * receive Hit and Rope colliders receive Cut. An Untagged collider sets Stopped and clears flight,
 * which leaves the shuriken lying where it hit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shurikenpickup : MonoBehaviour
{
    private GameObject Player;
    private Transform Equippedposition;
    private Transform Bone;
    private Transform ThrowPos;

    public Transform Item;
    public bool showText = false;
    public AudioClip itemsound;
    public bool Pickup;
    public bool Equipped;
    public bool Stopped;
    public bool Thrown;
    public bool Thrownalt;
    public float throwspeed = 9;
    public float throwspeedaltup = 9;
    public float throwspeedaltforward = 9;
    public virtual void OnTriggerEnter(Collider other)
    {
        // && binds tighter than ||, so this reads (Untagged and Thrown) or (Untagged and
        // Thrownalt).
        if (other.tag == "Untagged" && Thrown || other.tag == "Untagged" && Thrownalt)

        {
            Stopped = true;
            Thrown = false;
            Thrownalt = false;
            animation.Stop();
            // Re-enabled so the shuriken that came to rest can trigger a pickup again.
            collider.enabled = true;

        }

        if (other.tag == "Player" && !Thrown && !Thrownalt || other.tag == "InvisiblePlayer" && !Thrown && !Thrownalt)

        {
            Pickup = true;

            Player = other.gameObject;
            Getplayerinfo();

            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);

        }
        // Reading && before ||, only a shuriken in flight hits enemies, and a resting one passes
        // through harmlessly.
        if (other.tag == "Enemy" && Thrown || other.tag == "Enemy" && Thrownalt)
        {
            other.gameObject.SendMessage("Hit", SendMessageOptions.DontRequireReceiver);

        }

        if (other.tag == "Rope" && Thrown || other.tag == "Rope" && Thrownalt)
        {

            // This has no DontRequireReceiver, so any Rope-tagged object touched in flight must
            // have a Cut handler.
            other.gameObject.SendMessage("Cut");
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {

        // Exit events are ignored in flight, so leaving the player's collider on a throw does not
        // touch Pickup.
        if (!Thrown && !Thrownalt)
        {
            if (other.tag == "Player")
            {

                Pickup = false;


            }

        }

    }

    public virtual void Getplayerinfo()
    {

        Equippedposition = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Hipplacementrotated;
        Bone = ((PlayerItemIdentifier)Player.GetComponent(typeof(PlayerItemIdentifier))).Itembone;
        ThrowPos = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).WallJumpArea;
    }

    /// <summary>
    /// FixedUpdate disabled the collider while the shuriken was equipped. An alt throw therefore
    /// flies its first 0.3 s with no trigger contacts before this turns it back on.
    /// </summary>
    public virtual IEnumerator Colliderdelay()
    {
        yield return new WaitForSeconds(.3f);
        collider.enabled = true;

    }

    public virtual void Equip()
    {
        Pickup = false;
        // The item's AudioSource must exist, and it plays itemsound once at full volume.
        audio.PlayOneShot(itemsound, 1);

        animation.Stop();
        Item.transform.position = Equippedposition.transform.position;
        Item.transform.rotation = Equippedposition.transform.rotation;
        Item.transform.parent = Bone;
        Equipped = true;
    }

    public virtual void UnEquip()
    {


        Equipped = false;
        animation.Play("ShurikenThrown");
        animation["ShurikenThrown"].speed = 2;
        // On drop, the shuriken spins at speed 2 and is turned 90 degrees about X.
        Item.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

        transform.parent = null;
        collider.enabled = true;
    }

    public virtual void Throw()
    {
        Stopped = false;
        transform.parent = null;
        // It starts from WallJumpArea's pose, so the Translate calls in FixedUpdate move it along
        // that transform's facing.
        transform.position = ThrowPos.position;
        transform.rotation = ThrowPos.rotation;

        animation.Play("ShurikenThrown");
        animation["ShurikenThrown"].speed = 6;

        collider.enabled = true;
        transform.parent = null;
        Thrown = true;
        Equipped = false;

        Player.SendMessage("Throw", 1);

    }
    public virtual void ThrowAlt()
    {
        Stopped = false;
        transform.parent = null;
        transform.position = ThrowPos.position;
        transform.rotation = ThrowPos.rotation;


        animation.Play("ShurikenThrown");
        animation["ShurikenThrown"].speed = 6;

        StartCoroutine(Colliderdelay());
        transform.parent = null;
        Thrownalt = true;
        Equipped = false;

        Player.SendMessage("Throw", 1);

    }

    public virtual void FixedUpdate()
    {
        if (Thrown && !Stopped)
        {
            // Translate works in local space by default. Inside FixedUpdate, Time.deltaTime gives
            // the fixed step, so at 9 the shuriken moves 9 units forward per second.
            transform.Translate(Vector3.forward * throwspeed * Time.deltaTime);
        }
        if (Thrownalt && !Stopped)
        {
            // Both components use throwspeed. At 9 it moves 9 up and 9 forward per second, about
            // 12.7 units/s on the diagonal.
            transform.Translate(Vector3.up * throwspeed * Time.deltaTime);
            transform.Translate(Vector3.forward * throwspeed * Time.deltaTime);
        }

        if (Equipped)
        {
            collider.enabled = false;

        }
    }

    public virtual void Main()
    {
    }

}
