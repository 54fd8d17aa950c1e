/*
 * Plays an animation clip on this object, with an optional start delay, stop timer, collider
 * disabling, self-destruction and looping. Start runs its steps in order. With both start flags
 * set, the stop comes StopTimer seconds after play begins, not after the scene starts: Delay 1 and
 * StopTimer 2 stop the clip at 3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayAnimation : MonoBehaviour
{
    public float Delay;
    public AnimationClip Animationthing;
    public float animspeed = 1;
    public AnimationClip Animationthing2;
    public float animspeed2 = 1;
    public bool StopAtStart;
    public float StopTimer;
    public bool PlayAtStart;
    public bool DisableCollidersAtPlay;
    public bool DeleteAfterPlay;
    public float EndTimer;
    public bool Loop;

    public virtual IEnumerator Start()
    {
        if (PlayAtStart)
        {
            yield return new WaitForSeconds(Delay);

            StartCoroutine(Play());
        }

        if (StopAtStart)
        {
            yield return new WaitForSeconds(StopTimer);

            Stop();
        }
    }

    public virtual IEnumerator Play()
    {
        animation.CrossFade(Animationthing.name, 0.1f);
        animation[Animationthing.name].speed = animspeed;

        if (DisableCollidersAtPlay) collider.enabled = false;

        // Destroy removes the object at the end of the frame, which also ends this coroutine at
        // the next yield, so the loop branch below never restarts Play after this branch has run.
        if (DeleteAfterPlay)
        {
            yield return new WaitForSeconds(EndTimer);
            Destroy(gameObject);
        }

        if (Loop)
        {
            // Each pass through the loop starts a new Play after EndTimer seconds, which restarts
            // the cross-fade and the same options.
            yield return new WaitForSeconds(EndTimer);
            StartCoroutine(Play());
        }
    }

    public virtual IEnumerator Play2()
    {
        // This works like Play but uses the second clip and its speed.
        animation.CrossFade(Animationthing2.name, 0.1f);
        animation[Animationthing2.name].speed = animspeed2;

        if (DisableCollidersAtPlay) collider.enabled = false;

        if (DeleteAfterPlay)
        {
            yield return new WaitForSeconds(EndTimer);
            Destroy(gameObject);
        }

        if (Loop)
        {
            yield return new WaitForSeconds(EndTimer);
            StartCoroutine(Play());
        }
    }

    public virtual void Stop()
    {
        animation.Stop();
    }
}
