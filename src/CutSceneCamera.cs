using UnityEngine;

/// <summary>
/// While enabled, the camera keeps looking at its target.
/// </summary>
public class CutSceneCamera : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.LookAt (target, Vector3.up);
		}
	}
}
