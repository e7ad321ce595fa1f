/*
 * Drives a chasing enemy that spawns behind the player, overtakes it, fires pooled projectiles,
 * and charges a special attack from mana. OnEnable scales hit points and experience by the enemy
 * level taken from the skill manager's shopitemlevel[5], using base values captured once in Awake,
 * and resets all per-life state. FixedUpdate steers velocity toward a target speed chosen from the
 * attack state and the distance ahead of the player, updates the health and mana bars, and fires
 * the special when mana fills. Damage arrives through the trigger handlers and the repeating burn.
 * defeated awards experience, and a dead enemy that leaves view hands control back to
 * EnemyManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy1Behav : MonoBehaviour
{
    public float startdist;
    Vector2 targetpos;
    float playerX;
    float playerXvelo;
    public GameObject targetplayer;
    public GameObject burnfire;
    Rigidbody2D rb;
    Rigidbody2D targetrb;
    Vector2 targetvelo;
    bool attacking;
    public float maxhitpoint;
    float currenthitpoint;
    float playerattackpow;
    bool invulnerable;
    float disttoplayer;
    GameObject floor;
    public GameObject[] drops;
    public PlayerSkill charstat;
    int burncount;
    public float expval;
    public bool frostbitten;
    public bool electrocuted;
    bool dead;
    Animator pennyanim;
    public GameObject healthbar;
    public GameObject manabar;
    public GameObject bonuscoin;
    public GameObject special;
    float defaultmaxhitpoint;
    float defaultexpval;
    float currentmana;
    float maxmana;
    float manaregen;
    public int enemylevel;
    bool burned;
    bool flashing;

    private void Awake()
    {
        rb = this.gameObject.GetComponent<Rigidbody2D>();
        targetrb = targetplayer.GetComponent<Rigidbody2D>();
        // Keeps the base hit points at least 1, so the currenthitpoint/maxhitpoint ratio used for
        // the health bar has a non-zero divisor.
        if (maxhitpoint < 1)
        {
            maxhitpoint = 1;
        }
        floor = GameObject.Find("Floor");
        charstat = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
        pennyanim = this.gameObject.GetComponent<Animator>();
        enemylevel = charstat.shopitemlevel[5];

        // Base values are stored once so each OnEnable scales from the originals instead of
        // compounding. For example, 100 base hit points at level 2 always give floor(100 × 1.6) =
        // 160.
        defaultmaxhitpoint = maxhitpoint;
        defaultexpval = expval;
    }

    void OnEnable()
    {
        maxmana = 100;
        currentmana = 0;
        enemylevel = charstat.shopitemlevel[5];
        // Level 0 has no mana, so the special never fires there. Elsewhere regen is 0.2 + 0.015 ×
        // level per physics step. At level 4 that is 0.26, so mana fills about 385 steps after
        // each reset, around 7.7 s with a 0.02 s fixed step.
        if(charstat.selectedlevel != 0)
        {
            manabar.SetActive(true);
            manaregen = 0.2f + (enemylevel * 0.015f);
        }
        else
        {
            manabar.SetActive(false);
            manaregen = 0;
        }

        maxhitpoint = (Mathf.Floor(defaultmaxhitpoint * (1 + (0.3f * enemylevel))));
        // Example: a base of 10 experience at level 2 gives 10 × 2 = 20.
        expval = defaultexpval * (1 + (0.5f * enemylevel));
        playerX = targetplayer.transform.position.x;
        // Spawns startdist behind the player and 1.25 above the floor, moving 5 units/s faster
        // than the player so that it catches up.
        targetpos.x = playerX - startdist;
        targetpos.y = floor.transform.position.y + 1.25f;
        this.gameObject.transform.position = targetpos;
        playerXvelo = targetrb.velocity.x;
        targetvelo.x = playerXvelo + 5;
        rb.velocity = targetvelo;
        attacking = false;
        currenthitpoint = maxhitpoint;
        playerattackpow = targetplayer.GetComponent<PlayerStat>().attackpower;
        // Stays invulnerable and flashing until its first shot, which clears both.
        invulnerable = true;
        burncount = 0;
        dead = false;
        frostbitten = false;
        electrocuted = false;
        burned = false;
        burnfire.SetActive(false);
        pennyanim.SetBool("Attacking", false);
        pennyanim.SetBool("KO", false);
        flashing = true;
    }
    

    void FixedUpdate()
    {
        Color flashingcolor;
        flashingcolor = this.gameObject.GetComponent<SpriteRenderer>().color;
        // Alpha is randomised every physics step while flashing and held at 1 otherwise.
        if(flashing == true)
        {
            flashingcolor.a = Random.Range(0.1f, 0.9f);
            this.gameObject.GetComponent<SpriteRenderer>().color = flashingcolor;
        }
        else
        {
            flashingcolor.a = 1;
            this.gameObject.GetComponent<SpriteRenderer>().color = flashingcolor;
        }
        

        // Mana grows per physics step while alive, so fill time follows the fixed timestep.
        if (dead == false) currentmana += manaregen;
        if (attacking == false && dead == false)
        {
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo + 5;
        }
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so velocity closes about 6% of the
        // gap per step with a 0.02 s step.
        rb.velocity = Vector2.Lerp(rb.velocity, targetvelo, Time.deltaTime * 3f);
        disttoplayer = this.gameObject.transform.position.x - targetplayer.transform.position.x;
        // ShootAtPlayer sets attacking, so this starts firing only once per life; later shots are
        // chained by ShootAtPlayer's own Invoke.
        if(disttoplayer > 8 && attacking == false)
        {
            pennyanim.SetBool("Attacking", true);
            ShootAtPlayer();
        }

        healthbar.GetComponent<Image>().fillAmount = Mathf.Lerp(healthbar.GetComponent<Image>().fillAmount, currenthitpoint/maxhitpoint, 0.1f);

        manabar.GetComponent<Image>().fillAmount = Mathf.Lerp(manabar.GetComponent<Image>().fillAmount, currentmana / maxmana, 0.1f);

        // A speed blast or a boss battle kills the enemy without drops but still awards
        // experience; the dead check keeps this to once.
        if (targetplayer.GetComponent<PlayerStat>().speedblasted == true && dead == false)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        if (targetplayer.GetComponent<PlayerStat>().bossbattle == true && dead == false)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        // While attacking, beyond 12 units ahead the target speed shrinks by a factor of 1.2 each
        // step so the enemy falls back. At 8 units or less it tracks the player's speed plus 0.5
        // and drifts forward. Between 8 and 12 the target is left unchanged.
        if (disttoplayer > 12 && attacking == true && dead == false)
        {
            targetvelo.x = targetvelo.x / 1.2f;
        }
        else if (disttoplayer <= 8 && attacking == true && dead == false)
        {
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo + 0.5f;
        }

        // A full bar resets mana to 0 and activates the special. Mana stays at 0 after death
        // because defeated zeroes it and regen stops.
        if(currentmana >= maxmana)
        {
            currentmana = 0;
            flashing = false;
            specialattack();
        }
    }

    void specialattack()
    {
        special.SetActive(true);
    }

    /// <summary>
    /// Reschedules itself at a random delay between 0.5/(1+0.1·level) and 1/(1+0.1·level) seconds;
    /// at level 5 that is 0.33 to 0.67 s. The chain ends once hit points reach 0.
    /// </summary>
    void ShootAtPlayer()
    {
        if(currenthitpoint > 0)
        {
            invulnerable = false;
            attacking = true;
            flashing = false;
            targetvelo.x = playerXvelo;
            GameObject projectilepool = GameObject.Find("ObstaclePool");
            ProjectilePooling projectilepooling = projectilepool.GetComponent<ProjectilePooling>();
            if (this.gameObject.activeSelf == true)
            {
                projectilepooling.spawnprojectile();
                this.Invoke("ShootAtPlayer", Random.Range(0.5f / (1 + (enemylevel * 0.1f)), 1 / (1 + (enemylevel * 0.1f))));
            }
        }
    }

    /// <summary>
    /// Only a dead enemy is recycled here; a live one that leaves view stays active.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (dead == true)
        {
            GameObject enemymanager = GameObject.Find("EnemyManager");
            EnemyManagerScript enemymanagerscript = enemymanager.GetComponent<EnemyManagerScript>();
            enemymanagerscript.enemyactive = false;
            enemymanagerscript.beginsummoning();
            this.gameObject.SetActive(false);
        }
    }

    private void OnTriggerStay2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Firefield" && invulnerable == false && dead == false)
        {
            // Fire field damage applies every physics step of contact: 0.006 × attack × (0.75 +
            // 0.25 × firetree[8]). With attack 100 and firetree[8] at 1, that is 0.6 per step. The
            // first contact starts a burn, whose tick damage scales with firetree[3].
            currenthitpoint = currenthitpoint - (0.006f * playerattackpow * (0.75f + (charstat.firetree[8]*0.25f)));
            if (burned == false)
            {
                burned = true;
                this.InvokeRepeating("burn", 1f, 1f);
                burnfire.SetActive(true);
            }
            if (currenthitpoint <= 0 && dead == false)
            {
                defeated(false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag == "Offense" && invulnerable == false && dead == false)
        {
            // Each Offense hit deals the full attack power and deactivates the hitting object. The
            // electrocuted bonus of attack × thundertree[3] × 0.08 is checked before this hit can
            // set the flag, so it applies from the next hit on.
            currenthitpoint = currenthitpoint - playerattackpow;
            if(dead == false && invulnerable == false)
            {
                obj.gameObject.SetActive(false);
            }
            if (electrocuted == true)
            {
                currenthitpoint = currenthitpoint - (playerattackpow * charstat.thundertree[3] * 0.08f);
            }
            // activetree 1 starts burning when firetree[3] is above 0, activetree 2 sets
            // frostbitten when icetree[3] is above 0, and activetree 3 sets electrocuted when
            // thundertree[3] is above 0.
            if(charstat.activetree == 1)
            {
                if(charstat.firetree[3] > 0)
                {
                    if(burned == false && dead == false)
                    {
                        burned = true;
                        this.InvokeRepeating("burn", 1f, 1f);
                        burnfire.SetActive(true);
                    }
                }
            }
            else if (charstat.activetree == 2)
            {
                if(charstat.icetree[3] > 0)
                {
                    frostbitten = true;
                }
            }
            else if (charstat.activetree == 3)
            {
                if(charstat.thundertree[3] > 0)
                {
                    electrocuted = true;
                }
            }

            if (charstat.activetree == 2)
            {
                if(charstat.icetree[8] > 0)
                {
                    // Instant-kill roll: a value from 0 to 99 below icetree[8] × 5 kills, so
                    // icetree[8] at 2 gives 10%. Once coldcount reaches 50 the roll drops by 15,
                    // which makes that 25%. Each such kill raises coldcount.
                    int chances = Random.Range(0, 100);
                    if(charstat.coldcount >= 50)
                    {
                        chances -= 15;
                    }
                    if(chances < (charstat.icetree[8] * 5))
                    {
                        currenthitpoint = 0;
                        charstat.coldcount++;
                        defeated(false);
                    }
                }
            }

            if (currenthitpoint <= 0 && dead == false)
            {
                defeated(false);
            }

            // Coin chance is icetree[7] × 5 percent per hit whatever the active tree, and each
            // success instantiates a new coin.
            if(charstat.icetree[7] > 0)
            {
                int chances = Random.Range(0, 100);
                if(chances < (charstat.icetree[7]*5))
                {
                    Vector2 pos;
                    pos = this.gameObject.transform.position;
                    pos.y += 1;
                    GameObject coins = Instantiate(bonuscoin, pos, Quaternion.identity);
                    coins.transform.position = pos;
                    coins.SetActive(true);
                    coins.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9.0f, 11.0f), Random.Range(12f, 15f));
                }
            }
        }
    }

    void itemdrop()
    {
        int selectitem;
        // Drops are existing objects that are moved and enabled rather than copied. A roll of 6 to
        // 9 out of 0 to 9 adds a second, different drop one unit higher, a 40% chance.
        selectitem = Random.Range(0, drops.Length);
        Vector2 pos;
        pos = this.gameObject.transform.position;
        pos.y = pos.y + 1;
        drops[selectitem].transform.position = pos;
        drops[selectitem].SetActive(true);
        drops[selectitem].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9.0f, 11.0f), Random.Range(10f, 14f));
        int x = Random.Range(0, 10);
        if (x >= 6 && drops.Length > 1)
        {
            //drop another item
            int selectitem2;
            selectitem2 = Random.Range(0, drops.Length);
            // Rerolls until it differs from the first pick; this ends because at least two drops
            // exist.
            while (selectitem2 == selectitem)
            {
                selectitem2 = Random.Range(0, drops.Length);
            }
            pos.y = pos.y + 1;
            drops[selectitem2].transform.position = pos;
            drops[selectitem2].SetActive(true);
            drops[selectitem2].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9.0f, 11.0f), Random.Range(10f, 14f));
        }
    }

    public void burn()
    {
        burned = true;
        // Each tick deals attack × 0.05 × firetree[3]; with attack 100 and firetree[3] at 2 that
        // is 10 per second over three ticks. While burning, firetree[6] makes the player's
        // healthdegen negative; it is restored to defaultdegen after the third tick or on death.
        currenthitpoint -= playerattackpow * (0.05f * charstat.firetree[3]);
        if(charstat.firetree[6] > 0)
        {
            targetplayer.GetComponent<PlayerStat>().healthdegen = charstat.firetree[6] * -0.012f;
        }
        burncount++;
        if (burncount >= 3)
        {
            this.CancelInvoke("burn");
            burncount = 0;
            burned = false;
            burnfire.SetActive(false);
            targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;
        }
        if(currenthitpoint <= 0 && dead == false)
        {
            defeated(false);
            burnfire.SetActive(false);
        }
    }

    public void defeated(bool blasted)
    {
        // dead is set first so the other handlers skip repeat damage. blasted skips the drop and
        // the KO animation. Experience, enemycount and the thunder heal of thundertree[6] × 3 are
        // awarded either way.
        dead = true;
        burnfire.SetActive(false);
        currentmana = 0;
        manabar.SetActive(false);
        targetvelo.x = 0;
        this.CancelInvoke("burn");
        targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;
        if (blasted == false)
        {
            itemdrop();
            pennyanim.SetBool("KO", true);
        }
        targetplayer.GetComponent<PlayerStat>().enemycount++;
        targetplayer.GetComponent<PlayerStat>().pickedexp += expval;
        if(charstat.activetree == 3)
        {
            targetplayer.GetComponent<PlayerStat>().currenthealth += charstat.thundertree[6] * 3;
        }
    }
}
