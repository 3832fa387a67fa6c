/*
 * Pauses play when tapped and builds the pause menu from Resources: a dark full-screen overlay and
 * three buttons. It acts only while gameState is GAME_INIT, then sets GAME_PAUSED, which other
 * scripts check to freeze movement. The resume button gets references to the other three objects
 * so it can remove them, and the retry and menu buttons get the scene names they load. Update
 * turns the end of the first touch into an OnMouseDown message on the collider the touch ray hits,
 * so the same handlers serve touch screens.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

    GameObject resume;
    GameObject retry;
    GameObject menu;
    GameObject dark;
    float screenWidth;
    float screenHeight;

    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
    }

    void OnMouseDown()
    {
        // Blocks a second menu from opening while already paused or while the start countdown is
        // still running.
        if ( GameController.gameState != GameController.GAME_INIT)
            return;
        MobileAds.showAd();
        GameController.gameState = GameController.GAME_PAUSED;
        dark = Instantiate(Resources.Load("dark")) as GameObject;
        resume = Instantiate(Resources.Load("resume")) as GameObject;
        retry = Instantiate(Resources.Load("retry")) as GameObject;
        menu = Instantiate(Resources.Load("list")) as GameObject;

        // Each button is scaled to 10% of the view width and 15% of its height by dividing the
        // target size by its current renderer bounds.
        resume.transform.localScale = new Vector3(screenWidth * 0.1f / resume.renderer.bounds.size.x, screenHeight * 0.15f / resume.renderer.bounds.size.y, 0);
        retry.transform.localScale = new Vector3(screenWidth * 0.1f / retry.renderer.bounds.size.x, screenHeight * 0.15f / retry.renderer.bounds.size.y, 0);
        menu.transform.localScale = new Vector3(screenWidth * 0.1f / menu.renderer.bounds.size.x, screenHeight * 0.15f / menu.renderer.bounds.size.y, 0);
        dark.transform.localScale = new Vector3(screenWidth / dark.renderer.bounds.size.x, screenHeight / dark.renderer.bounds.size.y, 0);
        // The buttons sit on the centre line at -15%, 0 and +15% of the view width, since half the
        // width times 0.3 is 15% of it.
        resume.transform.position = new Vector3(screenWidth / 2 * -0.3f, 0f, 0f);
        retry.transform.position = new Vector3(0f, 0f, 0f);
        menu.transform.position = new Vector3(screenWidth / 2 * 0.3f, 0f, 0f);
        // resumeButton destroys these three objects when clicked, so the references must be set
        // right after they are created.
        resumeButton resu = resume.GetComponent<resumeButton>();
        resu.retry = retry;
        resu.menu = menu;
        resu.dark = dark;
        PauseMenuButton pause = retry.GetComponent<PauseMenuButton>();
        pause.level = "Shooter";
        pause = menu.GetComponent<PauseMenuButton>();
        pause.level = "MainMenu";
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Only a touch that has ended counts, so one tap sends one message instead of one
            // message per frame.
            if (touch.phase != TouchPhase.Ended)
                return;
            RaycastHit hit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit))
            {
                // Forwarding the message lets the hit object react just as it would to a mouse
                // click.
                hit.transform.SendMessage("OnMouseDown");
            }
        }
    }


}
