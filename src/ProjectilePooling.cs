/*
 * Keeps a fixed pool of poolsize projectiles, created inactive under this object in Start.
 * spawnprojectile enables the first inactive one and places it 18 units ahead of the player,
 * within 0.5 units above or below the player's y. When every projectile is active, nothing spawns.
 */
using UnityEngine;

public class ProjectilePooling : MonoBehaviour
{
    GameObject[] proj;
    public GameObject spawnproj;
    public int poolsize;
    public GameObject playerchar;
    Vector3 projpos;
    float spawndist;
    float playerX;
    // Start is called before the first frame update
    void Start()
    {
        proj = new GameObject[poolsize];

        for(int i = 0; i < poolsize; i++)
        {
            proj[i] = Instantiate(spawnproj);
            proj[i].transform.parent = this.gameObject.transform;
            proj[i].transform.position = this.gameObject.transform.position;
            proj[i].SetActive(false);
        }

        spawndist = 18;
        // This y is overwritten on every spawn.
        projpos.y = -2.5f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void spawnprojectile()
    {
        for (int i = 0; i < poolsize; i++)
        {
            if (!proj[i].activeInHierarchy)
            {
                // Enabled before it is positioned, so the projectile's OnEnable runs while it
                // still sits at its old position.
                proj[i].SetActive(true);
                playerX = playerchar.transform.position.x;
                projpos.x = playerX + spawndist;
                float ypos = Random.Range(-0.5f, 0.5f);
                projpos.y = playerchar.transform.position.y + ypos;
                proj[i].transform.position = projpos;
                return;
            }
        }
    }
    
}
