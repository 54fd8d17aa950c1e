/*
 * Tells a player's top area when it enters, stays in and leaves a climbable roof by messaging
 * colliders tagged Trigger and named TOPAREA. Activate and Disable switch the trigger collider on
 * and off.
 */
using System;
using UnityEngine;

[Serializable]
public class RoofClimbArea : MonoBehaviour
{
    public RoofClimbArea()
    {
    }

    public virtual void Activate()
    {
        collider.enabled = true;
    }

    public virtual void Disable()
    {
        collider.enabled = false;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Trigger" && other.name == "TOPAREA")
        {
            other.SendMessage("ClimbingRoofInit", SendMessageOptions.DontRequireReceiver);
        }

    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Trigger" && other.name == "TOPAREA")
        {
            // Sent on each physics step while overlapping; DontRequireReceiver keeps a TOPAREA
            // without handlers from logging errors.
            other.SendMessage("ClimbingRoof", SendMessageOptions.DontRequireReceiver);
        }

    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Trigger" && other.name == "TOPAREA")
        {
            other.SendMessage("NotClimbingRoof", SendMessageOptions.DontRequireReceiver);
        }

    }

    public virtual void Main()
    {
    }
}
