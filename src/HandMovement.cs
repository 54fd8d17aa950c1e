/*
 * Animates the first-person hands and plays footsteps from input every frame. Holding Vertical
 * plays the walk clip, faster while Run is held, and otherwise the hands fade to idle.
 * PlayFootsteps replays the walk sound on a timer while either movement axis is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class HandMovement : MonoBehaviour
{
    public int Walkspeed;
    public int Runspeed;
    public AudioClip walk;
    public float walkAudioSpeed = 0.4f;
    bool isWalking;
    float walkAudioTimer;

    public void Start ()
    {
        audio.Stop ();
        audio.clip = walk;
    }

    public void Update ()
    {
        PlayFootsteps ();
        if (Input.GetButton ("Vertical")) {
            animation.Play ("HandWalking");
            animation ["HandWalking"].speed = Walkspeed;
        } else {
            animation.CrossFade ("HandIdle", 0.8f);
        }
        // This check runs after the walk branch, so its speed wins each frame: Runspeed while Run
        // is held, otherwise Walkspeed.
        if (Input.GetButton ("Run")) {
            animation ["HandWalking"].speed = Runspeed;
        } else {
            animation ["HandWalking"].speed = Walkspeed;
        }
    }

    public void PlayFootsteps ()
    {
        if (Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0) {
            isWalking = true;
        } else {
            isWalking = false;
        }
        if (isWalking) {
            // The clip restarts only once walkAudioTimer exceeds walkAudioSpeed, which resets the
            // timer to zero. When not walking the audio is stopped.
            if (walkAudioTimer > walkAudioSpeed) {
                audio.Stop ();
                audio.Play ();
                walkAudioTimer = 0;
            }
        } else {
            audio.Stop ();
        }
        // The timer keeps growing while standing still, so after a pause the first step sound
        // plays on the very next walking frame.
        walkAudioTimer += Time.deltaTime;
    }

    public void Main ()
    {
        Walkspeed = 2;
        // The cast truncates 3.6 to 3.
        Runspeed = (int)3.6f;
        if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.D)) {
            isWalking = true;
        } else {
            isWalking = false;
        }
    }
}
