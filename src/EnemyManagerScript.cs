using UnityEngine;

/// <summary>
/// Keeps the number of shrine enemies at one (two at levels 4 and 5) and spawns the boss instead
/// during a boss battle.
/// </summary>
public class EnemyManagerScript : MonoBehaviour
{ //controls the summoning and preventing multiple monster summon
 public GameObject[] enemy;
 public bool enemyactive;
 private PlayerControl playercontrol; //to know if the player character has died or not
 private PlayerStat stat; //to know if emergency blast has been used AFTER or before the enemy is summoned
 private int currentlevel;
 public int enemycount;

 public GameObject boss; //the boss gameobject
    // Start is called before the first frame update
    void Start()
    {
      playercontrol = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
      stat = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStat>();
      foreach(Transform enemy in transform)
      {
        enemy.gameObject.SetActive(false);
      }    
      enemyactive = false;
      //call summon after 5 seconds
      Invoke("SummonEnemy",5);
    }

    // Update is called once per frame
    void Update()
    {
    }
    //called when one monster is deactivated, summon another after a few seconds
    public void beginsummoning()
    {
        // Random.Range with float bounds can return any delay from 5 to 9 seconds.
        Invoke("SummonEnemy",Random.Range(5f,9f));
    }

    void SummonEnemy() //summoned when player starts the game and when the enemy summoned by the shrine is off-screen
    {
       GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
       PlayerSkill skill = skillmanager.GetComponent<PlayerSkill>();
       currentlevel = skill.selectedlevel;
       // Recounted on every call, because enemies deactivate themselves.
       enemycount = 0;
       for(int i=0;i<enemy.Length;i++)
       {
        if(enemy[i].activeInHierarchy)
        {
            enemycount++;
        }
       }
       //ONLY summon an enemy if the following conditions are met:
       //no enemy is active(to avoid multiple instance of monsters), player is still alive, speed object is not active, and enemy count is less than1
      if(!enemyactive && !playercontrol.dead && !stat.speedblasted && enemycount<1 && !stat.bossbattle)
      {
       enemyactive=true;      
       switch(currentlevel) //based on level, a certain monster is summoned randomly
       { //every time one instance of monster is destroyed, a random delay of 5 to 9 seconds is set in the next spawn
        case 0:
          break;
        case 1:
          if(!enemy[0].activeInHierarchy)
          {
           enemy[0].SetActive(true);
          }  
          break;
        case 2:
          // The integer Random.Range excludes its upper bound, so this picks 0 or 1.
          int randspawn = Random.Range(0,2);
          if(!enemy[randspawn].activeInHierarchy)
          {
           enemy[randspawn].SetActive(true);
          }
          break;
        case 3:
          int randspawn2 = Random.Range(0,2);
          // 50% enemy[0], otherwise enemy[2]. A 0 roll with enemy[0] already active also falls to
          // enemy[2].
          if(randspawn2==0 && !enemy[randspawn2].activeInHierarchy)
          {
           enemy[randspawn2].SetActive(true);
          }
          else
          {
           if(!enemy[2].activeInHierarchy)
           {
            enemy[2].SetActive(true);
           }            
          }   
          break;
        case 4:
          // A roll of 0 gives enemy[3], 1 gives enemy[1] and 2 gives enemy[2]. If enemy[3] is
          // busy, a 0 falls back to enemy[1]. enemy[0] is never picked here.
          int randspawn3 = Random.Range(0,3);
          if(randspawn3==0 && !enemy[3].activeInHierarchy)
          {
           enemy[3].SetActive(true);
          }
          else
          {
            if(randspawn3==0) randspawn3=1; //monsters 4 and 5 not yet attack
            if(!enemy[randspawn3].activeInHierarchy)
            {
             enemy[randspawn3].SetActive(true);
            }
          }
          // A second enemy follows 2 seconds later.
          if(enemycount<2) Invoke("SummonMoreEnemy",2);
          break;
        case 5:
          int randspawn4 = Random.Range(0,enemy.Length);
          if(!enemy[randspawn4].activeInHierarchy)
          {
           enemy[randspawn4].SetActive(true);
          }
           if(enemycount<2) Invoke("SummonMoreEnemy",2);
          break;        
        }   
        
      }
      else if(!enemyactive && !playercontrol.dead && enemycount<1 && stat.bossbattle)
      {
        summonboss();
      }
      else
      {
        // Retries every 4 seconds until the spawn conditions hold.
        Invoke("SummonEnemy",4);
      }
    }

    void summonboss()
    {
        boss.SetActive(true);
    }

    /// <summary>
    /// Indexes enemy[3], so enemy must hold at least four entries.
    /// </summary>
    void SummonMoreEnemy() //only called in high levels where 2 monsters can be summoned
    {
      int randspawn3 = Random.Range(0,3);
          if(randspawn3==0 && !enemy[3].activeInHierarchy && !stat.speedblasted)
          {
           enemy[3].SetActive(true);
          }
          else
          {
            if(randspawn3==0) randspawn3=1;
            if(!enemy[randspawn3].activeInHierarchy && !stat.speedblasted)
            {
             enemy[randspawn3].SetActive(true);
            }
          }
    }

    void SummonThirdEnemy()
    {
         int randspawn4 = Random.Range(0,3);
          if(!enemy[randspawn4].activeInHierarchy && !stat.speedblasted)
          {
           enemy[randspawn4].SetActive(true);
          }
    }
}
