/*
 * Drives a skill button's level gauge. Start reads the parent SkillButton's tree and skill IDs,
 * caches the shared PlayerSkill component and the nine lock labels, then calls calculategauge.
 * calculategauge copies the stored level into skillvalue and, for a learned skill that has a
 * partner, moves that pair's lock label onto the partner's button. Update then eases the Image
 * fill toward the level each frame. calculategauge relies on the references Start sets, so it must
 * not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillGaugeScript : MonoBehaviour {
	/// <summary>
	/// Update turns this into a fill fraction by multiplying by 0.2, so level 3 aims at 0.6 and
	/// level 5 at a full gauge.
	/// </summary>
	public float skillvalue;			//the skill level (out of 5)
	GameObject parentskill;				//the parent gameobject button
	GameObject skillmanager;			//the gameobject that has PlayerSkill script
	PlayerSkill skill;					//the player skill script
	int parentskillID;					//the skill ID of the parent skill button
	int parentskillTree;				//the skill tree ID of the parent skill button
	/// <summary>
	/// Each tree has three labels, one for each skill pair: 2/3, 5/6 and 7/8. The labels are shared
	/// by every gauge, not owned by this one.
	/// </summary>
	GameObject disablefire1, disablefire2, disablefire3, disableice1, disableice2, disableice3, disablethunder1, disablethunder2, disablethunder3;		//a label that indicating the position of a locked skill position

	// Use this for initialization
	void Start () {
		//parent references and the skill ID from the skill manager
		parentskill = gameObject.transform.parent.gameObject;
		// treeID picks the array: 1 is firetree, 2 is icetree, 3 is thundertree. Any other value
		// assigns nothing, so skillvalue keeps its inspector value.
		parentskillTree = parentskill.GetComponent <SkillButton> ().treeID;
		// skillID 1 to 9 reads array index skillID minus 1. For example, skillID 5 reads index 4.
		parentskillID = parentskill.GetComponent <SkillButton> ().skillID;
		skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		skill = skillmanager.GetComponent <PlayerSkill> ();

		//disable labels
		disablefire1 = GameObject.Find ("DisableFire1");
		// GameObject.Find returns only active objects, so each label must be active in the scene
		// when this Start runs, or its field stays null.
		disablefire2 = GameObject.Find ("DisableFire2");
		disablefire3 = GameObject.Find ("DisableFire3");
		disableice1 = GameObject.Find ("DisableIce1");
		disableice2 = GameObject.Find ("DisableIce2");
		disableice3 = GameObject.Find ("DisableIce3");
		disablethunder1 = GameObject.Find ("DisableThunder1");
		disablethunder2 = GameObject.Find ("DisableThunder2");
		disablethunder3 = GameObject.Find ("DisableThunder3");
		//calculate the level
		calculategauge ();
	}
	
	// Update is called once per frame
	void Update () {
		//update the skill level gauge to the skill level saved on PlayerSkill script
		gameObject.GetComponent <Image> ().fillAmount = Mathf.Lerp (gameObject.GetComponent <Image> ().fillAmount, skillvalue * 0.2f, Time.deltaTime * 10f);
	}

	/// <summary>
	/// This method is public so it can be run again after the skill arrays change. It only ever
	/// shows and moves labels and never hides them, so a label stays where it was last placed.
	/// </summary>
	public void calculategauge () {
		//this huge switch refers to the corresponding skill
		switch (parentskillTree) {
		case 1:
			switch (parentskillID) {
			// Skills 1, 4 and 9 have no partner, so only their level is read.
			case 1:
				skillvalue = skill.firetree [0];
				break;
			case 2:
				skillvalue = skill.firetree [1];
				//if this skill has been learned, place a locked label on the alternative skill
				if (skillvalue > 0) {
					// When skill 2 is learned, the label covers Fire3. Case 3 does the reverse, so
					// one label serves both members of the pair. If both have levels above 0, the
					// label ends on whichever gauge ran last. The Vector2 drops z, so the label is
					// placed at z 0.
					Vector2 pos = GameObject.Find ("Fire3").GetComponent <RectTransform> ().position;
					disablefire1.SetActive (true);
					disablefire1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 3:
				skillvalue = skill.firetree [2];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Fire2").GetComponent <RectTransform> ().position;
					disablefire1.SetActive (true);
					disablefire1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 4:
				skillvalue = skill.firetree [3];
				break;
			case 5:
				skillvalue = skill.firetree [4];
				if (skillvalue > 0) {
					// The 5/6 pair uses the second label, in the same crosswise way as 2/3.
					Vector2 pos = GameObject.Find ("Fire6").GetComponent <RectTransform> ().position;
					disablefire2.SetActive (true);
					disablefire2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 6:
				skillvalue = skill.firetree [5];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Fire5").GetComponent <RectTransform> ().position;
					disablefire2.SetActive (true);
					disablefire2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 7:
				skillvalue = skill.firetree [6];
				if (skillvalue > 0) {
					// The 7/8 pair uses the third label. Skill 7 marks Fire8, and skill 8 marks
					// Fire7.
					Vector2 pos = GameObject.Find ("Fire8").GetComponent <RectTransform> ().position;
					disablefire3.SetActive (true);
					disablefire3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 8:
				skillvalue = skill.firetree [7];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Fire7").GetComponent <RectTransform> ().position;
					disablefire3.SetActive (true);
					disablefire3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 9:
				skillvalue = skill.firetree [8];
				break;
			}
			break;
		case 2:
			// The ice tree repeats the fire layout exactly, with the Ice object names and the
			// disableice labels.
			switch (parentskillID) {
			case 1:
				skillvalue = skill.icetree [0];
				break;
			case 2:
				skillvalue = skill.icetree [1];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice3").GetComponent <RectTransform> ().position;
					disableice1.SetActive (true);
					disableice1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 3:
				skillvalue = skill.icetree [2];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice2").GetComponent <RectTransform> ().position;
					disableice1.SetActive (true);
					disableice1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 4:
				skillvalue = skill.icetree [3];
				break;
			case 5:
				skillvalue = skill.icetree [4];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice6").GetComponent <RectTransform> ().position;
					disableice2.SetActive (true);
					disableice2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 6:
				skillvalue = skill.icetree [5];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice5").GetComponent <RectTransform> ().position;
					disableice2.SetActive (true);
					disableice2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 7:
				skillvalue = skill.icetree [6];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice8").GetComponent <RectTransform> ().position;
					disableice3.SetActive (true);
					disableice3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 8:
				skillvalue = skill.icetree [7];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Ice7").GetComponent <RectTransform> ().position;
					disableice3.SetActive (true);
					disableice3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 9:
				skillvalue = skill.icetree [8];
				break;
			}
			break;
		case 3:
			// The thunder tree follows the same layout. Its index 7 is also the level that the
			// coin scripts check before a Magnet trigger can attract coins.
			switch (parentskillID) {
			case 1:
				skillvalue = skill.thundertree [0];
				break;
			case 2:
				skillvalue = skill.thundertree [1];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder3").GetComponent <RectTransform> ().position;
					disablethunder1.SetActive (true);
					disablethunder1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 3:
				skillvalue = skill.thundertree [2];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder2").GetComponent <RectTransform> ().position;
					disablethunder1.SetActive (true);
					disablethunder1.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 4:
				skillvalue = skill.thundertree [3];
				break;
			case 5:
				skillvalue = skill.thundertree [4];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder6").GetComponent <RectTransform> ().position;
					disablethunder2.SetActive (true);
					disablethunder2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 6:
				skillvalue = skill.thundertree [5];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder5").GetComponent <RectTransform> ().position;
					disablethunder2.SetActive (true);
					disablethunder2.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 7:
				skillvalue = skill.thundertree [6];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder8").GetComponent <RectTransform> ().position;
					disablethunder3.SetActive (true);
					disablethunder3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 8:
				skillvalue = skill.thundertree [7];
				if (skillvalue > 0) {
					Vector2 pos = GameObject.Find ("Thunder7").GetComponent <RectTransform> ().position;
					disablethunder3.SetActive (true);
					disablethunder3.GetComponent <RectTransform> ().position = pos;
				}
				break;
			case 9:
				skillvalue = skill.thundertree [8];
				break;
			}
			break;
		}
	}
}
