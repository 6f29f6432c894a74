/*
 * Each method saves the current scene name under "LoadedScene" before leaving, then loads either
 * the free V$ scene or the buy V$ scene.
 */
using UnityEngine;

public class insufficient : MonoBehaviour {

	public void AdScene() {
		PlayerPrefs.SetString ("LoadedScene", Application.loadedLevelName);
		Application.LoadLevel("Scene5FreeVD");
	}

	public void BuyVDScene() {        
		PlayerPrefs.SetString ("LoadedScene", Application.loadedLevelName);
		Application.LoadLevel("Scene6BuyVD");
	}

}
