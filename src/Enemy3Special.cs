/*
 * Marker that tracks the player, then after a delay scaled by level locks its height and tracks
 * only sideways, and after a second delay hides itself and turns on the explosion object. It shuts
 * itself off if DianeAdler is missing or dead.
 */
using UnityEngine;

public class Enemy3Special : MonoBehaviour
{
    private bool follow;
    public GameObject explosion;
    private GameObject targetplayer;
    private Vector2 playerpos;
    private GameObject parentenemy;
    void Awake()
    {
        targetplayer = GameObject.FindGameObjectWithTag("Player");
    }
    void OnEnable()
    {
        parentenemy = GameObject.Find("DianeAdler");
        follow = true;
        if (parentenemy != null)
        {
            float attacktime = 1f + parentenemy.GetComponent<Enemy3Behav>().enemylevel * 0.1f;
            // Higher levels shorten the wait: level 5 gives 1.5 / 1.5 = 1 second before the marker
            // locks.
            Invoke("exploding", 1.5f/attacktime);
        }
        
    }

    // Update is called once per frame
    private void Update()
    {
        if (follow)
        {
            playerpos = targetplayer.transform.position;

            gameObject.transform.position = playerpos;
        }
        else
        {
            // playerpos keeps the y from the last followed frame, so the marker stays at that
            // height.
            playerpos.x = targetplayer.transform.position.x;
            
            gameObject.transform.position = playerpos;
        }

        if (parentenemy == null || parentenemy.GetComponent<Enemy3Behav>().dead)
        {
            // Drops pending exploding and explode calls so a dead or missing DianeAdler sets off
            // nothing.
            CancelInvoke();
            gameObject.SetActive(false);
        } 
    }
    void exploding()
    {
        follow = false;
        float attacktime = 1f + parentenemy.GetComponent<Enemy3Behav>().enemylevel * 0.05f;
        // The second delay scales half as fast: level 4 gives 0.65 / 1.2 ≈ 0.54 seconds.
        Invoke("explode", 0.65f/attacktime);
    }

    void explode()
    {
        gameObject.SetActive(false);
        // Turning on the explosion runs its OnEnable, which sets its size and damage at that
        // moment.
        explosion.SetActive(true);
        
    }
}
