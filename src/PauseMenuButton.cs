/*
 * Loads the scene named by level, which PauseButton sets, either on a click or when animationEnded
 * is called.
 */
using UnityEngine;

public class PauseMenuButton : MonoBehaviour {

    public string level;

    void OnMouseDown()
    {
        Application.LoadLevel(level);
    }

    public static void nice(int level)
    {
    }

    void animationEnded()
    {
        Application.LoadLevel(level);

    }
}
