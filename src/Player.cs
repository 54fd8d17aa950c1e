/*
 * Drives the player object's size changes and relays a few messages. Grow, Grow2, Shrink and
 * Shrink2 are coroutines that raise a flag for one second, during which FixedUpdate steps
 * localScale on each physics step. They then snap the scale to a fixed value and notify the
 * camera. Start finds the Playerspawn object these coroutines message and, in multiplayer mode 1,
 * enables only the owner's camera. Life and player-count messages go to czg only when Empty or
 * TakePlayerCountingMessages allows it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    public Player()
    {
        UseMusic = true;
        MegaMusicVolume = 0.6f;
    }

    public virtual void Start()
    {
        // A missing key gives 0, which leaves the camera untouched.
        MPMode = PlayerPrefs.GetInt("MultiplayerMode");

        PlayerSpawn = GameObject.Find("Playerspawn");

        if (MPMode == 1)
        {


            // Each peer keeps only the camera of the player instance it owns active, so remote
            // copies do not render.
            if (networkView.isMine)
            {
                PlayerCamera.active = true;
            }
            else
            {
                PlayerCamera.active = false;
            }
        }



    }

    public virtual void ExtraLife()
    {
        if (Empty)
        {
            czg.SendMessage("ExtraLife");
        }


    }

    public virtual void MinusLife()
    {
        if (Empty)
        {
            czg.SendMessage("MinusLife");
        }

    }

    public virtual IEnumerator Grow()
    {
        if (UseMusic)
        {
            audio.clip = MegaMusic;
            audio.Play();
            // Spawn music is muted only when MegaMusic plays, but Shrink unmutes it whatever
            // UseMusic is.
            PlayerSpawn.SendMessage("Mute");
        }

        PlayerSpawn.SendMessage("Mega");
        PlayerCamera.SendMessage("MoreRange");
        Growing = true;
        yield return new WaitForSeconds((float)1);
        Growing = false;
        PlayerCamera.SendMessage("StopRange");
        // With a 0.02 s fixed step, one second adds about 50 × 0.15 = 7.5 to each axis; the snap
        // to 15 fixes the end size however many steps ran.
        transform.localScale = new Vector3((float)15, (float)15, (float)15);
    }

    public virtual IEnumerator Grow2()
    {
        PlayerCamera.SendMessage("MoreRange2");
        Growing2 = true;
        yield return new WaitForSeconds((float)1);
        Growing2 = false;
        PlayerCamera.SendMessage("ResetRange");
        PlayerCamera.SendMessage("StopRange");
        // Grow2 climbs by 0.02 per step, about 1.0 per second, and then lands on 1.
        transform.localScale = new Vector3((float)1, (float)1, (float)1);
    }

    public virtual IEnumerator Shrink()
    {
        Shrinking = true;
        PlayerSpawn.SendMessage("UnMega");
        PlayerCamera.SendMessage("LessRange");
        PlayerSpawn.SendMessage("UnMute");
        yield return new WaitForSeconds((float)1);
        Shrinking = false;
        PlayerCamera.SendMessage("StopRange");
        PlayerCamera.SendMessage("ResetRange");
        transform.localScale = new Vector3((float)1, (float)1, (float)1);
    }

    public virtual IEnumerator Shrink2()
    {
        Shrinking2 = true;
        PlayerCamera.SendMessage("LessRange2");
        yield return new WaitForSeconds((float)1);
        Shrinking2 = false;
        PlayerCamera.SendMessage("StopRange");
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    public virtual void Update()
    {
        if (UseMusic)
        {
            // Reapplied every frame, so MegaMusicVolume changes take effect at once while UseMusic
            // is set.
            audio.volume = MegaMusicVolume;
        }


    }

    public virtual void FixedUpdate()
    {
        currentPosition = czg.transform.position;
        if (Growing)
        {
            transform.localScale = transform.localScale + new Vector3(0.15f, 0.15f, 0.15f);
        }

        if (Growing2)
        {
            transform.localScale = transform.localScale + new Vector3(0.02f, 0.02f, 0.02f);
        }

        if (Shrinking)
        {
            transform.localScale = transform.localScale - new Vector3(0.15f, 0.15f, 0.15f);
        }

        if (Shrinking2)
        {
            transform.localScale = transform.localScale - new Vector3(0.02f, 0.02f, 0.02f);
        }

        // If the steps leave the scale at zero on all axes (within Unity's Vector3 equality
        // tolerance), it is replaced by 0.1.
        if (transform.localScale == new Vector3((float)0, (float)0, (float)0))
        {
            transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        }

    }

    public virtual void Player1()
    {
        if (TakePlayerCountingMessages)
        {
            // The argument 1 goes to czg's Player1 handler, and this SendMessage form requires czg
            // to have one.
            czg.SendMessage("Player1", 1);
        }

    }

    public virtual void Player2()
    {
        if (TakePlayerCountingMessages)
        {
            czg.SendMessage("Player2", 1);
        }

    }

    public virtual void Player3()
    {
        if (TakePlayerCountingMessages)
        {
            czg.SendMessage("Player3", 1);
        }

    }

    public virtual void Player4()
    {
        if (TakePlayerCountingMessages)
        {
            czg.SendMessage("Player4", 1);
        }

    }

    /// <summary>
    /// Each of these removes the whole player GameObject, not just this component.
    /// </summary>
    public virtual void Therecanonlybeone() { Destroy(gameObject); }
    public virtual void Therecanonlybetwo() { Destroy(gameObject); }
    public virtual void Therecanonlybethree() { Destroy(gameObject); }

    public bool Shrinking;

    public bool Shrinking2;

    public bool Growing;

    public bool Growing2;

    public bool UseMusic;

    public AudioClip MegaMusic;

    public float MegaMusicVolume;

    public Transform czg;

    public Transform PlayerCamera;

    public Vector3 currentPosition;

    public bool TakePlayerCountingMessages;

    public int MPMode;

    private GameObject PlayerSpawn;

    public bool Empty;

    public virtual void Main()
    {
    }
}
