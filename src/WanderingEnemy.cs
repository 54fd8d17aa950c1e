/*
 * Makes an enemy patrol back and forth by stepping its Rigidbody on each physics tick, either
 * turned to face its travel direction when Rotate is set or sliding along its local x axis.
 * FixedUpdate walks only while no gate flag is set. It reverses on a wall ahead while grounded,
 * when the turn timer runs out, or at a ledge found by downward rays from marker transforms, where
 * it may also jump. Coroutines own the gate flags: Idle, Turning, TurnLock and JumpLock. Start
 * must run first, since it measures the collider sizes the rays use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class WanderingEnemy : UnityEngine.MonoBehaviour
{
    public bool Enabled;
    public bool ReverseWalkAnim;
    public float speed;
    public bool Rotate;
    public float TurnDur;
    public float TurnDelay;
    /// <summary>
    /// Seconds until a forced turn; Turn resets it to TurnDelay, and FixedUpdate turns once it
    /// drops below zero.
    /// </summary>
    private float CurTurnDelay;
    private bool Turning;
    /// <summary>
    /// True for one second after each direction change, set by Turnlock; blocks further turns in
    /// Turn, TurnL and TurnR.
    /// </summary>
    private bool TurnLock;
    public bool TurnAtEdges;
    public bool JumpAtEdges;
    /// <summary>
    /// TurnL and TurnR always set one of these and clear the other; with both false, no walk step
    /// is taken.
    /// </summary>
    public bool MovingLeft;
    public bool MovingRight;
    public float distToWall;
    public float distToGround;
    public Transform EdgeAreaFront;
    /// <summary>
    /// Half-height of the front marker's collider; its ledge ray reaches this plus one unit, and
    /// the right and left pairs below work the same way.
    /// </summary>
    public float distEdgeF;
    public Transform EdgeAreaRight;
    public float distEdgeR;
    public Transform EdgeAreaLeft;
    public float distEdgeL;
    private bool Idle;
    private bool Falling;
    private float IdleDelay;
    public float IdleDelayMax;
    public float IdleDelayMin;
    public float IdleDuration;
    public AnimationClip Idleanimation;
    public float IdleAnimSpeed;
    public AnimationClip Walkanimation;
    public float WalkAnimSpeed;
    public float WalkAnimSpeedReverse;
    public AnimationClip Jumpanimation;
    public float JumpAnimSpeed;
    public AnimationClip Airanimation;
    public float AirAnimSpeed;
    public Vector3 v3ForceF;
    public Vector3 v3ForceU;
    /// <summary>
    /// True for the whole Jump coroutine, about JumpDelay plus 1.5 seconds; it pauses walking and
    /// blocks new jumps.
    /// </summary>
    public bool JumpLock;
    public float JumpPowerForward;
    public float JumpPowerUp;
    public float JumpDelay; 

    public WanderingEnemy()
    {
        Enabled = true;
        speed = 2;
        TurnDur = 1;
        TurnDelay = 10;
        MovingRight = true;
        IdleDelayMax = 10;
        IdleDelayMin = 10;
        IdleDuration = 2;
        IdleAnimSpeed = 1;
        WalkAnimSpeed = 1;
        WalkAnimSpeedReverse = -1;
        JumpAnimSpeed = 1;
        AirAnimSpeed = 1;
        JumpPowerForward = 500;
        JumpPowerUp = 500;
    }

    public virtual void Start()
    {
        StartCoroutine(IdleWait());
        ResetTurnDelay();
        // Extents are half sizes, so a collider two units tall gives 1, and IsGrounded casts 1.1
        // units from the centre.
        distToGround = this.collider.bounds.extents.y;

        // The markers used by each mode must be assigned and carry colliders, because their sizes
        // are read here.
        if (Rotate)
        {
            distToWall = this.collider.bounds.extents.z;
            distEdgeF = EdgeAreaFront.collider.bounds.extents.y;
        }
        else
        {
            distToWall = this.collider.bounds.extents.x;
            distEdgeR = EdgeAreaRight.collider.bounds.extents.y;
            distEdgeL = EdgeAreaLeft.collider.bounds.extents.y;
        }

        // Sets yaw to 90 for right or -90 for left; if both flags are set, right wins.
        if (Rotate && MovingRight)
        {
            Vector3 angles = transform.eulerAngles;
            angles.y = 90;
            transform.eulerAngles = angles;
        }
        else if (Rotate && MovingLeft)
        {
            Vector3 angles = transform.eulerAngles;
            angles.y = -90;
            transform.eulerAngles = angles;
        }
    }

    public virtual void FixedUpdate()
    {
        if (MovingRight && Enabled && !Turning && !Idle && !JumpLock)
        {
            // ReverseWalkAnim affects only rightward walking, playing the clip at
            // WalkAnimSpeedReverse (default -1); leftward walking always uses WalkAnimSpeed.
            if (!ReverseWalkAnim)
            {
                animation.CrossFade(Walkanimation.name, 0.5f);
                animation[Walkanimation.name].speed = WalkAnimSpeed;
            }
            else
            {
                animation.CrossFade(Walkanimation.name, 0.5f);
                animation[Walkanimation.name].speed = WalkAnimSpeedReverse;
            }
            // When rotated, the body already faces its way, so forward is used; otherwise right
            // travel is -transform.right. Each step is speed times the tick, e.g. 2 × 0.02 = 0.04
            // units.
            if (Rotate)
                rigidbody.MovePosition(rigidbody.position + transform.forward * speed * Time.deltaTime);
            else
                rigidbody.MovePosition(rigidbody.position - transform.right * speed * Time.deltaTime);
        }

        if (MovingLeft && Enabled && !Turning && !Idle && !JumpLock)
        {
            animation.CrossFade(Walkanimation.name, 0.5f);
            animation[Walkanimation.name].speed = WalkAnimSpeed;
            if (Rotate)
                rigidbody.MovePosition(rigidbody.position + transform.forward * speed * Time.deltaTime);
            else
                rigidbody.MovePosition(rigidbody.position + transform.right * speed * Time.deltaTime);
        }

        // Requiring ground keeps a wall met in mid-jump from flipping direction.
        if ((Enabled && !Turning) && (IsGrounded() && IsHittingWall()))
            Turn();

        // Fires once the countdown goes negative, so with TurnDelay 10 the enemy reverses about
        // every ten seconds even with nothing in the way.
        if ((Enabled && !(CurTurnDelay >= 0)))
            Turn();

        CurTurnDelay -= 1 * Time.deltaTime;

        // FrontEdge returns false when no floor lies under the front marker, which marks a ledge.
        if (Rotate && Enabled && !FrontEdge())
        {
            if (JumpAtEdges && !JumpLock)
                StartCoroutine(Jump());
            if (TurnAtEdges)
                Turn();
        }

        // A ledge counts only when the leading marker misses the floor and the trailing one still
        // hits, so an enemy fully in the air neither jumps nor turns.
        if ( (!Rotate && Enabled && MovingLeft) && (!LeftEdge() && RightEdge()))
        {

            if (JumpAtEdges && !JumpLock)
                StartCoroutine(Jump());
            if (TurnAtEdges && !TurnLock)
                Turn();
        }

        if ( (!Rotate && Enabled && MovingRight) && (!RightEdge() && LeftEdge()))
        {
            if (JumpAtEdges)
                StartCoroutine(Jump());
            if (TurnAtEdges && !TurnLock)
                Turn();
        }
    }

    /// <summary>
    /// The red rays are a fixed 1.5 units, while IsHittingWall casts distToWall plus one.
    /// </summary>
    public virtual void Update()
    {
        if (Rotate)
        {
            Debug.DrawRay(EdgeAreaFront.position, -Vector3.up * 2, Color.green);
        }
        else
        {
            Debug.DrawRay(EdgeAreaLeft.position, -Vector3.up * 2, Color.green);
            Debug.DrawRay(EdgeAreaRight.position, -Vector3.up * 2, Color.green);
        }
        Debug.DrawRay(transform.position, Vector3.right * 1.5f, Color.red);
        Debug.DrawRay(transform.position, Vector3.left * 1.5f, Color.red);
    }

    public virtual bool LeftEdge()
    {
        // True means floor was found below the marker, not that an edge was; always false in
        // Rotate mode.
        if (!Rotate && Physics.Raycast(EdgeAreaLeft.position, -Vector3.up, distEdgeL + 1))
        {
            return true;
        }
        return false;
    }

    public virtual bool RightEdge()
    {
        if (!Rotate && Physics.Raycast(EdgeAreaRight.position, -Vector3.up, distEdgeR + 1))
        {
            return true;
        }
        return false;
    }

    public virtual bool FrontEdge()
    {
        if (Rotate && Physics.Raycast(EdgeAreaFront.position, -Vector3.up, distEdgeF + 1))
        {
            return true;
        }
        return false;
    }

    public virtual bool IsGrounded()
    {
        if (Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f))
        {
            return true;
        }
        return false;
    }

    public virtual bool IsHittingWall()
    {
        // Uses world left and right, not the enemy's own axes, so in Rotate mode the check still
        // runs along world x.
        if(MovingLeft == false)
        {
            if (Physics.Raycast(transform.position, Vector3.right, distToWall + 1))
            {
                return true;
            }
            return false;
        }

        if(MovingLeft == true)
        {
            if(Physics.Raycast(transform.position, Vector3.left, distToWall + 1))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public virtual IEnumerator Jump()
    {
        // Locks, plays the jump clip, waits JumpDelay and pushes once. It then waits 1.5 s,
        // switches to the air clip if still off the ground, and unlocks.
        if (Enabled && !JumpLock)
        {
            JumpLock = true;
            animation.CrossFade(Jumpanimation.name, 0.5f);
            animation[Jumpanimation.name].speed = JumpAnimSpeed;
            yield return new WaitForSeconds(JumpDelay);

            // The first else pairs with the MovingLeft test and the second with the !Rotate test;
            // the horizontal push matches the walk direction.
            if (!Rotate)
                if(MovingLeft)
                {
                    v3ForceF = (JumpPowerForward * transform.right);
                    rigidbody.AddForce(v3ForceF);
                    v3ForceU = (JumpPowerUp * transform.up);
                    rigidbody.AddForce(v3ForceU);
                }
                else
                {
                    v3ForceF = (-JumpPowerForward * transform.right);
                    rigidbody.AddForce(v3ForceF);
                    v3ForceU = (JumpPowerUp * transform.up);
                    rigidbody.AddForce(v3ForceU);
                }

            else if(Rotate)
            {
                v3ForceF = (JumpPowerForward * transform.forward);
                rigidbody.AddForce(v3ForceF);
                v3ForceU = (JumpPowerUp * transform.up);
                rigidbody.AddForce(v3ForceU);
            }
            yield return new WaitForSeconds(1.5f);
            if (!IsGrounded())
            {
                animation.CrossFade(Airanimation.name, 0.5f);
                animation[Airanimation.name].speed = AirAnimSpeed;
            }
            JumpLock = false;
        }
    }

    public virtual IEnumerator IdleWait()
    {
        // Float Random.Range includes both ends; with the defaults 10 and 10, the wait is always
        // ten seconds.
        IdleDelay = UnityEngine.Random.Range(IdleDelayMin, IdleDelayMax);
        yield return new WaitForSeconds(IdleDelay);
        StartCoroutine(IdleNow());
    }

    /// <summary>
    /// IdleNow and IdleWait restart each other, so the cycle runs for the component's life and
    /// ignores Enabled.
    /// </summary>
    public virtual IEnumerator IdleNow()
    {
        Idle = true;
        animation.CrossFade(Idleanimation.name, 0.5f);
        animation[Idleanimation.name].speed = IdleAnimSpeed;
        yield return new WaitForSeconds(IdleDuration);
        Idle = false;
        StartCoroutine(IdleWait());
    }

    public virtual void Turn()
    {
        ResetTurnDelay();

        if (MovingRight && !TurnLock)
            StartCoroutine(TurnL());
        else if (MovingLeft && !TurnLock)
            StartCoroutine(TurnR());
    }

    public virtual IEnumerator TurnL()
    {

        if (Enabled && !TurnLock)
        {
            MovingRight = false;
            MovingLeft = true;
            // StartCoroutine runs Turnlock to its first yield at once, so TurnLock is already true
            // when this method continues.
            StartCoroutine(Turnlock());
            if (Rotate)
            {
                Turning = true;
                Quaternion oldRotation = transform.rotation;
                // This rotation only computes the target; the slerp below starts again from the
                // old rotation.
                transform.Rotate(0, -180, 0);
                Quaternion newRotation = transform.rotation;

                // t grows by frame time from 0 to 1, so the half-turn takes about a second, and
                // walking then stays paused for TurnDur more: two seconds in all by default.
                float t = 0;
                while (t <= 1f)
                {
                    transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
                    yield return null;
                    t += Time.deltaTime;
                }
                transform.rotation = newRotation;

                yield return new WaitForSeconds(TurnDur);
                Turning = false;
            }
        }
    }

    public virtual IEnumerator TurnR()
    {
        if (Enabled && !TurnLock)
        {
            MovingRight = true;
            MovingLeft = false;
            StartCoroutine(Turnlock());

            if (Rotate)
            {
                Turning = true;
                Quaternion oldRotation = transform.rotation;
                transform.Rotate(0, -180, 0);
                Quaternion newRotation = transform.rotation;

                float t = 0;
                while (t <= 1f)
                {
                    transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
                    yield return null;
                    t += Time.deltaTime;
                }

                transform.rotation = newRotation;

                yield return new WaitForSeconds(TurnDur);
                Turning = false;
            }
        }
    }

    public virtual IEnumerator Turnlock()
    {
        if (!TurnLock)
        {
            TurnLock = true;
            yield return new WaitForSeconds(1);
            TurnLock = false;
        }
    }

    public virtual void ResetTurnDelay()
    {
        CurTurnDelay = TurnDelay;
    }

    public virtual void Disablefunction()
    {
        // Stops walking, turning and jumping, but the idle cycle and the turn countdown keep
        // running.
        Enabled = false;
    }

    public virtual void Enablefunction()
    {
        Enabled = true;
    }

    public virtual void DeleteAI()
    {
        Destroy(this);
    }

    public virtual void Main() { }
}
