/*
 * Loads saved volumes, name, language and control scheme into the settings UI, or writes defaults
 * on first run. UI callbacks save each change to PlayerPrefs straight away. The city scenes have
 * no name or language controls, and only Scene7City2 has a flight sound that follows the sound
 * volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

	public Slider sliderVolumeMusic;
	public Slider sliderVolumeSound;

	public Sprite sprSteer, sprSteerBorder;
	public Sprite sprTilt, sprTiltBorder;
	public Sprite sprSlider, sprSliderBorder;

	public Image imgSteer, imgTilt, imgSlider;

	public InputField inputName;

	public Dropdown drpLanguage;

	public Button btnYes, btnCancel;

	float volMusic, volSound;
	bool isChanged;
	public GameObject goChangeLang;

	public GameObject flightSound;

	void Start () {
		
		// All listed keys must exist; if any one is missing, the defaults branch overwrites
		// volumes and control.
		if(PlayerPrefs.HasKey("MusicVol") && PlayerPrefs.HasKey("SoundVol") &&
			PlayerPrefs.HasKey ("control") && PlayerPrefs.HasKey ("uname") &&
			PlayerPrefs.HasKey ("Language") && PlayerPrefs.HasKey ("control")){

			volMusic = PlayerPrefs.GetFloat ("MusicVol");
			volSound = PlayerPrefs.GetFloat ("SoundVol");
			sliderVolumeMusic.value = volMusic;
			sliderVolumeSound.value = volSound;

			// Scene4City and Scene7City2 have no name field or language dropdown, so both are
			// skipped there.
			if (SceneManager.GetActiveScene ().name != "Scene4City" &&
				SceneManager.GetActiveScene ().name != "Scene7City2") {
				inputName.text = PlayerPrefs.GetString ("uname");
				drpLanguage.value = PlayerPrefs.GetInt ("Language");
			}

			if (SceneManager.GetActiveScene ().name == "Scene7City2") {
				flightSound.GetComponent<AudioSource> ().volume = volSound;
			}

			if(PlayerPrefs.GetString ("control") == "steer")
			{
				typeSteer ();
			}
			else if(PlayerPrefs.GetString ("control") == "slider")
			{
				typeSlider ();
			}
			else if(PlayerPrefs.GetString ("control") == "tilt")
			{
				typeTilt ();
			}
		}
		else
		{
			// Defaults are half volume for both sliders and the slider control scheme.
			PlayerPrefs.SetFloat ("MusicVol", 0.5f);
			PlayerPrefs.SetFloat ("SoundVol", 0.5f);
			sliderVolumeMusic.value = 0.5f;
			sliderVolumeSound.value = 0.5f;
			PlayerPrefs.SetString ("control", "slider");

			if (SceneManager.GetActiveScene ().name != "Scene4City" &&
				SceneManager.GetActiveScene ().name != "Scene7City2") {
				// The int overload of Random.Range excludes its upper bound, giving names from
				// Player1 to Player9999998.
				inputName.text = "Player" + Random.Range (1, 9999999);
				saveName ();
				PlayerPrefs.SetInt ("Language", 0);
			}	

			if (SceneManager.GetActiveScene ().name == "Scene7City2") {
				flightSound.GetComponent<AudioSource> ().volume = 0.5f;
			}
		}

	}
	
	public void musicSave()
	{		
		// Reading the value back snaps the slider to exactly what was stored.
		PlayerPrefs.SetFloat ("MusicVol", sliderVolumeMusic.value);
		sliderVolumeMusic.value = PlayerPrefs.GetFloat ("MusicVol");
	}

	public void soundSave()
	{
		PlayerPrefs.SetFloat ("SoundVol", sliderVolumeSound.value);
		sliderVolumeSound.value = PlayerPrefs.GetFloat ("SoundVol");	

		if (SceneManager.GetActiveScene ().name == "Scene7City2") {
			flightSound.GetComponent<AudioSource> ().volume = sliderVolumeSound.value;
		}
	}

	/// <summary>
	/// Each type method gives the chosen scheme its border sprite, clears the border from the other
	/// two and saves the choice.
	/// </summary>
	public void typeSteer()
	{
		imgSteer.sprite = sprSteerBorder;
		imgTilt.sprite = sprTilt;
		imgSlider.sprite = sprSlider;
		PlayerPrefs.SetString ("control", "steer");
	}

	public void typeTilt()
	{
		imgTilt.sprite = sprTiltBorder;
		imgSteer.sprite = sprSteer;
		imgSlider.sprite = sprSlider;
		PlayerPrefs.SetString ("control", "tilt");
	}

	public void typeSlider()
	{
		imgSlider.sprite = sprSliderBorder;
		imgSteer.sprite = sprSteer;
		imgTilt.sprite = sprTilt;
		PlayerPrefs.SetString ("control", "slider");
	}

	public void saveName()
	{	
		PlayerPrefs.SetString ("uname", inputName.text.ToString ());	
	}

	/// <summary>
	/// If the saved language is 0, the confirm panel opens on every call. Otherwise the first call
	/// only sets isChanged and the next one opens the panel, because a dropdown change is reported
	/// on the first assignment in Start too.
	/// </summary>
	public void changeLang()
	{
		
		if (PlayerPrefs.GetInt ("Language") == 0) {
			isChanged = true;
		}

		if (isChanged) {
			goChangeLang.SetActive (true);
		} else {
			isChanged = true;
		}
	}

	/// <summary>
	/// Saves the chosen language and reloads the menu so its texts are built again.
	/// </summary>
	public void changeLangConfirm()
	{		
		PlayerPrefs.SetInt ("Language", drpLanguage.value);	
		SceneManager.LoadScene ("Menu 1");			
	}

	public void cancelLang()
	{
		// Puts the dropdown back to the saved language, so the panel can be cancelled without a
		// change.
		drpLanguage.value = PlayerPrefs.GetInt ("Language");
		goChangeLang.SetActive (false);
	}

	/// <summary>
	/// This and the next three methods open fixed web pages in the device browser.
	/// </summary>
	public void privacyUrl()
	{
		Application.OpenURL ("https://sites.google.com/site/selrovia/home");
	}

	public void appLinkRacingCombat()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.DraroVio.RacingCombat&hl=en");
	}

	public void appLinkWanted()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulatorMW");
	}

	public void appLinkSUV()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Selrovia.SuvSimulator4X4");
	}


}
