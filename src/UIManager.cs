/*
 * Handles main-menu UI events; buttons call these public methods to start a normal or challenge
 * run, slide panels in and out, and save sound settings. Panels move by toggling the isHidden bool
 * on their Animators, and each animator is enabled before its bool is set. Settings and records
 * live in PlayerPrefs: PlayerStateListener reads isSoundOn and volume, and the play menu shows the
 * stored highscore, percent and GetTotal values. The leaderboard and achievement buttons pass
 * straight through to SocialExample.
 */
using UnityEngine;
using UnityEngine.UI;



public class UIManager : MonoBehaviour {

	//animators
	public Animator startButton;
	public Animator content_panel;
	public Animator gear_icon;
	public Animator back_btn;

	public Animator gear_slide;
	public Animator social_icon;
	public Animator social_panel;
	public Animator settingsButton;
	public Animator dialog;
	public Animator label;
	public Animator hunt;
	public Animator challenges;
	public Animator social_slide;

	public GameObject mainCamera;

	public Toggle sound;
	public Slider volume;

	public Text bestHunt;
	public Text bestPercentage;
	public Text challengesCleared;


	public void StartGame()
	{
		// Zero turns challenge mode off, so GameStatistics only counts kills in the next scene.
		PlayerPrefs.SetInt ("challenge", 0);
        Application.LoadLevel("Shooter");
	}
	public void challengeMenu()
	{
        Application.LoadLevel("Challenges");
	}

	public void OpenSettings()
	{
		// Each animator is enabled before SetBool, the same order that toggleMenu and playMenu
		// use.
		startButton.enabled = true;
		settingsButton.enabled = true;
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dialog.enabled = true;
		dialog.SetBool ("isHidden", false);
		// The stored value 1 means on, as PlayerStateListener reads it.
		sound.isOn = PlayerPrefs.GetInt ("isSoundOn", 1) == 1 ? true : false;
		volume.value = PlayerPrefs.GetFloat ("volume", 1f);
	}

	public void closeSettings()
	{
		startButton.SetBool ("isHidden", false);
		settingsButton.SetBool ("isHidden", false);
		dialog.SetBool ("isHidden", true);
	}

	public void toggleSound(bool flag )
	{
		// On is saved as 1, off as 0.
		int val = flag ? 1 : 0;
		PlayerPrefs.SetInt ("isSoundOn", val );

	}

	public void facebook()
	{
		Application.OpenURL ("https://facebook.com/dradanex");
	}

	public void twitter()
	{
		Application.OpenURL("https://twitter.com/dradanex");
	}

	public void volumeChanged (float volume)
	{
		// Stored as given; PlayerStateListener applies it to the shot sound when its scene starts.
		PlayerPrefs.SetFloat ("volume", volume);
	}

	public void toggleMenu()
	{
		content_panel.enabled = true;
		gear_icon.enabled = true;
		bool val;
			// Reads the panel's current flag and writes its opposite to both animators, so each
			// call flips the panel and the icon together.
			val = content_panel.GetBool ("isHidden");
			content_panel.SetBool ("isHidden", !val);
			gear_icon.SetBool ("isHidden", !val);

	}

	public void socialMenu()
	{
		Debug.Log ("Hey");
		social_panel.enabled = true;
		social_icon.enabled = true;
		bool val;
		val = social_panel.GetBool ("isHidden");
		social_panel.SetBool ("isHidden", !val);
		social_icon.SetBool ("isHidden", !val);

	}

	public void playMenu()
	{
		bestHunt.text = "Best Hunt: " + PlayerPrefs.GetInt ("highscore", 0).ToString ();
		bestPercentage.text = "Best %: " + PlayerPrefs.GetInt("percent", 0).ToString ();
		// The count is shown out of five.
		challengesCleared.text = PlayerPrefs.GetInt ("GetTotal", 0).ToString () + "/5";
		gear_slide.enabled = true;
		social_slide.enabled = true;
		startButton.enabled = true;
		label.enabled = true;
		hunt.enabled = true;
		settingsButton.enabled = true;
		challenges.enabled = true;
		back_btn.enabled = true;
		startButton.SetBool ("isHidden", true);
		label.SetBool ("isHidden", true);
		hunt.SetBool ("isHidden", false);
		settingsButton.SetBool ("isHidden", true);
		gear_slide.SetBool ("isHidden", true);
		challenges.SetBool ("isHidden", false);
		back_btn.SetBool ("isHidden", false);
		social_slide.SetBool ("isHidden", true);
	}


	public void closePlayMenu()
	{
		Application.CaptureScreenshot ("/Users/devuser/SliderJoint2D_2.png");
		startButton.SetBool ("isHidden", false);
		label.SetBool ("isHidden", false);
		hunt.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", false);
		gear_slide.SetBool ("isHidden", false);
		social_slide.SetBool ("isHidden" , false);
		challenges.SetBool ("isHidden", true);
		back_btn.SetBool ("isHidden", true);

	}

	public void Check()
	{
		Debug.Log ("Hey");
	}

	public void ShowLeaderBoardUI()
	{
		SocialExample.ShowLeaderBoardUI ();
	}

	public void ShowAcheivementUI()
	{
		SocialExample.ShowAcheivementUI ();
	}
}
