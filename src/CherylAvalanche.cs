/*
 * Damage zone for the CherylEvercold enemy: each activation hides it after four seconds and sets
 * its hit strength, which is lower while that enemy is frostbitten, and every player contact deals
 * that strength.
 */
using UnityEngine;

public class CherylAvalanche : MonoBehaviour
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
        Invoke("Vanish", 4);
        parentenemy = GameObject.Find("CherylEvercold");
        // Starts from the base power, so the hit stays unreduced when CherylEvercold is not found.
        newattackpow = attackpower;
        if (parentenemy != null && parentenemy.GetComponent<Enemy4Behav>().frostbitten)
        {
            GameObject manager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerstate = manager.GetComponent<PlayerSkill>();
            // Each point in icetree[3] cuts 8%: attackpower 10 with icetree[3] at 2 gives 10 ×
            // 0.84 = 8.4.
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
        }
    }
}
