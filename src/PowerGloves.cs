/*
 * Makes a glove item built from separate parts: two wrists, two hands, two fingertips and two
 * thumbs, all held under Joint1. A Player or InvisiblePlayer entering the trigger caches the
 * player and reads eight hand placement transforms from its RunandCrouch. Equip moves each glove
 * part onto the matching player transform and parents it there, so the pieces follow the player's
 * hands. It also sends ItemPickupNOTReady and PowerGloves to the player. UnEquip plays
 * Animationthing at animspeed, rebuilds the glove's own hierarchy, re-enables the collider and
 * sends NoPowerGloves. Update keeps the collider off while Equipped and refreshes PlayerTransform
 * from Player.
 */
using UnityEngine;

[System.Serializable]
public class PowerGloves : MonoBehaviour
{
    private GameObject Player;
    private Transform PlayerTransform;
    private Transform PlayerRWrist;
    private Transform PlayerRHand;
    private Transform PlayerRHandTip;
    private Transform PlayerRThumb;
    private Transform PlayerLWrist;
    private Transform PlayerLHand;
    private Transform PlayerLHandTip;
    private Transform PlayerLThumb;

    public AnimationClip Animationthing;
    public float animspeed = 1;
    public Transform Joint1;
    public Transform RThumb;
    public Transform RWrist;
    public Transform RHand;
    public Transform RHandTip;
    public Transform LThumb;
    public Transform LWrist;
    public Transform LHand;
    public Transform LHandTip;
    public Transform Item;
    public bool showText = false;
    public AudioClip itemsound;
    public bool Pickup;
    public bool Equipped;

    public virtual void OnTriggerEnter(Collider other)
    {
        // InvisiblePlayer counts as a player here, unlike in ItemCarryOnly, which accepts only
        // Player.
        if (other.tag == "Player" || other.tag == "InvisiblePlayer")

        {
            Pickup = true;

            Player = other.gameObject;
            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);
            Getplayerinfo();

        }
    }
    public virtual void OnTriggerStay(Collider other)
    {

        if (other.tag == "Player" || other.tag == "InvisiblePlayer")

        {


            // OnTriggerStay runs every physics step while the player overlaps the trigger. It
            // keeps re-setting Pickup and re-sending the item, and uses the Player cached on
            // entry.
            Pickup = true;

            Player.SendMessage("ItemPickupReady", Item, SendMessageOptions.DontRequireReceiver);

        }
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.tag == "InvisiblePlayer")

        {
            // Tells the player the glove is no longer in reach. It uses the Player stored on entry
            // rather than other.
            Player.SendMessage("ItemPickupNOTReady", SendMessageOptions.DontRequireReceiver);
            Pickup = false;
        }
    }

    public virtual void Getplayerinfo()
    {

        // The player must have a RunandCrouch component. Each line looks it up again and reads a
        // different placement field.
        PlayerRWrist = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementWrist;
        PlayerLWrist = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementWristLeft;
        PlayerRHand = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacement;
        PlayerLHand = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementLeft;
        PlayerRHandTip = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementTip;
        PlayerLHandTip = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementTipLeft;
        PlayerRThumb = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementThumb;
        PlayerLThumb = ((RunandCrouch)Player.GetComponent(typeof(RunandCrouch))).HandPlacementThumbLeft;
    }
    public virtual void Equip()
    {
        animation.Stop();
        Equipped = true;
        Player.SendMessage("ItemPickupNOTReady", SendMessageOptions.DontRequireReceiver);
        Pickup = false;
        Player.SendMessage("PowerGloves", SendMessageOptions.DontRequireReceiver);
        animation.Stop();
        Item.transform.position = Player.transform.position;
        Item.transform.rotation = Player.transform.rotation;
        // PlayerTransform is filled only by Update once Player is known. Until then it is null and
        // this line leaves Item without a parent.
        Item.transform.parent = PlayerTransform;

        RWrist.transform.position = PlayerRWrist.transform.position;
        RWrist.transform.rotation = PlayerRWrist.transform.rotation;
        RWrist.transform.parent = PlayerRWrist;

        LWrist.transform.position = PlayerLWrist.transform.position;
        LWrist.transform.rotation = PlayerLWrist.transform.rotation;
        LWrist.transform.parent = PlayerLWrist;

        RHand.transform.position = PlayerRHand.transform.position;
        RHand.transform.rotation = PlayerRHand.transform.rotation;
        RHand.transform.parent = PlayerRHand;

        LHand.transform.position = PlayerLHand.transform.position;
        LHand.transform.rotation = PlayerLHand.transform.rotation;
        LHand.transform.parent = PlayerLHand;

        // Fingertips and thumbs copy position only. They keep their own rotation, unlike the
        // wrists and hands.
        RHandTip.transform.position = PlayerRHandTip.transform.position;
        RHandTip.transform.parent = PlayerRHandTip;

        LHandTip.transform.position = PlayerLHandTip.transform.position;
        LHandTip.transform.parent = PlayerLHandTip;

        RThumb.transform.position = PlayerRThumb.transform.position;
        RThumb.transform.parent = PlayerRThumb;

        LThumb.transform.position = PlayerLThumb.transform.position;
        // After this, every glove part is a child of a player transform, so all of them move with
        // the player's animated hands.
        LThumb.transform.parent = PlayerLThumb;

    }

    public virtual void UnEquip()
    {
        animation.CrossFade(Animationthing.name, 0.1f);
        animation[Animationthing.name].speed = animspeed;
        Equipped = false;
        Item.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
        // Detaches the glove root from whatever it was parented under.
        transform.parent = null;

        // Setting a parent keeps each part's world pose. The parts stay where the hands left them
        // while the chains Joint1 to wrist to hand to tip, and wrist to thumb, are rebuilt.
        RWrist.transform.parent = Joint1;
        LWrist.transform.parent = Joint1;

        RHand.transform.parent = RWrist;
        LHand.transform.parent = LWrist;

        RHandTip.transform.parent = RHand;
        LHandTip.transform.parent = LHand;

        RThumb.transform.parent = RWrist;
        LThumb.transform.parent = LWrist;
        collider.enabled = true;
        // Sent last, after the glove is fully rebuilt, so the player is told only once the glove
        // is off.
        Player.SendMessage("NoPowerGloves", SendMessageOptions.DontRequireReceiver);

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


        // Player stays null until the first trigger entry, and this guard avoids reading its
        // transform before then.
        if (Player != null)
        {
            PlayerTransform = Player.transform;
        }

    }
    public virtual void Main()
    {
    }

}
