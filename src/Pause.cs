/*
 * Pausing freezes the player car through its RigidbodyPause, swaps the driving buttons for the
 * pause panel, and may show an interstitial ad. Resuming reverses every toggle, clears the billing
 * flags and re-applies the control scheme. The menu button sends the player back to the main menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using EVP;

public class Pause : MonoBehaviour {

	public GameObject btnRepair, btnReset, btnCam, btnPause, btnTC, btnABS, btnESP, bgPanel, btnmanu, btnResume, btnCapture, btnBrake;
	public RigidbodyPause pauseGame;
	public GameObject panelSetting;
	public ControlSwitch control;
	public bool paused;
	public GoogleBilling gBilling;
	private int chkAdShow;

	// Use this for initialization
	void Start () {
		bgPanel.SetActive (false);
		btnmanu.SetActive (false);
		btnResume.SetActive (false);
		// Finds the car by the name "myplayer", which SelectCarInSPMode gives the spawned player
		// car; the lookup fails if no object has that name.
		pauseGame = GameObject.Find ("myplayer").GetComponent<RigidbodyPause> ();
	}
	
	public void PauseGame(){		
		pauseGame.pause = true;
		btnRepair.SetActive (false);
		btnReset.SetActive (false);
		btnCam.SetActive (false);
		btnPause.SetActive (false);
		btnCapture.SetActive (false);
		btnBrake.SetActive (false);
		btnTC.SetActive (false);
		btnABS.SetActive (false);
		btnESP.SetActive (false);
		bgPanel.SetActive (true);
		btnmanu.SetActive (true);
		btnResume.SetActive (true);
		panelSetting.SetActive (true);
		paused = true;
	
		// Ads are skipped while a purchase flow is marked active or once the noAds key exists.
		// Otherwise a preloaded AppLovin interstitial comes first, then Unity Ads, and failing
		// both an interstitial is preloaded for the next pause.
		if (!gBilling.inAppCalled) {
			if (!PlayerPrefs.HasKey ("noAds")) {
				
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				} else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else {
					AppLovin.PreloadInterstitial ();
				}
			
		}
	}
	}

	public void ResumeGame()
	{
		pauseGame.pause = false;
		btnRepair.SetActive (true);
		btnReset.SetActive (true);
		btnCam.SetActive (true);
		btnPause.SetActive (true);
		btnTC.SetActive (true);
		btnABS.SetActive (true);
		btnESP.SetActive (true);		
		btnCapture.SetActive (true);
		btnBrake.SetActive (true);
		bgPanel.SetActive (false);
		btnmanu.SetActive (false);
		btnResume.SetActive (false);
		panelSetting.SetActive (false);
		paused = false;
		// Clears the billing state, so the next pause may show an ad again.
		gBilling.back = 0;
		gBilling.inAppCalled = false;
		// ControlType runs now and again 0.3 s later through CtrlType. Invoke finds that method by
		// its string name, so renaming CtrlType stops the second call.
		control.ControlType();
		Invoke ("CtrlType", 0.3f);
	}

	public void CtrlType(){
		control.ControlType ();
	}

	public void ManuGame()
	{
		// BackBtn 2 records for the menu scene that the player came back from a game.
		PlayerPrefs.SetInt ("BackBtn", 2);
		Application.LoadLevel ("Menu 1");
	}

}
