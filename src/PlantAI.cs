/*
 * Runs a plant enemy's bite when a collider tagged Player enters its trigger. Attacklock stops
 * further entries from starting a second sequence. The vulnerable area turns off and the attack
 * animation starts. The damage area is live from 0.5 to 1.2 seconds, vulnerability returns at 2.3
 * seconds and the lock clears at 5.3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlantAI : MonoBehaviour
{
    public Transform Enemy;

    public Transform NewDamagearea;
    public Transform Vulnerablearea;

    public bool Attacklock;
    public bool Disabled;

	public virtual void Update()
	{
	}

	public virtual void Disablefunction()
	{
		Disabled = true;
	}
	
	public virtual void Enablefunction()
	{
		Disabled = false;
	}

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // Disabled is checked only here, so disabling the plant mid-sequence does not end the
        // sequence.
        if (other.tag == "Player" && !Attacklock && !Disabled)
        {
            Attacklock = true;

            Vulnerablearea.SendMessage("Disable", 1);

            Enemy.SendMessage("Attackanim", 1);

            yield return new WaitForSeconds(0.5f);

            NewDamagearea.SendMessage("Activate", 1);

            yield return new WaitForSeconds(0.7f);

            Enemy.SendMessage("Idle", 1);

            NewDamagearea.SendMessage("Disable", 1);

            yield return new WaitForSeconds(1.1f);

            Vulnerablearea.SendMessage("Activate", 1);

            yield return new WaitForSeconds(3);

            Attacklock = false;
        }
    }
}
