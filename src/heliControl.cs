/*
 * Switches the player between car and helicopter modes. Entering the trigger with a collider named
 * "MainBody" shows the helicopter button unless the helicopter is already active, and leaving the
 * trigger hides it. heliGo and heliOff toggle the cameras, control panels, collider, sound and the
 * fuel bar's isHeli flag in opposite directions.
 */
using UnityEngine;

public class heliControl : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject heliCamera;
	public GameObject carControl;
	public GameObject heliVControl;
	public GameObject btnHeli;
	public GameObject btnHeliOff;
	public GameObject heliCol;
	public VehicleFuelBar fuel;
	public AudioSource HelicopterSound;
	bool heliActive;
	
	// Use this for initialization
	void Start () {
	}

	public void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "MainBody") {
			if(!heliActive){
			btnHeli.SetActive(true);}
		}
	}

	public void OnTriggerExit(Collider other){
		if (other.gameObject.name == "MainBody") {
		
			btnHeli.SetActive(false);
		
		}
	}

	public void heliGo(){
		// While this flag is set, OnTriggerEnter will not show the helicopter button again.
		heliActive = true;
		HelicopterSound.Play();
		fuel.isHeli = true;
		mainCamera.SetActive (false);
		heliCamera.SetActive (true);
		btnHeli.SetActive (false);
		btnHeliOff.SetActive (true);
		heliCol.SetActive(true);
		carControl.SetActive (false);
		heliVControl.SetActive (true);
	}

	public void heliOff(){

		heliCol.SetActive(false);
		heliActive = false;
		HelicopterSound.Stop();
		fuel.isHeli = false;
		mainCamera.SetActive (true);
		heliCamera.SetActive (false);
		btnHeliOff.SetActive (false);
		carControl.SetActive (true);
		heliVControl.SetActive (false);
	}
}
