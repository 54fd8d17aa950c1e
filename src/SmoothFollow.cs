using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{

	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	/// <summary>
	/// Both dampings are Lerp fractions per frame. A value of 3 at 60 fps closes about 5% of the
	/// gap each frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	// Update is called once per frame
	public virtual void  LateUpdate (){
		// Running in LateUpdate means the target has already moved this frame.
		if (!target)
			return;



		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used, so the camera stays level and distance is measured flat.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;

		// Always look at the target
		transform.LookAt(target);
	}

	public virtual void  Main (){
	}
}
