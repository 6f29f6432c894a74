// The start: plays Unity's part for the main menu. It builds the scene "Menu 1" in code (what the
// scene holds for its scripts; art is blank), loads it, runs frames until the loading bar has
// opened the menu, prints what the screen shows, and ends.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Set by BuildMenu while the scene loads and read by Main's frame loop, so Main can reach the
	/// built menu and loading bar without looking them up.
	/// </summary>
	static LoadingBar loading;
	static MenuManager menu;

	static void Main()
	{
		Host.Reset();
		// BuildMenu is registered as the builder for "Menu 1" before the load, so the load below
		// makes BuildMenu assign menu and loading.
		Host.Scenes["Menu 1"] = BuildMenu;
		Application.LoadLevel("Menu 1");
		// Main's loop condition dereferences menu, so this first frame comes before it, after the
		// scene has been loaded and built.
		Host.Frame();
		string shown = "";
		// The loop is capped at 1000 frames, so a menu that never opens ends in "Menu not shown"
		// and exit code 1 rather than hanging. It stops on the first frame the menu is active.
		for (int frame = 0; frame < 1000 && !menu.Menu.activeSelf; frame++)
		{
			Host.Frame();
			string text = loading.TxtLoading.text;
			// Only new values that are "100%" or whose second-to-last character is '0' are
			// printed. For example, "0%", "10%" and "100%" print, while "15%" (second-to-last
			// character '5') and a repeat of "20%" do not.
			if (text != shown && (text == "100%" || text.Length > 1 && text[text.Length - 2] == '0'))
				Console.WriteLine("Loading " + (shown = text));
		}
		Console.WriteLine(menu.Menu.activeSelf ? "Menu shown" : "Menu not shown");
		// fillAmount runs from 0 to 1, so a fill of 0.5 prints as "Fuel 50%".
		Console.WriteLine("XP " + menu.txtXp.text + "  V$ " + menu.txtVD.text + "  Fuel " + menu.carFuel.fillAmount * 100 + "%  Player " + menu.txtPlayer.text);
		Environment.Exit(menu.Menu.activeSelf ? 0 : 1);
	}

	static T Add<T>(string name) where T : Component
	{
		var c = new GameObject(name).AddComponent<T>();
		Host.Wire(c);
		return c;
	}

	static void BuildMenu()
	{
		var carSelection = new GameObject("Garage").AddComponent<CarSelection>();
		menu = Add<MenuManager>("MenuManager");
		// Hidden at build time, so Main only leaves its loop once the loading bar has shown it.
		menu.Menu.SetActive(false);
		menu.carSelection = carSelection;
		var initOneSig = Add<InitOneSig>("InitOneSig");
		// Unlike Add, this wires the component only after its menuManager and initOneSig
		// references are set.
		loading = new GameObject("LoadingBar").AddComponent<LoadingBar>();
		loading.menuManager = menu;
		loading.initOneSig = initOneSig;
		Host.Wire(loading);
		menu.loading = loading;
		Add<Settings>("Settings");

		var picker = new GameObject("ColorPicker");
		picker.AddComponent<RawImage>().texture = new Texture2D(512, 256);
		carSelection.colorPicker = picker.AddComponent<ColorPicker>();
		carSelection.menuManager = menu;
		// The arrays here and the five below all hold ten entries, and index i describes
		// Car_(i+1).
		carSelection.carList = new GameObject[10];
		carSelection.customizations = new Customizations[10];
		carSelection.carBody = new MeshRenderer[10];
		for (int i = 0; i < 10; i++)
		{
			var car = new GameObject("Car_" + (i + 1));
			var body = new GameObject("CarBody");
			body.transform.SetParent(car.transform);
			carSelection.carBody[i] = body.AddComponent<MeshRenderer>();
			carSelection.customizations[i] = car.AddComponent<Customizations>();
			carSelection.carList[i] = car;
			// Fills the public fields car_1 to car_10 by name. If the field is missing, GetField
			// gives null and SetValue throws.
			typeof(CarSelection).GetField("car_" + (i + 1)).SetValue(carSelection, car);
			car.SetActive(false);
		}
		// This is read down the parallel arrays: index 1 is 5000 V$, 75 XP, saved as
		// "purchsdSirralog", speed "140", with a speed bar of 0.45.
		carSelection.carPrice = new[] { 0, 5000, 10000, 15000, 20000, 30000, 40000, 50000, 60000, 75000 };
		carSelection.carXPPrice = new[] { 0, 75, 230, 400, 700, 1050, 1500, 2050, 2650, 3500 };
		carSelection.carPlayerPrefsName = new[] { "car0", "purchsdSirralog", "car6", "car7", "purchsdCusata", "car11", "purchsdNumati", "car8", "car9", "car10" };
		carSelection.carSpeed = new[] { "120", "140", "150", "160", "180", "200", "220", "240", "260", "300" };
		carSelection.barSpeedVal = new[] { 0.4f, 0.45f, 0.5f, 0.55f, 0.6f, 0.67f, 0.73f, 0.8f, 0.87f, 1f };
		Host.Wire(carSelection);
		// The carInfoBar is used only after Host.Wire(carSelection).
		carSelection.carInfoBar.AddComponent<RectTransform>();
		carSelection.carInfoBar.AddComponent<MoveUI>().myRectT = carSelection.carInfoBar.GetComponent<RectTransform>();

		var initial = new GameObject("InitialVDollar").AddComponent<InitialVDollar>();
		initial.menuManager = menu;
		initial.carSelection = carSelection;
		Add<GoogleBilling>("GoogleBilling");
		Add<GetCoinsButton>("AddGo").menuManager = menu;
		new GameObject("Achievements").AddComponent<AchievementsUnlock>();
		new GameObject("CarUnlocked").AddComponent<CarUnlocked>();
		new GameObject("Store").AddComponent<SetStoreValue>();
	}
}
