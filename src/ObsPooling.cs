using UnityEngine;

/// <summary>
/// Fixed pool of obstacles that keeps placing one ahead of the player on a random timer.
/// </summary>
public class ObsPooling : MonoBehaviour {

	GameObject[] obs;				//array of obstacles
	public GameObject spawnobs;		//the obstacle to spawn into the pool
	public int poolsize;			//the size of the obstacle pool
	public GameObject playerchar;	//the main character
	Vector3 obspos;					//obstacle position
	float spawndist;				//distance factor from the player
	float playerX;					//the x coordinate position of the main character

	// Use this for initialization
	void Start () {
		//spawn all the obstacles
		obs = new GameObject[poolsize];
		for (int i = 0; i < poolsize; i++) {
			obs [i] = Instantiate (spawnobs);
			obs [i].transform.parent = gameObject.transform;
			obs [i].transform.position = gameObject.transform.position;
			obs [i].SetActive (false);
		}
		//spawn distance and height
		spawndist = 18;
		obspos.y = -2.5f;
		// The first spawn comes 3 seconds after start.
		Invoke ("spawnobstacle", 3);
	}
	
	// Update is called once per frame
	void Update () {

	}

	//a function to spawn an obstacle
	public void spawnobstacle () {
		for (int i = 0; i < poolsize; i++) {
			if (!obs [i].activeInHierarchy) {
				obs [i].SetActive (true);
				obspos.x = playerchar.transform.position.x;
				playerX = playerchar.transform.position.x;
				// Spawns 18 units ahead of the player at a fixed height of -2.5.
				obspos.x = playerX + spawndist;
				obs [i].transform.position = obspos;
				//call again with a time restriction
				Invoke ("spawnobstacle", Random.Range (1.5f, 2.5f));
				return;
			}
		}
		// Every obstacle is out: try again later.
		Invoke ("spawnobstacle", Random.Range (1.5f, 2.5f));
	}
}
