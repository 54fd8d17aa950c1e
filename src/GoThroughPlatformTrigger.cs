/*
 * Makes the parent platform passable. While a collider tagged Player or InvisiblePlayer is inside
 * this trigger, collisions between its CharacterController and the parent's BoxCollider are
 * ignored, and leaving the trigger restores them.
 */
using System;
using UnityEngine;

[Serializable]
public class GoThroughPlatformTrigger : MonoBehaviour
{
    public GoThroughPlatformTrigger ()
    {
    }

    public void OnTriggerEnter (Collider jumper)
    {
        if (jumper.tag == "Player" || jumper.tag == "InvisiblePlayer") {
            var parent = transform.parent;
            // This trigger must sit under a parent that has a BoxCollider.
            Physics.IgnoreCollision ((CharacterController)jumper.GetComponent (typeof(CharacterController)), (BoxCollider)parent.GetComponent (typeof(BoxCollider)));
        }
    }

    public void OnTriggerExit (Collider jumper)
    {
        if (jumper.tag == "Player" || jumper.tag == "InvisiblePlayer") {
            var parent = transform.parent;
            Physics.IgnoreCollision ((CharacterController)jumper.GetComponent (typeof(CharacterController)), (BoxCollider)parent.GetComponent (typeof(BoxCollider)), false);
        }
    }

    public void Main ()
    {
    }
}
