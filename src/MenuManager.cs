using UnityEngine;

/// <summary>
/// Main menu scene: opens the menu that state names when the scene starts.
/// </summary>
public class MenuManager : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU,
		LANGUAGE_MENU,
		VERSUS_MENU
	}

	public static MenuState state = MenuState.MAIN_MENU;

	void Start () {
		if (state == MenuState.VERSUS_MENU) {
			Instantiate (Resources.Load ("Menus/VersusMenu"));
		} else {
			Instantiate (Resources.Load ("Menus/MainMenu"));
		}
	}
}
