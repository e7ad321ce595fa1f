using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the unspent skill points for one element.
/// </summary>
public class SkillPointScript : MonoBehaviour {
	/// <summary>
	/// elementID indexes the owned and spent arrays directly, so it must be in range for both.
	/// </summary>
	public int elementID;			//"power" point has 0 value, while, Fire, Ice and Thunder has value 1,2,3 consecutively

	int spval;						//the value of the remaining skill point
	Text skillpointval;				//text display for displaying the remaining skill point
	GameObject skillmanager;		//the gameobject that has playerskill script
	PlayerSkill skill;				//the player skill script

	// Use this for initialization
	void Start () {
		skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		skill = skillmanager.GetComponent <PlayerSkill> ();
		skillpointval = GetComponentInChildren <Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		//the skill point value for this element equals to the owned skill point subtracted by skill point that has been spent
		spval = skill.ownedskillpoint [elementID] - skill.spentskillpoint [elementID];
		skillpointval.text = spval.ToString ();
	}
}
