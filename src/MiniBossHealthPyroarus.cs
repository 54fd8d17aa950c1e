/*
 * Tracks a mini boss's health and shield, plays its damage, idle and death clips, and drives
 * components on the same object through SendMessage. Hits arrive through Hit or SemiHit, and
 * Damagelock drops overlapping hits until it clears. Update checks Health each frame: it starts
 * Die at zero and sends difficulty messages as health falls. Die sets Deathlock, and after
 * Destroydelay the DeadEnemy flag makes the next Update destroy the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MiniBossHealthPyroarus : MonoBehaviour {
    public bool Hard;
    public string BossName = "Boss";
    public bool Shield = true;
    public bool Battlestarted;
    public bool Damagelock;
    public bool Deathlock;
    public bool DeadEnemy;
    public Transform Mainenemy;
    public Transform Damagearea;
    public Transform Block;
    public Transform Block2;
    public AnimationClip Idleanimation;
    public float IdleAnimSpeed = 1f;
    public AnimationClip Damageanimation;
    public float DamageAnimSpeed = 1f;
    public AnimationClip Damageanimation2;
    public float DamageAnimSpeed2 = 1f;
    public float Damagedelay = 1f;
    public AnimationClip Deathanimation;
    public float DeathAnimSpeed = 1f;
    public float Destroydelay = 1f;
    public float MaxHealth = 10f;
    public float Health = 10f;
    public float Shieldhealth = 3f;

    /// <summary>
    /// DontRequireReceiver means a touching object without these methods raises no error.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other) {
        if (other.tag == "Player" || other.tag == "InvisiblePlayer") {
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Above 1 health this holds Damagelock for 8 seconds, with AI off for the first 6. At 1 health
    /// it takes the last point and leaves the lock set, so Update then sees Health 0 and starts
    /// Die.
    /// </summary>
    public virtual IEnumerator SemiHit() {
        if (!Damagelock) {
            if (Health > 1) {
                Damagelock = true;
                animation.CrossFade(((UnityEngine.Object)Damageanimation).name, 0.5f);
                animation[((UnityEngine.Object)Damageanimation).name].speed = DamageAnimSpeed;
                Health--;
                gameObject.SendMessage("DisableAI", 1);
                gameObject.SendMessage("SideSwitchHurt", 1);
                yield return new WaitForSeconds(6f);
                gameObject.SendMessage("EnableAI", 1);
                yield return new WaitForSeconds(2f);
                Damagelock = false;
            } else {
                Damagelock = true;
                Health--;
            }
        }
    }

    /// <summary>
    /// Holds Damagelock for 3 seconds, with AI off for the first one. Idle_damage runs alongside
    /// and switches back to the idle clip after Damagedelay.
    /// </summary>
    public virtual IEnumerator Hit() {
        if (!Damagelock) {
            Damagelock = true;
            StartCoroutine(Idle_damage());
            animation.CrossFade(((UnityEngine.Object)Damageanimation2).name, 0.5f);
            animation[((UnityEngine.Object)Damageanimation2).name].speed = DamageAnimSpeed2;
            Health--;
            gameObject.SendMessage("DisableAI", 1);
            yield return new WaitForSeconds(1f);
            gameObject.SendMessage("EnableAI", 1);
            yield return new WaitForSeconds(2f);
            Damagelock = false;
        }
    }

    /// <summary>
    /// Overwrites any Health value set in the inspector.
    /// </summary>
    public virtual void Start() {
        Health = MaxHealth;
    }

    public virtual void Update() {
        if (DeadEnemy) {
            UnityEngine.Object.Destroy(gameObject);
        }
        // Deathlock keeps later frames from starting Die again.
        if (Health == 0 && !Deathlock) {
            StartCoroutine(Die());
        }
        // Sent every frame while below the threshold. With Hard false, Health 4 sends HardDif, and
        // Health 2 sends both HardDif and VeryHardDif. With Hard true, any value under 5 sends
        // VeryHardDif.
        if (Health < 5) {
            if (!Hard) {
                gameObject.SendMessage("HardDif", 1);
            } else {
                gameObject.SendMessage("VeryHardDif", 1);
            }
        }
        if (Health < 3 && !Hard) {
            gameObject.SendMessage("VeryHardDif", 1);
        }
        // At 0 the shield goes off, and any positive Shieldhealth turns it back on.
        if (Shieldhealth < 1) {
            Shield = false;
        }
        if (Shieldhealth > 0) {
            Shield = true;
        }
    }

    /// <summary>
    /// Also makes OnGUI start drawing the name and health bar.
    /// </summary>
    public virtual void Battlestart() {
        Battlestarted = true;
        Block2.SendMessage("Lock", 1);
    }

    /// <summary>
    /// Does nothing if Deathlock is already set when this starts.
    /// </summary>
    public virtual IEnumerator Idle_damage() {
        if (!Deathlock) {
            yield return new WaitForSeconds(Damagedelay);
            animation.CrossFade(((UnityEngine.Object)Idleanimation).name, 0.5f);
            animation[((UnityEngine.Object)Idleanimation).name].speed = IdleAnimSpeed;
        }
    }

    public virtual IEnumerator Die() {
        if (!Deathlock) {
            Block2.SendMessage("Open", 1);
            Deathlock = true;
            Damagearea.SendMessage("Disable", 1);
            gameObject.SendMessage("DisableAI", 1);
            gameObject.SendMessage("Dyinghere", 1);
            animation.CrossFade(((UnityEngine.Object)Deathanimation).name, 0.5f);
            animation[((UnityEngine.Object)Deathanimation).name].speed = DeathAnimSpeed;
            yield return new WaitForSeconds(Destroydelay);
            DeadEnemy = true;
            Block2.SendMessage("Open", 1);
        }
    }

    public virtual void Disableallcolliders() {
        collider.enabled = false;
        Damagearea.SendMessage("Disable", 1);
        Block.SendMessage("Disable", 1);
    }

    public virtual void Enableallcolliders() {
        collider.enabled = true;
        Damagearea.SendMessage("Activate", 1);
        Block.SendMessage("Activate", 1);
    }

    public virtual void Disable() {
        collider.enabled = false;
    }

    public virtual void Activate() {
        collider.enabled = true;
    }

    /// <summary>
    /// The scrollbar acts as a health bar, showing Health on a 0 to MaxHealth scale at a fixed
    /// screen position.
    /// </summary>
    public virtual void OnGUI() {
        GUIStyle guiStyle = new GUIStyle((GUIStyle)"label");
        guiStyle.fontSize = 30;
        if (!DeadEnemy && Battlestarted) {
            GUI.Label(new Rect(880f, 30f, 300f, 300f), BossName, guiStyle);
            GUI.backgroundColor = Color.red;
            GUI.HorizontalScrollbar(new Rect(880f, 70f, 250f, 300f), 0f, Health, 0f, MaxHealth);
        }
    }

    public virtual void Main() {
    }
}
