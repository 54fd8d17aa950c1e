/*
 * Sets the rigidbody's starting velocity to SideSpeed on X and UpSpeed on Y, with SideSpeed
 * optionally drawn between the two random bounds.
 */
using UnityEngine;

public class ThrowUpwards : MonoBehaviour
{

	public float UpSpeed = 2;
	public float SideSpeed = 0;
	
	public bool RandomizeSideSpeed = false;
	public float SideSpeedRandMin;
	public float SideSpeedRandMax;
	
	void Start ()
	{
		if(RandomizeSideSpeed)
			SideSpeed = Random.Range(SideSpeedRandMin,SideSpeedRandMax);
		
		rigidbody.velocity = new Vector3(SideSpeed,UpSpeed,0);
	}
	
	
	void Update ()
	{
	
	}
}
