/*
 * Overwrites the Rigidbody's velocity on every physics tick with a constant speed along the
 * object's own up axis. Disableforce stops the body and then removes this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

//Adds downward force to an object, like gravity. Useful for falling platforms etc...
[Serializable]
public class ForceDown : UnityEngine.MonoBehaviour
{
    public int Speed;
    public bool Enabled;
    public Rigidbody rBody;

    public ForceDown()
    {
        Speed = -4;
        Enabled = true;
    }

    public virtual void Start()
    {
        rBody = (Rigidbody) GetComponent(typeof(Rigidbody));
    }

    public virtual void Enableforce()
    {
        Enabled = true;
    }

    public virtual IEnumerator Disableforce()
    {
        Enabled = false;
        Speed = 0;
        rigidbody.velocity = new Vector3(0, 0, 0);
        yield return new WaitForSeconds(0.2f);
        // Removes only this component, after a 0.2 s wait.
        Destroy(this);
    }

    public virtual void FixedUpdate()
    {
        // Speed -4 gives 4 units per second along local down, replacing any gravity or collision
        // velocity on each tick.
        if ((bool) rBody && Enabled)
            rigidbody.velocity = transform.up * Speed;
    }

    public virtual void Main()
    {
    }
}
