/*
 * Moves a wall object to an edge of the camera view at start, chosen by its name. The right and
 * left walls go to the side edges at the bottom, and the lower wall goes to bottom centre; any
 * other name leaves the object in place.
 */
using UnityEngine;

public class WallSetting : MonoBehaviour {
	float screenWidth ;
	float screenHeight;

	void Start () 
	{
		screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
		screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;


		if (transform.name == "rightWall")
		{
			// This is the bottom-right corner, at (width/2, -height/2).
			transform.position = new Vector3(screenWidth / 2, screenHeight / 2 * -1, 0);
		
		}
		else if (transform.name == "leftWall")
		{
			transform.position = new Vector3(screenWidth / 2 * -1, screenHeight / 2 * -1, 0);
		}

		else if (transform.name == "lowerWall")
		{
			transform.position = new Vector3(0, screenHeight / 2 * -1, 0);
		}
	}
	
	void Update () 
	{
	}
}
