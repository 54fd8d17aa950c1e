/*
 * Plays one character's scripted exit with the legacy Animation component and moves it between
 * scene markers. Coroutine ExitDojo starts a stumble and a move toward Pos1, Runnow switches to a
 * run toward Pos2, and coroutine Stop plays a jump and then a hit. Update reads the Moveto flags
 * each frame and moves the transform.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class IntroChip : UnityEngine.MonoBehaviour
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
    public IntroChip()
    {
        Stumblespeed = 1;
        runspeed = 1;
        jumpspeed = 1;
        hitspeed = 1;
    }
    public virtual System.Collections.IEnumerator ExitDojo()
    {
        // It runs only through StartCoroutine, and the stumble starts after one second.
        yield return new WaitForSeconds(1);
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
        yield return new WaitForSeconds(0.5f);
        animation.CrossFade(jump.name, 0.5f);
        animation[jump.name].speed = jumpspeed;
        // The hit begins 3.3 seconds after Stop starts: 0.5 plus 2.8.
        yield return new WaitForSeconds(2.8f);
        animation.CrossFade(hit.name, 0.5f);
        animation[hit.name].speed = hitspeed;
    }
    public virtual void Update()
    {
        // The step is speed times deltaTime. At 6 units per second and 0.02 s per frame, that is
        // 0.12 units a frame, and MoveTowards never overshoots Pos1.
        if (MovetoPos1 && !MovetoPos2) transform.position = Vector3.MoveTowards(transform.position, Pos1.position, 6 * Time.deltaTime);
        if (MovetoPos2 && !MovetoPos3) transform.position = Vector3.MoveTowards(transform.position, Pos2.position, 10 * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
