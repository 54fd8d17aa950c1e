/*
 * Plays one character's scripted exit with the legacy Animation component and moves it between
 * scene markers. ExitDojo starts a stumble at once and a slow move toward Pos1, Runnow switches to
 * a run toward Pos2, and coroutine Stop plays a jump and then a hit. The Moveto flags carry each
 * call's effect into Update's per-frame movement.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class IntroHuey : UnityEngine.MonoBehaviour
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
    public IntroHuey()
    {
        Stumblespeed = 1;
        runspeed = 1;
        jumpspeed = 1;
        hitspeed = 1;
    }
    /// <summary>
    /// This is a plain method, not a coroutine, so the stumble starts as soon as it is called.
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
        yield return new WaitForSeconds(0.8f);
        animation.CrossFade(jump.name, 0.5f);
        animation[jump.name].speed = jumpspeed;
        // The hit begins 4.8 seconds after Stop starts: 0.8 plus 4.
        yield return new WaitForSeconds(4);
        animation.CrossFade(hit.name, 0.5f);
        animation[hit.name].speed = hitspeed;
    }
    public virtual void Update()
    {
        // The walk to Pos1 covers 1 unit per second, and the run to Pos2 covers 10, which takes
        // over once MovetoPos2 is set.
        if (MovetoPos1 && !MovetoPos2) transform.position = Vector3.MoveTowards(transform.position, Pos1.position, 1 * Time.deltaTime);
        if (MovetoPos2 && !MovetoPos3) transform.position = Vector3.MoveTowards(transform.position, Pos2.position, 10 * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
