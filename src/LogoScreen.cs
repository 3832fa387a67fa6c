/*
 * Holds the logo scene; startNextLevel loads the main menu when called, and Start records the time
 * the scene began.
 */
using UnityEngine;

public class LogoScreen : MonoBehaviour
{
    float timespend;

    void Start()
    {
        timespend = Time.time;
    }

    public void startNextLevel()
    {
        Application.LoadLevel("MainMenu");
    }

    void Update()
    {

    }

}
