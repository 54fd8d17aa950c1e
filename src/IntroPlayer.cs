/*
 * Drives the intro character's face and body. The face methods send material-change messages to
 * the eye and mouth transforms, and the animation methods cross-fade legacy clips over 0.2 seconds
 * at their own speeds. Two coroutines sequence events over time: Surprised changes the face after
 * set delays, and Hit briefly teleports the character to HitPos and back to OldPos. The methods
 * keep no state of their own between calls, apart from the Inspector-set fields.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class IntroPlayer : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform EyeL;
    public UnityEngine.Transform EyeR;
    public UnityEngine.Transform Mouth;
    public UnityEngine.AnimationClip Asleepanim;
    /// <summary>
    /// Unlike the other intro characters, these speeds are floats, so fractional playback rates
    /// such as 0.5 are possible.
    /// </summary>
    public float Asleepanimspeed;
    public UnityEngine.AnimationClip Surpriseanim;
    public float Surpriseanimspeed;
    public UnityEngine.AnimationClip Hitanim;
    public float Hitanimspeed;
    public UnityEngine.AnimationClip Angryanim;
    public float Angryanimspeed;
    public UnityEngine.AnimationClip Stalkanim;
    public float Stalkanimspeed;
    public UnityEngine.AnimationClip GetUpanim;
    public float GetUpanimspeed;
    public UnityEngine.Transform OldPos;
    public UnityEngine.Transform HitPos;
    public IntroPlayer()
    {
        Asleepanimspeed = 1;
        Surpriseanimspeed = 1;
        Hitanimspeed = 1;
        Angryanimspeed = 1;
        Stalkanimspeed = 1;
        GetUpanimspeed = 1;
    }
    /// <summary>
    /// Each message needs a matching method on a component of the target object, because
    /// SendMessage requires a receiver by default.
    /// </summary>
    public virtual void NormalFace()
    {
        EyeL.SendMessage("ChangeMatBack", 1);
        EyeR.SendMessage("ChangeMatBack", 1);
        Mouth.SendMessage("ChangeMatBack", 1);
    }
    public virtual void HurtFace()
    {
        EyeL.SendMessage("ChangeMatHurt", 1);
        EyeR.SendMessage("ChangeMatHurt", 1);
        Mouth.SendMessage("ChangeMatHurt", 1);
    }
    /// <summary>
    /// The mouth gets a different message from the eyes here, unlike the other face sets.
    /// </summary>
    public virtual void ConfusedFace()
    {
        EyeL.SendMessage("ChangeMatConfused", 1);
        EyeR.SendMessage("ChangeMatConfused", 1);
        Mouth.SendMessage("ChangeMatZiggy", 1);
    }
    public virtual void HappyFace()
    {
        EyeL.SendMessage("ChangeMatHappy", 1);
        EyeR.SendMessage("ChangeMatHappy", 1);
        Mouth.SendMessage("ChangeMatHappy", 1);
    }
    public virtual void Asleep()
    {
        animation.CrossFade(Asleepanim.name, 0.2f);
        animation[Asleepanim.name].speed = Asleepanimspeed;
    }
    /// <summary>
    /// It must be started with StartCoroutine. The hurt face appears 2.3 seconds in, and the
    /// confused face appears at 4.0 seconds, 1.7 seconds after the hurt face.
    /// </summary>
    public virtual System.Collections.IEnumerator Surprised()
    {
        animation.CrossFade(Surpriseanim.name, 0.2f);
        animation[Surpriseanim.name].speed = Surpriseanimspeed;
        yield return new WaitForSeconds(2.3f);
        HurtFace();
        yield return new WaitForSeconds(1.7f);
        ConfusedFace();
    }
    public virtual void Angry()
    {
        animation.CrossFade(Angryanim.name, 0.2f);
        animation[Angryanim.name].speed = Angryanimspeed;
    }
    public virtual void Stalk()
    {
        animation.CrossFade(Stalkanim.name, 0.2f);
        animation[Stalkanim.name].speed = Stalkanimspeed;
    }
    public virtual void GetUp()
    {
        animation.CrossFade(GetUpanim.name, 0.2f);
        animation[GetUpanim.name].speed = GetUpanimspeed;
    }
    /// <summary>
    /// It must be started with StartCoroutine. After the hit clip starts, the body snaps to HitPos
    /// at 0.05 seconds and back to OldPos at 5.05 seconds. The position is set directly, so no
    /// movement is blended.
    /// </summary>
    public virtual System.Collections.IEnumerator Hit()
    {
        animation.CrossFade(Hitanim.name, 0.2f);
        animation[Hitanim.name].speed = Hitanimspeed;
        yield return new WaitForSeconds(0.05f);
        // Position and rotation are both copied, so the pose at HitPos matches the marker's
        // orientation.
        gameObject.transform.position = HitPos.transform.position;
        gameObject.transform.rotation = HitPos.transform.rotation;
        yield return new WaitForSeconds(5);
        gameObject.transform.position = OldPos.transform.position;
        gameObject.transform.rotation = OldPos.transform.rotation;
    }
    public virtual void Main()
    {
    }
}
