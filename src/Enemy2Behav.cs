/*
 * Drives a chasing enemy that is placed behind the player each time its object is enabled, trails
 * it with smoothed velocity, and attacks once it has pulled more than 8 units ahead. OnEnable
 * rescales hit points, experience and mana regeneration from the shop level, and FixedUpdate then
 * regenerates mana, eases velocity toward targetvelo and calls ShootAtPlayer. ShootAtPlayer picks
 * a jump attack, which tryagain ends 2 seconds later, or, with full mana, a chain of specialattack
 * calls that throw axes through the ObstaclePool's Enemy2AxePool at 20 mana each. Trigger hits and
 * burn ticks lower hit points, defeated marks death and credits the player, and the dead enemy
 * then deactivates itself and asks EnemyManager to summon again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy2Behav : MonoBehaviour {

    // Start distance from player
    public float startdist;
    /// <summary>
    /// Respawn point: x is the player's x minus startdist, and y is set once per enable to the
    /// floor plus 1, which tryagain reuses.
    /// </summary>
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

    // Attacking frame: shoot only once
    public bool attacking;

    // Health point
    public float maxhitpoint;
    /// <summary>
    /// Reset to maxhitpoint on every enable; at zero or below, defeated is called.
    /// </summary>
    private float currenthitpoint;

    // mana
    private float currentmana;
    private float maxmana;
    /// <summary>
    /// Added on every FixedUpdate call, so mana fill speed depends on the physics step rate.
    /// </summary>
    private float manaregen;

    // Attack pow
    private float playerattackpow;

    // Invincible frame
    public bool invulnerable;

    /// <summary>
    /// Blocks damage, following and repeated defeat, and together with distance or visibility it
    /// decides when the object deactivates.
    /// </summary>
    public bool dead;

    public float jumpforce;

    /// <summary>
    /// Enemy x minus player x: above 8 starts an attack, and below -10 while dead deactivates the
    /// enemy.
    /// </summary>
    private float disttoplayer;

    // floor game object
    private GameObject floor;

    // bonus item prefix
    public GameObject[] drops;

    /// <summary>
    /// Found through the SkillManager tag in Awake; its arrays supply the shop level and the
    /// skill-tree values used in damage and drops.
    /// </summary>
    public PlayerSkill charstat;

    // burn debuff
    private int burncount;
    public float expval;

    public bool frostbitten;
    public bool electrocuted;

    /// <summary>
    /// True while the repeating burn invoke runs, so a second hit or fire contact does not start a
    /// parallel one.
    /// </summary>
    private bool burned;

    public GameObject healthbar;
    public GameObject manabar;

    public GameObject bonuscoin;

    private Animator cedaranim;

    /// <summary>
    /// Read from the shop level in Awake and on every enable; Enemy2Damaging also reads it to scale
    /// contact damage.
    /// </summary>
    public int enemylevel;

    /// <summary>
    /// The values from Awake are kept so each enable scales from the base values and does not
    /// compound earlier scaling.
    /// </summary>
    private float defaultmaxhitpoint;
    private float defaultexpval;

    /// <summary>
    /// True from enable until the first attack; while set, FixedUpdate randomizes sprite alpha
    /// every step.
    /// </summary>
    private bool flashing;

    // Zooming appears
    void Awake()
    {
        // Spawn maintaining rigidbody
        rb = this.gameObject.GetComponent<Rigidbody2D>();
        targetrb = targetplayer.GetComponent<Rigidbody2D>();

        // Initializing health point & attack pow
        if (maxhitpoint < 1)
        {
            // Keeps the health-bar ratio currenthitpoint / maxhitpoint from dividing by zero.
            maxhitpoint = 1;
        }

        // These lookups run once in Awake, so Floor and the SkillManager must already exist when
        // this object wakes.
        floor = GameObject.Find("Floor");
        charstat = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();

        enemylevel = charstat.shopitemlevel[5];

        defaultmaxhitpoint = maxhitpoint;
        defaultexpval = expval;

        cedaranim = this.gameObject.GetComponent<Animator>();
    }

    void OnEnable()
    {
        maxmana = 100;
        currentmana = 0;
        manabar.SetActive(true);
        flashing = true;
        enemylevel = charstat.shopitemlevel[5];

        // Example: level 4 gives 0.15 + 0.06 = 0.21 per step, so mana fills from 0 to 100 in 477
        // steps.
        manaregen = 0.15f + (enemylevel * 0.015f);

        // Example: base 25 at level 3 gives 25 × 1.9 = 47.5, floored to 47.
        maxhitpoint = Mathf.Floor(defaultmaxhitpoint * (1f + (0.30f * enemylevel)));
        // Example: base 10 at level 3 gives 10 × 2.5 = 25 experience.
        expval = defaultexpval * (1f + 0.5f * enemylevel);

        playerX = targetplayer.transform.position.x;

        targetpos.x = playerX - startdist;
        targetpos.y = floor.transform.position.y + 1f;

        this.gameObject.transform.position = targetpos;

        playerXvelo = targetrb.velocity.x;
        // Spawns 7 faster than the player so it closes the startdist gap; FixedUpdate then chases
        // at +8.
        targetvelo.x = playerXvelo + 7;

        rb.velocity = targetvelo;
        attacking = false;
        // Set after maxhitpoint is rescaled so the enemy starts at full health.
        currenthitpoint = maxhitpoint;

        // Player attack power is sampled only here, so later changes to it apply from the next
        // enable.
        playerattackpow = targetplayer.GetComponent<PlayerStat>().attackpower;
        // Hits are ignored until the first ShootAtPlayer call clears this.
        invulnerable = true;

        dead = false;
        burncount = 0;
        frostbitten = false;
        electrocuted = false;
        burned = false;

        // Clears visuals left by a previous life, since the object is reused by deactivation and
        // re-enabling.
        burnfire.SetActive(false);
        cedaranim.SetBool("Attacking", false);
        cedaranim.SetBool("KO", false);
    }

    // Effects of attacking, and playing is executed through these processes
    void FixedUpdate()
    {
        // Flashing while not yet attacking
        Color flashingcolor = this.gameObject.GetComponent<SpriteRenderer>().color;

        // Alpha is redrawn from 0.1–0.9 each step, making the sprite flicker until it attacks.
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
            // Chases at the player's speed plus 8 so it gains ground; the jump attack's backward
            // target stays until tryagain.
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo + 8;
        }

        // Mana can pass maxmana here; it is clamped at the end of the step, after ShootAtPlayer
        // has checked it.
        currentmana += manaregen;

        // targetvelo.y stays 0, so this also damps vertical speed; with a 0.02 s step the blend
        // factor is 0.06 per step.
        rb.velocity = Vector2.Lerp(rb.velocity, targetvelo, Time.deltaTime * 3f);

        disttoplayer = this.gameObject.transform.position.x - targetplayer.transform.position.x;

        // Only one attack starts at a time because ShootAtPlayer sets attacking.
        if (disttoplayer > 8 && !attacking)
        {
            ShootAtPlayer();
        }

        // Health point fill status update
        healthbar.GetComponent<Image>().fillAmount = Mathf.Lerp(healthbar.GetComponent<Image>().fillAmount, currenthitpoint / maxhitpoint, 0.1f);
        // Both bars move 10% of the way toward their target ratio each step instead of jumping.
        manabar.GetComponent<Image>().fillAmount = Mathf.Lerp(manabar.GetComponent<Image>().fillAmount, currentmana / maxmana, 0.1f);

        // Forced defeat with blasted true gives no drops or KO animation; hit points are zeroed
        // afterwards for the health bar.
        if (targetplayer.GetComponent<PlayerStat>().speedblasted && !dead)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        if(targetplayer.GetComponent<PlayerStat>().bossbattle && !dead)
        {
            defeated(true);
            currenthitpoint = 0;
        }

        // It has been dead
        if (disttoplayer < -10 && dead)
        {
            // Dead and more than 10 units behind the player; OnBecameInvisible does the same when
            // the enemy leaves view.
            GameObject enemymanager = GameObject.Find("EnemyManager");
            EnemyManagerScript enemymgr = enemymanager.GetComponent<EnemyManagerScript>();

            enemymgr.enemyactive = false;
            enemymgr.beginsummoning();
            // Deactivating lets OnEnable reset all state when the manager enables it again.
            this.gameObject.SetActive(false);
        }

        // Clamping here keeps the mana bar ratio at or below 1.
        if (currentmana > maxmana)
        {
            currentmana = maxmana;
        }
    }

    /// <summary>
    /// Chooses the attack by mana: below max a jump, at max a chain of axe throws.
    /// </summary>
    void ShootAtPlayer()
    {
        if (currenthitpoint > 0 && currentmana < maxmana)
        {
            invulnerable = false;
            attacking = true;
            flashing = false;

            // The target is set backward so the smoothed velocity falls behind the player after
            // the jump, while the jump itself is applied instantly.
            targetvelo.x = -7;
            rb.velocity = new Vector2(-7, jumpforce * Random.Range(0.85f, 1.1f));

            // tryagain runs 2 seconds later and puts the enemy back behind the player to chase
            // again.
            Invoke("tryagain", 2f);
            cedaranim.SetBool("Attacking", true);
        }

        else if(currenthitpoint > 0 && currentmana >= maxmana)
        {
            invulnerable = false;
            attacking = true;
            flashing = false;

            // Stop it's movement
            playerXvelo = targetrb.velocity.x;

            // Matching the player's speed holds the enemy in place relative to the player while it
            // throws; if the player has no health left it moves on at 8.
            if (targetplayer.GetComponent<PlayerStat>().currenthealth > 0)
            {
                targetvelo.x = playerXvelo;
            }

            else
            {
                targetvelo.x = 8;
            }

            specialattack();
        }
    }

    void specialattack()
    {
        // Each axe costs 20 mana; once below 20 it calls ShootAtPlayer, which now sees mana below
        // max and performs a jump attack.
        if (currentmana >= 20 && !dead)
        {
            currentmana -= 20;

            GameObject obstaclepool = GameObject.Find("ObstaclePool");
            Enemy2AxePool poolscript = obstaclepool.GetComponent<Enemy2AxePool>();

            if (this.gameObject.activeSelf)
            {
                poolscript.spawnenemyaxe();
                // Delay example: level 0 waits 0.7–1.0 s, and level 5 divides both bounds by 1.5
                // for 0.467–0.667 s.
                Invoke("specialattack", Random.Range(0.7f / (1f + (enemylevel * 0.1f)), 1.0f / (1f + (enemylevel * 0.1f))));
            }
        }

        else
        {
            ShootAtPlayer();
        }
    }

    // Called 2 sec after a jump attack
    void tryagain()
    {
        // Skipped once hit points are gone, so a defeated enemy is not teleported back.
        if (currenthitpoint > 0)
        {
            playerX = targetplayer.transform.position.x;

            // Teleports back startdist behind the player, keeping the y from the last enable.
            targetpos.x = playerX - startdist;

            this.gameObject.transform.position = targetpos;

            playerXvelo = targetrb.velocity.x;

            targetvelo.x = playerXvelo + 8.5f;

            // Lets FixedUpdate resume the chase and start a new attack once it is 8 units ahead
            // again.
            attacking = false;
            cedaranim.SetBool("Attacking", false);
        }
    }

    // Once escapes from main character's scope
    void OnBecameInvisible()
    {
        // Only a dead enemy leaving view is recycled; a living one may leave view without effect.
        if (dead)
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
        // Applied on every physics step of overlap. Example: attack power 50 and firetree[8] 2
        // give 0.3 × 1.25 = 0.375 per step.
        if (obj.gameObject.tag == "Firefield")
        {
            if (!invulnerable && !dead)
            {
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
            // If it's not an invulnerable frame and also alive, as the player shoots the ball, its hitpoint decreases
            if (!invulnerable && !dead)
            {
                // A hit takes the full player attack power, then bonuses below may add more.
                currenthitpoint -= playerattackpow;

                // Bullet disappears after hitting an enemy
                if(!dead && !invulnerable)
                {
                    // Deactivates the projectile so one shot counts only once.
                    obj.gameObject.SetActive(false);
                }

                if (electrocuted)
                {
                    // Bonus from an earlier hit's electrocuted flag: attack 50 and thundertree[3]
                    // 2 add 8; the hit that sets the flag gets no bonus.
                    currenthitpoint -= (playerattackpow * charstat.thundertree[3]) * 0.08f;
                }

                // Starts burn ticks only when no burn is running.
                if (charstat.activetree == 1 && charstat.firetree[3] > 0 && !burned && !dead)
                {
                    burned = true;
                    InvokeRepeating("burn", 1, 1);
                    burnfire.SetActive(true);
                }

                if (charstat.activetree == 2 && charstat.icetree[3] > 0)
                {
                    // Enemy2Damaging reads this to reduce contact damage to the player.
                    frostbitten = true;
                }

                if (charstat.activetree == 3 && charstat.thundertree[3] > 0)
                {
                    electrocuted = true;
                }

                // Instant-kill chance of icetree[8] × 5 percent; at coldcount 50 or more the roll
                // drops by 15, so icetree[8] 3 goes from 15% to 30%.
                if (charstat.activetree == 2 && charstat.icetree[8] > 0)
                {
                    int chancecal = Random.Range(0, 100);

                    if (charstat.coldcount >= 50)
                    {
                        chancecal -= 15;
                    }

                    if (chancecal < charstat.icetree[8] * 5)
                    {
                        currenthitpoint = 0;
                        charstat.coldcount += 1;
                        // dead is now true, so the ordinary hit-point check below does not call
                        // defeated again.
                        defeated(false);
                    }
                }


                if (currenthitpoint <= 0 && !dead)
                {
                    defeated(false);
                }

                // If getting shot, generates extra coin
                if (charstat.icetree[7] > 0)
                {
                    // Coin chance is icetree[7] × 5 percent, and it is rolled even when this hit
                    // defeated the enemy.
                    int chancecal = Random.Range(0, 100);

                    if (chancecal < charstat.icetree[7] * 5)
                    {
                        Vector2 pos = this.gameObject.transform.position;
                        pos.y += 1f;

                        // A new coin is instantiated each time rather than taken from a pool.
                        GameObject newone = Instantiate(bonuscoin, pos, Quaternion.identity);
                        newone.transform.position = pos;

                        newone.SetActive(true);
                        newone.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f, 11f), Random.Range(12f, 15f));
                    }
                }
                
            }
        }
    }

    void itemdrop()
    {
        // The upper bound is exclusive, so any index of a non-empty drops array can be picked.
        int randomnum = Random.Range(0, drops.Length);

        Vector2 itempos = this.gameObject.transform.position;

        itempos.y += 1f;

        drops[randomnum].transform.position = itempos;

        drops[randomnum].SetActive(true);

        drops[randomnum].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f, 11f), Random.Range(10f, 14f));

        // Values 6–9 of 0–9 give a 40% chance of a second, different item placed 1 unit higher;
        // the reroll loop needs two or more drops.
        int chancecal = Random.Range(0, 10);

        if(chancecal >= 6 && drops.Length > 1)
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

        // Per tick: attack 50 and firetree[3] 2 give 5 damage.
        currenthitpoint -= playerattackpow * (0.05f * charstat.firetree[3]);

        if(charstat.firetree[6] > 0)
        {
            // While burning, the player's health degeneration becomes firetree[6] × -0.012, for
            // example -0.024 at level 2; it is restored after the third tick or on defeat.
            targetplayer.GetComponent<PlayerStat>().healthdegen = charstat.firetree[6] * (-0.012f);
        }
        
        burncount += 1;

        // Three ticks one second apart, then the burn state resets so a later hit can start a new
        // burn.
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
        // dead is set first so trigger handlers and pending burn ticks stop dealing damage or
        // calling this again.
        dead = true;
        burnfire.SetActive(false);
        manabar.SetActive(false);

        targetvelo.x = 0;
        // Cancels pending axe throws and burn ticks so none fire after death.
        CancelInvoke("specialattack");
        CancelInvoke("burn");
        targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;

        // Blasted defeats give no drops and no KO animation.
        if (!blasted)
        {
            itemdrop();
            cedaranim.SetBool("KO", true);
        }

        // The kill count and experience are credited for every defeat, blasted or not.
        targetplayer.GetComponent<PlayerStat>().enemycount += 1;
        targetplayer.GetComponent<PlayerStat>().pickedexp += expval;

        if (charstat.activetree == 3)
        {
            // With the thunder tree active the player heals 3 per thundertree[6] level.
            targetplayer.GetComponent<PlayerStat>().currenthealth += charstat.thundertree[6] * 3f;
        }
    }
}
