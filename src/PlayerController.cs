/*
 * Reads keyboard axes, device tilt and touches each frame while gameState is GAME_INIT and reports
 * the result as playerStates through onStateChange, which PlayerStateListener handles. Start sizes
 * the sprite and places it at the bottom of the view, and Update mirrors it horizontally to face
 * the direction of travel. In the same frame a firingWeapon report follows the movement report
 * whenever Fire2 or any touch is active.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public delegate void playerStateHandler(playerStates newState);
    public event playerStateHandler onStateChange;

	float screenWidth;
	float screenHeight;
	/// <summary>
	/// Has one slot per state, sized by the _stateCount sentinel; PlayerStateListener stores the
	/// earliest time of the next allowed shot in the firingWeapon slot.
	/// </summary>
	public float[] stateDelayTimer = new float[(int)playerStates._stateCount];
	float previous;
	Vector3 scale;

    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
        transform.localScale = new Vector3(screenWidth * 0.06f / transform.renderer.bounds.size.x, screenHeight * 0.15f / transform.renderer.bounds.size.y, 0);
        // The bottom of the view is at -screenHeight/2, and adding two-thirds of the sprite height
        // lifts the sprite just above that edge.
        transform.position = new Vector3(0, screenHeight * -0.5f + transform.renderer.bounds.size.y / 1.5f, 0);
        // Cached so the sign of x can be flipped and written back without reading the transform
        // again.
        scale = transform.localScale;
    }

    void Update()
    {
        if (GameController.gameState != GameController.GAME_INIT)
            return;

        float tilt = Input.GetAxis("Horizontal");
        // Either input is enough on its own; tilt must pass 0.05, so small device jitter reads as
        // still.
        if ( tilt > 0 || Input.acceleration.x > 0.05f)
        {
            if (onStateChange != null)
            {
                // The flip happens inside the null check, so with no subscriber the sprite does
                // not turn.
                if (scale.x < 0)
                {
                    scale.x *=-1f;
                    transform.localScale = scale;
                }
                onStateChange(playerStates.right);
            }
        }
        else if (tilt < 0 || Input.acceleration.x < -0.05f)
        {
            if (onStateChange != null)
            {
                if (scale.x > 0)
                {
                    scale.x *= -1f;
                    transform.localScale = scale;
                }
                onStateChange(playerStates.left);
            }
        }
        else
        {
            if (onStateChange != null)
                onStateChange(playerStates.still);
        }

        float fire = Input.GetAxis("Fire2");
        // touchCount counts every touch wherever it is on screen.
        if (fire > 0 || Input.touchCount > 0)
        {
            if (onStateChange != null)
                onStateChange(playerStates.firingWeapon);
        }
    
    }


    public enum playerStates
    {
        still,
        right,
        left,
        firingWeapon,
        gotHit,
        /// <summary>
        /// This is not a real state; its value equals the number of states above it and sizes
        /// stateDelayTimer.
        /// </summary>
        _stateCount
    }
}
