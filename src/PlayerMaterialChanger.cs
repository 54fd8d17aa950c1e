/*
 * Swaps the player's material between NormalMat and Invisible across a hierarchy. An instance with
 * Bodypart false forwards each call to every transform in Bodyparts, and instances with Bodypart
 * true set their own renderer's material.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerMaterialChanger : MonoBehaviour
{
    public PlayerMaterialChanger()
    {
    }

    public virtual void InvisibleMaterial()
    {
        if (!Bodypart)
        {
            // A Bodyparts entry that lacks this handler makes SendMessage log an error, since the
            // default requires a receiver.
            for (int i = 0; i < Extensions.get_length(Bodyparts); i++)
            {
                Bodyparts[i].SendMessage("InvisibleMaterial", 1);
            }
        }
        if (Bodypart)
        {
            renderer.material = Invisible;
        }

    }

    public virtual void RevertMaterial()
    {
        if (!Bodypart)
        {
            for (int i = 0; i < Extensions.get_length(Bodyparts); i++)
            {
                Bodyparts[i].SendMessage("RevertMaterial", 1);
            }

        }
        if (Bodypart)
        {
            renderer.material = NormalMat;
        }

    }

    public Transform[] Bodyparts;

    public bool Bodypart;

    public Material NormalMat;

    public Material Invisible;

    public virtual void Main()
    {
    }
}
