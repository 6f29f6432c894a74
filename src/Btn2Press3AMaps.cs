/*
 * Drives the city-selection screen: a left click that hits Btn_City1 or Btn_City2 stores the
 * chosen city under spcity or mpcity, depending on the spORmp preference, and loads the showroom
 * scene. Start may also open a two-step rating prompt whose answers are kept in the rated
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn2Press3AMaps : MonoBehaviour {
    public AudioClip sound;
    string rateText = "How about a rating on the Store, then?";
    string rateUrl = "https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulator3D&hl=en";
	// Use this for initialization
	void Awake()
	{
		if (this.gameObject.GetComponent<AudioSource>() == null) 
		{
			this.gameObject.AddComponent<AudioSource>();
			this.gameObject.GetComponent<AudioSource>().clip = sound;
			this.gameObject.GetComponent<AudioSource>().Stop();
		}
	}

	void Start () {
		PlayerPrefs.SetInt ("playermode", 1);
		// The prompt appears when rated is 2 and citylover is a multiple of 5, including 0 when
		// the key is unset; answering Yes opens the rate popup, and No stores 3.
		if (PlayerPrefs.GetInt ("citylover") % 5 == 0) {
			if (PlayerPrefs.GetInt ("rated") == 2) {
				AndroidDialog androidDialog = AndroidDialog.Create ("Car Simulator 3D", "Enjoying This Game?", "Yes!", "Not Really");
				androidDialog.ActionComplete += OnDialogClose;
			}
		}
	}

	// Update is called once per frame
	void Update () {
        Ray ray;
        RaycastHit hit;
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit, 100))
            {
				// Any hit within 100 units plays the click sound, and because PlayOneShot is given
				// the clip directly, it plays even when an existing AudioSource had no clip set.
				this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
                if (hit.transform.gameObject.name == "Btn_City1")
                {
					// When spORmp is neither 1 nor 2, the click selects nothing and the scene
					// stays.
					if (PlayerPrefs.GetInt ("spORmp") == 1) 
					{
						PlayerPrefs.SetInt ("spcity", 1);
						Application.LoadLevel ("Scene3Showroom");
					} 
					else if (PlayerPrefs.GetInt ("spORmp") == 2) 
					{
						PlayerPrefs.SetInt ("mpcity", 1);
						Application.LoadLevel ("Scene3Showroom");
					}
                }
                else if(hit.transform.gameObject.name == "Btn_City2")
                {
					if (PlayerPrefs.GetInt ("spORmp") == 1) 
					{
						PlayerPrefs.SetInt ("spcity", 2);
						Application.LoadLevel ("Scene3Showroom");
					} 
					else if (PlayerPrefs.GetInt ("spORmp") == 2)
					{
						PlayerPrefs.SetInt ("mpcity", 2);
						Application.LoadLevel ("Scene3Showroom");
					}
                }

            }
        }
	}
	/// <summary>
	/// Rated stores 1 and Declined stores 3, which stop future prompts, while Remind stores 2 so
	/// the prompt can return.
	/// </summary>
	void onRatePopUpClose(AndroidDialogResult result) 
	{
		switch (result)
		{
		case AndroidDialogResult.RATED:
			PlayerPrefs.SetInt("rated",1);
			break;
		case AndroidDialogResult.REMIND:
			PlayerPrefs.SetInt("rated",2);
			break;
		case AndroidDialogResult.DECLINED:
			PlayerPrefs.SetInt("rated",3);
			break;
		}
	}
	private void OnDialogClose(AndroidDialogResult result) 
	{
		switch (result)
		{
		case AndroidDialogResult.YES:
			AndroidRateUsPopUp androidDialog = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl, "Ok, sure", "Later", "No, thanks");
			androidDialog.ActionComplete += onRatePopUpClose;
			break;
		case AndroidDialogResult.NO:
			PlayerPrefs.SetInt("rated",3);
			break;
		}
	}
}
