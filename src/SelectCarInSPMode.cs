/*
 * Picks the car prefab whose name matches the saved carChoice, spawns it, names it "myplayer" and
 * switches its components for single-player. If no prefab matches, the inspector value of carInUse
 * is spawned.
 */
using UnityEngine;
using UnityEngine.Networking;

public class SelectCarInSPMode : MonoBehaviour {

	public GameObject[] _cars;
	public GameObject carInUse;
	public GameObject spawnPoint;
	public GameObject spawnPointStuntPark;



	void Awake () {

		foreach (GameObject _car in _cars) {

			if (_car.name == PlayerPrefs.GetString ("carChoice")) {
				
				carInUse = _car;

			}

		}

		// StuntPark 2 spawns once at the stunt park point and is then moved to 3, so later loads
		// use the normal spawn.
		if (PlayerPrefs.GetInt ("StuntPark") == 2) {
			
			PlayerPrefs.SetInt ("StuntPark", 3);
			carInUse = Instantiate (carInUse, spawnPointStuntPark.transform.position, spawnPointStuntPark.transform.rotation) as GameObject;

		} else {

			carInUse = Instantiate (carInUse, spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;

		}

		carInUse.name = "myplayer";

		NetworkServer.SpawnObjects ();


		if (PlayerPrefs.GetInt ("cop") == 1) {

			carInUse.GetComponent<HitAndRun>().enabled = true;

		}

		carInUse.GetComponent< Customizations >().enabled = true;
		carInUse.GetComponent< DisableOpponent >().enabled = false;
		PlayerPrefs.SetInt("citylover", PlayerPrefs.GetInt ("citylover") + 1);



		
	}

}
