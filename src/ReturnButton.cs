/*
 * Button handler that loads the scene at build index 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnButton : MonoBehaviour {

    
public void returntomainmenu()
    {
        SceneManager.LoadScene(5);
    }
}
