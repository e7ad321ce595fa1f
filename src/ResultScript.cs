/*
 * Fills a results screen from the PlayerSkill component on the object tagged SkillManager, shows
 * the success or fail object depending on whether an object named VictoryMusic exists, and loads
 * scene index 5 on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ResultScript : MonoBehaviour {

    public GameObject skillmanager;
    public PlayerSkill skill;

    /// <summary>
    /// PICKED STATS
    /// </summary>
    public GameObject success; 
    public GameObject fail;

    public Text distval, enemyval, expval, expmult, coinmult, coinval;

    
    GameObject victorymusic;

	// Use this for initialization
	void Awake () {
        skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        skill = skillmanager.GetComponent<PlayerSkill>();

 
        distval.text = skill.distance.ToString();
        enemyval.text = skill.enemycount.ToString();
        expval.text = skill.pickedexp.ToString();
        coinval.text = skill.pickedcoin.ToString();
        // Multipliers are shown as percentages, e.g. a coinmult of 15 becomes "+15%".
        coinmult.text = "+" + skill.coinmult.ToString() + "%";
        expmult.text = "+" + skill.expmult.ToString() + "%";

        victorymusic = GameObject.Find("VictoryMusic");

        if (victorymusic != null)
        {
            success.SetActive(true);
        }
        else
        {
            fail.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

public void returntomainmenu()
    {
        SceneManager.LoadScene(5);


        // Uses the reference cached in Awake; nothing is destroyed when it was not found there.
        if (victorymusic != null)
        {
            Destroy(victorymusic);
        }
    }


}
