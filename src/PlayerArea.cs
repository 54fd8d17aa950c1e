/*
 * Acts as a kill zone that exists only in the Mega state: Start disables the trigger, Mega enables
 * it and UnMega disables it again. Mega and UnMega match the message names Player's Grow and
 * Shrink send to Playerspawn.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerArea : MonoBehaviour
{
    public PlayerArea()
    {
    }

    public virtual void Start()
    {
        collider.enabled = false;
    }

    public virtual void Mega()
    {
        collider.enabled = true;
        DestroyStuff = true;
        DamageEnemies = true;
    }

    public virtual void UnMega()
    {
        collider.enabled = false;
        DestroyStuff = false;
        DamageEnemies = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy" && DamageEnemies)
        {
            other.SendMessage("Kill", SendMessageOptions.DontRequireReceiver);
            // Player gets one message per qualifying object that enters, and it must have a
            // receiver.
            Player.SendMessage("EarnDatHealScore");
        }

        if (other.tag == "Destroyable" && DestroyStuff)
        {
            other.SendMessage("Destroy", SendMessageOptions.DontRequireReceiver);
            Player.SendMessage("EarnDatHealScore");
        }
    }

    public Transform Player;

    public bool DamageEnemies;

    public bool DestroyStuff;

    public virtual void Main()
    {
    }
}
