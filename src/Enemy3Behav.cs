/*
 * Drives a ranged chasing enemy that is placed startdist behind the player on enable, follows at
 * the player's speed plus 5, and starts firing once more than 6 units ahead. ShootAtPlayer fires
 * through the ObstaclePool's Enemy3BulletPool and reschedules itself by Invoke while mana is below
 * max. When mana fills, it zeroes mana and regeneration and shows targetmark; attacking stays
 * true, so no more shots come until the next enable. Damage, burn, drops and defeat work as in the
 * sibling enemy, and the dead enemy is recycled only when it leaves view.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy3Behav : MonoBehaviour {

    // Start distance from player
    public float startdist;
    private Vector2 targetpos;

    private float playerX;
    private float playerXvelo;

    // Reference of player's information (x, y)
    public GameObject targetplayer;
    public GameObject burnfire;
    private Rigidbody2D rb;
    private Rigidbody2D targetrb;

    // Velocity vector
    private Vector2 targetvelo;

    // Health point
    public float maxhitpoint;
    /// <summary>
    /// Reset to maxhitpoint on every enable; at zero or below, defeated is called.
    /// </summary>
    private float currenthitpoint;

    // Attack pow
    private float playerattackpow;

    // Invincible frame
    private bool invulnerable;

    public bool dead;

    /// <summary>
    /// Enemy x minus player x; it chooses when to start firing and how to pace the enemy while
    /// attacking.
    /// </summary>
    private float disttoplayer;

    private bool attacking;

    // floor game object
    private GameObject floor;

    // bonus item prefix
    public GameObject[] drops;

    public PlayerSkill charstat;

    // burn debuff
    private int burncount;

    public float expval;

    public bool frostbitten;
    public bool electrocuted;

    /// <summary>
    /// True while the repeating burn invoke runs, so only one burn runs at a time.
    /// </summary>
    private bool burned;

    public GameObject healthbar;
    public GameObject manabar;

    public GameObject bonuscoin;

    private Animator dianeanim;

    /// <summary>
    /// Shown when mana fills, at which point firing stops.
    /// </summary>
    public GameObject targetmark;

    private float currentmana;
    private float maxmana;
    /// <summary>
    /// Added every FixedUpdate step; set to 0 once mana fills, so the bar stays empty until the
    /// next enable.
    /// </summary>
    private float manaregen;

    public int enemylevel;

    private float defaultmaxhitpoint;
    /// <summary>
    /// The values from Awake are kept so each enable scales from the base values and does not
    /// compound.
    /// </summary>
    private float defaultexpval;

    private bool flashing;

    // Zooming appears
    void Awake () {
        // Spawn maintaining rigidbody
        rb = this.gameObject.GetComponent<Rigidbody2D>();
        targetrb = targetplayer.GetComponent<Rigidbody2D>();

        // Initializing health point & attack pow
        if (maxhitpoint < 1)
        {
            // Keeps the health-bar ratio from dividing by zero.
            maxhitpoint = 1;
        }

        floor = GameObject.Find("Floor");
        charstat = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();

        enemylevel = charstat.shopitemlevel[5];

        // The values from Awake become the base for per-enable scaling.
        defaultmaxhitpoint = maxhitpoint;
        defaultexpval = expval;

        dianeanim = this.gameObject.GetComponent<Animator>();
    }

    void OnEnable () {
        maxmana = 100;
        currentmana = 0;
        manabar.SetActive(true);

        enemylevel = charstat.shopitemlevel[5];
        // 0.018 per level.
        manaregen = 0.15f + (enemylevel * 0.018f);

        // Example: base 25 at level 3 gives 47.5, floored to 47.
        maxhitpoint = Mathf.Floor(defaultmaxhitpoint * (1f + (0.30f * enemylevel)));
        expval = defaultexpval * (1f + 0.5f * enemylevel);

        playerX = targetplayer.transform.position.x;

        targetpos.x = playerX - startdist;
        // Sits 1.25 above the floor.
        targetpos.y = floor.transform.position.y + 1.25f;

        this.gameObject.transform.position = targetpos;

        playerXvelo = targetrb.velocity.x;
        // Spawns 6 faster than the player to close the gap, then chases at +5.
        targetvelo.x = playerXvelo + 6;

        rb.velocity = targetvelo;
        currenthitpoint = maxhitpoint;

        playerattackpow = targetplayer.GetComponent<PlayerStat>().attackpower;
        // Hits are ignored until the first shot clears this.
        invulnerable = true;

        dead = false;
        attacking = false;
        burncount = 0;
        frostbitten = false;
        electrocuted = false;
        burned = false;

        burnfire.SetActive(false);

        dianeanim.SetBool("Attacking", false);
        dianeanim.SetBool("KO", false);

        flashing = true;
    }

	// Effects of attacking, and playing is executed through these processes
	void FixedUpdate () {
        // Flashing while not yet attacking
        Color flashingcolor = this.gameObject.GetComponent<SpriteRenderer>().color;

        if (flashing)
        {
            flashingcolor.a = Random.Range(0.1f, 0.9f);
            this.gameObject.GetComponent<SpriteRenderer>().color = flashingcolor;
        }

        else
        {
            flashingcolor.a = 1;
            this.gameObject.GetComponent<SpriteRenderer>().color = flashingcolor;
        }

        // Always following together
        if (!attacking && !dead)
        {
            playerXvelo = targetrb.velocity.x;
            // While not attacking it gains 5 per second on the player.
            targetvelo.x = playerXvelo + 5;
        }

        currentmana += manaregen;
        
        // Clamped at once, so ShootAtPlayer sees at most maxmana.
        if(currentmana >= maxmana)
        {
            currentmana = maxmana;
        }
        
        rb.velocity = Vector2.Lerp(rb.velocity, targetvelo, Time.deltaTime * 3f);

        disttoplayer = this.gameObject.transform.position.x - targetplayer.transform.position.x;

        // The threshold is 6 here; ShootAtPlayer sets attacking, so this fires at most once per
        // enable.
        if (disttoplayer > 6 && !attacking)
        {
            ShootAtPlayer();
        }

        // Health point fill status update
        healthbar.GetComponent<Image>().fillAmount = Mathf.Lerp(healthbar.GetComponent<Image>().fillAmount, currenthitpoint / maxhitpoint, 0.1f);
        manabar.GetComponent<Image>().fillAmount = Mathf.Lerp(manabar.GetComponent<Image>().fillAmount, currentmana / maxmana, 0.1f);

        // Forced defeat with blasted true gives no drops; hit points are zeroed afterwards for the
        // health bar.
        if (targetplayer.GetComponent<PlayerStat>().speedblasted && !dead)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        if (targetplayer.GetComponent<PlayerStat>().bossbattle && !dead)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        // While attacking, more than 10 ahead divides the target by 1.2 each step (12 → 10 →
        // 8.33), 8 or less keeps pace at player speed +0.5, and in between the target is
        // unchanged.
        if (disttoplayer > 10 && attacking && !dead)
        {
            targetvelo.x /= 1.2f;
        }

        else if(disttoplayer <= 8 && attacking && !dead)
        {
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo + 0.5f;
        }
	}

    void ShootAtPlayer()
    {
        if (currenthitpoint > 0 && currentmana < maxmana)
        {
            flashing = false;
            // Needs an AudioSource on this object.
            this.gameObject.GetComponent<AudioSource>().Play();
            dianeanim.SetBool("Attacking", true);

            invulnerable = false;
            attacking = true;

            // Uses the player speed last sampled in FixedUpdate.
            targetvelo.x = playerXvelo + 0.5f;

            GameObject obstaclepool = GameObject.Find("ObstaclePool");
            Enemy3BulletPool poolscript = obstaclepool.GetComponent<Enemy3BulletPool>();

            if (this.gameObject.activeSelf)
            {
                poolscript.spawnenemybullet();
                // Delay example: level 0 waits 0.6–0.9 s, and level 5 divides both bounds by 1.5
                // for 0.4–0.6 s.
                Invoke("ShootAtPlayer", Random.Range(0.6f / (1f + (enemylevel * 0.1f)), 0.9f / (1f + (enemylevel * 0.1f))));
            }
        }

        else if(currenthitpoint > 0 && currentmana >= maxmana)
        {
            // No Invoke is scheduled in this branch, so the shooting loop ends here.
            currentmana = 0;
            manaregen = 0;
            flashing = false;
            targetmark.SetActive(true);
        }
    }

    // Once escapes from main character's scope
    void OnBecameInvisible()
    {
        // Recycling happens only when a dead enemy leaves view.
        if (dead && this.gameObject != null)
        {
            GameObject enemymanager = GameObject.Find("EnemyManager");
            EnemyManagerScript enemymgr = enemymanager.GetComponent<EnemyManagerScript>();

            enemymgr.enemyactive = false;
            enemymgr.beginsummoning();
            this.gameObject.SetActive(false);
        }
    }

    // Receive player's attack, by colliding
    void OnTriggerStay2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Firefield")
        {
            if (!invulnerable && !dead)
            {
                // Applied every physics step of overlap: attack 50 and firetree[8] 2 give 0.375
                // per step.
                currenthitpoint -= (0.006f * playerattackpow) * (0.75f + (charstat.firetree[8] * 0.25f));

                if (!burned)
                {
                    burned = true;
                    InvokeRepeating("burn", 1, 1);
                    burnfire.SetActive(true);
                }

                if (currenthitpoint <= 0 && !dead)
                {
                    defeated(false);
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Offense")
        {
            // If it's not an invulnerable frame and also alive, as the player shoots the bullet, its hitpoint decreases
            if (!invulnerable && !dead)
            {
                // A hit takes the full player attack power before bonuses.
                currenthitpoint -= playerattackpow;

                // Bullet disappears after hitting an enemy
                if (!dead && !invulnerable)
                {
                    obj.gameObject.SetActive(false);
                }

                if (electrocuted)
                {
                    // Uses the flag from an earlier hit; the hit that sets electrocuted gets no
                    // bonus.
                    currenthitpoint -= (playerattackpow * charstat.thundertree[3]) * 0.08f;
                }

                if (charstat.activetree == 1 && charstat.firetree[3] > 0 && !burned && !dead)
                {
                    burned = true;
                    InvokeRepeating("burn", 1, 1);
                    burnfire.SetActive(true);
                }

                if (charstat.activetree == 2 && charstat.icetree[3] > 0)
                {
                    // Enemy3Bullet reads this on enable to reduce its damage.
                    frostbitten = true;
                }

                if (charstat.activetree == 3 && charstat.thundertree[3] > 0)
                {
                    electrocuted = true;
                }

                if (charstat.activetree == 2 && charstat.icetree[8] > 0)
                {
                    int chancecal = Random.Range(0, 100);

                    if (charstat.coldcount >= 50)
                    {
                        chancecal -= 15;
                    }

                    // Chance is icetree[8] × 5 percent, doubled in effect by the -15 roll once
                    // coldcount reaches 50.
                    if (chancecal < charstat.icetree[8] * 5)
                    {
                        currenthitpoint = 0;
                        charstat.coldcount += 1;
                        defeated(false);
                    }
                }
                

                // Skipped when the instant kill already set dead.
                if (currenthitpoint <= 0 && !dead)
                {
                    defeated(false);
                }

                // If getting shot, generates extra coin
                if (charstat.icetree[7] > 0)
                {
                    // Rolled even when this hit defeated the enemy; each coin is a new instance.
                    int chancecal = Random.Range(0, 100);

                    if (chancecal < charstat.icetree[7] * 5)
                    {
                        Vector2 pos = this.gameObject.transform.position;
                        pos.y += 1f;

                        GameObject newone = Instantiate(bonuscoin, pos, Quaternion.identity);
                        newone.transform.position = pos;

                        newone.SetActive(true);
                        newone.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f, 11f), Random.Range(12f, 15f));
                    }
                }
                
            }
        }
    }

    // as the enemy dies, it drops the item
    // Random functions -> selection by random number
    void itemdrop()
    {
        // The exclusive upper bound lets any index of a non-empty array be picked.
        int randomnum = Random.Range(0, drops.Length);

        Vector2 itempos = this.gameObject.transform.position;

        itempos.y += 1f;

        drops[randomnum].transform.position = itempos;

        drops[randomnum].SetActive(true);

        drops[randomnum].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f, 11f), Random.Range(10f, 14f));

        int chancecal = Random.Range(0, 10);

        // 40% chance of a second, different item 1 unit higher; the reroll loop needs two or more
        // drops.
        if (chancecal >= 6 && drops.Length > 1)
        {
            int newrandomnum = Random.Range(0, drops.Length);

            while (newrandomnum == randomnum)
            {
                newrandomnum = Random.Range(0, drops.Length);
            }

            itempos.y += 1f;

            drops[newrandomnum].transform.position = itempos;

            drops[newrandomnum].SetActive(true);

            drops[newrandomnum].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f, 11f), Random.Range(10f, 14f));
        }
    }

    // burn debuff => damage every second, three times
    public void burn()
    {
        burned = true;

        // Attack 50 and firetree[3] 2 give 5 damage per tick.
        currenthitpoint -= playerattackpow * (0.05f * charstat.firetree[3]);

        if(charstat.firetree[6] > 0)
        {
            targetplayer.GetComponent<PlayerStat>().healthdegen = charstat.firetree[6] * (-0.012f);
        }
        
        burncount += 1;

        // After the third tick the burn resets and the player's degeneration returns to its
        // default.
        if (burncount >= 3)
        {
            CancelInvoke("burn");
            burncount = 0;
            burned = false;
            burnfire.SetActive(false);
            targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;
        }

        if (currenthitpoint <= 0 && !dead)
        {
            defeated(false);
            burnfire.SetActive(false);
        }
    }

    public void defeated(bool blasted)
    {
        // Set first so trigger handlers and pending burn ticks stop.
        dead = true;
        burnfire.SetActive(false);
        manabar.SetActive(false);

        targetvelo.x = 0;
        CancelInvoke("burn");
        targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;

        // Blasted defeats give no drops or KO animation.
        if (!blasted)
        {
            itemdrop();
            dianeanim.SetBool("KO", true);
        }

        // The kill count and experience are credited for every defeat.
        targetplayer.GetComponent<PlayerStat>().enemycount += 1;
        targetplayer.GetComponent<PlayerStat>().pickedexp += expval;

        if (charstat.activetree == 3)
        {
            targetplayer.GetComponent<PlayerStat>().currenthealth += charstat.thundertree[6] * 3f;
        }
    }
}
