/*
 * Damages the Player whenever any collider enters this trigger, and removes the enemy's game
 * object once DeadEnemy is set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FireEnemy : UnityEngine.MonoBehaviour
{
    public int maximumenemyhitpoints;
    public int enemyhitpoints;
    public bool DeadEnemy;
    public Transform Score;
    public Transform Player;

    public FireEnemy()
    {
        maximumenemyhitpoints = 2;
        enemyhitpoints = 2;
    }

    public virtual void HealEnemy()
    {
        enemyhitpoints = 2;
    }

    public virtual void Killenemy()
    {
        enemyhitpoints = 0;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Nothing checks which collider entered, so any trigger contact deals one point to the
        // Player.
        Player.SendMessage("ApplyDamage", 1);
        Debug.Log("Touch me again. I promise I will heal you.");
    }

    public virtual void Update()
    {
        if (DeadEnemy)
            Destroy(gameObject);
    }

    public virtual void Main()
    {
        // Lowers hit points by one; nothing here checks for zero or sets DeadEnemy.
        enemyhitpoints--;
    }
}
