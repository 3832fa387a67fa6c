/*
 * Loads the scene named by level when this object is clicked.
 */
using UnityEngine;

public class BoardController : MonoBehaviour {
	public string level;

	void OnMouseDown(){
		Application.LoadLevel(level);
	}
}
