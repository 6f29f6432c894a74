/*
 * At start, sets the siren volume from the saved SoundVol preference.
 */
using UnityEngine;

public class SirenSound : MonoBehaviour {
	
	public AudioSource audioSiren;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("Siren Audio...:");
		audioSiren.volume = PlayerPrefs.GetFloat ("SoundVol");


	}

	void Update(){

	}
	
	
}
