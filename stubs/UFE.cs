// Stand-in for the fighting engine UFE: its mode, its config with the roster (filled by the host
// part) and the calls that start a fight or the story opening, which it only records.
using CharacterInfoEditor;

public enum GameMode {
	VersusMode,
	StoryMode,
	KnockoutMode,
	MapMode
}

public class UFE {

	public static GameMode gameMode;
	public static UFEConfig config;
	public static string requestedScreen;

	public static void StartStoryModeOpeningScreen () {
		requestedScreen = "StoryModeOpeningScreen";
	}

	public static void StartGame () {
		requestedScreen = "Game";
	}
}

public class UFEConfig {

	public CharacterInfo player1Character;
	public CharacterInfo player2Character;
	public CharacterInfo[] characters;
}

namespace CharacterInfoEditor {

	public class CharacterInfo {

		public string characterName;
		public int lifePoints;
		public int maxGaugePoints;
		public PhysicsInfo physics = new PhysicsInfo ();
	}

	public class PhysicsInfo {

		public float weight;
	}
}
