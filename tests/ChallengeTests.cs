/*
 * Tests challenge mode through the console commands of the example player. Every test restarts the
 * game with Game.Start, which resets all statics, so cleared challenges and preferences do not
 * carry over between tests. Picker restarts the game and reaches the challenge picker by
 * broadcasting startNextLevel and then challengeMenu, with a frame after each. The checks read the
 * labels drawn in the last frame, PlayerPrefs values and the scene objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChallengeTests {

	[Fact]
	public void ClearItRecordsEachChallengeOnceAndCountsItOnce() {
		Game.Start();
		// Nothing is cleared right after a restart.
		Assert.False(ChallengeConstants.isChallengeCleared(1));

		ChallengeConstants.clearIt(15);
		ChallengeConstants.clearIt(2);
		// Clearing challenge 2 a second time must not raise the count, so the total below is 2,
		// not 3.
		ChallengeConstants.clearIt(2);

		Assert.Equal(2, ChallengeConstants.getTotalChallengesCleared());
		Assert.True(ChallengeConstants.isChallengeCleared(15));
		Assert.True(ChallengeConstants.isChallengeCleared(2));
		Assert.False(ChallengeConstants.isChallengeCleared(1));
		Assert.False(ChallengeConstants.isChallengeCleared(5));
	}

	static void Picker() {
		Game.Start();
		Game.Do("call startNextLevel", "call challengeMenu");
	}

	static GameObject Arrow(int side) {
		// Both arrows are clones of the same prefab, so they are told apart by list order. The
		// assertions show that index 0 moves forward and index 1 moves back.
		return Host.objects.FindAll(go => go.name == "left_Arrow(Clone)")[side];
	}

	static void Move(int side, int times) {
		for (int i = 0; i < times; i++)
			Game.Tap(Arrow(side));
	}

	static void ClearedUpTo(int challenge) {
		for (int i = 1; i <= challenge; i++)
			ChallengeConstants.clearIt(i);
	}

	[Fact]
	public void ArrowsMoveBetweenOneAndFiveAndALockedChallengeHidesItsTargets() {
		Picker();
		Assert.Equal(new List<string> { "Challenge #: 1", "Target Hunt: 20", "Bullets Available: 30" }, Host.labels);
		// Moving back from challenge 1 leaves it at 1.
		Move(1, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("challenge"));

		Move(0, 1);
		// Challenge 2 is still locked, so only its number is drawn.
		Assert.Equal(new List<string> { "Challenge #: 2" }, Host.labels);
		Assert.Equal(new Vector3(100f, 100f, 0f), Game.Find("play(Clone)").transform.position);
		Assert.True(Game.Find("LOCK(Clone)").transform.position.x < 100f);
		Assert.Equal(40, PlayerPrefs.GetInt("target"));
		Assert.Equal(50, PlayerPrefs.GetInt("availBullets"));

		// Starting at 2, five steps forward stop at 5. The values follow target = 20n and bullets
		// = 20n + 10: n = 1 gives 20 and 30, n = 2 gives 40 and 50, n = 5 gives 100 and 110.
		Move(0, 5);
		Assert.Equal(5, PlayerPrefs.GetInt("challenge"));
		Assert.Equal(100, PlayerPrefs.GetInt("target"));
		Assert.Equal(110, PlayerPrefs.GetInt("availBullets"));

		Picker();
		// Clearing challenge 1 unlocks challenge 2, so its target is now shown.
		ClearedUpTo(1);
		Move(0, 1);
		Assert.Contains("Target Hunt: 40", Host.labels);
		Assert.Null(Game.Find("cleared(Clone)"));
		Move(1, 1);
		Assert.NotNull(Game.Find("cleared(Clone)"));
		Game.Tap(Game.Find("play(Clone)"));
		Assert.Equal("Shooter", Host.scene);

		Picker();
		// A touch on the forward arrow moves the picker just as a tap does.
		Game.Do("touch " + (Host.objects.IndexOf(Arrow(0)) + 1));
		Assert.Equal(2, PlayerPrefs.GetInt("challenge"));
	}

	[Fact]
	public void ReachingTheTargetClearsTheChallengeAndNextLeadsOn() {
		Picker();
		Game.Tap(Game.Find("play(Clone)"));
		Game.Do("frames 183");
		Assert.Equal(new List<string> { "killed: 0/20", "bullets: 0/30" }, Host.labels);

		// Killing the target number of enemies, 20 for challenge 1, clears the challenge within
		// the next two frames.
		GameStatistics.enemyKilled = 20;
		Game.Do("frames 2");
		Assert.Contains("ChallengeCleared", Host.labels);
		Assert.True(ChallengeConstants.isChallengeCleared(1));
		Assert.Equal(1, ChallengeConstants.getTotalChallengesCleared());

		Game.Tap(Game.Find("next(Clone)"));
		// Next starts challenge 2 directly, with the counters for its target of 40 and 50 bullets.
		Assert.Equal(new List<string> { "killed: 0/40", "bullets: 0/50", "3" }, Host.labels);
		Assert.Equal(2, PlayerPrefs.GetInt("challenge"));

		Picker();
		ClearedUpTo(4);
		Move(0, 4);
		Game.Tap(Game.Find("play(Clone)"));
		Game.Do("frames 183");
		GameStatistics.enemyKilled = 100;
		Game.Do("frames 2");
		Assert.Contains("ChallengeCleared", Host.labels);
		// Challenge 5 is the last, so clearing it offers no next button.
		Assert.Null(Game.Find("next(Clone)"));
		Assert.Equal(5, ChallengeConstants.getTotalChallengesCleared());
	}

	[Fact]
	public void ChallengeIsLostWhenTheBulletsOrTheCheeseRunOut() {
		Picker();
		Game.Tap(Game.Find("play(Clone)"));
		Game.Do("frames 183", "axis Horizontal 0.2", "frames 40", "axis Horizontal 0", "axis Fire2 1", "frames 600");
		Assert.Equal(new List<string> { "killed: 3/20", "bullets: 30/30", "Challenge Failed!", "No bullet left!" }, Host.labels);
		Assert.False(ChallengeConstants.isChallengeCleared(1));

		Picker();
		Game.Tap(Game.Find("play(Clone)"));
		Game.Do("frames 183", "axis Fire2 1", "frames 600");
		Assert.Equal(new List<string> { "killed: 3/20", "bullets: 27/30", "Challenge Failed!", "No cheese left!" }, Host.labels);
		// The GameOver screen is created only once, even though the game keeps running for many
		// frames after the loss.
		Assert.Single(Host.objects.FindAll(go => go.name == "GameOver(Clone)"));
	}
}
