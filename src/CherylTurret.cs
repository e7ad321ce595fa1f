/*
 * Enemy turret that fires pooled bullets from its own position at a fixed rate while firing is
 * set. In aiming mode it turns to an angle taken from the player's height before each shot. In
 * pattern 1, turrets 0 and 1 sweep between +24 and -24 degrees, one step per shot. When it is not
 * firing, it turns smoothly toward angle over time. Start builds the bullet pool once, and
 * spawnenemybullet reuses it.
 */
using UnityEngine;

public class CherylTurret : MonoBehaviour
{
    public int turretid;
    private GameObject[] bullet;
    public GameObject spawnbullet;
    public int poolsize;
    private Vector3 bulletpos;
    public float bulletvelo;
    public bool firing;
    public float firerate;
    private float nextfire;
    public float angle;
    public float rotatespeed;
    public bool aiming;
    public GameObject player;
    public int pattern;

    // Start is called before the first frame update
    void Start()
    {
        // The pool size is fixed here, so when every bullet is active spawnenemybullet fires
        // nothing.
        bullet = new GameObject[poolsize];
        for (int i = 0; i < poolsize; i++)
        {
            bullet[i] = Instantiate(spawnbullet);
            bullet[i].transform.position = gameObject.transform.position;
            bullet[i].SetActive(false);
        }

        bulletpos.y = -2.5f;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (pattern == 1 && !aiming && firing && Time.time > nextfire)
        {
            if (turretid == 0 || turretid == 1)
            {
                spawnenemybullet();
                // Setting nextfire before the general check below keeps this frame from firing a
                // second shot.
                nextfire = Time.time + firerate;
                // The turret turns at most rotatespeed degrees per shot, and reaching +24 or -24
                // flips the target, which makes it sweep.
                gameObject.transform.rotation = Quaternion.RotateTowards(gameObject.transform.rotation, Quaternion.Euler(0f, 0f, angle), rotatespeed);
                if (gameObject.transform.rotation == Quaternion.Euler(0f, 0f, 24f))
                {
                    angle = -24f;
                }
                if (gameObject.transform.rotation == Quaternion.Euler(0f, 0f, -24f))
                {
                    angle = 24f;
                }
            }
        }
        if (!aiming && firing && Time.time > nextfire)
        {

            spawnenemybullet();
            nextfire = Time.time + firerate;
        }
        if (aiming && firing && Time.time > nextfire)
        {

            spawnenemybullet();
            nextfire = Time.time + firerate;
            // Maps the player's y to an angle: y = 2 gives -14 - 9.32 = -23.32 degrees.
            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, -14 - player.transform.position.y*4.66f);


            
        }

        if (!firing)
        {
            // Here rotatespeed is in degrees per second, while the sweep above uses it per shot.
            gameObject.transform.rotation = Quaternion.RotateTowards(gameObject.transform.rotation, Quaternion.Euler(0f, 0f, angle), rotatespeed*Time.deltaTime);
        }
    }
  

    public void spawnenemybullet()
    {
        for (int i = 0; i < poolsize; i++)
        {
            if (!(bullet[i]).activeInHierarchy)
            {
                bullet[i].SetActive(true);
                bulletpos = transform.position;
                bullet[i].transform.position = bulletpos;
                bullet[i].transform.rotation = gameObject.transform.rotation;
                Rigidbody2D rb2D = bullet[i].GetComponent<Rigidbody2D>();
                // The bullet travels along the turret's local left at bulletvelo.
                rb2D.velocity = transform.right * -bulletvelo;
                return;
            }
        }
    }
}
