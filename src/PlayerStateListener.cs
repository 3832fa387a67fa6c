/*
 * Applies the states reported by PlayerController. Each LateUpdate it moves the player's
 * Rigidbody2D according to the current state. A change to firingWeapon spawns a bullet, plays the
 * shot sound and counts the shot in GameStatistics. Awake subscribes to the event, so
 * PlayerController must be on the same object. A 0.28 second cooldown stored in
 * PlayerController.stateDelayTimer spaces out shots, and the sound settings come from PlayerPrefs
 * keys that UIManager writes. Whenever the game is not in GAME_INIT the body is stopped.
 */
using UnityEngine;

public class PlayerStateListener : MonoBehaviour {
    PlayerController.playerStates currentState;
	PlayerController.playerStates previousState;

	public GameObject bulletPrefab;
	public Transform bulletSpawnTransform;
	PlayerController playerController;
	float screenWidth;
	float screenHeight;
	public AudioClip clip;
	int isSoundOn = 1;
	float volume = 1;

	void Awake () {
        playerController = gameObject.GetComponent<PlayerController>();
		// Subscribing in Awake attaches the handler before any Update can raise the event.
		playerController.onStateChange += new PlayerController.playerStateHandler (onStateChange);
	}

    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
		// 1 means sound on, as the settings dialog writes it.
		isSoundOn= PlayerPrefs.GetInt("isSoundOn", 1);
		volume = PlayerPrefs.GetFloat ("volume", 1f);
		// A time of zero means the first shot is allowed at once.
		playerController.stateDelayTimer [ (int)PlayerController.playerStates.firingWeapon ] = 0;
    }
	
    void LateUpdate()
    {
        onStateCycle();
    }



    void onStateCycle()
    {
      if (GameController.gameState != GameController.GAME_INIT)
          {
        rigidbody2D.velocity = new Vector2(0, 0);
		return;
      }
      float tilt;
      // On mobile the raw accelerometer x sets the speed; on other platforms the keyboard axis
      // does.
      if (Application.isMobilePlatform)
	      tilt= Input.acceleration.x;
      else
      tilt = Input.GetAxis("Horizontal");

      switch (currentState)
      {
          case PlayerController.playerStates.still:
              // Dividing by 1.05 each frame slows the body gradually: 1.0 becomes about 0.95, then
              // 0.91. The return skips the previousState update.
              rigidbody2D.velocity = rigidbody2D.velocity / 1.05f;
          return;
          case PlayerController.playerStates.left:
			  // The speed scales with the size and sign of tilt, and multiplying by deltaTime ties
			  // it to frame time.
			  rigidbody2D.velocity = new Vector2(GameDifficultyController.getPlayerMoveSpeed() * Time.deltaTime * tilt, 0);
			  // If the state was raised but tilt reads exactly zero, a small push in the state's
			  // direction replaces the zero velocity.
			  if (rigidbody2D.velocity.x == 0)
				  rigidbody2D.velocity = new Vector2(-0.05f, 0.0f);
			  break;
		  case PlayerController.playerStates.right:
			  rigidbody2D.velocity = new Vector2(GameDifficultyController.getPlayerMoveSpeed() * Time.deltaTime * tilt, 0);
			  if (rigidbody2D.velocity.x == 0)
				  rigidbody2D.velocity = new Vector2(0.05f, 0.0f);
			  break;
          case PlayerController.playerStates.firingWeapon:

			  break;
      }

		previousState = currentState;
    }

	public void onStateChange(PlayerController.playerStates newState)
	{
        // Repeats of the current state return here, and so do the calls below that pass
        // currentState.
        if (newState == currentState)
            return;

		// Only firingWeapon can abort here, and only while its cooldown time is still later than
		// Time.time.
		if (checkIfAbortOnStateCondition(newState))
			return;

		if (!checkForValidStatePair(newState))
			return;

		switch (newState)
                {
		case PlayerController.playerStates.still:
			break;
		case PlayerController.playerStates.left:
			break;
		case PlayerController.playerStates.right:
			break;
		case PlayerController.playerStates.firingWeapon:
				// No bullet is made once GameStatistics has cleared bulletsLeft.
				if (!GameStatistics.bulletsLeft)
				{
					onStateChange(currentState);
					break;
				}
					if ( isSoundOn == 1)
					{
							audio.volume = volume;
							audio.PlayOneShot(clip);					
					}

					GameObject bullet = (GameObject)Instantiate (bulletPrefab);
					GameStatistics.bullets++;
					bullet.transform.position = bulletSpawnTransform.position;
					// The next shot is allowed 0.28 s from now; for example, a shot at 10.00
					// blocks firing until after 10.28.
					playerController.stateDelayTimer [ (int)PlayerController.playerStates.firingWeapon ] = Time.time + 0.28f;
					onStateChange(currentState);
			break;
					
		}

		previousState = currentState;
		currentState = newState;
	}

	bool checkForValidStatePair(PlayerController.playerStates newState)
	{
		bool returnValue = true;
		return returnValue;
	}

	bool checkIfAbortOnStateCondition(PlayerController.playerStates newState)
	{
		bool returnValue = false;
		switch (newState)
		{
		case PlayerController.playerStates.left:
			returnValue = false;
			break;
		case PlayerController.playerStates.right:
			returnValue = false;
			break;
		case PlayerController.playerStates.still:
			returnValue = false;
			break;
		case PlayerController.playerStates.firingWeapon:
			if (playerController.stateDelayTimer [(int)PlayerController.playerStates.firingWeapon] > Time.time)
			{
				returnValue = true;
			}
			break;
		}
		return returnValue;
	}


}
