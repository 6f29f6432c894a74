/*
 * At start, mutes the audio when MsicState is 2 and unmutes it on 1; other values leave it
 * unchanged.
 */
using UnityEngine;

public class Sound_BG : MonoBehaviour {

	int misc;
	public AudioSource audio;

	// Use this for initialization
	void Awake () {

	}

	void Start () {
	
		misc = PlayerPrefs.GetInt ("MsicState");
		if (misc == 2) {
			audio.mute = true;
		} 
		else if (misc == 1) {
			audio.mute = false;
		}
	}
	

}
