/*
 * Enemy projectile that deals damage fixed when it is enabled, from the level and frostbitten
 * state of the scene object it finds by name, and deactivates itself on hitting the player or 3
 * seconds after enabling.
 */
using UnityEngine;

public class Enemy3Bullet : MonoBehaviour {

    Rigidbody2D rb;
    public float attackpower;
    private float newattackpow;
    public GameObject parentenemy;

    // Use this for initialization
    void Start () {
        
	}

    void OnEnable () {
        // Lifetime of 3 seconds, cancelled on a hit so a stale Vanish does not deactivate the
        // bullet after it is enabled again.
        Invoke("Vanish", 3f);

        parentenemy = GameObject.Find("DianeAdler");

        // If the lookup fails, newattackpow keeps its previous value, which is 0 before any
        // successful lookup.
        if (parentenemy != null && parentenemy.GetComponent<Enemy3Behav>().frostbitten)
        {
            GameObject charskill = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill skillstat = charskill.GetComponent<PlayerSkill>();

            // Example: attack 10, level 2 and icetree[3] 3 give 10 × 1.4 × 0.76 = 10.64.
            newattackpow = attackpower * (1f + (parentenemy.GetComponent<Enemy3Behav>().enemylevel * 0.2f)) * (1f - (skillstat.icetree[3] * 0.08f));
        }

        else if(parentenemy != null && !parentenemy.GetComponent<Enemy3Behav>().frostbitten)
        {
            newattackpow = attackpower * (1f + (parentenemy.GetComponent<Enemy3Behav>().enemylevel * 0.2f));
        }
    }
	
	// Deactivate the bullet
	void Vanish () {
        this.gameObject.SetActive(false);
	}

    // When player's character collides with it, the player gets damaged
    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag == "Player")
        {
            PlayerStat charstat = obj.gameObject.GetComponent<PlayerStat>();
            // Damages the player on any contact; unlike melee contact, the enemy's state at impact
            // is not checked.
            charstat.getdamaged(newattackpow);
            CancelInvoke("Vanish");
            this.gameObject.SetActive(false);
        }
    }
}
