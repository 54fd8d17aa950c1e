using UnityEngine;

public class rotater : MonoBehaviour {

public float xSpeed; // Rotation speed around the up axis.
public float ySpeed; // Rotation speed around the right axis.
public float zSpeed; // Rotation speed around the forward axis.
public bool manual; // So you can control it with wasd and such instead of the normal rotation.

/// <summary>
/// Default speeds of 1 degree per second on each axis.
/// </summary>
public rotater (){
xSpeed = 1;
ySpeed = 1;
zSpeed = 1;
}

void Update () {
	if(manual == false){ // Normal rotation
	// Rotation is around world axes through the object's own position, not its local axes, so the
	// order of the three calls changes the result.
	transform.RotateAround(transform.position, Vector3.right, ySpeed * Time.deltaTime); // Rotate around the right axis.
	transform.RotateAround(transform.position, Vector3.up, xSpeed * Time.deltaTime); // Rotate around the up axis.
	transform.RotateAround(transform.position, Vector3.forward, zSpeed * Time.deltaTime); // Rotate around the forward axis.
	}
	
	else { // Manual rotation with the horizontal and vertical axes.
	// Axis values run from -1 to 1, so the rotation speed is scaled by how far the input is
	// pushed.
	if (Input.GetAxis("Horizontal") != 0){ // Moves like horizontal axis does.
	transform.RotateAround (transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime);}
	if (Input.GetAxis("Vertical") != 0){ // Moves like verticall axis does.
	transform.RotateAround (transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed * Time.deltaTime);}
	}
}
}
