using UnityEngine;

/// <summary>
/// Saved player data (names, coins, unlocked items, chosen character) and the game's fixed lists.
/// </summary>
public class GameConstants {

	/// <summary>
	/// In the order of LanguageMenuListeners' buttons, from 0 for English to 10 for Korean.
	/// </summary>
	public static string[] lang = {"English", "French", "Chinese", "Arabic", "Spanish", "German", "Japanese", "Russian", "Italian", "Portuguese", "Korean"};

	/// <summary>
	/// Price of each character, indexed by button number minus 1; the first is free.
	/// </summary>
	public static int[] itemPrice = {0, 500, 1000, 1500, 2000, 2500, 3000, 3500};

	public static int MapLevelNo = 1;
	public static int suddenDeathMatchNumber = 0;
	public static int suddenDeathTotalMatches = 8;

	public static string getPlayerName () {
		return PlayerPrefs.GetString ("playerName", "Player");
	}

	public static string getTempPlayerName () {
		return PlayerPrefs.GetString ("tempPlayerName", getPlayerName ());
	}

	public static int getCoins () {
		return PlayerPrefs.GetInt ("coins", 0);
	}

	public static void updateCoins (int coins) {
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.Save ();
	}

	public static bool isItemUnlocked (string key) {
		return PlayerPrefs.GetInt (key, 0) == 1;
	}

	public static void unlockItem (string key) {
		PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// A new player starts with the first character, Player11.
	/// </summary>
	public static void unlockLimitedItems () {
		unlockItem ("Player11");
	}

	/// <summary>
	/// Saves the chosen character as button number plus 10, so button 1 saves 11.
	/// </summary>
	public static void saveCurrentPlayer (int id) {
		PlayerPrefs.SetInt ("currentPlayer", id);
		PlayerPrefs.Save ();
	}

	public static int getCurrentPlayer () {
		return PlayerPrefs.GetInt ("currentPlayer", 11);
	}

	public static void SuddenDeathQuitAndResetStaticVariables () {
		suddenDeathMatchNumber = 0;
	}
}
