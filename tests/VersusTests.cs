/*
 * xUnit scene tests that build the versus screen and its warm-up menu from the SceneTest helpers
 * and check the prices of health and power, the enemy chosen per game mode, the back navigation
 * and the hand-off to the fight. The versus helper sets UFE.gameMode and creates every prefab the
 * screen can open before it activates the versus scene and steps the host once. The warmUp helper
 * runs roster, versus and the next-match click in that order, so each warm-up test starts from a
 * live versus screen. Tests that try several modes call Host.Reset and roster again between them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the versus screen and the warm-up before the fight.
/// </summary>
public class VersusTests : SceneTest {

	/// <summary>
	/// The warm-up menu, the coins alert and the three menus are created before the versus scene is
	/// activated, so its buttons have something to open.
	/// </summary>
	VersusMenuListener versus (GameMode mode) {
		UFE.gameMode = mode;
		bridge ();
		uiRoot ();
		wire (prefab ("SubMenus/CoinsAlertDialog").AddComponent<CoinsAlertDialog> ());
		GameObject warmUp = prefab ("SubMenus/WarmUpPlayersMenu");
		WarmUpPlayersMenuListener listener = warmUp.AddComponent<WarmUpPlayersMenuListener> ();
		listener.player1Name = add<UILabel> (child (warmUp, "player1Panel"));
		listener.player2Name = add<UILabel> (child (warmUp, "player2Panel"));
		foreach (string menu in new [] {"Menus/MainMenu", "Menus/KnockoutModeMenu", "Menus/MapModeMenu"}) {
			prefab (menu);
		}
		VersusMenuListener versus = wire (scene ("VersusMenu").AddComponent<VersusMenuListener> ());
		versus.gameObject.SetActive (true);
		// One step lets the newly activated listener run before any assertion reads its labels.
		Host.Step ();
		return versus;
	}

	[Fact]
	public void VersusScreenShowsBothFightersAndSellsHealthAndPower () {
		GameConstants.saveCurrentPlayer (12);
		PlayerPrefs.SetString ("tempPlayerName", "Ali");
		GameConstants.updateCoins (170);
		roster ();
		VersusMenuListener menu = versus (GameMode.VersusMode);
		Assert.Equal (new [] {"Ali", "Boxer1", "72 kg", "71 kg", "VERSUS MENU"}, new [] {menu.player1Name.text, menu.player2Name.text,
			menu.ownWeight.text, menu.enemyWeight.text, menu.instructionText.text});
		Assert.Equal (new [] {0.4f, 0.5f, 0.4f, 0.5f}, new [] {menu.ownhealth.value, menu.ownGauge.value, menu.enemyHealth.value, menu.enemyGauge.value});
		Assert.Equal ("Reborts/2(Clone)", GameObject.FindGameObjectWithTag ("Player1").name);
		Assert.Equal ("Reborts/1(Clone)", GameObject.FindGameObjectWithTag ("Player2").name);

		// Health bars are life over 5000, as the knockout and map checks also use: 2100 / 5000 =
		// 0.42. Starting from 170 coins, this health buy plus one power buy leave 20 coins in the
		// header.
		menu.addHealth ();
		menu.addPower ();
		Assert.Equal (new [] {2100, 1020}, new [] {UFE.config.player1Character.lifePoints, UFE.config.player1Character.maxGaugePoints});
		Assert.Equal (new [] {0.42f, 0.51f}, new [] {menu.ownhealth.value, menu.ownGauge.value});
		Assert.Equal ("20", GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().coinsLabel.text);
		// With 20 coins left, this power buy is refused. The alert asks for 80 more and
		// maxGaugePoints stays at 1020.
		menu.addPower ();
		Host.Step ();
		Assert.Equal ("80", GameObject.FindGameObjectWithTag ("SubMenus/CoinsAlertDialog").GetComponent<CoinsAlertDialog> ().requiredCoinsLabel.text);
		Assert.Equal (1020, UFE.config.player1Character.maxGaugePoints);

		// The enemy index wraps around. Going down from Boxer1 gives Boxer8, and two steps up pass
		// Boxer1 to reach Boxer2, whose model matches player 1's.
		menu.changeEnemyIndexDown ();
		Assert.Equal ("Boxer8", menu.player2Name.text);
		menu.changeEnemyIndexUp ();
		menu.changeEnemyIndexUp ();
		Assert.Equal ("Boxer2", menu.player2Name.text);
		Assert.Equal ("Reborts/2(Clone)", GameObject.FindGameObjectWithTag ("Player2").name);

		menu.nextMatchButtonClicked ();
		// Unity's overloaded == reports a destroyed object as null, which shows that the click
		// destroyed the versus menu.
		Assert.True (isOpen ("SubMenus/WarmUpPlayersMenu") && menu == null);
	}

	[Fact]
	public void KnockoutAndMapModesSetTheEnemyAndItsLifeAndGoBackToTheirScreens () {
		// Knockout match 2 gives Boxer1 with 1900 life, and the change-enemy button stays hidden
		// in this mode.
		UFEGameConstants.setKnockoutMatchNumber (2);
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		roster ();
		VersusMenuListener knockout = versus (GameMode.KnockoutMode);
		Assert.Equal ("Boxer1", knockout.player2Name.text);
		Assert.Equal (UFEBridgeScript.MenuState.VERSUS_MENU, UFEBridgeScript.state);
		Assert.Equal (1900 / 5000f, knockout.enemyHealth.value);
		Assert.False (knockout.changeEnemyButton.activeSelf);
		knockout.backButtonClicked ();
		Assert.True (isOpen ("Menus/KnockoutModeMenu") && GameObject.FindGameObjectWithTag ("Player1") == null);

		Host.Reset ();
		// Map level 11 gives Boxer5 with 2320 life.
		GameConstants.MapLevelNo = 11;
		roster ();
		VersusMenuListener map = versus (GameMode.MapMode);
		Assert.Equal ("Boxer5", map.player2Name.text);
		Assert.Equal (2320 / 5000f, map.enemyHealth.value);
		map.backButtonClicked ();
		Assert.True (isOpen ("Menus/MapModeMenu") && GameObject.FindGameObjectWithTag ("Player2") == null);

		Host.Reset ();
		roster ();
		// In versus mode, going back returns to the main menu and puts the bridge state back to
		// MAIN_MENU.
		versus (GameMode.VersusMode).backButtonClicked ();
		Assert.True (isOpen ("Menus/MainMenu"));
		Assert.Equal (UFEBridgeScript.MenuState.MAIN_MENU, UFEBridgeScript.state);
	}

	[Fact]
	public void BuyButtonsHideAtTheCapAndNoCoinsOpenTheAlert () {
		GameConstants.updateCoins (30);
		roster ();
		// A life of 5000 hides the health button, while a gauge of 1980 can still be bought. With
		// 30 coins the alert asks for 70, and after topping up to 100 the purchase succeeds and
		// the power button hides.
		UFE.config.characters [1].lifePoints = 5000;
		UFE.config.characters [1].maxGaugePoints = 1980;
		VersusMenuListener menu = versus (GameMode.VersusMode);
		Assert.False (menu.HealthButton.activeSelf);
		Assert.True (menu.powerButton.activeSelf);
		menu.addPower ();
		Host.Step ();
		Assert.Equal ("70", GameObject.FindGameObjectWithTag ("SubMenus/CoinsAlertDialog").GetComponent<CoinsAlertDialog> ().requiredCoinsLabel.text);
		GameConstants.updateCoins (100);
		menu.addPower ();
		Assert.False (menu.powerButton.activeSelf);
	}

	WarmUpPlayersMenuListener warmUp (GameMode mode) {
		roster ();
		versus (mode).nextMatchButtonClicked ();
		Host.Step ();
		// The warm-up listener is reached through its static Share, because the next-match click
		// is what opens that menu.
		return WarmUpPlayersMenuListener.Share;
	}

	[Fact]
	public void WarmUpShowsEachFighterThenStartsTheFight () {
		WarmUpPlayersMenuListener menu = warmUp (GameMode.VersusMode);
		GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
		CutSceneCamera cutScene = camera.GetComponent<CutSceneCamera> ();
		Assert.Equal (new [] {-7f, 7f, 3f}, new [] {menu.player1.transform.position.x, menu.player2.transform.position.x, menu.player2.transform.localScale.y});
		Assert.Same (menu.player1.transform.GetChild (0), cutScene.target);
		Assert.True (cutScene.enabled && menu.player1Name.transform.parent.gameObject.activeSelf);
		Assert.Equal (40, camera.GetComponent<Camera> ().fieldOfView);
		// One more step turns the cut-scene camera to a yaw of about 225 degrees.
		Host.Step ();
		Assert.Equal (225, camera.transform.eulerAngles.y, 1);

		Host.Run (5);
		Assert.Same (menu.player2.transform.GetChild (0), cutScene.target);
		Assert.Equal ("Boxer1", menu.player2Name.text);
		Assert.False (menu.player1Name.transform.parent.gameObject.activeSelf);
		Assert.Equal ("WarmupAnimation", menu.player2.GetComponent<Animator> ().playing);

		// A reference to player 1 is kept so the test can check that it is destroyed once the
		// fight screen is requested.
		GameObject player1 = menu.player1;
		Host.Run (5);
		Assert.Equal ("Game", UFE.requestedScreen);
		Assert.Equal (AdConstants.States.OnPlaying, GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().state);
		Assert.Equal (new [] {16f, 10f}, new [] {camera.GetComponent<Camera> ().fieldOfView, camera.GetComponent<Camera> ().nearClipPlane});
		Assert.False (cutScene.enabled);
		Assert.True (menu == null && player1 == null);
	}

	[Fact]
	public void StoryModeOpensItsOpeningScreenInsteadOfTheFight () {
		UFE.requestedScreen = null;
		// StartGame is called directly instead of waiting out both warm-up shots.
		warmUp (GameMode.StoryMode).StartGame ();
		Assert.Equal ("StoryModeOpeningScreen", UFE.requestedScreen);
	}
}
