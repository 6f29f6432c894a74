/*
 * Shows an interstitial ad on Start unless a noAds key exists. In the showroom scene it shows only
 * when ADShowRoom is 1, and it sets that key to 2 so the ad appears once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Applovin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	if(PlayerPrefs.HasKey("noAds"))
	{
		
	}
	
	else if(Application.loadedLevelName == "Scene3Showroom")
	{
		if(PlayerPrefs.GetInt("ADShowRoom") == 1)
		{
			PlayerPrefs.SetInt("ADShowRoom", 2);
			
			Ad();
		}
	}
	
	else
	{
		
	 Ad();
	}
	
	}
	
	
	
	public void Ad()
	{
		if(PlayerPrefs.GetString("store") == "Google")
		{
			if(AppLovin.HasPreloadedInterstitial()) 
			{
		     AppLovin.ShowInterstitial();
			}
			
			else if(Advertisement.IsReady()) 
			{
				 Advertisement.Show();
			}
			
			else
			{
			   // When neither network has an ad ready, this only preloads, so nothing is shown
			   // this time.
			   AppLovin.PreloadInterstitial();
			}
		}
	}
}
