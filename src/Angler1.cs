/*
 * Drives a boss enemy through a scripted intro and then a repeating cycle of seven actions: moving
 * to the left and right positions, projectile attacks, a charge at a randomly chosen player, and a
 * change of arena level. The coroutines only set flags such as AtLeftPos, Moveback or
 * TargetingPlayer and then wait. FixedUpdate reads those flags every physics step and does the
 * actual moving and turning. Each action ends by incrementing AttNumber and starting Chooseaction
 * again, which waits a difficulty-based delay and dispatches on AttNumber. Intro has to run first,
 * because it is what starts the first Chooseaction.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Angler1 : MonoBehaviour
{
    public Texture BossName;

    public AudioClip bossmusic;

    public float MusicVolume = 1;

    public Transform Bosscam;

    public Transform Bosscamintro;

    public bool Easy;

    public bool Medium;

    public bool Hard;

    public GameObject Waterblast;

    public Transform Positions;

    public Transform BackPos;

    public Transform LeftPos;

    public Transform RightPos;

    /// <summary>
    /// While true, FixedUpdate moves the boss toward BackPos. The coroutine that set it clears it
    /// when its timer runs out, not when the position is reached.
    /// </summary>
    private bool AtBackPos;

    /// <summary>
    /// Also moves the boss toward BackPos, but unlike AtBackPos it turns the boss to face the way
    /// it is moving.
    /// </summary>
    private bool AtBackPos2;

    private bool AtLeftPos;

    private bool AtRightPos;

    /// <summary>
    /// Charge phases of TargetPlayerAttack. Forward moves at MoveSpeed, while Moveback always moves
    /// at 40 units per second.
    /// </summary>
    private bool Moveforward;

    private bool Moveback;

    public float damping = 6f;

    public bool OnSurface = true;

    /// <summary>
    /// FixedUpdate snaps the yaw to -90 for RightSide or 90 for LeftSide only when exactly one of
    /// the two is set. With both or neither set, the rotation is left alone.
    /// </summary>
    public bool RightSide;

    public bool LeftSide;

    public bool Attacking;

    private bool AttackingLock;

    private bool SpawningLock;
    /// <summary>
    /// Each AI coroutine copies this value when it starts. EnableAI increments it, so a coroutine
    /// started before that stops at its next check instead of starting another Chooseaction.
    /// </summary>
    private int AIGeneration;

    public bool Dying;

    public bool Disabled;

    public Transform Boss;

    public Transform Bosstrigger;

    public AnimationClip IntroAnimation;

    public float introanimspeed = 1;

    public AnimationClip IdleAnimation;

    public float idleanimspeed = 1;

    public AnimationClip MoveAnimation;

    public float moveanimspeed = 1;

    public AnimationClip MoveAnimation2;

    public float moveanimspeed2 = 1;

    public AnimationClip AttackAnimation;

    public float attackanimspeed = 1;

    public AnimationClip AttackAnimation2;

    public float attackanimspeed2 = 1;

    public AnimationClip AttackAnimation3;

    public float attackanimspeed3 = 1;

    public AnimationClip Deathanimation;

    public float DeathAnimSpeed = 1;

    public bool Text;

    public float textdelay = 3;

    public float introduration = 6;

    /// <summary>
    /// Holds a scratch random roll. MoveToLeftPos and MoveToRightPos roll 0 to 4, and MoveArena
    /// rolls 0 or 1.
    /// </summary>
    private int ActionNumber;

    /// <summary>
    /// Used on Easy, both before each action and while tracking a player. Medium and Hard use the
    /// two shorter values below.
    /// </summary>
    private float WaitingTime = 3;

    private float WaitingTimeMedium = 1.5f;

    private float WaitingTimeHard = 0.5f;

    /// <summary>
    /// Position in the action cycle: 0 left, 1 attack, 2 charge, 3 right, 4 attack, 5 charge, 6
    /// arena move. FixedUpdate turns 7 back into 0.
    /// </summary>
    private int AttNumber;

    public GameObject Projectile;

    public Transform SpawnPos;

    public GameObject[] Players;

    public GameObject PlayerTarget;

    public float PlayerTargetNum;

    public bool TargetingPlayer;

    public float TargetSpeed = 2;

    public float TargetSmooth = 1;

    public float MoveSpeed = 10;

    public Transform Meat;

    public GameObject Sphere;

    public Transform CenterPos;

    /// <summary>
    /// Sets Easy but does not clear Medium or Hard. If either is also ticked, Chooseaction waits
    /// once for each flag that is set, one wait after another.
    /// </summary>
    public virtual void Start()
    {
        Easy = true;
    }
    public virtual void Easydiff()
    {
        Easy = true;
        Medium = false;
        Hard = false;
    }
    public virtual void Mediumdiff()
    {
        Easy = false;
        Medium = true;
        Hard = false;
    }
    public virtual void Harddiff()
    {
        Easy = false;
        Medium = false;
        Hard = true;
    }
    /// <summary>
    /// Plays out a fixed timeline of about 16 seconds. The water blast comes at 2 s, the Introover
    /// and Battlestart messages at 4 s, and then the boss goes left, right and back while toggling
    /// the arena level.
    /// </summary>
    public virtual IEnumerator Intro()
    {
        animation.CrossFade(IntroAnimation.name, 0.1f);
        animation[IntroAnimation.name].speed = introanimspeed;
        Bosscamintro.SendMessage("Look", 1);
        audio.clip = bossmusic;
        audio.Play();
        yield return new WaitForSeconds(1);
        AtBackPos = true;
        yield return new WaitForSeconds(1);
        // Spawns the water effect at BackPos with no rotation.
        GameObject WBlast = (GameObject)(Instantiate(Waterblast, BackPos.transform.position, Quaternion.identity));
        yield return new WaitForSeconds(2);
        Bosstrigger.SendMessage("Introover", 1);
        // Reaches every script on this GameObject that has a Battlestart method.
        gameObject.SendMessage("Battlestart", 1);
        yield return new WaitForSeconds(3);
        AtBackPos = false;
        AtLeftPos = true;
        animation.CrossFade(MoveAnimation.name, 0.3f);
        animation[MoveAnimation.name].speed = moveanimspeed;
        yield return new WaitForSeconds(2);
        AtLeftPos = false;
        LeftSide = true;
        animation.CrossFade(IdleAnimation.name, 0.3f);
        animation[IdleAnimation.name].speed = idleanimspeed;
        yield return new WaitForSeconds(1);
        LeftSide = false;
        animation.CrossFade(MoveAnimation.name, 0.3f);
        animation[MoveAnimation.name].speed = moveanimspeed;
        AtRightPos = true;
        yield return new WaitForSeconds(2);
        AtRightPos = false;
        RightSide = true;
        animation.CrossFade(IdleAnimation.name, 0.3f);
        animation[IdleAnimation.name].speed = idleanimspeed;
        yield return new WaitForSeconds(1);
        RightSide = false;
        AtBackPos2 = true;
        animation.CrossFade(MoveAnimation.name, 0.3f);
        animation[MoveAnimation.name].speed = moveanimspeed;
        // Toggles the arena level in the same way as MoveArena, keeping OnSurface in step with the
        // message sent to Positions.
        if (OnSurface)
        {
            Positions.SendMessage("GetUp", 1);
            OnSurface = false;
        }
        else
        {
            Positions.SendMessage("GetDown", 1);
            OnSurface = true;
        }
        yield return new WaitForSeconds(3);
        AtBackPos2 = false;
        StartCoroutine(Chooseaction());
    }
    /// <summary>
    /// Idles for the difficulty delay, then starts the action for the current AttNumber. That
    /// action later calls this method again, which keeps the loop going.
    /// </summary>
    public virtual IEnumerator Chooseaction()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            Attacking = false;
            animation.CrossFade(IdleAnimation.name, 0.5f);
            animation[IdleAnimation.name].speed = idleanimspeed;
            // These are three separate ifs, so with exactly one flag set the wait is 3, 1.5 or 0.5
            // seconds.
            if (Easy)
            {
                yield return new WaitForSeconds(WaitingTime);
            }
            if (Medium)
            {
                yield return new WaitForSeconds(WaitingTimeMedium);
            }
            if (Hard)
            {
                yield return new WaitForSeconds(WaitingTimeHard);
            }
            // Checked after the wait, so calling EnableAI during the idle ends this chain before
            // it can dispatch anything.
            if (gen != AIGeneration) yield break;
            // Medium and Hard both take AttackHard at steps 1 and 4. Only Easy gets the
            // single-shot Attack.
            if (AttNumber == 0)
            {
                StartCoroutine(MoveToLeftPos());
            }
            if (AttNumber == 1)
            {
                if (Easy)
                {
                    StartCoroutine(Attack());
                }
                else
                {
                    StartCoroutine(AttackHard());
                }
            }
            if (AttNumber == 2)
            {
                StartCoroutine(TargetPlayerAttack());
            }
            if (AttNumber == 3)
            {
                StartCoroutine(MoveToRightPos());
            }
            if (AttNumber == 4)
            {
                if (Easy)
                {
                    StartCoroutine(Attack());
                }
                else
                {
                    StartCoroutine(AttackHard());
                }
            }
            if (AttNumber == 5)
            {
                StartCoroutine(TargetPlayerAttack());
            }
            if (AttNumber == 6)
            {
                // MoveArena runs at once and raises AttNumber to 7. During the following
                // Chooseaction wait, FixedUpdate resets it to 0, so the next action is
                // MoveToLeftPos.
                MoveArena();
            }
        }
    }
    /// <summary>
    /// Fires one projectile 1.5 seconds into the attack animation, then waits another 1.5 seconds,
    /// for 3 seconds in total.
    /// </summary>
    public virtual IEnumerator Attack()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            animation.CrossFade(AttackAnimation.name, 0.2f);
            animation[AttackAnimation.name].speed = attackanimspeed;
            yield return new WaitForSeconds(1.5f);
            GameObject P = (GameObject)(Instantiate(Projectile, SpawnPos.transform.position, Quaternion.identity));
            // The projectile is spawned unrotated and then given SpawnPos's rotation.
            P.transform.rotation = SpawnPos.transform.rotation;
            yield return new WaitForSeconds(1.5f);
            // Incremented before the generation check, so even a chain that has been cut off still
            // advances the cycle.
            ++AttNumber;
            if (gen != AIGeneration) yield break;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// Fires three projectiles at 1.5, 2.5 and 3.5 seconds and ends at 4.5 seconds.
    /// </summary>
    public virtual IEnumerator AttackHard()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            animation.CrossFade(AttackAnimation2.name, 0.2f);
            animation[AttackAnimation2.name].speed = attackanimspeed2;
            yield return new WaitForSeconds(1.5f);
            GameObject P2 = (GameObject)(Instantiate(Projectile, SpawnPos.transform.position, Quaternion.identity));
            P2.transform.rotation = SpawnPos.transform.rotation;
            yield return new WaitForSeconds(1);
            GameObject P3 = (GameObject)(Instantiate(Projectile, SpawnPos.transform.position, Quaternion.identity));
            P3.transform.rotation = SpawnPos.transform.rotation;
            yield return new WaitForSeconds(1);
            GameObject P4 = (GameObject)(Instantiate(Projectile, SpawnPos.transform.position, Quaternion.identity));
            P4.transform.rotation = SpawnPos.transform.rotation;
            yield return new WaitForSeconds(1);
            ++AttNumber;
            if (gen != AIGeneration) yield break;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// Backs the boss up facing yaw 180, then tracks a random player for the difficulty delay. It
    /// then pulls back for 1 second and charges forward for 1.5 seconds. On Easy this takes 1.5 + 3
    /// + 1 + 1.5 = 7 seconds.
    /// </summary>
    public virtual IEnumerator TargetPlayerAttack()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            animation.CrossFade(MoveAnimation.name, 0.3f);
            animation[MoveAnimation.name].speed = moveanimspeed;
            // Clearing both side flags stops FixedUpdate from overwriting the 180-degree yaw set
            // just below.
            LeftSide = false;
            RightSide = false;
            AtBackPos = true;
            float a = 180;
            Vector3 v = transform.eulerAngles;
            float _yfa38 = (v.y = a);
            Vector3 _sfa38 = (transform.eulerAngles = v);
            yield return new WaitForSeconds(1.5f);
            AtBackPos = false;
            Players = GameObject.FindGameObjectsWithTag("Player");
            // The int overload excludes the upper bound, so with 3 tagged players the index is 0,
            // 1 or 2.
            PlayerTargetNum = UnityEngine.Random.Range(0, Players.Length);
            PlayerTarget = Players[((int)(PlayerTargetNum))];
            // From now on FixedUpdate copies the target's x and y every step, while the boss keeps
            // its own z.
            TargetingPlayer = true;
            if (Easy)
            {
                yield return new WaitForSeconds(WaitingTime);
            }
            if (Medium)
            {
                yield return new WaitForSeconds(WaitingTimeMedium);
            }
            if (Hard)
            {
                yield return new WaitForSeconds(WaitingTimeHard);
            }
            // Tracking stops before the charge, so the boss charges along the line it held at that
            // moment.
            TargetingPlayer = false;
            Moveback = true;
            animation.CrossFade(AttackAnimation3.name, 0.2f);
            animation[AttackAnimation3.name].speed = attackanimspeed3;
            yield return new WaitForSeconds(1);
            Moveback = false;
            Moveforward = true;
            yield return new WaitForSeconds(1.5f);
            Moveforward = false;
            ++AttNumber;
            if (gen != AIGeneration) yield break;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// When the arena is raised (OnSurface false), a roll of 0 out of 0 to 4 plays MoveAnimation2
    /// for 2.1 seconds first. That is a one-in-five chance.
    /// </summary>
    public virtual IEnumerator MoveToLeftPos()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            ActionNumber = UnityEngine.Random.Range(0, 5);
            if (ActionNumber == 0 && !OnSurface)
            {
                animation.CrossFade(MoveAnimation2.name, 0.3f);
                animation[MoveAnimation2.name].speed = moveanimspeed2;
                yield return new WaitForSeconds(2.1f);
            }
            animation.CrossFade(MoveAnimation.name, 0.3f);
            animation[MoveAnimation.name].speed = moveanimspeed;
            yield return new WaitForSeconds(0.5f);
            // Clearing RightSide stops the -90 snap, so the Slerp in FixedUpdate can turn the boss
            // toward LeftPos. LeftSide then fixes the facing at 90 on arrival.
            AtLeftPos = true;
            RightSide = false;
            yield return new WaitForSeconds(3);
            AtLeftPos = false;
            LeftSide = true;
            ++AttNumber;
            if (gen != AIGeneration) yield break;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// Mirror of MoveToLeftPos: it clears LeftSide while moving and sets RightSide, which means a
    /// -90 yaw, on arrival.
    /// </summary>
    public virtual IEnumerator MoveToRightPos()
    {
        int gen = AIGeneration;
        if (!Dying && !Disabled)
        {
            ActionNumber = UnityEngine.Random.Range(0, 5);
            if (ActionNumber == 0 && !OnSurface)
            {
                animation.CrossFade(MoveAnimation2.name, 0.3f);
                animation[MoveAnimation2.name].speed = moveanimspeed2;
                yield return new WaitForSeconds(2.1f);
            }
            animation.CrossFade(MoveAnimation.name, 0.3f);
            animation[MoveAnimation.name].speed = moveanimspeed;
            yield return new WaitForSeconds(0.5f);
            AtRightPos = true;
            LeftSide = false;
            yield return new WaitForSeconds(3);
            AtRightPos = false;
            RightSide = true;
            ++AttNumber;
            if (gen != AIGeneration) yield break;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// Toggles the arena level half of the time. Either way it advances the cycle and restarts
    /// Chooseaction. It checks only Dying, not Disabled.
    /// </summary>
    public virtual void MoveArena()
    {
        if (!Dying)
        {
            ActionNumber = UnityEngine.Random.Range(0, 2);
            if (ActionNumber == 0)
            {
                if (OnSurface)
                {
                    Positions.SendMessage("GetUp", 1);
                    OnSurface = false;
                }
                else
                {
                    Positions.SendMessage("GetDown", 1);
                    OnSurface = true;
                }
            }
            ++AttNumber;
            StartCoroutine(Chooseaction());
        }
    }
    /// <summary>
    /// Running coroutines keep their timers going. FixedUpdate ignores Moveforward, Moveback and
    /// TargetingPlayer while this is set, but the position flags and side snaps still act.
    /// </summary>
    public virtual void DisableAI()
    {
        Disabled = true;
    }
    /// <summary>
    /// Bumping AIGeneration makes every AI coroutine started before this call stop at its next
    /// generation check.
    /// </summary>
    public virtual void EnableAI()
    {
        Disabled = false;
        AIGeneration++;
    }
    /// <summary>
    /// FixedUpdate turns Dying into Disabled and the death animation. The Meat messages go out at
    /// 1.5 and 3.6 seconds, and the Sphere appears at SpawnPos at 6.4 seconds.
    /// </summary>
    public virtual IEnumerator Dyinghere()
    {
        Dying = true;
        yield return new WaitForSeconds(1.5f);
        Meat.SendMessage("GetUp", 1);
        yield return new WaitForSeconds(2.1f);
        Meat.SendMessage("Destroy", 1);
        yield return new WaitForSeconds(2.8f);
        Instantiate(Sphere, SpawnPos.transform.position, Quaternion.identity);
    }
    public virtual void FixedUpdate()
    {
        // Wraps the cycle. MoveArena leaves AttNumber at 7, and this puts it back to 0 for the
        // next Chooseaction.
        if (AttNumber == 7)
        {
            AttNumber = 0;
        }
        if (Moveforward && !Disabled)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the speed is MoveSpeed
            // units per second.
            rigidbody.MovePosition(rigidbody.position + transform.forward * MoveSpeed * Time.deltaTime);
        }
        if (Moveback && !Disabled)
        {
            rigidbody.MovePosition(rigidbody.position - transform.forward * 40 * Time.deltaTime);
        }
        if (TargetingPlayer && !Disabled)
        {
            // Keeps the boss's own z, so it lines up with the player on x and y only.
            transform.position = new Vector3(PlayerTarget.transform.position.x, PlayerTarget.transform.position.y, transform.position.z);
        }
        if (RightSide && !LeftSide)
        {
            int a = -90;
            Vector3 v = transform.eulerAngles;
            float _yfa39 = (v.y = a);
            Vector3 _sfa39 = (transform.eulerAngles = v);
        }
        if (LeftSide && !RightSide)
        {
            int b = 90;
            Vector3 v2 = transform.eulerAngles;
            float _yfa40 = (v2.y = b);
            Vector3 _sfa40 = (transform.eulerAngles = v2);
        }
        // MoveTowards does not overshoot. At 50 units per second the check stops the movement once
        // the positions are equal.
        if (AtBackPos && !RuntimeServices.EqualityOperator(BackPos.position, transform.position))
        {
            transform.position = Vector3.MoveTowards(transform.position, BackPos.position, Time.deltaTime * 50);
        }
        if (AtBackPos2 && !RuntimeServices.EqualityOperator(BackPos.position, transform.position))
        {
            transform.position = Vector3.MoveTowards(transform.position, BackPos.position, Time.deltaTime * 50);
            // The inequality check above keeps LookRotation from getting a zero direction once the
            // boss has arrived.
            Quaternion quaternion = Quaternion.LookRotation(BackPos.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, quaternion, Time.deltaTime * damping);
        }
        if (AtLeftPos && !RuntimeServices.EqualityOperator(LeftPos.position, transform.position))
        {
            // Side moves are slower than back moves, at 40 units per second instead of 50.
            transform.position = Vector3.MoveTowards(transform.position, LeftPos.position, Time.deltaTime * 40);
            Quaternion lROTATION = Quaternion.LookRotation(LeftPos.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, lROTATION, Time.deltaTime * damping);
        }
        if (AtRightPos && !RuntimeServices.EqualityOperator(RightPos.position, transform.position))
        {
            transform.position = Vector3.MoveTowards(transform.position, RightPos.position, Time.deltaTime * 40);
            Quaternion rROTATION = Quaternion.LookRotation(RightPos.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rROTATION, Time.deltaTime * damping);
        }
        // Runs every step while dying. The volume falls by 0.05 per second, so from 1 it reaches 0
        // after 20 seconds, and the death CrossFade is reissued each step.
        if (Dying)
        {
            MusicVolume -= 0.05f * Time.deltaTime;
            Disabled = true;
            animation.CrossFade(Deathanimation.name, 0.5f);
            animation[Deathanimation.name].speed = DeathAnimSpeed;
        }
        // The volume is written every step, so any other change to audio.volume is overwritten by
        // MusicVolume.
        audio.volume = MusicVolume;
    }
    public virtual void OnGUI()
    {
        if (Text)
        {
            // Draws at a fixed pixel position of 600,600, with a size of one third of the screen
            // width and 40 percent of its height.
            GUI.DrawTexture(new Rect(600, 600, Screen.width / 3, Screen.height / 2.5f), BossName);
        }
    }
    public virtual void Main()
    {
    }
}
