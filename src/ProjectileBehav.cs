/*
 * Pooled projectile that flies left at 7 units/s. Its damage is computed on each enable with the
 * same level scaling and frostbite reduction as the special. It damages the player once, then
 * deactivates, and it also deactivates on leaving view, which returns it to the pool.
 */
using UnityEngine;

public class ProjectileBehav : MonoBehaviour
{
    Rigidbody2D rb;
    public float attackpower;
    float newattackpow;
    public GameObject parentenemy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        rb = this.gameObject.GetComponent<Rigidbody2D>();
        // Reset on every enable because pooled instances are reused.
        rb.velocity = new Vector2(-7, 0);
        parentenemy = GameObject.Find("PennyElwood");
        if (parentenemy != null && parentenemy.GetComponent<Enemy1Behav>().frostbitten == true)
        {
            GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
            // With 10 attack at level 5: 10 × 2 = 20, or 20 × 0.6 = 12 when frostbitten with
            // icetree[3] at 5.
            newattackpow = (attackpower * (1 + (parentenemy.GetComponent<Enemy1Behav>().enemylevel * 0.2f))) * ((1 - playerskill.icetree[3] * 0.08f));
        }
        else if (parentenemy != null && parentenemy.GetComponent<Enemy1Behav>().frostbitten == false)
        {
            newattackpow = attackpower * (1 + (parentenemy.GetComponent<Enemy1Behav>().enemylevel * 0.2f));
        }
    }

    private void OnBecameInvisible()
    {
        // Deactivating makes this instance available to ProjectilePooling again.
        this.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag == "Player")
        {
            PlayerStat player = obj.gameObject.GetComponent<PlayerStat>();
            player.getdamaged(newattackpow);
            this.gameObject.SetActive(false);
        }
    }
}
