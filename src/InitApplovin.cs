/*
 * Initializes the Unity Ads and AppLovin SDKs on Start when noAds is not 1 and the store is
 * Google. OneAudience is then initialized with its app key whatever the ad setting.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitApplovin : MonoBehaviour {

	bool isTestMode = false;
	int chkAdShow;
	
	// Use this for initialization
	void Start () {
	
	chkAdShow = PlayerPrefs.GetInt("noAds");
	
	if(chkAdShow != 1)
	{
		if(PlayerPrefs.GetString("store") == "Google")
		{
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	
		    AppLovin.InitializeSdk();
			
		}
	}
	
	OneAudienceUnity oneAudience = GameObject.Find("OneAudience").GetComponent<OneAudienceUnity>();
        oneAudience.init("YOUR_ONEAUDIENCE_APP_KEY");
	
	}
	
	
}
