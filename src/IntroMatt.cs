/*
 * Plays one character's scripted exit with the legacy Animation component and moves it between
 * scene markers. ExitDojo starts a stumble at once and a move toward Pos1, Runnow switches to a
 * run toward Pos2, and coroutine Stop plays a jump and then a hit. Update moves the transform each
 * frame according to the Moveto flags.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class IntroMatt : UnityEngine.MonoBehaviour
{
    public UnityEngine.AnimationClip Stumble;
    public int Stumblespeed;
    public UnityEngine.AnimationClip run;
    public int runspeed;
    public UnityEngine.AnimationClip jump;
    public int jumpspeed;
    public UnityEngine.AnimationClip hit;
    public int hitspeed;
    public UnityEngine.Transform Pos1;
    public UnityEngine.Transform Pos2;
    public UnityEngine.Transform Pos3;
    public bool MovetoPos1;
    public bool MovetoPos2;
    public bool MovetoPos3;
    public IntroMatt()
    {
        Stumblespeed = 1;
        runspeed = 1;
        jumpspeed = 1;
        hitspeed = 1;
    }
    /// <summary>
    /// This is called directly, not started as a coroutine, so the stumble starts without delay.
    /// </summary>
    public virtual void ExitDojo()
    {
        animation.CrossFade(Stumble.name, 0.5f);
        animation[Stumble.name].speed = Stumblespeed;
        MovetoPos1 = true;
    }
    public virtual void Runnow()
    {
        animation.CrossFade(run.name, 0.5f);
        animation[run.name].speed = runspeed;
        MovetoPos2 = true;
    }
    public virtual System.Collections.IEnumerator Stop()
    {
        yield return new WaitForSeconds(0.2f);
        animation.CrossFade(jump.name, 0.5f);
        animation[jump.name].speed = jumpspeed;
        // The hit begins 4.2 seconds after Stop starts: 0.2 plus 4.
        yield return new WaitForSeconds(4);
        animation.CrossFade(hit.name, 0.5f);
        animation[hit.name].speed = hitspeed;
    }
    public virtual void Update()
    {
        // The two legs are exclusive, because the first runs only while MovetoPos2 is false. The
        // speeds are 2.1 and 9.8 units per second.
        if (MovetoPos1 && !MovetoPos2) transform.position = Vector3.MoveTowards(transform.position, Pos1.position, 2.1f * Time.deltaTime);
        if (MovetoPos2 && !MovetoPos3) transform.position = Vector3.MoveTowards(transform.position, Pos2.position, 9.8f * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
