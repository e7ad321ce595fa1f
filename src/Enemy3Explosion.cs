/*
 * Explosion that stays on its target mark and hurts the player on contact. Its size and damage
 * grow with DianeAdler's enemylevel, and its damage drops while she is frostbitten.
 */
using UnityEngine;

public class Enemy3Explosion : MonoBehaviour
{
    private GameObject parentenemy;
    public float attackpower;
    private float newattackpower;
    public GameObject targetmark;
    private Vector2 targetpos;
    private PlayerSkill skill;
    private void Awake()
    {
        // The skill manager is looked up once because its icetree values are read on every
        // activation.
        skill = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
    }
    void OnEnable()
    {
        parentenemy = GameObject.Find("DianeAdler");
        // Scale is 3 plus 0.2 per level, so level 5 gives 4 on both axes.
        transform.localScale = new Vector2((3f + parentenemy.GetComponent<Enemy3Behav>().enemylevel*0.2f), (3f + parentenemy.GetComponent<Enemy3Behav>().enemylevel*0.2f));
        if (parentenemy != null && parentenemy.GetComponent<Enemy3Behav>().frostbitten)
        {
            // Each level adds 20% damage and each icetree[3] point removes 8%: attackpower 10 at
            // level 5 with icetree[3] at 2 gives 10 × 2 × 0.84 = 16.8.
            newattackpower = attackpower * (1+parentenemy.GetComponent<Enemy3Behav>().enemylevel*0.2f) * (1 - skill.icetree[3] * 0.08f);
        } 
        else if (parentenemy != null && !parentenemy.GetComponent<Enemy3Behav>().frostbitten)
        {
            newattackpower = attackpower * (1+parentenemy.GetComponent<Enemy3Behav>().enemylevel*0.2f);
        }
    }
    private void Update()
    {
        
        // Follows the mark every frame, so the explosion moves if the mark moves.
        targetpos = targetmark.transform.position;
   
        gameObject.transform.position = targetpos;
    }
    /// <summary>
    /// Hides the explosion and shows the target mark again while DianeAdler is alive.
    /// </summary>
    public void vanish()
    {
        gameObject.SetActive(false);
        if (!parentenemy.GetComponent<Enemy3Behav>().dead)
        {
            targetmark.SetActive(true);
        }
        
    }
    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == ("Player"))
        {
            PlayerStat player = obj.gameObject.GetComponent<PlayerStat>();
            player.getdamaged(newattackpower);
        }
    }
}
