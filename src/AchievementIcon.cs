/*
 * Drives one achievement tile in a menu. Start reads the tile's cleared and newly-cleared flags
 * from the tagged achievement manager, turns the button colours white when the achievement is
 * cleared, and shows the "new" marker when the flag is set. Clicking the tile runs
 * displayachievement, which fills the shared text fields and toggles the picture button. It also
 * moves the shared selection marker onto this tile, records pictureid on the skill manager, and
 * clears the newly flag both here and in the manager, so the marker stays hidden the next time
 * Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AchievementIcon : MonoBehaviour
{
    public bool cleared;
    public bool newlycleared;
    public bool haspicture;
    public int pictureid;
    public GameObject picbutton;
    public GameObject newicon;
    GameObject achievementmanager;
    PlayerAchievement achievement;

    public int groupid;
    public int achid;
    [TextArea]
    public string achname;
    [TextArea]
    public string achreq;
    [TextArea]
    public string achrew;
    [TextArea]
    public string achreq2;
    [TextArea]
    public string achrew2;
    public Text achievename;
    public Text achievereq;
    public Text achieverew;
    Color achcolor;
    Button iconimage;
    public GameObject selection;

    private void Awake()
    {
        // Hidden in Awake, which runs before Start, so only Start's flag check decides whether the
        // marker appears.
        newicon.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        achievementmanager = GameObject.FindGameObjectWithTag("AchievementManager");
        achievement = achievementmanager.GetComponent<PlayerAchievement>();

        iconimage = this.gameObject.GetComponent<Button>();
        achcolor = new Color(1, 1, 1, 1);
        // groupid picks which pair of parallel arrays on PlayerAchievement is read, and achid
        // indexes both of them. A groupid outside 0 to 9 leaves both flags at their inspector
        // values, and an achid past an array's length throws IndexOutOfRangeException.
        switch (groupid)
        {
            case 0:
                newlycleared = achievement.stageunlockachnewly[achid];
                cleared = achievement.stageunlockach[achid];
                break;
            case 1:
                newlycleared = achievement.stageclearachnewly[achid];
                cleared = achievement.stageclearach[achid];
                break;
            case 2:
                newlycleared = achievement.stagefailachnewly[achid];
                cleared = achievement.stagefailach[achid];
                break;
            case 3:
                newlycleared = achievement.firelevelachnewly[achid];
                cleared = achievement.firelevelach[achid];
                break;
            case 4:
                newlycleared = achievement.icelevelachnewly[achid];
                cleared = achievement.icelevelach[achid];
                break;
            case 5:
                newlycleared = achievement.thunderlevelachnewly[achid];
                cleared = achievement.thunderlevelach[achid];
                break;
            case 6:
                newlycleared = achievement.coinhoardachnewly[achid];
                cleared = achievement.coinhoardach[achid];
                break;
            case 7:
                newlycleared = achievement.coinearnedachnewly[achid];
                cleared = achievement.coinearnedach[achid];
                break;
            case 8:
                newlycleared = achievement.expearnedachnewly[achid];
                cleared = achievement.expearnedach[achid];
                break;
            case 9:
                newlycleared = achievement.secretachnewly[achid];
                cleared = achievement.secretach[achid];
                break;
        }

        if (cleared == true)
        {
            // ColorBlock is a struct, so it is copied, edited and assigned back; editing the copy
            // alone would leave the button's colours unchanged.
            ColorBlock newcolor = this.gameObject.GetComponent<Button>().colors;
            newcolor.normalColor = achcolor;
            newcolor.pressedColor = achcolor;
            newcolor.highlightedColor = achcolor;
            iconimage.colors = newcolor;
        }

        if(newlycleared == true)
        {
            newicon.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void displayachievement()
    {
        GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
        // pictureid is stored whether or not the achievement is cleared; only picbutton's
        // visibility depends on cleared.
        playerskill.selectedpic = pictureid;
        newlycleared = false;
        newicon.SetActive(false);
        achievename.text = achname;
        achievereq.text = achreq;
        achieverew.text = achrew;
        // Group 9 entries show achreq and achrew until cleared, and achreq2 and achrew2 after.
        if (groupid == 9)
        {
            if (cleared == true)
            {
                achievereq.text = achreq2;
                achieverew.text = achrew2;
            }
        }

        if
        (
            haspicture == true && cleared == true
        )
        {
            picbutton.SetActive(true);
        }
        else
        {
            picbutton.SetActive(false);
        }


        selection.SetActive(true);

        // One selection object is shared by the tiles, so placing it at this tile's RectTransform
        // position marks which tile is being shown.
        selection.GetComponent<RectTransform>().position = this.gameObject.GetComponent<RectTransform>().position;

        // Mirrors the switch in Start, writing false back into the manager's arrays so the "new"
        // marker does not reappear when this tile starts again.
        switch (groupid)
        {
            case 0:
                achievement.stageunlockachnewly[achid] = false;
                break;
            case 1:
                achievement.stageclearachnewly[achid] = false;
                break;
            case 2:
                achievement.stagefailachnewly[achid] = false;
                break;
            case 3:
                achievement.firelevelachnewly[achid] = false;
                break;
            case 4:
                achievement.icelevelachnewly[achid] = false;
                break;
            case 5:
                achievement.thunderlevelachnewly[achid] = false;
                break;
            case 6:
                achievement.coinhoardachnewly[achid] = false;
                break;
            case 7:
                achievement.coinearnedachnewly[achid] = false;
                break;
            case 8:
                achievement.expearnedachnewly[achid] = false;
                break;
            case 9:
                achievement.secretachnewly[achid] = false;
                break;
        }
    }

    public void returntomainmenu()
    {
        // Loads the scene at build index 5.
        SceneManager.LoadScene(5);
    }
}
