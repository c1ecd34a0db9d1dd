/*
 * Tests for the fight scene. Each test builds inactive scene objects and registers prefab assets
 * on an engine that SceneTest resets first. It then lets wire fill the public object fields,
 * activates the objects so their scripts start, and moves the clock with Host.Step for one frame
 * or Host.Run for a span of seconds. Static game settings are set before activation, because the
 * scripts read them when they start. The test then checks labels, active flags and playing sounds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the fight scene: spawn, stats, effects, sounds, cameras and the tutorial.
/// </summary>
public class InGameTests : SceneTest {

	[Fact]
	public void EditorOnlyObjectIsGoneAfterItsFirstFrame () {
		GameObject go = scene ("EditorOnly");
		go.AddComponent<DestroySelf> ();
		go.SetActive (true);
		Assert.False (go == null);
		Host.Step ();
		Assert.True (go == null);
	}

	[Fact]
	public void OpponentOfTeam2SpawnsAndPlaysIdle () {
		// Team 2's number picks the prefab path Prefabs/Opponents/Opponent_3. prefab() tags the
		// asset with its path, so the spawned child's tag shows which asset was copied. The scale
		// and height are compared exactly as floats.
		ControllerScript.team2 = 3;
		prefab ("Prefabs/Opponents/Opponent_3").AddComponent<Animator> ();
		GameObject spawn = scene ("Spawn");
		spawn.AddComponent<EnemyInstantiationScript> ();
		spawn.SetActive (true);
		Transform opponent = spawn.transform.GetChild (0);
		Assert.Equal ("mixamorig:Hips", opponent.name);
		Assert.Equal ("Prefabs/Opponents/Opponent_3", opponent.gameObject.tag);
		Assert.Equal (0.8372937f, opponent.localScale.y);
		Assert.Equal (1.142179f, opponent.position.y);
		Assert.Equal ("Idle", opponent.GetComponent<Animator> ().playing);
	}

	[Fact]
	public void MatchStatsGoBackToZero () {
		// Every counter is set to 3 or 4, so the sum of zero after the reset shows that all eight
		// were cleared, provided none goes below zero.
		GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamGoals = GameStatsScript.ownTeamAttacks = GameStatsScript.otherTeamAttacks = 3;
		GameStatsScript.ownTeamCorner = GameStatsScript.otherTeamCorner = GameStatsScript.ownTeamPasses = GameStatsScript.otherTeamPasses = 4;
		GameStatsScript.resetStatsData ();
		Assert.Equal (0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamGoals + GameStatsScript.ownTeamAttacks + GameStatsScript.otherTeamAttacks
			+ GameStatsScript.ownTeamCorner + GameStatsScript.otherTeamCorner + GameStatsScript.ownTeamPasses + GameStatsScript.otherTeamPasses);
	}

	[Fact]
	public void BloodShowsAfterTheCallAndHidesWhenItsFadeEnds () {
		InGameEffectsMenuManager effects = wire (scene ("Effects").AddComponent<InGameEffectsMenuManager> ());
		effects.gameObject.SetActive (true);
		// A second manager that starts while one exists is destroyed, and the first stays the
		// instance.
		GameObject second = scene ("Effects");
		second.AddComponent<InGameEffectsMenuManager> ();
		second.SetActive (true);
		Assert.True (second == null);
		Assert.Same (effects, InGameEffectsMenuManager.instance);

		effects.ownPlayerBlood.SetActive (false);
		effects.opponentPlayerBlood.SetActive (false);
		effects.displayOwnPlayerBoold ();
		effects.displayOpponentPlayerBoold ();
		// Time adds up across the runs. At 0.1 s both are still hidden, at 0.8 s both show, and at
		// 1.0 s both are hidden again.
		Host.Run (0.1f);
		Assert.False (effects.ownPlayerBlood.activeSelf || effects.opponentPlayerBlood.activeSelf);
		Host.Run (0.7f);
		Assert.True (effects.ownPlayerBlood.activeSelf && effects.opponentPlayerBlood.activeSelf);
		Host.Run (0.2f);
		Assert.False (effects.ownPlayerBlood.activeSelf || effects.opponentPlayerBlood.activeSelf);

		effects.displayOwnLowPowerSprite ();
		Assert.True (effects.ownPlayerLowPowerBlood.activeSelf);
		effects.hideOwnLowPowerSprite ();
		Assert.False (effects.ownPlayerLowPowerBlood.activeSelf);
	}

	[Fact]
	public void PlayerTurntableStartsHalfASecondAfterStart () {
		GameObject player = scene ("Player");
		Animator animator = player.AddComponent<Animator> ();
		TweenRotation spin = player.AddComponent<TweenRotation> ();
		animator.enabled = spin.enabled = false;
		player.AddComponent<SetupMyPlayerValues> ();
		player.SetActive (true);
		// After 0.4 s both are still off, and by 0.6 s both are on, so the delay falls between the
		// two.
		Host.Run (0.4f);
		Assert.False (animator.enabled || spin.enabled);
		Host.Run (0.2f);
		Assert.True (animator.enabled && spin.enabled);
	}

	[Fact]
	public void FollowCameraMovesBehindAndAboveItsTargetDamped () {
		GameObject target = scene ("Boxer");
		target.transform.eulerAngles = new Vector3 (0, 90, 0);
		target.SetActive (true);
		GameObject camera = scene ("Camera");
		camera.AddComponent<SmoothFollow> ().target = target.transform;
		camera.SetActive (true);
		// Precision 3 compares to three decimal places.
		Host.Step ();
		// One frame of 0.02 s turns the heading 90 * 3 * 0.02 = 5.4 degrees and lifts 5 * 2 * 0.02.
		Assert.Equal (-10 * System.Math.Sin (5.4 * System.Math.PI / 180), camera.transform.position.x, 3);
		// A camera 10 back and 0.2 up that faces the target pitches down by atan2(0.2, 10), about
		// 1.15 degrees, which lies inside the checked range.
		Assert.Equal (0.2f, camera.transform.position.y, 3);
		Assert.Equal (5.4f, camera.transform.eulerAngles.y, 3);
		Assert.InRange (camera.transform.eulerAngles.x, 1, 2);
	}

	/// <summary>
	/// The music object is started first, so the sound manager finds an instance whose music it can
	/// stop. wire adds the AudioSource children, but it never fills AudioClip fields, so the clips
	/// are set by hand. One Host.Step runs Start.
	/// </summary>
	SoundEffectManager sounds () {
		GameObject music = scene ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BackgroundMusicController> ();
		music.SetActive (true);
		GameObject go = scene ("Sounds");
		go.AddComponent<AudioSource> ();
		SoundEffectManager manager = wire (go.AddComponent<SoundEffectManager> ());
		manager.bellSoundClip = new AudioClip ();
		manager.deathSoundClip = new [] { new AudioClip () };
		go.SetActive (true);
		Host.Step ();
		return manager;
	}

	[Fact]
	public void SoundEffectsPlayOverTheCrowdInsteadOfTheMusic () {
		SoundEffectManager manager = sounds ();
		GameObject second = scene ("Sounds");
		second.AddComponent<SoundEffectManager> ();
		second.SetActive (true);
		Assert.True (second == null);
		Assert.False (BackgroundMusicController.instance.GetComponent<AudioSource> ().isPlaying);
		Assert.True (manager.crowdSoundBG.isPlaying);

		// lastOneShot records the clip most recently given to PlayOneShot on the manager's own
		// source.
		AudioSource oneShots = manager.GetComponent<AudioSource> ();
		manager.playBellSoundClip ();
		Assert.Same (manager.bellSoundClip, oneShots.lastOneShot);
		manager.playHeartBeatSound ();
		Assert.True (manager.heartBeatSound.isPlaying);
		manager.stopHeartBeatSound ();
		Assert.False (manager.heartBeatSound.isPlaying);
		manager.playPlayerDeathSound ();
		Assert.Same (manager.deathSoundClip [0], oneShots.lastOneShot);
		Assert.True (manager.crowdCheeringVictory.isPlaying);
	}

	[Fact]
	public void NoSoundPlaysWhileSoundIsOff () {
		// The setting is stored before sounds() builds the manager, so the manager already sees
		// sound as off when it starts.
		PlayerPrefs.SetInt ("sound", 0);
		SoundEffectManager manager = sounds ();
		manager.playBellSoundClip ();
		manager.playCrowdCheeringVictory ();
		manager.playHeartBeatSound ();
		manager.playPlayerDeathSound ();
		Assert.False (manager.crowdSoundBG.isPlaying || manager.crowdCheeringVictory.isPlaying || manager.heartBeatSound.isPlaying);
		// A null lastOneShot shows that no one-shot was played at all, neither the bell nor the
		// death clip.
		Assert.Null (manager.GetComponent<AudioSource> ().lastOneShot);
	}

	TutorialMenuManager tutorial () {
		TutorialMenuManager tutorial = scene ("Tutorial").AddComponent<TutorialMenuManager> ();
		// The label sits under a "panel" child, so the later check on the label's parent tests
		// whether the whole panel was hidden.
		tutorial.instructionLabel = add<UILabel> (child (tutorial.gameObject, "panel"));
		tutorial.instructionLabel.gameObject.AddComponent<UILocalize> ();
		tutorial.instructionLabel.gameObject.AddComponent<TypewriterEffect> ();
		// The close button starts hidden, so seeing it active later shows that the tutorial turned
		// it on.
		wire (tutorial).closeButton.SetActive (false);
		tutorial.gameObject.SetActive (true);
		// Six seconds let the intro finish before the first prompt is read.
		Host.Run (6);
		return tutorial;
	}

	[Fact]
	public void TutorialTeachesEachMoveInTurn () {
		TutorialMenuManager menu = tutorial ();
		Assert.Equal ("Tap, To Perform Jab!", menu.instructionLabel.text);
		Assert.True (menu.leftJabButton.activeSelf && !menu.crossButton.activeSelf);
		string[] moves = {"jab", "cross", "upperCutLeft", "upperCutRight", "hookRight", "hookLeft", "doubleTap"};
		string[] next = {"Tap, To Perform Cross!", "Swipe, To Perform Upper Cut Left!", "Swipe, To Perform Upper Cut Right!",
			"Swipe, To Perform Hook Right!", "Swipe, To Perform Hook Left!", "Double Tap, To Perform Double Punch!", "Thats it for NOW !!!"};
		// Each move answers "Great!!!" at once, and three seconds later the prompt for the next
		// move appears. After doubleTap, the last move, the closing line appears.
		for (int i = 0; i < moves.Length; i++) {
			menu.gameObject.SendMessage (moves [i] + "Performed");
			Assert.Equal ("Great!!!", menu.instructionLabel.text);
			Host.Run (3);
			Assert.Equal (next [i], menu.instructionLabel.text);
		}
		Host.Run (3);
		Assert.Equal ("Do some practice and get your hands on", menu.instructionLabel.text);
		Assert.True (menu.closeButton.activeSelf);
		Host.Run (6);
		Assert.False (menu.instructionLabel.transform.parent.gameObject.activeSelf);

		// The settings prefab is registered, so opening it can be seen through its tag.
		prefab ("SubMenus/SettingsMenu");
		menu.settingButtonCliced ();
		Assert.True (isOpen ("SubMenus/SettingsMenu"));
		menu.closeButtonCliced ();
		Assert.True (GameConstants.isItemUnlocked ("Tutorial"));
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialIgnoresMovesOutOfTurn () {
		TutorialMenuManager menu = tutorial ();
		// None of these is the jab the tutorial waits for, so the first prompt and its button stay
		// as they were.
		foreach (string move in new [] {"upperCutLeft", "hookLeft", "doubleTap"}) {
			menu.gameObject.SendMessage (move + "Performed");
		}
		Assert.Equal ("Tap, To Perform Jab!", menu.instructionLabel.text);
		Assert.True (menu.leftJabButton.activeSelf);
	}
}
