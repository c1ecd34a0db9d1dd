/*
 * Half a second after Start, enables this object's Animator and TweenRotation components.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {

	void Start () {
		Invoke ("Updater",0.5f);
	}
	
	void Updater(){
		transform.GetComponent<Animator> ().enabled = true;
		transform.GetComponent<TweenRotation> ().enabled = true;
	}
}
