using UnityEngine;

/// <summary>
/// Fixed-size pool built once in Start, so every axe exists before the first throw. Axes are
/// parented to this object and reused, never destroyed.
/// </summary>
public class Enemy2AxePool : MonoBehaviour {

    // Reference array
    private GameObject[] axe;
    
    // Obstacle object instant/reference
    public GameObject spawnaxe;

    // Setting pool capacity
    public int poolsize;

    // reference to player character object
    public GameObject playerchar;

    // Spawn position of the axe
    private Vector3 axepos;

    // enemy2 object that manages the position of the obstacle
    public GameObject enemy2;

    // Initiate the pool, just aggregate obstacles
    void Start () {
        axe = new GameObject[poolsize];

        for (int i = 0; i < poolsize; i++)
        {
            axe[i] = Instantiate(spawnaxe);
            axe[i].transform.parent = this.gameObject.transform;
            axe[i].transform.position = this.gameObject.transform.position;
            axe[i].SetActive(false);
        }
        axepos.y = -2.5f;
    }

    void Update () {
    }

    // Activate a pooled axe at the enemy's position and throw it

    public void spawnenemyaxe()
    {
        // Reuses the first inactive axe. If all poolsize axes are still active, the call throws
        // nothing.
        for(int i=0; i<poolsize; i++)
        {
            if (!axe[i].activeInHierarchy)
            {
                axe[i].SetActive(true);
                axepos = enemy2.transform.position;

                axe[i].transform.position = axepos;

                Rigidbody2D axerb = axe[i].GetComponent<Rigidbody2D>();
                // Drifts 2.5 units/s left with an upward speed of 25 × 0.8–1.1, which is 20 to
                // 27.5.
                axerb.velocity = new Vector2(-2.5f, 25f * Random.Range(0.8f, 1.10f));

                break;
            }
        }
    }
}
