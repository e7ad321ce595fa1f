/*
 * Drives the menu's element, map and navigation controls; one copy of this component sits on each
 * control. Start finds the shared PlayerSkill and PlayerAchievement objects by tag and shows max
 * health and mana for the active tree. It re-highlights this control if its elementnum equals the
 * active tree, or if its MapSelectionScript levelnum equals the selected level. Only the copy with
 * elementnum 1 checks achievements, saves to the selected slot and starts a 120-second idle timer
 * for secretach1. The public methods write choices back into PlayerSkill and load scenes by build
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

	public GameObject menumusic;
	public GameObject selectmark;
	public GameObject thiselementanim;
	public GameObject thiselementlevel;
	/// <summary>
	/// Every level bar in the panel; all are hidden before thiselementlevel is shown, so only one
	/// bar is visible at a time.
	/// </summary>
	public GameObject[] elementlevel;
	public ParticleSystem thiselementparticle;
	public Text thiselementlevelval;
	public Text thiselementexpval;
	public Text coinval;

	public int elementnum;
	/// <summary>
	/// Screen position of this control, captured in Start; selectmark is moved here to show which
	/// control is chosen.
	/// </summary>
	private Vector2 buttonpos;
	/// <summary>
	/// Every element preview; all are switched off before thiselementanim is switched on.
	/// </summary>
	public GameObject[] elementanim;

	public GameObject mapnum;

	public Text maxhealthval;
	public Text maxmanaval;

	private GameObject achievementmanager;
	private PlayerAchievement achievement;

	/// <summary>
	/// Info panels for all maps; selectthismap hides them before showing mapnum.
	/// </summary>
	public GameObject[] mapinfo;
	/// <summary>
	/// Clicked from code the first time stage 0 is unlocked, so whatever is wired to its onClick
	/// runs once.
	/// </summary>
	public Button tutbutton;
	// Use this for initialization
	void Start () {
		// An object tagged AchievementManager must exist when this runs, otherwise the
		// GetComponent call on the next line throws; achievement is also needed by
		// selectthiselement and every grant below.
		achievementmanager = GameObject.FindGameObjectWithTag ("AchievementManager");
		achievement = achievementmanager.GetComponent<PlayerAchievement>();
		// Captured before selectthiselement or selectthismap can run, because both move selectmark
		// to this position.
		buttonpos = transform.gameObject.GetComponent<RectTransform>().position;
		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();

		// Same formulas as in selectthiselement, so the stats show even when this control is not
		// the chosen one. Example for tree 1 with bonushealth 10, shopitemlevel[0] 2 and
		// charlevel[0] 4: 100+10+10+20 = 140. Mana for tree 1 with bonusmana 0, shopitemlevel[1] 3
		// and charlevel 1 and 2 at 2 and 1: 100+0+18+6 = 124. An activetree outside 1 to 3 leaves
		// both texts unchanged.
		switch(skill.activetree)
		{
		case 1:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[0]*5).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.shopitemlevel[1]*6+(skill.charlevel[1]+skill.charlevel[2])*2).ToString();
			break;
		case 2:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[1]*10).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.shopitemlevel[1]*6+(skill.charlevel[0]+skill.charlevel[2])).ToString();
			break;
		case 3:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[2]*7).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.thundertree[4]*36+skill.shopitemlevel[1]*6+(skill.charlevel[1]+skill.charlevel[0])*3).ToString();
			break;

		}



		// activetree 0 means no tree is chosen. Only the control whose elementnum matches
		// re-highlights itself; selectthiselement already does the rest, and the lines after it
		// repeat its final steps.
		if (skill.activetree != 0 && skill.activetree == elementnum) {
			selectthiselement ();
			thiselementanim.SetActive (true);
			selectmark.SetActive (true);
			selectmark.GetComponent<RectTransform> ().position = buttonpos;
			foreach (GameObject level in elementlevel) {
				level.SetActive (false);
			}
		
			thiselementlevel.SetActive (true);
			// elementnum runs from 1 to 3 and maps to array indexes 0 to 2, so the bar shows
			// explevel over expremaining for this tree.
			thiselementlevel.GetComponent<Image> ().fillAmount = skill.explevel [elementnum - 1] / skill.expremaining [elementnum - 1];
			thiselementlevelval.text = skill.charlevel [elementnum - 1].ToString ();
			thiselementexpval.text = (skill.explevel [elementnum - 1] / skill.expremaining [elementnum - 1] * 100).ToString ("F2")+"%";
		}
		// Element controls have no MapSelectionScript, so GetComponent returns null and they skip
		// the map check.
		MapSelectionScript selectcheck = gameObject.GetComponent<MapSelectionScript> ();
		if (selectcheck != null && selectcheck.levelnum == skill.selectedlevel) {
			selectthismap ();
		}




		// Limits the work to one copy per scene load. Achievements are checked before saving so
		// that rewards granted now are written to the slot. The timer name is resolved through
		// Invoke, which also reaches the private secretach1.
		if (elementnum == 1) {
			checkforachievement ();
			savegame ();
			Invoke ("secretach1", 120f);
		}
		// Set after checkforachievement so that coins it just granted appear.
		coinval.text = skill.ownedcoin.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		// LoadScene does not unload this scene until the frame ends, so the lookup and Destroy
		// after it still run. The Music object survives scene loads through MenuMusicScript, so it
		// has to be destroyed explicitly.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene (0);
			menumusic = GameObject.FindGameObjectWithTag("Music");
			Destroy (menumusic);
		}
		// Every copy restarts the 120-second timer on any key or mouse press. secretach1 therefore
		// fires only after two minutes without input.
		if (Input.anyKeyDown) {
			CancelInvoke("secretach1");
			Invoke ("secretach1", 120f);
		}
	}

	/// <summary>
	/// Makes this control's element the active tree and refreshes the stats, preview, particles and
	/// level bar. Visual strength grows with the character level but is capped at 30. Fire scale
	/// for level 12 is 0.3+0.12 = 0.42. Ice at level 10 gets 30 particles per second and a 1.8 s
	/// lifetime. Thunder at level 30 or above gets 350 per second and a 0.66 s lifetime.
	/// </summary>
	public void selectthiselement()
	{
		// Unity's particle module structs forward property writes to the particle system, so
		// assigning to these local copies changes thiselementparticle.
		var emission = thiselementparticle.emission;
		var main = thiselementparticle.main;

		for (int i=0;i<elementanim.Length;i++) {
			elementanim [i].SetActive (false);
		}
		thiselementanim.SetActive (true);
		selectmark.SetActive (true);
		selectmark.GetComponent<RectTransform> ().position = buttonpos;


		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();
		// Written here so that begingame and savegame see the new choice.
		skill.activetree = elementnum;

		switch(elementnum) {
		case 1:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[0]*5).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.shopitemlevel[1]*6+(skill.charlevel[1]+skill.charlevel[2])*2).ToString();
			thiselementanim.transform.localScale = new Vector3 (0.3f+0.01f*Mathf.Min(30,skill.charlevel[0]),0.3f+0.01f*Mathf.Min(30,skill.charlevel[0]),1f);
			break;
		case 2:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[1]*10).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.shopitemlevel[1]*6+(skill.charlevel[0]+skill.charlevel[2])).ToString();
			emission.rateOverTime = 3 * Mathf.Min(30, skill.charlevel [1]);
			main.startLifetime = 1.2f + 0.06f * Mathf.Min (30, skill.charlevel [1]);
			break;
		case 3:
			maxhealthval.text = (100+achievement.bonushealth+skill.shopitemlevel[0]*5+skill.charlevel[2]*7).ToString();
			maxmanaval.text = (100+achievement.bonusmana+skill.thundertree[4]*36+skill.shopitemlevel[1]*6+(skill.charlevel[1]+skill.charlevel[0])*3).ToString();
			emission.rateOverTime = 50+10*Mathf.Min(30,skill.charlevel[2]);
			main.startLifetime = 0.3f+0.012f*Mathf.Min (30, skill.charlevel [2]);
			break;
		}

		// Hides every other element's level bar so only this element's bar remains visible.
		foreach (GameObject level in elementlevel) {
			level.SetActive (false);
		}
		thiselementlevel.SetActive (true);
		thiselementlevel.GetComponent<Image> ().fillAmount = skill.explevel [elementnum - 1] / skill.expremaining [elementnum - 1];
		thiselementlevelval.text = skill.charlevel [elementnum - 1].ToString ();
		thiselementexpval.text = (skill.explevel [elementnum - 1] / skill.expremaining [elementnum - 1] * 100).ToString ("F2")+"%";
	}


	/// <summary>
	/// Hides every map info panel, shows mapnum, moves the mark here and stores this control's
	/// levelnum as the selected level. It needs a MapSelectionScript on the same object, otherwise
	/// the last line throws.
	/// </summary>
	public void selectthismap()
	{
		foreach (GameObject info in mapinfo) {
			info.SetActive (false);
		}
		selectmark.SetActive (true);
		mapnum.SetActive (true);
		selectmark.GetComponent<RectTransform> ().position = buttonpos;
		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();
		skill.selectedlevel = gameObject.GetComponent<MapSelectionScript> ().levelnum;
	}
	/// <summary>
	/// Scenes are loaded by build index, so reordering the build list changes where each of these
	/// methods goes.
	/// </summary>
	public void gotoskillmenu()
	{
		SceneManager.LoadScene (3);
	}

	public void gotoshopmenu()
	{
		SceneManager.LoadScene (6);
	}
	public void gotoachievements()
	{
		SceneManager.LoadScene (7);
	}

	/// <summary>
	/// Loads the game scene and removes the menu music only when a tree from 1 to 3 is chosen; with
	/// activetree 0 nothing happens. All three cases do the same thing.
	/// </summary>
	public void begingame()
	{
		
		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();
		switch (skill.activetree) {
		case 1:
			SceneManager.LoadScene (1);
			menumusic = GameObject.FindGameObjectWithTag("Music");
			Destroy (menumusic);
			break;
		case 2:
			SceneManager.LoadScene (1);
			menumusic = GameObject.FindGameObjectWithTag("Music");
			Destroy (menumusic);
			break;
		case 3:
			SceneManager.LoadScene (1);
			menumusic = GameObject.FindGameObjectWithTag("Music");
			Destroy (menumusic);
			break;
		}
	}

	/// <summary>
	/// Reached from secretach2, either directly or one second later through Invoke.
	/// </summary>
	private void gotocredits()
	{
		SceneManager.LoadScene (2);
	}


	/// <summary>
	/// selectedslot 1 to 3 picks which pair of save functions receives both the skill and the
	/// achievement state. Any other slot value saves nothing.
	/// </summary>
	public void savegame()
{
		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();
		switch (skill.selectedslot) {
		case 1:
			SaveLoadManager.saveplayer1 (skill);
			SaveLoadManager.saveachievement1 (achievement);
			break;
		case 2:
			SaveLoadManager.saveplayer2 (skill);
			SaveLoadManager.saveachievement2 (achievement);
			break;
		case 3:
			SaveLoadManager.saveplayer3 (skill);
			SaveLoadManager.saveachievement3 (achievement);
			break;
		}

}

	/// <summary>
	/// Each secret reward is granted once, guarded by its secretach flag. The matching
	/// secretachnewly flag marks it as new. An active object named Achboard with AchNotif must
	/// exist, otherwise GameObject.Find returns null and the call throws.
	/// </summary>
	public void secretach0()
	{
		if (!achievement.secretach [0]) {
			achievement.secretach [0] = true;
			achievement.secretachnewly [0] = true;
			achievement.bonusmanaregen += 0.1f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
	}

	private void secretach1()
	{
		if (!achievement.secretach [1]) {
			achievement.secretach [1] = true;
			achievement.secretachnewly [1] = true;		
			achievement.bonuscoinmult += 0.25f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		
	}

	/// <summary>
	/// The first call turns the notification on and waits one second before loading the credits.
	/// Later calls go to the credits at once.
	/// </summary>
	public void secretach2()
	{
		if (!achievement.secretach [2]) {
			achievement.secretach [2] = true;
			achievement.secretachnewly [2] = true;
			achievement.bonusexpmult += 0.25f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
			Invoke ("gotocredits",1f);
		} else {
			gotocredits ();
		}
	}





	/// <summary>
	/// Counts achievement flags, then grants every reward whose condition is met. A flag that is
	/// already set blocks its reward, so calling this again grants nothing twice. The count is
	/// taken before this call's grants, so new grants only add to it on the next call.
	/// </summary>
	private void checkforachievement()
	{
		GameObject manager = GameObject.FindGameObjectWithTag ("SkillManager");
		PlayerSkill skill = manager.GetComponent<PlayerSkill> ();
		skill.clearachcount = 0;
		// The arrays checked hold 6×3 + 4×6 + 12 = 54 flags. The count reaches 53 exactly when
		// every flag except secretach[11] itself is set.
		for (int i=0;i<6;i++)
		{
			if (achievement.stageunlockach[i])
			{
				skill.clearachcount++;
			}
			if (achievement.stageclearach[i])
			{
				skill.clearachcount++;
			}
			if (achievement.stagefailach[i])
			{
				skill.clearachcount++;
			}
		}
		for(int i=0;i<4;i++)
			{
				if (achievement.firelevelach[i])
				{
					skill.clearachcount ++;
				}
				if (achievement.icelevelach[i])
				{
					skill.clearachcount ++;
				}
				if (achievement.thunderlevelach[i])
				{
					skill.clearachcount ++;
				}
				if (achievement.coinhoardach[i])
				{
					skill.clearachcount ++;
				}
				if (achievement.coinearnedach[i])
				{
					skill.clearachcount ++;
				}
				if (achievement.expearnedach[i])
				{
					skill.clearachcount ++;
				}
			}
		for(int i=0;i<12;i++)
			{
				if (achievement.secretach[i])
				{
					skill.clearachcount++;
				}
			}
		if (skill.clearachcount >= 53 && !achievement.secretach[11]) {
			achievement.secretach [11] = true;
			achievement.secretachnewly [11] = true;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		// coldcount is kept in PlayerSkill; reaching 50 grants secretach[8], which gives no bonus.
		if (skill.coldcount >= 50 && !achievement.secretach[8]) {
			achievement.secretach [8] = true;
			achievement.secretachnewly [8] = true;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		// Secrets 3 to 7 are never set here. This only turns the notification back on while any of
		// them is still marked new.
		if (achievement.secretachnewly [3] || achievement.secretachnewly [4] || achievement.secretachnewly [5] || achievement.secretachnewly [6] || achievement.secretachnewly [7]) {
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}







		// Runs on the first visit: unlocks stage 0, grants 5000 coins and fires the tutorial
		// button if one is assigned.
		if(!achievement.stageunlockach [0])
		{
			achievement.stageunlockach [0] = true;
			achievement.stageunlockachnewly [0] = true;
			skill.ownedcoin += 5000f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
			if (tutbutton != null) {
				tutbutton.onClick.Invoke ();
			}
		}

		

		// Unlock i depends on stage i-1 being newly cleared, so newlycleared must hold at least
		// Length-1 entries. The flags are read here before MapSelectionScript's unlocknext resets
		// them 0.3 s after its Start.
		for (int i = 1; i < achievement.stageunlockach.Length; i++) {
			if (skill.newlycleared [i - 1] && !achievement.stageunlockach [i]) {
				achievement.stageunlockach [i] = true;
				achievement.stageunlockachnewly [i] = true;
				switch (i) {
				case 1:
					achievement.bonushealthdegen += 0.03f;
					skill.ownedcoin += 10000f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 2:
					achievement.bonushealthdegen += 0.03f;
					skill.ownedcoin += 15000f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 3:
					achievement.bonushealthdegen += 0.03f;
					skill.ownedcoin += 20000f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 4:
					achievement.bonushealthdegen += 0.03f;
					skill.shopitemlevel [6]++;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 5:
					achievement.bonushealthdegen += 0.03f;
					skill.shopitemlevel [6] += 2;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				default:
					break;
				}
			}
		}

		// A stage newly cleared for the first time grants mana and mana regen; stage 5 only shows
		// the notification.
		for (int i = 0; i < achievement.stageclearach.Length; i++) {
			if (skill.newlycleared [i] && !achievement.stageclearach [i]) {
				achievement.stageclearach [i] = true;
				achievement.stageclearachnewly [i] = true;
				switch (i) {
				case 0:
					achievement.bonusmana += 10f;
					achievement.bonusmanaregen += 0.1f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 1:
					achievement.bonusmana += 15f;
					achievement.bonusmanaregen += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 2:
					achievement.bonusmana += 15f;
					achievement.bonusmanaregen += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 3:
					achievement.bonusmana += 15f;
					achievement.bonusmanaregen += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 4:
					achievement.bonusmana += 15f;
					achievement.bonusmanaregen += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 5:
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				default:
					break;
				}
			}
		}
	


		// A stage's fail reward needs stagefail[i] to reach 1, 3, 3, 5, 5 or 10 for stages 0 to 5.
		// The default threshold of 0 sets the flag for any further index without a reward.
		for (int i = 0; i < achievement.stagefailach.Length; i++)
		{
			int thresh;
			switch(i){
			case 0:
				thresh = 1;
				break;
			case 1:
				thresh = 3;
				break;
			case 2:
				thresh = 3;
				break;
			case 3:	
				thresh = 5;
				break;
			case 4:
				thresh = 5;
				break;
			case 5:
				thresh = 10;
				break;
			default:
				thresh=0;
				break;			
			}
			if(achievement.stagefail[i]>=thresh && !achievement.stagefailach[i])
			{
				achievement.stagefailach [i] = true;
				achievement.stagefailachnewly [i] = true;
				switch (i) {
				case 0:
					achievement.bonushealth += 5;
					achievement.bonuscoinmult += 0.1f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 1:
					achievement.bonushealth += 5;
					achievement.bonuscoinmult += 0.1f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 2:
					achievement.bonushealth += 5;
					achievement.bonuscoinmult += 0.1f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 3:
					achievement.bonushealth += 10;
					achievement.bonuscoinmult += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 4:
					achievement.bonushealth += 10;
					achievement.bonuscoinmult += 0.15f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				case 5:
					achievement.bonushealth += 15;
					achievement.bonuscoinmult += 0.2f;
					GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					break;
				default:
					break;
				}
			}
		}

		// Index 0, 1 and 2 select the fire, ice and thunder arrays. Each tier (5, 15, 25, 30) is
		// tested on its own, so a jump from level 4 to 30 grants all four in one call. For one
		// tree that is 75000 coins and shopitemlevel[6] +4.
		for (int i = 0; i < 3; i++) {
			if (skill.charlevel [i] >= 5) {
				switch (i) {
				case 0:
					if (!achievement.firelevelach [0]) {
						achievement.firelevelach [0] = true;
						achievement.firelevelachnewly [0] = true;
						skill.ownedcoin += 5000f;
						achievement.bonushealthdegenfire += 0.04f;
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 1:
					if (!achievement.icelevelach [0]) {
						achievement.icelevelach [0] = true;
						achievement.icelevelachnewly [0] = true;
						skill.ownedcoin += 5000f;
						achievement.bonusattackpowerice += 0.1f;
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 2:
					if (!achievement.thunderlevelach [0]) {
						achievement.thunderlevelach [0] = true;
						achievement.thunderlevelachnewly [0] = true;
						skill.ownedcoin += 5000f;
						achievement.bonusdefensepowerthunder += 0.03f;
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				default:
					break;
				}
			}	

			if (skill.charlevel [i] >= 15) {
				switch (i) {
				case 0:
					if (!achievement.firelevelach [1]) {
						achievement.firelevelach [1] = true;
						achievement.firelevelachnewly [1] = true;
						skill.ownedcoin += 15000f;
						achievement.bonushealthdegenfire += 0.04f;				
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 1:
					if (!achievement.icelevelach [1]) {
						achievement.icelevelach [1] = true;
						achievement.icelevelachnewly [1] = true;
						skill.ownedcoin += 15000f;
						achievement.bonusattackpowerice += 0.1f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 2:
					if (!achievement.thunderlevelach [1]) {
						achievement.thunderlevelach [1] = true;
						achievement.thunderlevelachnewly [1] = true;
						skill.ownedcoin += 15000f;
						achievement.bonusdefensepowerthunder += 0.03f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				default:
					break;
				}
			}

			if (skill.charlevel [i] >= 25) {
				switch (i) {
				case 0:
					if (!achievement.firelevelach [2]) {
						achievement.firelevelach [2] = true;
						achievement.firelevelachnewly [2] = true;
						skill.ownedcoin += 25000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonushealthdegenfire += 0.04f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 1:
					if (!achievement.icelevelach [2]) {
						achievement.icelevelach [2] = true;
						achievement.icelevelachnewly [2] = true;
						skill.ownedcoin += 25000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonusattackpowerice += 0.1f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 2:
					if (!achievement.thunderlevelach [2]) {
						achievement.thunderlevelach [2] = true;
						achievement.thunderlevelachnewly [2] = true;
						skill.ownedcoin += 25000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonusdefensepowerthunder += 0.03f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				default:
					break;
				}
			}

			if (skill.charlevel [i] >= 30) {
				switch (i) {
				case 0:
					if (!achievement.firelevelach [3]) {
						achievement.firelevelach [3] = true;
						achievement.firelevelachnewly [3] = true;
						skill.ownedcoin += 30000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonushealthdegenfire += 0.04f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 1:
					if (!achievement.icelevelach [3]) {
						achievement.icelevelach [3] = true;
						achievement.icelevelachnewly [3] = true;
						skill.ownedcoin += 30000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonusattackpowerice += 0.1f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				case 2:
					if (!achievement.thunderlevelach [3]) {
						achievement.thunderlevelach [3] = true;
						achievement.thunderlevelachnewly [3] = true;
						skill.ownedcoin += 30000f;
						skill.shopitemlevel [6] += 2;
						achievement.bonusdefensepowerthunder += 0.03f;						
						GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
					}
					break;
				default:
					break;
				}
			}
		}


		// All three characters at level 25 or higher grant 150000 coins once.
		if (skill.charlevel [0] >= 25 && skill.charlevel [1] >= 25 && skill.charlevel [2] >= 25 && !achievement.secretach[9])
		{
			achievement.secretach [9] = true;
			achievement.secretachnewly [9] = true;
			skill.ownedcoin += 150000f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		// Sets the flag without a reward or a notification call.
		if (skill.charlevel [0] >= 30 && skill.charlevel [1] >= 30 && skill.charlevel [2] >= 30 && !achievement.secretach[10])
		{
			achievement.secretach [10] = true;
			achievement.secretachnewly [10] = true;
		}

		// Lifetime coin tiers at 10000, 50000, 125000 and 250000 each add 0.05 to
		// bonusshopmultprice, 0.2 in total.
		if (skill.earnedcoin >= 10000f && !achievement.coinearnedach[0])
		{
			achievement.coinearnedach [0] = true;
			achievement.coinearnedachnewly [0] = true;
			achievement.bonusshopmultprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		if (skill.earnedcoin >= 50000f && !achievement.coinearnedach[1])
		{
			achievement.coinearnedach [1] = true;
			achievement.coinearnedachnewly [1] = true;
			achievement.bonusshopmultprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		if (skill.earnedcoin >= 125000f && !achievement.coinearnedach[2])
		{
			achievement.coinearnedach [2] = true;
			achievement.coinearnedachnewly [2] = true;
			achievement.bonusshopmultprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		if (skill.earnedcoin >= 250000f && !achievement.coinearnedach[3])
		{
			achievement.coinearnedach [3] = true;
			achievement.coinearnedachnewly [3] = true;
			achievement.bonusshopmultprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		// Exp tiers add 0.1, 0.2, 0.3 and 0.4 to bonusexpmult, 1.0 in total, plus coins.
		if (skill.earnedexp >= 10000f && !achievement.expearnedach[0])
		{
			achievement.expearnedach [0] = true;
			achievement.expearnedachnewly [0] = true;
			skill.ownedcoin += 10000f;
			achievement.bonusexpmult += 0.1f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		if (skill.earnedexp >= 100000f && !achievement.expearnedach[1])
		{
			achievement.expearnedach [1] = true;
			achievement.expearnedachnewly [1] = true;
			skill.ownedcoin += 25000f;
			achievement.bonusexpmult += 0.2f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		if (skill.earnedexp >= 250000f && !achievement.expearnedach[2])
		{
			achievement.expearnedach [2] = true;
			achievement.expearnedachnewly [2] = true;
			skill.ownedcoin += 50000f;
			achievement.bonusexpmult += 0.3f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}

		if (skill.earnedexp >= 500000f && !achievement.expearnedach[3])
		{
			achievement.expearnedach [3] = true;
			achievement.expearnedachnewly [3] = true;
			achievement.bonusexpmult += 0.4f;
			skill.ownedcoin += 100000f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		// Tested after every coin grant above, so rewards from this call count. Owning 12000 plus
		// the 5000 from the first visit gives 17000 and unlocks this tier.
		if (skill.ownedcoin >= 15000f && !achievement.coinhoardach[0])
		{
			achievement.coinhoardach [0] = true;
			achievement.coinhoardachnewly [0] = true;
			achievement.bonusshopbaseprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		if (skill.ownedcoin >= 30000f && !achievement.coinhoardach[1])
		{
			achievement.coinhoardach [1] = true;
			achievement.coinhoardachnewly [1] = true;
			achievement.bonusshopbaseprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		if (skill.ownedcoin >= 75000f && !achievement.coinhoardach[2])
		{
			achievement.coinhoardach [2] = true;
			achievement.coinhoardachnewly [2] = true;
			achievement.bonusshopbaseprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
		if (skill.ownedcoin >= 125000f && !achievement.coinhoardach[3])
		{
			achievement.coinhoardach [3] = true;
			achievement.coinhoardachnewly [3] = true;
			achievement.bonusshopbaseprice += 0.05f;
			GameObject.Find ("Achboard").GetComponent<AchNotif> ().notifon ();
		}
	}


}
