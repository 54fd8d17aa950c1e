/*
 * Drives a cart forward for a limited time while its damage area is live. Go sets Moving, sends
 * Activate to DMGArea and, after StopTimer seconds, calls Stop, which sends Disable. FixedUpdate
 * moves the body and blends between the move and idle clips according to Moving.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MineCart : MonoBehaviour
{
    public Transform DMGArea;
    public bool Moving;
    public float speed = 5;
    public float StopTimer = 10;
    public AnimationClip Idle;
    public float IdleSpeed = 1;
    public AnimationClip Move;
    public float MoveSpeed = 1;

    public virtual void Start()
    {
    }

    public virtual IEnumerator Go()
    {
        Moving = true;
        DMGArea.SendMessage("Activate");
        yield return new WaitForSeconds(StopTimer);
        // This runs even if Stop or Go was called during the wait, so calling Go a second time
        // does not extend the first ride.
        Stop();
    }

    public virtual void Stop()
    {
        Moving = false;
        DMGArea.SendMessage("Disable");
    }

    public virtual void FixedUpdate()
    {
        if (Moving)
        {
            // For example, speed 5 with a 0.02 second physics step moves the cart 0.1 units per
            // step.
            rigidbody.MovePosition(rigidbody.position + transform.forward * speed * Time.deltaTime);
            animation.CrossFade(Move.name, 0.5f);
            animation[Move.name].speed = MoveSpeed;
        }

        else
        {
            animation.CrossFade(Idle.name, 0.5f);
            animation[Idle.name].speed = IdleSpeed;
        }
    }
}
