using UnityEngine;

public class AndroidBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // On Android the back button arrives as the Escape key.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
	}
}
