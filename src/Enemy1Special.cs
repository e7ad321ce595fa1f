/*
 * Special attack object enabled by the enemy when its mana fills. OnEnable places it at the
 * enemy's x at y -12 and computes its damage once. Update raises it toward y -2.4, and revert
 * hides it 3 s after it appears. Touching the player applies the stored damage.
 */
using UnityEngine;

public class Enemy1Special : MonoBehaviour
{
    GameObject enemy1;
    public float attackpower;
    float newattackpow;
    public bool emerging;
    public Vector2 emergepoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        enemy1 = GameObject.Find("PennyElwood");
        Vector2 spawnpos;
        spawnpos = enemy1.transform.position;
        spawnpos.y = -12;
        this.gameObject.transform.position = spawnpos;
        emergepoint = this.gameObject.transform.position;
        emergepoint.y = -2.4f;
        emerging = true;
        if (enemy1 != null && enemy1.GetComponent<Enemy1Behav>().frostbitten == true)
        {
            GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
            // Damage is attackpower × (1 + 0.2 × level), cut by icetree[3] × 8% when the enemy is
            // frostbitten. With 20 attack at level 5 that gives 40, and with icetree[3] at 5 it
            // drops to 24.
            newattackpow = (attackpower * (1 + (enemy1.GetComponent<Enemy1Behav>().enemylevel * 0.2f))) * ((1 - playerskill.icetree[3] * 0.08f));
        }
        else if (enemy1 != null && enemy1.GetComponent<Enemy1Behav>().frostbitten == false)
        {
            newattackpow = attackpower * (1 + (enemy1.GetComponent<Enemy1Behav>().enemylevel * 0.2f));
        }
        this.Invoke("revert", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        if(emerging == true)
        {
            // Moves a fixed 0.3 per frame, so the 9.6-unit rise takes 32 frames whatever their
            // length.
            this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, emergepoint, 0.3f);
        }
    }

    public void revert()
    {
        emerging = false;
        this.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            PlayerStat player = obj.gameObject.GetComponent<PlayerStat>();
            player.getdamaged(newattackpow);
        }
    }
}
