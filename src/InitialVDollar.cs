/*
 * Sets default PlayerPrefs on startup, then refreshes the menu values and the car selection. Most
 * keys are written only when absent, so saved progress survives restarts. "GP", "ADShowRoom" and
 * "UnFuel" are overwritten on every start. menuManager.xpCoinVD and carSelection.CarSelectionStart
 * are called last so they read the defaults already written.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class InitialVDollar : MonoBehaviour {

	public MenuManager menuManager;
	public CarSelection carSelection;

	void Start()
	{
		Analytics.CustomEvent("0Start", new Dictionary<string, object>
		{
			{ "pos","0"},
		});
		// "Payout" marks the first run, so the 5000 starting balance is granted only once.
		if(!PlayerPrefs.HasKey("Payout")){
			PlayerPrefs.SetString("Payout","true");
			PlayerPrefs.SetInt("EarnedVDollar",5000);
		}
		if(!PlayerPrefs.HasKey("xP")){
			PlayerPrefs.SetInt("xP",0);
		}
		if(!PlayerPrefs.HasKey("cityUnlock")){
			PlayerPrefs.SetInt("cityUnlock",1);
		}
		if(!PlayerPrefs.HasKey("rated")){
			PlayerPrefs.SetInt("rated",2);
		}
		PlayerPrefs.SetInt("GP",2);
		PlayerPrefs.SetInt("ADShowRoom",1);
		// Because "UnFuel" is set to 0 here, the fuel check below refills "fuelAmount" only when
		// that key is missing.
		PlayerPrefs.SetInt("UnFuel",0);
		if(!PlayerPrefs.HasKey("winpp")){
			PlayerPrefs.SetInt("winpp",0);
		}
		if(!PlayerPrefs.HasKey("bustedpp")){
			PlayerPrefs.SetInt("bustedpp",0);
		}
		if(!PlayerPrefs.HasKey("carpp")){
			PlayerPrefs.SetInt("carpp",0);
		}
		if(!PlayerPrefs.HasKey("vdpp")){
			PlayerPrefs.SetInt("vdpp",0);
		}
		if(!PlayerPrefs.HasKey("sparkpp")){
			PlayerPrefs.SetInt("sparkpp",0);
		}
		if(!PlayerPrefs.HasKey("citylover")){
			PlayerPrefs.SetInt("citylover",0);
		}
		if(!PlayerPrefs.HasKey("mplover")){
			PlayerPrefs.SetInt("mplover",0);
		}
		if(!PlayerPrefs.HasKey("car0")){
			// Car slot 0 starts at 1 and the listed other slots start at 0.
			PlayerPrefs.SetInt("car0", 1);
		}
		if(!PlayerPrefs.HasKey("purchsdSirralog")){
			PlayerPrefs.SetInt("purchsdSirralog",0);
		}
		if(!PlayerPrefs.HasKey("car6")){
			PlayerPrefs.SetInt("car6", 0);
		}
		if(!PlayerPrefs.HasKey("car7")){
			PlayerPrefs.SetInt("car7", 0);
		}
		if(!PlayerPrefs.HasKey("purchsdCusata")){
			PlayerPrefs.SetInt("purchsdCusata",0);
		}
		if(!PlayerPrefs.HasKey("car11")){
			PlayerPrefs.SetInt("car11", 0);
		}
		if(!PlayerPrefs.HasKey("purchsdNumati")){
			PlayerPrefs.SetInt("purchsdNumati",0);
		}
		if(!PlayerPrefs.HasKey("car8")){
			PlayerPrefs.SetInt("car8", 0);
		}
		if(!PlayerPrefs.HasKey("car9")){
			PlayerPrefs.SetInt("car9", 0);
		}
		if(!PlayerPrefs.HasKey("car10")){
			PlayerPrefs.SetInt("car10", 0);
		}
		if(!PlayerPrefs.HasKey("purchsdZerra")){
			PlayerPrefs.SetInt("purchsdZerra", 0);
		}
		if (!PlayerPrefs.HasKey("fuelAmount") || PlayerPrefs.GetInt("UnFuel")==1) {
			PlayerPrefs.SetFloat("fuelAmount",1.0f);
		}
		menuManager.xpCoinVD();
		carSelection.CarSelectionStart ();
	}
}
