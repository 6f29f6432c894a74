/*
 * Handles the options on the busted screen. Start finds the RigidbodyPause on "myplayer" and the
 * CashManager, and records the current scene in "LoadedScene". ViewAd and the paid option both
 * unpause, hide the panel, set "Busted" to 2 and reload that scene. The last three methods set
 * "BackBtn" to 2 and load "Menu 1".
 */
using UnityEngine;

public class Busted : MonoBehaviour {

	public GameObject busted;
	public GameObject uiDisableBtn;

	private EVP.RigidbodyPause pauseGame;

	public GameObject cashManager;
	private CashManager vDollarUpdate;
	public GameObject InsufficientVD;


	// Use this for initialization
	void Start () {
		// Needs an object named "myplayer" carrying RigidbodyPause when the scene starts.
		pauseGame = GameObject.Find ("myplayer").GetComponent<EVP.RigidbodyPause>();
		vDollarUpdate = cashManager.GetComponent<CashManager>();


		// Recorded here so the reloads below return to the scene this component started in.
		PlayerPrefs.SetString("LoadedScene", Application.loadedLevelName);
	}

	public void ViewAd()
	{
		uiDisableBtn.SetActive (false);
		pauseGame.pause = false;
		busted.SetActive(false);
		PlayerPrefs.SetInt ("Busted", 2);
		
		{
			Application.LoadLevel(PlayerPrefs.GetString("LoadedScene"));
		}
	}

	public void Use700VDollar()
	{
		// With 1000 stored, 300 remains and cashUpdate refreshes the display. With 699,
		// InsufficientVD opens and nothing changes.
		if (PlayerPrefs.GetInt ("EarnedVDollar") >= 700) {
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") - 700);
			vDollarUpdate.cashUpdate ();
			uiDisableBtn.SetActive (false);
			pauseGame.pause = false;
			busted.SetActive(false);
			PlayerPrefs.SetInt ("Busted", 2);
			
			{
				Application.LoadLevel(PlayerPrefs.GetString("LoadedScene"));
			}

		} else {
			InsufficientVD.SetActive (true);
		}
	}
	public void BuyScene()
	{
		PlayerPrefs.SetInt ("BackBtn", 2);
		Application.LoadLevel("Menu 1");
	}
	public void FreeVDScene()
	{
		PlayerPrefs.SetInt ("BackBtn", 2);
		Application.LoadLevel ("Menu 1");
	}

	public void MainMenu()
	{
		PlayerPrefs.SetInt ("BackBtn", 2);
		Application.LoadLevel ("Menu 1");
	}
}
