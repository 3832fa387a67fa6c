/*
 * Plays rounds on Android or the default platform and counts the lines the game prints for Play
 * Games sign-in, ads, scores and achievements. It checks that sign-in happens once, that
 * interstitials wait a minute, and that a desktop build reports nothing.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SocialTests {

	static int Count(string printed, string line) {
		// Escaping makes brackets and dots in the line match literally.
		return Regex.Matches(printed, Regex.Escape(line)).Count;
	}

	/// <summary>
	/// Plays a round of free play with the fire button held, back to the menu; gives the kills that the game over
	/// reported.
	/// </summary>
	static int PlayToGameOver() {
		Game.Do("call StartGame", "frames 183", "axis Fire2 1");
		Game.RunUntil(() => Game.Find("GameOver(Clone)") != null, 1500);
		int killed = GameStatistics.enemyKilled;
		// Releases fire and waits a frame so the round's totals are saved before the menu loads.
		Game.Do("axis Fire2 0", "frames 1");
		Game.Tap(Game.Find("list(Clone)"));
		Assert.Equal("MainMenu", Host.scene);
		return killed;
	}

	[Fact]
	public void PlayerSignsInOnceAndSeesAnAdAtMostOnceAMinute() {
		Game.Start(RuntimePlatform.Android);
		Game.Do("call startNextLevel", "call StartGame", "frames 183");
		Game.Tap(Game.Find("pause(Clone)"));
		Game.Tap(Game.Find("list(Clone)"));
		string printed = Game.Printed();
		Assert.Equal(1, Count(printed, "Play Games: signed in"));
		Assert.Equal(1, Count(printed, "ad: interstitial asked for at Default"));

		// 3600 frames is the minute from the test name; after it, pausing shows one more
		// interstitial and causes no second sign-in.
		Game.Do("frames 3600", "call StartGame", "frames 183");
		Game.Tap(Game.Find("pause(Clone)"));
		printed = Game.Printed();
		Assert.Equal(0, Count(printed, "Play Games: signed in"));
		Assert.Equal(1, Count(printed, "ad: interstitial"));
	}

	[Fact]
	public void GameOverReportsTheScoreAndThe100KillsAchievement() {
		Game.Start(RuntimePlatform.Android);
		PlayerPrefs.SetInt("totalkilled", 99);
		Game.Do("call startNextLevel");
		int killed = PlayToGameOver();
		string printed = Game.Printed();
		// From 99 lifetime kills, any kill crosses 100, so ID_2 reports 100%; the total also stays
		// under 500, which is where this test expects no ID_3.
		Assert.True(killed > 0 && 99 + killed < 500);
		Assert.Contains("Play Games: score " + killed + " reported to ANDROID_LEADERBOARD_ID", printed);
		Assert.Contains("Play Games: achievement ANDROID_ACHIEVEMENT_ID_2 at 100%", printed);
		Assert.DoesNotContain("ANDROID_ACHIEVEMENT_ID_3", printed);

		// Both UIs print what was reported as bracketed id and value pairs.
		Game.Do("call ShowLeaderBoardUI", "call ShowAcheivementUI");
		printed = Game.Printed();
		Assert.Contains("[ANDROID_LEADERBOARD_ID, " + killed + "]", printed);
		Assert.Contains("[ANDROID_ACHIEVEMENT_ID_2, 100]", printed);
	}

	[Fact]
	public void DesktopBuildReportsNothing() {
		Game.Start();
		PlayerPrefs.SetInt("totalkilled", 2000);
		Game.Do("call startNextLevel");
		int killed = PlayToGameOver();
		Game.Do("call ShowLeaderBoardUI", "call ShowAcheivementUI");
		// Lifetime kills still add up in PlayerPrefs even though the default platform prints no
		// Play Games output.
		Assert.Equal(2000 + killed, PlayerPrefs.GetInt("totalkilled"));
		Assert.DoesNotContain("Play Games", Game.Printed());
	}
}
