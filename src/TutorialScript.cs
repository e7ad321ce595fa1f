using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial panel with a practice skill gauge that never touches the real PlayerSkill data.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public GameObject[] step;		//all sub panel in tutorials
	public GameObject tutorial;		//the whole tutorial panel
	public int levelskill;			//the current skill level for tutorial
	public Image skillgauge;		//skill level indicator
	public Text levelskilltext;		//skill level text

	/// <summary>
	/// Runs each time the panel is enabled, so reopening the tutorial starts at step 0 with level
	/// 0. This needs at least one step.
	/// </summary>
	void OnEnable () {
		//deactivate all panels but the first one and reset the tutorial skill level
		for (int i = 0; i < step.Length; i++) {
			step [i].SetActive (false);
		}
		step [0].SetActive (true);
		levelskill = 0;
		levelskilltext.text = "Level 0";
	}

	/// <summary>
	/// stepnum must be a valid index into step; no bounds check is made.
	/// </summary>
	public void movetostep (int stepnum) {
		//deactivate all panels and activate the corresponding panel
		for (int i = 0; i < step.Length; i++) {
			step [i].SetActive (false);
		}
		step [stepnum].SetActive (true);
	}

	public void closetutorial () {
		//function for closing the tutorial
		tutorial.SetActive (false);
	}

	public void opentutorial () {
		//function for opening the tutorial
		tutorial.SetActive (true);
	}

	public void skillup () {
		//this is when the player open the skill menu and "buy" the skill
		if (levelskill < 5) {
			levelskill += 1;
			levelskilltext.text = "Level " + levelskill.ToString ();
		}
	}

	public void resetskill () {
		//this function is called when we want to reset the skill level
		levelskill = 0;
		levelskilltext.text = "Level 0";
	}

	// Update is called once per frame
	void Update () {
		// Animates only while the panel is shown.
		if (tutorial.activeSelf) {
			skillgauge.fillAmount = Mathf.Lerp (skillgauge.fillAmount, levelskill * 0.2f, Time.deltaTime * 10f);
		}
	}
}
