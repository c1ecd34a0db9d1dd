/*
 * Keeps one persistent tournament helper across scene loads, but only while ControllerScript says
 * a tournament is running; otherwise, or for any duplicate, it destroys its own object. On
 * creation it picks one random opponent, recording its name and setting team2 to its index.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour
{
		
		public static int depthOfTournament = 3;

		private static TorunametManagerScript mInstance;
		public int tournamentProgressStatus = 1;

		private ArrayList arrayOfTeams;

		public static TorunametManagerScript instance {
				get {
						if (mInstance == null) {
								Debug.Log ("Instance is null");
						}
						return mInstance;
				}
		}

		public void Awake ()
		{
				
				if (!ControllerScript.isTorunament) {
						Destroy (this.gameObject);
						return;
				}
				if (mInstance == null) {
						mInstance = this;
						arrayOfTeams = new ArrayList ();
						Debug.Log ("DontDestroyOnLoad");
						DontDestroyOnLoad (this.gameObject);
						selectRandomTeamsForTournament ();
				} else {
						Debug.Log ("DESTROY");
						Destroy (this.gameObject);
				}
		}

		void Start ()
		{
		}

		void Update ()
		{
		}

		public void selectRandomTeamsForTournament ()
		{
				string[] teams = ControllerScript.getArrayOfTeams ();

				// Draws only from indices 0 to 8; a team already picked or matching team1's name
				// triggers a redraw by recursion until a fresh one is found.
				int randomTeam = Random.Range (0, 9);
				string team = teams [randomTeam];
				if (!arrayOfTeams.Contains (team) && !team.Equals (ControllerScript.getTeamNameInt (ControllerScript.team1))) {
						arrayOfTeams.Add (team);
						ControllerScript.team2 = randomTeam;
						Debug.Log (ControllerScript.team1 + " VS " + ControllerScript.team2);
				} else {
						selectRandomTeamsForTournament ();
				}
		}
}
