/*
 * Projectile for the CherylEvercold fight that sets its damage on each activation, lowered by
 * icetree[3] while that enemy is frostbitten, and hides itself on its first player hit or after
 * five seconds.
 */
using UnityEngine;

public class CherylBullet : MonoBehaviour
{
    private Rigidbody2D rb;
    public float attackpower;
    private float newattackpow;
    public GameObject parentenemy;
    // Start is called before the first frame update
    void Start()
    {


    }
    private void OnEnable()
    {
        Invoke("Vanish", 5);
        parentenemy = GameObject.Find("CherylEvercold");
        // No default is set before this check, so without CherylEvercold newattackpow keeps
        // whatever it held from the last activation.
        if (parentenemy != null && parentenemy.GetComponent<Enemy4Behav>().frostbitten)
        {
            GameObject manager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerstate = manager.GetComponent<PlayerSkill>();
            newattackpow = attackpower * (1 - playerstate.icetree[3] * 0.08f);
        }
        else if (parentenemy != null && !parentenemy.GetComponent<Enemy4Behav>().frostbitten)
        {
            newattackpow = attackpower;
        }
    }

    private void Vanish()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == ("Player"))
        {
            PlayerStat player = obj.gameObject.GetComponent<PlayerStat>();
            player.getdamaged(newattackpow);
            // Drops the pending five-second Vanish because the bullet is being hidden on this hit
            // already.
            CancelInvoke("Vanish");
            gameObject.SetActive(false);
        }
    }
}
