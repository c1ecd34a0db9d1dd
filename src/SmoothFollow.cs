using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public bool shouldTrack = false;

	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	/// <summary>
	/// Runs in LateUpdate so the camera follows the target after it has moved this frame.
	/// </summary>
	void LateUpdate () {

		// Calculate the current rotation angles

		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;

		// Offsets back along the damped heading; with distance 10 and heading 0 the camera sits 10
		// units behind on z.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight,transform.position.z);
		// Always look at the target
	
		transform.LookAt (target,Vector3.up);


	}
	
	void Start() {
	}
	
	void Update()
	{
	}

}
