/*
 * Five-car showroom launcher. A click on "Play" reads "carSelect" and, for that number, shows
 * loading and calls chkSelectingCar on the matching car object's Customizations. Car 1 has no
 * check, while cars 2 to 5 need their own purchase flag to be 1 and otherwise show their popup.
 * Numbers and objects do not line up: 1 uses car_2, 2 car_5, 3 car_1, 4 car_3 and 5 car_4.
 */
using UnityEngine;


public class BtnPressS3Showroom : MonoBehaviour {
	public AudioClip sound;
	public GameObject loading;
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;
	public GameObject car_5;
	public GameObject popSirralog;
	public GameObject popCusata;
	public GameObject popNumati;
	public GameObject popZerra;
	
	
	
	void Awake () {
		if(gameObject.GetComponent<AudioSource>() == null) {
			gameObject.AddComponent<AudioSource>();	
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Stop();	
		}
	}
	
	
	
	/// <summary>
	/// Fetched again from the chosen car on every Play click, so nothing carries over between
	/// clicks.
	/// </summary>
	private Customizations customization;
	int carSelected;

	
	void Update () {


	


		Ray rayMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitMouse;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(rayMouse,out hitMouse,  100f) ) 
		{


			if (hitMouse.transform.gameObject.name == "Play") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				// A carSelect outside 1 to 5, including a missing key read as 0, matches no
				// branch, so Play only plays the sound.
				carSelected = PlayerPrefs.GetInt ("carSelect");
				if(carSelected == 1)
				{
					// Car 1 is always allowed.
					loading.SetActive (true);
					customization = car_2.GetComponent <Customizations>();
					customization.chkSelectingCar();

				}
				if(carSelected == 2)
				{
					int purC = PlayerPrefs.GetInt ("purchsdSirralog");
					// A purchased car (flag 1) starts loading and an unpurchased one shows its
					// popup, as in ButtonPressS3Showroom.
					if(purC == 1)
					{
						loading.SetActive (true);
						customization = car_5.GetComponent <Customizations>();
						customization.chkSelectingCar();
					} else {
						popSirralog.SetActive (true);
					}

				}
				if(carSelected == 3)
				{
					// The same flag-or-popup pattern repeats for cars 3, 4 and 5, each with its
					// own key and popup.
					int purC = PlayerPrefs.GetInt ("purchsdCusata");
					if(purC == 1)
					{
						loading.SetActive (true);
						customization = car_1.GetComponent <Customizations>();
						customization.chkSelectingCar();
					} else {
						popCusata.SetActive (true);
					}
	
				}
				if(carSelected == 4)
				{
					int purC = PlayerPrefs.GetInt ("purchsdNumati");
					if(purC == 1)
					{
						loading.SetActive (true);
						customization = car_3.GetComponent <Customizations>();
						customization.chkSelectingCar();
					} else {
						popNumati.SetActive (true);
					}
	
				}
				if(carSelected == 5)
				{

					int purC = PlayerPrefs.GetInt ("purchsdZerra");
					if(purC == 1)
					{
						loading.SetActive (true);
						customization = car_4.GetComponent <Customizations>();
						customization.chkSelectingCar();
					} else {
						popZerra.SetActive (true);
					}
	
				}


			} 

		
			
	
		} 
	}
}
