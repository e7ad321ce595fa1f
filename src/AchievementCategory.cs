using UnityEngine;

public class AchievementCategory : MonoBehaviour
{
//switches cateogry displayed in the achievement screen
 public GameObject selection;
 public GameObject[] category;
 public int categoryid;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides selection and every category, then shows only categoryid, which must be a valid index
    /// into category.
    /// </summary>
    public void displaycategory()
    {
        selection.SetActive(false);
        for(int i=0;i<category.Length;i++)
        {
            category[i].SetActive(false);
        }
        category[categoryid].SetActive(true);
    }
}
