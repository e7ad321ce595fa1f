using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enemy placed startdist behind the player. It flickers and cannot be hurt while closing in. Once
/// it is more than 8 units ahead it attacks once, slowing the player through PlayerControl.penalty,
/// and can then take damage.
/// </summary>
public class Enemy5Behav : MonoBehaviour
{ //enemy spawned from the shrine
 public float startdist; //starting distance horizontally from player
 private Vector2 targetpos;
 private float playerX;
 private float playerXvelo;

 public GameObject targetplayer;
 public GameObject burnfire; //burning effect
 private Rigidbody2D rb;
 private Rigidbody2D targetrb;
 private Vector2 targetvelo;
 public float maxhitpoint;
 private float currenthitpoint;
 private float playerattackpow; //player's attackpow
 private bool invulnerable;
 private bool dead;
 private float disttoplayer;
 private bool attacking;
 private GameObject floor;
 public GameObject[] drops; //potential items that this enemy drops in addition to a coin
 public PlayerSkill charstat;
 private int burncount;
 public float expval;
 public bool frostbitten;
 public bool electrocuted;
 public bool burned;
 public GameObject healthbar; //enemy health bar
 public GameObject bonuscoin; //cold vortext drops coin if killed by ice skill
 private Animator maryanim;

 private bool flashing;

 public int enemylevel;
 private float defaultmaxhitpoint;
 private float defaultexpval;

    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        targetrb = targetplayer.GetComponent<Rigidbody2D>();

        if(maxhitpoint<1) maxhitpoint=1; //makes sure that max hitpoint is not 0 or less causing division by 0
        floor = GameObject.Find("Floor");
        charstat = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
        enemylevel = charstat.shopitemlevel[5];

        // Base values are kept once so that each OnEnable scales from them and repeated respawns
        // don't compound the level bonus.
        defaultmaxhitpoint = maxhitpoint;
        defaultexpval = expval;

        maryanim = gameObject.GetComponent<Animator>();
    }

    void OnEnable()
    {
        flashing=true;

        enemylevel = charstat.shopitemlevel[5];
        // Example: base 100 hp at level 2 gives floor(100*1.6)=160 hp, and a base of 10 exp gives
        // 10*2=20.
        maxhitpoint = Mathf.Floor(defaultmaxhitpoint*(1+0.3f*enemylevel));
        expval = defaultexpval*(1+0.5f*enemylevel);

        playerX = targetplayer.transform.position.x;
        targetpos.x = playerX-startdist;
        targetpos.y = floor.transform.position.y + 1.25f;
        gameObject.transform.position = targetpos;
        playerXvelo = targetrb.velocity.x;
        // Starts 6.5 faster than the player. FixedUpdate then aims for player speed +5, so it
        // overtakes from behind.
        targetvelo.x = playerXvelo + 6.5f;
        rb.velocity = targetvelo;
        currenthitpoint = maxhitpoint;
        playerattackpow = targetplayer.GetComponent<PlayerStat>().attackpower;
        invulnerable = true;
        dead = false;
        attacking = false;
        burncount = 0;
        frostbitten = false;
        electrocuted = false;
        burned = false;
        burnfire.SetActive(false);

        maryanim.SetBool("Attacking",false);
        maryanim.SetBool("KO",false);
    }

    void FixedUpdate()
    {
        if(flashing) //enemy flickers while approaching, before it attacks
        {
            Color temp = gameObject.GetComponent<SpriteRenderer>().color;
            temp.a = Random.Range(0.1f,0.9f);
            gameObject.GetComponent<SpriteRenderer>().color=temp;
            
        }
        else
        { //return alpha to normal
            Color temp = gameObject.GetComponent<SpriteRenderer>().color;
            temp.a = 1;
            gameObject.GetComponent<SpriteRenderer>().color=temp;
        }
         if(!attacking && !dead) //if not yet attacked, move forward with player movement base speed while gradually increasing x velocity
        {
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo + 5f;
        }
        // Eases toward targetvelo rather than snapping to it. In FixedUpdate, deltaTime is the
        // fixed step, so a 0.02 step moves 6% of the gap each call.
        rb.velocity = Vector2.Lerp(rb.velocity,targetvelo,Time.deltaTime*3f);
        disttoplayer = (gameObject.transform.position.x-targetplayer.transform.position.x);
        // disttoplayer is positive when the enemy is ahead. The attack fires once it is more than
        // 8 units ahead, and attacking stays true so it never repeats in this life.
        if(disttoplayer>8f && !attacking) //attack player when near enough
        {
            ShootAtPlayer();
            maryanim.SetBool("Attacking",true);
        }
        //enemy various conditions
        healthbar.GetComponent<Image>().fillAmount = Mathf.Lerp(healthbar.GetComponent<Image>().fillAmount,currenthitpoint/maxhitpoint,0.1f);
        // Speedblast and boss battle remove the enemy with blasted=true, so there are no drops and
        // no KO animation, but exp is still awarded.
        if(targetplayer.GetComponent<PlayerStat>().speedblasted && !dead) //destroyed by speedblast
        {
            defeated(true);
            currenthitpoint = 0;
        }
        if(targetplayer.GetComponent<PlayerStat>().bossbattle && !dead)
        {
            defeated(true);
            currenthitpoint = 0;
        }
        //if enemy is too far ahead of the player, slow down
        if(disttoplayer>12f && attacking && !dead)
        {
            // Divides the target by 1.2 on every physics step while more than 12 ahead, so speed
            // decays quickly. Between 8 and 12 the last target is kept.
            targetvelo.x = targetvelo.x/1.2f;
        }
        else if(disttoplayer<=8f && attacking && !dead) //if close enough, then move at same speed as player
        {
            playerXvelo = targetrb.velocity.x;
            targetvelo.x = playerXvelo;
        }
    }
    void ShootAtPlayer()
    {
        if(currenthitpoint>0)
        {
            gameObject.GetComponent<AudioSource>().Play();
            attacking = true;
            invulnerable = false;
            flashing=false;
            targetvelo.x = playerXvelo; //negates jumping speed boost by matching velocity, therefore stopping borrowing velocity from horizontal direction for jumping
            PlayerControl playerscript = targetplayer.GetComponent<PlayerControl>();
            // Example: level 0 gives penalty 0.5, level 5 gives 0.8. defeated resets it to 0.
            playerscript.penalty = 0.5f + enemylevel*0.06f;
        }
    }

    void OnBecameInvisible() //if killed then enemy summoned after a random time
    {
        // Recycled only once dead and off screen. enemyactive is cleared first so the manager's
        // next summon check can pass.
        if(dead)
        {
            GameObject EnemyManager = GameObject.Find("EnemyManager");
            EnemyManagerScript enemymanage = EnemyManager.GetComponent<EnemyManagerScript>();
            enemymanage.enemyactive=false;
            enemymanage.beginsummoning();
            gameObject.SetActive(false);
        }
    }

    void OnTriggerStay2D(Collider2D obj) 
    {
        if(obj.gameObject.tag == "Firefield" && !invulnerable && !dead)
        {
            // Runs every physics step while inside the field. Example: attackpow 100 with
            // firetree[8]=0 costs 0.45 hp per step.
            currenthitpoint = currenthitpoint - 0.006f*playerattackpow*(0.75f + charstat.firetree[8]*0.25f);
            // The burned flag keeps a second InvokeRepeating from stacking on a running burn.
            if(!burned)
            {
                burned=true;
                InvokeRepeating("burn",1,1);
                burnfire.SetActive(true);
            }
            if(currenthitpoint<=0 && !dead)
            {
                defeated(false);       
            }
        }
    }

    void OnTriggerEnter2D(Collider2D obj) 
    {
        if(obj.gameObject.tag == "Offense" && !invulnerable && !dead) 
        { //when retaliating and attacking the enemy, substract enemy hp by player's attackpower
            currenthitpoint = currenthitpoint - playerattackpow;
            if(!dead && !invulnerable) //when last attack is blocked by shield, don't destroy animation
            {
                obj.gameObject.SetActive(false);
            }
            if(electrocuted)
            {
                // electrocuted is only set further down, so this bonus applies from the second hit
                // on. Example: thundertree[3]=2 adds 16% of attack power.
                currenthitpoint = currenthitpoint - playerattackpow*charstat.thundertree[3]*0.08f;
            }
               
            if(charstat.activetree == 1)
            {
             // A burn starts only when no burn is running.
             if(charstat.firetree[3]>0 && !burned)
             {
                if(!dead)
                {
                 burned=true;
                 InvokeRepeating("burn",1,1);
                 burnfire.SetActive(true);
                }
             }
            }
            if(charstat.activetree == 2)
            {
             if(charstat.icetree[3]>0)
             {
                 frostbitten = true;
             }
             if(charstat.icetree[8]>0)
             {
                int chance = Random.Range(0,100);
                // Instant kill when the roll (0 to 99) is below icetree[8]*5. Level 2 gives 10%,
                // and once coldcount reaches 50 the 15-point shift makes it 25%.
                if(charstat.coldcount>=50) chance = chance-15;
                if(chance<charstat.icetree[8]*5)
                {
                    currenthitpoint=0;
                    charstat.coldcount++;
                    defeated(false);     
                }
             }
            }
            if(charstat.activetree == 3)
            {
             if(charstat.thundertree[3]>0)
             {
                electrocuted = true;
             }
            }
            // The instant-kill path has already set dead, so defeated is not run twice.
            if(currenthitpoint<=0 && !dead)
            {
             defeated(false);
            }
            //ice skill from cold vortex for enemy to drop a coin
            if(charstat.icetree[7]>0)
            {
                // Rolled on every hit, including the killing one, at 5% per icetree[7] level.
                int chance = Random.Range(0,100);
                if(chance<charstat.icetree[7]*5)
                {
                    Vector2 pos = gameObject.transform.position;
                    pos.y = pos.y+1;
                    GameObject coin = Instantiate(bonuscoin,pos,Quaternion.identity);
                    coin.transform.position=pos;
                    coin.SetActive(true);
                    coin.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(9f,11f),Random.Range(12f,15f));
                }
            }
        }
    }

    /// <summary>
    /// Drops are existing objects that get moved and activated, not copies. When the 40% branch
    /// hits, drops needs at least two entries or the reroll loop cannot end.
    /// </summary>
    void itemdrop()
    {
        int rand = Random.Range(0,drops.Length); //determine 1st item to be dropped randomly
        Vector2 itempos = gameObject.transform.position;
        itempos.y = itempos.y+1;
        drops[rand].transform.position=itempos;
        drops[rand].SetActive(true);
        drops[rand].GetComponent <Rigidbody2D>().velocity = new Vector2(Random.Range(9f,11f),Random.Range(10f,14f));
        int otheritemrand = Random.Range(0,10);
        if(otheritemrand>=6) //40% to drop another item along with a coin
        {
            int rand2 = Random.Range(0,drops.Length);
            while(rand2==rand)
            {
                rand2 = Random.Range(0,drops.Length);
            }
            // Raised one more unit so the second item does not start inside the first.
            itempos.y = itempos.y+1;
            drops[rand2].transform.position=itempos;
            drops[rand2].SetActive(true);
            drops[rand2].GetComponent <Rigidbody2D>().velocity = new Vector2(Random.Range(9f,11f),Random.Range(10f,14f));    
        }
    }

    public void burn()
    {
     burned=true;
     // Example: firetree[3]=2 takes 10% of attack power per tick, for 3 ticks one second apart.
     currenthitpoint = currenthitpoint-playerattackpow*(0.05f*charstat.firetree[3]); //burn damage each seconds
     if(charstat.firetree[6]>0)
     {
        targetplayer.GetComponent<PlayerStat>().healthdegen= charstat.firetree[6]*(-0.012f); //batavia shield fire skill increases negative health over time
     }
     burncount++;
     if(burncount>=3) //burn lasts for 3 times
     {
        CancelInvoke("burn");
        burncount = 0;
        burned=false;
        burnfire.SetActive(false);
        targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;
     }
     if(currenthitpoint<=0 && !dead)
     {
        defeated(false);
        burnfire.SetActive(false);
     }
    }

    /// <summary>
    /// Callers check !dead first, so this runs once per life. It stops the burn, clears the player
    /// penalty and restores player health degen. blasted only skips drops and the KO animation.
    /// </summary>
    public void defeated(bool blasted)
    {
        dead = true;
        burnfire.SetActive(false);
        targetvelo.x = 0;
        gameObject.GetComponent<AudioSource>().Stop();
        PlayerControl playerscript = targetplayer.GetComponent<PlayerControl>();
        playerscript.penalty=0;
        CancelInvoke("burn");
       targetplayer.GetComponent<PlayerStat>().healthdegen = targetplayer.GetComponent<PlayerStat>().defaultdegen;
        if(!blasted) //not destroyed by emergency blast
        {
            itemdrop();
            maryanim.SetBool("KO",true);
        }
        targetplayer.GetComponent<PlayerStat>().enemycount++;
        targetplayer.GetComponent<PlayerStat>().pickedexp+=expval;
        if(charstat.activetree==3) //increases health after defeating monster if thunder tree is selected
        {
            // Heals 3 per thundertree[6] level.
            targetplayer.GetComponent<PlayerStat>().currenthealth += charstat.thundertree[6]*3.0f;
        }
    }
}
