using UnityEngine;

/// <summary>
/// Menu music on this object's AudioSource, played while sound is on.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	public static BackgroundMusicController instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		if (ControllerScript.isSoundOn ()) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	public void stop () {
		GetComponent<AudioSource> ().Stop ();
	}
}
