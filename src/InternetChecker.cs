using UnityEngine;

/// <summary>
/// Sets internetConnectBool from device reachability, then from a ping that must finish within
/// waitingTime seconds.
/// </summary>
public class InternetChecker : MonoBehaviour
{
	const bool allowCarrierDataNetwork = false;

	const string pingAddress = "8.8.8.8";

	// How long to wait until we time out on a ping request
	const float waitingTime = 5.0f;

	public GameObject uiNoInternet;
	public GameObject disable;

	public bool internetConnectBool;

	Ping ping;
	float pingStartTime;

	public void Start()
	{
		// Check if the device cannot reach the internet
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			InternetIsNotAvailable();
		}

		else
		{
			// Create new ping
			ping = new Ping(pingAddress);

			// Save ping request time
			pingStartTime = Time.time;
		}
	}

	public void Update()
	{
		// Polled every frame. A finished ping means available, and 5 s without a reply means
		// unavailable. The ping is cleared so each outcome fires once.
		if (ping != null)
		{
			bool stopCheck = true;

			if (ping.isDone)
				InternetAvailable();

			else if (Time.time - pingStartTime < waitingTime)
				stopCheck = false;

			else
				InternetIsNotAvailable();

			if (stopCheck)
				ping = null;
		}
	}

	
	public void InternetIsNotAvailable()
	{
		// UI is toggled only in networkedScene. The flag is updated in every scene.
		if(Application.loadedLevelName=="networkedScene")
		{
			uiNoInternet.SetActive(true);
			disable.SetActive(true);
		}
		internetConnectBool=false;
	}

	
	public void InternetAvailable()
	{
		//now internet connection is available
		if(Application.loadedLevelName=="networkedScene")
		{
			uiNoInternet.SetActive(false);
		}
		internetConnectBool=true;
	}

	public void InternetCheck()
	{

        // Check if the device cannot reach the internet
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            InternetIsNotAvailable();
        }

        else
        {
            // Create new ping
            ping = new Ping(pingAddress);

            // Save ping request time
            pingStartTime = Time.time;
        }
	}

	public void BtnExit()
	{
		// BackBtn 2 makes LoadingBar in Menu 1 skip the loading bar and open the menu directly.
		PlayerPrefs.SetInt("BackBtn",2);
		Application.LoadLevel("Menu 1");
	}

	public void BtnRetry()
	{
		Application.LoadLevel("networkedScene");
	}
}
