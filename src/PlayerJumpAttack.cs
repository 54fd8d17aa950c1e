/*
 * Relays bounce, heal, score and timed-power messages received by this object to the Player
 * transform, passing 1 as the argument each time.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerJumpAttack : MonoBehaviour
{
    public PlayerJumpAttack()
    {
    }

    public virtual void Bounce()
    {
        // SendMessage with an argument and no options requires a receiver, so Unity logs an error
        // if nothing on Player handles the name.
        Player.SendMessage("Bounce", 1);
    }

    public virtual void SuperBounce()
    {
        Player.SendMessage("SuperBounce", 1);
    }

    public virtual void HyperBounce()
    {
        Player.SendMessage("HyperBounce", 1);
    }

    /// <summary>
    /// The soft variants reach Player under their own names, not as Bounce.
    /// </summary>
    public virtual void softBounce()
    {
        Player.SendMessage("softBounce", 1);
    }

    public virtual void softSuperBounce()
    {
        Player.SendMessage("softSuperBounce", 1);
    }

    public virtual void softHyperBounce()
    {
        Player.SendMessage("softHyperBounce", 1);
    }

    public virtual void EarnDatHealScore()
    {
        Player.SendMessage("EarnDatHealScore", 1);
    }

    public virtual void ExtraLife()
    {
        Player.SendMessage("ExtraLife", 1);
    }

    public virtual void IsMegaTimed()
    {
        Player.SendMessage("IsMegaTimed", 1);
    }

    public virtual void IsInvincibleTimed()
    {
        Player.SendMessage("IsInvincibleTimed", 1);
    }

    public virtual void Goodheal()
    {
        Player.SendMessage("Goodheal", 1);
    }

    public virtual void Decentheal()
    {
        Player.SendMessage("Decentheal", 1);
    }

    public virtual void RemoveDamage()
    {
        Player.SendMessage("RemoveDamage", 1);
    }

    /// <summary>
    /// Must be assigned, as every relay dereferences it.
    /// </summary>
    public Transform Player;

    public virtual void Main()
    {
    }
}
