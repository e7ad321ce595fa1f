using UnityEngine;

public class ObsSetScript : MonoBehaviour {

	public GameObject playerchar;	//the main character
	float disttoplayer;				//the distance from the main character
	
	// Use this for initialization
	void Start () {
		playerchar = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		//caculate the distance from character
		disttoplayer = gameObject.transform.position.x - playerchar.transform.position.x;
		// Returns the set to the pool once it is 32 units behind the player.
		if (disttoplayer < -32) {
			//when the distance becomes far enough, deactivate and reset the set
			gameObject.SetActive (false);
			foreach (Transform child in transform) {
				// Reactivates the children, such as picked coins, so the set comes back whole next
				// time.
				child.gameObject.SetActive (true);
			}
		}
	}
}
