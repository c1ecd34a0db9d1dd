/*
 * Builds the tournament ladder screen. On first entry (match 0, no teams picked) it asks
 * GameModeManager to pick random opponents, then fills one container row per match with the
 * opponent's flag, name, title and skill level, revealing details only up to the current match. An
 * arrow is placed beside the current match's flag and pulses. Next sets the opponent index and
 * opens the versus menu; back asks for confirmation through the shared alert dialog, whose static
 * confirm event resets the tournament and returns to team selection.
 */
using UnityEngine;

public class TorunamentLevelsMenuManager : MonoBehaviour
{
		public GameObject arrowPointingCurrentMatch;
		public UILabel matchTitleLabel;
		public GameObject tournamentTeamContainer;
		
		void Start ()
		{
				// Teams are drawn only once per tournament, so returning to this screen between
				// matches keeps the same draw.
				if (GameModeManager.tournamentMatchNumber == 0 && GameModeManager.tornamentPlayingTeams.Count <= 0) {
						GameModeManager.tournamentRandomTeamSelection ();
				}

				matchTitleLabel.text = GameModeManager.tournamentMatchTitle (GameModeManager.tournamentMatchNumber);
				iTween.ScaleFrom (matchTitleLabel.gameObject, iTween.Hash ("x", 2, "y", 2, "isLocal", true, "Time", 0.7f, "EaseType", "easeOutBounce"));

				// The container needs at least tournamentTotalMatches children, each with children
				// in this order: flag sprite, title label, name box, skill box, and an object
				// removed once that match is reached.
				for (int i=0; i<GameModeManager.tournamentTotalMatches; i++) {
						Transform child = tournamentTeamContainer.transform.GetChild (i);
						child.GetChild (0).gameObject.GetComponent<UISprite> ().spriteName = GameModeManager.tornamentPlayingTeams [i].ToString ();
						child.GetChild (1).gameObject.GetComponent<UILabel> ().text = GameModeManager.tournamentMatchTitle (i);
						// Matches up to and including the current one are revealed; e.g. at match
						// 1, rows 0 and 1 show details and later rows show ---.
						if (i <= GameModeManager.tournamentMatchNumber) {
								Destroy (child.GetChild (4).gameObject);
								child.GetChild (2).GetChild (1).gameObject.GetComponent<UILabel> ().text = GameModeManager.tornamentPlayingTeams [i].ToString ();
								child.GetChild (3).GetChild (1).gameObject.GetComponent<UILabel> ().text = GameModeManager.tournamentTeamsSkillLevelPercentage (i);				
						} else {
								child.GetChild (2).GetChild (1).gameObject.GetComponent<UILabel> ().text = "---";
								child.GetChild (3).GetChild (1).gameObject.GetComponent<UILabel> ().text = "---";
						}
				}

		Vector3 newPos = tournamentTeamContainer.transform.GetChild (GameModeManager.tournamentMatchNumber).GetChild (0).position;
		// Places the arrow 0.28 world units left of the current match's flag.
		arrowPointingCurrentMatch.transform.position = new Vector3(newPos.x-0.28f, newPos.y, newPos.z);
		iTween.ScaleFrom (arrowPointingCurrentMatch, iTween.Hash ("x", 0.5f, "y", 0.5f, "z", 0.5f, "loopType", "loop", "isLocal", true, "Time", 0.6f));

		}
		
		public void nextButtonClicked ()
		{
				
				// team2 takes the match number itself, so match 0 uses team index 0.
				ControllerScript.team2 = GameModeManager.tournamentMatchNumber;
				
				Instantiate (Resources.Load ("Menus/VersusMenu"));
				Destroy (this.transform.root.gameObject);
		}
		
		
		public void backButtonClicked ()
		{
			// The handler is static, so OnDestroy removes it; without that a destroyed menu would
			// still receive confirms. Removed first so that pressing again after closing the dialog
			// subscribes only once.
			AlertDialogManager.AlertDialogConfirmButtonClicked -=AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked +=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "are you sure you want to quit tournament ?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
		
		void QuitTournament ()
		{
				GameModeManager.tournamentQuitAndResetStaticVariables ();
				Instantiate (Resources.Load ("Menus/TeamSelectMenu"));
				Destroy (this.transform.root.gameObject);
		}
	
		private void AlertDialogConfirmButtonClicked ()
		{
				Debug.Log ("onclick Event recieved in button listener");
				QuitTournament();
		}

	void OnDestroy(){
		Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -=AlertDialogConfirmButtonClicked;
	}

}
