/*
 * Striking part of a hammer. Hammer toggles its collider through Activate and Disable so it only
 * hits during a swing, and Disableatstart keeps it off until the first Activate.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class HammerHead : MonoBehaviour
{
    public Transform ThisObject;

    public bool Disableatstart;

    public bool DestroyStuff;

    public GameObject PSDestroyImpact;

    public bool EmitPS;

    public bool InstantKill;

    public HammerHead()
    {
        EmitPS = true;
    }

    public virtual void Start()
    {
        if (Disableatstart)
        {
            collider.enabled = false;
        }
    }

    /// <summary>
    /// Waits 0.05 s after contact, then dispatches by tag. Destroyable objects get Destroy only
    /// when DestroyStuff is set, buttons get Hammered, and enemies get Kill when InstantKill is set
    /// or Hit otherwise. Each message is sent without requiring a receiver.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        yield return new WaitForSeconds(0.05f);
        if (
            other.tag == "Destroyable"
            && DestroyStuff
        )
        {
            other.gameObject.SendMessage("Destroy", 1, SendMessageOptions.DontRequireReceiver);
        }
        if (other.tag == "HammerButton")
        {
            other.gameObject.SendMessage("Hammered", 1, SendMessageOptions.DontRequireReceiver);
        }
        if (other.tag == "Enemy")
        {
            if (InstantKill)
            {
                other.gameObject.SendMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
            }
            if (!InstantKill)
            {
                other.gameObject.SendMessage("Hit", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        yield break;
    }

    public virtual void Destroy()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Disable()
    {
        collider.enabled = false;
    }

    public virtual void Activate()
    {
        collider.enabled = true;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
