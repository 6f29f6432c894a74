using UnityEngine;

public class ScreenAlwaysOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps the screen from dimming. The setting lasts until something changes it.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	

}
