/*
 * Hurts the player on trigger contact only while the parent enemy is alive, attacking and not
 * invulnerable, with damage scaled by the parent's level and reduced when it is frostbitten.
 */
using UnityEngine;

public class Enemy2Damaging : MonoBehaviour {

    // attack powers
    public float attackpower;
    private float newattackpower;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // When player's character collides with it, the player gets damaged
    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag == "Player")
        {
            PlayerStat charstat = obj.gameObject.GetComponent<PlayerStat>();
            // Needs a parent object carrying Enemy2Behav.
            Enemy2Behav enemystat = this.transform.parent.GetComponent<Enemy2Behav>();

            PlayerSkill skill = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();

            if (enemystat.frostbitten)
            {
                // Example: attack 10, level 2 and icetree[3] 3 give 10 × 1.4 × 0.76 = 10.64.
                newattackpower = attackpower * (1f + (enemystat.enemylevel * 0.2f)) * (1f - (skill.icetree[3] * 0.08f));
            }

            else
            {
                newattackpower = attackpower * (1f + (enemystat.enemylevel * 0.2f));
            }

            if (!charstat.invulnerable && !enemystat.dead && !enemystat.invulnerable && enemystat.attacking)
            {
                charstat.getdamaged(newattackpower);
            }
        }
    }
}
