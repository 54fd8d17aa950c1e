/*
 * Trigger that sends Kill to objects tagged "Player" or "InvisiblePlayer", and to "Enemy"-tagged
 * objects only when HurtEnemies is set.
 */
using UnityEngine;

[System.Serializable]
public class Killzone : MonoBehaviour
{
	
	public bool HurtEnemies;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		other.gameObject.SendMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
		
		if (other.tag == "Enemy" && HurtEnemies)
        other.gameObject.SendMessage("Kill", 1, SendMessageOptions.DontRequireReceiver);
	}
}
