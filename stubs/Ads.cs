// Stand-in for the ad services: no ad is shown here. AdManager takes the state it is told, and a
// rewarded video is only counted as asked for; there is no video, so there is no reward.
using UnityEngine;

public class AdConstants {

	public enum States {
		OnPlaying,
		OnGameOver
	}

	public static States currentState;
}

public class AdManager : MonoBehaviour {

	public AdConstants.States state;

	public void ChangeState () {
		state = AdConstants.currentState;
	}
}

public class AdController : MonoBehaviour {

	public int rewardedVideosAsked;

	public void ShowRewardedVideo () {
		rewardedVideosAsked++;
	}
}
