/*
 * When a collider named "Win_stage" is touched, both objects are removed and the result goes to
 * SimpleNET: a win for "myplayer", a loss for "aiplayer". The SimpleNET reference is looked up
 * only in the two networked scenes.
 */
using UnityEngine;

public class WinningChk : MonoBehaviour {


	SimpleNET callNetworkMethods;
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "networkedScene" || Application.loadedLevelName == "networkedScene2") {
			callNetworkMethods = GameObject.Find ("NetworkArea").GetComponent<SimpleNET> ();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.GetComponent<Collider> ().name == "Win_stage") {
			if(gameObject.name == "myplayer"){
				Destroy(other.gameObject);
				Destroy(gameObject);
				// Destroy takes effect at the end of the frame, so this call still runs.
				callNetworkMethods.Won();
			}
			else if(gameObject.name == "aiplayer"){
				Destroy(other.gameObject);
				Destroy(gameObject);
				callNetworkMethods.Lose();
			}
		}
	}
}
