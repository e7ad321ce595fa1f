/*
 * Places this object as a trigger point along the track. Once the player passes its x position, it
 * shows a warning rectangle on one side of the player. Two seconds later it moves the matching
 * icicle ahead of or behind the player and activates it. The icicle flag on PlayerStat is shared
 * by every generator, so only one warning-and-shot sequence runs at a time. The flag is set before
 * the warning and cleared when the icicle is fired.
 */
using UnityEngine;

public class IcicleGen : MonoBehaviour
{
 public GameObject lefticicle;
 public GameObject righticicle;
 public GameObject leftwarning; //warning to avoid shooting here
 public GameObject rightwarning;

private GameObject targetplayer;
private bool summoned;
private Vector2 targetpos;
private Vector2 targetvelo;
private PlayerStat stat; //to check if icicle already active
    void Awake()
    {
        // The four objects are looked up by name, replacing whatever the public fields held, so
        // the scene's object names must match these strings exactly.
        lefticicle = GameObject.Find("IcicleLeft");
        righticicle = GameObject.Find("IcicleRight");
        leftwarning = GameObject.Find("LeftWarning");
        rightwarning = GameObject.Find("Rightwarning");     
    }

    void OnEnable()
    {
        targetplayer = GameObject.FindGameObjectWithTag("Player");
        // Reset on every enable, so a reused generator can fire again; within one enable it fires
        // only once.
        summoned = false;
        stat = targetplayer.GetComponent<PlayerStat>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!stat.icicle) //only generate icicle when there is no icicle active among all instances
        {
             Vector3 temp = targetplayer.transform.position;
             if(temp.x>gameObject.transform.position.x && !summoned && !targetplayer.GetComponent<PlayerStat>().bossbattle)
             {
                 summoned = true;
                 stat.icicle = true;
                 summonicicle();
             }
        }
        if(leftwarning.activeSelf)
        {
            // targetvelo.y is never assigned, so it stays 0 and the warning gets the player's
            // horizontal velocity with no vertical motion.
            targetvelo.x = targetplayer.GetComponent<Rigidbody2D>().velocity.x;
            leftwarning.GetComponent<Rigidbody2D>().velocity = targetvelo; //move warning retangle along with the player
        }
        if(rightwarning.activeSelf)
        {
            targetvelo.x = targetplayer.GetComponent<Rigidbody2D>().velocity.x;
            rightwarning.GetComponent<Rigidbody2D>().velocity = targetvelo; //move warning retangle along with the player
        }
    }

    void summonicicle()
    {
        int random = Random.Range(0,2);
           if(random==0)
           {
               // targetpos.y is kept for the shot methods, so the icicle appears at the player's
               // height from two seconds earlier; e.g. player at x=100 puts the left warning at
               // 96.5, and the icicle later at the then player x minus 6.
               targetpos.y=targetplayer.transform.position.y;
               targetpos.x = targetplayer.transform.position.x-3.5f;
               leftwarning.transform.position=targetpos;
               leftwarning.GetComponent<AudioSource>().enabled = true; //enabled to play sound
               leftwarning.SetActive(true);
               Invoke("shooticicleleft",2.0f);
           }
           else
           {
               targetpos.y=targetplayer.transform.position.y;
               targetpos.x = targetplayer.transform.position.x+13f;
               rightwarning.transform.position=targetpos;
               rightwarning.GetComponent<AudioSource>().enabled = true; //enabled to play sound
               rightwarning.SetActive(true);
               Invoke("shooticicleright",2.0f);
           }
    }

    void shooticicleleft()
    {
        leftwarning.SetActive(false);
        targetpos.x = targetplayer.transform.position.x-6f;
        lefticicle.transform.position = targetpos;
        lefticicle.SetActive(true);
        stat.icicle = false; //can launch another object
    }

    void shooticicleright()
    {
        rightwarning.SetActive(false);
        targetpos.x = targetplayer.transform.position.x+18f;
        righticicle.transform.position = targetpos;
        righticicle.SetActive(true);
        stat.icicle = false; //can launch another object
    }
}
