using UnityEngine;

/// <summary>
/// Single coin that adds value on contact and can be pulled in by the magnet.
/// </summary>
public class CoinPickup : MonoBehaviour {
	PlayerStat stat;					//the status script of the character
	GameObject targetplayer;			//the main character
	public float coinvalue;				//the coin value of this coin
	bool attracted;						//whether the coin is attracted by the magnet skill or not
	float magnetblast;					//the increase of magnet radius when certain skill is activated
	Vector2 defaultpos;					//the default position of the coin relative to the set (needed for pooling)

	// Use this for initialization
	void Start () {
		targetplayer = GameObject.FindGameObjectWithTag ("Player");
		stat = targetplayer.GetComponent <PlayerStat> ();
	}

	void OnDisable () {
		//reset the coin pos
		gameObject.transform.localPosition = defaultpos;
	}

	void OnEnable () {
		//reset the magnet attraction to false
		attracted = false;
		//reset the coin value
		coinvalue = 500;
		//assign default pos to defaultpos;
		defaultpos = gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		//stop the rigidbody and move the coin towards the player
		if (attracted) {
			// Clears the velocity so physics does not fight the per-frame movement.
			gameObject.GetComponent <Rigidbody2D> ().velocity = new Vector2 (0, 0);
			// Moves 0.30 units per frame, or 0.80 with speedblast. This is frame-rate dependent.
			gameObject.transform.position = Vector2.MoveTowards (transform.position, targetplayer.transform.position, 0.30f + magnetblast);
		}
	}

	void OnTriggerEnter2D (Collider2D obj) {
		//when the collider of magnet is colliding with the coin
		GameObject skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = skillmanager.GetComponent <PlayerSkill> ();
		//and we have the skill active
		if (obj.gameObject.tag == "Magnet" && skill.thundertree [7] > 0) {
			{
				//the coin is now attracted
				attracted = true;
				//check if we have activated the speedblast skill
				if (stat.speedblasted) {
					magnetblast = 0.5f;
				} else {
					magnetblast = 0;
				}
			}
		}
		//or when we actually collided with the player
		if (obj.gameObject.tag == "Player") {
			//call the coin adder
			stat.pickedcoin += coinvalue;
			stat.coinpick.Play ();
			//and set itself to inactive
			gameObject.SetActive (false);
		}
	}

	void OnBecameInvisible () {
		//if this is now not visible and it is behind the player, set inactive
		if (targetplayer != null) {
			Vector3 coinpos = gameObject.transform.position;
			// Only coins behind the player are disabled, so coins still ahead stay active.
			if (coinpos.x < targetplayer.transform.position.x) {
				gameObject.SetActive (false);
			}
		}
	}
}
