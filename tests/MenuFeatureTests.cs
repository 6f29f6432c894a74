// Jobs J15-J26: texts, translation, rewards, purchases, ads, menu taps and the showroom.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>
/// Each test starts from the state the Game base constructor sets up by calling Host.Reset. Tests
/// that need a named scene call Host.Reset with that name before adding components.
/// </summary>
public class MenuFeatureTests : Game
{
	/// <summary>
	/// Kept as escapes so the expected strings below can be built from it. The asserts compare
	/// against its reversed form.
	/// </summary>
	const string Arabic = "\u0645\u0631\u062D\u0628\u0627";
	/// <summary>
	/// Reverses by UTF-16 code unit. This matches the expectations because every character of
	/// Arabic is a single code unit.
	/// </summary>
	static string Reversed(string s) { return new string(s.Reverse().ToArray()); }

	[Fact]
	public void J15_Language_texts_follow_the_saved_language()
	{
		// Language 14 is stored before any component is added and before Host.Frame runs their
		// start-up. The tips list filled below is tips14, matching this index.
		PlayerPrefs.SetInt("Language", 14);
		var t = Add<Translation>();
		// Sixteen equal entries (indexes 0 to 15), so whichever slot the component reads for
		// language 14 holds the same string.
		t.translation = Enumerable.Repeat(Arabic, 16).ToArray();
		var tips = Add<TipsMP>();
		tips.tips14 = new[] { "one", Arabic };
		var mesh = Add<Fix3dTextCS>();
		mesh.gameObject.AddComponent<TextMesh>();
		mesh.text = "1 " + Arabic;
		var gui = Add<SetArabicTextExample>();
		gui.gameObject.AddComponent<GUIText>();
		gui.text = "x";
		var fixedGui = Add<FixGUITextCS>();
		fixedGui.gameObject.AddComponent<GUIText>();
		// The trailing mark added here is expected at the front of the output, ahead of the
		// reversed word.
		fixedGui.text = Arabic + "َ";
		// Seeds Unity's random generator so the tip shown after the first frame is the same on
		// every run.
		Random.InitState(3);
		Host.Frame();
		Assert.Equal(Reversed(Arabic), t.txt.text);
		Assert.Equal("\u0661 " + Reversed(Arabic), mesh.GetComponent<TextMesh>().text);
		Assert.EndsWith("Will appear correctly as:\nx", gui.GetComponent<GUIText>().text);
		Assert.Equal("\u064E" + Reversed(Arabic), fixedGui.GetComponent<GUIText>().text);
		string first = tips.tipsTxt.text;
		// Advances the clock 4.2 seconds; the assert below requires the tip to have changed within
		// that time.
		Host.Run(4.2f);
		Assert.NotEqual(first, tips.tipsTxt.text);
		// With only two tips, one more change after the timed one must bring the first tip back.
		tips.NextTips();
		Host.Run(0.2f);
		Assert.Equal(first, tips.tipsTxt.text);
	}

	[Fact]
	public void J16_Auto_translation_fills_the_texts_from_the_service()
	{
		// Binding port 0 lets the operating system pick a free port; it is read and released for
		// the translation server to take.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		// The asserts show the local server answers each text with the requested language code in
		// brackets in front of it, e.g. "[l3] Play now".
		HttpListener server = TranslateServer.Start(port);
		// Points web requests at the local server. The finally block clears it and stops the
		// server even when an assert fails.
		Environment.SetEnvironmentVariable("UNITY_WWW_BASE", "http://127.0.0.1:" + port);
		try
		{
			var auto = Add<AutoTranslation>();
			auto.isDebug = true;
			// Seventeen codes against a 16-slot translation array; the test expects index to reach
			// 16 and slot i to hold the answer for code i.
			auto.langCode = Enumerable.Range(0, 17).Select(i => "l" + i).ToArray();
			auto.textValue = "Play now";
			auto.trans = Add<Translation>();
			auto.trans.translation = new string[16];
			auto.trans.enabled = false;
			var drop = Add<AutoTransDrpDown>();
			drop.isDebug = true;
			drop.langCode = new[] { "en" };
			drop.textValue = Enumerable.Range(0, 16).Select(i => "Text " + i).ToArray();
			drop.trans = Add<TranslationDrpDown>();
			drop.trans.translationEng = new string[16];
			// Half a second of frames must be enough for every request to the local server to come
			// back.
			Host.Run(0.5f);
			Assert.Equal(16, auto.index);
			for (int i = 0; i < 16; i++)
				Assert.Equal("[" + auto.langCode[i] + "] Play now", auto.trans.translation[i]);
			// The drop-down variant has one language code and 16 texts, so each English slot
			// becomes "[en] " plus its text, e.g. "[en] Text 3".
			Assert.Equal(drop.textValue.Select(t => "[en] " + t), drop.trans.translationEng);
		}
		finally
		{
			server.Stop();
			Environment.SetEnvironmentVariable("UNITY_WWW_BASE", null);
		}
	}

	[Fact]
	public void J17_Social_links_credit_700_once()
	{
		var fb = Add<FBTwitterGP>();
		Host.Frame();
		// Hidden first, so the later assert shows that the credit step opened it again.
		fb.dialog.gameObject.SetActive(false);
		fb.FBLike();
		// Exactly one link is opened by the like.
		Assert.Single(Host.OpenedUrls);
		// Runs just over ten seconds before checking the 700 credit, the shown balance and the
		// dialog.
		Host.Run(10.1f);
		Assert.Equal(700, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal("700", fb.currentVDT.text);
		Assert.True(fb.dialog.gameObject.activeSelf);
		// A second like must not credit again: the dialog shows the already-liked text, hides
		// within 5.1 seconds, and the balance stays 700.
		fb.FBLike();
		Assert.Equal("You Have Already Liked Us", fb.dialog.text);
		Assert.True(fb.dialog.gameObject.activeSelf);
		Host.Run(5.1f);
		Assert.False(fb.dialog.gameObject.activeSelf);
		Assert.Equal(700, PlayerPrefs.GetInt("EarnedVDollar"));
	}

	[Fact]
	public void J18_Daily_reward_push_and_opponent_challenge()
	{
		var sig = Add<InitOneSig>();
		sig.internetConnect = new GameObject("Net").AddComponent<InternetChecker>();
		// Disabled so the test sets internetConnectBool itself below.
		sig.internetConnect.enabled = false;
		Host.Frame();
		Random.InitState(7);
		// Delivers a notification with the daily-reward title. The reward must be a multiple of
		// 100 from 500 up to 1400, and the daily bonus object must show.
		OneSignal.Deliver(new OSNotification { payload = new OSNotificationPayload { title = "Your todays reward is ready" } });
		int reward = PlayerPrefs.GetInt("EarnedVDollar");
		Assert.True(reward >= 500 && reward < 1500 && reward % 100 == 0);
		Assert.True(sig.dailyBonus.activeSelf);
		// OppoMsg 0 with internetConnectBool true is the state in which OpponentMessage is
		// expected to show message1 with the name stored under OSaiName.
		PlayerPrefs.SetInt("OppoMsg", 0);
		sig.internetConnect.internetConnectBool = true;
		sig.message1.SetActive(false);
		sig.OpponentMessage();
		Assert.True(sig.message1.activeSelf);
		Assert.Equal(PlayerPrefs.GetString("OSaiName") + " - is challenging you.", sig.OpponentText.text);
		var msg = Add<OpponentMessage>();
		msg.exit();
		Assert.False(msg.message.activeSelf);
		// Accept is expected to choose multiplayer (spORmp 2) and a city of 1 or 2, then load the
		// showroom on the next frame.
		msg.Accept();
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("spORmp"));
		Assert.InRange(PlayerPrefs.GetInt("mpcity"), 1, 2);
		Assert.Equal("Scene3Showroom", Application.loadedLevelName);
	}

	[Fact]
	public void J19_Unlock_all_offer_checks_the_id_length()
	{
		var offer = Add<UnlockAllCar>();
		offer.WrongIdGO.SetActive(false);
		offer.AllCarUnlock.SetActive(false);
		// A five-character id is refused with WrongIdGO and no credit. A 21-character id credits
		// 40000 and shows AllCarUnlock.
		offer.PlayerId.text = "short";
		offer.UnlockAllNow();
		Assert.True(offer.WrongIdGO.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("EarnedVDollar"));
		offer.PlayerId.text = new string('a', 21);
		offer.UnlockAllNow();
		Assert.Equal(40000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.True(offer.AllCarUnlock.activeSelf);
		offer.CloseWrongId();
		offer.CloseAllCarUnlock();
		Assert.False(offer.WrongIdGO.activeSelf || offer.AllCarUnlock.activeSelf);
	}

	[Fact]
	public void J20_Purchases_grant_nothing_unpaid_and_the_sku_when_paid()
	{
		var billing = Add<GoogleBilling>();
		Host.Frame();
		// No paid answer has been queued, so this purchase must credit nothing and leave purchsd
		// unset.
		billing.purchase2d();
		Assert.Equal(0, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.False(PlayerPrefs.HasKey("purchsd"));
		// Queues a paid answer for the next purchase only. purchase10d then grants 75000 and the
		// three flags, while the later purchase5d adds nothing.
		AndroidInAppPurchaseManager.Instance.AnswerNextPurchasePaid();
		billing.purchase10d();
		Assert.Equal(75000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.All(new[] { "UnFuel", "purchsd", "noAds" }, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
		billing.purchase5d();
		Assert.Equal(75000, PlayerPrefs.GetInt("EarnedVDollar"));
	}

	[Fact]
	public void J20_Billing_back_in_cities_init_and_shop_fsm()
	{
		// Starts in Scene4City; the last assert shows the level is still that city after the stunt
		// ticket purchase.
		Host.Reset("Scene4City");
		var billing = Add<GoogleBilling>();
		Add<InitBillingGPlay>();
		var shop = Add<PlaymakerHandler>();
		shop.shopFsm = new GameObject("Shop").AddComponent<PlayMakerFSM>();
		Host.Frame();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		// Escape is expected to close the in-app panel.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(billing.PanelInApp.activeSelf);
		shop.Purchase11_99();
		// Expected to set the shop FSM's purchaseChk int to 5.
		Assert.Equal(5, shop.shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value);
		AndroidInAppPurchaseManager.Instance.AnswerNextPurchasePaid();
		billing.StuntParkTicket();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("purchsd"));
		Assert.Equal("Scene4City", Application.loadedLevelName);
	}

	[Fact]
	public void J21_Ads_show_or_preload_unless_no_ads()
	{
		PlayerPrefs.SetString("store", "Google");
		Add<ApplovinPreLoad>();
		Host.Frame();
		Assert.True(AppLovin.HasPreloadedInterstitial());
		// The first Applovin is expected to leave no preloaded interstitial. The second, after an
		// explicit preload with noAds 0, must leave one.
		Add<Applovin>();
		Host.Frame();
		Assert.False(AppLovin.HasPreloadedInterstitial());
		PlayerPrefs.SetInt("noAds", 0);
		AppLovin.PreloadInterstitial();
		Add<Applovin>();
		Host.Frame();
		Assert.True(AppLovin.HasPreloadedInterstitial());
		// With noAds 1, the other ad service must not be ready after InitApplovin runs.
		PlayerPrefs.SetInt("noAds", 1);
		new GameObject("OneAudience").AddComponent<OneAudienceUnity>();
		Add<InitApplovin>();
		Host.Frame();
		Assert.False(UnityEngine.Advertisements.Advertisement.IsReady());
		Assert.Equal("YOUR_ONEAUDIENCE_APP_KEY", GameObject.Find("OneAudience").GetComponent<OneAudienceUnity>().appKey);
	}

	[Fact]
	public void J21_Rewarded_ad_in_the_garage_pays_700_through_AppLovin()
	{
		Host.Reset("Menu 1");
		var coins = Add<GetCoinsButton>("AddGo");
		coins.menuManager = Add<MenuManager>();
		coins.menuManager.enabled = false;
		coins.popEarnedVD.SetActive(false);
		Host.Frame();
		// Expected to credit 700, show the pop-up, write the balance into the menu's txtVD and
		// leave an incentivised interstitial ready.
		coins.CoinDoublerMethod();
		Assert.Equal(700, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.True(coins.popEarnedVD.activeSelf);
		Assert.Equal("700", coins.menuManager.txtVD.text);
		Assert.True(AppLovin.IsIncentInterstitialReady());
	}

	/// <summary>
	/// Builds a fresh menu scene: the taps handler with its leaderboard and achievements helpers,
	/// plus one unit box per button name. The boxes are 2 units apart on x (SP at 0, MP at 2, up to
	/// Rate at 18), so each tap hits only one box.
	/// </summary>
	static BtnPressS2lvls MenuTaps()
	{
		Host.Reset("Menu 1");
		var taps = Add<BtnPressS2lvls>();
		taps.GoogleLB = Add<LBGoogle>();
		taps.achievements = Add<Achievements>();
		string[] names = { "SP", "MP", "close", "Exit", "FreeVD", "SubmitScore", "AchievementsBtn", "OtherGames", "Later", "Rate" };
		for (int i = 0; i < names.Length; i++) Box(names[i], 2 * i);
		Host.Frame();
		return taps;
	}

	[Fact]
	public void J22_Menu_taps_do_their_action()
	{
		BtnPressS2lvls taps = MenuTaps();
		PlayerPrefs.SetInt("xP", 9);
		// All these taps share one scene. The asserts then check their combined effects, such as
		// the xP of 9 reaching the leaderboard and two opened links.
		foreach (string name in new[] { "close", "Exit", "SubmitScore", "AchievementsBtn", "OtherGames", "Rate", "Later" }) Tap(name);
		Assert.False(taps.DailyBonus.activeSelf);
		Assert.True(taps.exitManu.activeSelf);
		Assert.False(taps.canvasUI.activeSelf);
		Assert.Equal(9, GooglePlayManager.Instance.Scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(2, Host.OpenedUrls.Count);
		Assert.True(Host.Quit);
		Tap("MP");
		Assert.Equal(2, PlayerPrefs.GetInt("spORmp"));
		Assert.Equal("Scene3AMaps", Application.loadedLevelName);
		// SP and FreeVD each load a scene, so each gets a freshly built menu scene before its tap.
		foreach (var (name, level) in new[] { ("SP", "Scene2lvlsB"), ("FreeVD", "Scene5FreeVD") })
		{
			MenuTaps();
			Tap(name);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	/// <summary>
	/// Same layout as the menu: one unit box per name, 2 units apart on x. The two pop-ups start
	/// hidden so the asserts can show which tap opened them.
	/// </summary>
	static BtnPressS2lvlsB ModeTaps()
	{
		var taps = Add<BtnPressS2lvlsB>();
		string[] names = { "City", "CityWithTraffic", "CityStunt", "Later", "Offer", "BuyUsingV$" };
		for (int i = 0; i < names.Length; i++) Box(names[i], 2 * i);
		taps.Stunt_EntryPass.SetActive(false);
		taps.InsufficientV.SetActive(false);
		Host.Frame();
		return taps;
	}

	[Fact]
	public void J23_Mode_select_stores_mod_and_sells_the_stunt_pass()
	{
		BtnPressS2lvlsB taps = ModeTaps();
		Assert.Equal(1, PlayerPrefs.GetInt("mod"));
		Tap("CityStunt");
		Assert.True(taps.Stunt_EntryPass.activeSelf);
		// 49999 must be refused, while 60000 leaves 10000, so the pass costs 50000 and this
		// balance is one short.
		PlayerPrefs.SetInt("EarnedVDollar", 49999);
		Tap("BuyUsingV$");
		Assert.True(taps.InsufficientV.activeSelf);
		Assert.False(taps.Stunt_EntryPass.activeSelf);
		PlayerPrefs.SetInt("EarnedVDollar", 60000);
		Tap("BuyUsingV$");
		Assert.Equal(10000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal(1, PlayerPrefs.GetInt("purchsd"));
		// CityWithTraffic stores mod 3 and opens the map scene. SetNoTrafficMod then stores mod 2.
		Tap("CityWithTraffic");
		Assert.Equal(3, PlayerPrefs.GetInt("mod"));
		Assert.Equal("Scene3AMaps", Application.loadedLevelName);
		var mod = Add<ModSetting>();
		mod.SetNoTrafficMod();
		Assert.Equal(2, PlayerPrefs.GetInt("mod"));
	}

	[Fact]
	public void J24_Map_select_stores_the_city_and_the_rate_chain()
	{
		// rated 2 is expected to open a rating pop-up on the first frame. Answering YES opens a
		// second pop-up, and answering RATED there stores rated 1.
		PlayerPrefs.SetInt("rated", 2);
		PlayerPrefs.SetInt("spORmp", 1);
		Add<Btn2Press3AMaps>();
		Box("Btn_City1", 0);
		Box("Btn_City2", 2);
		Host.Frame();
		AndroidPopUp.Open.Single().Answer(AndroidDialogResult.YES);
		AndroidPopUp.Open.Single().Answer(AndroidDialogResult.RATED);
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		// Btn_City2, the box at x 2, stores spcity 2 and loads the showroom.
		Tap("Btn_City2");
		Assert.Equal(2, PlayerPrefs.GetInt("spcity"));
		Assert.Equal("Scene3Showroom", Application.loadedLevelName);
	}

	[Fact]
	public void J25_Showroom_carousel_wraps_and_shows_what_a_locked_car_needs()
	{
		var rotate = new GameObject("CarRotate");
		// Three cars without race parts; only the first is placed under CarRotate.
		var cars = new[] { Car("Car_2", false, false), Car("Car_5", false, false), Car("Car_1", false, false) };
		cars[0].transform.SetParent(rotate.transform);
		var select = Add<CarSelect>();
		select.CARMeshObjs = cars;
		select.TagMeshObjs = new[] { new GameObject("Lock"), new GameObject("Open") };
		// With xP 120, the second car still needs 300 - 120 = 180 XP, shown as "180". The third
		// car needs 50, already reached, so its tag is empty.
		select.XPRem = new[] { 0, 300, 50 };
		select.VDReqArr = new[] { "0", "5000", "9000" };
		select.playerprefArr = new[] { "car0", "purchsdSirralog", "purchsdCusata" };
		select.carForColor = new GameObject("Picker").AddComponent<ColorPicker>();
		select.carForColor.enabled = false;
		PlayerPrefs.SetInt("xP", 120);
		Host.Frame();
		// carSelect is stored one-based: index 0 gives 1, index 1 gives 2.
		Assert.Equal(1, PlayerPrefs.GetInt("carSelect"));
		select.showNextBIKE();
		Assert.Equal("180", select.XPTag.text);
		Assert.Equal("5000", select.VDReq.text);
		Assert.True(select.XPmesh.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("carSelect"));
		// Two steps back from index 1 go to 0 and then wrap to the last index, 2, which is stored
		// as carSelect 3.
		select.showPreviousBIKE();
		select.showPreviousBIKE();
		Assert.Equal(3, PlayerPrefs.GetInt("carSelect"));
		Assert.True(cars[2].activeSelf && !cars[0].activeSelf);
		Assert.Equal("", select.XPTag.text);
	}

	/// <summary>
	/// Creates the play handler and, through reflection, fills every public field starting with
	/// car_ with a bare car named "Showroom" plus the field name. The Play box sits at x 50, clear
	/// of any other box.
	/// </summary>
	static ButtonPressS3Showroom Showroom()
	{
		var play = Add<ButtonPressS3Showroom>();
		play.chkMapObject.AddComponent<ChkMap>();
		foreach (var f in typeof(ButtonPressS3Showroom).GetFields())
			if (f.Name.StartsWith("car_")) f.SetValue(play, Car("Showroom" + f.Name, false, false));
		Box("Play", 50);
		return play;
	}

	[Fact]
	public void J26_Showroom_play_drives_an_unlocked_car_to_the_chosen_map()
	{
		// With city 2, car 2 and xP 50, Play is expected to pick the car_5 field's car and load
		// Scene7City2.
		PlayerPrefs.SetInt("spORmp", 1);
		PlayerPrefs.SetInt("spcity", 2);
		PlayerPrefs.SetInt("carSelect", 2);
		PlayerPrefs.SetInt("xP", 50);
		Showroom();
		Host.Frame();
		Tap("Play");
		Assert.Equal(2, PlayerPrefs.GetInt("carpp"));
		Assert.Equal("Showroomcar_5", PlayerPrefs.GetString("carChoice"));
		Assert.Equal("Scene7City2", Application.loadedLevelName);
	}

	[Fact]
	public void J26_Showroom_thresholds_and_the_other_play_handler()
	{
		// xP 49 is one below the 50 the previous test played with. Play must show popSirralog and
		// store no carChoice until purchsdSirralog is set.
		PlayerPrefs.SetInt("xP", 49);
		PlayerPrefs.SetInt("carSelect", 2);
		ButtonPressS3Showroom play = Showroom();
		play.popSirralog.SetActive(false);
		Host.Frame();
		Tap("Play");
		Assert.True(play.popSirralog.activeSelf);
		Assert.False(PlayerPrefs.HasKey("carChoice"));
		PlayerPrefs.SetInt("purchsdSirralog", 1);
		Tap("Play");
		Assert.Equal("Showroomcar_5", PlayerPrefs.GetString("carChoice"));

		// A second Host.Reset starts over for the other play handler.
		Host.Reset();
		PlayerPrefs.SetInt("carSelect", 3);
		var other = Add<BtnPressS3Showroom>();
		other.car_1 = Car("Car_1", false, false);
		other.popCusata.SetActive(false);
		Box("Play", 50);
		Host.Frame();
		// carSelect 3 without purchsdCusata shows popCusata. Once it is set, Play stores Car_1 and
		// shows loading.
		Tap("Play");
		Assert.True(other.popCusata.activeSelf);
		PlayerPrefs.SetInt("purchsdCusata", 1);
		Tap("Play");
		Assert.Equal("Car_1", PlayerPrefs.GetString("carChoice"));
		Assert.True(other.loading.activeSelf);
	}
}
