using UnityEngine;

/// <summary>
/// Obstacle that hurts the player on contact and disables itself once passed.
/// </summary>
public class ObstacleBehav : MonoBehaviour {

	public GameObject playerchar;		//main character
	float disttoplayer;					//obstacle distance from player
	public float attackpower;			//the attack power the enemy has
	
	// Use this for initialization
	void Start () {
		playerchar = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		//calculate the distance from the character
		disttoplayer = gameObject.transform.position.x - playerchar.transform.position.x;
		// Disabled 10 units behind the player. OnDisable then restores its children.
		if (disttoplayer < -10) {
			gameObject.SetActive (false);
		}
	}

	void OnDisable () {
		//reset all obstacles
		foreach (Transform child in transform) {
			// Children turned off during play are restored, so the pooled obstacle reappears
			// complete.
			child.gameObject.SetActive (true);
		}
	}

	void OnTriggerEnter2D (Collider2D obj) {
		//when colliding with the player, call player's getdamaged function with certain attack power
		if (obj.gameObject.tag == "Player") {
			PlayerStat stat = obj.gameObject.GetComponent <PlayerStat> ();
			stat.getdamaged (attackpower);
		}
	}
}
