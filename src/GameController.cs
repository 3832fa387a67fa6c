using UnityEngine;

public class GameController : MonoBehaviour {
	
	public GameObject gameOver;

    public static int cheeseCount = 3;

    /// <summary>
    /// 0 playing, 1 paused or counting down, 2 over.
    /// </summary>
    public static int gameState = 1;

    public const int GAME_INIT = 0;
    public const int GAME_PAUSED = 1;

    int score;

	void Start () {
		Application.targetFrameRate = 60;
        gameState = GAME_PAUSED;
        Instantiate(Resources.Load("cheese_1"));
        Instantiate(Resources.Load("cheese_2"));
        Instantiate(Resources.Load("cheese_3"));
        Instantiate(Resources.Load("startAnimation"));
        // Reset here because the static value outlives the previous round.
        cheeseCount = 3;
        score = PlayerPrefs.GetInt("highscore", 0);
	}

	// Update is called once per frame
	void Update()
	{
		if(cheeseCount == 0)
		{
            if (GameStatistics.enemyKilled > score)
            {
                PlayerPrefs.SetInt("highscore", GameStatistics.enemyKilled);
                // bullets is a float, so this is the share of shots that killed, as a whole percent.
                PlayerPrefs.SetInt("percent", (int)((GameStatistics.enemyKilled / GameStatistics.bullets) * 100));
            }
            if (PlayerPrefs.GetInt("challenge", 0) != 0)
            {
                // In challenge mode the failure screen appears only while the game is running, so
                // a game-over already shown by another path isn't duplicated.
                if (gameState == GAME_INIT)
                {
                    GameObject obj = Instantiate(gameOver) as GameObject;
                    GameOver go = obj.GetComponent<GameOver>();
                    go.win = "Challenge Failed!";
                    go.chall = "No cheese left!";
                } 
            }
            else Instantiate(gameOver);
            gameState = 2;
            // Reset so this block doesn't run again on the next frame.
            cheeseCount = 3;
		}
	}
}
