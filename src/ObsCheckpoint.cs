using UnityEngine;

/// <summary>
/// Marker in an obstacle set that asks the coin pool for one coin set when the player passes it.
/// </summary>
public class ObsCheckpoint : MonoBehaviour {
	GameObject poolmanager;			//the parent gameobject of all coin set
	CoinPooling coinpooling;		//the script for spawning a coinset
	GameObject targetplayer;
	bool summoned;					//whether the set has been summoned or not
	
	// Use this for initialization
	void Start () {
		poolmanager = GameObject.Find ("ObstaclePool");
		coinpooling = poolmanager.GetComponent <CoinPooling> ();
		summoned = false;
		targetplayer = GameObject.FindGameObjectWithTag ("Player");
	}

	void OnEnable () {
		//when activated reset summoned value
		summoned = false;
	}
	
	// Update is called once per frame
	void Update () {
		//if the player crosses the checkpoint and the set hasn't been summoned and the player is not fighting a boss then call a coin set
		Vector3 playerpos = targetplayer.transform.position;
		// Also blocks spawning during a boss battle.
		if (playerpos.x > gameObject.transform.position.x && !summoned && !targetplayer.GetComponent<PlayerStat>().bossbattle) {
			coinpooling.spawncoinset ();
			summoned = true;
		}
	}
}
