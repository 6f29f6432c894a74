/*
 * Offers rewarded ads to get out of being busted, refuel, double coins and earn V$, trying
 * AppLovin first and Unity Ads second. Each request writes its code to "bustedCall": 1 for busted,
 * 2 for fuel, 6 for the coin doubler. The reward arrives later through HandleShowResult for Unity
 * Ads or through onAppLovinEventReceived for AppLovin, and both route it the same way by scene
 * name and code. After a reward is granted in the offline or online branches, the code is set to 3
 * so that branch does not pay again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent(typeof(Button))]
public class GetCoinsButton : MonoBehaviour
{
    public GameObject busted, FuelBar;

    private VehicleFuelBar vehicleFB;
    private Busted bustedScript;

    public MenuManager menuManager;
    public SimpleNET simpleNET;

    public GameObject freeReward;

    public GameObject popRefuel, popEarnedVD;

    void Start()
    {
        // Written here, so the store checks in the ad methods pass unless the key is changed
        // elsewhere.
        PlayerPrefs.SetString("store", "Google");

        AppLovin.InitializeSdk();
        // AppLovin events are sent to the object named "AddGo"; onAppLovinEventReceived handles
        // them.
        AppLovin.SetUnityAdListener("AddGo");

        AppLovin.LoadRewardedInterstitial();
        AppLovin.PreloadInterstitial();

        // The two components are looked up only in the offline city scenes, which are also the
        // only scenes where the reward handlers use them.
        if (Application.loadedLevelName == "Scene4City" || Application.loadedLevelName == "Scene7City2")
        {
            //OFFLINE
            vehicleFB = FuelBar.GetComponent<VehicleFuelBar>();
            bustedScript = busted.GetComponent<Busted>();
        }
    }

    public void ShowAdBusted()
    {
        PlayerPrefs.SetInt("bustedCall", 1);

        if (PlayerPrefs.GetString("store") == "Google")
        {
            //OFFLINE
            if (AppLovin.IsIncentInterstitialReady())
            {
                // A new rewarded ad is requested right after one is shown, so the next request can
                // find one ready.
                AppLovin.ShowRewardedInterstitial();
                AppLovin.LoadRewardedInterstitial();
            }
            else if (Advertisement.IsReady("rewardedVideo"))
            {
                // HandleShowResult receives the outcome of this Unity Ads fallback.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                AndroidMessage.Create("Car Simulator 3D", "No Ads available, Please check your internet connection or try later");
            }
        }
    }

    public void OpenFreeReward()
    {
        freeReward.SetActive(true);
        menuManager.quit = 6;

    }



    public void ShowAdFuel()
    {
        PlayerPrefs.SetInt("bustedCall", 2);

        if (PlayerPrefs.GetString("store") == "Google")
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
                AppLovin.LoadRewardedInterstitial();
            }
            else if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                AndroidMessage.Create("Car Simulator 3D", "No Ads available, Please check your internet connection or try later");
            }
        }
    }

    public void CoinDoublerMethod()
    {
        PlayerPrefs.SetInt("bustedCall", 6);

        if (PlayerPrefs.GetString("store") == "Google")
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
                AppLovin.LoadRewardedInterstitial();
            }
            else if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                AndroidMessage.Create("Car Simulator 3D", "No Ads available, Please check your internet connection or try later");
            }
        }
    }

	private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
	{
        

        // Only Finished grants anything; Skipped and Failed just log.
        switch (result)
		{
            case UnityEngine.Advertisements.ShowResult.Finished:

                // Offline scenes act on codes 1 and 2, networked scenes act on code 6, and any
                // other scene is treated as the garage.
                if (Application.loadedLevelName == "Scene4City" || Application.loadedLevelName == "Scene7City2")
                {
                    //OFFLINE
                    if (PlayerPrefs.GetInt("bustedCall") == 1)
                    {
                        PlayerPrefs.SetInt("bustedCall", 3);
                        bustedScript.ViewAd();
                    }
                    else if (PlayerPrefs.GetInt("bustedCall") == 2)
                    {
                        PlayerPrefs.SetInt("bustedCall", 3);
                        vehicleFB.ViewAd();
                    }
                }
                else if (Application.loadedLevelName == "networkedScene" || Application.loadedLevelName == "networkedScene2")
                {
                    //ONLINE
                    if (PlayerPrefs.GetInt("bustedCall") == 6)
                    {
                        PlayerPrefs.SetInt("bustedCall", 3);
                        simpleNET.coinDoublerGet();
                    }
                }
                else
                {
                    //GARAGE
                        if (PlayerPrefs.GetInt("bustedCall") == 2)
                        {
                            PlayerPrefs.SetInt("bustedCall", 3);
                            PlayerPrefs.SetFloat("fuelAmount", 1.0f);
                            popRefuel.SetActive(true);
                            Debug.Log("Refuel Done");
                            menuManager.xpCoinVD();
                        }

                    //Garage earned VD
                    else
                    {
                        PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 700);
                        popEarnedVD.SetActive(true);
                        Debug.Log("EarnedVDollar");
                        menuManager.xpCoinVD();
                    }
                }
				break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
            case UnityEngine.Advertisements.ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}

    /// <summary>
    /// Uses the same routing as HandleShowResult, driven by AppLovin's event string; only an event
    /// containing "REWARDAPPROVEDINFO" grants a reward.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            if (Application.loadedLevelName == "Scene4City" || Application.loadedLevelName == "Scene7City2")
            {
                //OFFLINE
                if (PlayerPrefs.GetInt("bustedCall") == 1)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                    bustedScript.ViewAd();
                }
                else if (PlayerPrefs.GetInt("bustedCall") == 2)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                    vehicleFB.ViewAd();
                }
            }
            else if (Application.loadedLevelName == "networkedScene" || Application.loadedLevelName == "networkedScene2")
            {
                //ONLINE
                if (PlayerPrefs.GetInt("bustedCall") == 6)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                    simpleNET.coinDoublerGet();
                }
            }
            else
            {
                //GARAGE
                if (PlayerPrefs.GetInt("bustedCall") == 2)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                    PlayerPrefs.SetFloat("fuelAmount", 1.0f);
                    popRefuel.SetActive(true);
                    Debug.Log("Refuel Done");
                    menuManager.xpCoinVD();
                }

                //Garage earned VD
                else
                {
                    PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 700);
                    popEarnedVD.SetActive(true);
                    Debug.Log("EarnedVDollar");
                    menuManager.xpCoinVD();
                }
            }
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // Once a rewarded ad is hidden, another is loaded for the next request.
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
