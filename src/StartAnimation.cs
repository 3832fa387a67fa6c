/*
 * Shows a 3-2-1 countdown in the middle of the screen, one step per second, turning the digit
 * yellow and then green. When it runs out it sets gameState to GAME_INIT, which lets the player
 * move and shoot, and destroys itself. resumeButton creates it again after a pause.
 */
using UnityEngine;

public class StartAnimation : MonoBehaviour {

    int sec = 3;
    bool animationEnd;
    float time;
    Rect countdownRect;
    public GUIStyle sc;

    void Start()
    {
        time = Time.time + 1.0f ;
        // Both offsets from the centre use the screen width, so the large digit sits roughly
        // centred.
        countdownRect = new Rect(Screen.width / 2 - Screen.width * 0.05f, Screen.height / 2 - Screen.width * 0.1f, 0f, 0f);
        sc.fontSize = (int)(Screen.width * 0.2f);
        sc.normal.textColor = Color.red;
    }

    void Update()
    {
        if (animationEnd)
            animationEnded();
        // From start time t, 3 shows until t+1, 2 until t+2 and 1 until t+3; animationEnd is then
        // set and acted on the next frame.
        if (Time.time >= time)
        {
            if (sec == 1)
            {
                animationEnd = true;
            }
            else
            {
                sec--;
                if (sec == 2)
                    sc.normal.textColor = Color.yellow;
                else if (sec == 1)
                    sc.normal.textColor = Color.green;
                time = Time.time + 1;
            }
        }
    }

    void OnGUI()
    {
        GUI.Label(countdownRect, "" + sec, sc);
    }

    void animationEnded()
    {
        GameController.gameState = GameController.GAME_INIT;
        Destroy(this.gameObject);
    }
}
