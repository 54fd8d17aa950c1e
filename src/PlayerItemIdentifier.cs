/*
 * Holds inspector references to the player and its attachment and placement transforms for other
 * scripts to read; it has no behaviour of its own, as Update is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerItemIdentifier : MonoBehaviour
{
    public PlayerItemIdentifier()
    {
    }

    public virtual void Update()
    {
    }

    public Transform Player;

    public Transform Itembone;

    public Transform Hipplacement;

    public Transform Hipplacementrotated;

    public Transform Datassplacement;

    public Transform Backplacement;

    public Transform TopArea;

    public Transform PlayerCarryPos;

    public Transform SpawnFront;

    public virtual void Main()
    {
    }
}
