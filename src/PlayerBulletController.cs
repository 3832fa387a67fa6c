/*
 * Moves a fired bullet straight up each frame and removes it once it reaches the top of the view.
 * The bullet stays still while the game is paused.
 */
using UnityEngine;

public class PlayerBulletController : MonoBehaviour {

    private float bulletSpeed = 8.0f;
	private	float screenWidth ;
	private	float screenHeight;

    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
        transform.localScale = new Vector3(screenWidth * 0.008f / renderer.bounds.size.x, screenHeight * 0.016f/ renderer.bounds.size.y, 0);
        // Each frame the bullet moves 1 / bulletSpeed units, so a larger value is slower; a value
        // of 8 gives 0.125 units per frame.
        bulletSpeed = GameDifficultyController.getBulletSpeed();
    }

	void Update () {
      if (GameController.gameState == GameController.GAME_PAUSED)
          return;
      // The top edge sits half the view height above the centre.
      if (transform.position.y >= screenHeight / 2.0f)
      {
          Destroy(this.gameObject);
      }
      else
      {
          transform.position = new Vector3(transform.position.x, transform.position.y + (1.0f / bulletSpeed), 0);
      }
	}

	void DestroyIt()
	{
        Destroy(this.gameObject);
	}
}
