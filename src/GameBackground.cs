/*
 * Builds the game scene backdrop: a kitchen sprite stretched to the world-space screen size and a
 * pause button. The pause button is sized to 8% of the screen width and inset from the top-right
 * corner by its own size. When the app is sent to the background, it sends OnMouseDown to the
 * pause button, as a click on that button would.
 */
using UnityEngine;

public class GameBackground : MonoBehaviour {

	private float screenWidth;
	private float screenHeight;

    private GameObject pause;

	void Start () {
		screenWidth=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x * 2f;
		screenHeight=Camera.main.ScreenToWorldPoint(new Vector3(0f,Screen.height,0f)).y * 2f;

		GameObject bg = Instantiate(Resources.Load("kitchen")) as GameObject;
		bg.transform.localScale = new Vector3(screenWidth/bg.transform.renderer.bounds.size.x,screenHeight/bg.transform.renderer.bounds.size.y,0f);
		bg.transform.position = new Vector3(0f,0f,0f);

		pause = Instantiate(Resources.Load("pause")) as GameObject;
		pause.transform.localScale = new Vector3(screenWidth * .08f/pause.transform.renderer.bounds.size.x,screenWidth * .08f/pause.transform.renderer.bounds.size.y,0f);
        pause.transform.position = new Vector3(screenWidth / 2 - pause.transform.renderer.bounds.size.x, screenHeight / 2 - pause.transform.renderer.bounds.size.y, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus)
        {
            pause.transform.SendMessage("OnMouseDown");
        }
    }

}
