using UnityEngine;

public class MusicManagerScript : MonoBehaviour {

	public GameObject menumusic;
	// Use this for initialization
	void Start () {
		// Creates the music only if none exists, so returning to the menu never makes a second
		// copy.
		if (GameObject.FindGameObjectWithTag ("Music") == null) {
			Instantiate (menumusic);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
