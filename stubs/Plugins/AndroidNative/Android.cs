// Stand-in of the Android Native plug-in's device parts (plain): messages and dialogs are logged and
// kept (a dialog stays open until the host answers it), shares and mails are recorded, local
// notifications are kept. Written from the calls in src/, not from the plug-in's sources.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public enum AndroidDialogResult { YES, NO, RATED, REMIND, DECLINED, CLOSED }

public class AndroidMessage
{
	public static List<string> Shown = new List<string>();
	static AndroidMessage() { Host.Resetting += () => Shown.Clear(); }

	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("Android message: " + title + " " + message);
		Shown.Add(message);
		return new AndroidMessage();
	}
}

public class AndroidPopUp
{
	public static List<AndroidPopUp> Open = new List<AndroidPopUp>();
	static AndroidPopUp() { Host.Resetting += () => Open.Clear(); }

	public string title, message;
	public event Action<AndroidDialogResult> ActionComplete;

	protected static T Show<T>(T popUp) where T : AndroidPopUp
	{
		Debug.Log("Android dialog: " + popUp.title + " " + popUp.message);
		Open.Add(popUp);
		return popUp;
	}

	/// <summary>Host side: the player answers the dialog.</summary>
	public void Answer(AndroidDialogResult result)
	{
		Open.Remove(this);
		if (ActionComplete != null) ActionComplete(result);
	}
}

public class AndroidDialog : AndroidPopUp
{
	/// <summary>
	/// The yes and no button labels are ignored, and no dialog is drawn. The plug-in shows them as
	/// the native dialog's buttons.
	/// </summary>
	public static AndroidDialog Create(string title, string message, string yes, string no) { return Show(new AndroidDialog { title = title, message = message }); }
}

public class AndroidRateUsPopUp : AndroidPopUp
{
	/// <summary>
	/// The url and the three button labels are ignored here. The plug-in's popup shows those
	/// buttons and can open the url.
	/// </summary>
	public static AndroidRateUsPopUp Create(string title, string message, string url, string yes, string later, string no) { return Show(new AndroidRateUsPopUp { title = title, message = message }); }
}

public static class AndroidSocialGate
{
	public static List<string> Sent = new List<string>();
	static AndroidSocialGate() { Host.Resetting += () => Sent.Clear(); }

	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) { Record("share: " + message + (texture != null ? " [image]" : "")); }
	public static void StartShareIntent(string caption, string message, string packageNamePattern) { Record("share: " + message); }
	public static void SendMail(string caption, string message, string subject, string recipients, Texture2D texture) { Record("mail to " + recipients + ": " + subject + " " + message); }

	static void Record(string what)
	{
		Debug.Log("Android " + what);
		Sent.Add(what);
	}
}

public class AndroidNotificationBuilder
{
	public int id, time;
	public string title, message;
	public AndroidNotificationBuilder(int id, string title, string message, int time) { this.id = id; this.title = title; this.message = message; this.time = time; }
}

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
	public List<AndroidNotificationBuilder> Scheduled = new List<AndroidNotificationBuilder>();
	/// <summary>
	/// The notification is only added to the list and never posted at its time, unlike the plug-in,
	/// which hands it to Android.
	/// </summary>
	public void ScheduleLocalNotification(AndroidNotificationBuilder builder) { Scheduled.Add(builder); }
	public void CancelAllLocalNotifications() { Scheduled.Clear(); }
}
