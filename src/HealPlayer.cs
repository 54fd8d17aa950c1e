/*
 * Pickup that applies one or more effects to a player or an invisible player on contact and then
 * removes itself. Each enabled flag sends its own effect message plus EarnDatHealScore, so the
 * receiving player decides what each effect does.
 */
using System;
using UnityEngine;

[Serializable]
public class HealPlayer : MonoBehaviour
{
    public bool Mega;

    public bool Mini;

    public bool Invincibility;

    public bool ExtraLife;

    public bool Maxheal;

    public bool Goodheal;

    public bool Decentheal;

    /// <summary>
    /// The checks are independent, not else-if. Because &amp;&amp; binds tighter than ||, each
    /// reads as flag and (Player or InvisiblePlayer). With both Mega and ExtraLife set, one touch
    /// sends IsMegaTimed, EarnDatHealScore, ExtraLife and EarnDatHealScore again. Destroy only
    /// takes effect after this call, so every matching block still runs.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (
            Mega
            && other.tag == "Player"
            || Mega
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("IsMegaTimed", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            // An object with another tag, or a pickup with no flag set, causes no effect and
            // leaves the pickup in place.
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            Mini
            && other.tag == "Player"
            || Mini
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("IsMiniTimed", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            Invincibility
            && other.tag == "Player"
            || Invincibility
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("IsInvincibleTimed", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            ExtraLife
            && other.tag == "Player"
            || ExtraLife
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("ExtraLife", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            Maxheal
            && other.tag == "Player"
            || Maxheal
            && other.tag == "InvisiblePlayer"
        )
        {
            // The message for Maxheal is RemoveDamage, unlike Goodheal and Decentheal, whose
            // messages share their flag names.
            other.gameObject.SendMessage("RemoveDamage", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            Goodheal
            && other.tag == "Player"
            || Goodheal
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("Goodheal", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (
            Decentheal
            && other.tag == "Player"
            || Decentheal
            && other.tag == "InvisiblePlayer"
        )
        {
            other.gameObject.SendMessage("Decentheal", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
