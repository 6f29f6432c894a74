/*
 * Drives the main menu scene: it opens and closes the menu, garage and feature panels, and grants
 * two currency rewards stored in PlayerPrefs. Each open panel writes a code into quit, and Update
 * reads that code so Escape closes the right panel. Start restores the reward and mode state. The
 * timed reward saves its ready time as minutes since midnight in "Hr" and the day number in
 * "Date", and Update counts timeLeft down only while GotTime is set. citySelect saves the mode
 * toggles as "cop" and "mod" codes before it loads a city scene, and Start reads them back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using SA.Common.Pattern;
using UnityEngine.Analytics;
using System.Collections.Generic;
using System;

public class MenuManager : MonoBehaviour 
{
	public Image carFuel;

	public GameObject ImgTopBand;

	public GameObject Menu;
	public GameObject Garage;
	public GameObject SplashImg;

	public GameObject BlockSetting;
	public GameObject BlockFree;
	public GameObject BlockLA;
	public GameObject BlockSimulator;
	public GameObject BlockMP;
	public GameObject BlockInApp;
	public GameObject stuntPark;

	public GameObject RaceTrophy;
	/// <summary>
	/// Target scale for the trophy's punch tween while the race reward is claimable.
	/// </summary>
	public float value1;

	/// <summary>
	/// Seconds left until the timed reward can be claimed.
	/// </summary>
	float timeLeft;
	public Text txtTime;

	public GameObject timerObject;

	public GameObject freeRewardObject;
	public GameObject[] effectObj;

	public Sprite backSprite;
	public Sprite closeSprite;
	public Image imgBackClose;

	bool timeReward;
	/// <summary>
	/// Gates the countdown in Update and is cleared when timeLeft reaches zero.
	/// </summary>
	bool GotTime;
	public GameObject txtOpenHrReward;
	public Button btnTimeReward;


	public Text VDTxt;
	public Image imgRaceReward;
	public Button btnRaceReward;

	public GameObject insuffDollar;

	public GameObject areYouSure;

	public CarSelection carSelection;

	/// <summary>
	/// 1 makes GarageClose ask to quit the game; 2 makes it step back inside the garage. GarageInit
	/// sets 2 and garageCloseBool restores 1.
	/// </summary>
	int closeBtn=1;
	public GameObject selectUnlockCar;

	public GameObject popTimeReward;
	/// <summary>
	/// Scale the time reward popup grows to when it is shown.
	/// </summary>
	public float valPopTimeScale;

	public Toggle CopMode;
	public Toggle TrafficMod;
	public GameObject loadingTxt;

	public GameObject PopFuelBar;
	public Button btnRefill;
	public LoadingBar loading;
	Color colorAlpha;
	/// <summary>
	/// Code of the open panel, read by Escape in Update: 1 menu, 2 garage, 3 settings, 4 LA block,
	/// 5 in-app, 6 free coins, 7 simulator, 8 multiplayer, 9 fuel popup, 10 stunt park.
	/// </summary>
	public int quit;

	int userCount;

	public Text txtXp;
	public Text txtVD;

	public Text txtPlayer;
	public GameObject loadingMPTxt;

	void Start () 
	{
		// -1 is SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout = -1;
		if(!PlayerPrefs.HasKey("raceReward"))
		{
			PlayerPrefs.SetInt ("raceReward", 0);
		}
		// Only on the first launch: starts a two-hour wait before the first timed reward and
		// schedules a local notification for when it ends.
		if(!PlayerPrefs.HasKey("TimeRewardStart"))
		{
			btnTimeReward.interactable = false;
			timeReward = true;
			PlayerPrefs.SetInt ("TimeRewardStart", 2);
			timeLeft = 2 * 3600;
			timerClock ();
			// Ready time as minutes since midnight, two hours ahead; for example, at 14:30 this
			// stores 16*60+30 = 990.
			PlayerPrefs.SetInt ("Hr", ((DateTime.Now.Hour+2) * 60 + DateTime.Now.Minute) );
			PlayerPrefs.SetInt ("Date", (DateTime.Today - DateTime.MinValue).Days);

			AndroidNotificationBuilder n = new AndroidNotificationBuilder(
				SA.Common.Util.IdFactory.NextId,
				"Car Simulator",
				"Your Hourly Reward is Ready.",
				60 * 60 * 2);

			// Scheduling notification
			AndroidNotificationManager.Instance.ScheduleLocalNotification(n);
		}
		// Resumes a wait saved earlier today; subTime is the minutes left, e.g. stored 990 at
		// 15:15 (915) leaves 75. On a first run this block runs at once and finds 120.
		if (PlayerPrefs.GetInt ("TimeRewardStart")==2) 
		{
			//in hr
			if (PlayerPrefs.GetInt ("Date") == (DateTime.Today - DateTime.MinValue).Days) 
			{
				//current time
				int currTime = (DateTime.Now.Hour * 60 + DateTime.Now.Minute);

				//sub both

				int subTime = (PlayerPrefs.GetInt ("Hr")) - currTime;

				//if less
				if (subTime > 0) 
				{
					// The countdown resumes from the remaining minutes, so the seconds left over
					// at save time are dropped. For example, 45 minutes left gives 2700 seconds.
					// The first-run block above may have started the clock already.
					LeanTween.cancel (timerObject);
					// The clock animation is restarted after the cancel above, so only one
					// rotation chain runs.
					timerClock ();
					btnTimeReward.interactable = false;
					timeLeft = (subTime)*60.0f;
					GotTime = true;
				} 
				else 
				{
					// The ready time has already passed today, so the claim button is enabled and
					// the ready label replaces the countdown.
					btnTimeReward.interactable = true;
					txtOpenHrReward.SetActive (true);
					txtTime.gameObject.SetActive (false);
					LeanTween.cancel (timerObject);
				}
			}
		}
		// "Date" counts days from the start of the calendar, so the same day number in a later
		// month is another day.
		if (PlayerPrefs.GetInt ("Date") != (DateTime.Today - DateTime.MinValue).Days) 
		{
			// On any other day the reward becomes claimable, whatever time was left.
			btnTimeReward.interactable = true;
			txtOpenHrReward.SetActive (true);
			txtTime.gameObject.SetActive (false);
			LeanTween.cancel (timerObject);
		}

		// Race progress runs 0 to 10 and sets the fill; for example, 4 gives 0.4.
		imgRaceReward.fillAmount = PlayerPrefs.GetInt ("raceReward")/10.0f;


		// Only a count of exactly 10 enables claiming. The trophy then pulses endlessly until
		// raceReward cancels its tween.
		if (PlayerPrefs.GetInt ("raceReward") == 10) 
		{
			btnRaceReward.interactable = true;
			LeanTween.scale (RaceTrophy, new Vector3 (value1, value1, value1), 1f).setEase (LeanTweenType.punch).setLoopPingPong(-1);
		} 
		else 
		{
			btnRaceReward.interactable = false;
		}

		// Both start animations that keep repeating themselves.
		effectMethod ();
		shakeReward ();

		// Defaults are cop 1 and mod 3, which read back as toggles on; a stored 2 turns either
		// off. On a first run the toggles keep their scene state.
		if(!(PlayerPrefs.HasKey("cop")&&PlayerPrefs.HasKey("mod")))
		{
			PlayerPrefs.SetInt ("cop", 1);
			PlayerPrefs.SetInt ("mod", 3);
		}
		else
		{
			if (PlayerPrefs.GetInt ("cop") == 2) 
			{
				CopMode.isOn = false;
			} 
			else 
			{
				CopMode.isOn = true;
			}
			if (PlayerPrefs.GetInt ("mod")== 2) 
			{
				TrafficMod.isOn = false;
			} 
			else 
			{
				TrafficMod.isOn = true;
			}
		}




		// Preloads an interstitial so ads() has one ready later.
		AppLovin.InitializeSdk ();
		if (!AppLovin.HasPreloadedInterstitial ()) 
		{
			AppLovin.PreloadInterstitial ();
		}
	}

	//race trophy
	public void raceReward()
	{
		// Pays 700 and refreshes the label, resets progress to 0, and animates the fill from full
		// to empty over 0.5 s.
		PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 700);
		VDTxt.text = PlayerPrefs.GetInt ("EarnedVDollar").ToString ();

		btnRaceReward.interactable = false;
		LeanTween.cancel (RaceTrophy);

		PlayerPrefs.SetInt ("raceReward", 0);

		LeanTween.value (this.gameObject, 1, 0, 0.5f).setOnUpdate ((float value) => 
		{
			imgRaceReward.fillAmount = value;
		});
	}

	/// <summary>
	/// Claims the timed reward: pays 700, then restarts the two-hour wait with the same "Hr" and
	/// "Date" records as the first launch. subTime is normally 120, so the old notification is
	/// replaced and the countdown starts at 7200 seconds.
	/// </summary>
	public void timeRewardMethod()
	{
		PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 700);
		VDTxt.text = PlayerPrefs.GetInt ("EarnedVDollar").ToString ();

		timeReward = true;
		PlayerPrefs.SetInt ("TimeRewardStart", 2);
		timeLeft = 2 * 3600;
		timerClock ();
		PlayerPrefs.SetInt ("Hr", ((DateTime.Now.Hour+2) * 60 + DateTime.Now.Minute) );
		PlayerPrefs.SetInt ("Date", (DateTime.Today - DateTime.MinValue).Days);

		int currTime = (DateTime.Now.Hour * 60 + DateTime.Now.Minute);

		int subTime = (PlayerPrefs.GetInt ("Hr")) - currTime;

		//if less
		if (subTime > 0) 
		{
			AndroidNotificationManager.Instance.CancelAllLocalNotifications();

			AndroidNotificationBuilder n = new AndroidNotificationBuilder(
				SA.Common.Util.IdFactory.NextId,
				"Car Simulator",
				"Your Hourly Reward is Ready.",
				60 * 60 * 2);

			// Scheduling notification
			AndroidNotificationManager.Instance.ScheduleLocalNotification(n);

			btnTimeReward.interactable = false;
			timeLeft = (subTime)*60.0f;
			GotTime = true;
		} 

		txtTime.gameObject.SetActive (true);
		txtOpenHrReward.SetActive (false);

		popTimeReward.SetActive (true);
		// The popup grows over 0.4 s, and then SetAlphaPopTimeReward drops its image alpha to 0.4.
		LeanTween.scale (popTimeReward, new Vector3 (valPopTimeScale, valPopTimeScale, valPopTimeScale), 0.4f).setOnComplete(SetAlphaPopTimeReward).setEase (LeanTweenType.easeSpring);
	}

	void SetAlphaPopTimeReward()
	{
		Color col = popTimeReward.GetComponent<Image> ().color;
		col.a = 0.4f;
		popTimeReward.GetComponent<Image> ().color = col;
	}

	/// <summary>
	/// Refreshes the top bar from PlayerPrefs; fillFuel calls it 2 s later, after the 1 s fuel
	/// tween has ended.
	/// </summary>
	public void xpCoinVD()
	{
		txtXp.text = PlayerPrefs.GetInt ("xP").ToString ();
		txtVD.text = PlayerPrefs.GetInt ("EarnedVDollar").ToString ();
		carFuel.fillAmount = PlayerPrefs.GetFloat ("fuelAmount");
		txtPlayer.text = PlayerPrefs.GetString ("uname");
	}

	/// <summary>
	/// Sets code 9 so that Escape closes the fuel popup.
	/// </summary>
	public void fuelBack()
	{
		quit = 9;
	}

	/// <summary>
	/// Opens the fuel popup only when the tank is not full.
	/// </summary>
	public void refuel()
	{
		if (carFuel.GetComponent<Image> ().fillAmount != 1) 
		{
			PopFuelBar.SetActive (true);
			quit = 9;
		}
	}

	public void fillFuel()
	{
		// A refill costs 700. The bar tweens from its current level to full over 1 s, while the
		// saved amount becomes 1 at once. Below 700 the insufficient-funds panel opens instead.
		if (PlayerPrefs.GetInt ("EarnedVDollar") >= 700) 
		{
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") - 700);
			float fuel = carFuel.GetComponent<Image> ().fillAmount;
			LeanTween.value (carFuel.gameObject, fuel, 1, 1f).setOnUpdate ((float val) => 
				{
					carFuel.GetComponent<Image> ().fillAmount = val;
				});

			PlayerPrefs.SetFloat ("fuelAmount", 1);
			Invoke ("xpCoinVD", 2f);
		} 
		else 
		{
			insuffDollar.SetActive (true);
		}

	}

	/// <summary>
	/// Turns each effect object 180° about Y, then schedules itself again 0.1 s later.
	/// </summary>
	void effectMethod()
	{
		for(int teff=0; teff<effectObj.Length; teff++)
		{
			effectObj[teff].transform.eulerAngles = new Vector3 (0f, effectObj[teff].transform.eulerAngles.y + 180f, 0f);
		}
		Invoke ("effectMethod", 0.1f);
	}

	/// <summary>
	/// Turns the clock icon another 90° over 1 s with an elastic ease, zeroes X and Y, and repeats.
	/// LeanTween.cancel on timerObject ends the chain.
	/// </summary>
	void timerClock()
	{
		LeanTween.rotateZ (timerObject, (timerObject.transform.eulerAngles.z - 90f), 1f).setOnComplete (() => 
		{
			timerObject.transform.eulerAngles = new Vector3(0,0,timerObject.transform.eulerAngles.z);
				timerClock ();
		}).setEase(LeanTweenType.easeOutElastic);
	}

	/// <summary>
	/// Shakes the free reward icon toward -10° in an endless ping-pong loop.
	/// </summary>
	void shakeReward()
	{
		LeanTween.rotateZ (freeRewardObject, -10f, 0.3f).setOnComplete (() => 
			{
				return;
			}).setEase (LeanTweenType.easeShake).setLoopPingPong (-1);
	}

	void Update ()
	{
		if(GotTime == true)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) 
			{
				GotTime = false;
				LeanTween.cancel(timerObject);
				txtTime.gameObject.SetActive(false);
				txtOpenHrReward.SetActive (true);
				btnTimeReward.interactable = true;
				return;
			}

			// Whole seconds are split into h:mm:ss; for example, 3725.4 gives 1:02:05.
			int hours = ((int)timeLeft/3600);
			int minutes = (((int)timeLeft%3600)/60);
			int seconds = (((int)timeLeft%3600)%60);

			txtTime.text = string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);


		}

		//fuel full alpha
		if (carFuel.GetComponent<Image> ().fillAmount == 1) 
		{
			// The refill button drops to half alpha while the tank is full and returns to full
			// alpha otherwise; this is checked every frame.
			colorAlpha = btnRefill.GetComponent<Image> ().color;
			colorAlpha.a = 0.5f;
			btnRefill.GetComponent<Image> ().color = colorAlpha;
		} 
		else 
		{
			colorAlpha = btnRefill.GetComponent<Image> ().color;
			colorAlpha.a = 1f;
			btnRefill.GetComponent<Image> ().color = colorAlpha;
		}

		// Case 1 asks to quit the game. Case 9 closes only the fuel popup and returns to the menu
		// code.
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			switch(quit)
			{
			case 1:
				areYouSure.SetActive (true);
				break;
			case 2:
				GarageClose ();
				break;
			case 3:
				SettingClose ();
				break;
			case 4:
				LAClose ();
				break;
			case 5:
				InAppClose ();
				break;
			case 6:
				FreeCoinClose ();
				break;
			case 7:
				SimulatorClose ();
				break;
			case 8:
				MPClose ();
				break;
			case 9:
				PopFuelBar.SetActive (false);
				quit = 1;
				break;
			case 10:
				StuntParkClose();
				break;
			}
		}
	}

	public void MenuInit()
	{
		SplashImg.SetActive(false);
		Menu.SetActive(true);
		ImgTopBand.SetActive(true);
		quit = 1;
	}

	/// <summary>
	/// Prefers a preloaded interstitial and falls back to Unity Ads when one is ready. If neither
	/// is ready, it only requests a preload and nothing is shown this time.
	/// </summary>
	void ads()
	{
		if (AppLovin.HasPreloadedInterstitial ()) 
		{
			AppLovin.ShowInterstitial ();
		} 
		else if (Advertisement.IsReady ()) 
		{
			Advertisement.Show ();
		}
		else
		{
			AppLovin.PreloadInterstitial ();
		}
	}

	/// <summary>
	/// Spins the back/close icon once in 0.5 s and swaps its sprite halfway through, at 0.25 s.
	/// </summary>
	public void GarageInit()
	{
		closeBtn = 2;
		Menu.SetActive(false);
		ImgTopBand.SetActive(true);
		Garage.SetActive(true);
		LeanTween.rotateAround (imgBackClose.gameObject, new Vector3 (0f, 0f, 1f), 360, 0.5f);
		carSelection.carInfo (PlayerPrefs.GetInt ("SelectedCar"));
		Invoke ("changeToBack", 0.25f);
		quit = 2;
	}

	void GetSelectedCarInfo()
	{
		carSelection.carInfo (PlayerPrefs.GetInt ("SelectedCar"));
	}

	void changeToBack()
	{
		imgBackClose.sprite = backSprite;
	}

	void changeToClose()
	{
		imgBackClose.sprite = closeSprite;
	}

	public void closeGame()
	{
		Application.Quit ();
	}

	/// <summary>
	/// quit is reset to 1 on both paths.
	/// </summary>
	public void GarageClose()
	{
		quit = 1;
		if (closeBtn == 1) 
		{
			areYouSure.SetActive (true);
		}
		else
		{
			carSelection.carGarageBack ();
		}

	}

	/// <summary>
	/// Acts only when close is true. It restores the menu and reactivates the selected car from
	/// carList, indexed by "SelectedCar".
	/// </summary>
	public void garageCloseBool(bool close)
	{
		if (close) 
		{
			closeBtn = 1;
			Menu.SetActive (true);
			ImgTopBand.SetActive (true);
			Garage.SetActive (false);
			LeanTween.rotateAround (imgBackClose.gameObject, new Vector3 (0f, 0f, 1f), 360, 0.5f);
			Invoke ("changeToClose", 0.25f);
			carSelection.carList [PlayerPrefs.GetInt ("SelectedCar")].SetActive (true);
			quit = 1;
		}
	}

	/// <summary>
	/// Settings, free coins, LA and the simulator share one pattern: Init hides the menu and top
	/// band, shows the block and sets the panel's code; Close reverses this and sets 1.
	/// </summary>
	public void SettingInit()
	{
		Menu.SetActive (false);
		ImgTopBand.SetActive (false);
		BlockSetting.SetActive (true);
		quit = 3;
	}
	public void SettingClose()
	{
		Menu.SetActive (true);
		ImgTopBand.SetActive (true);
		BlockSetting.SetActive (false);
		quit = 1;
	}
	public void FreeCoinInit()
	{
		Menu.SetActive (false);
		ImgTopBand.SetActive (false);
		BlockFree.SetActive (true);
		quit = 6;
	}
	public void FreeCoinClose()
	{
		Menu.SetActive (true);
		ImgTopBand.SetActive (true);
		BlockFree.SetActive (false);
		quit= 1;
	}
	public void LAInit()
	{
		Menu.SetActive (false);
		ImgTopBand.SetActive (false);
		BlockLA.SetActive (true);
		quit = 4;
	}
	public void LAClose()
	{
		Menu.SetActive (true);
		ImgTopBand.SetActive (true);
		BlockLA.SetActive (false);
		quit = 1;
	}
	/// <summary>
	/// Unless "noAds" exists, an ad shows only when loading.ad is 0 and "ADShowRoom" is 1. Both
	/// values are changed, so a later call shows no ad.
	/// </summary>
	public void SimulatorInit()
	{
		//Ads
		if (PlayerPrefs.HasKey ("noAds")) 
		{
			
		} 
		else
		{
			if (loading.ad == 0) 
			{
				if (PlayerPrefs.GetInt ("ADShowRoom") == 1) 
				{
					PlayerPrefs.SetInt ("ADShowRoom", 2);
					ads ();
					loading.ad = 1;
				}
			}
		}
		Menu.SetActive (false);
		ImgTopBand.SetActive (false);
		BlockSimulator.SetActive (true);

		userCount++;

		Analytics.CustomEvent ("0simulator", new Dictionary<string, object> {
			{ "count", "0" }
		});
		quit = 7;
	}
	public void SimulatorClose()
	{
		Menu.SetActive (true);
		ImgTopBand.SetActive (true);
		BlockSimulator.SetActive (false);
		quit = 1;
	}
	/// <summary>
	/// Loads the multiplayer scene straight away instead of opening BlockMP.
	/// </summary>
	public void MPInit()
	{
		SceneManager.LoadScene ("networkedScene");
		Analytics.CustomEvent ("1multiplayer", new Dictionary<string, object> {
			{ "count", "0" }
		});
		quit = 8;
	}
	public void MPClose()
	{
		Menu.SetActive (true);
		ImgTopBand.SetActive (true);
		BlockMP.SetActive (false);
		quit = 1;
	}

	/// <summary>
	/// Overlays the store without hiding the menu.
	/// </summary>
	public void InAppInit()
	{
		BlockInApp.SetActive (true);
		quit = 5;
	}
	public void InAppClose()
	{
		BlockInApp.SetActive (false);
		quit = 1;
	}

	/// <summary>
	/// When "purchsd" is 1, it sets "StuntPark" to 2 and loads the city scene; otherwise it shows
	/// the stunt park panel. The event is logged in both cases.
	/// </summary>
	public void StuntParkInit()
	{
		if(PlayerPrefs.GetInt("purchsd") != 1)
		{
			stuntPark.SetActive (true);
			quit = 10;
		}
		else
		{
			PlayerPrefs.SetInt ("StuntPark", 2);
			SceneManager.LoadScene ("Scene4City");
		}
		Analytics.CustomEvent ("2stuntPark", new Dictionary<string, object> {
			{ "count", "0" }
		});
	}
	public void StuntParkClose()
	{
		stuntPark.SetActive (false);
		quit = 1;
	}

	/// <summary>
	/// Saves the toggles in the codes Start reads back (cop 1/2, mod 3/2). A cityNo other than 1 or
	/// 2 leaves the loading text showing with no scene load.
	/// </summary>
	public void citySelect(int cityNo)
	{
		loadingTxt.SetActive (true);
		if (CopMode.isOn) 
		{
			PlayerPrefs.SetInt ("cop", 1);
		} 
		else 
		{
			PlayerPrefs.SetInt ("cop", 2);
		}
		if (TrafficMod.isOn) 
		{
			PlayerPrefs.SetInt ("mod", 3);
		}
		else 
		{
			PlayerPrefs.SetInt ("mod", 2);
		}
		if (cityNo == 1) 
		{
			SceneManager.LoadScene ("Scene4City");
		} 
		else if (cityNo == 2) 
		{
			SceneManager.LoadScene ("Scene7City2");
		}
	}
	public void citySelectMP(int cityNo)
	{
		loadingMPTxt.SetActive (true);
		if (cityNo == 1) 
		{
			SceneManager.LoadScene ("networkedScene");
		} 
		else if (cityNo == 2) 
		{
			SceneManager.LoadScene ("networkedScene2");
		}
	}

	/// <summary>
	/// Asks to connect when not connected, then opens the achievements UI without waiting.
	/// </summary>
	public void showAchievementsUI()
	{	
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) 
		{
			GooglePlayConnection.Instance.connect ();
		}	
		GooglePlayManager.Instance.ShowAchievementsUI ();
	}

	public void SubmitScoreToGoogleLB()
	{
			
			// The xP total is the score submitted.
			GooglePlayManager.Instance.SubmitScoreById("LEADERBOARD_ID_PLACEHOLDER", PlayerPrefs.GetInt("xP"));
			GooglePlayManager.Instance.ShowLeaderBoardsUI ();
	}

}
