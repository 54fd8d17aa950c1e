/*
 * Slides this object toward Pos1 at speed units per second only during the 3 seconds after Move
 * sets MovetoPos1, with Update doing the per-frame stepping.
 */
using UnityEngine;
using System.Collections;

public class GolemSceneSpanner : MonoBehaviour
{
	public Transform Pos1;
	public float speed = 1;
	public bool MovetoPos1 = false;
	public virtual IEnumerator Move()
	{
		MovetoPos1 = true;
		yield return new WaitForSeconds(3);
		MovetoPos1 = false;
	}
	
	public virtual void Update()
	{
		if (MovetoPos1)
		{
			transform.position = Vector3.MoveTowards(transform.position, Pos1.position, speed * Time.deltaTime);
		}
	}
}
