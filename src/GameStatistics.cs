/*
 * Tracks kills and shots for a round in static fields that other scripts update, and in challenge
 * mode decides when the round ends. Start reads the target, bullet allowance and challenge flag
 * from PlayerPrefs and resets both counters. Update then checks the counters each frame. It shows
 * the game-over object with a win message once kills reach the target, or a fail message once
 * shots fired equal the allowance, and in either case sets GameController.gameState to 2. OnGUI
 * draws the counters near the bottom corners.
 */
using UnityEngine;

public class GameStatistics : MonoBehaviour {

    /// <summary>
    /// Static so scripts can change the counts without holding a reference; PlayerStateListener
    /// raises bullets once per shot, and Start zeroes both counters on each scene load.
    /// </summary>
    static public int enemyKilled;
    static public float bullets;
    /// <summary>
    /// PlayerStateListener checks this before firing, so Start must set it back to true or a new
    /// round could not shoot.
    /// </summary>
    static public bool bulletsLeft = true;
    public int availableBullets;
    public int target;
    public GameObject gameOver;


    float screenWidth;
    float screenHeight;
    Rect scoreRect;
    Rect bulletsRect;
    bool challenger;
    public GUIStyle labelStyle;

    void Start()
    {
        // Doubling the x of the right screen edge gives the full view width in world units when
        // the camera is centred at x = 0.
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
        float size = screenWidth / 16;
        // Compares the height with a 16:9 box; for example a width of 16 gives size 1, so any
        // height above 9 becomes 10.
        if (screenHeight > size*9)
        {
            screenHeight = size * 10;
        }
        bulletsLeft = true;
        target = PlayerPrefs.GetInt("target",0);
        availableBullets = PlayerPrefs.GetInt("availBullets",0);
        challenger = PlayerPrefs.GetInt("challenge",0) != 0 ? true : false;

        // The rects have zero size, so GUI.Label draws from the top-left corner at 88% or 12%
        // across and 92% down.
        scoreRect = new Rect(Screen.width * 0.88f, Screen.height * 0.92f, 0f, 0f);
        bulletsRect = new Rect(Screen.width * 0.12f, Screen.height * 0.92f, 0f, 0f);

        bullets = 0;
        enemyKilled = 0;
        labelStyle.fontSize = (int)(Screen.width * 0.03f);
   }

   void Update()
   {
       if (challenger)
       {
           // Kills are checked before shots, so if the last bullet fired also makes the final
           // kill, the round counts as a win.
           if (enemyKilled >= target)
           {
               GameObject go = Instantiate(gameOver) as GameObject;
               GameOver gg = go.GetComponent<GameOver>();
               ChallengeConstants.clearIt(PlayerPrefs.GetInt("challenge"));
               gg.win = "ChallengeCleared";
               gg.chall = "No mouse left!";
               // Clearing challenger stops this block from running again, so only one game-over
               // object is created.
               challenger = false;
               GameController.gameState = 2;            

           }
           else if ((int)bullets == availableBullets)
           {
               // bullets is a float cast to int, and the round ends on equality with the allowance
               // rather than on greater-than.
               bulletsLeft = false;
               GameObject go = Instantiate(gameOver) as GameObject;
               GameOver gg = go.GetComponent<GameOver>();
               gg.win = "Challenge Failed!";
               gg.chall = "No bullet left!";
               challenger = false;
               GameController.gameState = 2;            
           }
         
       }
   }

   void OnGUI()
   {
       if (PlayerPrefs.GetInt("challenge",0) != 0)
       {
           GUI.Label(scoreRect, "killed: " + enemyKilled + "/" + target, labelStyle);
           GUI.Label(bulletsRect, "bullets: " + bullets + "/" + availableBullets, labelStyle);
       }
       else
       {
           GUI.Label(scoreRect, "killed: " + enemyKilled , labelStyle);            
       }
   }
}
