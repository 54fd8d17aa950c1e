/*
 * Tilts its object about Z. TiltL and TiltR set flags and NoTiltL and NoTiltR clear them, through
 * messages. Each frame Update uses the flags to change a Rotation angle at RotateSpeed degrees per
 * second, clamps it to the limits and writes it as the Z euler angle.
 */
using UnityEngine;

public class TiltablePlatform : MonoBehaviour {
	
	//use this script to tilt any obect by some strange phisical rotating thing
	
	private bool TiltingLeft =false;
	private bool TiltingRight =false;
	
	
	private float Rotation = 0;
	
	public bool ResetWhenNoForce = true;
	public float RotateSpeed;
	
	public float RotateLimitMax;
	public float RotateLimitMin;
	
	
	public void Start () {
	
	}
	
	
	
	public void TiltL(){
		TiltingLeft =true;
		
	}
	
	public void TiltR(){
		TiltingRight =true;
		
	}
	
	public void NoTiltL(){
		TiltingLeft =false;	
	}
	public void NoTiltR(){
		TiltingRight =false;	
	}
	
	
	public void Update () {

	if(TiltingLeft && TiltingRight == false)
	{
		Rotation += RotateSpeed * Time.deltaTime;
			
	}
	else if(TiltingLeft == false && TiltingRight)
	{
		Rotation -= RotateSpeed * Time.deltaTime;
	}
	else if(TiltingLeft && TiltingRight)
	{
		// With both flags set, or with neither flag and ResetWhenNoForce, the angle moves back
		// toward zero; RotateSpeed 30 at deltaTime 0.02 steps 0.6 degrees per frame.
		if(Rotation > 0)
			Rotation -= RotateSpeed * Time.deltaTime;	
		
		if(Rotation < 0)
			Rotation += RotateSpeed * Time.deltaTime;	
	}
	else if(TiltingLeft == false && TiltingRight == false  && ResetWhenNoForce)
	{
		if(Rotation > 0)
			Rotation -= RotateSpeed * Time.deltaTime;	
		
		if(Rotation < 0)
			Rotation += RotateSpeed * Time.deltaTime;		
	}
	
	if(Rotation >= RotateLimitMax)
		Rotation = RotateLimitMax;
	
	if(Rotation <= RotateLimitMin)
		Rotation = RotateLimitMin;
		
		// Only Z is replaced, so X and Y keep their values.
		Vector3 angles = transform.eulerAngles;
		angles.z = Rotation;
		transform.eulerAngles = angles;
	
	}
}
