/*
 * Plays a clip through this object's AudioSource, either when Play is called directly or
 * TriggerDelay seconds after a matching collider enters the trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlaySound : MonoBehaviour
{
    public AudioClip Sound;
    public bool ReUseable;
    public bool Used;
    public float TriggerDelay;

    public virtual void Play()
    {
        audio.clip = Sound;
        audio.Play();
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (!Used && other.tag == "Player" || other.tag == "InvisiblePlayer")
        {
            // Used is set before the delay, so repeat Player entries during the wait do not queue
            // more plays.
            if (!ReUseable) Used = true; 
            yield return new WaitForSeconds(TriggerDelay);

            Play();
        }
    }
}
