using UnityEngine;

public class nextButton : MonoBehaviour {
	
	public nextButton() {		
	}

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnMouseDown()
	{
		int level = PlayerPrefs.GetInt ("challenge");
		level++;
		// The target wraps with % 5 but the bullet index does not, so a level past the array end
		// throws.
		PlayerPrefs.SetInt ("target", ChallengeConstants.target [level % 5]);
		PlayerPrefs.SetInt ("availBullets", ChallengeConstants.bullets [level]);
		// The new level is saved before the reload so GameStatistics reads it in Start.
		PlayerPrefs.SetInt ("challenge", level);
		Application.LoadLevel ("Shooter");
	}
}
