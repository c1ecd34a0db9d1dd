/*
 * Single-instance manager for blood overlays. Each display call waits 0.2 s through Invoke,
 * activates the overlay and fades it to half alpha over 0.7 s with iTween. When the fade
 * completes, the matching hide method fades it to zero and deactivates it. The low-power overlay
 * is toggled directly, with no fade.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour {

	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;

	private static InGameEffectsMenuManager mInstance = null;

	public static InGameEffectsMenuManager instance
	{
		get { return mInstance;}
	}

	public void Awake()
	{
		// The first instance to wake keeps mInstance; any later duplicate destroys its own
		// GameObject.
		if (mInstance == null) {
			mInstance = this;
		}
		else {
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}

	void Start () {

	}

	public void displayOwnPlayerBoold() {
		Invoke ("showOwnPlayerBoold", 0.2f);
	}
	
	
	void showOwnPlayerBoold() {
		ownPlayerBlood.SetActive (true);
		// iTween looks up the oncomplete callback on this manager's GameObject, so
		// hideOwnPlayerBoold must remain a method of this component.
		iTween.FadeTo (ownPlayerBlood,iTween.Hash("alpha", 0.5f, "Time",0.7f ,"oncompletetarget", gameObject, "oncomplete", "hideOwnPlayerBoold"));
		
	}
	
	void hideOwnPlayerBoold() {
		iTween.FadeTo (ownPlayerBlood,iTween.Hash("alpha", 0, "Time",0f));
		ownPlayerBlood.SetActive (false);
		
	}

	public void displayOpponentPlayerBoold() {
		Invoke ("showOpponentPlayerBoold", 0.2f);
	}
	
	
	void showOpponentPlayerBoold() {
		opponentPlayerBlood.SetActive (true);
		iTween.FadeTo (opponentPlayerBlood,iTween.Hash("alpha", 0.5f, "Time",0.7f ,"oncompletetarget", gameObject, "oncomplete", "hideOpponentPlayerBoold"));

	}

	void hideOpponentPlayerBoold() {
		iTween.FadeTo (opponentPlayerBlood,iTween.Hash("alpha", 0, "Time",0f));
		opponentPlayerBlood.SetActive (false);
		
	}

	public void displayOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (true);
	}
	
	public void hideOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (false);
	}
}
