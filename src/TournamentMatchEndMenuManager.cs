/*
 * Shows the tournament match result: both teams' names, flags and the score from shared static
 * state, under a title for the current match. The next-match button is removed after a loss or
 * after the last match; otherwise its first child bobs in a loop. Restart reloads gameplay, next
 * loads the main menu scene with the versus menu state, and quit either resets tournament and
 * sudden-death statics at once or asks first through the alert dialog's static confirm event.
 */
using UnityEngine;

public class TournamentMatchEndMenuManager : MonoBehaviour
{

		public UILabel goalsLabel;
		public UILabel team1Label;
		public UILabel team2Label;
		public UISprite team1Sprite;
		public UISprite team2Sprite;
		public GameObject nextMatchButton;
		public UILabel matchSummaryText;
		public UILabel menuTitleLabel;
		private bool isPlayerWonMatch;
		
		void Start ()
		{
				// isPlayerWonMatch stays false unless winningTeam equals team1.
				if (ControllerScript.winningTeam.Equals (ControllerScript.team1)) {
						isPlayerWonMatch = true;
				}
		
				menuTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber);
				Debug.Log (GameModeManager.tournamentMatchNumber +" "+GameModeManager.tournamentTotalMatches);
				// E.g. with 4 matches, winning match index 3 also removes the button, since no
				// match follows.
				if (GameModeManager.tournamentMatchNumber == GameModeManager.tournamentTotalMatches - 1 || !isPlayerWonMatch) {
						Destroy (nextMatchButton);
				} else {
						// MoveFrom starts the child at local y 81 and moves it back to its placed
						// position, repeating.
						iTween.MoveFrom (nextMatchButton.transform.GetChild (0).gameObject, iTween.Hash ("y", 81, "loopType", "loop", "isLocal", true, "Time", 1f));
				}
		
		
				team1Label.text = ControllerScript.getTeamNameInt (ControllerScript.team1);
				team2Label.text = ControllerScript.getTeamNameInt (ControllerScript.team2);
		
				
				team1Sprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);
				team2Sprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team2);   	
		
				goalsLabel.text = GameStatsScript.ownTeamGoals + " - " + GameStatsScript.otherTeamGoals;
		
				dispayStoreItemDialog ();
		}

		public void restartButtonClicked ()
		{
				// Time scale is reset before each scene change so the next scene does not inherit
				// a changed time scale.
				Time.timeScale = 1.0f;
				ControllerScript.LoadGamePlayScene ();
		}
		
		public void nextMatchButtonClicked ()
		{
				Time.timeScale = 1.0f;
			
				MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
				Application.LoadLevel ("MainMenuScene");
		}
		
		public void tellFriendButtonClicked ()
		{

		}
		
		public void QuitMatchButtonClicked ()
		{

				Time.timeScale = 1.0f;
				// On the sudden-death counter's last match, quitting skips the confirmation
				// dialog.
				if (GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches - 1) {
						QuitTournament();
				} else {
						// Removed first so that clicking again after closing the dialog subscribes
						// only once; OnDestroy removes it too.
						AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
						AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
						AlertDialogManager.descriptionText = "quit tournament?";
						AlertDialogManager.enableCloseButton = true;
						Instantiate(Resources.Load("SubMenus/AlertDialog"));

				}
		}
	
		private void dispayStoreItemDialog ()
		{
		}
		
		void QuitTournament ()
		{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				GameConstants.SuddenDeathQuitAndResetStaticVariables ();
				GameModeManager.tournamentQuitAndResetStaticVariables ();
				Application.LoadLevel ("MainMenuScene");
		}

		private void AlertDialogConfirmButtonClicked ()
		{
				Debug.Log ("onclick Event recieved in button listener");
				QuitTournament();
		}

		void OnDestroy(){
				Debug.Log("Removed From Listener");
				AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		}
}
