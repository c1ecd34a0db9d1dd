/*
 * Destroys its own GameObject as soon as Start runs.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {

	void Start () {
		Destroy(gameObject);
	}
	
	void Update () {
	
	}
}
