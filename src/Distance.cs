/*
 * Shows the player's progress as the player's x as a percent of mapdistance. mapdistance is read
 * from PlayerStat 0.1 s after Start, and the display is capped at 100%.
 */
using UnityEngine;
using UnityEngine.UI;
public class Distance : MonoBehaviour
{
    public float mapdistance;
    public float currentdistance;
    public GameObject playerchar;
    public Text disttext;
    // Start is called before the first frame update
    void Start()
    {
        playerchar = GameObject.FindGameObjectWithTag("Player");
        Invoke("getdistance", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        currentdistance = playerchar.transform.position.x;
        if (currentdistance <= mapdistance)
        {
            // Example: with the player at x 45 and a mapdistance of 300, 4500 / 300 shows
            // "15.00%".
            disttext.text = ((currentdistance * 100) / mapdistance).ToString("F2") + "%";
        }
        else
        {
            disttext.text = "100%";
        }
    }

    void getdistance()
    {
        mapdistance = playerchar.GetComponent<PlayerStat>().thisleveldistance;
    }
}
