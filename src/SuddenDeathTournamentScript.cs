/*
 * Builds the knockout ladder screen from the saved knockout match number. Slots before that number
 * are marked K.O and disabled, the slot at it can be fought, and later slots stay locked. Next
 * opens the versus menu until all matches are won. After that it shows a replay dialog, whose
 * confirm event resets the counter and returns to the main menu. The handler is unsubscribed on
 * destroy.
 */
using UnityEngine;

public class SuddenDeathTournamentScript : MonoBehaviour {
	public UISprite[] flags;
	public GameObject[] locked;
	public UILabel[] playerNames;
	public UILabel  message;
	public UILabel totalKOTeamsLabel;
	public Font bloodyFonts;
	public GameObject[] Players;
	public GameObject nextBtn;
	public GameObject arrow;

	void Start () {
		// enemyIndex is one past the knockout count; for example, after 2 knockouts it becomes 3.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber() + 1;
		Debug.Log ("asd:" + UFEBridgeScript.instance.enemyIndex);

		totalKOTeamsLabel.text = ""+UFEGameConstants.getKnockoutMatchNumber();
		
		// The ladder is filled only when the knockout count does not exceed the slot count. Each
		// slot needs at least three child labels: name, rank and status.
		if (UFEGameConstants.getKnockoutMatchNumber() <= (Players.Length)) {
			Debug.Log(Players.Length);
			for (int i=0; i<=(Players.Length-1); i++) {
				UILabel[] labels = Players[i].GetComponentsInChildren<UILabel>();
				// Characters are read from index 1, so slot i shows character i+1. Rank counts
				// down; for example, with 5 slots, slot 0 shows 5.
				labels[0].text = ""+UFE.config.characters[i+1].characterName;
				labels[1].text = ""+(Players.Length-i);
			}

			for (int i=0; i<=(Players.Length-1); i++) {

				UILabel[] labels = Players[i].GetComponentsInChildren<UILabel>();

				if (UFEGameConstants.getKnockoutMatchNumber() >=0) {

					if (i < UFEGameConstants.getKnockoutMatchNumber()) {
						labels [2].text = "K.O";
						labels [2].fontSize = 120;
						labels [2].color = Color.red;
						labels [2].trueTypeFont = bloodyFonts;
						labels [2].GetComponent<TweenRotation> ().enabled = true;
						Players [i].GetComponentInChildren<BoxCollider> ().enabled = false;

					} else if (i == UFEGameConstants.getKnockoutMatchNumber()) {
						Players [i].GetComponentInChildren<TweenColor> ().enabled = true;
						Players [i].GetComponentInChildren<BoxCollider> ().enabled = true;
						labels [2].text = "Fight";

					} else {
						Players [i].GetComponentInChildren<BoxCollider> ().enabled = false;
						labels [2].text = "Locked";
					}

				}
			}
		}
		// An enemyIndex of 6 gives the win text, other values below 7 give the goal text, and 7 or
		// more gives the knocked-out text.
		if (UFEBridgeScript.instance.enemyIndex == 6) {
			message.text = "Congratulations!!!\n You knocked out all rivals.";
		} else if (UFEBridgeScript.instance.enemyIndex < 7) {
			message.text = "Knockout all enemies.";
		} else {
			message.text = "You are knocked out !!!";
		}
		
	}
	
	void Update () {
		
	}
	
	public void backButtonClicked() {
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (this.transform.root.gameObject);
	}
	
	public void nextButtonClicked() {

        // Until all the ladder's matches are won the next fight starts; then a replay prompt appears.
        if (UFEGameConstants.getKnockoutMatchNumber() < GameConstants.suddenDeathTotalMatches)
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu"));
            Destroy(this.transform.root.gameObject);
        }
        else
        {
			// Removed first so that pressing again after closing the dialog subscribes only once.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

	}

	/// <summary>
	/// Resets saved progress to zero before going to the main menu, so the next visit starts the
	/// ladder from the first slot.
	/// </summary>
	private void AlertDialogConfirmButtonClicked()
	{
		UFEGameConstants.setKnockoutMatchNumber(0);
		restartSuddenDeathTournament ();
	}
	
	private void restartSuddenDeathTournament(){
		UFEBridgeScript.instance.mainMenuCalled ();
		Destroy (this.transform.root.gameObject);
	}

	void OnDestroy(){
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}
