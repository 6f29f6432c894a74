/*
 * Mode-select menu driven by mouse raycasts. Every hit plays the click sound first, and then the
 * hit object's name decides what happens. It can store a mode in "mod" (Start resets it to 1) and
 * load the map scene, or it can run the stunt entry pass flow. That flow charges 50000 of
 * "EarnedVDollar" and marks the pass bought with "purchsd".
 */
using UnityEngine;


public class BtnPressS2lvlsB : MonoBehaviour {
	public AudioClip sound;
	public GameObject loading;
	public GameObject Stunt_EntryPass;
	public GameObject InsufficientV;
	public GoogleBilling gBillingScript;
	public GameObject CityWithTraffic;
	/// <summary>
	/// Holds the balance read for the purchase check only.
	/// </summary>
	int cashhave;

	void Awake () {
		if(gameObject.GetComponent<AudioSource>() == null) {
			gameObject.AddComponent<AudioSource>();	
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Stop();	
		}
	}

	void Start () {
		PlayerPrefs.SetInt ("mod",1);
	}


	

	void Update () {
		Ray rayMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitMouse;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(rayMouse,out hitMouse,  100f) ) 
		{
			// The sound plays for any hit object, even names that match no branch.
			GetComponent<AudioSource>().PlayOneShot(sound);
			if (hitMouse.transform.gameObject.name == "City") {
				PlayerPrefs.SetInt ("mod",2);
				loading.SetActive (true);
				Application.LoadLevel ("Scene3AMaps");
	
			} 
			else if(hitMouse.transform.gameObject.name == "CityWithTraffic"){
				PlayerPrefs.SetInt ("mod",3);
				loading.SetActive (true);
				Application.LoadLevel ("Scene3AMaps");
			} 
			else if(hitMouse.transform.gameObject.name == "CityStunt"){
				// Once "purchsd" exists, whatever its value, a CityStunt click does nothing here.
				if (!PlayerPrefs.HasKey ("purchsd")) {
					
					Stunt_EntryPass.SetActive (true);

				} 
			} else if (hitMouse.transform.gameObject.name == "Later") {
				Stunt_EntryPass.SetActive (false);
			} 
			else if (hitMouse.transform.gameObject.name == "Offer") {
				Application.LoadLevel ("Scene6BuyVD");
			} else if (hitMouse.transform.gameObject.name == "BuyUsingV$") {

				cashhave = PlayerPrefs.GetInt ("EarnedVDollar");

				// With 60000 stored, the buy leaves 10000 and sets purchsd to 1. With 49999
				// nothing is deducted and the panels swap to the insufficient-funds message.
				if (cashhave >= 50000) {
					PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") - 50000);
					PlayerPrefs.SetInt ("purchsd", 1);
				} else {
					Stunt_EntryPass.SetActive (false);
					CityWithTraffic.SetActive (false);
					InsufficientV.SetActive (true);
				}
			} 
			
	
		} 
	}
}
