/*
 * Displays the static requiredCoins, set before the dialog spawns. Both buttons destroy the
 * dialog's root object. The video button first asks the UI-tagged AdController for a rewarded
 * video.
 */
using UnityEngine;

public class CoinsAlertDialog : MonoBehaviour {

	public static int requiredCoins;
	public UILabel requiredCoinsLabel;

	void Start () {
		requiredCoinsLabel.text = ""+requiredCoins;
	}
	
	void Update () {
	
	}

	public void WatchVideoAdsClicked(){
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowRewardedVideo ();
		Destroy (this.transform.root.gameObject);
	}

	public void exitButton()
	{
		Destroy (this.transform.root.gameObject);
	}
 
}
