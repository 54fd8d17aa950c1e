/*
 * Reports what touches the area above the player and relays messages to Player. Contact with
 * anything outside the excluded tags becomes IsHittingRoof or IsNotHittingRoof, and a
 * CrushingObject also triggers CrushCheck. The other methods forward messages of the same name
 * with argument 1, including the roof-climb names RoofClimbArea sends to a TOPAREA collider.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerTopArea : MonoBehaviour
{
    public PlayerTopArea()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerStay(Collider other)
    {
        // Untagged objects pass this filter, and so does CrushingObject, which sends both
        // IsHittingRoof and CrushCheck on each physics step it stays.
        if (other.tag != "Player" && other.tag != "Enemy" && other.tag != "Trigger" && other.tag != "Projectile" && other.tag != "HealItem" && other.tag != "Fire" && other.tag != "Water" && other.tag != "Rope")
        {
            Player.SendMessage("IsHittingRoof");
        }

        if (other.tag == "CrushingObject")
        {
            Player.SendMessage("CrushCheck");
        }

    }

    public virtual void OnTriggerExit(Collider other)
    {
        // No count of touching objects is kept: the first qualifying exit sends IsNotHittingRoof
        // even if another roof object is still inside, and the next OnTriggerStay sends
        // IsHittingRoof again.
        if (other.tag != "Player" && other.tag != "Enemy" && other.tag != "Trigger" && other.tag != "Projectile" && other.tag != "HealItem" && other.tag != "Fire" && other.tag != "Water" && other.tag != "Rope")
        {
            Player.SendMessage("IsNotHittingRoof");
        }

    }

    public virtual void Bounce()
    {
        Player.SendMessage("Bounce", 1);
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

    public virtual void ClimbingRoofInit()
    {
        Player.SendMessage("ClimbingRoofInit", 1);
    }

    public virtual void ClimbingRoof()
    {
        Player.SendMessage("ClimbingRoof", 1);
    }

    public virtual void NotClimbingRoof()
    {
        Player.SendMessage("NotClimbingRoof", 1);
    }

    public Transform Player;

    public virtual void Main()
    {
    }
}
