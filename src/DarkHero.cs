/*
 * Runs one of four dark copies in a tag-team boss fight. The Character number, 1 to 4, picks which
 * copy this instance is, and at start it finds the other three by name. The active copy loops
 * through Chooseaction, which rolls Run, Throw or Skill. Meanwhile FixedUpdate moves it, turns it,
 * raycasts ahead for the player and for walls, and checks the ground. Copies hand over by
 * SendMessage: ChangeCharacterNow sends EnterBattle to a random other copy, and every copy counts
 * deaths through DeadCharacter. Character 1 plays the intro and, once all four are dead, ends the
 * battle through Bosstrigger.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class DarkHero : MonoBehaviour
{
    /// <summary>
    /// Deaths this copy knows of. Its own death adds one in Dyinghere, and each other copy's death
    /// adds one through DeadCharacter, so 4 means all four copies are down.
    /// </summary>
    private int DeadCharacters = 0;
    /// <summary>
    /// Which copy this is, 1 to 4. Every branch keys on it, and any other value falls through all
    /// the checks.
    /// </summary>
    public int Character;
    /// <summary>
    /// Parking spot: while not Active, FixedUpdate pins the body here with gravity off.
    /// </summary>
    public Transform WaitPos;
    /// <summary>
    /// Entry points for EnterBattle. Arriving at LPos pairs with Left (facing +x), and arriving at
    /// RPos pairs with Right (facing -x).
    /// </summary>
    public Transform LPos;
    public Transform RPos;
    /// <summary>
    /// Projectile spawn point; its rotation is also copied onto each thrown projectile.
    /// </summary>
    public Transform Spawn;
    /// <summary>
    /// Origin of the forward raycasts and the spot where teleport effects appear.
    /// </summary>
    public Transform Joint1;
    public GameObject Projectile;
    public GameObject SkillEffect;
    public GameObject TPEffect;
    private GameObject Matt;
    private GameObject Chip;
    private GameObject Aria;
    private GameObject Huey;
    /// <summary>
    /// True while this copy is in the fight. FixedUpdate uses it to choose between parked and
    /// physical, and Chooseaction does nothing while it is false.
    /// </summary>
    private bool Active;
    public Texture BossName;
    public AudioClip bossmusic;
    private bool MusicVolRise;
    public float MusicVolumeOrigin = 0.5f;
    private float MusicVolume;
    public AnimationClip Deathanimation;
    public float DeathAnimSpeed = 1;
    public bool Attacking = false;
    public bool Moving = false;
    public bool Dying = false;
    public bool Disabled = false;
    public Transform Boss;
    public Transform Bosstrigger;
    public AnimationClip IntroAnimation;
    public float introanimspeed = 1;
    public AnimationClip skill;
    public float skillspeed = 1;
    public AnimationClip IdleAnimation;
    public float idleanimspeed = 1;
    public AnimationClip jump;
    public float jumpspeed = 1;
    public AnimationClip air;
    public float airspeed = 1;
    public AnimationClip run;
    public float runspeed = 1;
    public AnimationClip throwanim;
    public float throwspeed = 1;
    public float introduration = 6;
    public float MoveSpeed = 3;
    public float MoveSpeedAir = 3;
    public bool LeftSide = false;
    public bool RightSide = true;
    private bool IsGrounded = false;
    /// <summary>
    /// Busy flag: while set, it blocks Throw, Jump, grounded walking and the idle animation.
    /// </summary>
    private bool DoingSomething;
    /// <summary>
    /// Set by Skillcooldown for the cooldown span; both Skill and the skill chained from Jump check
    /// it.
    /// </summary>
    private bool SkillLock;
    private Vector3 myNewVelocity;
    /// <summary>
    /// Scratch roll, reused for the entry delay, the entry side and the choice of copy to hand over
    /// to.
    /// </summary>
    private int AttNumber;
    private int ActionNumber;
    public RaycastHit hit;
    public RaycastHit hit2;
    private float distanceToPlayer;
    private bool Deathlock;
    private float WaitCountdown;
    /// <summary>
    /// Unity runs Start as a coroutine here. Each copy looks up the three others by object name,
    /// and its own slot stays null. Character 1 starts busy, so it cannot throw or jump until Intro
    /// clears the flag. After a very short wait, all animations are stopped.
    /// </summary>
    public virtual IEnumerator Start()
    {
        if ((Character == 1))
        {
            DoingSomething = true;
            Chip = GameObject.Find("DarkChip");
            Aria = GameObject.Find("DarkAria");
            Huey = GameObject.Find("DarkHuey");
        }
        else
        {
            if ((Character == 2))
            {
                Matt = GameObject.Find("DarkMatt");
                Aria = GameObject.Find("DarkAria");
                Huey = GameObject.Find("DarkHuey");
            }
            else
            {
                if ((Character == 3))
                {
                    Matt = GameObject.Find("DarkMatt");
                    Chip = GameObject.Find("DarkChip");
                    Huey = GameObject.Find("DarkHuey");
                }
                else
                {
                    if ((Character == 4))
                    {
                        Matt = GameObject.Find("DarkMatt");
                        Chip = GameObject.Find("DarkChip");
                        Aria = GameObject.Find("DarkAria");
                    }
                }
            }
        }
        yield return new WaitForSeconds(0.001f);
        animation.Stop();
        yield break;
    }
    /// <summary>
    /// Opening sequence; it messages Chip, Aria and Huey, which only Character 1 looks up. It
    /// places the copy at RPos facing -x, starts the boss music and its fade-in, and plays the
    /// intro clip for introduration seconds. It then tells every copy and the trigger that the
    /// battle has begun. Two seconds later this copy teleports out and a random other copy enters.
    /// </summary>
    public virtual IEnumerator Intro()
    {
        Active = true;
        this.gameObject.transform.position = RPos.position;
        Right();
        audio.clip = bossmusic;
        audio.Play();
        // FixedUpdate raises MusicVolume by 0.2 per second from here, so from zero it reaches the
        // default cap of 0.5 after 2.5 seconds.
        MusicVolRise = true;
        animation.CrossFade(IntroAnimation.name, 0.1f);
        animation[IntroAnimation.name].speed = introanimspeed;
        yield return new WaitForSeconds(introduration);
        DoingSomething = false;
        (Chip as GameObject).SendMessage("Battlestart");
        (Aria as GameObject).SendMessage("Battlestart");
        (Huey as GameObject).SendMessage("Battlestart");
        gameObject.SendMessage("Battlestart", 1);
        (Bosstrigger as Transform).SendMessage("Introover", 1);
        yield return new WaitForSeconds(2);
        ChangeCharacterNow();
        yield break;
    }
    /// <summary>
    /// One step of the decision loop. Integer Random.Range excludes its upper bound, so Characters
    /// 1 and 2 roll 1 or 2, and 3 and 4 roll 1 to 3; only 3 and 4 pick Skill here. After a
    /// one-second pause the roll picks the action: 1 runs, 2 throws, 3 uses the skill. Run, Throw
    /// and an unlocked Skill all start Chooseaction again.
    /// </summary>
    public virtual IEnumerator Chooseaction()
    {
        if ((!Dying && !Disabled && Active))
        {
            if (((Character == 1) || (Character == 2)))
            {
                ActionNumber = Random.Range(1, 3);
            }
            else
            {
                if (((Character == 3) || (Character == 4)))
                {
                    ActionNumber = Random.Range(1, 4);
                }
            }
            // The roll is held in a local because FixedUpdate resets ActionNumber from 2 to 0 on
            // its next step. Restoring it after the wait keeps a rolled throw.
            int rolledAction = ActionNumber;
            yield return new WaitForSeconds(1);
            ActionNumber = rolledAction;
            // Disabled is checked again because DisableAI may arrive during the pause.
            if ((!Disabled && (ActionNumber == 1)))
            {
                Run();
            }
            else if ((!Disabled && (ActionNumber == 2)))
            {
                StartCoroutine_Auto(Throw());
            }
            else if ((!Disabled && (ActionNumber == 3)))
            {
                StartCoroutine_Auto(Skill());
            }
        }
        yield break;
    }
    /// <summary>
    /// Immediate variant used on entry: there is no pause, and the roll gives only Run or Throw,
    /// for any character.
    /// </summary>
    public virtual void ChooseactionNOW()
    {
        if ((!Dying && !Disabled && Active))
        {
            ActionNumber = Random.Range(1, 3);
            if ((!Disabled && (ActionNumber == 1)))
            {
                Run();
            }
            else if ((!Disabled && (ActionNumber == 2)))
            {
                StartCoroutine_Auto(Throw());
            }
        }
    }
    /// <summary>
    /// Stops new actions from being picked, and cuts short any WaitForSecondsOrTap countdown by
    /// zeroing it.
    /// </summary>
    public virtual void DisableAI()
    {
        Disabled = true;
        tappedWaitForSecondsOrTap();
    }
    public virtual void EnableAI()
    {
        Disabled = false;
    }
    /// <summary>
    /// Death of this copy. The first call marks it Dying, counts itself and sends DeadCharacter to
    /// the other three, so every copy's count rises by one. FixedUpdate then disables it and plays
    /// the death clip. A repeated call skips the counting but still runs the wait and the handover.
    /// </summary>
    public virtual IEnumerator Dyinghere()
    {
        if ((((Character == 1) && !Dying)))
        {
            Dying = true;
            DeadCharacters++;
            (Huey as GameObject).SendMessage("DeadCharacter");
            (Chip as GameObject).SendMessage("DeadCharacter");
            (Aria as GameObject).SendMessage("DeadCharacter");
        }
        else
        {
            if ((((Character == 2) && !Dying)))
            {
                Dying = true;
                DeadCharacters++;
                (Matt as GameObject).SendMessage("DeadCharacter");
                (Aria as GameObject).SendMessage("DeadCharacter");
                (Huey as GameObject).SendMessage("DeadCharacter");
            }
            else
            {
                if ((((Character == 3) && !Dying)))
                {
                    Dying = true;
                    DeadCharacters++;
                    (Matt as GameObject).SendMessage("DeadCharacter");
                    (Chip as GameObject).SendMessage("DeadCharacter");
                    (Huey as GameObject).SendMessage("DeadCharacter");
                }
                else
                {
                    if ((((Character == 4) && !Dying)))
                    {
                        Dying = true;
                        DeadCharacters++;
                        (Matt as GameObject).SendMessage("DeadCharacter");
                        (Chip as GameObject).SendMessage("DeadCharacter");
                        (Aria as GameObject).SendMessage("DeadCharacter");
                    }
                }
            }
        }
        yield return new WaitForSeconds(3);
        Instantiate(this.TPEffect, this.Joint1.position, Quaternion.identity);
        Active = false;
        // Unless this was the fourth death, play passes to another copy. At a count of 4,
        // Character 1's FixedUpdate starts the ending instead.
        if ((DeadCharacters != 4))
        {
            ChangeCharacterNow();
        }
        yield break;
    }
    /// <summary>
    /// Received from a dying copy. Each instance keeps its own count.
    /// </summary>
    public virtual void DeadCharacter()
    {
        DeadCharacters++;
    }
    /// <summary>
    /// Sets Moving unless the copy is busy, and FixedUpdate does the actual walking along
    /// transform.forward; nothing here clears Moving. Chooseaction starts again at once, so the
    /// next decision comes one second later.
    /// </summary>
    public virtual void Run()
    {
        if (!DoingSomething)
        {
            Moving = true;
        }
        StartCoroutine_Auto(Chooseaction());
    }
    /// <summary>
    /// Acts only on the ground and when free. The projectile appears 0.3 s in with Spawn's position
    /// and rotation, idle resumes 0.3 s later, and the busy flag clears after another 1.5 s, 2.1 s
    /// in all. Otherwise it goes straight to the next decision.
    /// </summary>
    public virtual IEnumerator Throw()
    {
        if ((IsGrounded && !DoingSomething))
        {
            DoingSomething = true;
            animation.CrossFade(throwanim.name, 0.2f);
            animation[throwanim.name].speed = throwspeed;
            yield return new WaitForSeconds(0.300000011920929f);
            GameObject Ball = (GameObject)Instantiate(Projectile, Spawn.position, Quaternion.identity);
            Ball.transform.rotation = Spawn.rotation;
            yield return new WaitForSeconds(0.300000011920929f);
            animation.CrossFade(IdleAnimation.name, 0.5f);
            animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new WaitForSeconds(1.5f);
            DoingSomething = false;
        }
        StartCoroutine_Auto(Chooseaction());
    }
    /// <summary>
    /// Started by FixedUpdate when the player is within 7 units ahead. It sets an upward velocity
    /// of 15, switches to the air clip after a second if still airborne, then frees the copy.
    /// Characters 1 and 2 chain straight into their skill if it is off cooldown. Jump does not
    /// start Chooseaction itself.
    /// </summary>
    public virtual IEnumerator Jump()
    {
        if ((IsGrounded && !DoingSomething))
        {
            DoingSomething = true;
            animation.CrossFade(jump.name, 0.1f);
            animation[jump.name].speed = jumpspeed;
            myNewVelocity = new Vector3(0, 15, 0);
            rigidbody.velocity = myNewVelocity;
            yield return new WaitForSeconds(1);
            InAir();
            DoingSomething = false;
            if ((((Character == 1) && !SkillLock) || ((Character == 2) && !SkillLock)))
            {
                StartCoroutine_Auto(Skill());
            }
        }
    }
    /// <summary>
    /// Changes only the animation, not the physics.
    /// </summary>
    public virtual void InAir()
    {
        if (!IsGrounded)
        {
            animation.CrossFade(air.name, 0.1f);
            animation[air.name].speed = airspeed;
        }
    }
    /// <summary>
    /// Skillcooldown runs to its first yield at once, so SkillLock is set before anything else.
    /// Effects by character: 1 jumps again straight up at 14; 2 dashes at 15 across and 7 up; 3
    /// stands busy for 3 s, then heals if still active; 4 turns invisible for 2 s. A locked call
    /// does nothing and does not continue the decision loop.
    /// </summary>
    public virtual IEnumerator Skill()
    {
        if ((!SkillLock))
        {
            StartCoroutine_Auto(Skillcooldown());
            Instantiate(this.SkillEffect, this.gameObject.transform.position, Quaternion.identity);
            if ((Character == 1))
            {
                animation.CrossFade(jump.name, 0.1f);
                animation[jump.name].speed = jumpspeed;
                myNewVelocity = new Vector3(0, 14, 0);
                rigidbody.velocity = myNewVelocity;
                InAir();
            }
            if ((Character == 2))
            {
                animation.CrossFade(skill.name, 0.1f);
                animation[skill.name].speed = skillspeed;
                // LeftSide faces +x, so the dash goes forward on either side. With neither flag
                // set, the previous myNewVelocity is reused.
                if (LeftSide)
                {
                    myNewVelocity = new Vector3(15, 7, 0);
                }
                else
                {
                    if (RightSide)
                    {
                        myNewVelocity = new Vector3(-15, 7, 0);
                    }
                }
                rigidbody.velocity = myNewVelocity;
            }
            if ((Character == 3))
            {
                DoingSomething = true;
                animation.CrossFade(skill.name, 0.3f);
                animation[skill.name].speed = skillspeed;
                yield return new WaitForSeconds(3);
                if (Active)
                {
                    gameObject.SendMessage("Heal");
                }
                DoingSomething = false;
            }
            if ((Character == 4))
            {
                gameObject.SendMessage("InvisibleMaterial");
                yield return new WaitForSeconds(2);
                gameObject.SendMessage("RevertMaterial");
            }
            StartCoroutine_Auto(Chooseaction());
        }
        yield break;
    }
    /// <summary>
    /// Lock spans are 10 s for Characters 1 and 2, 20 s for 3 and 24 s for 4; any other value
    /// unlocks at once.
    /// </summary>
    public virtual IEnumerator Skillcooldown()
    {
        SkillLock = true;
        if ((Character == 1))
        {
            yield return new WaitForSeconds(10);
        }
        if ((Character == 2))
        {
            yield return new WaitForSeconds(10);
        }
        if ((Character == 3))
        {
            yield return new WaitForSeconds(20);
        }
        if ((Character == 4))
        {
            yield return new WaitForSeconds(24);
        }
        SkillLock = false;
        yield break;
    }
    /// <summary>
    /// Started when a Dissolve surface is within 4 units ahead. It flips the side flags, which
    /// FixedUpdate turns into the new yaw and ray direction. After 5 s it resumes the decision
    /// loop, and Chooseaction rolls ActionNumber afresh before using it.
    /// </summary>
    public virtual IEnumerator ChangeSide()
    {
        if ((LeftSide))
        {
            Right();
        }
        else
        {
            if ((RightSide))
            {
                Left();
            }
        }
        yield return new WaitForSeconds(5);
        ActionNumber++;
        StartCoroutine_Auto(Chooseaction());
        yield break;
    }
    /// <summary>
    /// After this, FixedUpdate faces the copy to -x (yaw -90) and casts its ray left; Left mirrors
    /// this with yaw 90 and +x.
    /// </summary>
    public virtual void Right()
    {
        LeftSide = false;
        RightSide = true;
    }
    public virtual void Left()
    {
        LeftSide = true;
        RightSide = false;
    }
    /// <summary>
    /// Character 1 broadcasts this every physics step once four deaths are counted. Only Character
    /// 1 acts on it, and Deathlock lets it run once, sending Battleover to the trigger after three
    /// seconds.
    /// </summary>
    public virtual IEnumerator AllDead()
    {
        if ((((Character == 1) && !Deathlock)))
        {
            Deathlock = true;
            yield return new WaitForSeconds(3);
            (Bosstrigger as Transform).SendMessage("Battleover");
        }
        yield break;
    }
    public virtual void FixedUpdate()
    {
        audio.volume = MusicVolume;
        // Clears a rolled throw; Chooseaction keeps its own copy of the roll across its pause.
        if ((ActionNumber == 2))
        {
            ActionNumber = 0;
        }
        // Disabled and the death clip are forced again on every step while Dying.
        if (Dying)
        {
            Disabled = true;
            animation.CrossFade(Deathanimation.name, 0.5f);
            animation[Deathanimation.name].speed = DeathAnimSpeed;
        }
        // Only Character 1 runs the ending: the music fades by 0.1 per second, and AllDead goes to
        // all four copies on each step.
        if (((DeadCharacters == 4) && (Character == 1)))
        {
            MusicVolume -= (0.1f * Time.deltaTime);
            gameObject.SendMessage("AllDead");
            (Chip as GameObject).SendMessage("AllDead");
            (Aria as GameObject).SendMessage("AllDead");
            (Huey as GameObject).SendMessage("AllDead");
        }
        if ((!Dying && IsGrounded && !Moving && !DoingSomething))
        {
            animation.CrossFade(IdleAnimation.name, 0.5f);
            animation[IdleAnimation.name].speed = idleanimspeed;
        }
        // Walking on the ground needs the copy to be free, but moving in the air does not, so
        // jumps still drift forward at MoveSpeedAir.
        if ((((Active && Moving) && !Disabled) && !Dying))
        {
            if ((IsGrounded && !DoingSomething))
            {
                rigidbody.MovePosition(rigidbody.position + (transform.forward * MoveSpeed * Time.deltaTime));
                if (!DoingSomething)
                {
                    animation.CrossFade(run.name, 0.3f);
                    animation[run.name].speed = runspeed;
                }
            }
            if (!IsGrounded)
            {
                rigidbody.MovePosition(rigidbody.position + (transform.forward * MoveSpeedAir * Time.deltaTime));
            }
        }
        if ((RightSide && !LeftSide))
        {
            Vector3 angles = transform.eulerAngles;
            angles.y = -90;
            transform.eulerAngles = angles;
            // The ray looks 15 units ahead (the debug ray draws only 10). distanceToPlayer is this
            // ray's hit distance. A player closer than 7 triggers a jump. A "Dissolve" surface
            // closer than 4 turns the copy around.
            if (Physics.Raycast(Joint1.position, (Vector3.left * 15), out hit))
            {
                distanceToPlayer = hit.distance;
                if ((hit.collider.tag == "Player") && !(distanceToPlayer >= 7))
                {
                    StartCoroutine_Auto(Jump());
                }
                if ((hit.collider.tag == "Dissolve") && !(distanceToPlayer >= 4))
                {
                    StartCoroutine_Auto(ChangeSide());
                }
            }
            Debug.DrawRay(Joint1.position, (Vector3.left * 10), Color.red);
        }
        if ((LeftSide && !RightSide))
        {
            Vector3 angles = transform.eulerAngles;
            angles.y = 90;
            transform.eulerAngles = angles;
            // This Raycast overload has no distance limit; the vector's length only sets the
            // direction, so the 7 and 4 checks bound the reactions. For example, a hit at 5 units
            // jumps at a Player but ignores a Dissolve surface.
            if (Physics.Raycast(Joint1.position, (Vector3.right * 15), out hit))
            {
                distanceToPlayer = hit.distance;
                if ((hit.collider.tag == "Player") && !(distanceToPlayer >= 7))
                {
                    StartCoroutine_Auto(Jump());
                }
                if ((hit.collider.tag == "Dissolve") && !(distanceToPlayer >= 4))
                {
                    StartCoroutine_Auto(ChangeSide());
                }
            }
            Debug.DrawRay(Joint1.position, (Vector3.right * 10), Color.red);
        }
        // Ground check from the body's origin, where only a hit on an Untagged collider counts. A
        // hit under 0.3 units means grounded (0.25 yes, 0.3 no). A hit on any other tag, or no
        // hit, leaves IsGrounded as it was.
        if ((Physics.Raycast(transform.position, (Vector3.down * 1), out hit2) && (hit2.collider.tag == "Untagged")))
        {
            if (!(hit2.distance >= 0.300000011920929f))
            {
                IsGrounded = true;
            }
            else
            {
                IsGrounded = false;
            }
        }
        if ((MusicVolRise && (DeadCharacters != 4)))
        {
            MusicVolume += (0.2f * Time.deltaTime);
        }
        // Caps the fade-in at MusicVolumeOrigin; this step has no lower bound for the fade-out.
        if (!(MusicVolume <= MusicVolumeOrigin))
        {
            MusicVolume = MusicVolumeOrigin;
        }
        // Resetting the position on every step keeps a parked copy at WaitPos until EnterBattle
        // sets Active.
        if (!Active)
        {
            this.rigidbody.useGravity = false;
            this.gameObject.transform.position = WaitPos.position;
        }
        else
        {
            this.rigidbody.useGravity = true;
        }
        // hit holds the last forward ray result, so when no ray hits on this step, this is an
        // older distance.
        distanceToPlayer = hit.distance;
    }
    /// <summary>
    /// Called by another copy's handover. A living copy waits 1 or 2 seconds, becomes active and
    /// appears at LPos or RPos with the matching facing. It then shows the teleport effect and
    /// makes an immediate Run or Throw choice. A dying copy passes the turn on at once.
    /// </summary>
    public virtual IEnumerator EnterBattle()
    {
        if (!Dying)
        {
            AttNumber = Random.Range(1, 3);
            yield return new WaitForSeconds(AttNumber);
            Active = true;
            AttNumber = Random.Range(1, 3);
            if ((AttNumber == 1))
            {
                this.gameObject.transform.position = LPos.position;
                Left();
            }
            if ((AttNumber == 2))
            {
                this.gameObject.transform.position = RPos.position;
                Right();
            }
            yield return new WaitForSeconds(0.001f);
            Instantiate(this.TPEffect, this.Joint1.position, Quaternion.identity);
            ChooseactionNOW();
        }
        else
        {
            ChangeCharacterNow();
        }
        yield break;
    }
    /// <summary>
    /// Unless all four are dead, this copy teleports out, goes inactive and picks one of the other
    /// three with a roll of 1 to 3. For example, Character 2 rolling 3 calls Huey. The pick ignores
    /// whether that copy is dead, and a dead copy's EnterBattle hands over again.
    /// </summary>
    public virtual void ChangeCharacterNow()
    {
        if ((DeadCharacters != 4))
        {
            Instantiate(this.TPEffect, this.Joint1.position, Quaternion.identity);
            Active = false;
            AttNumber = Random.Range(1, 4);
            if ((Character == 1))
            {
                if ((AttNumber == 1))
                {
                    (Chip as GameObject).SendMessage("EnterBattle");
                }
                if ((AttNumber == 2))
                {
                    (Aria as GameObject).SendMessage("EnterBattle");
                }
                if ((AttNumber == 3))
                {
                    (Huey as GameObject).SendMessage("EnterBattle");
                }
            }
            else
            {
                if ((Character == 2))
                {
                    if ((AttNumber == 1))
                    {
                        (Matt as GameObject).SendMessage("EnterBattle");
                    }
                    if ((AttNumber == 2))
                    {
                        (Aria as GameObject).SendMessage("EnterBattle");
                    }
                    if ((AttNumber == 3))
                    {
                        (Huey as GameObject).SendMessage("EnterBattle");
                    }
                }
                else
                {
                    if ((Character == 3))
                    {
                        if ((AttNumber == 1))
                        {
                            (Matt as GameObject).SendMessage("EnterBattle");
                        }
                        if ((AttNumber == 2))
                        {
                            (Chip as GameObject).SendMessage("EnterBattle");
                        }
                        if ((AttNumber == 3))
                        {
                            (Huey as GameObject).SendMessage("EnterBattle");
                        }
                    }
                    else
                    {
                        if ((Character == 4))
                        {
                            if ((AttNumber == 1))
                            {
                                (Matt as GameObject).SendMessage("EnterBattle");
                            }
                            if ((AttNumber == 2))
                            {
                                (Chip as GameObject).SendMessage("EnterBattle");
                            }
                            if ((AttNumber == 3))
                            {
                                (Aria as GameObject).SendMessage("EnterBattle");
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Zeroing the counter ends a running WaitForSecondsOrTap at its next check.
    /// </summary>
    public virtual void tappedWaitForSecondsOrTap()
    {
        WaitCountdown = 0f;
    }
    /// <summary>
    /// Counts the given seconds down by frame time, one frame per pass; the wait ends early if the
    /// counter is zeroed.
    /// </summary>
    public virtual IEnumerator WaitForSecondsOrTap(float seconds)
    {
        WaitCountdown = seconds;
        while ((WaitCountdown > 0f))
        {
            WaitCountdown -= Time.deltaTime;
            yield return null;
        }
        yield break;
    }
}
