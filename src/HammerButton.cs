/*
 * Button that a HammerHead triggers. Hammered spawns the effect, plays the press animation and
 * sets PressedDown, and Update turns that flag into a single FunctionName message to
 * FunctionObject. If ReverseFunctionLater is set, the press undoes itself after RevertTimer
 * seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class HammerButton : MonoBehaviour
{
    public AnimationClip HammeredAnim;

    public float Hammeredanimspeed;

    public float Hammeredanimspeed2;

    public bool PressedDown;

    public bool PressLock;

    public GameObject Effect;

    public Transform FunctionObject;

    public string FunctionName;

    public bool ReverseFunctionLater;

    public float RevertTimer;

    public string FunctionNameReverted;

    public HammerButton()
    {
        Hammeredanimspeed = 1;
        Hammeredanimspeed2 = -1;
    }

    public virtual System.Collections.IEnumerator Hammered()
    {
        Instantiate(Effect, gameObject.transform.position, Quaternion.identity);
        PressedDown = true;
        animation.CrossFade(HammeredAnim.name, 0.2f);
        // RevertFunc plays the same clip at speed -1, running it backwards.
        animation[HammeredAnim.name].speed = Hammeredanimspeed;
        if (ReverseFunctionLater)
        {
            yield return new WaitForSeconds(RevertTimer);
            RevertFunc();
        }
    }

    public virtual void RevertFunc()
    {
        animation.CrossFade(HammeredAnim.name, 0.2f);
        animation[HammeredAnim.name].speed = Hammeredanimspeed2;
        PressedDown = false;
        FunctionObject.SendMessage(FunctionNameReverted, 1);
        Instantiate(Effect, gameObject.transform.position, Quaternion.identity);
    }

    public virtual void Update()
    {
        // PressLock makes this fire once per press. The collider stays off until PressedDown
        // clears, so further hits cannot send the message again.
        if (
            PressedDown
            && !PressLock
        )
        {
            PressLock = true;
            FunctionObject.SendMessage(FunctionName, 1);
            collider.enabled = false;
        }
        if (!PressedDown)
        {
            PressLock = false;
            collider.enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
