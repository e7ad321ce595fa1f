using UnityEngine;

/// <summary>
/// Pool holding three copies of each coin-set prefab, grouped by prefab.
/// </summary>
public class CoinPooling : MonoBehaviour {

	GameObject[] coinset;				//all the coin sets
	public GameObject[] spawncoin;		//all the pre-made coin sets
	int poolsize;						//the overall size of the pool
	int setsnumber;						//the number of the coin sets
	public GameObject playerchar;		//main character
	Vector3 coinpos;					//position for this coin set
	float spawndist;					//the spawnfactor regarding to player's distance
	float playerX;						//the x coordinate position of the player

	// Use this for initialization
	void Start () {
		//create a pool with a prefab
		poolsize = spawncoin.Length * 3;
		setsnumber = spawncoin.Length;
		coinset = new GameObject[poolsize];
		//for each of the coin sets
		for (int y=0; y<setsnumber; y++) {
			//3 times for each sets
			for (int z=0; z<poolsize/setsnumber; z++) {
				//spawn the the coin sets
				coinset [z + y*poolsize/setsnumber] = Instantiate (spawncoin [y]);
				coinset [z + y*poolsize/setsnumber].transform.parent = gameObject.transform;
				coinset [z + y*poolsize/setsnumber].transform.position = gameObject.transform.position;
				coinset [z + y*poolsize/setsnumber].SetActive (false);
			}
		}
		//set the general coins position
		spawndist = 60;
		coinpos.y = 0;
		// The first spawn comes 2 seconds after start; ObsCheckpoint triggers later ones.
		Invoke ("spawncoinset", 2);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void spawncoinset () {
		//first get the skill script that holds the selected level
		GameObject skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = skillmanager.GetComponent <PlayerSkill> ();
		int spawnindex = 0;
		// The level picks an index range in the pool. Random.Range with ints leaves out the upper
		// bound. The pool must be larger than the highest index, for example at least 49 for level
		// 5. Any other level spawns nothing.
		switch (skill.selectedlevel) {
		case 0 :
			{
				spawnindex = Random.Range (0, 6);
				// Tries just the one picked index. If that set is busy, it picks again 0.1 seconds
				// later.
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						// Sets are placed 60 units ahead at y 0.
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		case 1 :
			{
				spawnindex = Random.Range (6, 15);
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		case 2 :
			{
				spawnindex = Random.Range (15, 27);
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		case 3 :
			{
				spawnindex = Random.Range (25, 34);
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		case 4 :
			{
				spawnindex = Random.Range (15, 30);
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		case 5 :
			{
				spawnindex = Random.Range (36, 49);
				for (int i=spawnindex; i<spawnindex+1; i++) {
					if (!coinset [i].activeInHierarchy) {
						coinset [i].SetActive (true);
						coinpos.x = playerchar.transform.position.x;
						playerX = playerchar.transform.position.x;
						coinpos.x = playerX + spawndist;
						coinpos.y = 0;
						coinset [i].transform.position = coinpos;
						return;
					}
				}
				//if not then retrigger
				Invoke ("spawncoinset", 0.1f);
			}
			break;
		}
	}
}
