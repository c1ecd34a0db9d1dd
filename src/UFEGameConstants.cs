using UnityEngine;

/// <summary>
/// Saved progress of the knockout mode.
/// </summary>
public class UFEGameConstants {

	public static int getKnockoutMatchNumber () {
		return PlayerPrefs.GetInt ("knockoutMatchNumber", 0);
	}

	public static void setKnockoutMatchNumber (int number) {
		PlayerPrefs.SetInt ("knockoutMatchNumber", number);
		PlayerPrefs.Save ();
	}
}
