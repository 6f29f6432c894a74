// The rules, branches and error paths the jobs rest on, and the mended gaps.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Game
{
	[Fact]
	public void Garage_unlocks_by_XP_or_flag_and_sells_only_with_enough_V()
	{
		// The controller is disabled so that only the calls below drive it. Car 1 needs 100 XP and
		// the player has exactly 100, so carInfo marks carA unlocked and hides the unlock bar.
		var cs = Add<CarSelection>();
		cs.enabled = false;
		cs.carSpeed = new[] { "1", "2", "3" };
		cs.barSpeedVal = new[] { 0f, 0f, 0f };
		cs.carPrice = new[] { 0, 900, 5000 };
		cs.carXPPrice = new[] { 0, 100, 100 };
		cs.carPlayerPrefsName = new[] { "car0", "carA", "carB" };
		cs.popUnlock.AddComponent<Image>();
		cs.popInsufficent.AddComponent<Image>();
		PlayerPrefs.SetInt("xP", 100);
		cs.carInfo(1);
		Assert.Equal(1, PlayerPrefs.GetInt("carA"));
		Assert.False(cs.carUnlockBar.activeSelf);
		// With 99 XP car 2 stays locked, and the bar shows the XP still needed: 100 - 99 = 1.
		PlayerPrefs.SetInt("xP", 99);
		PlayerPrefs.SetInt("EarnedVDollar", 1000);
		cs.carInfo(2);
		Assert.True(cs.carUnlockBar.activeSelf);
		Assert.Equal("1", cs.carXPPriceTxt.text);
		// Car 2 costs 5000 against a balance of 1000, so carUnlock shows the insufficient popup
		// and leaves carB at 0.
		cs.carNo = 2;
		cs.popInsufficent.SetActive(false);
		cs.carUnlock();
		Assert.True(cs.popInsufficent.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("carB"));
		// Car 1 costs 900, so the balance drops from 1000 to 100. Half a second later the unlock
		// popup's alpha is expected to be 0.4.
		cs.carInfo(1);
		cs.carNo = 1;
		cs.carUnlock();
		Assert.Equal(100, PlayerPrefs.GetInt("EarnedVDollar"));
		Host.Run(0.5f);
		Assert.Equal(0.4f, cs.popUnlock.GetComponent<Image>().color.a);
	}

	[Fact]
	public void Rewarded_ad_pays_by_scene_and_pending_reward_through_Unity_Ads()
	{
		// The fuel ad sets fuelAmount to 1 and bustedCall to 3, and shows popRefuel.
		UnityEngine.Advertisements.Advertisement.Initialize("id");
		PlayerPrefs.SetString("store", "Google");
		var coins = Add<GetCoinsButton>("AddGo");
		coins.menuManager = Add<MenuManager>();
		coins.menuManager.enabled = false;
		coins.ShowAdFuel();
		Assert.Equal(1f, PlayerPrefs.GetFloat("fuelAmount"));
		Assert.Equal(3, PlayerPrefs.GetInt("bustedCall"));
		Assert.True(coins.popRefuel.activeSelf);

		// In networkedScene the busted ad only sets bustedCall to 1 and pays nothing.
		// CoinDoublerMethod then adds totalWon (0 + 500), and the earned label shows the doubled
		// 1000.
		Host.Reset("networkedScene");
		UnityEngine.Advertisements.Advertisement.Initialize("id");
		PlayerPrefs.SetString("store", "Google");
		coins = Add<GetCoinsButton>("AddGo");
		coins.simpleNET = new GameObject("Net").AddComponent<SimpleNET>();
		coins.simpleNET.enabled = false;
		coins.simpleNET.uiTotalTxt = Add<Text>("Total").gameObject;
		coins.simpleNET.uiEarnedTxt = Add<Text>("Earned").gameObject;
		coins.simpleNET.totalWon = 500;
		coins.ShowAdBusted();
		Assert.Equal(1, PlayerPrefs.GetInt("bustedCall"));
		Assert.Equal(0, PlayerPrefs.GetInt("EarnedVDollar"));
		coins.CoinDoublerMethod();
		Assert.Equal(500, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal("Earned V$: 1000", coins.simpleNET.uiEarnedTxt.GetComponent<Text>().text);
	}

	[Fact]
	public void Rewarded_ad_in_the_city_continues_the_busted_or_empty_car()
	{
		// In Scene7City2 the fuel ad fills the wired fuel bar from 0 to 1. The busted ad sets
		// Busted to 2 and reloads the city with no myplayer left.
		Host.Reset("Scene7City2");
		GameObject me = Car("myplayer", false);
		me.GetComponent<DisableOpponent>().enabled = false;
		var coins = Add<GetCoinsButton>("AddGo");
		coins.busted.AddComponent<Busted>().cashManager = new GameObject("Cash");
		Host.Wire(coins.busted.GetComponent<Busted>());
		coins.FuelBar.AddComponent<Image>().fillAmount = 0;
		Host.Wire(coins.FuelBar.AddComponent<VehicleFuelBar>());
		Host.Frame();
		coins.ShowAdFuel();
		Assert.Equal(1f, coins.FuelBar.GetComponent<Image>().fillAmount);
		coins.ShowAdBusted();
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("Busted"));
		Assert.Equal("Scene7City2", Application.loadedLevelName);
		Assert.Null(GameObject.Find("myplayer"));
	}

	[Fact]
	public void Back_in_the_purchase_scene_returns_without_a_car()
	{
		// Escape in the purchase scene loads the scene named in LoadedScene.
		Host.Reset("Scene6BuyVD");
		PlayerPrefs.SetString("LoadedScene", "Scene7City2");
		Add<BackButton>();
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Scene7City2", Application.loadedLevelName);
	}

	[Fact]
	public void Back_is_ignored_while_busted_and_closes_the_pass_panel()
	{
		Host.Reset("Scene4City");
		GameObject me = Car("myplayer", false);
		me.GetComponent<DisableOpponent>().enabled = false;
		var back = Add<BackButton>();
		back.gatePass = Add<EntryPass>();
		back.gatePass.passUIBtn.SetActive(false);
		// Touching the pass with MainBody sets premium to 1 and shows passUIBtn. Escape is ignored
		// while busted and closes the panel once not busted, leaving BackBtn at 2.
		Touch(back.gatePass, me.transform.Find("MainBody").gameObject);
		Assert.Equal(1, back.gatePass.premium);
		me.GetComponent<HitAndRun>().busted = true;
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(back.gatePass.passUIBtn.activeSelf);
		me.GetComponent<HitAndRun>().busted = false;
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(back.gatePass.passUIBtn.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("BackBtn"));
		// With purchsd set, a second touch no longer shows the pass panel.
		PlayerPrefs.SetInt("purchsd", 1);
		Touch(back.gatePass, me.transform.Find("MainBody").gameObject);
		Assert.False(back.gatePass.passUIBtn.activeSelf);
	}

	[Fact]
	public void Lost_shows_the_amount_lost_after_the_minus()
	{
		// The results read the 1000 balance on their first frame. The later balance of 500 gives
		// 500 - 1000, shown as "-500".
		PlayerPrefs.SetInt("EarnedVDollar", 1000);
		var results = Add<WinLoseResults>();
		Host.Frame();
		PlayerPrefs.SetInt("EarnedVDollar", 500);
		results.Lost();
		Assert.Equal("V$ Lost : -500", results.vDLostTxt.text);
	}

	[Fact]
	public void Previous_car_keeps_the_menu_tweens_running()
	{
		// prevCar from car 1 must not stop an unrelated LeanTween rotation, which still reaches 90
		// degrees after about a second.
		var cs = Add<CarSelection>();
		cs.enabled = false;
		cs.carList = new[] { new GameObject("a"), new GameObject("b") };
		cs.carSpeed = cs.carPlayerPrefsName = new[] { "a", "b" };
		cs.carPrice = cs.carXPPrice = new[] { 0, 0 };
		cs.barSpeedVal = new[] { 0f, 0f };
		cs.carInfoBar.AddComponent<MoveUI>().myRectT = cs.carInfoBar.AddComponent<RectTransform>();
		var clock = new GameObject("Clock");
		LeanTween.rotateZ(clock, 90, 1);
		cs.carNo = 1;
		cs.prevCar();
		Host.Run(1.02f);
		Assert.Equal(90f, clock.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void Cop_mode_off_and_other_cars_do_not_bust()
	{
		GameObject me = Car("myplayer", false);
		me.GetComponent<DisableOpponent>().enabled = false;
		Add<Busted>();
		var hit = me.GetComponent<HitAndRun>();
		// With HitAndRun disabled, a copCar hit is ignored. Once it is enabled, a trafficCar1 hit
		// does not bust either, and bustedpp stays 0.
		Touch(hit, Box("copCar", 40), "OnCollisionEnter");
		hit.enabled = true;
		Touch(hit, Box("trafficCar1", 50), "OnCollisionEnter");
		Assert.False(hit.busted);
		Assert.Equal(0, PlayerPrefs.GetInt("bustedpp"));
	}
}
