using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUI : MonoBehaviour
{
    public GameObject pauseboard;
    public GameObject hitbox;
    public GameObject checkmark;
    public GameObject skillmanager;
    private PlayerStat stat;
    private bool hitboxvisible;
    private PlayerSkill skill;
    private float pauseddegen, pausedregen;
    // Start is called before the first frame update
    void Start()
    {
        stat =GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStat>();
        skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        skill = skillmanager.GetComponent<PlayerSkill>();
        // The choice is read from PlayerSkill on the SkillManager object, so it carries over when
        // this scene loads again.
        hitboxvisible = skill.hitboxvisible;
        //display hitbox if hitbox are visible before going back to the main scene from skill screen.
        if(hitboxvisible)
        {
            checkmark.SetActive(true);
            hitbox.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void displayhitbox() //can only be accessed when the game is initiated and the game is paused
    {
        if(hitboxvisible)
        {
            hitboxvisible=false;
            skill.hitboxvisible=false;
            checkmark.SetActive(false);
            hitbox.SetActive(false);
        }
        else
        {
            hitboxvisible=true;
            skill.hitboxvisible=true;
            checkmark.SetActive(true);
            hitbox.SetActive(true);
        }
    }

    public void pausegame()
    {
        // timeScale 0 halts physics, Invoke and scaled deltaTime, but Update still runs, which is
        // why the regen rates are also zeroed.
        Time.timeScale = 0;
        //health degen and mana regen need to be set to 0 here because the game does not query the stats fast enough, therefore manual setting required
        pauseddegen = stat.healthdegen;
        pausedregen = stat.manaregen;
        stat.healthdegen =  0;
        stat.manaregen = 0;
        pauseboard.SetActive(true);
    }

    public void resumegame()
    {
        Time.timeScale = 1;
        // Restores the rates in force at the pause, such as a burn's degen or the boss battle's regen.
        stat.healthdegen = pauseddegen;
        stat.manaregen = pausedregen;
        pauseboard.SetActive(false);
    }

    public void restartgame()
    {
        // Scenes load by build index. timeScale is global and survives scene loads, so it must be
        // reset here.
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
    }

    public void exitgame()
    {
        SceneManager.LoadScene(5);
        Time.timeScale = 1;
    }
}
