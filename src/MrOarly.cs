/*
 * Plays the character's gesture clips. Each coroutine cross-fades over 0.5 seconds to a clip at
 * its own speed, waits 1.5 seconds, then cross-fades to a follow-up clip. Sure and HowMany move on
 * to their idle clips, while Idle fades back into its own clip. If another of these coroutines
 * starts during the wait, the older one's second fade still runs when it wakes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MrOarly : MonoBehaviour
{
    public AnimationClip Idlea;
    public float Idleaspeed = 1;
    public AnimationClip Surea;
    public float Sureaspeed = 1;
    public AnimationClip Sureidle;
    public float Sureidlespeed = 1;
    public AnimationClip HM;
    public float HMspeed = 1;
    public AnimationClip HMidle;
    public float HMidlespeed = 1;

    public virtual IEnumerator Idle()
    {
        //IDLE1
        animation.CrossFade(Idlea.name, 0.5f);
        animation[Idlea.name].speed = Idleaspeed;
        yield return new WaitForSeconds(1.5f);
        animation.CrossFade(Idlea.name, 0.5f);
        animation[Idlea.name].speed = Idleaspeed;
    }
    
    public virtual IEnumerator Sure()
    {
        //SURE
        animation.CrossFade(Surea.name, 0.5f);
        animation[Surea.name].speed = Sureaspeed;
        yield return new WaitForSeconds(1.5f);
        animation.CrossFade(Sureidle.name, 0.5f);
        animation[Sureidle.name].speed = Sureidlespeed;
    }
    
    public virtual IEnumerator HowMany()
    {
        //HOW MANY
        animation.CrossFade(HM.name, 0.5f);
        animation[HM.name].speed = HMspeed;
        yield return new WaitForSeconds(1.5f);
        animation.CrossFade(HMidle.name, 0.5f);
        animation[HMidle.name].speed = HMidlespeed;
    }

    public virtual void Update()
    {
    }
}
