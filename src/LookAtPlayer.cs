/*
 * Turns this object smoothly toward the player once the player stays inside its trigger. The
 * trigger callbacks set Target and Following, FixedUpdate does the turning, and Disable and
 * Activate gate all of it through Enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAtPlayer : MonoBehaviour
{
    public LookAtPlayer()
    {
        Enabled = true;
        damping = 6f;
    }

    public virtual void Disable()
    {
        Enabled = false;
    }

    public virtual void Activate()
    {
        Enabled = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && Enabled)
        {
            Target = other.transform;
        }

    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && Enabled)
        {
            Target = other.transform;
            Following = true;
        }

    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Only objects with CanLoseTarget set stop following when the player leaves; the others
        // keep turning toward the last Target.
        if (CanLoseTarget && other.tag == "Player" && Enabled)
        {
            Target = other.transform;
            Following = false;
        }

    }

    public virtual void FixedUpdate()
    {
        if (Following && Enabled)
        {
            Quaternion targetRotation = Quaternion.LookRotation(Target.position - transform.position);
            // Each step covers Time.deltaTime * damping of the remaining angle, so with a 0.02 s
            // fixed step and damping 6 each step closes 12% of the gap.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * damping);
        }

    }

    public Transform Target;

    public bool Following;

    public bool Enabled;

    public float damping;

    public bool CanLoseTarget;

    public virtual void Main()
    {
    }
}
