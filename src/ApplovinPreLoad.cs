/*
 * Preloads an interstitial on Start for the Google store unless noAds exists.
 */
using UnityEngine;

public class ApplovinPreLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	if(PlayerPrefs.HasKey("noAds"))
	{
		
	}
	
	else if(PlayerPrefs.GetString("store") == "Google")
	{
		 AppLovin.PreloadInterstitial();
	}
	}
	
}
