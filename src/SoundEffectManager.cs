/*
 * Plays the match's crowd, bell, heartbeat and player-death sounds, each play call first checking
 * ControllerScript's sound setting while stop calls act regardless. The first instance becomes the
 * static instance and later ones destroy their object; on start it stops the background music and
 * starts the crowd loop.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
	public AudioSource crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	public AudioSource heartBeatSound;
	public AudioClip bellSoundClip;
	public AudioClip[] deathSoundClip;

	/// <summary>
	/// Set by the first Awake and read by other scripts through instance.
	/// </summary>
	private static SoundEffectManager mInstance = null;

	public static SoundEffectManager instance{
		get{
			return mInstance;
		}
	}

	public void Awake(){
		if(mInstance == null){
			mInstance = this;
		}else{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}

	void Start ()
	{
		BackgroundMusicController.instance.stop();
		playCrowdSoundBG();
	}

	void Update ()
	{
	
	}

	public void playCrowdSoundBG(){
		if (ControllerScript.isSoundOn ()) {
			crowdSoundBG.Play();
		}
	}

	public void stopCrowdSoundBG(){
		crowdSoundBG.Stop();
	}

	public void playBellSoundClip(){
		if (ControllerScript.isSoundOn ()) {
			GetComponent<AudioSource>().PlayOneShot (bellSoundClip);
		}
	}

	public void playCrowdCheeringVictory(){
		if (ControllerScript.isSoundOn ()) {
			crowdCheeringVictory.Play();
		}
	}

	public void playHeartBeatSound(){
		if (ControllerScript.isSoundOn ()) {
			heartBeatSound.Play();
		}
	}

	public void stopHeartBeatSound(){
		heartBeatSound.Stop();
	}

	public void playPlayerDeathSound(){
		if (ControllerScript.isSoundOn ()) {
			playCrowdCheeringSound ();
			// Random.Range with int arguments excludes the maximum, so the index covers 0 to
			// Length-1.
			int randomSound = Random.Range (0, deathSoundClip.Length);
			GetComponent<AudioSource>().PlayOneShot(deathSoundClip[randomSound]);
		}
	}

	void playCrowdCheeringSound(){
		if (ControllerScript.isSoundOn ()) {
			crowdCheeringVictory.Play();
		}
	}
}
