/*
 * Trigger volume that messages whatever touches it: InAirZone on entry and on each stay step,
 * NotInAirZone on exit, and no error for objects without a handler.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class WindArea : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        other.gameObject.SendMessage("InAirZone", 1, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Resending while the object stays inside reaches receivers on every physics step, not only
    /// once.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        other.gameObject.SendMessage("InAirZone", 1, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void OnTriggerExit(Collider other)
    {
        other.gameObject.SendMessage("NotInAirZone", 1, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
