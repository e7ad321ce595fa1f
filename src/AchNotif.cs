using UnityEngine;
using UnityEngine.UI;

public class AchNotif : MonoBehaviour
{
    public GameObject offscreen;
    public GameObject inscreen;
    GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        target = offscreen;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves at most 0.35 units per frame, so the slide speed follows the frame rate.
        this.gameObject.transform.position = Vector2.MoveTowards(this.transform.position, target.transform.position, 0.35f);
    }
    public void notifon()
    {
        target = inscreen;
        // Slides back off screen after two seconds. Each call schedules its own return.
        this.Invoke("notifoff", 2);
    }

    void notifoff()
    {
        target = offscreen;
    }
}
