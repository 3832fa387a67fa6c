/*
 * Fills the view with a background prefab loaded from Resources when the scene starts. The prefab
 * is scaled so its renderer bounds match the camera's width and height in world units and is
 * placed at the origin.
 */
using UnityEngine;

public class SoundOptions : MonoBehaviour {

	float screenWidth ;
	  float screenHeight;

	void Start () {
		screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
		screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y * 2;
		GameObject background = Instantiate(Resources.Load("2")) as GameObject;
		// The scale factor is view size over sprite size; for example, 12 over 4 gives 3.
		background.transform.localScale = new Vector3(screenWidth / background.transform.renderer.bounds.size.x,
		                                           screenHeight / background.transform.renderer.bounds.size.y, 0);
		background.transform.position = new Vector3(0f, 0f, 0f);

	}
	
	void Update () {
	
	}
}
