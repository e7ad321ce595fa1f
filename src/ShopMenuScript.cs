using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopMenuScript : MonoBehaviour {

	public int itemlevel;			//current level of the item of this button 
	public int maxlevel;			//max level of the item
	public float itembaseprice;		//base price for upgrade
	public float itempricemult;		//price multiplication for each level for this item
	public int itemnum;				//number related to skillmanager's references
	public Text itemval;			//text for display the value of the item
	public Text itemprice;			//text for the price
	public Text coinval;			//text for owned coin

	float itemcurrentprice;			//the current price for upgrade price
	GameObject skillmanager;		//the gameobject that has PlayerSkill Script
	PlayerSkill skill;				//the player skill script from skillmanager
	GameObject achievementmanager;	//the gameobject that has achievement script
	PlayerAchievement achievement;

	// Use this for initialization
	void Start () {
		skillmanager = GameObject.FindGameObjectWithTag ("SkillManager");
		skill = skillmanager.GetComponent <PlayerSkill> ();
		achievementmanager = GameObject.FindGameObjectWithTag ("AchievementManager");
		achievement = achievementmanager.GetComponent <PlayerAchievement> ();

		// itemnum is 1-based: item 1 reads shopitemlevel[0], so itemnum must be at least 1.
		itemlevel = skill.shopitemlevel [itemnum - 1];
		// Price is base + floor(level * mult * base), with both the base and the multiplier cut by
		// the achievement bonuses. Example with no bonus, base 100, mult 0.5, level 2: 100 +
		// floor(2 * 0.5 * 100) = 200.
		itemcurrentprice = (itembaseprice * (1f -achievement.bonusshopbaseprice)) + Mathf.Floor (itemlevel * (itempricemult * (1f -achievement.bonusshopmultprice)) * (itembaseprice * (1f -achievement.bonusshopbaseprice)));

		//but if the items is a coin indicate that the item have this number of coins, otherwise a level text
		if (itemnum != 7) {
			itemval.text = "(Level " + itemlevel.ToString () + ")";
		} else {
			itemval.text = "(You have " + (itemlevel).ToString () + ")";
		}
		itemprice.text = itemcurrentprice.ToString ();
		// Runs after the price text is set so that a maxed item shows "MAXED" instead of a price.
		if (itemlevel >= maxlevel) {
			itemprice.text = "MAXED";
			gameObject.GetComponent <Button> ().interactable = false;
		}
		//just check the current owned user coin
		if (coinval != null) {
			coinval.text = skill.ownedcoin.ToString ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//a function for this button to buy an upgrade for that item
	public void buythisitem (){
		// Checks the level array, not itemlevel, so the cap holds even if itemlevel was changed
		// from outside.
		if (skill.ownedcoin >= itemcurrentprice && skill.shopitemlevel [itemnum - 1] < maxlevel) {
			skill.shopitemlevel [itemnum - 1] += 1;
			skill.ownedcoin -= itemcurrentprice;
			skill.spentcoin += itemcurrentprice;

			//refresh the item level, price and coin display
			Start ();
		}
	}

	public void returntomainmenu(){
		// Scene index 5 depends on the order of scenes in the build settings.
		SceneManager.LoadScene (5);
	}
}
