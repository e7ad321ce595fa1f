using UnityEngine;

/// <summary>
/// Same pool pattern as the axe pool. Bullets are created once, parented here and reused.
/// </summary>
public class Enemy3BulletPool : MonoBehaviour {

    // Reference array
    private GameObject[] bullet;
    
    // Obstacle object instant/reference
    public GameObject spawnbullet;

    // Setting pool capacity
    public int poolsize;

    // reference to player character object
    public GameObject playerchar;

    // Spawn position of the bullet
    private Vector3 bulletpos;

    private float playerY;

    public GameObject enemy3;

    // Initiate the pool, just aggregate obstacles
    void Start () {
        bullet = new GameObject[poolsize];

        for (int i = 0; i < poolsize; i++)
        {
            bullet[i] = Instantiate(spawnbullet);
            bullet[i].transform.parent = this.gameObject.transform;
            bullet[i].transform.position = this.gameObject.transform.position;
            bullet[i].SetActive(false);
        }

        bulletpos.y = -2.5f;
    }

    void Update () {
	
	}

    // Activate a pooled bullet near the enemy and shoot it

    public void spawnenemybullet()
    {
        // If all poolsize bullets are active, no bullet is fired.
        for(int i=0; i<poolsize; i++)
        {
            if (!bullet[i].activeInHierarchy)
            {
                bullet[i].SetActive(true);
                playerY = playerchar.transform.position.y;

                // Set it positioned relative to the enemy's position
                bulletpos = enemy3.transform.position;
                // Muzzle sits 1.8 left of and 0.35 above the enemy.
                bulletpos.x -= 1.8f;
                bulletpos.y += 0.35f;

                bullet[i].transform.position = bulletpos;

                Rigidbody2D bulletrb = bullet[i].GetComponent<Rigidbody2D>();
                // Upward speed follows player height. Player at y = 2 gives 4 + 3.1 = 7.1. Player
                // at y = −2.58 gives about 0. Horizontal drift is 2.5 left.
                bulletrb.velocity = new Vector2(-2.5f, 4f + (playerY * 1.55f));

                break;
            }
        }
    }
}
