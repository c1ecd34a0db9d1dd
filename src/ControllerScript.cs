using UnityEngine;

/// <summary>
/// Static match setup shared across scenes: the teams by index into the team list, the scene loads
/// and the saved settings.
/// </summary>
public class ControllerScript {

	public static int team1 = 0;
	public static int team2 = 1;
	public static int winningTeam = 0;

	/// <summary>
	/// Team names double as the sprite names of their flags.
	/// </summary>
	private static string[] arrayOfTeams = {"Argentina", "Brazil", "England", "France", "Germany", "Italy", "Netherlands", "Portugal", "Spain", "Uruguay"};

	/// <summary>
	/// Read from GameModeManager, so the tournament flag and the mode never disagree.
	/// </summary>
	public static bool isTorunament {
		get { return GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT; }
	}

	public static string[] getArrayOfTeams () {
		return arrayOfTeams;
	}

	public static string getTeamNameInt (int index) {
		return arrayOfTeams [index];
	}

	public static void LoadMainMenuScene () {
		Application.LoadLevel ("MainMenuScene");
	}

	public static void LoadGamePlayScene () {
		Application.LoadLevel ("GamePlayScene");
	}

	public static int totalNumberOfMatchesPlayed () {
		return PlayerPrefs.GetInt ("totalMatchesPlayed", 0);
	}

	public static bool hasUserRatedApp () {
		return PlayerPrefs.GetInt ("userRatedApp", 0) == 1;
	}

	/// <summary>
	/// Sound is on until the player turns it off.
	/// </summary>
	public static bool isSoundOn () {
		return PlayerPrefs.GetInt ("sound", 1) == 1;
	}
}
