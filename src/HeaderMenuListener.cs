using UnityEngine;

/// <summary>
/// Header bar: shows the player's coins.
/// </summary>
public class HeaderMenuListener : MonoBehaviour {

	public UILabel coinsLabel;

	void Start () {
		updateCoins ();
	}

	public void updateCoins () {
		coinsLabel.text = "" + GameConstants.getCoins ();
	}
}
