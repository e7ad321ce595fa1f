/*
 * Drives the save-slot buttons of a menu. A play button copies one of three saved slots into the
 * shared PlayerSkill and PlayerAchievement components and loads build scene 5. A delete button
 * opens a confirmation canvas, and once deletion is confirmed it resets those same components to
 * starting values and loads scene 5. Both components are found by tag in Start, so every instance
 * of this script works on the same two objects. Deletion takes two calls: pressed on a delete
 * button stores the slot in a static field shared by all instances, and deleteforreal, which may
 * run on a different instance, reads that field back.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public fields are serialized by Unity and can be set per object in the Inspector. slotid and
/// isdeletebutton decide which of the two paths pressed takes for this object.
/// </summary>
public class LoadSlotMenu : MonoBehaviour {

	/// <summary>
	/// Only the values 1, 2 and 3 are handled. With any other value, playthisslot matches no case
	/// and loads nothing.
	/// </summary>
	public int slotid;
	/// <summary>
	/// When true, pressed starts the delete confirmation instead of loading the slot.
	/// </summary>
	public bool isdeletebutton;
	/// <summary>
	/// Replaced in Start by a tag lookup, so any value assigned in the Inspector does not survive
	/// past Start.
	/// </summary>
	public PlayerSkill skill;
	/// <summary>
	/// Also replaced in Start by a tag lookup, the same way skill is.
	/// </summary>
	public PlayerAchievement achievement;
	/// <summary>
	/// May be left unassigned on play-only objects, because Start checks it for null.
	/// deletethisslot(false, ...) and canceldelete call SetActive on it without a check, so any
	/// object that uses those calls needs it assigned.
	/// </summary>
	public GameObject confirmcanvas;
	/// <summary>
	/// Static, so one value is shared by every LoadSlotMenu instance and outlives any single
	/// object. It starts at 0 until a delete button is pressed. If deleteforreal runs while it is
	/// still 0, the confirmed reset matches no switch case and leaves skill.selectedslot unchanged,
	/// but it still clears the data.
	/// </summary>
	static int selectedfordeletion = 0;

	// Use this for initialization
	void Start () {
		// FindGameObjectWithTag returns null when no active object carries the tag, and the
		// chained GetComponent call then throws. Both tagged manager objects must therefore exist
		// and be active when this Start runs.
		skill = GameObject.FindGameObjectWithTag ("SkillManager").GetComponent<PlayerSkill>();
		// Found the same way as the skill manager. Every instance ends up pointing at the same
		// PlayerAchievement component.
		achievement = GameObject.FindGameObjectWithTag ("AchievementManager").GetComponent<PlayerAchievement>();

		// The null check lets objects without a confirmation canvas skip this step. Hiding the
		// canvas at start means it appears only after deletethisslot(false, ...) turns it on.
		if (confirmcanvas != null) {
			if (confirmcanvas.activeSelf) {
				confirmcanvas.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Entry point for a press. It routes to the delete confirmation or to loading the slot,
	/// depending on isdeletebutton.
	/// </summary>
	public void pressed(){
		if (isdeletebutton) {
			// With confirmed false, deletethisslot ignores the slot argument and only shows the
			// canvas. The id that matters is the one stored on the next line, which deleteforreal
			// later passes back in.
			deletethisslot (false, slotid);
			// Stored in the static field so the confirm action can find the chosen slot, even when
			// the confirm action runs on a different instance from the one that was pressed.
			selectedfordeletion = slotid;
		} else {
			playthisslot ();
		}
	}

	/// <summary>
	/// Loads the save for slotid and copies every field into skill and achievement, then loads
	/// scene 5. If either saved object for the slot is missing, it only records the selected slot
	/// before loading the scene. The three cases differ only in which SaveLoadManager loaders and
	/// data types they use.
	/// </summary>
	public void playthisslot(){
		switch (slotid) {
		case 1:
			// The player data and the achievement data are loaded separately. The restore below
			// runs only when both come back non-null.
			playerdata1 player1 = SaveLoadManager.loadplayer1 ();
			playerachdata1 playerach1 = SaveLoadManager.loadachievement1 ();

			// A null from either loader sends control to the else branch. Nothing is copied there,
			// so skill and achievement keep whatever values they already held.
			if (player1 != null && playerach1 != null) {

				// Restoring starts by recording which slot is active, so code running in the next
				// scene can tell which slot this data came from.
				skill.activetree = player1.activetree;
				skill.selectedslot = 1;
				// Each array is reallocated at the saved length and then filled element by
				// element. The component ends up with its own arrays, sized by the save rather
				// than by its previous contents. A null array in the save would throw when its
				// Length is read.
				skill.firetree = new float[player1.firetree.Length];
				for (int i = 0; i < skill.firetree.Length; i++) {
					skill.firetree [i] = player1.firetree [i];
				}
				skill.icetree = new float[player1.icetree.Length];
				for (int i = 0; i < skill.icetree.Length; i++) {
					skill.icetree [i] = player1.icetree [i];
				}
				skill.thundertree = new float[player1.thundertree.Length];
				for (int i = 0; i < skill.thundertree.Length; i++) {
					skill.thundertree [i] = player1.thundertree [i];
				}
				// Scalar fields are assigned directly, with no copying step needed.
				skill.ownedcoin = player1.ownedcoin;
				skill.earnedcoin = player1.earnedcoin;
				skill.earnedexp = player1.earnedexp;
				skill.spentcoin = player1.spentcoin;
				// charlevel is used, index for index, by the expremaining formula in
				// deletethisslot. The two arrays are restored from the save at whatever lengths it
				// holds.
				skill.charlevel = new int[player1.charlevel.Length];
				for (int i = 0; i < skill.charlevel.Length; i++) {
					skill.charlevel [i] = player1.charlevel [i];
				}
				skill.explevel = new float[player1.explevel.Length];
				for (int i = 0; i < skill.explevel.Length; i++) {
					skill.explevel [i] = player1.explevel [i];
				}
				skill.expremaining = new float[player1.expremaining.Length];
				for (int i = 0; i < skill.expremaining.Length; i++) {
					skill.expremaining [i] = player1.expremaining [i];
				}
				skill.ownedskillpoint = new int[player1.ownedskillpoint.Length];
				for (int i = 0; i < skill.ownedskillpoint.Length; i++) {
					skill.ownedskillpoint [i] = player1.ownedskillpoint [i];
				}
				skill.spentskillpoint = new int[player1.spentskillpoint.Length];
				for (int i = 0; i < skill.spentskillpoint.Length; i++) {
					skill.spentskillpoint [i] = player1.spentskillpoint [i];
				}
				// These are cleared-level flags and their "newly" counterparts, restored as two
				// separate arrays.
				skill.levelcleared = new bool[player1.levelcleared.Length];
				for (int i = 0; i < skill.levelcleared.Length; i++) {
					skill.levelcleared [i] = player1.levelcleared [i];
				}
				skill.newlycleared = new bool[player1.newlycleared.Length];
				for (int i = 0; i < skill.newlycleared.Length; i++) {
					skill.newlycleared [i] = player1.newlycleared [i];
				}
				// selectedlevel is a single value, so it needs no allocation.
				skill.selectedlevel = player1.selectedlevel;
				skill.shopitemlevel = new int[player1.shopitemlevel.Length];
				for (int i = 0; i < skill.shopitemlevel.Length; i++) {
					skill.shopitemlevel [i] = player1.shopitemlevel [i];
				}


				// The achievement arrays follow the same pattern: allocate at the saved length,
				// then copy. Each flag array is immediately followed by its matching "newly"
				// array.
				achievement.stageunlockach = new bool[playerach1.stageunlockach.Length];
				for (int i = 0; i < achievement.stageunlockach.Length; i++) {
					achievement.stageunlockach [i] = playerach1.stageunlockach [i];
				}
				achievement.stageunlockachnewly = new bool[playerach1.stageunlockachnewly.Length];
				for (int i = 0; i < achievement.stageunlockachnewly.Length; i++) {
					achievement.stageunlockachnewly [i] = playerach1.stageunlockachnewly [i];
				}
				achievement.stageclearach = new bool[playerach1.stageclearach.Length];
				for (int i = 0; i < achievement.stageclearach.Length; i++) {
					achievement.stageclearach [i] = playerach1.stageclearach [i];
				}
				achievement.stageclearachnewly = new bool[playerach1.stageclearachnewly.Length];
				for (int i = 0; i < achievement.stageclearachnewly.Length; i++) {
					achievement.stageclearachnewly [i] = playerach1.stageclearachnewly [i];
				}
				achievement.stagefailach = new bool[playerach1.stagefailach.Length];
				for (int i = 0; i < achievement.stagefailach.Length; i++) {
					achievement.stagefailach [i] = playerach1.stagefailach [i];
				}
				achievement.stagefailachnewly = new bool[playerach1.stagefailachnewly.Length];
				for (int i = 0; i < achievement.stagefailachnewly.Length; i++) {
					achievement.stagefailachnewly [i] = playerach1.stagefailachnewly [i];
				}
				achievement.firelevelach = new bool[playerach1.firelevelach.Length];
				for (int i = 0; i < achievement.firelevelach.Length; i++) {
					achievement.firelevelach [i] = playerach1.firelevelach [i];
				}
				achievement.firelevelachnewly = new bool[playerach1.firelevelachnewly.Length];
				for (int i = 0; i < achievement.firelevelachnewly.Length; i++) {
					achievement.firelevelachnewly [i] = playerach1.firelevelachnewly [i];
				}
				achievement.icelevelach = new bool[playerach1.icelevelach.Length];
				for (int i = 0; i < achievement.icelevelach.Length; i++) {
					achievement.icelevelach [i] = playerach1.icelevelach [i];
				}
				achievement.icelevelachnewly = new bool[playerach1.icelevelachnewly.Length];
				for (int i = 0; i < achievement.icelevelachnewly.Length; i++) {
					achievement.icelevelachnewly [i] = playerach1.icelevelachnewly [i];
				}
				achievement.thunderlevelach = new bool[playerach1.thunderlevelach.Length];
				for (int i = 0; i < achievement.thunderlevelach.Length; i++) {
					achievement.thunderlevelach [i] = playerach1.thunderlevelach [i];
				}
				achievement.thunderlevelachnewly = new bool[playerach1.thunderlevelachnewly.Length];
				for (int i = 0; i < achievement.thunderlevelachnewly.Length; i++) {
					achievement.thunderlevelachnewly [i] = playerach1.thunderlevelachnewly [i];
				}
				// The coin and experience achievement arrays use the same allocate-and-copy steps
				// as the arrays above.
				achievement.coinhoardach = new bool[playerach1.coinhoardach.Length];
				for (int i = 0; i < achievement.coinhoardach.Length; i++) {
					achievement.coinhoardach [i] = playerach1.coinhoardach [i];
				}
				achievement.coinhoardachnewly = new bool[playerach1.coinhoardachnewly.Length];
				for (int i = 0; i < achievement.coinhoardachnewly.Length; i++) {
					achievement.coinhoardachnewly [i] = playerach1.coinhoardachnewly [i];
				}
				achievement.coinearnedach = new bool[playerach1.coinearnedach.Length];
				for (int i = 0; i < achievement.coinearnedach.Length; i++) {
					achievement.coinearnedach [i] = playerach1.coinearnedach [i];
				}
				achievement.coinearnedachnewly = new bool[playerach1.coinearnedachnewly.Length];
				for (int i = 0; i < achievement.coinearnedachnewly.Length; i++) {
					achievement.coinearnedachnewly [i] = playerach1.coinearnedachnewly [i];
				}
				achievement.expearnedach = new bool[playerach1.expearnedach.Length];
				for (int i = 0; i < achievement.expearnedach.Length; i++) {
					achievement.expearnedach [i] = playerach1.expearnedach [i];
				}
				achievement.expearnedachnewly = new bool[playerach1.expearnedachnewly.Length];
				for (int i = 0; i < achievement.expearnedachnewly.Length; i++) {
					achievement.expearnedachnewly [i] = playerach1.expearnedachnewly [i];
				}
				// The secret achievement flags and their "newly" flags are copied like the other
				// pairs.
				achievement.secretach = new bool[playerach1.secretach.Length];
				for (int i = 0; i < achievement.secretach.Length; i++) {
					achievement.secretach [i] = playerach1.secretach [i];
				}
				achievement.secretachnewly = new bool[playerach1.secretachnewly.Length];
				for (int i = 0; i < achievement.secretachnewly.Length; i++) {
					achievement.secretachnewly [i] = playerach1.secretachnewly [i];
				}
				// stagefail is the one int array among the achievement fields. deletethisslot
				// resets it to 0 rather than false.
				achievement.stagefail = new int[playerach1.stagefail.Length];
				for (int i = 0; i < achievement.stagefail.Length; i++) {
					achievement.stagefail [i] = playerach1.stagefail [i];
				}
				// The bonus values are plain scalars copied straight across. deletethisslot sets
				// each of them to 0.
				achievement.bonushealth = playerach1.bonushealth;
				achievement.bonushealthdegen = playerach1.bonushealthdegen;
				achievement.bonushealthdegenfire = playerach1.bonushealthdegenfire;
				achievement.bonusattackpowerice = playerach1.bonusattackpowerice;
				achievement.bonusdefensepowerthunder = playerach1.bonusdefensepowerthunder;
				achievement.bonusmana = playerach1.bonusmana;
				achievement.bonusmanaregen = playerach1.bonusmanaregen;
				achievement.bonuscoinmult = playerach1.bonuscoinmult;
				achievement.bonusexpmult = playerach1.bonusexpmult;
				achievement.bonusshopbaseprice = playerach1.bonusshopbaseprice;
				achievement.bonusshopmultprice = playerach1.bonusshopmultprice;

				// coldcount is copied from the player data, not the achievement data. It is
				// assigned before the scene load is requested.
				skill.coldcount = player1.coldcount;
				// Loads the scene at build index 5. Both the restore path and the missing-save
				// path end with this call.
				SceneManager.LoadScene (5);
			} else {
				// Only selectedslot changes here. For example, after slot 2 was played earlier,
				// choosing an empty slot 1 carries slot 2's values into scene 5 with selectedslot
				// now set to 1.
				skill.selectedslot = 1;
				SceneManager.LoadScene (5);
			}
			break;

		// Same steps as case 1, using the slot-2 loaders and types.
		case 2:
			// loadplayer2 and loadachievement2 mirror the slot-1 loaders. A null from either one
			// leads to the else branch.
			playerdata2 player2 = SaveLoadManager.loadplayer2 ();
			playerachdata2 playerach2 = SaveLoadManager.loadachievement2 ();
			if (player2 != null && playerach2 != null) {

				skill.activetree = player2.activetree;
				// Slot 2 is recorded before any copying, in the same order as case 1.
				skill.selectedslot = 2;
				skill.firetree = new float[player2.firetree.Length];
				for (int i = 0; i < skill.firetree.Length; i++) {
					skill.firetree [i] = player2.firetree [i];
				}
				skill.icetree = new float[player2.icetree.Length];
				for (int i = 0; i < skill.icetree.Length; i++) {
					skill.icetree [i] = player2.icetree [i];
				}
				skill.thundertree = new float[player2.thundertree.Length];
				for (int i = 0; i < skill.thundertree.Length; i++) {
					skill.thundertree [i] = player2.thundertree [i];
				}
				skill.ownedcoin = player2.ownedcoin;
				skill.earnedcoin = player2.earnedcoin;
				skill.earnedexp = player2.earnedexp;
				skill.spentcoin = player2.spentcoin;
				skill.charlevel = new int[player2.charlevel.Length];
				for (int i = 0; i < skill.charlevel.Length; i++) {
					skill.charlevel [i] = player2.charlevel [i];
				}
				skill.explevel = new float[player2.explevel.Length];
				for (int i = 0; i < skill.explevel.Length; i++) {
					skill.explevel [i] = player2.explevel [i];
				}
				skill.expremaining = new float[player2.expremaining.Length];
				for (int i = 0; i < skill.expremaining.Length; i++) {
					skill.expremaining [i] = player2.expremaining [i];
				}
				skill.ownedskillpoint = new int[player2.ownedskillpoint.Length];
				for (int i = 0; i < skill.ownedskillpoint.Length; i++) {
					skill.ownedskillpoint [i] = player2.ownedskillpoint [i];
				}
				skill.spentskillpoint = new int[player2.spentskillpoint.Length];
				for (int i = 0; i < skill.spentskillpoint.Length; i++) {
					skill.spentskillpoint [i] = player2.spentskillpoint [i];
				}
				skill.levelcleared = new bool[player2.levelcleared.Length];
				for (int i = 0; i < skill.levelcleared.Length; i++) {
					skill.levelcleared [i] = player2.levelcleared [i];
				}
				skill.newlycleared = new bool[player2.newlycleared.Length];
				for (int i = 0; i < skill.newlycleared.Length; i++) {
					skill.newlycleared [i] = player2.newlycleared [i];
				}
				skill.selectedlevel = player2.selectedlevel;
				skill.shopitemlevel = new int[player2.shopitemlevel.Length];
				for (int i = 0; i < skill.shopitemlevel.Length; i++) {
					skill.shopitemlevel [i] = player2.shopitemlevel [i];
				}

				// The achievement copy for slot 2, following the same flag and "newly" pairing as
				// in case 1.
				achievement.stageunlockach = new bool[playerach2.stageunlockach.Length];
				for (int i = 0; i < achievement.stageunlockach.Length; i++) {
					achievement.stageunlockach [i] = playerach2.stageunlockach [i];
				}
				achievement.stageunlockachnewly = new bool[playerach2.stageunlockachnewly.Length];
				for (int i = 0; i < achievement.stageunlockachnewly.Length; i++) {
					achievement.stageunlockachnewly [i] = playerach2.stageunlockachnewly [i];
				}
				achievement.stageclearach = new bool[playerach2.stageclearach.Length];
				for (int i = 0; i < achievement.stageclearach.Length; i++) {
					achievement.stageclearach [i] = playerach2.stageclearach [i];
				}
				achievement.stageclearachnewly = new bool[playerach2.stageclearachnewly.Length];
				for (int i = 0; i < achievement.stageclearachnewly.Length; i++) {
					achievement.stageclearachnewly [i] = playerach2.stageclearachnewly [i];
				}
				achievement.stagefailach = new bool[playerach2.stagefailach.Length];
				for (int i = 0; i < achievement.stagefailach.Length; i++) {
					achievement.stagefailach [i] = playerach2.stagefailach [i];
				}
				achievement.stagefailachnewly = new bool[playerach2.stagefailachnewly.Length];
				for (int i = 0; i < achievement.stagefailachnewly.Length; i++) {
					achievement.stagefailachnewly [i] = playerach2.stagefailachnewly [i];
				}
				achievement.firelevelach = new bool[playerach2.firelevelach.Length];
				for (int i = 0; i < achievement.firelevelach.Length; i++) {
					achievement.firelevelach [i] = playerach2.firelevelach [i];
				}
				achievement.firelevelachnewly = new bool[playerach2.firelevelachnewly.Length];
				for (int i = 0; i < achievement.firelevelachnewly.Length; i++) {
					achievement.firelevelachnewly [i] = playerach2.firelevelachnewly [i];
				}
				achievement.icelevelach = new bool[playerach2.icelevelach.Length];
				for (int i = 0; i < achievement.icelevelach.Length; i++) {
					achievement.icelevelach [i] = playerach2.icelevelach [i];
				}
				achievement.icelevelachnewly = new bool[playerach2.icelevelachnewly.Length];
				for (int i = 0; i < achievement.icelevelachnewly.Length; i++) {
					achievement.icelevelachnewly [i] = playerach2.icelevelachnewly [i];
				}
				achievement.thunderlevelach = new bool[playerach2.thunderlevelach.Length];
				for (int i = 0; i < achievement.thunderlevelach.Length; i++) {
					achievement.thunderlevelach [i] = playerach2.thunderlevelach [i];
				}
				achievement.thunderlevelachnewly = new bool[playerach2.thunderlevelachnewly.Length];
				for (int i = 0; i < achievement.thunderlevelachnewly.Length; i++) {
					achievement.thunderlevelachnewly [i] = playerach2.thunderlevelachnewly [i];
				}
				achievement.coinhoardach = new bool[playerach2.coinhoardach.Length];
				for (int i = 0; i < achievement.coinhoardach.Length; i++) {
					achievement.coinhoardach [i] = playerach2.coinhoardach [i];
				}
				achievement.coinhoardachnewly = new bool[playerach2.coinhoardachnewly.Length];
				for (int i = 0; i < achievement.coinhoardachnewly.Length; i++) {
					achievement.coinhoardachnewly [i] = playerach2.coinhoardachnewly [i];
				}
				achievement.coinearnedach = new bool[playerach2.coinearnedach.Length];
				for (int i = 0; i < achievement.coinearnedach.Length; i++) {
					achievement.coinearnedach [i] = playerach2.coinearnedach [i];
				}
				achievement.coinearnedachnewly = new bool[playerach2.coinearnedachnewly.Length];
				for (int i = 0; i < achievement.coinearnedachnewly.Length; i++) {
					achievement.coinearnedachnewly [i] = playerach2.coinearnedachnewly [i];
				}
				achievement.expearnedach = new bool[playerach2.expearnedach.Length];
				for (int i = 0; i < achievement.expearnedach.Length; i++) {
					achievement.expearnedach [i] = playerach2.expearnedach [i];
				}
				achievement.expearnedachnewly = new bool[playerach2.expearnedachnewly.Length];
				for (int i = 0; i < achievement.expearnedachnewly.Length; i++) {
					achievement.expearnedachnewly [i] = playerach2.expearnedachnewly [i];
				}
				achievement.secretach = new bool[playerach2.secretach.Length];
				for (int i = 0; i < achievement.secretach.Length; i++) {
					achievement.secretach [i] = playerach2.secretach [i];
				}
				achievement.secretachnewly = new bool[playerach2.secretachnewly.Length];
				for (int i = 0; i < achievement.secretachnewly.Length; i++) {
					achievement.secretachnewly [i] = playerach2.secretachnewly [i];
				}
				achievement.stagefail = new int[playerach2.stagefail.Length];
				for (int i = 0; i < achievement.stagefail.Length; i++) {
					achievement.stagefail [i] = playerach2.stagefail [i];
				}
				// Bonus scalars for slot 2.
				achievement.bonushealth = playerach2.bonushealth;
				achievement.bonushealthdegen = playerach2.bonushealthdegen;
				achievement.bonushealthdegenfire = playerach2.bonushealthdegenfire;
				achievement.bonusattackpowerice = playerach2.bonusattackpowerice;
				achievement.bonusdefensepowerthunder = playerach2.bonusdefensepowerthunder;
				achievement.bonusmana = playerach2.bonusmana;
				achievement.bonusmanaregen = playerach2.bonusmanaregen;
				achievement.bonuscoinmult = playerach2.bonuscoinmult;
				achievement.bonusexpmult = playerach2.bonusexpmult;
				achievement.bonusshopbaseprice = playerach2.bonusshopbaseprice;
				achievement.bonusshopmultprice = playerach2.bonusshopmultprice;

				// As in case 1, coldcount is set before the load call.
				skill.coldcount = player2.coldcount;
				SceneManager.LoadScene (5);
			} else {
				// The missing-save path for slot 2 changes only the slot number.
				skill.selectedslot = 2;
				SceneManager.LoadScene (5);
			}
			break;

		// Same steps as case 1, using the slot-3 loaders and types.
		case 3:
			playerdata3 player3 = SaveLoadManager.loadplayer3 ();
			playerachdata3 playerach3 = SaveLoadManager.loadachievement3 ();
			// Both saved objects for slot 3 must be present for the restore to run.
			if (player3 != null && playerach3 != null) {

				skill.activetree = player3.activetree;
				// Slot 3 is recorded first, as in the other cases.
				skill.selectedslot = 3;
				skill.firetree = new float[player3.firetree.Length];
				for (int i = 0; i < skill.firetree.Length; i++) {
					skill.firetree [i] = player3.firetree [i];
				}
				skill.icetree = new float[player3.icetree.Length];
				for (int i = 0; i < skill.icetree.Length; i++) {
					skill.icetree [i] = player3.icetree [i];
				}
				skill.thundertree = new float[player3.thundertree.Length];
				for (int i = 0; i < skill.thundertree.Length; i++) {
					skill.thundertree [i] = player3.thundertree [i];
				}
				skill.ownedcoin = player3.ownedcoin;
				skill.earnedcoin = player3.earnedcoin;
				skill.earnedexp = player3.earnedexp;
				skill.spentcoin = player3.spentcoin;
				skill.charlevel = new int[player3.charlevel.Length];
				for (int i = 0; i < skill.charlevel.Length; i++) {
					skill.charlevel [i] = player3.charlevel [i];
				}
				skill.explevel = new float[player3.explevel.Length];
				for (int i = 0; i < skill.explevel.Length; i++) {
					skill.explevel [i] = player3.explevel [i];
				}
				skill.expremaining = new float[player3.expremaining.Length];
				for (int i = 0; i < skill.expremaining.Length; i++) {
					skill.expremaining [i] = player3.expremaining [i];
				}
				skill.ownedskillpoint = new int[player3.ownedskillpoint.Length];
				for (int i = 0; i < skill.ownedskillpoint.Length; i++) {
					skill.ownedskillpoint [i] = player3.ownedskillpoint [i];
				}
				skill.spentskillpoint = new int[player3.spentskillpoint.Length];
				for (int i = 0; i < skill.spentskillpoint.Length; i++) {
					skill.spentskillpoint [i] = player3.spentskillpoint [i];
				}
				skill.levelcleared = new bool[player3.levelcleared.Length];
				for (int i = 0; i < skill.levelcleared.Length; i++) {
					skill.levelcleared [i] = player3.levelcleared [i];
				}
				skill.newlycleared = new bool[player3.newlycleared.Length];
				for (int i = 0; i < skill.newlycleared.Length; i++) {
					skill.newlycleared [i] = player3.newlycleared [i];
				}
				skill.selectedlevel = player3.selectedlevel;
				skill.shopitemlevel = new int[player3.shopitemlevel.Length];
				for (int i = 0; i < skill.shopitemlevel.Length; i++) {
					skill.shopitemlevel [i] = player3.shopitemlevel [i];
				}

				// The achievement copy for slot 3, with the same structure as cases 1 and 2.
				achievement.stageunlockach = new bool[playerach3.stageunlockach.Length];
				for (int i = 0; i < achievement.stageunlockach.Length; i++) {
					achievement.stageunlockach [i] = playerach3.stageunlockach [i];
				}
				achievement.stageunlockachnewly = new bool[playerach3.stageunlockachnewly.Length];
				for (int i = 0; i < achievement.stageunlockachnewly.Length; i++) {
					achievement.stageunlockachnewly [i] = playerach3.stageunlockachnewly [i];
				}
				achievement.stageclearach = new bool[playerach3.stageclearach.Length];
				for (int i = 0; i < achievement.stageclearach.Length; i++) {
					achievement.stageclearach [i] = playerach3.stageclearach [i];
				}
				achievement.stageclearachnewly = new bool[playerach3.stageclearachnewly.Length];
				for (int i = 0; i < achievement.stageclearachnewly.Length; i++) {
					achievement.stageclearachnewly [i] = playerach3.stageclearachnewly [i];
				}
				achievement.stagefailach = new bool[playerach3.stagefailach.Length];
				for (int i = 0; i < achievement.stagefailach.Length; i++) {
					achievement.stagefailach [i] = playerach3.stagefailach [i];
				}
				achievement.stagefailachnewly = new bool[playerach3.stagefailachnewly.Length];
				for (int i = 0; i < achievement.stagefailachnewly.Length; i++) {
					achievement.stagefailachnewly [i] = playerach3.stagefailachnewly [i];
				}
				achievement.firelevelach = new bool[playerach3.firelevelach.Length];
				for (int i = 0; i < achievement.firelevelach.Length; i++) {
					achievement.firelevelach [i] = playerach3.firelevelach [i];
				}
				achievement.firelevelachnewly = new bool[playerach3.firelevelachnewly.Length];
				for (int i = 0; i < achievement.firelevelachnewly.Length; i++) {
					achievement.firelevelachnewly [i] = playerach3.firelevelachnewly [i];
				}
				achievement.icelevelach = new bool[playerach3.icelevelach.Length];
				for (int i = 0; i < achievement.icelevelach.Length; i++) {
					achievement.icelevelach [i] = playerach3.icelevelach [i];
				}
				achievement.icelevelachnewly = new bool[playerach3.icelevelachnewly.Length];
				for (int i = 0; i < achievement.icelevelachnewly.Length; i++) {
					achievement.icelevelachnewly [i] = playerach3.icelevelachnewly [i];
				}
				achievement.thunderlevelach = new bool[playerach3.thunderlevelach.Length];
				for (int i = 0; i < achievement.thunderlevelach.Length; i++) {
					achievement.thunderlevelach [i] = playerach3.thunderlevelach [i];
				}
				achievement.thunderlevelachnewly = new bool[playerach3.thunderlevelachnewly.Length];
				for (int i = 0; i < achievement.thunderlevelachnewly.Length; i++) {
					achievement.thunderlevelachnewly [i] = playerach3.thunderlevelachnewly [i];
				}
				achievement.coinhoardach = new bool[playerach3.coinhoardach.Length];
				for (int i = 0; i < achievement.coinhoardach.Length; i++) {
					achievement.coinhoardach [i] = playerach3.coinhoardach [i];
				}
				achievement.coinhoardachnewly = new bool[playerach3.coinhoardachnewly.Length];
				for (int i = 0; i < achievement.coinhoardachnewly.Length; i++) {
					achievement.coinhoardachnewly [i] = playerach3.coinhoardachnewly [i];
				}
				achievement.coinearnedach = new bool[playerach3.coinearnedach.Length];
				for (int i = 0; i < achievement.coinearnedach.Length; i++) {
					achievement.coinearnedach [i] = playerach3.coinearnedach [i];
				}
				achievement.coinearnedachnewly = new bool[playerach3.coinearnedachnewly.Length];
				for (int i = 0; i < achievement.coinearnedachnewly.Length; i++) {
					achievement.coinearnedachnewly [i] = playerach3.coinearnedachnewly [i];
				}
				achievement.expearnedach = new bool[playerach3.expearnedach.Length];
				for (int i = 0; i < achievement.expearnedach.Length; i++) {
					achievement.expearnedach [i] = playerach3.expearnedach [i];
				}
				achievement.expearnedachnewly = new bool[playerach3.expearnedachnewly.Length];
				for (int i = 0; i < achievement.expearnedachnewly.Length; i++) {
					achievement.expearnedachnewly [i] = playerach3.expearnedachnewly [i];
				}
				achievement.secretach = new bool[playerach3.secretach.Length];
				for (int i = 0; i < achievement.secretach.Length; i++) {
					achievement.secretach [i] = playerach3.secretach [i];
				}
				achievement.secretachnewly = new bool[playerach3.secretachnewly.Length];
				for (int i = 0; i < achievement.secretachnewly.Length; i++) {
					achievement.secretachnewly [i] = playerach3.secretachnewly [i];
				}
				achievement.stagefail = new int[playerach3.stagefail.Length];
				for (int i = 0; i < achievement.stagefail.Length; i++) {
					achievement.stagefail [i] = playerach3.stagefail [i];
				}
				// Bonus scalars for slot 3.
				achievement.bonushealth = playerach3.bonushealth;
				achievement.bonushealthdegen = playerach3.bonushealthdegen;
				achievement.bonushealthdegenfire = playerach3.bonushealthdegenfire;
				achievement.bonusattackpowerice = playerach3.bonusattackpowerice;
				achievement.bonusdefensepowerthunder = playerach3.bonusdefensepowerthunder;
				achievement.bonusmana = playerach3.bonusmana;
				achievement.bonusmanaregen = playerach3.bonusmanaregen;
				achievement.bonuscoinmult = playerach3.bonuscoinmult;
				achievement.bonusexpmult = playerach3.bonusexpmult;
				achievement.bonusshopbaseprice = playerach3.bonusshopbaseprice;
				achievement.bonusshopmultprice = playerach3.bonusshopmultprice;

				// In this branch the load call comes before coldcount is set. LoadScene returns
				// normally, so the assignment below still runs during this same call.
				SceneManager.LoadScene (5);

				skill.coldcount = player3.coldcount;
			} else {
				// The missing-save path for slot 3 changes only the slot number.
				skill.selectedslot = 3;
				SceneManager.LoadScene (5);
			}
			break;
		}
	}
	/// <summary>
	/// The confirm action. It passes the slot remembered by the last delete press into the
	/// confirmed path.
	/// </summary>
	public void deleteforreal (){
		deletethisslot (true, selectedfordeletion);
	}

	/// <summary>
	/// Only hides the canvas. selectedfordeletion keeps its value until the next delete press
	/// overwrites it.
	/// </summary>
	public void canceldelete(){
		confirmcanvas.SetActive (false);
	}

	/// <summary>
	/// When confirmed is false, it shows the confirmation canvas and ignores buttonslotid. When
	/// confirmed is true, it points skill at the given slot, resets all progress fields in skill
	/// and achievement to starting values, and loads scene 5.
	/// </summary>
	public void deletethisslot(bool confirmed, int buttonslotid){
		//show confirmation canvas
		if (!confirmed) {
			confirmcanvas.SetActive (true);

		} else if (confirmed) {
			// Values 1 to 3 set selectedslot. Any other value, including the initial 0 of
			// selectedfordeletion, leaves selectedslot as it was, while the reset below still
			// runs.
			switch (buttonslotid) {
			case 1:
				skill.selectedslot = 1;
				break;
			case 2:
				skill.selectedslot = 2;
				break;
			case 3:
				skill.selectedslot = 3;
				break;
			}
			// The arrays are reset in place, not reallocated. They keep whatever lengths they
			// currently have, which may come from a slot loaded earlier by playthisslot.
			skill.activetree=0;
			for (int i = 0; i < skill.firetree.Length; i++) {
				skill.firetree [i] = 0;
			}
			for (int i = 0; i < skill.icetree.Length; i++) {
				skill.icetree [i] = 0;
			}
			for (int i = 0; i < skill.thundertree.Length; i++) {
				skill.thundertree [i] = 0;
			}
			// All four coin and experience totals are set back to 0.
			skill.ownedcoin=0;
			skill.earnedcoin=0;
			skill.earnedexp=0;
			skill.spentcoin=0;

			// charlevel must be set to 1 before the expremaining loop, because that loop reads
			// charlevel at each index.
			for (int i = 0; i < skill.charlevel.Length; i++) {
				skill.charlevel [i] = 1;
			}
			for (int i = 0; i < skill.explevel.Length; i++) {
				skill.explevel [i] = 0;
			}

			for (int i = 0; i < skill.expremaining.Length; i++) {
				// expremaining is indexed into charlevel, so charlevel must be at least as long as
				// expremaining. The integer part is computed first and then multiplied by a float
				// factor. At level 1: (1*1000 + 0*500) * (21/35) = 1000 * 0.6 = 600.
				skill.expremaining [i] = (skill.charlevel [i] * 1000 + (skill.charlevel [i] - 1) * 500) * ((20f + skill.charlevel[i])/35f);
			}
			for (int i = 0; i < skill.ownedskillpoint.Length; i++) {
				// Each entry starts with one owned skill point and zero spent.
				skill.ownedskillpoint [i] = 1;
			}
			for (int i = 0; i < skill.spentskillpoint.Length; i++) {
				skill.spentskillpoint [i] = 0;
			}

			// The cleared flags and their "newly" counterparts are both set to false, so no level
			// counts as cleared after the reset.
			for (int i = 0; i < skill.levelcleared.Length; i++) {
				skill.levelcleared [i] = false;
			}
			for (int i = 0; i < skill.newlycleared.Length; i++) {
				skill.newlycleared [i] = false;
			}
			// The level selection goes back to index 0.
			skill.selectedlevel = 0;

			for (int i = 0; i < skill.shopitemlevel.Length; i++) {
				skill.shopitemlevel [i] = 0;
			}

			// Every achievement flag and its "newly" flag is set to false, across all the pairs
			// restored in playthisslot.
			for (int i = 0; i < achievement.stageunlockach.Length; i++) {
				achievement.stageunlockach [i] = false;
			}
			for (int i = 0; i < achievement.stageunlockachnewly.Length; i++) {
				achievement.stageunlockachnewly [i] = false;
			}
			for (int i = 0; i < achievement.stageclearach.Length; i++) {
				achievement.stageclearach [i] = false;
			}
			for (int i = 0; i < achievement.stageclearachnewly.Length; i++) {
				achievement.stageclearachnewly [i] = false;
			}
			for (int i = 0; i < achievement.stagefailach.Length; i++) {
				achievement.stagefailach [i] = false;
			}
			for (int i = 0; i < achievement.stagefailachnewly.Length; i++) {
				achievement.stagefailachnewly [i] = false;
			}
			for (int i = 0; i < achievement.firelevelach.Length; i++) {
				achievement.firelevelach [i] = false;
			}
			for (int i = 0; i < achievement.firelevelachnewly.Length; i++) {
				achievement.firelevelachnewly [i] = false;
			}
			for (int i = 0; i < achievement.icelevelach.Length; i++) {
				achievement.icelevelach [i] = false;
			}
			for (int i = 0; i < achievement.icelevelachnewly.Length; i++) {
				achievement.icelevelachnewly [i] = false;
			}
			for (int i = 0; i < achievement.thunderlevelach.Length; i++) {
				achievement.thunderlevelach [i] = false;
			}
			for (int i = 0; i < achievement.thunderlevelachnewly.Length; i++) {
				achievement.thunderlevelachnewly [i] = false;
			}
			for (int i = 0; i < achievement.coinhoardach.Length; i++) {
				achievement.coinhoardach [i] = false;
			}
			for (int i = 0; i < achievement.coinhoardachnewly.Length; i++) {
				achievement.coinhoardachnewly [i] = false;
			}
			for (int i = 0; i < achievement.coinearnedach.Length; i++) {
				achievement.coinearnedach [i] = false;
			}
			for (int i = 0; i < achievement.coinearnedachnewly.Length; i++) {
				achievement.coinearnedachnewly [i] = false;
			}
			for (int i = 0; i < achievement.expearnedach.Length; i++) {
				achievement.expearnedach [i] = false;
			}
			for (int i = 0; i < achievement.expearnedachnewly.Length; i++) {
				achievement.expearnedachnewly [i] = false;
			}
			for (int i = 0; i < achievement.secretach.Length; i++) {
				achievement.secretach [i] = false;
			}
			for (int i = 0; i < achievement.secretachnewly.Length; i++) {
				achievement.secretachnewly [i] = false;
			}
			// The per-stage failure counts go back to 0.
			for (int i = 0; i < achievement.stagefail.Length; i++) {
				achievement.stagefail [i] = 0;
			}
			// Every bonus scalar copied in playthisslot is set to 0 here.
			achievement.bonushealth = 0;
			achievement.bonushealthdegen = 0;
			achievement.bonushealthdegenfire = 0;
			achievement.bonusattackpowerice = 0;
			achievement.bonusdefensepowerthunder = 0;
			achievement.bonusmana = 0;
			achievement.bonusmanaregen = 0;
			achievement.bonuscoinmult = 0;
			achievement.bonusexpmult = 0;
			achievement.bonusshopbaseprice = 0;
			achievement.bonusshopmultprice = 0;

			// This method makes no SaveLoadManager call. The reset exists only in the in-memory
			// components when scene 5 is requested.
			SceneManager.LoadScene (5);
			// As in case 3 of playthisslot, coldcount is set after LoadScene returns, still within
			// this call.
			skill.coldcount = 0;
		}
	}
}
