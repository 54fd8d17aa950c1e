/*
 * Moves a rigidbody up and down along its local up axis, step by step in FixedUpdate. Each physics
 * step spent moving starts a Move or Move2 timer. When Turning is true, the timer reverses the
 * direction after turnSpeed seconds. While both flags are false, nothing moves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UpandDown : MonoBehaviour
{
	public bool Turning;
	public float turnSpeed;
	public float speed;
	public bool movingup;
	public bool movingdown;
	public UpandDown()
	{
		this.Turning = true;
		this.turnSpeed = 3;
		this.speed = 1;
	}
	
	public virtual void Start()
	{
		return;
	}
	
	public virtual IEnumerator Move()
	{
		if (this.Turning)
		{
			 yield return new WaitForSeconds(this.turnSpeed);
			this.movingup = false;
			this.movingdown = true;
		}
	}
	
	public virtual IEnumerator Move2()
	{
		if (this.Turning)
		{
			 yield return new WaitForSeconds(this.turnSpeed);
			this.movingup = true;
			this.movingdown = false;
		}
	}
	
	public virtual void FixedUpdate()
	{
		if (this.movingup && !this.movingdown)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the body travels speed
			// units per second.
			this.rigidbody.MovePosition(this.rigidbody.position + (this.transform.up * (this.speed * Time.deltaTime)));
			this.StartCoroutine(this.Move());
		}
		if (!this.movingup && this.movingdown)
		{
			this.rigidbody.MovePosition(this.rigidbody.position - (this.transform.up * (this.speed * Time.deltaTime)));
			this.StartCoroutine(this.Move2());
		}
		return;
	}
}
