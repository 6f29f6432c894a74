/*
 * In the two networked scenes, Start looks up the shared waypoint trigger. While the root is named
 * "aiplayer", each frame aims the object at that trigger, clamping local yaw to 35° either side.
 */
using UnityEngine;

public class VehicleWPLookAt : MonoBehaviour {
	public Transform wPTrigger;
	GameObject trigger;
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "networkedScene" || Application.loadedLevelName == "networkedScene2") {
			wPTrigger =  GameObject.Find("quick race").transform.Find("WPTrigger").GetComponent<Transform>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.transform.root.name == "aiplayer") {
			transform.LookAt (wPTrigger);
			// Local Euler yaw reads in 0–360, so the second clamp's 325 means 35° to the other
			// side.
			if (transform.localEulerAngles.y >= 35f) {
				if (transform.localEulerAngles.y <= 180f) {
					Vector3 temp = transform.localEulerAngles;
					temp.y = 35f;
					transform.localEulerAngles = temp;
				}
			}

			if (transform.localEulerAngles.y >= 181f) {
				if (transform.localEulerAngles.y <= 325f) {
					Vector3 temp = transform.localEulerAngles;
					temp.y = 325f;
					transform.localEulerAngles = temp;
				
				}
			}
		}
	}
}
