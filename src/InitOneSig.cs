/*
 * Registers the device for cloud messages and starts OneSignal with a notification handler on
 * Awake. A notification with one exact title grants a daily V$ reward, rounded down to whole
 * hundreds, and animates the balance text. afterLoading, called by LoadingBar once its bar is
 * full, requests the last cloud message. OpponentMessage shows a challenge from a randomly picked
 * name, but only while "OppoMsg" is 0 and InternetChecker reports a connection. Both the reward
 * and the challenge set "OppoMsg" to 1, so either one blocks the challenge until LoadingBar resets
 * the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InitOneSig : MonoBehaviour {

	public void afterLoading()
	{
		LoadLastMessage();
	}
	public GameObject dailyBonus,DailybonusCollider;
	public GameObject message1,collider;
	public Text OpponentText;
	public InternetChecker internetConnect;
	public Text VdText;

	int dailyReward;

	public GameObject daliyRewardObj;

	private GoogleCloudMessageService gcm;
	private OSNotification osNotification;



	void Awake () {
		// The handlers are attached before registering so that results reach them; OnDestroy
		// detaches the same two.
		GoogleCloudMessageService.ActionCMDRegistrationResult += HandleActionCMDRegistrationResult;
		GoogleCloudMessageService.ActionCouldMessageLoaded    += OnMessageLoaded;
		
		//First of all, we need to register device to GCM sevices to be able to send cloud messages

		GoogleCloudMessageService.Instance.RgisterDevice();
		GoogleCloudMessageService.Instance.InitPushNotifications();
		GoogleCloudMessageService.Instance.InitOneSignalNotifications();
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID").HandleNotificationReceived(HandleNotification).EndInit();
	}
	void OnDestroy () {
		GoogleCloudMessageService.ActionCMDRegistrationResult -= HandleActionCMDRegistrationResult;
		GoogleCloudMessageService.ActionCouldMessageLoaded    -= OnMessageLoaded;
	}
	public void LoadLastMessage() {
		GoogleCloudMessageService.Instance.LoadLastMessage();
	}
	void HandleActionCMDRegistrationResult (GP_GCM_RegistrationResult res) {
	}

	void OnNotificationIdLoaded(int notificationid) {
	}
	
	
	void OnMessageLoaded(string msg) {
	}
	void HandleNotification (OSNotification notification)
	{
		// The title must match exactly; any other notification is ignored.
		if (notification.payload.title == "Your todays reward is ready") {
			PlayerPrefs.SetInt ("OppoMsg", 1);
			dailyBonus.SetActive (true);
			// The float is truncated and then the remainder mod 100 is removed, for example 1234.7
			// becomes 1234 and then 1200, so the reward lies between 500 and 1500 in steps of 100.
			dailyReward = (int)UnityEngine.Random.Range (500f, 1500f);
			int remainder = dailyReward % 100;
			dailyReward = dailyReward - remainder;
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + dailyReward);
			VdText.text = PlayerPrefs.GetInt ("EarnedVDollar").ToString ();
			// After a one-second delay, a punch ease makes the balance text pulse around its
			// normal size.
			LeanTween.scale (VdText.gameObject, new Vector3 (1f, 1f, 1f), 1f).setEase (LeanTweenType.punch).setDelay (1f);
			// A ping-pong loop keeps the reward object shaking until it is cancelled.
			LeanTween.rotateZ (daliyRewardObj, -3f, 0.3f).setEase (LeanTweenType.easeShake).setLoopPingPong ();
		}
	}

	public void OpponentMessage()
	{
		if(PlayerPrefs.GetInt("OppoMsg")==0 && internetConnect.internetConnectBool==true)
				{
			PlayerPrefs.SetInt("OppoMsg",1);
			string[] Racerers = {"Racer", "Game Over", "007", "Really?", "ravi", "bryce", "bob", "Cai", "EDDIE", "Kai", "Mehtab", "max", "Neal", "Nick", "Roman", "Sam", "Van",
				"Walter", "Zak","Willam", "Irvin", "Leo", "Louis", "Vince", "Tom","Teo","Drifter", "Pro Racer", "Finley", "Come on","Winner", "Car", "Camp", "F1 Racing",
				"FF8", "Paul","Faster","Catch me","Get V$","Yo Yo","Way to Fun","Catch Me","Hell","Batman Car","Fly","Boaster","NOS","Paul Walker","lamborghini1",
				"Remo","adina","Casey","Taina","Faith","killer", "Whitley","Macy","Allen","Vanessa","Riya","Mandi","Kimberly","Sade","Kelley","Royce","Manda","Thi", "Berneice",
				"Ashlie", "Karren", "Tran", "Eliza", "Randal", "Johnnie", "Darby", "Brandee", "Brianne", "Valery", "Joya", "Sima", "Alethea", "Trista", "Leeann", "Kimiko", "Mollie", 
				"Mana", "Ching", "Risa", "Myrtis", "Ahmed", "Evelynn", "Hung", "Mignon", "Jennifer", "Xochitl", "Melda", "Aurelio", "Tuyet", "Marvin", "Mae", "Desiree", "Noah", "Allyn", 
				"Windy", "Jacinda", "Sherrie", "Janice", "Taneka", "Gwenn"};
			// The integer Range excludes its maximum, so the index always falls within the array.
			int rand = UnityEngine.Random.Range(0, Racerers.Length);
			string n = Racerers[rand]; 
			// The chosen name is saved under "OSaiName" and also shown in the challenge text.
			PlayerPrefs.SetString("OSaiName",n);
			message1.SetActive(true);
			OpponentText.text =	n + " - is challenging you.";
		}
	}

}
