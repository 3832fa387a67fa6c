/*
 * Moves one mouse along a lane from a randomly chosen screen edge to the other, at a pace set by
 * GameDifficultyController. Touching a cheese stops it for the cheese-eat time, after which Update
 * destroys that cheese. A player bullet kills it and hands its lane back to EnemyCreator.levels so
 * another mouse can spawn there. The lane number is read from the digit in its clone name.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    /// <summary>
    /// side: 0 enters from the right going left, anything else mirrored from the left.
    /// dontAdd holds the lane whose cheese this enemy ate, -1 for none.
    /// </summary>
    int side, dontAdd = -1;
    private float screenWidth;
    private float screenHeight;

    private float startTime;

    float enemyMoveSpeed = 20f;

    Collider2D collider;
    bool collided = false;

    bool dead = false;

    public AudioClip clip;

    // Use this for initialization
    void Start()
    {
        screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x * 2f;
        screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height, 0f)).y * 2f;

        enemyMoveSpeed = GameDifficultyController.getEnemyMoveSpeed();
        // Random.Range with ints excludes the maximum, so side is 0 or 1 with equal odds.
        side = Random.Range(0, 2);

        // The negative x scale mirrors the sprite for the right-to-left walk; side 1 flips it back
        // below.
        transform.localScale = new Vector3(screenWidth * -0.07f / renderer.bounds.size.x, screenHeight * 0.0467f / renderer.bounds.size.y, 0f);

        if (transform.name == "enemy_1(Clone)")
        {
            // Each lane starts one body width beyond the right edge, out of view.
            transform.position = new Vector3(screenWidth / 2f + renderer.bounds.size.x, screenHeight * .25f + renderer.bounds.size.y / 2f, 0f);
        }
        else
            if (transform.name == "enemy_2(Clone)")
            {
                transform.position = new Vector3(screenWidth / 2f + renderer.bounds.size.x, screenHeight * .1f + renderer.bounds.size.y / 2f, 0f);
            }
            else
                if (transform.name == "enemy_3(Clone)")
                {
                    transform.position = new Vector3(screenWidth / 2f + renderer.bounds.size.x, screenHeight * (-.05f) + renderer.bounds.size.y / 2f, 0f);
                }

        if (side != 0)
        {
            Vector3 flip = transform.localScale;
            flip.x *= -1;
            transform.localScale = flip;

            transform.position = new Vector3(transform.position.x * (-1f), transform.position.y, 0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Paused or counting down, enemies stand still.
        if(GameController.gameState == GameController.GAME_PAUSED)
        {
            Animator anim = GetComponent<Animator>();
            anim.SetBool("isStop", true);
            return;
        }
        if(dead)
            return;
        // startTime lies in the future only while a cheese is being eaten, so the mouse holds
        // still until the wait ends.
        if (Time.time >= startTime)
        {
            Animator anim = GetComponent<Animator>();
            anim.SetBool("isStop", false);
            if (collided)
            {
                collider.transform.SendMessage("DestroyIt");
                collided = false;
                collider = null;

                // The lane digit sits eight characters from the end: in "enemy_2(Clone)" that is
                // '2', and subtracting 48 ('0') gives 2.
                dontAdd = transform.name[transform.name.Length - 8] - 48;
            }

            // Leaving the screen destroys the mouse without adding its lane back to
            // EnemyCreator.levels.
            if (transform.position.x <= (screenWidth / 2f + renderer.bounds.size.x / 2f) * (-1f) && side == 0)
            {
                Destroy(gameObject);
            }
            else
                if (transform.position.x >= screenWidth / 2f + renderer.bounds.size.x / 2f && side != 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    // The step is per frame, not per second: a divisor of 20 moves 0.05 world
                    // units each frame, and a lower divisor makes the mouse faster.
                    if (side != 0)
                    {
                        transform.position = new Vector3(transform.position.x + 1f / enemyMoveSpeed, transform.position.y, 0f);
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x - 1f / enemyMoveSpeed, transform.position.y, 0f);
                    }
                }
        }
    }

       

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(dead)
            return;
        if (coll.name == "PlayerBullet(Clone)")
        {
            Animator anim = GetComponent<Animator>();
            anim.SetBool("isDead", true);
            coll.transform.SendMessage("DestroyIt");
            GameStatistics.enemyKilled++;

            int levelInt = transform.name[transform.name.Length - 8] - 48;

            // A mouse that ate its lane's cheese does not hand the lane back, so no new mouse
            // spawns there.
            if (dontAdd != levelInt)
            {
                EnemyCreator.levels.Add(levelInt);
                dontAdd = -1;
            }

            dead = true;
            // The 0.5 s delay leaves time for the death animation, while dead blocks further moves
            // and hits.
            Destroy(gameObject, 0.5f);
        }
        else
            if (coll.name == "cheese_1(Clone)" || coll.name == "cheese_2(Clone)" || coll.name == "cheese_3(Clone)")
            {
                Animator anim = GetComponent<Animator>();
                anim.SetBool("isStop", true);
                // The cheese is not destroyed here; it is kept and destroyed on the first Update
                // after the wait.
                startTime = Time.time + GameDifficultyController.getCheeseEatTime();
                collider = coll;
                collided = true;
            }
    }

    public void music()
    {
        if (PlayerPrefs.GetInt("isSoundOn", 1) != 0)
        {
            audio.PlayOneShot(clip);
        }
    }
}
