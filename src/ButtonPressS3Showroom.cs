/*
 * Eleven-car showroom launcher. A click on "Play" or "DriveIt" reads "carSelect", and each car is
 * usable when its own PlayerPrefs flag is 1 or when the XP read in Start meets that car's
 * threshold. Thresholds for cars 2 to 11 are 50, 75, 100, 150, 200, 300, 500, 750, 1000 and 1500,
 * and car 1 is always usable. A usable car stores its number in "carpp", shows loading, runs
 * chkSelectingCar on its object and then ChkMap.GoPress. A locked car shows its popup instead.
 */
using UnityEngine;


public class ButtonPressS3Showroom : MonoBehaviour {
	public AudioClip sound;
	public GameObject loading;
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;
	public GameObject car_5;
	public GameObject car_6;
	public GameObject car_7;
	public GameObject car_8;
	public GameObject car_9;
	public GameObject car_10;
	public GameObject car_11;
	public GameObject popSirralog;
	public GameObject popCusata;
	public GameObject popNumati;
	public GameObject popZerra;
	public GameObject popCar6;
	public GameObject popCar7;
	public GameObject popCar8;
	public GameObject popCar9;
	public GameObject popCar10;
	public GameObject popCar11;
	public GameObject chkMapObject;
	private ChkMap chkMap;
	
	
	void Awake () {
		if(gameObject.GetComponent<AudioSource>() == null) {
			gameObject.AddComponent<AudioSource>();	
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Stop();	
		}
	}

	void Start () {
		// XP is read once, so XP gained while this scene stays open unlocks nothing until Start
		// runs again.
		xP =  PlayerPrefs.GetInt("xP");
		// chkMapObject must carry a ChkMap, because every successful launch calls GoPress on it.
		chkMap = chkMapObject.GetComponent<ChkMap> ();
	}
	
	
	
	private Customizations customization;
	int carSelected;
	int xP;
	// Update is called once per frame
	void Update () {

		Ray rayMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitMouse;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(rayMouse,out hitMouse,  100f) ) 
		{


			// Both object names share one launch path.
			if (hitMouse.transform.gameObject.name == "Play" || hitMouse.transform.gameObject.name == "DriveIt") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				carSelected = PlayerPrefs.GetInt ("carSelect");
				// Car 1 skips both the flag and the XP check.
				if(carSelected == 1)
				{
					// The chosen number is saved to "carpp" before loading begins.
					PlayerPrefs.SetInt("carpp",1);
					loading.SetActive (true);
					customization = car_2.GetComponent <Customizations>();
					customization.chkSelectingCar();
					chkMap.GoPress();
				}
				if(carSelected == 2)
				{
					int purC = PlayerPrefs.GetInt ("purchsdSirralog");
					// Unpurchased with xP 60, 60 >= 50 lets car 2 launch. With xP 40, popSirralog
					// appears instead.
					if(purC == 1 || xP >= 50)
					{
						PlayerPrefs.SetInt("carpp",2);
						loading.SetActive (true);
						customization = car_5.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popSirralog.SetActive (true);
					}
					
				}
				if(carSelected == 3)
				{
					// Cars 3, 4, 6, 8, 9 and 10 read "car6", "car7", "car11", "car8", "car9" and
					// "car10", whose numbers differ from the selection numbers. Car 6, for
					// example, uses key "car11" and object car_11 at 200 XP.
					int unlockC = PlayerPrefs.GetInt ("car6");
					if(unlockC == 1 || xP >= 75)
					{
						PlayerPrefs.SetInt("carpp",3);
						loading.SetActive (true);
						customization = car_6.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar6.SetActive (true);
					}
				}
				if(carSelected == 4)
				{
					
					int unlockC = PlayerPrefs.GetInt ("car7");
					if(unlockC == 1 || xP >= 100)
					{
						PlayerPrefs.SetInt("carpp",4);
						loading.SetActive (true);
						customization = car_7.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar7.SetActive (true);
					}
				}
				if(carSelected == 5)
				{
					// Cars 2, 5, 7 and 11 use purchase keys and map to car_5, car_1, car_3 and
					// car_4.
					int purC = PlayerPrefs.GetInt ("purchsdCusata");
					if(purC == 1 || xP >= 150)
					{
						PlayerPrefs.SetInt("carpp",5);
						loading.SetActive (true);
						customization = car_1.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCusata.SetActive (true);
					}

				}
				if(carSelected == 6)
				{
					int unlockC = PlayerPrefs.GetInt ("car11");
					if(unlockC == 1 || xP >= 200)
					{
						PlayerPrefs.SetInt("carpp",6);
						loading.SetActive (true);
						customization = car_11.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar11.SetActive (true);
					}
				}
				if(carSelected == 7)
				{
					int purC = PlayerPrefs.GetInt ("purchsdNumati");
					if(purC == 1 || xP >= 300)
					{
						PlayerPrefs.SetInt("carpp",7);
						loading.SetActive (true);
						customization = car_3.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popNumati.SetActive (true);
					}
					
				}
				if(carSelected == 8)
				{
					int unlockC = PlayerPrefs.GetInt ("car8");
					if(unlockC == 1 || xP >= 500)
					{
						PlayerPrefs.SetInt("carpp",8);
						loading.SetActive (true);
						customization = car_8.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar8.SetActive (true);
					}
				}

				if(carSelected == 9)
				{
					int unlockC = PlayerPrefs.GetInt ("car9");
					if(unlockC == 1 || xP >= 750)
					{
						PlayerPrefs.SetInt("carpp",9);
						loading.SetActive (true);
						customization = car_9.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar9.SetActive (true);
					}
				}

				if(carSelected == 10)
				{
					int unlockC = PlayerPrefs.GetInt ("car10");
					if(unlockC == 1 || xP >= 1000)
					{
						PlayerPrefs.SetInt("carpp",10);
						loading.SetActive (true);
						customization = car_10.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popCar10.SetActive (true);
					}
				}
				if(carSelected == 11)
				{
					int purC = PlayerPrefs.GetInt ("purchsdZerra");
					if(purC == 1 || xP >= 1500)
					{
						PlayerPrefs.SetInt("carpp",11);
						loading.SetActive (true);
						customization = car_4.GetComponent <Customizations>();
						customization.chkSelectingCar();
						chkMap.GoPress();
					} else {
						popZerra.SetActive (true);
					}

				}


			} 

			
	
		} 
	}
}
