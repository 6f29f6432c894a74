// Stand-in of the AppLovin plug-in (an ad service, plain): a loaded ad is ready until shown; a shown
// rewarded ad sends its events to the listener object. Written from the calls in src/, not from the
// plug-in's sources.
using UnityEngine;

public static class AppLovin
{
	static bool interstitial, rewarded;
	static string listener;
	static AppLovin() { Host.Resetting += () => { interstitial = rewarded = false; listener = null; }; }

	public static void InitializeSdk() { }
	public static void SetUnityAdListener(string gameObjectToNotify) { listener = gameObjectToNotify; }
	public static void PreloadInterstitial() { interstitial = true; }
	public static bool HasPreloadedInterstitial() { return interstitial; }
	public static void ShowInterstitial() { Debug.Log("AppLovin: interstitial shown"); interstitial = false; }
	public static void LoadRewardedInterstitial() { rewarded = true; }
	public static bool IsIncentInterstitialReady() { return rewarded; }

	public static void ShowRewardedInterstitial()
	{
		Debug.Log("AppLovin: rewarded ad shown");
		rewarded = false;
		GameObject go = listener == null ? null : GameObject.Find(listener);
		if (go == null) return;
		go.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
		go.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
	}
}
