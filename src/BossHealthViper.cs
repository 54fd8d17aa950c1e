/*
 * Runs a shielded boss fight in which three touches wear down the shield before a touch can cost
 * Health, and the shield comes back at set Health values. OnTriggerEnter is itself a coroutine
 * that applies one shielded or unshielded hit, holds Damagelock for five seconds and pauses the AI
 * for the first two. Update maps Health to a difficulty message, raises or drops Shield from
 * Shieldhealth, and starts Die at zero. Die ends by setting DeadEnemy, which hides the GUI.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BossHealthViper : MonoBehaviour
{
    public string BossName;

    public bool Shield;

    public bool Battlestarted;

    public bool Damagelock;

    public bool Deathlock;

    public bool DeadEnemy;

    public Transform Mainenemy;

    public Transform Damagearea;

    public Transform Block;

    public Transform Block2;

    public AnimationClip Idleanimation;

    public float IdleAnimSpeed;

    public AnimationClip ShieldedDamageanimation;

    public float ShieldedDamageAnimSpeed;

    public AnimationClip Damageanimation;

    public float DamageAnimSpeed;

    public float Damagedelay;

    public AnimationClip Deathanimation;

    public float DeathAnimSpeed;

    public float Destroydelay;

    public float Health;

    public float Shieldhealth;

    /// <summary>
    /// These are defaults for a new component; values saved in the editor replace them when it
    /// loads.
    /// </summary>
    public BossHealthViper()
    {
        BossName = "Boss";
        Shield = true;
        IdleAnimSpeed = 1f;
        ShieldedDamageAnimSpeed = 1f;
        DamageAnimSpeed = 1f;
        Damagedelay = 1f;
        DeathAnimSpeed = 1f;
        Destroydelay = 1f;
        Health = 6f;
        Shieldhealth = 3f;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // Touches from other tags are ignored.
        if (other.tag == "Player")
        {
            // Each shielded touch lowers Shieldhealth; Update drops the shield once it is below 1.
            if (Shield && !Damagelock)
            {
                StartCoroutine(Idle_damage());
                other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
                animation.CrossFade(ShieldedDamageanimation.name, 0.5f);
                animation[ShieldedDamageanimation.name].speed = ShieldedDamageAnimSpeed;
                Shieldhealth -= 1f;
                gameObject.SendMessage("DisableAI", 1);
                Damagelock = true;
                // The AI is paused for two seconds and the lock holds for three more, so the boss
                // acts again before it can be hurt again.
                yield return new WaitForSeconds(2);
                gameObject.SendMessage("EnableAI", 1);
                gameObject.SendMessage("Chooseaction", 1);
                yield return new WaitForSeconds(3);
                Damagelock = false;
            }

            if (!Shield && !Damagelock)
            {
                StartCoroutine(Idle_damage());
                other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
                animation.CrossFade(Damageanimation.name, 0.5f);
                animation[Damageanimation.name].speed = DamageAnimSpeed;
                Health -= 1f;
                gameObject.SendMessage("DisableAI", 1);
                Damagelock = true;
                // From the defaults: three shielded touches, then Health goes 6 to 5 and 5 to 4
                // with a refill; three shielded touches, then 4 to 3 and 3 to 2 with a refill;
                // three shielded touches, then 2 to 1 with a refill; three shielded touches, then
                // 1 to 0, and Update starts Die.
                if (Health == 4f)
                    Shieldhealth = 3f;
                if (Health == 2f)
                    Shieldhealth = 3f;
                if (Health == 1f)
                    Shieldhealth = 3f;
                yield return new WaitForSeconds(2);
                gameObject.SendMessage("EnableAI", 1);
                gameObject.SendMessage("Chooseaction", 1);
                yield return new WaitForSeconds(3);
                Damagelock = false;
            }

            // This runs only after the waits above, so it follows every Player touch, locked or
            // not, and comes five seconds late after a hit.
            Debug.Log("Not the face! Agh!");
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Update()
    {
        // Health above 4 sends Easydiff, strictly between 2 and 4 Mediumdiff, and below 2
        // Harddiff; at exactly 4 or 2 none is sent, and the chosen message repeats every frame.
        if (!(Health <= 4f))
            gameObject.SendMessage("Easydiff", 1);
        if (!(Health <= 2f) && !(Health >= 4f))
            gameObject.SendMessage("Mediumdiff", 1);
        if (!(Health >= 2f))
            gameObject.SendMessage("Harddiff", 1);
        // The Deathlock test keeps Update from starting a new Die coroutine each frame at zero.
        if (Health == 0f && !Deathlock)
            StartCoroutine(Die());
        // Below 1 the shield is down; the refill to 3 at Health 4, 2 and 1 raises it again.
        if (!(Shieldhealth >= 1f))
            Shield = false;
        if (!(Shieldhealth <= 0f))
            Shield = true;
    }

    public virtual void Battlestart()
    {
        Battlestarted = true;
        // Block2 is locked when the battle starts, and Die opens it again.
        Block2.SendMessage("Lock", 1);
    }

    public virtual IEnumerator Idle_damage()
    {
        // Deathlock is checked only before the wait, so a death during Damagedelay still gets the
        // idle crossfade.
        if (!Deathlock)
        {
            yield return new WaitForSeconds(Damagedelay);
            animation.CrossFade(Idleanimation.name, 0.5f);
            animation[Idleanimation.name].speed = IdleAnimSpeed;
        }
    }

    public virtual IEnumerator Die()
    {
        if (!Deathlock)
        {
            collider.enabled = false;
            Block.SendMessage("Disable", 1);
            Block2.SendMessage("Open", 1);
            Deathlock = true;
            Damagearea.SendMessage("Disable", 1);
            gameObject.SendMessage("DisableAI", 1);
            gameObject.SendMessage("Dyinghere", 1);
            animation.CrossFade(Deathanimation.name, 0.5f);
            animation[Deathanimation.name].speed = DeathAnimSpeed;
            yield return new WaitForSeconds(Destroydelay);
            // Here this only hides the GUI, since nothing in this class destroys the object when
            // it is set.
            DeadEnemy = true;
            // Open goes to Block2 both when dying begins and again after Destroydelay.
            Block2.SendMessage("Open", 1);
        }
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
            // Thumb size is Health on a 0 to 6 scale, and the bar below shows Shieldhealth the
            // same way on a 0 to 2 scale.
            GUI.HorizontalScrollbar(val3, 0f, Health, 0f, 6f);
            GUI.backgroundColor = Color.yellow;
            Rect val4 = new Rect(880f, 90f, 200f, 300f);
            GUI.HorizontalScrollbar(val4, 0f, Shieldhealth, 0f, 2f);
        }
    }
}
