using UnityEngine;
using System.Collections;

/// <summary>
/// Turns the object about Y in steps until it reaches a target yaw, started through Turnpos or
/// Turnneg.
/// </summary>
[System.Serializable]
public class Turncharacter : MonoBehaviour
 {
	public float turnSpeed;
 	
 	
 	private CharacterMotor chMotor;
	private CharacterController ch;
	private Transform tr;
	private float height;
	
	public IEnumerator Turn (float angle)
	{
    // Advances along the shorter way round until the yaw reaches the target; e.g. turnSpeed 180
    // at 60 fps moves 3 degrees a frame.
    float yaw = transform.eulerAngles.y;
    while (Mathf.DeltaAngle(yaw, angle) != 0f)
    {
        yaw = Mathf.MoveTowardsAngle(yaw, angle, turnSpeed * Time.deltaTime);
        Vector3 angles = transform.eulerAngles;
        angles.y = yaw;
        transform.eulerAngles = angles;
        yield return null;
    }
    // Snaps to the exact target angle.
    Vector3 finalAngles = transform.eulerAngles;
    finalAngles.y = angle;
    transform.eulerAngles = finalAngles;
	}
 
	public void Turnpos ()
	{
    StartCoroutine(Turn(90));
	}
	public void Turnneg ()
	{
    StartCoroutine(Turn(-90));
	}
	
	public bool landing_lock;
 }
