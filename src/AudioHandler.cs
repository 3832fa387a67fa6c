using UnityEngine;
public class AudioHandler : MonoBehaviour{
	// Use this for initialization
	void Start () {
		SocialExample.authenticateUser();
		MobileAds.showAd();
		// With nothing saved, sound starts on and at full volume.
		audio.mute = (PlayerPrefs.GetInt("isSoundOn",1)==0)?true:false;
		audio.volume = PlayerPrefs.GetFloat("volume",1);
		audio.Play();

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Stop rather than Pause, so resuming restarts the track from the beginning.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			audio.Stop();
		} else {
			audio.Play();
		}
	}

}
