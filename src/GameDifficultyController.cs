using UnityEngine;

public class GameDifficultyController : MonoBehaviour {

    private static float enemyMoveSpeed;
    private static float enemyCreateTime;

    private static float cheeseEatingTime;
    private static float bulletSpeed;
    private static float playerMoveSpeed;

    private float previous = 0;

    // Use this for initialization
	void Start () {
        enemyMoveSpeed = 20f;
        enemyCreateTime = 2f;
        cheeseEatingTime = .3f;
        bulletSpeed = 8f;
        playerMoveSpeed = 1400f;
	}
	
	// Update is called once per frame
	void Update () {
        // Runs once per multiple of 5 kills; previous blocks repeats on later frames with the same
        // count.
        if(GameStatistics.enemyKilled % 5 == 0) {
            if (GameStatistics.enemyKilled == previous)
                return;
            // Each step takes 0.7 off the mice's move divisor (smaller is faster, down to 5) and
            // shortens the other timings, each clamped at its limit.
            enemyMoveSpeed = (enemyMoveSpeed > 5f)?enemyMoveSpeed-.7f:5f;
            enemyCreateTime = (enemyCreateTime > .4f)?enemyCreateTime-.1f:.5f;
            cheeseEatingTime = (cheeseEatingTime > .15f)?cheeseEatingTime-.05f:.15f;
            bulletSpeed = (bulletSpeed > 5f)?bulletSpeed-.1f:5f;
            // Already at its 1400 ceiling, so this never changes.
            playerMoveSpeed = (playerMoveSpeed < 1400f) ? playerMoveSpeed + 10f : 1400f;
            previous = GameStatistics.enemyKilled;
        }
	}

    public static float getEnemyMoveSpeed()
    {
        return enemyMoveSpeed;
    }

    public static float getEnemyCreateTime()
    {
        return enemyCreateTime;
    }

    public static float getBulletSpeed()
    {
        return bulletSpeed;
    }

    public static float getPlayerMoveSpeed()
    {
        return playerMoveSpeed;
    }

    public static float getCheeseEatTime()
    {
        return cheeseEatingTime;
    }
}
