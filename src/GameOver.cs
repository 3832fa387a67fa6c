/*
 * Shows the end-of-round overlay: a darkening sheet plus retry and menu buttons. When a challenge
 * below the last one met its kill target, it adds a next button and spreads the three buttons
 * wider. It adds this round's kills to the "totalkilled" total, calls the achievement and
 * leaderboard helpers, and shows an ad once on start. OnGUI prints the kill count and hit rate in
 * normal play, or the win and chall texts in challenge mode.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GameObject retry2;
    public GameObject menu2;
    public GameObject dark2;
    public GameObject next2;

	private GameObject retry;
	private GameObject menu;
    private GameObject dark;
    private GameObject next;
    
    public string win, chall;

	private float screenWidth;
	private float screenHeight;
	
	public GUIStyle labelStyle;
	Rect scoreRect;
    Rect percentRect;
	
	// Use this for initialization
	void Start () {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x * 2f;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height, 0f)).y * 2f;

        retry = Instantiate(retry2) as GameObject;
        menu = Instantiate(menu2) as GameObject;
        dark = Instantiate(dark2) as GameObject;

        int currChallenge = PlayerPrefs.GetInt("challenge", 0);
        bool canPassOn = false;
        // "challenge" is 0 in normal play; ChallengeBackground stores the picked challenge number
        // otherwise.
        if (currChallenge != 0)
        {
            if (currChallenge != ChallengeConstants.challengeUpperBound) {
                // Compares kills with the "target" value stored by the challenge screen; for
                // example, 40 kills against a target of 40 passes.
                if (GameStatistics.enemyKilled >= PlayerPrefs.GetInt("target", 0)) {
                    canPassOn = true;
                    next = Instantiate(next2) as GameObject;
                    next.transform.localScale = new Vector3(screenWidth*.1f/next.renderer.bounds.size.x, screenHeight * .15f/next.renderer.bounds.size.y, 0f);
                }
            }


        }

		retry.transform.localScale = new Vector3(screenWidth*.1f/retry.renderer.bounds.size.x,screenHeight * .15f/retry.renderer.bounds.size.y,0f);
		menu.transform.localScale = new Vector3(screenWidth*.1f/menu.renderer.bounds.size.x,screenHeight * .15f/menu.renderer.bounds.size.y,0f);
		dark.transform.localScale = new Vector3(screenWidth/dark.renderer.bounds.size.x, screenHeight/dark.renderer.bounds.size.y,0f);

        // Without next, retry and menu sit either side of centre; with it, the three are spread
        // evenly at -0.3, 0 and 0.3 of half the width.
        if(!canPassOn) {
		    retry.transform.position = new Vector3(screenWidth/2*(-.15f), screenHeight/2 *(-.5f), 0);
		    menu.transform.position = new Vector3(screenWidth/2 *.15f, screenHeight/2 * (-.5f), 0);
        }
        else {
            retry.transform.position = new Vector3(screenWidth/2 *(-.3f), screenHeight/2 *(-.5f), 0);
		    menu.transform.position = new Vector3(screenWidth/2 * 0f, screenHeight/2 * (-.5f), 0);
            next.transform.position = new Vector3(screenWidth/2 * .3f, screenHeight/2 * (-.5f), 0);
        }

		int totalKilled = PlayerPrefs.GetInt("totalkilled", 0);
		PlayerPrefs.SetInt("totalkilled", totalKilled + GameStatistics.enemyKilled);

		var chooseLevelScript = retry.GetComponent<PauseMenuButton>();
		chooseLevelScript.level = "Shooter";
		
		chooseLevelScript = menu.GetComponent<PauseMenuButton>();
		chooseLevelScript.level = "MainMenu";
		
		scoreRect = new Rect(Screen.width/2,Screen.height*.25f,0,0);
        percentRect = new Rect(Screen.width/2, Screen.height * .4f, 0, 0);
		labelStyle.fontSize = (int)(Screen.width*.05f);

		// Achievements
		SocialExample.checkForAchievement();
		// Reporting score to Leaderboards
		SocialExample.reportToLeaderboards (GameStatistics.enemyKilled);

		MobileAds.showAd ();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // Touches become OnMouseDown on whatever 3D collider the ray hits, so the buttons
            // react to taps as to clicks.
            Ray ray = (Camera.main.ScreenPointToRay(Input.GetTouch(0).position));
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
                hit.transform.SendMessage("OnMouseDown");
        }
    }


	void OnGUI()
	{
        // Forces a minimum of one bullet so the percentage below never divides by zero.
        if (GameStatistics.bullets == 0f)
            GameStatistics.bullets = 1;

        if (PlayerPrefs.GetInt("challenge", 0) == 0)
        {
            GUI.Label(scoreRect, "You Killed: " + GameStatistics.enemyKilled, labelStyle);
            // For example, 12 kills with 40 bullets gives 12 / 40 * 100 = 30.
            GUI.Label(percentRect, "With Shooting %: " + (int)(GameStatistics.enemyKilled / GameStatistics.bullets * 100f), labelStyle);
        }
        else
        {
            GUI.Label(scoreRect, win, labelStyle);
            GUI.Label(percentRect, chall, labelStyle);
        }
	}
}
