/*
 * Main-menu controller. Awake creates the skill and achievement managers from prefabs only when no
 * object with their tag exists yet, so coming back to this menu does not duplicate them. Escape
 * closes the file panel if it is open and otherwise quits. begingame loads the three save slots,
 * fills the file panel's texts and shows the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
    public GameObject skillmanager;
    public GameObject achievementmanager;
    public GameObject filecanvas;
    public Text[] infotext;

    private void Awake()
    {
        // FindGameObjectWithTag returns null when nothing carries the tag, which is what triggers
        // creation.
        if (GameObject.FindGameObjectWithTag("SkillManager") == null)
        {
            Instantiate(skillmanager);
        }

        if(GameObject.FindGameObjectWithTag("AchievementManager") == null)
        {
            Instantiate(achievementmanager);
        }
        filecanvas.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!filecanvas.activeSelf)
            {
                Application.Quit();
            }
            else
            {
                filecanvas.SetActive(false);
            }
        }
    }

    public void begingame()
    {
        // Each slot fills four consecutive texts: three character levels, then coins. Slot 1 uses
        // indices 0 to 3, slot 2 uses 4 to 7 and slot 3 uses 8 to 11, so infotext needs at least
        // 12 entries.
        playerdata1 data = SaveLoadManager.loadplayer1();
        playerdata2 data2 = SaveLoadManager.loadplayer2();
        playerdata3 data3 = SaveLoadManager.loadplayer3();

        // A slot that loads as null shows default values of level 1 and 0 coins.
        if(data != null)
        {
            infotext[0].text = "Level " + data.charlevel[0]; 
            infotext[1].text = "Level " + data.charlevel[1]; 
            infotext[2].text = "Level " + data.charlevel[2]; 
            infotext[3].text = data.ownedcoin.ToString();
        }
        else
        {
            infotext[0].text = "Level 1";
            infotext[1].text = "Level 1";
            infotext[2].text = "Level 1";
            infotext[3].text = "0";
        }

        if(data2 != null)
        {
            infotext[4].text = "Level " + data2.charlevel[0];
            infotext[5].text = "Level " + data2.charlevel[1];
            infotext[6].text = "Level " + data2.charlevel[2];
            infotext[7].text = data2.ownedcoin.ToString();
        }
        else
        {
            infotext[4].text = "Level 1";
            infotext[5].text = "Level 1";
            infotext[6].text = "Level 1";
            infotext[7].text = "0";
        }

        if(data3 != null)
        {
            infotext[8].text = "Level " + data3.charlevel[0];
            infotext[9].text = "Level " + data3.charlevel[1];
            infotext[10].text = "Level " + data3.charlevel[2];
            infotext[11].text = data3.ownedcoin.ToString();
        }
        else
        {
            infotext[8].text = "Level 1";
            infotext[9].text = "Level 1";
            infotext[10].text = "Level 1";
            infotext[11].text = "0";
        }

        filecanvas.SetActive(true);
    }
}
