/*
 * Drives the challenge select screen. It stretches its own sprite over the screen and creates the
 * play, lock, back and arrow sprites, sized to world-space screen dimensions. Clicking or tapping
 * the arrows steps the challenge number cCh between ChallengeConstants' bounds. Every step goes
 * through changeChallenge, which writes the chosen challenge's target, bullet count and number to
 * PlayerPrefs. It also swaps play for the lock when the previous challenge is not cleared. OnGUI
 * reads the same cCh and cleared state each frame to draw the labels.
 */
using UnityEngine;

public class ChallengeBackground : MonoBehaviour {

	private float screenWidth;
	private float screenHeight;
	Rect challenge;
    Rect target;
    Rect bullets;
	Rect level;
    public GUIStyle labelStyle;
    public GUIStyle labelStyle2;
    public GUIStyle arrStyle;
    private int cCh;
    private GameObject right;
    private GameObject left;
    private GameObject clear;
    private GameObject play;
    private GameObject locked;

    /// <summary>
    /// Parking position: an object placed here counts as hidden, and changeChallenge checks play
    /// against it to know whether play is currently shown.
    /// </summary>
    Vector3 tempPosition = new Vector3(100f, 100f, 0f);
    Vector3 exactPosition;
    Vector3 lockedPosition;

	void Start () {

        audio.mute = (PlayerPrefs.GetInt("isSoundOn", 1) == 1) ? false : true;
        audio.volume = PlayerPrefs.GetFloat("volume", 1f);

		// The right screen edge in world units, doubled, gives the full visible width when the
		// camera is centred on x = 0; for example, an edge at x = 5 gives 10. Later sizes are
		// fractions of these values.
		screenWidth=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x * 2f;
		screenHeight=Camera.main.ScreenToWorldPoint(new Vector3(0f,Screen.height,0f)).y * 2f;

		// Dividing the wanted size by the current rendered size gives the scale that makes this
		// sprite fill the screen.
		transform.localScale = new Vector3(screenWidth/renderer.bounds.size.x,screenHeight/renderer.bounds.size.y,0f);
		
		challenge = new Rect(Screen.width/2f, Screen.height*0.3f, 0,0);
        target = new Rect(Screen.width/2f, Screen.height * 0.42f, 0, 0);
        bullets = new Rect(Screen.width/2f, Screen.height*0.5f, 0, 0);
		level = new Rect(Screen.width/2f, Screen.height*0.625f, 0, 0);

        // Font sizes follow screen pixels: an 800-pixel-wide screen gives sizes 40, 28 and 24.
        labelStyle.fontSize = (int)(Screen.width * 0.05f);
        labelStyle2.fontSize = (int)(Screen.width * 0.035f);
        arrStyle.fontSize = (int)(Screen.width * 0.03f);

        exactPosition = new Vector3(0f, screenHeight / 2f * (-0.35f), 0f);

        // The lock starts parked; changeChallenge moves it in only when the shown challenge is
        // locked.
        locked = Instantiate(Resources.Load("LOCK")) as GameObject;
        locked.transform.localScale = new Vector3(screenHeight * 0.2f / locked.renderer.bounds.size.x, screenHeight * 0.33f / locked.renderer.bounds.size.y, 0f);
        locked.transform.position = tempPosition;

        lockedPosition = new Vector3(0f, screenHeight / 2f * (-0.15f), 0f);
		play = Instantiate(Resources.Load("play")) as GameObject;
		play.transform.localScale = new Vector3(screenHeight*0.22f/play.renderer.bounds.size.x,screenHeight*0.12f/play.renderer.bounds.size.y,0f);
		play.transform.position = exactPosition;

        PauseMenuButton script = play.GetComponent<PauseMenuButton>(); 
        script.level = "Shooter";

        GameObject backButton = Instantiate(Resources.Load("left")) as GameObject;
		backButton.transform.localScale = new Vector3(screenWidth*0.13f/backButton.renderer.bounds.size.x,screenHeight*0.08f/backButton.renderer.bounds.size.y,0f);
		backButton.transform.position = new Vector3(screenWidth/2.6f * (-1f),screenHeight / 2.5f * (-1f),0f);

        cCh = ChallengeConstants.challengeLowerBound;
		var script2 = backButton.GetComponent<PauseMenuButton>();
		script2.level = "MainMenu";

        // Both arrows come from the same left-pointing prefab; the right one gets a negative x
        // scale below, which mirrors it.
        right = Instantiate(Resources.Load("left_Arrow")) as GameObject;
        left = Instantiate(Resources.Load("left_Arrow")) as GameObject;
        right.transform.position = new Vector3 (screenWidth/2f*0.88f, 0f,0f);
        left.transform.position = new Vector3(screenWidth / 2f * (-0.88f), 0f, 0f);
        right.transform.localScale = new Vector3(screenWidth * (-0.1f) / right.renderer.bounds.size.x, screenWidth*0.16f/right.renderer.bounds.size.y, 0f);
        left.transform.localScale = new Vector3(screenWidth * 0.10f / left.renderer.bounds.size.x, screenWidth * 0.16f / left.renderer.bounds.size.y, 0f);
 

        // Applies the starting challenge so PlayerPrefs and the play/lock sprites match cCh before
        // any input.
        changeChallenge(cCh);
    }

    /// <summary>
    /// Clicks on this object's collider arrive here, and the arrow hit test is done by hand against
    /// each arrow's renderer bounds.
    /// </summary>
    void OnMouseDown()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // ScreenToWorldPoint keeps the camera's z, so z is zeroed to lie in the sprites' plane
        // before the bounds test.
        mousePosition = new Vector3(mousePosition.x, mousePosition.y, 0f);

        if(right.renderer.bounds.Contains(mousePosition)) {
            // At a bound the press is ignored, so cCh stays within ChallengeConstants' lower and
            // upper bounds.
            if (cCh != ChallengeConstants.challengeUpperBound)
            {
                cCh++;
                changeChallenge(cCh);
            }
        } else if(left.renderer.bounds.Contains(mousePosition))
        {
            if (cCh != ChallengeConstants.challengeLowerBound)
            {
                cCh--;
                changeChallenge(cCh);
            }
        }    
    }
	

	void Update () 
    {

        // Touch mirrors the mouse path and acts once, when the first finger lifts.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // Touch position is in screen pixels, so it is turned into world units as in the mouse path.
            Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            touchPosition = new Vector3(touchPosition.x, touchPosition.y, 0f);
            if(right.renderer.bounds.Contains(touchPosition)) {
                if (cCh != ChallengeConstants.challengeUpperBound)
                {
                    cCh++;
                    changeChallenge(cCh);
                }
            } else if (left.renderer.bounds.Contains(touchPosition)) {
                if (cCh != ChallengeConstants.challengeLowerBound)
                {
                    cCh--;
                    changeChallenge(cCh);
                }
            }
               
        }
	}

    void changeChallenge(int i)
    {
        // Targets wrap with i % 5 while bullets index directly: challenge 2 gives target[2] = 40
        // and bullets[2] = 50, and challenge 5 gives target[0] = 100 and bullets[5] = 110.
        PlayerPrefs.SetInt("target", ChallengeConstants.target[i%5]);
        PlayerPrefs.SetInt("availBullets", ChallengeConstants.bullets[i]);
        PlayerPrefs.SetInt("challenge", i);

        // Challenge i is playable only once challenge i - 1 is cleared; the lower-bound challenge
        // is always playable.
        if(i != ChallengeConstants.challengeLowerBound) {
            if (!ChallengeConstants.isChallengeCleared(i-1))
            {
                play.transform.position = tempPosition;
                locked.transform.position = lockedPosition;
            }
            else
            { 
                // Play is swapped back only if it is parked, so a play button already on show is
                // not moved again.
                if(play.transform.position == tempPosition) 
                {
                    play.transform.position = exactPosition;
                    locked.transform.position = tempPosition;
                }
            }
        }
        else
        {
            if(play.transform.position == tempPosition) 
            {
                play.transform.position = exactPosition;
                locked.transform.position = tempPosition;
            }
        }

        // An arrow that cannot move further goes to the Background sorting layer; both return to
        // User for challenges in between.
        if (i == ChallengeConstants.challengeLowerBound)
        {
            left.renderer.sortingLayerName = "Background";
        }
        else if (i == ChallengeConstants.challengeUpperBound)
        {
            right.renderer.sortingLayerName = "Background";
        }
        else
        {
            left.renderer.sortingLayerName = "User";
            right.renderer.sortingLayerName = "User";
        }

        // The cleared badge exists only while the shown challenge is cleared, and the null check
        // keeps at most one instance.
        if (ChallengeConstants.isChallengeCleared(i))
        {
            if (clear != null)
                return;
            clear = Instantiate(Resources.Load("cleared")) as GameObject;
            clear.transform.localScale = new Vector3(screenWidth*0.35f/clear.renderer.bounds.size.x,screenWidth*0.35f/clear.renderer.bounds.size.y,0f);
        }
        else 
        {
            if (clear != null)
            {
                Destroy(clear.gameObject);
                clear = null;
            }
        }
    }

    /// <summary>
    /// Stops this screen's audio while the app is in the background and restarts it on return.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            audio.Stop();
        }
        else
        {
            audio.Play();
        }
    }


    void OnGUI()
    {
        GUI.Label(challenge, "Challenge #: " + cCh, labelStyle);

        // If the previous challenge is not cleared, only the number is drawn, and the locked
        // challenge's target and bullets stay hidden.
        if (cCh != ChallengeConstants.challengeLowerBound)
        {
            if (!ChallengeConstants.isChallengeCleared(cCh - 1))
            { 
                return;
            }
        }

        GUI.Label(target, "Target Hunt: " + ChallengeConstants.target[cCh%5], arrStyle);
        GUI.Label(bullets, "Bullets Available: " + ChallengeConstants.bullets[cCh], arrStyle);
    }
}
