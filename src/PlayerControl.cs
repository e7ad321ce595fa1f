using UnityEngine;

/// <summary>
/// Flies the player forward and ends the run as a loss when health runs out. EnemyManagerScript
/// reads dead, Enemy5Behav sets penalty. The attack key (Space) launches the pooled shots, or the
/// fire field, and the player picks up the items that enemies drop.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public float speed;         // flight speed, set on the Player
    public float penalty;       // share of the speed taken away, 0 when not slowed
    public bool dead;
    public GameObject[] shots;      // pooled shots tagged "Offense"
    public GameObject[] firefields; // pooled fire fields tagged "Firefield", used with fire skill 9
    public float shotspeed;
    public float potionheal;    // health a potion (tagged "Potion") gives before Chill Potion
    int attackcount;
    private PlayerStat stat;
    private PlayerSkill skill;
    private Rigidbody2D rb;

    void Start()
    {
        stat = gameObject.GetComponent<PlayerStat>();
        skill = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
        rb = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!dead && Input.GetKeyDown(KeyCode.Space) && stat.currentmana >= stat.attackcost)
        {
            attack();
        }
    }

    void attack()
    {
        stat.currentmana -= stat.attackcost;
        stat.shoot.Play();
        // The pools are rings: each attack takes the next object, even one still flying.
        GameObject[] pool = skill.activetree == 1 && skill.firetree[8] > 0 ? firefields : shots;
        GameObject shot = pool[attackcount % pool.Length];
        shot.transform.position = gameObject.transform.position;
        shot.SetActive(true);
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(shotspeed * stat.projspeedmult, 0);
        attackcount++;

        // Supercell: every (11 - N)th attack is followed by a speed blast, for extra mana.
        int supercell = skill.activetree == 3 ? (int)skill.thundertree[8] : 0;
        float supercellcost = 250 - (supercell - 1) * 25;
        if (supercell > 0 && attackcount % (11 - supercell) == 0 && stat.currentmana >= supercellcost)
        {
            stat.currentmana -= supercellcost;
            stat.speedblast();
        }
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Shielditem")
        {
            stat.shieldup();
        }
        else if (obj.gameObject.tag == "Speeditem")
        {
            stat.speedblast();
        }
        else if (obj.gameObject.tag == "Potion")
        {
            // Chill Potion: 8 % more per icetree[5] point on the ice tree.
            stat.currenthealth += potionheal * (1 + (skill.activetree == 2 ? skill.icetree[5] * 0.08f : 0));
        }
        else
        {
            return;
        }
        // Back in its pool, for the enemy that drops it again.
        obj.gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (dead)
        {
            return;
        }
        // Ends the run once; a dead player stops so it cannot pass the level distance afterwards.
        if (stat.currenthealth <= 0)
        {
            dead = true;
            rb.velocity = new Vector2(0, 0);
            stat.endrun(false);
            return;
        }
        Vector2 targetvelo = rb.velocity;
        targetvelo.x = speed * stat.flightspeedmult * (1 - penalty);
        // Eases toward the speed, so a speed blast or a hit's knock-back still shows for a moment.
        rb.velocity = Vector2.Lerp(rb.velocity, targetvelo, Time.deltaTime * 3f);
    }
}
