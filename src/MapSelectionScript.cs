/*
 * Map nodes hide at Start unless the previous level is in levelcleared; level 0 always stays. Path
 * nodes that are not levels turn nextnode on 0.3 s after being enabled, revealing a chain. A level
 * node that is newly cleared moves its flag into levelcleared and reveals nextnode after 0.8 s.
 */
using UnityEngine;

public class MapSelectionScript : MonoBehaviour {

	public GameObject nextnode;
	public bool isalevelnode;
	public int levelnum;
	private GameObject skillmanager;
	private PlayerSkill skill;
	// Use this for initialization
	void Start () {
		skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		skill = skillmanager.GetComponent<PlayerSkill> ();

		switch (levelnum) {
		case 0:
			break;
		case 1:
			if (!skill.levelcleared [0]) {
				gameObject.SetActive (false);
			}
			break;
		case 2:
			if (!skill.levelcleared [1]) {
				gameObject.SetActive (false);
			}
			break;
		case 3:
			if (!skill.levelcleared [2]) {
				gameObject.SetActive (false);
			}
			break;
		case 4:
			if (!skill.levelcleared [3]) {
				gameObject.SetActive (false);
			}
			break;
		case 5:
			if (!skill.levelcleared [4]) {
				gameObject.SetActive (false);
			}
			break;
		}
		Invoke ("unlocknext", 0.3f);

	}
	private void OnEnable()
	{
		if(!isalevelnode)
		{
			Invoke ("enablenextnode",0.3f);
		}
	}
	/// <summary>
	/// Stops pending reveals so that a hidden node does not switch on its successor.
	/// </summary>
	private void OnDisable()
	{
		CancelInvoke ();
	}
	// Update is called once per frame
	void Update () {
		
	}

	void enablenextnode()
	{
		if (nextnode != null) {
			nextnode.SetActive (true);
		}
	}

	void unlocknext()
	{
		for(int i=0 ; i<skill.newlycleared.Length; i++)
		{
			if(skill.newlycleared[i] && levelnum==i && isalevelnode)
			{
				Invoke ("enablenextnode", 0.8f);
				skill.levelcleared[i] = true;
				skill.newlycleared [i] = false;
			}
		}
	}
}
