/*
 * Runs the startup loading screen. If "BackBtn" is 2, set by InternetChecker.BtnExit, it resets
 * the flag to 1 and opens the menu straight away. Otherwise an unreachable network plays a single
 * 2-second fill. With a network it starts a ping, and Update polls it: a finished ping plays two
 * chained 1-second fills, and no reply after 5 seconds falls back to the 2-second fill. Each path
 * ends by calling MenuInit and then initOneSig.afterLoading. The online path also resets "OppoMsg"
 * and writes the same first-run defaults as InitialVDollar.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {

	public MenuManager menuManager;
	public Text TxtLoading;
	public Image OmgLoadingFill;
	private const string pingAddress = "drarovio.com/";
	private const float waitingTime = 5.0f;
	
	Ping ping;
	float pingStartTime;
	public InitOneSig initOneSig;

	public int ad;


	// Use this for initialization
	void Start (){
		ad = 0;
		if(PlayerPrefs.GetInt("BackBtn")==2)
		{
			// The reset means only one return from the networked scene skips the loading
			// animation.
			PlayerPrefs.SetInt("BackBtn",1);
			menuManager.MenuInit ();
		}
		else{
			
			// No ping is created on this path, so Update does nothing and the fill starts
			// immediately.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				InternetIsNotAvailable();
			}
			
			else
			{
				ping = new Ping(pingAddress);
				pingStartTime = Time.time;
			
				// Resetting "OppoMsg" lets InitOneSig.OpponentMessage show a challenge again in
				// this session.
				PlayerPrefs.SetInt("OppoMsg", 0);
				PlayerPrefs.SetInt("GP",2);
				PlayerPrefs.SetInt("ADShowRoom",1);
				PlayerPrefs.SetInt("UnFuel",0);
				
				Analytics.CustomEvent("0Start", new Dictionary<string, object>
				                      {
					{ "pos","0"},
				});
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
			}
		}
	}


	public void InternetIsNotAvailable()
	{
		//now internet connection is not available


		LeanTween.value(gameObject, 0,100, 2f).setOnUpdate((float value)=> 
		   {
			// "F0" rounds to whole percent, for example 42.6 shows "43%", and the fill is the same
			// value scaled to 0 to 1.
			TxtLoading.text = value.ToString("F0") + "%";
			OmgLoadingFill.fillAmount = (value / 100);}).setOnComplete(()=>
		   {
			menuManager.MenuInit ();
			initOneSig.afterLoading();});
		Debug.Log("no internet");
	}
	
	
	public void InternetAvailable()
	{
		//now internet connection is available

		Debug.Log("yes internet");

		//fill 50% upon startup.
		LeanTween.value(gameObject, 0,50, 1f).setOnUpdate((float value)=> 
		                                                  {
			TxtLoading.text = value.ToString("F0") + "%";
			OmgLoadingFill.fillAmount = (value / 100);}).setOnComplete(()=>
		                                                           {
			// The second half starts only in the first tween's completion callback, so the bar
			// never jumps back.
			LeanTween.value(gameObject, 50,100, 1f).setOnUpdate((float value)=> 
			                                                    {
				TxtLoading.text = value.ToString("F0") + "%";
				OmgLoadingFill.fillAmount = (value / 100);}).setOnComplete(()=>
			                                                           {
				menuManager.MenuInit ();
				initOneSig.afterLoading();});
		});
	}
		
	
	/// <summary>
	/// Only a successful connection continues to googleLoginFinish; a failure is logged and the bar
	/// stays where it is.
	/// </summary>
	void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if(result.IsSuccess) {
			Debug.Log("Connected!");
			googleLoginFinish();
		} else {
			Debug.Log("Not Connected!");
		}
	}

	void googleLoginFinish()
	{
		//fill the remaining 50% after logIn.
		LeanTween.value (gameObject, 50, 100, 1f).setOnUpdate ((float value) => 
		                                                       {
			TxtLoading.text = value.ToString ("F0") + "%";
			OmgLoadingFill.fillAmount = (value / 100);
		}).setOnComplete (() => {
			menuManager.MenuInit ();
			initOneSig.afterLoading();
		});
	}

	public void Update()
	{
		// Each Start or scene load creates at most one ping, so this block decides once per load.
		if (ping != null)
		{
			bool stopCheck = true;
			
			if (ping.isDone)
				InternetAvailable();
			
			else if (Time.time - pingStartTime < waitingTime)
				stopCheck = false;
			
			else
				InternetIsNotAvailable();
			
			// Clearing the ping stops polling, so only one of the two fill animations runs.
			if (stopCheck)
				ping = null;
		}
	}
}
