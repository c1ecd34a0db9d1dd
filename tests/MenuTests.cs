/*
 * Tests for the menus. Each test builds the UI root, the prefabs a menu may open and the menu
 * itself, then steps time and checks what is shown and what was opened. isOpen finds an opened
 * menu by its prefab path, because prefab() tags each asset with that path. PlayerPrefs values and
 * static game state are set before the menu starts, since the menus read them on their first
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the menus: language, alerts, match summary and end, profile, knockout and tournament.
/// </summary>
public class MenuTests : SceneTest {

	[Fact]
	public void CoinsAlertShowsTheShortfallAndAsksForAVideo () {
		AdController ads = uiRoot ().GetComponent<AdController> ();
		wire (prefab ("SubMenus/CoinsAlertDialog").AddComponent<CoinsAlertDialog> ());
		// The dialog is copied from the registered asset, the way game code would open it.
		CoinsAlertDialog alert = ((GameObject)Object.Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"))).GetComponent<CoinsAlertDialog> ();
		// The static is set after the copy is made but before its first frame, and the label is
		// expected to show it after that frame.
		CoinsAlertDialog.requiredCoins = 30;
		Host.Step ();
		Assert.Equal ("30", alert.requiredCoinsLabel.text);
		// The test expects one rewarded video request, after which the dialog destroys itself.
		alert.WatchVideoAdsClicked ();
		Assert.Equal (1, ads.rewardedVideosAsked);
		Assert.True (alert == null);
	}

	[Fact]
	public void LanguageButtonsSelectTheirLanguages () {
		GameObject go = scene ("LanguageMenu");
		LanguageMenuListeners menu = go.AddComponent<LanguageMenuListeners> ();
		go.SetActive (true);
		Host.Step ();
		Assert.Equal (MenuManager.MenuState.LANGUAGE_MENU, MenuManager.state);
		foreach (string language in new [] {"English", "French", "Chinese", "Arabic", "Spanish", "German", "Japanese", "Russian", "Italian", "Portuguese", "Korean"}) {
			// Each button message is the language in lower case plus "Btn", so "frenchBtn" must
			// select "French".
			go.SendMessage (language.ToLower () + "Btn");
			Assert.Equal (language, Localization.language);
		}
		menu.BackBtn ();
		Assert.Equal (MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}

	/// <summary>
	/// The three follow-up menus are registered so their opening can be seen. The match count is
	/// stored before the summary starts, since the rate-us check reads it.
	/// </summary>
	MatchSummaryManager summary (int matchesPlayed) {
		uiRoot ();
		PlayerPrefs.SetInt ("totalMatchesPlayed", matchesPlayed);
		prefab ("SubMenus/RateUsDialog");
		prefab ("SubMenus/MatchEndMenu_Quick");
		prefab ("SubMenus/MatchEndMenu_Tournament");
		MatchSummaryManager summary = wire (scene ("MatchSummary").AddComponent<MatchSummaryManager> ());
		summary.gameObject.SetActive (true);
		Host.Step ();
		return summary;
	}

	[Fact]
	public void MatchSummaryShowsBothTeamsAfterTwoSeconds () {
		// The test expects team 2 to show as England and team 5 as Italy, with the flag sprite
		// using the same name as the team.
		ControllerScript.team1 = 2;
		ControllerScript.team2 = 5;
		GameStatsScript.ownTeamGoals = 3;
		GameStatsScript.otherTeamGoals = 1;
		GameModeManager.mode = GameModeManager.GameMode.QUICK;
		MatchSummaryManager menu = summary (2);
		Assert.Equal (AdConstants.States.OnGameOver, GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().state);
		// The content stays hidden until two seconds have passed.
		Assert.False (menu.content.activeSelf);
		Host.Run (2);
		Assert.True (menu.content.activeSelf);
		Assert.Equal (new [] {"England", "Italy", "England", "Italy", "3", "1"}, new [] {menu.name_team1.text, menu.name_team2.text,
			menu.flag_team1.spriteName, menu.flag_team2.spriteName, menu.goals_team1.text, menu.goals_team2.text});
		// Two matches played, an even count, opens the rate-us dialog.
		Assert.True (isOpen ("SubMenus/RateUsDialog"));
		menu.continueButtonClicked ();
		Assert.True (isOpen ("SubMenus/MatchEndMenu_Quick"));
		Assert.True (menu == null);
	}

	[Fact]
	public void RateUsWaitsForAnEvenCountUnlessRatedAndTournamentsEndOnTheirMenu () {
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		// With three matches, an odd count, no dialog opens. In tournament mode, continue opens
		// the tournament end menu.
		MatchSummaryManager menu = summary (3);
		Host.Run (2);
		Assert.False (isOpen ("SubMenus/RateUsDialog"));
		menu.continueButtonClicked ();
		Assert.True (isOpen ("SubMenus/MatchEndMenu_Tournament"));
		PlayerPrefs.SetInt ("userRatedApp", 1);
		// Four is even, but the saved rating keeps the dialog closed.
		summary (4);
		Host.Run (2);
		Assert.False (isOpen ("SubMenus/RateUsDialog"));
	}

	/// <summary>
	/// The selected-player prefab is retagged "PlayerMenu" so selectedMenu() can find the open
	/// copy. Textures 1 to 3 are named ground and floor plus their number, so the texture the
	/// profile picks can be read back from the material. Three lock children stand for the three
	/// character buttons.
	/// </summary>
	UserProfileData profile () {
		scene ("Main Camera", "MainCamera").SetActive (true);
		uiRoot ();
		roster ();
		prefab ("Menus/MainMenu");
		GameObject selected = prefab ("Menus/PlayerSelectedMenu");
		selected.tag = "PlayerMenu";
		wire (selected.AddComponent<SelectedMenu> ());
		for (int i = 1; i <= 3; i++) {
			Host.AddAsset ("Textures/" + i, new Texture2D { name = "ground" + i });
			Host.AddAsset ("Textures/g" + i, new Texture2D { name = "floor" + i });
		}
		UserProfileData profile = wire (scene ("PlayerProfile").AddComponent<UserProfileData> ());
		profile.bg = new Material ();
		profile.ground = new Material ();
		profile.locks = new [] {child (profile.gameObject), child (profile.gameObject), child (profile.gameObject)};
		profile.gameObject.SetActive (true);
		Host.Step ();
		return profile;
	}

	SelectedMenu selectedMenu () {
		// One frame lets a menu opened just now run its start.
		Host.Step ();
		return GameObject.FindGameObjectWithTag ("PlayerMenu").GetComponent<SelectedMenu> ();
	}

	[Fact]
	public void SelectedCharacterIsBoughtThenChosen () {
		UserProfileData screen = profile ();
		SelectedMenu menu = selectedMenu ();
		Assert.Equal ("Reborts/1(Clone)", menu.Player.name);
		Assert.Equal ("Idle", menu.Anim.playing);
		Assert.True (menu.okButton.activeSelf && !menu.buyButton.activeSelf);

		// The test expects button 3 to cost 1000. With 1200 coins, the header then shows 1200 -
		// 1000 = 200.
		screen.ItemButtonClicked (new GameObject ("3"));
		menu = selectedMenu ();
		Assert.Equal ("1000", menu.itemCost.text);
		Assert.True (menu.buyButton.activeSelf && !menu.okButton.activeSelf);
		GameConstants.updateCoins (1200);
		menu.unlockItem ();
		Assert.Equal ("bought successfully", menu.status.text);
		Assert.Equal ("200", GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().coinsLabel.text);
		// Button 3 unlocks "Player13" and destroys locks[2]. The test expects button N to map to
		// item Player1N, lock N-1 and player 10+N.
		Assert.True (GameConstants.isItemUnlocked ("Player13") && screen.locks [2] == null && menu.okButton.activeSelf);
		// The status message clears after half a second.
		Host.Run (0.5f);
		Assert.Equal ("", menu.status.text);

		screen.nameLabel.text = "Ali";
		menu.okBtnClicked ();
		Assert.Equal ("Ali", GameConstants.getPlayerName ());
		Assert.Equal (13, GameConstants.getCurrentPlayer ());
		Host.Run (1);
		// After one second the main menu opens and both the profile and the selected menu are
		// destroyed.
		Assert.True (isOpen ("Menus/MainMenu") && screen == null && menu == null);
	}

	[Fact]
	public void ProfileLoadsTheSavedPlayerAndBuysCharacters () {
		PlayerPrefs.SetString ("playerName", "Ali");
		UserProfileData screen = profile ();
		Assert.Equal ("Ali", screen.nameLabel.text);
		// The first character is free from the start, so its lock is already gone while the second
		// lock remains.
		Assert.True (screen.locks [0] == null && screen.locks [1] != null);
		Assert.Equal ("ground" + GroundTextures.rand + "(Clone)", screen.bg.mainTexture.name);
		Assert.Equal ("floor" + GroundTextures.rand + "(Clone)", screen.ground.mainTexture.name);

		screen.ItemButtonClicked (new GameObject ("2"));
		Assert.Equal (2, selectedMenu ().Player.name == "Reborts/2(Clone)" ? screen.buttonNumber : -1);
		// 600 coins minus a cost of 500 leaves the 100 checked below.
		GameConstants.updateCoins (600);
		screen.unlockItem ();
		Assert.Equal ("bought successfully", screen.status.text);
		Assert.Equal (100, GameConstants.getCoins ());
		Assert.True (GameConstants.isItemUnlocked ("Player12") && screen.locks [1] == null);

		// An empty name keeps the saved "Ali".
		screen.nameLabel.text = "";
		screen.okBtnClicked ();
		Assert.Equal ("Ali", GameConstants.getPlayerName ());
		Assert.Equal (12, GameConstants.getCurrentPlayer ());
		Host.Run (1);
		Assert.True (isOpen ("Menus/MainMenu") && screen == null);
	}

	[Fact]
	public void CharacterStaysLockedWithoutEnoughCoins () {
		UserProfileData screen = profile ();
		screen.ItemButtonClicked (new GameObject ("4"));
		SelectedMenu menu = selectedMenu ();
		// 1400 coins is too few for character 4. Both menus refuse, and the coins stay unchanged.
		GameConstants.updateCoins (1400);
		menu.unlockItem ();
		screen.unlockItem ();
		Assert.Equal ("not enough Coins", menu.status.text);
		Assert.Equal ("not enough Coins", screen.status.text);
		Assert.Equal (1400, GameConstants.getCoins ());
		Assert.False (GameConstants.isItemUnlocked ("Player14"));
		Host.Run (0.5f);
		Assert.Equal ("", menu.status.text + screen.status.text);
	}

	[Fact]
	public void SpeedSliderStartsAtZero () {
		UniformColorChange change = wire (scene ("Uniform").AddComponent<UniformColorChange> ());
		change.speedSet.value = 0.7f;
		UniformColorChange.speedVal = 0.7f;
		change.gameObject.SetActive (true);
		Host.Step ();
		// Both values started at 0.7, so a sum of zero means both were reset, given that neither
		// goes negative.
		Assert.Equal (0, change.speedSet.value + UniformColorChange.speedVal);
	}
}
