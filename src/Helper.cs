/*
 * Smoothly follows a target transform, set by the FollowingPlayer message, easing toward it on
 * every physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class Helper : MonoBehaviour
{
    Transform FollowPos;
    Transform FollowPos1;
    public float damping = 6;

    public void Start ()
    {
    }

    public void FixedUpdate ()
    {
        // With a 0.02 s step, each call closes 6% of the remaining position gap and, at damping 6,
        // 12% of the rotation gap.
        transform.position = Vector3.Lerp (transform.position, FollowPos.position, Time.deltaTime * 3);
        var rotation = FollowPos.transform.rotation;
        transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
    }

    public void FollowingPlayer (Transform FollowPos1)
    {
        FollowPos = FollowPos1;
    }

    public void Main ()
    {
    }
}
