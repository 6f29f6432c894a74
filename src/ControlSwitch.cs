/*
 * Picks the on-screen vehicle control scheme from the saved "control" preference on wake, leaving
 * exactly one of the tilt, steer or slider objects active; the steer scheme also looks up its
 * steering wheel and starts it by hand.
 */
using UnityEngine;

public class ControlSwitch : MonoBehaviour {
	public GameObject tilt;
	public GameObject steer;
	public GameObject slider;
	public EVP.VehicleStandardInput vsInput;
	public SteeringWheel steering;

	void Awake(){
		ControlType ();
	}

	public void ControlType(){
		// Any value other than tilt or steer, including an unset key, shows the slider.
		if (PlayerPrefs.GetString ("control") == "tilt") {
			tilt.SetActive (true);
			steer.SetActive (false);
			slider.SetActive (false);
			tiltActive ();
		} else if(PlayerPrefs.GetString("control") == "steer"){
			tilt.SetActive (false);
			steer.SetActive (true);
			slider.SetActive (false);

			SteerActive ();
			// GameObject.Find only sees active objects, so this lookup must come after the steer
			// object is enabled.
			steering = GameObject.Find("CarSteerControl/Steering").GetComponent<SteeringWheel> ();
			steering.Start ();

		}else if(PlayerPrefs.GetString("control") == "slider"){
			tilt.SetActive (false);
			steer.SetActive (false);
			slider.SetActive (true);

		}else{
			tilt.SetActive (false);
			steer.SetActive (false);
			slider.SetActive (true);
		}
	}

	void tiltActive(){
		tilt.SetActive (false);
		steer.SetActive (false);
		slider.SetActive (false);
		tilt.SetActive (true);
	}


	public void SteerActive(){
		tilt.SetActive (false);
		steer.SetActive (false);
		slider.SetActive (false);

		steer.SetActive (true);
	}

	void Start () {
	
	}

	void Temp(){

		// The recursive call finds vsInput already set and returns, so the lookup runs once.
		if (vsInput == null) {
			vsInput = GameObject.Find ("myplayer").GetComponent<EVP.VehicleStandardInput> ();
			vsInput.steering = GameObject.Find ("CarSteerControl/Steering").GetComponent<SteeringWheel> ();
			Temp ();
		}
	
	}
}
