/*
 * A trigger collider that sends ApplyDamage and LoseDatScore to players entering it and passes
 * projectile hits to Enemy; Activate and Disable switch the collider, and Disableatstart turns it
 * off in Start.
 */
using UnityEngine;

[System.Serializable]
public class DamagePlayer : MonoBehaviour
{

  public Transform Enemy;

	public bool Disableatstart;
	public bool ProjectileInstantKill;

    public virtual void Start()
    {
        if(Disableatstart)collider.enabled = false;
    }

	public virtual void OnTriggerEnter(Collider other)
	{

		if(other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			other.gameObject.SendMessage("ApplyDamage",1,SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("LoseDatScore",1,SendMessageOptions.DontRequireReceiver);
		}
		
		if(other.tag == "Projectile")	 
		{
			Hit();
			// Unlike the other messages here, Die requires a receiver on Enemy.
			if(ProjectileInstantKill)Enemy.SendMessage("Die",1);	
		}
	}

	public virtual void Hit()
    {
      Enemy.SendMessage("Hit",1,SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Disable()
    {
      collider.enabled = false;
    }

    public virtual void Activate()
    {
        collider.enabled = true;
    }

	public virtual void Update () {}
	public virtual void Main(){}
}
