/*
 * Keeps the object at a fixed horizontal offset from the player. FixedUpdate sets x to the
 * player's x plus disttokeep, and Update copies the player's horizontal velocity onto this
 * object's Rigidbody2D when one exists. On level 5 the camera starts tilted -3 degrees about z.
 * rotatecamera straightens it gradually.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject targetplayer;
    public bool iscamera;
    float playerX;
    Vector3 campos;
    public float disttokeep;
    float z;
    // Start is called before the first frame update
    void Start()
    {
        GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
        z = -3;
        if(playerskill.selectedlevel == 5 && iscamera)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, -3);
        }
        else
        {
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void rotatecamera()
    {
        // After 1 second, rotate runs every 0.2 s, raising z by 0.1 each time. Starting from -3
        // that takes about 30 steps, roughly 6 seconds, before z reaches 0 and the repeat cancels
        // itself. When iscamera is false, the first call zeroes z and cancels.
        this.InvokeRepeating("rotate", 1f, 0.2f);
    }

    void rotate()
    {
        if(z < 0 && iscamera)
        {
            z += 0.1f;
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, z);
        }
        else
        {
            z = 0;
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, z);
            this.CancelInvoke("rotate");
        }
    }

    private void FixedUpdate()
    {
        campos = transform.position;
        playerX = targetplayer.transform.position.x;
        campos.x = playerX + disttokeep;
        transform.position = campos;
    }

    void Update()
    {
        Rigidbody2D rb = this.gameObject.GetComponent<Rigidbody2D>();
        Vector2 targetvelo;
        targetvelo = new Vector2 (0,0);
        targetvelo.x = targetplayer.GetComponent<Rigidbody2D>().velocity.x;
        if(rb != null)
        {
            rb.velocity = targetvelo;
        }
    }
}
