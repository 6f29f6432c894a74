// Jobs J1-J14: boot, loading and the main menu.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests build a MenuManager with a ten-car garage through Menu(); the Game base constructor
/// resets Host before each test.
/// </summary>
public class MenuTests : Game
{
	/// <summary>
	/// Builds a ten-car garage in which each car is a bare Car, kept inactive, stored both in the
	/// arrays and in its car_N field. Prices, XP prices, pref names, speeds and bar values are
	/// indexed by car number minus one, e.g. index 3, car 4, costs 15000 with speed 100 + 20 * 4 =
	/// 180.
	/// </summary>
	static CarSelection Garage(MenuManager menu)
	{
		var cs = new GameObject("Garage").AddComponent<CarSelection>();
		cs.menuManager = menu;
		cs.carList = new GameObject[10];
		cs.customizations = new Customizations[10];
		cs.carBody = new MeshRenderer[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject car = Car("Car_" + (i + 1), false, false);
			car.SetActive(false);
			cs.carList[i] = car;
			cs.customizations[i] = car.GetComponent<Customizations>();
			cs.carBody[i] = car.transform.Find("CarBody").GetComponent<MeshRenderer>();
			// GetField returns null for a missing public car_N field, and SetValue on null then
			// throws.
			typeof(CarSelection).GetField("car_" + (i + 1)).SetValue(cs, car);
		}
		cs.carPrice = new[] { 0, 5000, 10000, 15000, 20000, 30000, 40000, 50000, 60000, 75000 };
		cs.carXPPrice = new[] { 0, 75, 230, 400, 700, 1050, 1500, 2050, 2650, 3500 };
		cs.carPlayerPrefsName = new[] { "car0", "purchsdSirralog", "car6", "car7", "purchsdCusata", "car11", "purchsdNumati", "car8", "car9", "car10" };
		cs.carSpeed = Enumerable.Range(1, 10).Select(i => (100 + 20 * i).ToString()).ToArray();
		cs.barSpeedVal = Enumerable.Range(1, 10).Select(i => i / 10f).ToArray();
		// Wired after the arrays are set. colorPicker is replaced with a new one only if wiring
		// left it null.
		Host.Wire(cs);
		cs.colorPicker = cs.colorPicker ?? new GameObject("Picker").AddComponent<ColorPicker>();
		cs.colorPicker.enabled = false;
		// MoveUI gets the info bar's RectTransform, so J9 can compare its lastPost with the bar's
		// anchoredPosition.
		cs.carInfoBar.AddComponent<MoveUI>().myRectT = cs.carInfoBar.AddComponent<RectTransform>();
		return cs;
	}

	/// <summary>
	/// The menu starts hidden so the tests can observe what opens it.
	/// </summary>
	static MenuManager Menu()
	{
		var menu = Add<MenuManager>();
		menu.Menu.SetActive(false);
		menu.carSelection = Garage(menu);
		menu.loading = new GameObject("Loading").AddComponent<LoadingBar>();
		menu.loading.enabled = false;
		menu.popTimeReward.AddComponent<Image>();
		return menu;
	}

	[Fact]
	public void J1_Boot_loads_the_splash_after_one_second()
	{
		// No level has loaded after 0.9 seconds; Scene1Splash has loaded by 1.1 seconds in total.
		Add<WaitNLoad>();
		Host.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Scene1Splash", Application.loadedLevelName);
	}

	[Fact]
	public void J2_First_run_seeds_the_data_and_refreshes_band_and_garage()
	{
		MenuManager menu = Menu();
		// On a first run this is expected to seed 5000, car0 unlocked, winpp 0 and a full tank,
		// then refresh the balance text and select Car 1.
		var seed = new GameObject("Seed").AddComponent<InitialVDollar>();
		seed.menuManager = menu;
		seed.carSelection = menu.carSelection;
		Host.Frame();
		Assert.Equal(5000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal(1, PlayerPrefs.GetInt("car0"));
		Assert.Equal(0, PlayerPrefs.GetInt("winpp"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("fuelAmount"));
		Assert.Equal("5000", menu.txtVD.text);
		Assert.Equal("Car 1", menu.carSelection.carName.text);
		Assert.Equal("Car_1", PlayerPrefs.GetString("carChoice"));
	}

	static LoadingBar Loading(MenuManager menu)
	{
		var bar = Add<LoadingBar>();
		bar.menuManager = menu;
		bar.initOneSig = Add<InitOneSig>();
		return bar;
	}

	[Fact]
	public void J3_Loading_bar_runs_to_100_then_opens_the_menu()
	{
		MenuManager menu = Menu();
		LoadingBar bar = Loading(menu);
		// One second in the menu is still hidden. At 2.1 seconds the bar reads 100% and is full,
		// the menu shows, the splash hides, and the cloud message service has loaded once.
		Host.Run(1);
		Assert.False(menu.Menu.activeSelf);
		Host.Run(1.1f);
		Assert.Equal("100%", bar.TxtLoading.text);
		Assert.Equal(1f, bar.OmgLoadingFill.fillAmount);
		Assert.True(menu.Menu.activeSelf);
		Assert.False(menu.SplashImg.activeSelf);
		Assert.Equal(1, GoogleCloudMessageService.Instance.LoadedCount);
	}

	[Fact]
	public void J3_Loading_without_reachability_or_after_back_still_opens_the_menu()
	{
		// An unreachable network must still let the bar reach 100% and open the menu.
		Host.Reachability = NetworkReachability.NotReachable;
		MenuManager menu = Menu();
		LoadingBar bar = Loading(menu);
		Host.Run(2.1f);
		Assert.Equal("100%", bar.TxtLoading.text);
		Assert.True(menu.Menu.activeSelf);

		Host.Reset();
		// BackBtn 2 is expected to open the menu on the first frame and set BackBtn back to 1.
		PlayerPrefs.SetInt("BackBtn", 2);
		menu = Menu();
		Loading(menu);
		Host.Frame();
		Assert.True(menu.Menu.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("BackBtn"));
	}

	[Fact]
	public void J4_Menu_panels_open_close_and_escape()
	{
		MenuManager menu = Menu();
		menu.areYouSure.SetActive(false);
		Host.Frame();
		// Each entry holds the open and close actions, the block the open shows, and the quit code
		// the open sets. Escape is expected to hide the block and restore quit 1.
		var panels = new (Action open, Action close, GameObject block, int quit)[]
		{
			(menu.SettingInit, menu.SettingClose, menu.BlockSetting, 3),
			(menu.FreeCoinInit, menu.FreeCoinClose, menu.BlockFree, 6),
			(menu.LAInit, menu.LAClose, menu.BlockLA, 4),
			(menu.SimulatorInit, menu.SimulatorClose, menu.BlockSimulator, 7),
			(menu.InAppInit, menu.InAppClose, menu.BlockInApp, 5),
		};
		foreach (var p in panels)
		{
			p.open();
			Assert.True(p.block.activeSelf);
			Assert.Equal(p.quit, menu.quit);
			Host.PressKey(KeyCode.Escape);
			Host.Frame();
			Assert.False(p.block.activeSelf);
			Assert.Equal(1, menu.quit);
		}
		menu.StuntParkInit();
		Assert.True(menu.stuntPark.activeSelf);
		menu.StuntParkClose();
		Assert.False(menu.stuntPark.activeSelf);
		// With no panel open, Escape shows areYouSure, and closeGame then quits.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(menu.areYouSure.activeSelf);
		menu.closeGame();
		Assert.True(Host.Quit);
	}

	[Fact]
	public void J5_Hourly_reward_counts_down_pays_and_unlocks()
	{
		MenuManager menu = Menu();
		Host.Frame();
		// The first frame schedules one notification and locks the button with 1:59:59 left, one
		// second under two hours.
		Assert.Single(AndroidNotificationManager.Instance.Scheduled);
		Assert.False(menu.btnTimeReward.interactable);
		Assert.Equal("1:59:59", menu.txtTime.text);
		PlayerPrefs.SetInt("EarnedVDollar", 100);
		// Adds 700, so 100 becomes 800, without scheduling a second notification.
		menu.timeRewardMethod();
		Assert.Equal(800, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.True(menu.popTimeReward.activeSelf);
		Assert.Single(AndroidNotificationManager.Instance.Scheduled);
		// After 7200 seconds (two hours) the button is interactable again and the open text shows.
		Host.Run(7200, 10);
		Assert.True(menu.btnTimeReward.interactable);
		Assert.True(menu.txtOpenHrReward.activeSelf);
	}

	[Fact]
	public void J6_Race_trophy_claim_at_ten_pays_and_resets()
	{
		// A count of 10 fills the trophy image to 1 and enables the claim. Claiming pays 700,
		// resets the count to 0, and the fill drops to 0 within 0.6 seconds.
		PlayerPrefs.SetInt("raceReward", 10);
		MenuManager menu = Menu();
		Host.Frame();
		Assert.True(menu.btnRaceReward.interactable);
		Assert.Equal(1f, menu.imgRaceReward.fillAmount);
		menu.raceReward();
		Assert.Equal(700, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal(0, PlayerPrefs.GetInt("raceReward"));
		Host.Run(0.6f);
		Assert.Equal(0f, menu.imgRaceReward.fillAmount);
	}

	[Fact]
	public void J7_Menu_refuel_takes_700_and_fills_the_tank()
	{
		MenuManager menu = Menu();
		Host.Frame();
		// Half a tank: refuel opens the fuel pop-up with quit 9. fillFuel then takes 700 from
		// 1000, leaving 300, and fills the tank within 2.1 seconds.
		menu.carFuel.fillAmount = 0.5f;
		menu.refuel();
		Assert.True(menu.PopFuelBar.activeSelf);
		Assert.Equal(9, menu.quit);
		PlayerPrefs.SetInt("EarnedVDollar", 1000);
		menu.fillFuel();
		Assert.Equal(300, PlayerPrefs.GetInt("EarnedVDollar"));
		Host.Run(2.1f);
		Assert.Equal(1f, menu.carFuel.fillAmount);
		Assert.Equal("300", menu.txtVD.text);
		menu.insuffDollar.SetActive(false);
		// 300 is below the 700 cost, so this call must show insuffDollar and leave the balance
		// unchanged.
		menu.fillFuel();
		Assert.True(menu.insuffDollar.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("EarnedVDollar"));
	}

	[Fact]
	public void J8_City_choice_stores_toggles_and_loads_the_city()
	{
		MenuManager menu = Menu();
		Host.Frame();
		// CopMode off with city 2 is expected to store cop 2 and mod 3 and to load Scene7City2.
		menu.CopMode.isOn = false;
		menu.citySelect(2);
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("cop"));
		Assert.Equal(3, PlayerPrefs.GetInt("mod"));
		Assert.Equal("Scene7City2", Application.loadedLevelName);

		// Each multiplayer entry gets a fresh menu and checks only the scene it loads.
		foreach (var (open, level) in new (Action<MenuManager>, string)[] { (m => m.citySelectMP(2), "networkedScene2"), (m => m.MPInit(), "networkedScene") })
		{
			menu = Menu();
			Host.Frame();
			open(menu);
			Host.Frame();
			Assert.Equal(level, Application.loadedLevelName);
		}
		// With purchsd 1, StuntParkInit stores StuntPark 2 and loads Scene4City.
		PlayerPrefs.SetInt("purchsd", 1);
		Menu().StuntParkInit();
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("StuntPark"));
		Assert.Equal("Scene4City", Application.loadedLevelName);
	}

	[Fact]
	public void J9_Garage_switches_cars_shows_info_and_buys()
	{
		MenuManager menu = Menu();
		CarSelection cs = menu.carSelection;
		Host.Frame();
		// nextCar, then prevCar twice, goes from index 0 to 1, back to 0, then wraps to 9, the
		// last car.
		Assert.True(cs.carList[0].activeSelf);
		cs.nextCar();
		Assert.Equal("Car 2", cs.carName.text);
		Assert.False(cs.carList[0].activeSelf);
		cs.prevCar();
		cs.prevCar();
		Assert.Equal(9, cs.carNo);
		Assert.True(cs.carList[9].activeSelf);
		// Button 3 selects index 3, car 4: speed "180" and price "15000" in the unlock bar after
		// 1.1 seconds.
		cs.carSelectionBtn(3);
		Host.Run(1.1f);
		Assert.Equal("180", cs.txtCarSpeed.text);
		Assert.True(cs.carUnlockBar.activeSelf);
		Assert.Equal("15000", cs.carPriceTxt.text);
		Assert.Equal(cs.carInfoBar.GetComponent<MoveUI>().lastPost, cs.carInfoBar.GetComponent<RectTransform>().anchoredPosition);
		// Exactly 15000 buys it, leaving 0, and sets car7, the pref name at index 3.
		PlayerPrefs.SetInt("EarnedVDollar", 15000);
		cs.carBuy();
		Assert.Equal(0, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal(1, PlayerPrefs.GetInt("car7"));
		// Stores SelectedCar 3, the index of the car just bought.
		cs.carGarageBack();
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedCar"));
		// carSelect 1 is expected to make the next frame store Car_2 as carChoice and carpp 1.
		PlayerPrefs.SetInt("carSelect", 1);
		Host.Frame();
		Assert.Equal("Car_2", PlayerPrefs.GetString("carChoice"));
		Assert.Equal(1, PlayerPrefs.GetInt("carpp"));
		// Index 2, whose car6 pref was never set, must show the price info and the buy button.
		cs.carSelectionBtn(2);
		cs.CarSelectionStart();
		Assert.True(cs.carPriceInfo.activeSelf && cs.CarBuyBtn.activeSelf);
		// Unlock tapped right after a switch checks the new car's price, not the one shown before.
		PlayerPrefs.SetInt("EarnedVDollar", 5000);
		// Index 1 costs 5000, equal to the balance. nextCar moves to index 2, which costs 10000,
		// so carUnlock must refuse.
		cs.carSelectionBtn(1);
		Host.Run(1.1f);
		cs.nextCar();
		cs.carUnlock();
		Assert.Equal(5000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.True(cs.popInsufficent.activeSelf);
	}

	[Fact]
	public void J10_Color_picker_drag_paints_the_current_car()
	{
		new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
		var go = new GameObject("ColorPicker");
		var rt = go.AddComponent<RectTransform>();
		// The rect is 400×200 with its pivot at the bottom-left corner, placed at (100, 100), so
		// it spans x 100 to 500 and y 100 to 300.
		rt.sizeDelta = new Vector2(400, 200);
		rt.pivot = new Vector2(0, 0);
		rt.position = new Vector3(100, 100, 0);
		var map = new Texture2D(512, 256);
		map.SetPixel(128, 192, new Color(1, 0, 0, 1));
		go.AddComponent<RawImage>().texture = map;
		var picker = go.AddComponent<ColorPicker>();
		Host.Wire(picker);
		picker.carSelection = new GameObject("Garage").AddComponent<CarSelection>();
		picker.carSelection.enabled = false;
		// carNo 1 selects carsMesh[1], the mesh the red is expected on.
		picker.carSelection.carNo = 1;
		picker.carsMesh = new[] { new GameObject("a").AddComponent<MeshRenderer>(), new GameObject("b").AddComponent<MeshRenderer>() };
		Host.Frame();
		picker.DragStart();
		// (200, 250) lies a quarter across and three quarters up the rect; on the 512×256 texture
		// that is pixel (128, 192), the one painted red.
		Host.Tap(new Vector3(200, 250, 0));
		Host.Frame();
		Assert.Equal(new Color(1, 0, 0, 1), picker.carsMesh[1].sharedMaterial.color);
		// SprayOffGO toggles: the first call hides both objects and the second shows both.
		picker.SprayOffGO();
		Assert.False(picker.SprayOff.activeSelf || picker.SprayUiOn.activeSelf);
		picker.SprayOffGO();
		Assert.True(picker.SprayOff.activeSelf && picker.SprayUiOn.activeSelf);
	}

	[Fact]
	public void J11_Play_services_show_achievements_and_submit_scores()
	{
		// Showing the achievements is expected to leave play services connected.
		Add<Achievements>().showAchievementsUI1();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		PlayerPrefs.SetInt("xP", 42);
		Add<LBGoogle>().SubmitScoreToGoogleLB();
		Assert.Equal(42, GooglePlayManager.Instance.Scores["YOUR_LEADERBOARD_ID"]);
		// The menu's own submit sends the same xP of 42 to a different leaderboard id.
		Menu().SubmitScoreToGoogleLB();
		Assert.Equal(42, GooglePlayManager.Instance.Scores["LEADERBOARD_ID_PLACEHOLDER"]);
	}

	[Fact]
	public void J11_Leaderboard_without_connection_shows_the_error()
	{
		// Without a connection no score is recorded, and a message containing "Not connected" is
		// shown.
		Add<LBGoogle>().SubmitScoreToGoogleLB();
		Assert.Empty(GooglePlayManager.Instance.Scores);
		Assert.Contains("Not connected", AndroidMessage.Shown);
	}

	[Fact]
	public void J12_Achievements_send_the_tiers_reached()
	{
		// These counts must unlock exactly the six ids in the assert, in that order, and give city
		// lover 5 steps.
		PlayerPrefs.SetInt("winpp", 15);
		PlayerPrefs.SetInt("carpp", 7);
		PlayerPrefs.SetInt("xP", 600);
		PlayerPrefs.SetInt("citylover", 50);
		Add<AchievementsUnlock>();
		Host.Frame();
		var got = GooglePlayManager.Instance.UnlockedAchievements;
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_WINS_10", "YOUR_ACHIEVEMENT_ID_WINS_1", "YOUR_ACHIEVEMENT_ID_CARS_2", "YOUR_ACHIEVEMENT_ID_CARS_6", "YOUR_ACHIEVEMENT_ID_XP_50", "YOUR_ACHIEVEMENT_ID_XP_500" }, got);
		Assert.Equal(5, GooglePlayManager.Instance.AchievementSteps["YOUR_ACHIEVEMENT_ID_CITY_LOVER"]);
		// Loading the scene again adds no steps for the same count.
		PlayerPrefs.SetInt("mplover", 10);
		Add<AchievementsUnlock>();
		Host.Frame();
		Add<AchievementsUnlock>();
		Host.Frame();
		Assert.Equal(5, GooglePlayManager.Instance.AchievementSteps["YOUR_ACHIEVEMENT_ID_CITY_LOVER"]);
		Assert.Equal(5, GooglePlayManager.Instance.AchievementSteps["YOUR_ACHIEVEMENT_ID_MP_LOVER"]);
	}

	[Fact]
	public void J13_Car_unlocked_notice_for_the_highest_new_tier_once()
	{
		// xP 320 is expected to show one notice and mark only unlockcar6, not the lower
		// unlockcar5.
		PlayerPrefs.SetInt("xP", 320);
		Add<CarUnlocked>();
		Host.Frame();
		Assert.Single(AndroidMessage.Shown);
		Assert.True(PlayerPrefs.HasKey("unlockcar6"));
		Assert.False(PlayerPrefs.HasKey("unlockcar5"));
	}

	[Fact]
	public void J14_Settings_defaults_controls_name_language_and_links()
	{
		Host.Reset("Menu 1");
		var s = Add<Settings>();
		s.sprSteerBorder = new Sprite();
		// The first frame is expected to store MusicVol 0.5, the slider control and a uname
		// starting with "Player".
		Host.Frame();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVol"));
		Assert.Equal("slider", PlayerPrefs.GetString("control"));
		Assert.StartsWith("Player", PlayerPrefs.GetString("uname"));
		s.sliderVolumeSound.value = 0.3f;
		s.soundSave();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVol"));
		s.typeSteer();
		Assert.Equal("steer", PlayerPrefs.GetString("control"));
		Assert.Same(s.sprSteerBorder, s.imgSteer.sprite);
		s.inputName.text = "Ann";
		s.saveName();
		Assert.Equal("Ann", PlayerPrefs.GetString("uname"));
		s.appLinkSUV();
		s.privacyUrl();
		Assert.Equal(2, Host.OpenedUrls.Count);
		// cancelLang resets the drop-down to 0. Confirming 14 stores Language 14 and reloads Menu
		// 1 on the next frame.
		s.drpLanguage.value = 3;
		s.cancelLang();
		Assert.Equal(0, s.drpLanguage.value);
		s.changeLang();
		Assert.True(s.goChangeLang.activeSelf);
		s.drpLanguage.value = 14;
		s.changeLangConfirm();
		Host.Frame();
		Assert.Equal(14, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}
}
