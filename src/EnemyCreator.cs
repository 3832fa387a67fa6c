/*
 * Spawns mice while the game is playing, one per free lane. levels holds lanes 1 to 3, and each
 * spawn removes a random one, so a lane gets no new mouse until EnemyController adds it back when
 * its mouse is shot. Spawns are spaced by GameDifficultyController's create time.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCreator : MonoBehaviour
{
    float startTime;
    public GameObject[] enemy = new GameObject[3];
    public static List<int> levels;

    // Use this for initialization
	void Start()
	{
        startTime = Time.time + .5f;
        levels = new List<int>();
        levels.Add(1);
        levels.Add(2);
        levels.Add(3);
    }

    // Update is called once per frame
	void Update()
	{
        if(GameController.gameState != GameController.GAME_INIT)
            return;
		if(Time.time >= startTime)
		{
            if (levels.Count > 0)
            {
                int index = Random.Range(0, levels.Count);
                int lane = levels[index];
                levels.Remove(lane);
                Instantiate(enemy[lane-1]);
            }
			startTime = Time.time + GameDifficultyController.getEnemyCreateTime();
		}

	}
    
}
