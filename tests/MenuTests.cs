/*
 * Drives the game through its menu scenes and checks that the logo scene leads to the main menu,
 * that sound settings persist across a scene load and show in the settings dialog, and that the
 * play panel shows the stored records.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void LogoLeadsToTheMenuByItsAnimationEventOrTheBoard() {
		Game.Start();
		// Calls startNextLevel, the path the test name gives for the logo's animation event; the
		// second half reaches the menu by tapping the board instead.
		Game.Do("call startNextLevel");
		Assert.Equal("MainMenu", Host.scene);

		Game.Start();
		Game.Tap(Game.Find("board"));
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void SoundSetInSettingsHoldsOnTheNextLoadAndShowsInTheDialog() {
		Game.Start();
		Game.Do("call startNextLevel");
		Assert.Contains("sound: music, volume 1", Game.Printed());

		// Sound is turned off and volume set to 0.5 before left(Clone) reloads the menu; Printed
		// returns only output since its last call, so the earlier music line no longer matches.
		Game.Do("call OpenSettings", "call toggleSound False", "call volumeChanged 0.5", "call closeSettings", "call challengeMenu");
		Game.Tap(Game.Find("left(Clone)"));
		Assert.Equal("MainMenu", Host.scene);
		Assert.DoesNotContain("sound: music", Game.Printed());
		Game.Do("call OpenSettings");
		Assert.False(Game.Find("sound").GetComponent<Toggle>().isOn);
		Assert.Equal(0.5f, Game.Find("volume").GetComponent<Slider>().value);

		Game.Do("call toggleSound True", "call challengeMenu");
		Game.Tap(Game.Find("left(Clone)"));
		Assert.Contains("sound: music, volume 0.5", Game.Printed());
		Game.Do("call OpenSettings");
		Assert.True(Game.Find("sound").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void PlayPanelShowsTheStoredBestAndChallengesCleared() {
		Game.Start();
		PlayerPrefs.SetInt("highscore", 12);
		PlayerPrefs.SetInt("percent", 40);
		// Two cleared challenges out of five give the "2/5" label checked below.
		ChallengeConstants.clearIt(1);
		ChallengeConstants.clearIt(2);
		Game.Do("call startNextLevel", "call playMenu");

		Assert.Equal("Best Hunt: 12", Game.Find("bestHunt").GetComponent<Text>().text);
		Assert.Equal("Best %: 40", Game.Find("bestPercentage").GetComponent<Text>().text);
		Assert.Equal("2/5", Game.Find("challengesCleared").GetComponent<Text>().text);
		Assert.True(Game.Find("hunt").GetComponent<Animator>().enabled);
	}
}
