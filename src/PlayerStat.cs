/*
 * Runs the player's stats for one run, from setup to the result screen. Start resets the base
 * values, then assignstats reads the skill manager's tree, character and shop levels and the
 * achievement bonuses to raise or lower them, and snapshots speed and drain. FixedUpdate drains
 * health and refills mana, while Update drives sprite fading, the HUD and the end-of-level check.
 * Damage, shields and speed blasts share the invulnerable, flashing and speedblasted flags, timed
 * with Invoke and CancelInvoke. endrun writes rewards and achievements back to the skill manager
 * and then loads the result scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStat : MonoBehaviour
{
    public float maxhealth;
    public float currenthealth;
    public float maxmana;
    public float currentmana;
    /// <summary>
    /// Health lost on every physics step while health is above zero. Any level, tree and
    /// achievement changes are added in assignstats.
    /// </summary>
    public float healthdegen;
    /// <summary>
    /// Mana added on every physics step. Because FixedUpdate checks before adding, mana can end up
    /// one step's worth above maxmana.
    /// </summary>
    public float manaregen;
    /// <summary>
    /// Set here from the tree bonuses. The mana charge itself is applied elsewhere.
    /// </summary>
    public float attackcost;
    public float projspeedmult;
    public float flightspeedmult;

    public float attackpower;
    /// <summary>
    /// Fraction of incoming damage that is blocked: getdamaged multiplies by (1 - defensepower). At
    /// 0.15 a hit of 20 costs 17, and a negative value from the thunder tree makes hits hurt more.
    /// </summary>
    public float defensepower;
    
    /// <summary>
    /// Raw coin and exp for this run. They are multiplied by coinmult and expmult only in endrun.
    /// </summary>
    public float pickedcoin;
    public float pickedexp;
    public float coinmult;
    public float expmult;
    /// <summary>
    /// Indexed by the skill manager's selectedlevel. The chosen entry becomes thisleveldistance,
    /// the x position that ends the level.
    /// </summary>
    public float[] leveldistance;
    public float thisleveldistance;
    /// <summary>
    /// One entry per level, indexed by selectedlevel. endrun turns them all off and turns on index
    /// 6 after a win.
    /// </summary>
    public GameObject[] musicplayer;
    public GameObject shield;
    public ParticleSystem rodaura;
    public ParticleSystem snow;
    /// <summary>
    /// Copied to the skill manager in endrun.
    /// </summary>
    public int enemycount;
    public GameObject damageflash;
    public Text exptext;
    public Text cointext;

    GameObject healthbar, manabar;

    /// <summary>
    /// flightspeedmult as it stood after the tree bonuses. speedblast scales this value, not the
    /// current one, so repeated blasts don't stack.
    /// </summary>
    float defaultspeed;
    /// <summary>
    /// Snapshots taken after the tree bonuses are applied. defaultdegen is zeroed when the level
    /// ends or the boss battle starts, so an enemy's burn or defeat after that brings no drain back.
    /// </summary>
    public float defaultdegen, defaultmanaregen;

    public bool invulnerable, speedblasted;
    /// <summary>
    /// critical remembers which side of the 25% health line was last handled, so criticalhealth
    /// runs only when the line is crossed and not on every frame.
    /// </summary>
    bool flashing, levelended, critical;

 
    GameObject achievementmanager;
    PlayerAchievement achievement;

    public bool bossbattle, icicle;

    /// <summary>
    /// Damage taken on level 2 before secret achievement 7 is unlocked. endrun grants that
    /// achievement on a win once this reaches 150.
    /// </summary>
    float achdamage;

    public AudioSource coinpick, powerpick, takedamage, shoot;

    private void Start()
    {
        // Must run before assignstats, because assignstats adds to and multiplies these base
        // values. Its reset of rodaura's particle limit also needs rodaura to be assigned.
        assignbasicstats();
        enemycount = 0;
        achievementmanager = GameObject.FindGameObjectWithTag("AchievementManager");
        // assignstats reads achievement bonuses, so this lookup has to happen before it.
        achievement = achievementmanager.GetComponent<PlayerAchievement>();
        healthbar = GameObject.Find("LifeBar");
        manabar = GameObject.Find("ManaBar");
        // Provisional fill with the base maxima. assignstats fills them again for trees 1 to 3,
        // but with any other tree these base values stay.
        currenthealth = maxhealth;
        currentmana = maxmana;
        flashing = false;
        assignstats();
    }

    void FixedUpdate()
    {
        if (currenthealth > 0)
        {
            currenthealth -= healthdegen;
        }

        if (currentmana <= maxmana)
        {
            currentmana += manaregen;
        }
    }

    private void Update()
    {
        Color tempcolor = gameObject.GetComponent<SpriteRenderer>().color;

        // While flashing and alive, the sprite alpha gets a new random value between 0.1 and 0.9
        // every frame. Otherwise it is held at fully opaque.
        if (flashing && currenthealth > 0)
        {
            tempcolor.a = Random.Range(0.1f, 0.9f);
            gameObject.GetComponent<SpriteRenderer>().color = tempcolor;
        } else
        {
            tempcolor.a = 1;
            gameObject.GetComponent<SpriteRenderer>().color = tempcolor;
        }

        exptext.text = pickedexp.ToString();
        cointext.text = pickedcoin.ToString();
        

        Vector3 temppos = gameObject.transform.position;

        // The levelended flag makes this fire only once. Level 5 takes the next branch, so
        // reaching the distance there starts the boss phase instead of ending the run.
        if (temppos.x >= thisleveldistance && !levelended && GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>().selectedlevel != 5)
        {
            levelended = true;
            healthdegen = 0;
            // Zeroing both keeps drain from resuming through defaultdegen after the level is over.
            defaultdegen = 0;
            endrun(true);
        }
        else if (gameObject.transform.position.x >= thisleveldistance && !levelended && GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>().selectedlevel == 5)
        {
            levelended = true;
            healthdegen = 0;
            defaultdegen = 0;
            // For the boss phase the player is made invulnerable and speed is reset to 1. The
            // pending normalspeed call is cancelled, so a speed blast in progress is never
            // restored or followed by a grace period.
            invulnerable = true;
            bossbattle = true;
            GameObject.Find("Main Camera").GetComponent<CameraFollow>().rotatecamera();
            flightspeedmult = 1;
            CancelInvoke("normalspeed");
        }

        // Example: with maxhealth 120 and currenthealth 29, the ratio is about 0.24, so the aura
        // is cut to 30 particles. Healing back to 30 or more (0.25) raises it to 300 again.
        if (((currenthealth/maxhealth) < 0.25f) && !critical)
        {
            critical = true;
            criticalhealth(true);
        } else if ((currenthealth/maxhealth) >= 0.25f && critical)
        {
            critical = false;
            criticalhealth(false);
        }

        // Each frame moves the bar a share deltaTime*5 of the remaining gap toward the true ratio,
        // so it eases toward the value instead of jumping. At 60 fps that is about 8% of the gap
        // per frame.
        healthbar.GetComponent<Image>().fillAmount = Mathf.Lerp(healthbar.GetComponent<Image>().fillAmount, currenthealth / maxhealth, Time.deltaTime * 5);
        manabar.GetComponent<Image>().fillAmount = Mathf.Lerp(manabar.GetComponent<Image>().fillAmount, currentmana / maxmana, Time.deltaTime * 5);
    }

    /// <summary>
    /// Changes only the aura's particle cap: 30 when health is low, 300 otherwise. assignbasicstats
    /// sets the same 300 at start.
    /// </summary>
    private void criticalhealth(bool reallycritical)
    {
        var main = rodaura.main;

        if (reallycritical)
        {
            
            main.maxParticles = 30;
            
        } else
        {
            main.maxParticles = 300;
        }
    }

    /// <summary>
    /// Sets the fixed starting values that every tree builds on, and clears the run flags and the
    /// damage tally.
    /// </summary>
    void assignbasicstats()
    {
        bossbattle = false;
        maxhealth = 100f;
        maxmana = 100f;
        healthdegen = 0.055f;
        manaregen = 0.016f;
        attackcost = 18f;
        projspeedmult = 3f;

        attackpower = 5;
        defensepower = 0;

        flightspeedmult = 1f;

        pickedexp = 0;
        pickedcoin = 0;
        expmult = 1;
        coinmult = 1;

        invulnerable = false;
        speedblasted = false;
        levelended = false;

        var main = rodaura.main;
        main.maxParticles = 300;
        achdamage = 0;
    }

    void assignstats()
    {
        GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();

        // selectedlevel is used directly as an index into musicplayer and leveldistance, so both
        // arrays need an entry for every level that can be chosen.
        musicplayer[playerskill.selectedlevel].SetActive(true);

        thisleveldistance = leveldistance[playerskill.selectedlevel];

        // Higher levels pay more. At level 3, coinmult becomes 1 + 0.6 = 1.6 and expmult becomes 1
        // + 0.45 = 1.45, before the shop and achievement bonuses.
        coinmult += playerskill.selectedlevel * 0.2f;
        expmult += playerskill.selectedlevel * 0.15f;

        var main = rodaura.main;

        switch (playerskill.activetree)
        {
            // fire tree = attackpower + damageboosts
            // ice tree = defensepower + health degens
            // thunder tree = flight speed + more attackpower

            case 1:
                maxhealth += playerskill.charlevel[0] * 5 + playerskill.shopitemlevel[0] * 5 + achievement.bonushealth;
                maxmana += (playerskill.charlevel[1] + playerskill.charlevel[2]) * 2 + playerskill.shopitemlevel[1] * 6 + achievement.bonusmana;
                manaregen *= 1 + achievement.bonusmanaregen;
                // 7% cheaper attacks per firetree[1] point. With 2 points, 18 becomes 18 - 2.52 =
                // 15.48. Any point in firetree[8] then multiplies that by 2.5, giving 38.7.
                attackcost += attackcost * (-0.07f * playerskill.firetree[1]);
                if (playerskill.firetree[8] > 0)
                {
                    attackcost *= 2.5f;
                }
                attackpower += playerskill.charlevel[0] * 0.2f;
                // The flat character-level bonus is added first and then scaled. With charlevel[0]
                // = 10 and 3 points across firetree[0] and [4], 5 becomes 7 and then 7 × 1.24 =
                // 8.68.
                attackpower += attackpower * (0.08f * (playerskill.firetree[0] + playerskill.firetree[4]));
                projspeedmult += projspeedmult * (-0.04f * playerskill.firetree[4]);
                // Each firetree[0] point adds 6% drain, and each firetree[2] point takes 20% off
                // that extra. With 5 and 0 points, 0.055 becomes 0.0715.
                healthdegen += healthdegen * (0.06f * playerskill.firetree[0]) * (1 - (playerskill.firetree[2] * 0.2f));
                healthdegen *= 1 - achievement.bonushealthdegen;
                healthdegen *= 1 - achievement.bonushealthdegenfire;

                coinmult += playerskill.shopitemlevel[4] * 0.2f + achievement.bonuscoinmult;
                coinmult *= 1 + (playerskill.firetree[5] * 0.1f);
                currenthealth = maxhealth;
                currentmana = maxmana;
                expmult += achievement.bonusexpmult;

                if (achievement.secretach[7])
                {
                    defensepower += 0.15f;
                }

                main.startColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
                break;

            case 2:
                maxhealth += playerskill.charlevel[1] * 10 + playerskill.shopitemlevel[0] * 5 + achievement.bonushealth;
                maxmana += (playerskill.charlevel[0] + playerskill.charlevel[2]) * 1 + playerskill.shopitemlevel[1] * 6 + achievement.bonusmana;
                manaregen *= 1 + achievement.bonusmanaregen;

                // Ice starts 1.5 attack power lower and gains 0.25 for each charlevel[1]. The
                // achievement bonus then scales the total.
                attackpower += playerskill.charlevel[1] * 0.25f - 1.5f;
                attackpower *= 1 + achievement.bonusattackpowerice;

                healthdegen += healthdegen * (-0.08f * playerskill.icetree[0]);
                healthdegen *= 1 - achievement.bonushealthdegen;

                defensepower += 0.05f * (playerskill.icetree[1] + playerskill.icetree[6]);

                // Each icetree[0] point slows flight by 5%, and each icetree[2] point takes 20%
                // off that slowdown, the same pattern used for fire drain.
                flightspeedmult += flightspeedmult * (-0.05f * playerskill.icetree[0] * (1 - (playerskill.icetree[2] * 0.2f)));

                currenthealth = maxhealth;
                currentmana = maxmana;
                coinmult += playerskill.shopitemlevel[4] * 0.2f + achievement.bonuscoinmult;
                expmult += achievement.bonusexpmult;


                if (achievement.secretach[7])
                {
                    defensepower += 0.15f;
                }

                main.startColor = new Color(0.33f, 0.6f, 1f, 1f);
                break;

            case 3:
                maxhealth += playerskill.charlevel[2] * 7 + playerskill.shopitemlevel[0] * 5 + achievement.bonushealth;
                maxmana += (playerskill.charlevel[1] + playerskill.charlevel[0]) * 3 + playerskill.shopitemlevel[1] * 6 + achievement.bonusmana;
                attackpower += playerskill.charlevel[2] * 0.35f - 1f;
                projspeedmult += projspeedmult * (0.4f * playerskill.thundertree[0]);
                flightspeedmult += flightspeedmult * (0.07f * playerskill.thundertree[1]);
                healthdegen *= 1 - achievement.bonushealthdegen;

                manaregen += manaregen * (1f * playerskill.thundertree[5]);
                manaregen *= 1 + achievement.bonusmanaregen;
                // Adds 36 mana per thundertree[4] point after the achievement mana bonus. That is
                // why currentmana is filled again below.
                maxmana += 36 * playerskill.thundertree[4];
                currentmana = maxmana;
                // Thunder lowers defense: with thundertree[0] = 3 and thundertree[2] = 1, it drops
                // by 0.08 × 3 × 0.8 = 0.192, so hits deal about 119% of their damage.
                defensepower -= 0.08f * playerskill.thundertree[0] * (1 - 0.2f * playerskill.thundertree[2]);
                defensepower += achievement.bonusdefensepowerthunder;
                currenthealth = maxhealth;
                currentmana = maxmana;

                if (achievement.secretach[7])
                {
                    defensepower += 0.15f;
                }
                coinmult += playerskill.shopitemlevel[4] * 0.2f + achievement.bonuscoinmult;
                expmult += achievement.bonusexpmult;

                main.startColor = new Color(1.0f, 1f, 0.0f, 1.0f);
                break;
            default:
                break;
        }

        // These snapshots are taken after all tree bonuses. speedblast and normalspeed read
        // defaultspeed back.
        defaultspeed = flightspeedmult;

        defaultdegen = healthdegen;
        defaultmanaregen = manaregen;

        // Snow emission is switched off on every level except 5.
        if (playerskill.selectedlevel != 5)
        {
            var emi = snow.emission;
            emi.rateOverTime = 0;
        }
        
    }

    /// <summary>
    /// Closes the run for a win or a loss. Setting invulnerable stops further damage during the
    /// 3-second wait before the result scene loads.
    /// </summary>
    public void endrun(bool win)
    {
        if (shield.activeSelf)
        {
            shield.SetActive(false);
        }

        GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();

        invulnerable = true;

        // newlycleared is set only the first time a level is won, so a replay of a cleared level
        // doesn't mark it again.
        if (win && !playerskill.levelcleared[playerskill.selectedlevel])
        {
            playerskill.newlycleared[playerskill.selectedlevel] = true;
        }

        if (win)
        {
            for (int i = 0; i < musicplayer.Length; i++)
            {
                musicplayer[i].SetActive(false);
            }
            musicplayer[6].SetActive(true);
            // A win raises both multipliers by 25% on top of their run values. For example, 1.45
            // becomes 1.8125.
            expmult *= 1.25f;
            coinmult *= 1.25f;

            if (playerskill.selectedlevel == 3)
            {
                playerskill.level3clear += 1;

                // Unlocked on the third win of level 3, counted by level3clear.
                if (playerskill.level3clear >= 3 && !achievement.secretach[3])
                {
                    achievement.secretach[3] = true;
                    achievement.secretachnewly[3] = true;
                }
            }

            // Winning with at most 5% health grants 25 bonus health. assignstats adds this bonus
            // to maxhealth in later runs.
            if (currenthealth / maxhealth <= 0.05f && !achievement.secretach[4])
            {
                achievement.secretach[4] = true;
                achievement.secretachnewly[4] = true;
                achievement.bonushealth += 25;
            }

            if (playerskill.selectedlevel == 5 && playerskill.activetree == 2)
            {
                if (currenthealth / maxhealth <= 0.1f && !achievement.secretach[5])
                {
                    achievement.secretach[5] = true;
                    achievement.secretachnewly[5] = true;
                    achievement.bonusattackpowerice += 0.5f;
                }
            }

            // achdamage grows only on level 2 (see getdamaged). This check runs on every win and
            // sets the flags again even if the achievement is already held.
            if (achdamage >= 150)
            {
                achievement.secretach[7] = true;
                achievement.secretachnewly[7] = true;
            }
        } else
        {
            var emission = rodaura.emission;
            emission.rateOverTime = 0;
            achievement.stagefail[playerskill.selectedlevel] ++;
        }

        // Distance travelled is added as exp before the multiplier. Example: 40 picked exp at x =
        // 512.7 gives 552, and with expmult 1.8125 that is floor(1000.5) = 1000.
        pickedexp += Mathf.Floor(gameObject.transform.position.x);

        playerskill.pickedexp = Mathf.Floor(pickedexp * expmult);
        playerskill.pickedcoin = Mathf.Floor(pickedcoin * coinmult);

        playerskill.ownedcoin += playerskill.pickedcoin;
        // The multipliers are stored as whole percentages over 1. A coinmult of 1.8125 is stored
        // as 81.
        playerskill.coinmult = Mathf.Floor((coinmult - 1) * 100);
        playerskill.expmult = Mathf.Floor((expmult - 1) * 100);



        playerskill.earnedcoin += playerskill.pickedcoin;
        playerskill.earnedexp += playerskill.pickedexp;
        playerskill.enemycount = enemycount;
        playerskill.distance = Mathf.Floor(gameObject.transform.position.x);

        // The run's exp goes to the active tree's slot: tree 1 to index 0, 2 to index 1 and 3 to
        // index 2. Any other tree adds it nowhere before calculateexp runs.
        switch (playerskill.activetree)
        {
            case 1:
                playerskill.explevel[0] += playerskill.pickedexp;
                break;
            case 2:
                playerskill.explevel[1] += playerskill.pickedexp;
                break;
            case 3:
                playerskill.explevel[2] += playerskill.pickedexp;
                break;
            default:
                break;
        }

        playerskill.calculateexp();

        // Delays the scene change by 3 seconds so the win music or the fade of the aura can play.
        Invoke("gotoresult", 3f);
    }

    void gotoresult()
    {
        // Loads the scene at build index 4 in the build list.
        SceneManager.LoadScene(4);
    }

    /// <summary>
    /// Ice-tree shield given after a hit. Pending timers are cancelled first, so the new shield's
    /// timer replaces any earlier grace period. It lasts 3 + icetree[4] - 1 seconds: 1 point gives
    /// 3 s, 2 points give 4 s.
    /// </summary>
    public void immunity()
    {
        flashing = false;
        CancelInvoke("immunityending");
        CancelInvoke("immunityend");
        invulnerable = true;
        shield.SetActive(true);
        GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();
        Invoke("immunityending", 3f + (playerskill.icetree[4] - 1));
    }

    /// <summary>
    /// Shield from a pickup. It lasts 3.5 s plus 10% for each shopitemlevel[2]; at level 2 that is
    /// 4.2 s. The same ending chain as immunity follows.
    /// </summary>
    public void shieldup()
    {
        flashing = false;
        powerpick.Play();
        CancelInvoke("immunityending");
        CancelInvoke("immunityend");
        invulnerable = true;
        shield.SetActive(true);
        GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();
        Invoke("immunityending", 3.5f * ((playerskill.shopitemlevel[2] * 0.1f) + 1));
    }

    /// <summary>
    /// First step of leaving protection: the shield goes off, then 2.5 s of flashing pass before
    /// immunityend clears invulnerable. During a speed blast it skips this, so invulnerability
    /// lasts until normalspeed starts the flashing instead.
    /// </summary>
    void immunityending()
    {
        shield.SetActive(false);

        if (!speedblasted)
        {
            flashing = true;
            Invoke("immunityend", 2.5f);
        }
    }

    /// <summary>
    /// Called from normalspeed. It starts the flashing grace period only if no shield is up, so an
    /// active shield keeps its own timer.
    /// </summary>
    void immunityending2()
    {
        if (!shield.activeSelf)
        {
            flashing = true;
            Invoke("immunityend", 2.5f);
        }
    }

    void immunityend()
    {
        invulnerable = false;
        flashing = false;
    }

    /// <summary>
    /// Ignored during the boss battle. Cancelling immunityend keeps an earlier grace period from
    /// making the player vulnerable in the middle of the blast.
    /// </summary>
    public void speedblast()
    {
        if (!bossbattle)
        {
            powerpick.Play();
            flashing = false;
            GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();
            CancelInvoke("immunityending2");
            CancelInvoke("immunityend");
            CancelInvoke("normalspeed");

            Vector2 velocity = gameObject.GetComponent<Rigidbody2D>().velocity;
            // Velocity is doubled only when no blast is active, so chaining pickups doesn't keep
            // doubling it. Speed is always 4 × defaultspeed for the same reason.
            if (!speedblasted)
            {
                velocity.x = velocity.x * 2;
                speedblasted = true;
            }

            gameObject.GetComponent<Rigidbody2D>().velocity = velocity;
            flightspeedmult = 4 * defaultspeed;
            invulnerable = true;
            // Lasts 2.5 s plus 10% for each shopitemlevel[3]; at level 3 that is 3.25 s.
            Invoke("normalspeed", 2.5f * (1f + (playerskill.shopitemlevel[3] * 0.1f)));
        }
        
    }

    void normalspeed()
    {
        Vector2 velocity = gameObject.GetComponent<Rigidbody2D>().velocity;
        if (speedblasted)
        {
            speedblasted = false;
        }

        gameObject.GetComponent<Rigidbody2D>().velocity = velocity;
        // Restores the speed snapshot from assignstats and then hands over to the flashing grace
        // period.
        flightspeedmult = defaultspeed;
        immunityending2();
    }

    /// <summary>
    /// Does nothing while invulnerable, so hits during a shield, a blast, the flashing grace period
    /// or after endrun are ignored.
    /// </summary>
    public void getdamaged(float attackpow)
    {
        if (!invulnerable)
        {
            var knockback = gameObject.GetComponent<Rigidbody2D>().velocity;
            takedamage.Play();
            // The knockback only slows horizontal speed. For example, 8 becomes 5.
            knockback.x = knockback.x / 1.6f;
            gameObject.GetComponent<Rigidbody2D>().velocity = knockback;

            invulnerable = true;
            damageflash.SetActive(true);

            // Called directly, so the hit starts a 2.5-second flashing window right away. immunity
            // below may replace it with a shield.
            immunityending();

            currenthealth -= attackpow * (1 - defensepower);

            GameObject playerskillmanager = GameObject.FindGameObjectWithTag("SkillManager");
            PlayerSkill playerskill = playerskillmanager.GetComponent<PlayerSkill>();
            if (playerskill.firetree[7] > 0)
            {
                // Each firetree[7] point gives 100 raw exp per hit taken. It is multiplied by
                // expmult only in endrun.
                pickedexp += playerskill.firetree[7] * 100;
            }

            if (playerskill.activetree == 2)
            {
                if (playerskill.icetree[4] > 0)
                {
                    immunity();
                }
            }

            if (playerskill.selectedlevel == 2 && !achievement.secretach[7])
            {
                achdamage += attackpow;
            }

        }
        
    }
}
