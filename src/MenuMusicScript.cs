using UnityEngine;

public class MenuMusicScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	void Awake()
	{

		// Keeps the music playing across scene loads until it is destroyed explicitly.
		DontDestroyOnLoad (gameObject);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
