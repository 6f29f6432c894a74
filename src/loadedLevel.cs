using UnityEngine;

public class loadedLevel : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Records this scene as the one to return to after a currency scene.
		PlayerPrefs.SetString ("LoadedScene", Application.loadedLevelName);	
	}

}
