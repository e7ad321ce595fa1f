using UnityEngine;

/// <summary>
/// Coin that is only pulled in by the magnet. Its pickup is not handled here.
/// </summary>
public class Coins : MonoBehaviour {

	public GameObject playerchar;		//the main character
	PlayerSkill skill;					//the skill script component
	PlayerStat stat;					//the stat script component
	bool attracted;						//whether the coin is attracted or not
	Vector2 defaultpos;					//the default position of this coin
	float magnetblast;					//the speed increase due to speedblast skill
	
	// Use this for initialization
	void Start () {
		//find objects and components
		playerchar = GameObject.FindGameObjectWithTag ("Player");
		skill = GameObject.FindGameObjectWithTag ("SkillManager").GetComponent <PlayerSkill> ();
		stat = playerchar.GetComponent <PlayerStat> ();
	}

	void OnEnable () {
		//when activated, reitinate default values
		attracted = false;
		// Saves the layout position so OnDisable can restore it after a pull.
		defaultpos = gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (attracted) {
			//move to player
			gameObject.transform.position = Vector2.MoveTowards (transform.position, playerchar.transform.position, 0.30f + magnetblast);
		}
	}

	void OnTriggerEnter2D (Collider2D obj) {
		//if attracted by magnetblast
		if (obj.gameObject.tag == "Magnet" && skill.thundertree [7] > 0) {
			{
				attracted = true;
				if (stat.speedblasted) {
					magnetblast = 0.5f;
				} else {
					magnetblast = 0;
				}
			}
		}
	}

	void OnDisable () {
		//when disabled, reset the default pos
		gameObject.transform.localPosition = defaultpos;
	}
}
