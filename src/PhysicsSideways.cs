/*
 * Moves an object back and forth along x with its rigidbody. Two flags choose the direction.
 * FixedUpdate sets a velocity for the current direction and starts a timer coroutine that flips
 * the direction after turnSpeeddirection seconds; optional wall raycasts flip it early. Timers
 * capture moveGeneration when they start. Enabling, disabling or a wall flip increments it, so
 * timers from before that point wake and do nothing. With both flags false nothing moves until
 * EnablePhysMovement sets the forward flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PhysicsSideways : MonoBehaviour
{
    public float turnSpeeddirection = 1;
    public bool Disabled;
    public float turnSpeed = 1;
    public float speed = 1;
    public float speednegative = -1;
    public bool OnlyOneDirection;
    public bool Turning;
    public bool TurningAtWalls;
    public float distToWall;
    public bool movingforwards = false;
    public bool movingbackwards = false;
    private int moveGeneration;

    public virtual void Start()
    {
        // This is half the collider's width. The raycasts add 0.5 to it, so a wall is found within
        // half a unit of the collider's side.
        if (TurningAtWalls) distToWall = collider.bounds.extents.x;
    }

    public virtual void DisablePhysMovement()
    {
        movingforwards = false;
        movingbackwards = false;
        moveGeneration++;
        Disabled = true;
    }

    public virtual void EnablePhysMovement()
    {
        movingforwards = true;
        moveGeneration++;
        Disabled = false;
    }

    public virtual bool IsHittingWall()
    {
        if (TurningAtWalls)
        {
            // Each ray points along the travel direction. Forward motion uses speednegative,
            // default -1, toward -x, so that case casts left; backward motion uses speed, toward
            // +x, so the other case casts right.
            if (!movingforwards)
            {
                return Physics.Raycast(transform.position, Vector3.right, distToWall + 0.5f);
            }

            else if (movingforwards)
            {
                return Physics.Raycast(transform.position, Vector3.left, distToWall + 0.5f);
            }
        }

        return false;
    }

    public virtual IEnumerator Turn(float angle)
    {
        // Adds turnSpeed degrees per second to the yaw until it reaches angle, then sets it to
        // exactly angle. For example, turnSpeed 90 from 0 toward 180 takes about two seconds.
        while (transform.eulerAngles.y < angle)
        {
            float arri = transform.eulerAngles.y + turnSpeed * Time.deltaTime;
            Vector3 arrr = transform.eulerAngles;
            float arrt;

            arrr.y = arrt = arri;
            transform.eulerAngles = arrr;
            yield return null;
        }

        float vyu;
        float vyo = vyu = angle;
        Vector3 vkg = transform.eulerAngles;
        float vkt;

        vkg.y = vkt = vyo;
        transform.eulerAngles = vkg;
    }

    public virtual IEnumerator Move()
    {
        if (!OnlyOneDirection)
        {
            // The captured counter means that a wall flip, enable or disable during the wait
            // cancels this flip.
            int generation = moveGeneration;
            yield return new WaitForSeconds(turnSpeeddirection);
            if (generation == moveGeneration)
            {
                movingforwards = false;
                movingbackwards = true;
            }
        }
    }

    public virtual IEnumerator Move2()
    {
        if (!OnlyOneDirection)
        {
            int generation = moveGeneration;
            yield return new WaitForSeconds(turnSpeeddirection);
            if (generation == moveGeneration)
            {
                movingforwards = true;
                movingbackwards = false;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        if (movingforwards && !movingbackwards && !Disabled)
        {
            // A new timer starts on each physics step while moving this way. The earliest one
            // flips the direction, and the later ones only set the same flags again. The fixed
            // -2.5 on y keeps pulling the body down.
            rigidbody.velocity = new Vector3(speednegative, -2.5f, 0);
            StartCoroutine(Move());

            if (Turning)
            {
                int benh = -90;
                Vector3 benf = transform.eulerAngles;
                float bene;

				// Faces the body along its travel by fixing the yaw: -90 when moving forward and
				// 90 when moving backward.
				benf.y = bene = benh;
                transform.eulerAngles = benf;
            }
        }

        if (!movingforwards && movingbackwards && !Disabled)
        {
            rigidbody.velocity = new Vector3(speed, -2.5f, 0);
            StartCoroutine(Move2());

            if (Turning)
            {
                int wjg = 90;
                Vector3 wje = transform.eulerAngles;
                float jhh;

                wje.y = jhh = wjg;
                transform.eulerAngles = wje;
            }
        }

        // This check runs after the velocity is set, so a flip takes effect on the next physics
        // step. Incrementing the counter drops any pending timer flips.
        if (!Disabled && TurningAtWalls && IsHittingWall())
        {
            moveGeneration++;
            if (movingforwards)
            {
                movingforwards = false;
                movingbackwards = true;
            }

            else if (movingbackwards)
            {
                movingforwards = true;
                movingbackwards = false;
            }
        }
    }
}
