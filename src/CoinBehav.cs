using UnityEngine;

public class CoinBehav : MonoBehaviour {

	public GameObject playerchar;		//the main character
	float disttoplayer;					//distance from player
	
	// Use this for initialization
	void Start () {
		playerchar = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		//calculate the distance
		disttoplayer = gameObject.transform.position.x - playerchar.transform.position.x;
		// Disabled 8 units behind the player so its slot can be reused.
		if (disttoplayer < -8) {
			//if it is too far, deactivate and reset all the coins in a set
			gameObject.SetActive (false);
			foreach (Transform child in transform) {
				child.gameObject.SetActive (true);
			}
		}
	}

	void OnDisable () {
		//when disabled, reactivate all the coins
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
	}
}
