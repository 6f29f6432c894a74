// Jobs J27-J40: city driving, its screens and the scene and visual helpers.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CityTests : Game
{
	/// <summary>
	/// Builds the player car under the name "myplayer", which later tests look up with
	/// GameObject.Find, with HitAndRun switched on and DisableOpponent off; the busting test needs
	/// HitAndRun enabled on the player.
	/// </summary>
	static GameObject Player()
	{
		GameObject car = Car("myplayer", false);
		car.GetComponent<HitAndRun>().enabled = true;
		car.GetComponent<DisableOpponent>().enabled = false;
		return car;
	}

	/// <summary>
	/// Looks up a public field named cashManager by reflection, so T must declare one holding a
	/// GameObject; without it GetField gives null and the next line throws a
	/// NullReferenceException. Tests read the displayed balance from the Text added here, and the
	/// screen is returned so the call can wrap Add inline.
	/// </summary>
	static T WithCash<T>(T screen) where T : Component
	{
		var f = typeof(T).GetField("cashManager");
		((GameObject)f.GetValue(screen)).AddComponent<Text>();
		((GameObject)f.GetValue(screen)).AddComponent<CashManager>();
		return screen;
	}

	[Fact]
	public void J27_Player_spawn_uses_the_chosen_car()
	{
		// The preferences are set before the spawner is added and the first frame runs, so they
		// are in place when the spawn happens.
		PlayerPrefs.SetString("carChoice", "Car_3");
		PlayerPrefs.SetInt("cop", 1);
		PlayerPrefs.SetInt("StuntPark", 2);
		var spawn = Add<SelectCarInSPMode>();
		spawn._cars = new[] { Car("Car_1"), Car("Car_3") };
		// The copy's tag is changed so that the assertion on the player's tag can tell which
		// prefab was spawned, while Assert.NotSame shows the player is a copy and not the prefab
		// itself.
		spawn._cars[1].tag = "Car_3 copy";
		spawn.spawnPointStuntPark.transform.position = new Vector3(5, 0, 7);
		Host.Frame();
		GameObject me = GameObject.Find("myplayer");
		Assert.Equal("Car_3 copy", me.tag);
		Assert.NotSame(spawn._cars[1], me);
		Assert.Equal(new Vector3(5, 0, 7), me.transform.position);
		Assert.True(me.GetComponent<HitAndRun>().enabled);
		Assert.False(me.GetComponent<DisableOpponent>().enabled);
		// The spawn is expected to set citylover to 1 and to raise StuntPark from the 2 set above
		// to 3.
		Assert.Equal(1, PlayerPrefs.GetInt("citylover"));
		Assert.Equal(3, PlayerPrefs.GetInt("StuntPark"));
	}

	[Fact]
	public void J28_Traffic_spawns_and_follows_its_waypoints()
	{
		var traffic = Add<TrafficManager>();
		// Fills carInUse1 to carInUse5 by reflection, all with the same "Traffic" prefab.
		foreach (int i in Enumerable.Range(1, 5))
			typeof(TrafficManager).GetField("carInUse" + i).SetValue(traffic, Host.Prefab("Traffic"));
		var car = Add<TrafficWayPoint>("car");
		car.gameObject.AddComponent<AudioSource>();
		car.wp = 1;
		car.wp1.position = new Vector3(100, 0, 0);
		var loop = Add<TrafficWayPoint1>("loop");
		loop.iAmOut = true;
		loop.wp = 22;
		var inTrigger = new GameObject("in") { tag = "trafficIn" };
		var outTrigger = new GameObject("out") { tag = "trafficOut" };
		Host.Run(1);
		// After one second an object named "trafficCar5" must exist, and the car heading for wp1
		// at x 100 must have moved more than 0.5 along x.
		Assert.NotNull(GameObject.Find("trafficCar5"));
		Assert.True(car.transform.position.x > 0.5f);
		// Starting from wp 1, eight entries into the in trigger, each followed by 1.1 seconds of
		// run time, are expected to leave wp at 1 again.
		for (int i = 0; i < 8; i++) { Touch(car, inTrigger); Host.Run(1.1f); }
		Assert.Equal(1, car.wp);
		// A loop car at wp 22 with iAmOut set goes to wp 1 on the out trigger and must stay at 1
		// on the following in trigger.
		Touch(loop, outTrigger);
		Assert.Equal(1, loop.wp);
		Touch(loop, inTrigger);
		Assert.Equal(1, loop.wp);
	}

	/// <summary>
	/// The busted, button and insufficient-funds panels are hidden before the first frame, so later
	/// activeSelf checks show that the busted flow itself turned them on.
	/// </summary>
	static Busted BustedScreen()
	{
		Host.Reset("Scene4City");
		Player();
		var screen = WithCash(Add<Busted>());
		screen.busted.SetActive(false);
		screen.uiDisableBtn.SetActive(false);
		screen.InsufficientVD.SetActive(false);
		Host.Frame();
		return screen;
	}

	[Fact]
	public void J29_Cop_busts_the_player_who_continues_for_700()
	{
		Busted screen = BustedScreen();
		var cops = Add<copInstantiation>();
		cops.carInUse = Car("Cop");
		cops.carInUse.GetComponent<DisableOpponent>().enabled = false;
		Host.Frame();
		GameObject cop = GameObject.Find("copCar");
		Assert.True(cop.GetComponent<EVP.VehicleRandomInput>().enabled);
		Assert.False(cop.GetComponent<EVP.VehicleStandardInput>().enabled);
		GameObject me = GameObject.Find("myplayer");
		// The player collides first with the cop's MainBody child and then with the cop root;
		// after both, the player must be busted, bustedpp set to 1, and the car paused.
		Touch(me.GetComponent<HitAndRun>(), cop.transform.Find("MainBody").gameObject, "OnCollisionEnter");
		Touch(me.GetComponent<HitAndRun>(), cop, "OnCollisionEnter");
		Assert.True(me.GetComponent<HitAndRun>().busted);
		Assert.Equal(1, PlayerPrefs.GetInt("bustedpp"));
		Assert.True(screen.busted.activeSelf && screen.uiDisableBtn.activeSelf);
		Assert.True(me.GetComponent<EVP.RigidbodyPause>().pause);
		// With 1000 V dollars, paying 700 must leave "300" shown and unpause the car; the next
		// frame reloads Scene4City, where the old player no longer exists.
		PlayerPrefs.SetInt("EarnedVDollar", 1000);
		screen.Use700VDollar();
		Assert.Equal("300", screen.cashManager.GetComponent<Text>().text);
		Assert.False(me.GetComponent<EVP.RigidbodyPause>().pause);
		Host.Frame();
		Assert.Equal("Scene4City", Application.loadedLevelName);
		Assert.Null(GameObject.Find("myplayer"));
	}

	[Fact]
	public void J29_Busted_without_funds_and_its_exits()
	{
		Busted screen = BustedScreen();
		// 699 is one below the 700 price, so the purchase must show InsufficientVD and leave the
		// balance unchanged.
		PlayerPrefs.SetInt("EarnedVDollar", 699);
		screen.Use700VDollar();
		Assert.True(screen.InsufficientVD.activeSelf);
		Assert.Equal(699, PlayerPrefs.GetInt("EarnedVDollar"));
		screen.MainMenu();
		Host.Frame();
		Assert.Equal("Menu 1", Application.loadedLevelName);
		// Leaving for the menu is expected to load "Menu 1" and set BackBtn to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("BackBtn"));
	}

	static VehicleFuelBar FuelBar()
	{
		Host.Reset("Scene4City");
		Player();
		// The Image sits on the same object as the fuel bar, so fuel.GetComponent<Image>() later
		// reads its fill.
		var fuel = Add<Image>("FuelBar").gameObject.AddComponent<VehicleFuelBar>();
		Host.Wire(fuel);
		WithCash(fuel);
		return fuel;
	}

	[Fact]
	public void J30_Fuel_drains_stops_the_car_and_refuels_for_700()
	{
		VehicleFuelBar fuel = FuelBar();
		// Starting from 0.01, a hundred drain steps must end at exactly 0, not below; the next
		// frame must then show the out-of-fuel panel and pause the car.
		PlayerPrefs.SetFloat("fuelAmount", 0.01f);
		Host.Frame();
		for (int i = 0; i < 100; i++) fuel.VerticleFuelBar();
		Assert.Equal(0f, PlayerPrefs.GetFloat("fuelAmount"));
		Host.Frame();
		var pause = GameObject.Find("myplayer").GetComponent<EVP.RigidbodyPause>();
		Assert.True(fuel.uiOutOfFuel.activeSelf && pause.pause);
		// 800 minus the 700 price leaves "100" shown, and the tank refills to 1. InsufficientVD is
		// then hidden, so a second purchase with only 100 left proves it is the one that shows it.
		PlayerPrefs.SetInt("EarnedVDollar", 800);
		fuel.Use700VDollar();
		Assert.Equal("100", fuel.cashManager.GetComponent<Text>().text);
		Assert.Equal(1f, fuel.GetComponent<Image>().fillAmount);
		Assert.False(fuel.uiOutOfFuel.activeSelf || pause.pause);
		fuel.InsufficientVD.SetActive(false);
		fuel.Use700VDollar();
		Assert.True(fuel.InsufficientVD.activeSelf);
	}

	[Fact]
	public void J30_Holding_drains_the_helicopter_faster_and_unlimited_fuel_does_not()
	{
		VehicleFuelBar fuel = FuelBar();
		Host.Frame();
		fuel.HoldFuelbar();
		// Both drains are measured from 1, so the test expects a full tank after the reset; car is
		// the drain of one hold on the car.
		float car = 1 - PlayerPrefs.GetFloat("fuelAmount");
		fuel.isHeli = true;
		fuel.HoldFuelbar();
		// The helicopter hold must drain 420/180 times the car's amount, to two decimals. For
		// example, a car drain of 0.18 needs a helicopter drain of 0.42.
		Assert.Equal(420f / 180f, (1 - PlayerPrefs.GetFloat("fuelAmount") - car) / car, 2);
		// With UnFuel at 1, a drain step must leave fuelAmount exactly where it was.
		PlayerPrefs.SetInt("UnFuel", 1);
		float left = PlayerPrefs.GetFloat("fuelAmount");
		fuel.VerticleFuelBar();
		Assert.Equal(left, PlayerPrefs.GetFloat("fuelAmount"));
		fuel.MainMenu();
		Host.Frame();
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	static Pause PauseScreen()
	{
		Host.Reset("Scene4City");
		Player();
		var pause = Add<Pause>();
		pause.gBilling = Add<GoogleBilling>();
		pause.control = Add<ControlSwitch>();
		Host.Frame();
		return pause;
	}

	[Fact]
	public void J31_Pause_resume_and_back_to_menu()
	{
		Pause pause = PauseScreen();
		var back = Add<BackButton>();
		back.pause = pause;
		back.gBilling = pause.gBilling;
		back.gatePass = Add<EntryPass>();
		back.gatePass.passUIBtn.SetActive(false);
		// The first Escape must pause the game, show bgPanel and stop the car. The second must
		// resume it and show the slider control.
		pause.gBilling.setBack0();
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(pause.paused);
		Assert.True(pause.bgPanel.activeSelf);
		Assert.True(pause.pauseGame.pause);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(pause.paused || pause.pauseGame.pause);
		Assert.True(pause.control.slider.activeSelf);
		pause.gBilling.setBack1();
		// setBack1 is expected to set inAppCalled.
		Assert.True(pause.gBilling.inAppCalled);
		pause.ManuGame();
		Host.Frame();
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	[Fact]
	public void J31_Control_switch_shows_the_saved_control()
	{
		PlayerPrefs.SetString("control", "steer");
		var control = Add<ControlSwitch>();
		var wheel = new GameObject("Steering");
		wheel.AddComponent<SteeringWheel>();
		// The wheel is placed under an object named "CarSteerControl". The last assertion needs
		// ControlSwitch to pick up exactly this SteeringWheel, and the saved "steer" choice must
		// show only the steer panel.
		wheel.transform.SetParent(new GameObject("CarSteerControl").transform);
		Host.Frame();
		Assert.True(control.steer.activeSelf);
		Assert.False(control.tilt.activeSelf || control.slider.activeSelf);
		Assert.Same(wheel.GetComponent<SteeringWheel>(), control.steering);
	}

	[Fact]
	public void J32_Helicopter_pad_swaps_to_flight_and_back()
	{
		var heli = Add<heliControl>();
		heli.fuel = new GameObject("Fuel").AddComponent<VehicleFuelBar>();
		heli.fuel.enabled = false;
		heli.btnHeli.SetActive(false);
		// Touching a box named MainBody must show the hidden helicopter button. heliGo switches
		// the fuel bar, camera and sound to flight, and heliOff must undo this and also hide
		// heliCol.
		Touch(heli, Box("MainBody"));
		Assert.True(heli.btnHeli.activeSelf);
		heli.heliGo();
		Assert.True(heli.fuel.isHeli && heli.heliCamera.activeSelf && heli.HelicopterSound.isPlaying);
		Assert.False(heli.mainCamera.activeSelf || heli.carControl.activeSelf);
		heli.heliOff();
		Assert.False(heli.fuel.isHeli || heli.heliCamera.activeSelf || heli.heliCol.activeSelf);
		Assert.True(heli.mainCamera.activeSelf);
	}

	[Fact]
	public void J33_Stunt_buttons_open_the_path_for_15_seconds()
	{
		var b1 = Add<Btn1PressStunt>();
		var b2 = Add<Btn2PressStunt>();
		Host.Frame();
		// After the first frame path1 must be hidden. Touching both buttons opens both paths and
		// lowers the first button to y -2. Just over 15 seconds later both paths must be closed
		// and the second button back at y 0.
		Assert.False(b1.path1.activeSelf);
		GameObject body = Box("MainBody", 50);
		Touch(b1, body);
		Touch(b2, body);
		Assert.True(b1.path1.activeSelf && b2.path2.activeSelf);
		Assert.Equal(-2f, b1.transform.position.y);
		Host.Run(15.1f);
		Assert.False(b1.path1.activeSelf || b2.path2.activeSelf);
		Assert.Equal(0f, b2.transform.position.y);
	}

	[Fact]
	public void J34_Time_trial_stars_timer_and_best_score()
	{
		Player();
		var score = Add<Text>("Score").gameObject.AddComponent<ScoreManager>();
		var star = Add<Star>();
		star.scoreManager = score.gameObject;
		star.particleManager.AddComponent<ParticleSystem>();
		star.soundManager.AddComponent<AudioSource>();
		var timer = Add<TimerAcivate>();
		timer.scoreManager = score.gameObject;
		Host.Frame();
		GameObject body = Box("MainBody", 50);
		Touch(star, body);
		Host.Frame();
		// After the star is touched and a frame runs, the star must be gone, starHit must be 1 and
		// the score text must read "Time : 349".
		Assert.Null(GameObject.Find("Star"));
		Assert.Equal(1, PlayerPrefs.GetInt("starHit"));
		Assert.Equal("Time : 349", score.GetComponent<Text>().text);
		// With starHit raised to 10 before entering the timer trigger, xP must become 1. Leaving
		// the trigger must store 349 as currentscore.
		PlayerPrefs.SetInt("starHit", 10);
		Touch(timer, body);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("xP"));
		Assert.True(timer.timerText.activeSelf);
		Touch(timer, body, "OnTriggerExit");
		Assert.Equal(349, PlayerPrefs.GetInt("currentscore"));
		// Setting the remaining score to 0.5 must make the next frame show the time-out text and
		// pause the car.
		score.score = 0.5f;
		Host.Frame();
		Assert.True(timer.timeOutText.activeSelf && timer.pauseGame.pause);
		// bestscore is set to 300, below the 349 result, before BestScore is added. Its text must
		// then show 349, and the global FSM int scoreToSbmt must also hold 349.
		PlayerPrefs.SetInt("bestscore", 300);
		var best = Add<Text>("Best").gameObject.AddComponent<BestScore>();
		Assert.Equal("SCORE : 349", best.GetComponent<Text>().text);
		Assert.Equal(349, HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("scoreToSbmt").Value);
		timer.Exit();
		Host.Frame();
		Assert.Equal("Scene4City", Application.loadedLevelName);
	}

	[Fact]
	public void J35_XP_pickup_gives_2_and_comes_back_after_a_minute()
	{
		GameObject me = Player();
		var xp = Add<Xp>();
		xp.gameObject.AddComponent<MeshRenderer>();
		xp.gameObject.AddComponent<BoxCollider>();
		xp.XPRenderer = Add<MeshRenderer>("XPRenderer");
		WithCash(xp);
		xp.particleManager.AddComponent<ParticleSystem>();
		xp.soundManager.AddComponent<AudioSource>();
		// The balance of 40 must still be shown unchanged after the pickup, while xP becomes 2.
		PlayerPrefs.SetInt("EarnedVDollar", 40);
		Host.Frame();
		Touch(xp, me.transform.Find("MainBody").gameObject);
		Assert.Equal(2, PlayerPrefs.GetInt("xP"));
		Assert.Equal("40", xp.cashManager.GetComponent<Text>().text);
		Assert.False(xp.GetComponent<BoxCollider>().enabled || xp.XPRenderer.enabled);
		// The collider and XPRenderer are off after the pickup; after just over 60 seconds both
		// renderers must be on again.
		Host.Run(60.1f, 1);
		Assert.True(xp.GetComponent<MeshRenderer>().enabled && xp.XPRenderer.enabled);
	}

	[Fact]
	public void J36_Vehicle_extras_telemetry_nitro_impulse_ground()
	{
		GameObject me = Player();
		me.AddComponent<EVP.VehicleController>().speed = -5;
		me.AddComponent<EVP.VehicleAudio>().simulatedGear = -1;
		var tele = Add<EVP.VehicleTelemetry>();
		var nitro = me.AddComponent<VehicleNitro>();
		nitro.mode = VehicleNitro.Mode.Impulse;
		me.AddComponent<EVP.RigidbodyImpulse>();
		Host.Frame();
		// A speed of -5 must show gear "R" and "18.0" on the speedometer, which is the size of the
		// speed, 5, times 3.6. A speed of 0 shows "0.0".
		Assert.Equal("R", tele.gearUI.text);
		Assert.Equal("18.0", tele.speedoMeterUI.text);
		me.GetComponent<EVP.VehicleController>().speed = 0;
		Host.Frame();
		Assert.Equal("0.0", tele.speedoMeterUI.text);
		// N and E are pressed in the same frame, with nitro in Impulse mode and a RigidbodyImpulse
		// present. The Rigidbody must end with velocity (0, 6, 10); in the Rigidbody stub an
		// Impulse adds its force straight to velocity.
		Host.PressKey(KeyCode.N);
		Host.PressKey(KeyCode.E);
		Host.Frame();
		Assert.Equal(new Vector3(0, 6, 10), me.GetComponent<Rigidbody>().velocity);
		var ice = new PhysicMaterial();
		var ground = Add<EVP.GroundMaterialManager>();
		ground.groundMaterials = new[] { new EVP.GroundMaterial(), new EVP.GroundMaterial { physicMaterial = ice } };
		// The lookup must return the entry whose physicMaterial is ice, the second one, not the
		// first entry that has none.
		Assert.Same(ground.groundMaterials[1], ground.GetGroundMaterial(ice));
	}

	[Fact]
	public void J37_Screenshot_is_shared_with_the_scene_text()
	{
		Host.Reset("networkedScene");
		var share = GameObject.Find("Main Camera").AddComponent<CaptureAndShare>();
		Host.Frame();
		// The share is checked only after two frames: exactly one message, holding the V$ 5000
		// text and ending with the image marker.
		share.ScreenCapture();
		Host.Frame();
		Host.Frame();
		Assert.Single(AndroidSocialGate.Sent);
		Assert.Contains("I Got V$ 5000", AndroidSocialGate.Sent[0]);
		Assert.EndsWith("[image]", AndroidSocialGate.Sent[0]);
	}

	[Fact]
	public void J38_Feedback_scene_buttons()
	{
		Host.Reset("Scene8");
		PlayerPrefs.SetString("LoadedScene", "Scene4City");
		var level = Add<Scene8LevelManager>();
		Host.Frame();
		level.Star1();
		Assert.True(level.star1UI.activeSelf);
		level.CloseStar1();
		Assert.False(level.star1UI.activeSelf);
		// submit2 must send one message that names the feedback address and contains the typed
		// description.
		level.Description2.text = "Too hard";
		level.submit2();
		Assert.Contains("feedback@studio.example", AndroidSocialGate.Sent.Single());
		Assert.Contains("Too hard", AndroidSocialGate.Sent.Single());
		level.rateUs();
		Assert.Single(Host.OpenedUrls);
		// back must return to the scene stored in LoadedScene, here Scene4City.
		level.back();
		Host.Frame();
		Assert.Equal("Scene4City", Application.loadedLevelName);
	}

	[Fact]
	public void J39_Scene_helpers()
	{
		Host.Reset("Scene7City2");
		PlayerPrefs.SetInt("MsicState", 2);
		PlayerPrefs.SetFloat("SoundVol", 0.3f);
		Add<loadedLevel>();
		Add<SetStoreValue>();
		Add<ScreenAlwaysOn>();
		var bg = Add<Sound_BG>();
		var siren = Add<SirenSound>();
		var loader = Add<MenuSceneLoader>();
		loader.menuUI = Host.Prefab("MenuUI");
		var checker = Add<EventSystemChecker>();
		checker.eventSystem = Host.Prefab("EventSystem");
		checker.eventSystem.AddComponent<UnityEngine.EventSystems.EventSystem>();
		var urls = Add<SceneAndURLLoader>();
		new GameObject("Pause").AddComponent<PauseMenu>().transform.SetParent(urls.transform);
		Host.Frame();
		Host.Frame();
		// After two frames, the current scene must be stored in LoadedScene, and MsicState 2 must
		// mute the background audio. SoundVol 0.3 must set the siren volume to 0.3.
		Assert.Equal("Scene7City2", PlayerPrefs.GetString("LoadedScene"));
		Assert.Equal("Google", PlayerPrefs.GetString("store"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(bg.audio.mute);
		Assert.Equal(0.3f, siren.audioSiren.volume);
		// The prefab copies are found under names ending in "(Clone)", the suffix Instantiate
		// appends in the Object stub.
		Assert.NotNull(GameObject.Find("MenuUI(Clone)"));
		Assert.NotNull(GameObject.Find("EventSystem(Clone)"));
		urls.LoadURL("https://example.com/");
		Assert.Single(Host.OpenedUrls);
		// timeScale is set to 0 first, so the later check of 1 shows that SceneLoad restores it.
		Time.timeScale = 0;
		urls.SceneLoad("Scene4City");
		Assert.Equal(1f, Time.timeScale);
		Add<insufficient>().BuyVDScene();
		Host.Frame();
		Assert.Equal("Scene6BuyVD", Application.loadedLevelName);
		// Loading the buy scene must leave LoadedScene at Scene7City2. The LevelReset click must
		// then keep the loaded level at Scene6BuyVD.
		Assert.Equal("Scene7City2", PlayerPrefs.GetString("LoadedScene"));
		Add<LevelReset>().OnPointerClick(null);
		Host.Frame();
		Assert.Equal("Scene6BuyVD", Application.loadedLevelName);
	}

	[Fact]
	public void J40_Visual_helpers()
	{
		var cams = Add<CameraSwitch>();
		cams.objects = new[] { new GameObject("Near"), new GameObject("Far") };
		var rot = Add<Rotation>();
		rot.rotSpeed = 90;
		var tire = Add<TireRotation>();
		var offset = Add<Offset>();
		var arrow = Add<ArrowPointer>();
		arrow.winningPoint.position = new Vector3(10, 0, 0);
		var sp = new GameObject("SP").AddComponent<MoveInOut>();
		var car = new GameObject("ghost");
		var wheel = new GameObject("wheels");
		wheel.transform.SetParent(car.transform);
		new GameObject("tire").transform.SetParent(wheel.transform);
		wheel.AddComponent<NetwheelFix>();
		var place = Add<UnityStandardAssets.SceneUtils.PlaceTargetWithMouse>();
		place.setTargetOn = null;
		Box("Ground", 3, 4);
		Host.Frame();
		// The label must show the active camera object's name, and NextCamera must move it to
		// "Far" and hide "Near".
		Assert.Equal("Near", cams.text.text);
		cams.NextCamera();
		Assert.Equal("Far", cams.text.text);
		Assert.False(cams.objects[0].activeSelf);
		// The arrow must face the winning point at x 10 with a yaw of 90 degrees. After one frame
		// the tire must be at z 2 degrees, the texture offset at 0.02, and the wheel's child tire
		// hidden.
		Assert.Equal(90f, arrow.transform.eulerAngles.y, 1);
		Assert.Equal(2f, tire.transform.eulerAngles.z, 2);
		Assert.Equal(0.02f, offset.myMat.material.mainTextureOffset.x, 3);
		Assert.False(wheel.transform.GetChild(0).gameObject.activeSelf);
		// The tap at (3, 4) is turned into a ray along +z by the Camera stub. After the run, the
		// target must sit at (3, 4, -2) and the 90-per-second rotation must show about 90 degrees,
		// checked to zero decimals.
		Host.Tap(new Vector3(3, 4, 0));
		Host.Run(0.98f);
		Assert.Equal(new Vector3(3, 4, -2), place.transform.position);
		Assert.Equal(90f, rot.transform.eulerAngles.y, 0);
		Assert.Equal(new Vector3(-3.2f, 2.4f, -0.75f), sp.transform.position);
	}
}
