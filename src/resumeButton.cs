/*
 * Ends the pause when clicked. It destroys the overlay and the other two buttons that PauseButton
 * assigned, starts a new countdown that sets gameState back to GAME_INIT, and then removes itself.
 */
using UnityEngine;

public class resumeButton : MonoBehaviour {

	public	GameObject retry;
	public	GameObject menu;
	public	GameObject dark;

	public resumeButton() {		
	}

	// Use this for initialization
	void Start () {
	
	}
	

	void OnMouseDown()
	{
		Destroy (dark);
		Destroy (retry);
		Destroy (menu);
		Instantiate (Resources.Load ("StartAnimation"));
		Destroy (this.gameObject);
	}
}
