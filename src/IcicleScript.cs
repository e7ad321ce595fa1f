/*
 * Sends an icicle horizontally at a set speed each time it is enabled, deactivates it two seconds
 * later, and damages the player on contact.
 */
using UnityEngine;

public class IcicleScript : MonoBehaviour
{
 private Rigidbody2D rb;
 public float attackpower;
 public float speed;
 private Vector2 targetvelo;
    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
    }

    void OnEnable()
    {
        // Only x is assigned, so the icicle starts with zero vertical velocity; a negative speed
        // sends it left.
        targetvelo.x = speed;
        rb.velocity = targetvelo;
        Invoke("vanish",2.0f); //automatically destroy after 2 seconds
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    void vanish()
    {
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D obj) //collision with player
    {
     if(obj.gameObject.tag == "Player")
     {
         PlayerStat player = obj.gameObject.GetComponent<PlayerStat>();
         player.getdamaged(attackpower);
     }   
    }
}
