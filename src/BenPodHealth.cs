/*
 * Tracks a boss's hit points and drives its damage, difficulty and death by sending messages to
 * its own object and to linked transforms. A Player or InvisiblePlayer trigger starts Hit, which
 * costs one Health and holds Damagelock for two seconds. Update checks Health every frame to pick
 * a difficulty message and starts Die at zero. Hit, SemiHit and Invincible share Damagelock, and
 * the LockCalls counter lets only the most recent of them clear it. Die ends by setting DeadEnemy,
 * which the next Update turns into destroying the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BenPodHealth : MonoBehaviour
{
    public string BossName;

    public bool Shield;

    public bool Battlestarted;

    public Transform Bosscam;

    public bool Damagelock;

    public bool Deathlock;

    public bool DeadEnemy;

    public Transform Mainenemy;

    public bool STUCK;

    public Transform Damagearea;

    public Transform Block;

    public Transform Block2;

    public AnimationClip IdleAnimation;

    public float idleanimspeed;

    public AnimationClip Damageanimation;

    public float DamageAnimSpeed;

    public float Damagedelay;

    public AnimationClip Deathanimation;

    public float DeathAnimSpeed;

    public float Destroydelay;

    public float Health;

    /// <summary>
    /// Counts lock requests, and each coroutine clears Damagelock only if the count still matches
    /// the value it took; for example, Hit takes 4, Invincible raises it to 5 during the wait, and
    /// Hit then leaves the lock set.
    /// </summary>
    private int LockCalls;

    public virtual IEnumerator Hit()
    {
        if (!Damagelock)
        {
            Damagelock = true;
            int call = ++LockCalls;
            // The damage area stays off through the two-second wait and is turned back on only if
            // Die has not started meanwhile.
            Damagearea.SendMessage("Disable", 1);
            Health -= 1f;
            animation.CrossFade(Damageanimation.name, 0.2f);
            animation[Damageanimation.name].speed = DamageAnimSpeed;
            gameObject.SendMessage("DisableAI", 1);
            StartCoroutine(Idle_damage());
            yield return new WaitForSeconds(2);
            if (!Deathlock)
                Damagearea.SendMessage("Activate", 1);
            gameObject.SendMessage("Chooseaction", 1);
            // A lock that Invincible or SemiHit set while the hit was running is left to them.
            if (call == LockCalls)
                Damagelock = false;
        }
    }

    /// <summary>
    /// Locks damage for five seconds without costing Health, and afterwards neither reactivates the
    /// damage area nor sends Chooseaction.
    /// </summary>
    public virtual IEnumerator SemiHit()
    {
        Damagearea.SendMessage("Disable", 1);
        gameObject.SendMessage("DisableAI", 1);
        Damagelock = true;
        int call = ++LockCalls;
        yield return new WaitForSeconds(5);
        if (call == LockCalls)
            Damagelock = false;
    }

    public virtual void Update()
    {
        if (DeadEnemy)
            UnityEngine.Object.Destroy(gameObject);
        // Only Hit changes Health here, always by 1, so from the default 6 these equality tests
        // meet 3, 2, 1 and 0 in turn; from 6 to 4 no message is sent, and each message repeats
        // every frame while its value holds.
        if (Health == 3)
            gameObject.SendMessage("Easydiff", 1);
        if (Health == 2)
            gameObject.SendMessage("Mediumdiff", 1);
        if (Health == 1)
            gameObject.SendMessage("Harddiff", 1);
        // Die is started again every frame at zero, but after the first run Deathlock makes each
        // later run return at once.
        if (Health == 0)
            StartCoroutine(Die());
    }

    public virtual void Battlestart()
    {
        Battlestarted = true;
    }

    public virtual void Stuck()
    {
        STUCK = true;
    }

    public virtual void Unstuck()
    {
        STUCK = false;
        gameObject.SendMessage("HurtReady", 1);
    }

    public virtual void Unstuck2()
    {
        STUCK = false;
        gameObject.SendMessage("UnHurtReady", 1);
    }

    public virtual IEnumerator Idle_damage()
    {
        // Deathlock is checked only before the wait, so a death during Damagedelay still gets the
        // idle crossfade and CannonFire.
        if (!Deathlock)
        {
            yield return new WaitForSeconds(Damagedelay);
            animation.CrossFade(IdleAnimation.name, 0.3f);
            animation[IdleAnimation.name].speed = idleanimspeed;
            gameObject.SendMessage("CannonFire", 1);
        }
    }

    public virtual IEnumerator Die()
    {
        if (!Deathlock)
        {
            Deathlock = true;
            collider.enabled = false;
            Block.SendMessage("Disable", 1);
            Block2.SendMessage("Open", 1);
            Damagearea.SendMessage("Disable", 1);
            gameObject.SendMessage("DisableAI", 1);
            gameObject.SendMessage("Dyinghere", 1);
            animation.CrossFade(Deathanimation.name, 0.5f);
            animation[Deathanimation.name].speed = DeathAnimSpeed;
            yield return new WaitForSeconds(Destroydelay);
            // The next Update sees this and destroys the object, which also ends the GUI bar.
            DeadEnemy = true;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Hit returns at once while Damagelock is set, but Bounce and EarnDatHealScore are still
        // sent on every such touch.
        if (other.tag == "Player" || other.tag == "InvisiblePlayer")
        {
            StartCoroutine(Hit());
            other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Shares Damagelock with Hit and SemiHit; one of them still running leaves the lock to UnInvincible.
    /// </summary>
    public virtual void Invincible()
    {
        Damagelock = true;
        LockCalls++;
    }

    public virtual void UnInvincible()
    {
        // Clears the lock outright, whatever Hit or SemiHit is still waiting.
        Damagelock = false;
    }

    public virtual void Disableallcolliders()
    {
        collider.enabled = false;
        Damagearea.SendMessage("Disable", 1);
        Block.SendMessage("Disable", 1);
    }

    public virtual void Enableallcolliders()
    {
        collider.enabled = true;
        Damagearea.SendMessage("Activate", 1);
        Block.SendMessage("Activate", 1);
    }

    public virtual void Disable()
    {
        collider.enabled = false;
    }

    public virtual void Activate()
    {
        collider.enabled = true;
    }

    public virtual void OnGUI()
    {
        GUIStyle val = new GUIStyle((GUIStyle) "label");
        val.fontSize = 30;
        if (!DeadEnemy && Battlestarted)
        {
            Rect val2 = new Rect(880f, 30f, 300f, 300f);
            GUI.Label(val2, BossName, val);
            GUI.backgroundColor = Color.red;
            Rect val3 = new Rect(880f, 70f, 250f, 300f);
            // With value 0 and size Health, the thumb's length shows Health on a 0 to 3 scale.
            GUI.HorizontalScrollbar(val3, 0f, Health, 0f, 3f);
            GUI.backgroundColor = Color.yellow;
        }
    }

    /// <summary>
    /// These are defaults for a new component; values saved on the object replace them when it
    /// loads.
    /// </summary>
    public BenPodHealth()
    {
        BossName = "Boss";
        Shield = true;
        idleanimspeed = 1f;
        DamageAnimSpeed = 1f;
        Damagedelay = 1f;
        DeathAnimSpeed = 1f;
        Destroydelay = 1f;
        Health = 6f;
    }
}
