/*
 * Loops and parallaxes a row of child background layers around the main camera. Start disables the
 * object for other levels, collects the children in hierarchy order as the left-to-right order,
 * and centres the group on the camera. Each Update can shift the whole group by the camera's
 * movement times parallaxspeed. When the camera comes within viewzone of the outermost layer, the
 * layer at the far end is moved to the near end, one bgsize beyond it.
 */
using UnityEngine;

public class BGLooperV2 : MonoBehaviour
{
    public bool scrolling, parallax;
    public float bgsize;
    public float parallaxspeed;
    public int mapnum;
    float viewzone = 16;
    Transform cameratrans;
    Transform[] layers;
    int leftindex;
    int rightindex;

    Vector2 targetvelo;
    
    float lastcamerax;
    // Start is called before the first frame update
    void Start()
    {
        GameObject skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        PlayerSkill playerskill = skillmanager.GetComponent<PlayerSkill>();
        if (playerskill.selectedlevel != mapnum)
        {
            this.gameObject.SetActive(false);
        }

        cameratrans = Camera.main.transform;
        lastcamerax = cameratrans.position.x;
        // Children are assumed to be laid out left to right in hierarchy order, spaced bgsize
        // apart; leftindex and rightindex start at the two ends.
        layers = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }

        leftindex = 0;
        rightindex = layers.Length - 1;

        Vector2 newpos = cameratrans.position;
        newpos.x += 0;
        transform.position = newpos;
    }

    // Update is called once per frame
    void Update()
    {
        if(parallax)
        {
            // Example: with the camera moving 2 units and parallaxspeed 0.5, the group moves 1
            // unit the same way, so it drifts at half the camera's speed on screen.
            float parallaxx = cameratrans.position.x - lastcamerax;
            transform.position += Vector3.right * (parallaxx * parallaxspeed);
        }
        
        lastcamerax = cameratrans.position.x;

        if(scrolling)
        {
            // With viewzone 16, wrapping starts once the camera is less than 16 units inside the
            // outermost layer.
            if(cameratrans.position.x < layers[leftindex].transform.position.x + viewzone)
            {
                scrollleft();
            }
            if (cameratrans.position.x > layers[rightindex].transform.position.x - viewzone)
            {
                scrollright();
            }
        }
    }

    private void scrollleft()
    {
        //swap layer positions
        float y = layers[rightindex].position.y;
        // Vector3.right times x zeroes y and z, so the saved y is restored next while z stays 0.
        layers[rightindex].position = Vector3.right * (layers[leftindex].position.x - bgsize);
        Vector3 storepos = layers[rightindex].position;
        storepos.y = y;
        layers[rightindex].position = storepos;
        //refresh layer indexes
        leftindex = rightindex;
        // Indexes wrap as a ring. With three layers, left 0 and right 2 become left 2 and right 1.
        rightindex--;
        if (rightindex < 0)
            rightindex = layers.Length - 1;
    }

    private void scrollright()
    {
        //swap layer positions
        float y = layers[leftindex].position.y;
        layers[leftindex].position = Vector3.right * (layers[rightindex].position.x + bgsize);
        Vector3 storepos = layers[leftindex].position;
        storepos.y = y;
        layers[leftindex].position = storepos;
        //refresh layer indexes
        rightindex = leftindex;
        // With three layers, left 0 and right 2 become right 0 and left 1.
        leftindex++;
        if (leftindex == layers.Length)
            leftindex = 0;
    }

    
}
