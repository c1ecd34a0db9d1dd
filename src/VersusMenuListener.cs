/*
 * Sets up the pre-fight versus screen: it picks the enemy index by game mode, clears both
 * configured characters, has UFEBridgeScript select the player and create the enemy, then fills
 * names plus health, gauge and weight readouts. Sliders are scaled against caps of 5000 life
 * points and 2000 gauge points. The health and power buttons spend coins to raise the player's
 * character stats and hide once a stat reaches its cap; back returns to the current mode's screen
 * and removes both fighters, and next opens the warm-up menu.
 */
using UnityEngine;

public class VersusMenuListener : MonoBehaviour
{
	public UILabel player1Name;
	public UILabel player2Name;
	public UISprite team1Flag;
	public UISprite team2Flag;

	public GameObject instruction;
	public UILabel instructionText;

	public CharacterInfoEditor.CharacterInfo myInfo;
	public GameObject changeEnemyButton;
	public UISlider ownhealth,enemyHealth,ownGauge,enemyGauge;
	public UILabel ownWeight,enemyWeight;
	public GameObject powerButton,HealthButton;

	void Awake ()
	{
		player1Name.text = GameConstants.getTempPlayerName ();
		
		UFEBridgeScript.instance.setCameraToInitialPosition ();
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		
		if (UFE.gameMode == GameMode.KnockoutMode) {
			// The knockout ladder has already set enemyIndex.
		} else if (UFE.gameMode == GameMode.MapMode) {
			// Map levels cycle through enemies by level modulo 11, with a remainder of 0 mapped to
			// index 5; e.g. level 22 gives enemy 5, level 13 gives enemy 2.
			UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo % 11;
			if (UFEBridgeScript.instance.enemyIndex == 0) {
				UFEBridgeScript.instance.enemyIndex = 5;
			}
			Debug.Log("Enemy Index:"+UFEBridgeScript.instance.enemyIndex);
		} else {
			UFEBridgeScript.instance.enemyIndex = 1;
		}
		
		// myInfo below reads player1Character, so selectMyPlayer must set it before that line.
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;
		
		UFEBridgeScript.instance.selectMyPlayer ();
		UFEBridgeScript.instance.InstantiateEnemy ();
		
		player2Name.text = UFEBridgeScript.instance.enemyName;
		
		if (UFE.gameMode == GameMode.KnockoutMode) {
			changeEnemyButton.SetActive (false);
		} else if (UFE.gameMode == GameMode.MapMode) {
			changeEnemyButton.SetActive (false);
		} else {
			instructionText.text = "VERSUS MENU";
			changeEnemyButton.SetActive (true);
		}

		myInfo = UFE.config.player1Character;

		// E.g. 2500 life points fills half the slider, and 1000 gauge points fills half the gauge.
		ownhealth.value = myInfo.lifePoints/5000f;
		ownGauge.value = myInfo.maxGaugePoints/2000f;
		ownWeight.text = UFE.config.player1Character.physics.weight+" kg";

		if (UFE.gameMode == GameMode.MapMode) {
			// Enemy life is written into the shared character config and grows with progress: map
			// level 5 gives 1000 + 600 = 1600, and knockout match number 2 gives 1000 + 300 * 3 =
			// 1900.
			UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints = (1000 + (120 * GameConstants.MapLevelNo));
		} else if (UFE.gameMode == GameMode.KnockoutMode) {
			UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + (300 * (UFEGameConstants.getKnockoutMatchNumber () + 1));
		}
		enemyHealth.value = UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints/5000f;
		enemyGauge.value = UFE.config.characters [UFEBridgeScript.instance.enemyIndex].maxGaugePoints/2000f;
		enemyWeight.text = UFE.config.characters [UFEBridgeScript.instance.enemyIndex].physics.weight+" kg";

		// Buttons for stats already at or above the cap are hidden from the start.
		if (ownhealth.value >= 1) {
			HealthButton.SetActive (false);
		}
		if (ownGauge.value >= 1) {
			powerButton.SetActive (false);
		}
	}
	
	public void backButtonClicked ()
	{
		
		Debug.Log ("/////////////////////backButtonClicked");
		if (UFE.gameMode == GameMode.VersusMode) {
			UFEBridgeScript.instance.mainMenuCalled ();
			// Fighters are found by their Player1 and Player2 tags; in any other mode they are
			// left and only this menu is destroyed.
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
		} else if (UFE.gameMode == GameMode.KnockoutMode) {
			UFEBridgeScript.instance.GoToKnockoutModeScreen ();
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
		} else if (UFE.gameMode == GameMode.MapMode) {
			UFEBridgeScript.instance.GoToMapModeScreen ();
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
		}
		Destroy (this.transform.root.gameObject);
	}
	
	public void nextMatchButtonClicked ()
	{
		Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
		Destroy (this.transform.root.gameObject);
	}
	
	public void changeEnemyIndexUp ()
	{
		UFEBridgeScript.instance.enemyChangeIndexUp ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	public void changeEnemyIndexDown ()
	{
		UFEBridgeScript.instance.enemyChangeIndexDown ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	void randomEnemyCountry ()
	{
		// Index 0 is excluded, so the random flag comes from the remaining teams.
		int randomTeam = Random.Range (1, ControllerScript.getArrayOfTeams ().Length);
		team2Flag.spriteName = ControllerScript.getTeamNameInt (randomTeam);
		
	}

	public void addHealth(){
		// Each purchase costs 50 coins for 100 life points and is allowed while life is under
		// 5000, so a last step from 4950 reaches 5050.
		if (GameConstants.getCoins () >= 50 && UFE.config.player1Character.lifePoints < 5000) {
			UFE.config.player1Character.lifePoints +=100;
			GameConstants.updateCoins(GameConstants.getCoins () - 50);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();

			ownhealth.value = myInfo.lifePoints/5000f;
		} else {
			// The dialog is told how many coins are missing; e.g. holding 30 coins sets
			// requiredCoins to 20.
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins ();
		}

		if (ownhealth.value >= 1) {
			HealthButton.SetActive (false);
		}
	}
	
	public void addPower(){
		// Power costs 100 coins for 20 gauge points while the gauge is under 2000.
		if (GameConstants.getCoins () >= 100 && UFE.config.player1Character.maxGaugePoints < 2000) {
			UFE.config.player1Character.maxGaugePoints +=20;
			GameConstants.updateCoins(GameConstants.getCoins () - 100);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			
			ownGauge.value = myInfo.maxGaugePoints/2000f;
		} else {
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins ();
		}
		
		if (ownGauge.value >= 1) {
			powerButton.SetActive (false);
		}
	}
}
