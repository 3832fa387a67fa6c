/*
 * Scales the bar so it spans the full screen width and 2% of the screen height, then places it on
 * the y axis by its name.
 */
using UnityEngine;

public class BarStateController : MonoBehaviour {

	float screenWidth;
	float screenHeight;


	void Start () {

		screenWidth = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, 0, 0 ) ).x * 2;
		screenHeight = Camera.main.ScreenToWorldPoint( new Vector3( 0, Screen.height, 0 ) ).y * 2;
		// Ratios of screen size to current sprite bounds; e.g. bounds width 2 and screenWidth 10
		// give x scale 5.
		transform.localScale = new Vector3( screenWidth / renderer.bounds.size.x, (screenHeight * 0.02f) / renderer.bounds.size.y, 0 );
		if(transform.name=="bar_1"){
			transform.position = new Vector3(0,screenHeight*0.25f,0);
		}

		else if (transform.name=="bar_2"){
			transform.position = new Vector3(0,screenHeight*0.1f,0);
		}
		
		else if (transform.name=="bar_3"){
			transform.position = new Vector3(0,screenHeight*-0.05f,0);
		}


	}

	// Update is called once per frame
	void Update () {
	
	}
}
