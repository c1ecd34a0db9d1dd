/*
 * Tests for the knockout ladder, the tournament bracket, the tournament keeper and the tournament
 * match end. Helpers set the static progress first, register the bridge, roster, dialog and menu
 * prefabs, and build the menu with the child layout it walks. One Host.Step then runs its start.
 * Dialogs are opened by the menus and reached through openDialog. A confirm or close is answered
 * in the same call, and a dialog the code opens shows only after a further Host.Step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the knockout ladder and the tournament: bracket, keeper and match end.
/// </summary>
public class TournamentTests : SceneTest {

	SuddenDeathTournamentScript ladder (int knockouts) {
		// The knockout count is stored before the ladder starts, since the ladder lays itself out
		// from it.
		UFEGameConstants.setKnockoutMatchNumber (knockouts);
		bridge ();
		roster ();
		dialogPrefab ();
		prefab ("Menus/MainMenu");
		prefab ("SubMenus/VersusMenu");
		SuddenDeathTournamentScript ladder = wire (scene ("KnockoutMenu").AddComponent<SuddenDeathTournamentScript> ());
		ladder.Players = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			// Each slot has a collider, a colour tween that starts off and three labels. Label 0
			// holds the name, label 1 the second text, and label 2 the status, whose rotation
			// tween also starts off.
			GameObject slot = ladder.Players [i] = child (ladder.gameObject);
			slot.AddComponent<BoxCollider> ();
			slot.AddComponent<TweenColor> ().enabled = false;
			add<UILabel> (slot);
			add<UILabel> (slot);
			add<UILabel> (slot).gameObject.AddComponent<TweenRotation> ().enabled = false;
		}
		ladder.gameObject.SetActive (true);
		Host.Step ();
		return ladder;
	}

	static string slot (GameObject slot, int label) {
		return slot.GetComponentsInChildren<UILabel> () [label].text;
	}

	[Fact]
	public void KnockoutLadderShowsWhoIsDownAndWhoIsNext () {
		SuddenDeathTournamentScript menu = ladder (2);
		// With 2 knockouts, the next enemy is index 3. Slot i is expected to show Boxer i+1, so
		// slots 0 and 1 read K.O, slot 2 reads Fight, and the later slots are locked.
		Assert.Equal (3, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal ("2", menu.totalKOTeamsLabel.text);
		Assert.Equal (new [] {"Boxer1", "8", "K.O"}, new [] {slot (menu.Players [0], 0), slot (menu.Players [0], 1), slot (menu.Players [0], 2)});
		Assert.Equal (new [] {"K.O", "Fight", "Locked"}, new [] {slot (menu.Players [1], 2), slot (menu.Players [2], 2), slot (menu.Players [7], 2)});
		// Only the slot to fight next can be clicked, and its colour tween runs.
		Assert.Equal (new [] {false, true, false}, new [] {menu.Players [1].GetComponent<BoxCollider> ().enabled,
			menu.Players [2].GetComponent<BoxCollider> ().enabled, menu.Players [3].GetComponent<BoxCollider> ().enabled});
		Assert.True (menu.Players [2].GetComponent<TweenColor> ().enabled);
		Assert.Equal ("Knockout all enemies.", menu.message.text);
		menu.nextButtonClicked ();
		Assert.True (isOpen ("SubMenus/VersusMenu") && menu == null);
	}

	[Fact]
	public void AfterEightKnockoutsTheLadderOffersAReplay () {
		SuddenDeathTournamentScript menu = ladder (8);
		// After all 8 knockouts, next opens the replay dialog instead of the versus menu.
		menu.nextButtonClicked ();
		Host.Step ();
		Assert.False (isOpen ("SubMenus/VersusMenu"));
		Assert.Equal ("you knockout all enemies, want to play again?", openDialog ().descriptionLabel.text);
		// Closing the dialog must leave the ladder able to ask again on the next click.
		openDialog ().closeButtonClicked ();
		menu.nextButtonClicked ();
		Host.Step ();
		// Confirming resets the count to 0, opens the main menu and destroys both the ladder and
		// the dialog.
		openDialog ().confirmButtonClicked ();
		Assert.Equal (0, UFEGameConstants.getKnockoutMatchNumber ());
		Assert.True (isOpen ("Menus/MainMenu") && menu == null);
		Assert.False (isOpen ("SubMenus/AlertDialog"));
		// isOpen sees the opened copy, and destroying it closes the menu again.
		Object.Destroy (GameObject.FindGameObjectWithTag ("Menus/MainMenu"));
		Assert.False (isOpen ("Menus/MainMenu"));
	}

	[Fact]
	public void ALadderLeftByBackAnswersNoLaterDialog () {
		SuddenDeathTournamentScript menu = ladder (8);
		menu.nextButtonClicked ();
		Host.Step ();
		openDialog ().closeButtonClicked ();
		menu.backButtonClicked ();
		// The dialog here is opened by the test, not the ladder. Since back has already closed the
		// ladder, confirming must not reset its count, so the count stays 8.
		Object.Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		Host.Step ();
		openDialog ().confirmButtonClicked ();
		Assert.Equal (8, UFEGameConstants.getKnockoutMatchNumber ());
	}

	TorunamentLevelsMenuManager bracket () {
		dialogPrefab ();
		prefab ("Menus/VersusMenu");
		prefab ("Menus/TeamSelectMenu");
		TorunamentLevelsMenuManager menu = wire (scene ("TournamentLevels").AddComponent<TorunamentLevelsMenuManager> ());
		for (int i = 0; i < 3; i++) {
			// Each row has five children: a sprite, a label, two team boxes and "cover". Inside a
			// box, child 1 is the label that text() reads. The rows sit at heights 0, -1 and -2.
			GameObject match = child (menu.tournamentTeamContainer);
			add<UISprite> (match);
			add<UILabel> (match);
			for (int j = 0; j < 2; j++) {
				GameObject box = child (match);
				child (box);
				add<UILabel> (box);
			}
			child (match, "cover");
			match.transform.localPosition = new Vector3 (1, -i, 0);
		}
		menu.gameObject.SetActive (true);
		Host.Step ();
		return menu;
	}

	static string text (TorunamentLevelsMenuManager menu, int match, int box) {
		return menu.tournamentTeamContainer.transform.GetChild (match).GetChild (box).GetChild (1).GetComponent<UILabel> ().text;
	}

	[Fact]
	public void FreshTournamentDrawsItsTeamsAndShowsTheFirstMatch () {
		ControllerScript.team1 = 0;
		// The quit resets the tournament state, so the bracket draws new teams. Team 1 is 0, which
		// the test expects to be Argentina, so that team must not be drawn.
		GameModeManager.tournamentQuitAndResetStaticVariables ();
		TorunamentLevelsMenuManager menu = bracket ();
		Assert.Equal (3, GameModeManager.tornamentPlayingTeams.Count);
		Assert.DoesNotContain ("Argentina", GameModeManager.tornamentPlayingTeams.ToArray ());
		Transform first = menu.tournamentTeamContainer.transform.GetChild (0);
		Assert.Equal (GameModeManager.tornamentPlayingTeams [0], first.GetChild (0).GetComponent<UISprite> ().spriteName);
		Assert.Equal ("MATCH 1", menu.matchTitleLabel.text);
		// The first row ends up with one of its five children removed, while the second row keeps
		// all five.
		Assert.Equal (new [] {4, 5}, new [] {first.childCount, menu.tournamentTeamContainer.transform.GetChild (1).childCount});
		// Only the current match shows its team and a percentage. Later boxes read "---".
		Assert.Equal (new [] {GameModeManager.tornamentPlayingTeams [0], "60%", "---", "---"}, new [] {text (menu, 0, 2), text (menu, 0, 3), text (menu, 1, 2), text (menu, 2, 3)});
		Assert.Equal ("FINAL", menu.tournamentTeamContainer.transform.GetChild (2).GetChild (1).GetComponent<UILabel> ().text);
		Assert.Equal (0.72f, menu.arrowPointingCurrentMatch.transform.position.x, 3);
		// Team 2 holds 7 beforehand, so the 0 read afterwards shows that next set it.
		ControllerScript.team2 = 7;
		menu.nextButtonClicked ();
		Assert.Equal (0, ControllerScript.team2);
		Assert.True (isOpen ("Menus/VersusMenu") && menu == null);
	}

	[Fact]
	public void LaterMatchesShowWhatWasPlayedAndQuittingAsksFirst () {
		// Match number 1 is the second match, so the first two rows are filled and the final still
		// reads "---".
		GameModeManager.tornamentPlayingTeams = new System.Collections.ArrayList {"Brazil", "Spain", "Italy"};
		GameModeManager.tournamentMatchNumber = 1;
		TorunamentLevelsMenuManager menu = bracket ();
		Assert.Equal (new [] {"Brazil", "Spain", "75%", "---"}, new [] {text (menu, 0, 2), text (menu, 1, 2), text (menu, 1, 3), text (menu, 2, 2)});
		menu.backButtonClicked ();
		Host.Step ();
		Assert.Equal ("are you sure you want to quit tournament ?", openDialog ().descriptionLabel.text);
		// Close must let back ask again. Confirm then clears both the match number and the teams,
		// shown by a sum of zero.
		openDialog ().closeButtonClicked ();
		menu.backButtonClicked ();
		Host.Step ();
		openDialog ().confirmButtonClicked ();
		Assert.Equal (0, GameModeManager.tournamentMatchNumber + GameModeManager.tornamentPlayingTeams.Count);
		Assert.True (isOpen ("Menus/TeamSelectMenu") && menu == null);
		Object.Destroy (GameObject.FindGameObjectWithTag ("Menus/TeamSelectMenu"));
		Assert.False (isOpen ("Menus/TeamSelectMenu"));
	}

	GameObject keeper () {
		GameObject go = scene ("TournamentManager");
		go.AddComponent<TorunametManagerScript> ();
		go.SetActive (true);
		return go;
	}

	[Fact]
	public void TournamentKeeperLivesOnlyInATournamentAndNeverDrawsThePlayersTeam () {
		GameModeManager.mode = GameModeManager.GameMode.QUICK;
		// Outside a tournament the keeper destroys itself at once.
		Assert.True (keeper () == null);
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		ControllerScript.team1 = 4;
		GameObject first = keeper ();
		// A second keeper is destroyed while the first lives.
		Assert.True (keeper () == null);
		// The stub's LoadLevel destroys every root scene object that is not kept, so the first
		// keeper surviving shows that it is kept across loads.
		Application.LoadLevel ("GamePlayScene");
		Assert.False (first == null);
		HashSet<int> drawn = new HashSet<int> {ControllerScript.team2};
		for (int i = 0; i < 7; i++) {
			TorunametManagerScript.instance.selectRandomTeamsForTournament ();
			drawn.Add (ControllerScript.team2);
		}
		// Eight draws give eight different teams, covering every team except the player's team 4,
		// so no team repeats within one cycle of draws.
		Assert.Equal (new [] {0, 1, 2, 3, 5, 6, 7, 8}, new SortedSet<int> (drawn));
	}

	/// <summary>
	/// Team 1 is Brazil and team 3 is France in the labels. The next-match button gets a child.
	/// Time scale is set to 0 after start so that each button can be seen to restore it to 1.
	/// </summary>
	TournamentMatchEndMenuManager matchEnd (int winner, int matchNumber) {
		ControllerScript.team1 = 1;
		ControllerScript.team2 = 3;
		ControllerScript.winningTeam = winner;
		GameModeManager.tournamentMatchNumber = matchNumber;
		dialogPrefab ();
		TournamentMatchEndMenuManager menu = wire (scene ("MatchEndMenu_Tournament").AddComponent<TournamentMatchEndMenuManager> ());
		child (menu.nextMatchButton);
		menu.gameObject.SetActive (true);
		Host.Step ();
		Time.timeScale = 0;
		return menu;
	}

	[Fact]
	public void TournamentMatchEndOffersTheNextMatchToTheWinner () {
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamGoals = 0;
		// Team 1 wins at match number 1, so the title shows the next match, MATCH 2, and the next
		// button is kept.
		TournamentMatchEndMenuManager menu = matchEnd (1, 1);
		Assert.Equal (new [] {"Brazil", "France", "Brazil", "France", "2 - 0", "MATCH 2"}, new [] {menu.team1Label.text, menu.team2Label.text,
			menu.team1Sprite.spriteName, menu.team2Sprite.spriteName, menu.goalsLabel.text, menu.menuTitleLabel.text});
		Assert.False (menu.nextMatchButton == null);

		GameConstants.suddenDeathMatchNumber = 3;
		// With sudden-death matches still left, quitting first asks for confirmation.
		menu.QuitMatchButtonClicked ();
		Host.Step ();
		Assert.Equal ("quit tournament?", openDialog ().descriptionLabel.text);
		openDialog ().confirmButtonClicked ();
		Assert.Equal (new object [] {MenuManager.MenuState.MAIN_MENU, 0, 0, "MainMenuScene", 1f},
			new object [] {MenuManager.state, GameConstants.suddenDeathMatchNumber, GameModeManager.tournamentMatchNumber, Application.loadedLevelName, Time.timeScale});

		Time.timeScale = 0;
		menu.nextMatchButtonClicked ();
		Assert.Equal (MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
		Assert.Equal (1f, Time.timeScale);
		Time.timeScale = 0;
		menu.restartButtonClicked ();
		Assert.Equal ("GamePlayScene", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void NoNextMatchAfterALossOrTheFinalAndTheLastSuddenDeathQuitsAtOnce () {
		// A loss destroys the next-match button, and so does a win at match number 2, the final.
		Assert.True (matchEnd (3, 0).nextMatchButton == null);
		TournamentMatchEndMenuManager final = matchEnd (1, 2);
		Assert.True (final.nextMatchButton == null);
		// On the last sudden-death match, quitting skips the dialog, resets the count to 0 and
		// loads the main menu at once.
		GameConstants.suddenDeathMatchNumber = GameConstants.suddenDeathTotalMatches - 1;
		final.QuitMatchButtonClicked ();
		Assert.False (isOpen ("SubMenus/AlertDialog"));
		Assert.Equal (0, GameConstants.suddenDeathMatchNumber);
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}
}
