/*
 * Keeps a background piece ahead of the player by jumping it 60 units right whenever the player is
 * 20 or more units past it. Start disables the piece when the selected level differs from mapnum.
 */
using UnityEngine;

public class BGLooper : MonoBehaviour
{
    float playerdist;
    float repost;
    public GameObject targetplayer;
    Vector2 post;
    public int mapnum;
    
    void Start()
    {
        repost = 60;
        GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
        if(playerskill.selectedlevel != mapnum)
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        playerdist = targetplayer.transform.position.x - this.gameObject.transform.position.x;
        // Worked example: with the piece at x 0, it jumps to x 60 once the player reaches x 20.
        if(playerdist >= 20)
        {
            post = this.gameObject.transform.position;
            post.x += repost;
            this.gameObject.transform.position = post;
        }
    }
}
