/*
 * Pulls this object toward Pos plus a fixed offset on every physics tick.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

//Follows a specific transform smoothly
[Serializable]
public class FollowObject : UnityEngine.MonoBehaviour
{
    public Transform Pos;

    public float Offsetx;

    public float Offsety;

    public float Offsetz;

    public FollowObject()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        // At the default 0.02 s step, 0.02 × 50 = 1, so Lerp lands exactly on the target each
        // tick.
        if (Pos != null)
            transform.position = Vector3.Lerp(transform.position, Pos.position + new Vector3(Offsetx, Offsety, Offsetz), Time.deltaTime * 50);
    }

    public virtual void Main()
    {
    }
}
