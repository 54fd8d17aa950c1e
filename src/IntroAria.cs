/*
 * Plays one character's scripted exit with the legacy Animation component and moves it between
 * scene markers. Coroutine ExitDojo starts a stumble and a slow walk toward Pos1, Runnow switches
 * to a run toward Pos2, and coroutine Stop plays a jump and then a hit. The Moveto flags are the
 * only state that links these calls to the per-frame movement in Update.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class IntroAria : UnityEngine.MonoBehaviour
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
    /// <summary>
    /// Speeds default to 1, but values saved in the Inspector replace them after construction.
    /// </summary>
    public IntroAria()
    {
        Stumblespeed = 1;
        runspeed = 1;
        jumpspeed = 1;
        hitspeed = 1;
    }
    /// <summary>
    /// It runs only through StartCoroutine, and the stumble begins 1.5 seconds later.
    /// </summary>
    public virtual System.Collections.IEnumerator ExitDojo()
    {
        yield return new WaitForSeconds(1.5f);
        animation.CrossFade(Stumble.name, 0.5f);
        // The speed fields are ints, so the clips play only at whole-number rates such as 1 or 2.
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
        yield return new WaitForSeconds(0.6f);
        animation.CrossFade(jump.name, 0.5f);
        animation[jump.name].speed = jumpspeed;
        yield return new WaitForSeconds(1);
        animation.CrossFade(hit.name, 0.5f);
        animation[hit.name].speed = hitspeed;
    }
    public virtual void Update()
    {
        // Once MovetoPos2 is set, this leg stops wherever the character is. The Pos2 leg then runs
        // until MovetoPos3 becomes true.
        if (MovetoPos1 && !MovetoPos2) transform.position = Vector3.MoveTowards(transform.position, Pos1.position, 2.1f * Time.deltaTime);
        if (MovetoPos2 && !MovetoPos3) transform.position = Vector3.MoveTowards(transform.position, Pos2.position, 9.5f * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
