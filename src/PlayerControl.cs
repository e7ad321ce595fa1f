using UnityEngine;

/// <summary>
/// Flies the player forward and ends the run as a loss when health runs out. EnemyManagerScript
/// reads dead, Enemy5Behav sets penalty.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public float speed;         // flight speed, set on the Player
    public float penalty;       // share of the speed taken away, 0 when not slowed
    public bool dead;
    private PlayerStat stat;
    private Rigidbody2D rb;

    void Start()
    {
        stat = gameObject.GetComponent<PlayerStat>();
        rb = gameObject.GetComponent<Rigidbody2D>();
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
