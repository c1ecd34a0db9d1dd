using UnityEngine;
using System.Collections;

/// <summary>
/// Quick match or tournament; in a tournament, the drawn opponents and the current match.
/// </summary>
public class GameModeManager {

	public enum GameMode {
		QUICK,
		TOURNAMENT
	}

	public static GameMode mode = GameMode.QUICK;
	public static int tournamentMatchNumber = 0;

	/// <summary>
	/// Names of the drawn opponent teams, one a match.
	/// </summary>
	public static ArrayList tornamentPlayingTeams = new ArrayList ();

	public static int tournamentTotalMatches {
		get { return TorunametManagerScript.depthOfTournament; }
	}

	/// <summary>
	/// Draws one different team a match, never the player's own team1.
	/// </summary>
	public static void tournamentRandomTeamSelection () {
		string[] teams = ControllerScript.getArrayOfTeams ();
		tornamentPlayingTeams.Clear ();
		while (tornamentPlayingTeams.Count < tournamentTotalMatches) {
			string team = teams [Random.Range (0, teams.Length)];
			if (team != ControllerScript.getTeamNameInt (ControllerScript.team1) && !tornamentPlayingTeams.Contains (team)) {
				tornamentPlayingTeams.Add (team);
			}
		}
	}

	public static string tournamentMatchTitle (int matchNumber) {
		if (matchNumber == tournamentTotalMatches - 1) {
			return "FINAL";
		}
		return "MATCH " + (matchNumber + 1);
	}

	/// <summary>
	/// Opponents get stronger match by match: 60% at the first, 75% at the second.
	/// </summary>
	public static string tournamentTeamsSkillLevelPercentage (int matchNumber) {
		return (60 + 15 * matchNumber) + "%";
	}

	public static void tournamentQuitAndResetStaticVariables () {
		tournamentMatchNumber = 0;
		tornamentPlayingTeams.Clear ();
	}
}
