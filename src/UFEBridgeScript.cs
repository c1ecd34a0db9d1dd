using UnityEngine;

/// <summary>
/// Bridge between the menus and the fighting engine: picks both fighters from UFE's roster, shows
/// their models and starts the fight.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU,
		VERSUS_MENU
	}

	public static MenuState state = MenuState.MAIN_MENU;
	public static UFEBridgeScript instance;

	/// <summary>
	/// Index into UFE's roster; 0 is never an enemy.
	/// </summary>
	public int enemyIndex = 1;
	public string enemyName;

	private Transform mainCamera;
	private Vector3 cameraPosition;
	private Quaternion cameraRotation;

	void Awake () {
		instance = this;
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		cameraPosition = mainCamera.position;
		cameraRotation = mainCamera.localRotation;
	}

	public void setCameraToInitialPosition () {
		mainCamera.position = cameraPosition;
		mainCamera.localRotation = cameraRotation;
	}

	/// <summary>
	/// The saved player id is the roster index plus 10, so player 11 is character 1.
	/// </summary>
	public void selectMyPlayer () {
		int index = GameConstants.getCurrentPlayer () - 10;
		UFE.config.player1Character = UFE.config.characters [index];
		showModel (index, "Player1");
	}

	public void InstantiateEnemy () {
		selectEnemy ();
		enemyName = UFE.config.player2Character.characterName;
		showModel (enemyIndex, "Player2");
	}

	public void selectEnemy () {
		UFE.config.player2Character = UFE.config.characters [enemyIndex];
	}

	public void enemyChangeIndexUp () {
		enemyIndex = enemyIndex + 1 < UFE.config.characters.Length ? enemyIndex + 1 : 1;
		InstantiateEnemy ();
	}

	public void enemyChangeIndexDown () {
		enemyIndex = enemyIndex > 1 ? enemyIndex - 1 : UFE.config.characters.Length - 1;
		InstantiateEnemy ();
	}

	public void fightMenuCalled () {
		UFE.StartGame ();
	}

	public void mainMenuCalled () {
		state = MenuState.MAIN_MENU;
		Instantiate (Resources.Load ("Menus/MainMenu"));
	}

	public void GoToKnockoutModeScreen () {
		Instantiate (Resources.Load ("Menus/KnockoutModeMenu"));
	}

	public void GoToMapModeScreen () {
		Instantiate (Resources.Load ("Menus/MapModeMenu"));
	}

	/// <summary>
	/// Shows the character's model "Reborts/index" under the tag, in place of the last one.
	/// </summary>
	void showModel (int index, string tag) {
		Destroy (GameObject.FindGameObjectWithTag (tag));
		GameObject model = Instantiate (Resources.Load ("Reborts/" + index)) as GameObject;
		model.tag = tag;
	}
}
