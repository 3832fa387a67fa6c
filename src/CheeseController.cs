/*
 * Sizes a cheese to 2.2% of the world-space screen and places it in one of three lanes chosen by
 * its clone name. An enemy that finishes eating it sends DestroyIt. DestroyIt plays a sound when
 * sound is on and lowers GameController.cheeseCount, the count GameController watches for game
 * over.
 */
using UnityEngine;

public class CheeseController : MonoBehaviour
{

    private float screenWidth;
    private float screenHeight;

    private float startTime;

    public AudioClip clip;

    // Use this for initialization
    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x * 2f;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height, 0f)).y * 2f;

        transform.localScale = new Vector3(screenWidth * 0.022f / renderer.bounds.size.x, screenHeight * 0.022f / renderer.bounds.size.y, 0f);

        // The three heights line up with EnemyController's three enemy lanes, so a mouse walking
        // its lane runs into that lane's cheese.
        if (transform.name == "cheese_1(Clone)")
        {
            transform.position = new Vector3(0f, screenHeight * 0.24f + renderer.bounds.size.y, 0f);
        }
        else
            if (transform.name == "cheese_2(Clone)")
            {
                transform.position = new Vector3(0f, screenHeight * 0.09f + renderer.bounds.size.y, 0f);
            }
            else
                if (transform.name == "cheese_3(Clone)")
                {
                    transform.position = new Vector3(0f, screenHeight * -0.06f + renderer.bounds.size.y, 0f);
                }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void DestroyIt()
    {
        int isSoundOn = PlayerPrefs.GetInt("isSoundOn", 1);
        if (isSoundOn == 1)
        {
            audio.PlayOneShot(clip);
        }
        transform.renderer.sortingLayerName = "Default";
        GameController.cheeseCount--;
        // The 0.1 s delay keeps the object and its audio source alive briefly after the clip
        // starts.
        Destroy(gameObject, 0.1f);
    }
}
