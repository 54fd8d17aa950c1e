/*
 * When a collider tagged "Player" enters this trigger, the linked enemy gets SemiHit and the
 * player gets Bounce and score messages. Disable and Activate turn the trigger off and on.
 */
using UnityEngine;

[System.Serializable]
public class KillEnemy2 : MonoBehaviour
{
    public Transform Mainenemy;
	public int Health = 1;
	
	public virtual void OnTriggerEnter(Collider other)
	{
        if (other.tag == "Player")
        {
            // Sent without SendMessageOptions, so Mainenemy needs a SemiHit receiver or Unity logs
            // an error.
            Mainenemy.SendMessage("SemiHit", 1);
            other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
        }
	}
	
	public virtual void Disable()
	{
		 collider.enabled = false;
	}
	
	public virtual void Activate()
	{
		 collider.enabled = true;
	}
}
