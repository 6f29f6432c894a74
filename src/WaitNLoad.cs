/*
 * Waits one second after start, then loads the "Scene1Splash" scene.
 */
using UnityEngine;
using System.Collections;

public class WaitNLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("DelayNewSceneLoad");
	}
	IEnumerator DelayNewSceneLoad (){
		yield return new WaitForSeconds (1f);
		Application.LoadLevel("Scene1Splash");
	}
}
