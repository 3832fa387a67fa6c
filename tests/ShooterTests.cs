/*
 * Plays the Shooter scene frame by frame through the test host, covering the countdown, mice
 * eating cheese, Fire2 shooting, difficulty steps, pausing and the game over that writes records
 * to PlayerPrefs. The helpers find mice by their "enemy_" name prefix.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShooterTests {

	/// <summary>
	/// Free play from the menu, run on until the countdown has ended and the first mouse is out.
	/// </summary>
	static void Play() {
		Game.Start();
		// 183 frames covers the countdown, which is still running after 170 frames and has
		// released a mouse by 182.
		Game.Do("call startNextLevel", "call StartGame", "frames 183");
	}

	static GameObject Mouse() {
		return Host.objects.Find(go => go.name.StartsWith("enemy_"));
	}

	static int Mice() {
		return Host.objects.Count(go => go.name.StartsWith("enemy_"));
	}

	[Fact]
	public void CountdownRunsBeforePlayAndNoMouseComesDuringIt() {
		Game.Start();
		Game.Do("call startNextLevel", "call StartGame");
		Assert.Equal("Shooter", Host.scene);
		Assert.Contains("3", Host.labels);
		Assert.Equal(3, Host.objects.Count(go => go.name.StartsWith("cheese_")));

		Game.Do("frames 170");
		Assert.Contains("1", Host.labels);
		Assert.Equal(1, GameController.gameState);
		Assert.Null(Mouse());

		Game.Do("frames 12");
		Assert.Equal(GameController.GAME_INIT, GameController.gameState);
		Assert.Null(Game.Find("StartAnimation(Clone)"));
		Assert.NotNull(Mouse());
	}

	[Fact]
	public void MouseWalksToACheeseAndEatsIt() {
		Play();
		GameObject mouse = Mouse();
		float start = mouse.transform.position.x;
		// Waits up to 600 frames for one of the three cheeses to go; the mouse must have moved
		// toward x = 0 to reach it.
		Game.RunUntil(() => GameController.cheeseCount == 2, 600);

		Assert.True(System.Math.Abs(mouse.transform.position.x) < System.Math.Abs(start));
		Assert.Contains("sound: eat", Game.Printed());
		Game.Do("frames 7");
		Assert.Equal(2, Host.objects.Count(go => go.name.StartsWith("cheese_")));
		float eaten = mouse.transform.position.x;
		Game.Do("frames 10");
		Assert.NotEqual(eaten, mouse.transform.position.x);
	}

	[Fact]
	public void Fire2ShootsEvery028SecondsAndABulletKillsAMouse() {
		Play();
		Game.Do("axis Horizontal 0.2", "frames 40", "axis Horizontal 0");
		Assert.True(Game.Find("player").transform.position.x > 2f);
		// Drains earlier output so the shot count below starts from zero.
		Game.Printed();

		// At 60 frames a second, holding Fire2 for 60 frames fires at 0, 0.28, 0.56 and 0.84 s,
		// giving 4 shots; the next would be due at 1.12 s.
		Game.Do("axis Fire2 1", "frames 60");
		Assert.Equal(4f, GameStatistics.bullets);
		Assert.Equal(4, Regex.Matches(Game.Printed(), "sound: shot").Count);

		GameObject mouse = Mouse();
		// The character after "enemy_" is read as the mouse's lane digit, which joins
		// EnemyCreator.levels only once that mouse is killed.
		int lane = mouse.name[6] - '0';
		Assert.DoesNotContain(lane, EnemyCreator.levels);
		Game.RunUntil(() => GameStatistics.enemyKilled == 1, 120);
		Assert.Contains("killed: 1", Host.labels);
		Assert.Contains(lane, EnemyCreator.levels);
		Assert.Equal(3, GameController.cheeseCount);
		Game.Do("frames 31");
		Assert.DoesNotContain(mouse, Host.objects);
	}

	[Fact]
	public void EveryFifthKillMakesTheGameHarderOnce() {
		Play();
		// Setting the kill count to 5 directly is enough for one difficulty step within two
		// frames.
		GameStatistics.enemyKilled = 5;
		Game.Do("frames 2");
		Assert.Equal(19.3f, GameDifficultyController.getEnemyMoveSpeed(), 3);
		Assert.Equal(1.9f, GameDifficultyController.getEnemyCreateTime(), 3);
		Assert.Equal(0.25f, GameDifficultyController.getCheeseEatTime(), 3);
		Assert.Equal(7.9f, GameDifficultyController.getBulletSpeed(), 3);

		// Counts the frames between the second and third mouse; 113 to 115 matches the 1.9 s
		// create time at 60 frames a second, a frame either way.
		Game.RunUntil(() => Mice() == 2, 200);
		int frames = 0;
		for (; Mice() == 2 && frames < 200; frames++)
			Game.Do("frames 1");
		Assert.InRange(frames, 113, 115);
	}

	[Fact]
	public void PauseFreezesPlayAndResumeGoesOnAfterTheCountdown() {
		Play();
		Game.Do("frames 30");
		GameObject mouse = Mouse();
		Game.Tap(Game.Find("pause(Clone)"));
		Assert.Equal(GameController.GAME_PAUSED, GameController.gameState);
		Assert.NotNull(Game.Find("dark(Clone)"));
		Assert.NotNull(Game.Find("retry(Clone)"));
		Assert.NotNull(Game.Find("list(Clone)"));

		Vector3 stood = mouse.transform.position;
		Game.Do("axis Horizontal 1", "frames 60");
		Assert.Equal(stood, mouse.transform.position);
		Assert.Equal(0f, Game.Find("player").transform.position.x);

		Game.Tap(Game.Find("resume(Clone)"));
		Assert.Null(Game.Find("dark(Clone)"));
		// Resuming reruns the countdown, so the mouse stays frozen for 170 frames and moves again
		// by 185.
		Game.Do("frames 170");
		Assert.Equal(stood, mouse.transform.position);
		Game.Do("frames 15");
		Assert.Equal(GameController.GAME_INIT, GameController.gameState);
		Assert.NotEqual(stood, mouse.transform.position);

		Game.Do("pause");
		Assert.Equal(GameController.GAME_PAUSED, GameController.gameState);
		Game.Tap(Game.Find("list(Clone)"));
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void LastCheeseEatenEndsTheRoundWithTheScoreAndANewBest() {
		Play();
		// Seeds 7 lifetime kills so the check a frame after game over can show this round's kills
		// being added.
		PlayerPrefs.SetInt("totalkilled", 7);
		Game.Do("axis Fire2 1");
		Game.RunUntil(() => Game.Find("GameOver(Clone)") != null, 1500);
		int killed = GameStatistics.enemyKilled;
		// bullets is a float, so the fraction survives; 3 kills from 10 shots give (int)(0.3 *
		// 100) = 30.
		int percent = (int)(killed / GameStatistics.bullets * 100f);
		Assert.True(killed > 0);
		Assert.Equal(killed, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(percent, PlayerPrefs.GetInt("percent"));
		Assert.Equal(2, GameController.gameState);

		Game.Do("frames 1");
		Assert.Equal(7 + killed, PlayerPrefs.GetInt("totalkilled"));
		Assert.Contains("You Killed: " + GameStatistics.enemyKilled, Host.labels);
		Assert.Contains("With Shooting %: " + (int)(GameStatistics.enemyKilled / GameStatistics.bullets * 100f), Host.labels);

		Game.Tap(Game.Find("retry(Clone)"));
		Assert.Equal("Shooter", Host.scene);
		Assert.Equal(0, GameStatistics.enemyKilled);
	}
}
