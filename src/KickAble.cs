/*
 * Moves a kicked object sideways. KickedLeft and KickedRight wait 0.2 s, set Kicked and a
 * direction flag, play KickedAnimation forward or in reverse, and after another 0.5 s activate the
 * danger area on the opposite side. While exactly one direction flag is set, FixedUpdate forces a
 * fixed velocity and Update keeps the clip playing. Stop, which KickAbleStop sends, clears the
 * flags and the velocity. While the object is not kicked, Update disables both danger areas and
 * activates both side areas every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KickAble : MonoBehaviour
{
    public bool KickAtStart;
    public bool Kicked;
    public bool Left;
    public bool Right;
    public float speed = 1;

    public Transform DangerAreaLeft;
    public Transform DangerAreaRight;

    public Transform LeftArea;
    public Transform RightArea;

    public AnimationClip KickedAnimation;

    public virtual void Start()
    {

        animation.Stop();

        // If both Right and Left are set, both coroutines run and both flags end up true. The
        // movement branches below need exactly one flag, so they then do nothing.
        if (KickAtStart)
        {
            if (Right)
            {
                StartCoroutine(KickedRight());

            }

            if (Left)
            {
                StartCoroutine(KickedLeft());
            }
        }


    }

    public virtual void Stop()
    {
        Kicked = false;
        Left = false;
        Right = false;

        gameObject.rigidbody.velocity = Vector3.zero;
        animation.Stop();
    }

    public virtual IEnumerator KickedLeft()
    {
        yield return new WaitForSeconds(.2f);
        Kicked = true;
        Left = true;
        animation.CrossFade(KickedAnimation.name, 0.1f);
        // A negative speed plays the clip backwards at four times normal speed. A left kick is the
        // right-kick clip reversed.
        animation[KickedAnimation.name].speed = -4;
        yield return new WaitForSeconds(.5f);
        DangerAreaRight.SendMessage("Activate", 1);


    }

    public virtual IEnumerator KickedRight()
    {

        yield return new WaitForSeconds(.2f);
        Kicked = true;
        Right = true;
        animation.CrossFade(KickedAnimation.name, 0.1f);
        animation[KickedAnimation.name].speed = 4;
        yield return new WaitForSeconds(.5f);
        DangerAreaLeft.SendMessage("Activate", 1);


    }


    public virtual void FixedUpdate()
    {
        if (Kicked)
        {
            if (Right && !Left)
            {
                // This is assigned every physics step, so it overrides other forces. A right kick
                // moves along -x at 10 units/s while falling at 3.5.
                rigidbody.velocity = new Vector3(-10, -3.5f, 0);
            }
            if (Left && !Right)
            {
                rigidbody.velocity = new Vector3(10, -3.5f, 0);
            }

        }

    }

    public virtual void Update()
    {

        if (Kicked)
        {

            if (Right && !Left)
            {
                animation.CrossFade(KickedAnimation.name, 0.1f);
                animation[KickedAnimation.name].speed = 4;
            }
            if (Left && !Right)
            {
                animation.CrossFade(KickedAnimation.name, 0.1f);
                animation[KickedAnimation.name].speed = -4;
            }

        }

        // This runs every frame while the object is idle, so the areas are reasserted continually
        // and both direction flags stay cleared.
        if (!Kicked)
        {
            DangerAreaLeft.SendMessage("Disable", 1);
            DangerAreaRight.SendMessage("Disable", 1);
            LeftArea.SendMessage("Activate", 1);
            RightArea.SendMessage("Activate", 1);

            Left = false;
            Right = false;
        }

    }
    public virtual void Main()
    {
    }

}
