/*
 * Sets up UFE's six-character roster, the assets that menus and the bridge load by path, and the
 * scene objects they look up by tag. It then wires the versus menu on an inactive object and saves
 * a player and coins before activating it. After that it drives the menu by calling its buttons
 * and stepping host frames, printing labels, sliders, the camera and UFE's state after each step.
 * Static objects and prefs persist throughout, so the order of the calls matters.
 */
using System;
using CharacterInfoEditor;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the versus screen: builds its objects as the scene would, adds the prefabs
/// it opens, then presses its buttons, steps the frames and prints what the screen shows.
/// </summary>
public class Program {

	static VersusMenuListener versus;

	public static void Main () {
		string[] names = {"Training Dummy", "Iron Mike", "Kid Dynamite", "Big George", "The Greatest", "Smokin Joe"};
		UFE.gameMode = GameMode.VersusMode;
		UFE.config = new UFEConfig { characters = new CharacterInfo[names.Length] };
		for (int i = 0; i < names.Length; i++) {
			// Index 3 gives Big George 2000 + 250 * 3 = 2750 life and weight 80 + 5 * 3 = 95. The
			// nested initializer sets weight on the PhysicsInfo the field already holds.
			UFE.config.characters [i] = new CharacterInfo { characterName = names [i], lifePoints = 2000 + 250 * i, maxGaugePoints = 1000, physics = { weight = 80 + 5 * i } };
			GameObject model = new GameObject ("Reborts/" + i);
			// The path matches UFEBridgeScript.showModel's "Reborts/" + index. As an asset, the
			// model stays out of the scene and its scripts never wake.
			Host.AddAsset ("Reborts/" + i, model);
			// The child's root is the asset, so the child is outside the scene too.
			child (model, "mixamorig:HeadTop_End").transform.localPosition = new Vector3 (0, 1.8f, 0);
		}

		GameObject warmUp = new GameObject ("WarmUpPlayersMenu");
		Host.AddAsset ("SubMenus/WarmUpPlayersMenu", warmUp);
		WarmUpPlayersMenuListener warmUpPrefab = warmUp.AddComponent<WarmUpPlayersMenuListener> ();
		warmUpPrefab.player1Name = child (child (warmUp, "Player1Panel"), "Name").AddComponent<UILabel> ();
		warmUpPrefab.player2Name = child (child (warmUp, "Player2Panel"), "Name").AddComponent<UILabel> ();
		// The Popup tag lets the later lookup find the dialog's scene copy; the asset itself is
		// never found because it is not in the scene.
		GameObject coinsAlert = new GameObject ("CoinsAlertDialog") { tag = "Popup" };
		Host.AddAsset ("SubMenus/CoinsAlertDialog", coinsAlert);
		coinsAlert.AddComponent<CoinsAlertDialog> ().requiredCoinsLabel = child (coinsAlert, "RequiredCoins").AddComponent<UILabel> ();

		// The camera must exist before the bridge is added, because AddComponent wakes the bridge
		// at once. Its Awake finds MainCamera by tag and stores the position (0, 5, -20).
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.localPosition = new Vector3 (0, 5, -20);
		camera.AddComponent<Camera> ();
		// Host.running skips disabled scripts, so LateUpdate's LookAt does not run until something
		// enables it.
		camera.AddComponent<CutSceneCamera> ().enabled = false;
		new GameObject ("UFE").AddComponent<UFEBridgeScript> ();
		GameObject ui = new GameObject ("UI Root") { tag = "UI" };
		ui.AddComponent<AdManager> ();
		ui.AddComponent<AdController> ();
		GameObject header = child (ui, "Header");
		header.tag = "Header";
		HeaderMenuListener coins = header.AddComponent<HeaderMenuListener> ();
		coins.coinsLabel = child (header, "Coins").AddComponent<UILabel> ();

		// The versus menu is opened on its own, as MenuManager opens it: its fields are wired on the
		// inactive object, then activating it wakes it.
		GameObject screen = new GameObject ("VersusMenu");
		// While inactive, AddComponent's wake returns early, so Awake waits until SetActive(true)
		// and sees every field wired.
		screen.SetActive (false);
		versus = screen.AddComponent<VersusMenuListener> ();
		versus.player1Name = label (screen);
		versus.player2Name = label (screen);
		versus.ownWeight = label (screen);
		versus.enemyWeight = label (screen);
		versus.instructionText = label (screen);
		versus.ownhealth = slider (screen);
		versus.enemyHealth = slider (screen);
		versus.ownGauge = slider (screen);
		versus.enemyGauge = slider (screen);
		versus.changeEnemyButton = child (screen, "ChangeEnemy");
		versus.HealthButton = child (screen, "Health");
		versus.powerButton = child (screen, "Power");

		PlayerPrefs.SetString ("tempPlayerName", "Rocky");
		// selectMyPlayer subtracts 10, giving roster index 2: Kid Dynamite, with 2500 life and
		// weight 90.
		GameConstants.saveCurrentPlayer (12);
		GameConstants.updateCoins (120);
		screen.SetActive (true);
		// This first frame runs Start on every woken script; HeaderMenuListener.Start writes 120
		// into the coins label.
		Host.Step ();
		Console.WriteLine (versus.instructionText.text + ", coins: " + coins.coinsLabel.text);
		printFighters ();

		versus.addHealth ();
		Console.WriteLine ("Bought health for 50 coins, coins: " + coins.coinsLabel.text);
		printFighters ();
		versus.addPower ();
		Host.Step ();
		Console.WriteLine ("Power costs 100 coins: the coins alert asks for " + GameObject.FindGameObjectWithTag ("Popup").GetComponent<CoinsAlertDialog> ().requiredCoinsLabel.text + " more");

		versus.nextMatchButtonClicked ();
		Host.Step ();
		Host.Step ();
		WarmUpPlayersMenuListener warmUpMenu = WarmUpPlayersMenuListener.Share;
		Console.WriteLine ("Warm-up: " + warmUpMenu.player1Name.text + " at " + warmUpMenu.player1.transform.position + ", the camera turned to its head: " + camera.transform.eulerAngles);
		// At timeScale 1 this steps 250 frames of 0.02 seconds, so Invokes due within that time
		// fire.
		Host.Run (5);
		Console.WriteLine ("Warm-up: " + warmUpMenu.player2Name.text + " at " + warmUpMenu.player2.transform.position + ", the camera turned to its head: " + camera.transform.eulerAngles);
		Host.Run (5);
		Console.WriteLine ("Fight: UFE asked for " + UFE.requestedScreen + ", " + UFE.config.player1Character.characterName + " vs "
			+ UFE.config.player2Character.characterName + ", ads " + ui.GetComponent<AdManager> ().state
			+ ", camera field of view " + camera.GetComponent<Camera> ().fieldOfView + ", fighters left: " + (GameObject.FindGameObjectWithTag ("Player1") != null));
	}

	static void printFighters () {
		Console.WriteLine ("  " + versus.player1Name.text + " as " + UFE.config.player1Character.characterName + ": life " + versus.ownhealth.value + ", power " + versus.ownGauge.value + ", " + versus.ownWeight.text);
		Console.WriteLine ("  " + versus.player2Name.text + ": life " + versus.enemyHealth.value + ", power " + versus.enemyGauge.value + ", " + versus.enemyWeight.text);
	}

	/// <summary>
	/// The constructor registers the object in Host.objects, and setting transform.parent attaches
	/// it to the parent.
	/// </summary>
	static GameObject child (GameObject parent, string name) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Every label is named "Label", so callers keep the returned reference rather than finding it
	/// by name.
	/// </summary>
	static UILabel label (GameObject screen) {
		return child (screen, "Label").AddComponent<UILabel> ();
	}

	static UISlider slider (GameObject screen) {
		return child (screen, "Slider").AddComponent<UISlider> ();
	}
}
