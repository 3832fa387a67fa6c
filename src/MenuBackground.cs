/*
 * Stretches this object's sprite to fill the camera view by dividing the view size in world units
 * by the renderer's current size.
 */
using UnityEngine;

public class MenuBackground : MonoBehaviour
{

    float screenWidth;
    float screenHeight;

    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
        float size = screenWidth / 16;
        if (screenHeight > size*9)
        {
            screenHeight = size * 10;
        }
        // For example, a view 10 units wide over a sprite 5 units wide gives an x scale of 2.
        transform.localScale =
            new Vector3(screenWidth / renderer.bounds.size.x, screenHeight / renderer.bounds.size.y, 0f);
    }
}
