/*
 * At start, saves the store name and resets OppoMsg to 0.
 */
using UnityEngine;

public class SetStoreValue : MonoBehaviour {
	string storeName = "Google";

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString ("store", storeName);
		PlayerPrefs.SetInt ("OppoMsg", 0);
	}
	

}
