/*
 * Turns left clicks on 3D menu objects into actions. Each frame, Update casts a ray from the main
 * camera through the mouse and, when it hits a collider within 100 units, branches on the hit
 * object's name. The single and multiplayer choices write "spORmp" as 1 or 2, show the loading
 * object and change scene. Other names close or open panels, submit a leaderboard score, show
 * achievements, open store pages or quit.
 */
using UnityEngine;
using SA.Common.Pattern;
using EVP;


public class BtnPressS2lvls : MonoBehaviour {
	public AudioClip sound;
	public GameObject loading;
	public GameObject DailyBonus;
	public GameObject exitManu;
	public GameObject canvasUI;

	public LBGoogle GoogleLB;
	public Achievements achievements;



	/// <summary>
	/// An AudioSource is added only when none exists, and sound is set as the clip only then. Every
	/// click passes sound to PlayOneShot directly, so an existing source works too.
	/// </summary>
	void Awake () {
		if(gameObject.GetComponent<AudioSource>() == null) {
			gameObject.AddComponent<AudioSource>();	
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Stop();	
		}
	}


	void Update () {
		Ray rayMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitMouse;
		// Only the frame the button goes down counts, and a click that hits nothing within 100
		// units is ignored.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(rayMouse,out hitMouse,  100f) ) 
		{

			if (hitMouse.transform.gameObject.name == "SP") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				// The mode goes into PlayerPrefs before the scene change, so it outlasts the load.
				PlayerPrefs.SetInt ("spORmp",1);
				loading.SetActive (true);
				Application.LoadLevel ("Scene2lvlsB");

			} else if (hitMouse.transform.gameObject.name == "MP"||hitMouse.transform.gameObject.name == "DailyBonus") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				PlayerPrefs.SetInt ("spORmp",2);
				loading.SetActive (true);
				Application.LoadLevel ("Scene3AMaps");
			} else if (hitMouse.transform.gameObject.name == "close") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				DailyBonus.SetActive (false);
			} else if (hitMouse.transform.gameObject.name == "Exit") {
				// The exit menu replaces the canvas UI; nothing here turns the canvas back on.
				GetComponent<AudioSource>().PlayOneShot(sound);
				exitManu.SetActive (true);
				canvasUI.SetActive (false);
			} else if (hitMouse.transform.gameObject.name == "FreeVD") {
				GetComponent<AudioSource>().PlayOneShot(sound);
				Application.LoadLevel ("Scene5FreeVD");

			} else if(hitMouse.transform.gameObject.name == "SubmitScore") { 
				GetComponent<AudioSource>().PlayOneShot(sound);

				// A connection is requested only when not already connected, and the score is
				// submitted straight after without waiting for it.
				if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
					GooglePlayConnection.Instance.connect();
				}
				GoogleLB.SubmitScoreToGoogleLB();
 
			} else if (hitMouse.transform.gameObject.name == "AchievementsBtn") { 
				GetComponent<AudioSource>().PlayOneShot(sound);
				achievements.showAchievementsUI1();
			} else if( hitMouse.transform.gameObject.name == "OtherGames"){
				// "OtherGames" and "OtherGames2" open the same store page and, unlike the other
				// buttons, play no click sound.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulatorMW");
			} else if (hitMouse.transform.gameObject.name == "Later") {
				Application.Quit();
			} else if (hitMouse.transform.gameObject.name == "Rate") {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulator3D&hl=en");
			}else if( hitMouse.transform.gameObject.name == "OtherGames2"){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulatorMW");
			}



	
		} 
	}


}
