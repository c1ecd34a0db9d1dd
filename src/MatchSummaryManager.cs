/*
 * Shows the end-of-match score card. On start the background bounces in from zero scale, and two
 * seconds later the content panel appears, filled with both teams' names, flags and goal counts
 * from shared static state, and possibly a rate-us prompt. Start also switches the ad manager on
 * the object tagged UI to its game-over state when that object exists. The continue button then
 * either restores time and closes the card (half-time), or opens the quick or tournament end menu
 * for the current game mode and destroys this menu's root.
 */
using UnityEngine;

public class MatchSummaryManager : MonoBehaviour {
	public UILabel title;
	public UILabel name_team1;
	public UILabel name_team2;
	public UILabel goals_team1;
	public UILabel goals_team2;
	public UISprite flag_team1;
	public UISprite flag_team2;
	public GameObject content;
	public GameObject background;
	private bool isHalfTime = false;
	
	void Awakes(){
		content.SetActive (false);
		title.text = "SUMMARY";
		GameObject advertObject = GameObject.FindGameObjectWithTag ("UI");
		if (advertObject != null) {
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}
	void Start(){
		iTween.ScaleFrom (background, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1, "EaseType", "easeOutBounce"));
		// Content stays hidden until showContent runs two seconds later, after the one-second
		// bounce has finished.
		Invoke ("showContent", 2);

		content.SetActive (false);
		title.text = "SUMMARY";
		GameObject advertObject = GameObject.FindGameObjectWithTag ("UI");
		if (advertObject != null) {
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}

	void updateData(){
		name_team1.text = ControllerScript.getTeamNameInt (ControllerScript.team1);
		name_team2.text = ControllerScript.getTeamNameInt (ControllerScript.team2);
		// Flag sprites are looked up by team name, so each flag sprite must be named exactly like
		// its team.
		flag_team1.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);
		flag_team2.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team2);
		// Concatenating with an empty string turns the int goal count into label text.
		goals_team1.text = ""+GameStatsScript.ownTeamGoals;
		goals_team2.text = ""+GameStatsScript.otherTeamGoals;	
		
	}
	void showContent(){
		content.SetActive(true);
		updateData();
		displayRateUsDialog();
	}
	public void continueButtonClicked(){
		if (isHalfTime) {
			Time.timeScale = 1.0f;
			// Time.timeScale is put back to 1 before closing so game time runs at normal speed
			// again.
			Destroy(gameObject.transform.root.gameObject);
		} else {
			// If the mode is neither QUICK nor TOURNAMENT, no end menu is created but the summary
			// is still destroyed.
			if(GameModeManager.mode == GameModeManager.GameMode.QUICK){
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Quick"));
			}else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Tournament"));
			}

			Destroy(this.gameObject.transform.root.gameObject);
		}
	}

	private void displayRateUsDialog(){

		// The prompt appears only after an even, nonzero number of matches (2, 4, 6 ...), never at
		// half-time, and only while the user has not rated; e.g. 3 matches shows nothing.
		if(ControllerScript.totalNumberOfMatchesPlayed () !=0 && !isHalfTime && ControllerScript.totalNumberOfMatchesPlayed ()%2==0){
			if(!ControllerScript.hasUserRatedApp()){
				Instantiate(Resources.Load("SubMenus/RateUsDialog"));
			}
		}
	}

}
