// Stand-in of the OneSignal and OneAudience plug-ins (push services, plain): the host delivers a
// notification to the registered handler. Written from the calls in src/, not from the plug-ins' sources.
using System;
using UnityEngine;

public class OSNotificationPayload
{
	public string title = "";
}

public class OSNotification
{
	public OSNotificationPayload payload = new OSNotificationPayload();
}

public class OneSignal
{
	static Action<OSNotification> received;
	static OneSignal() { Host.Resetting += () => received = null; }

	public static OneSignal StartInit(string appId) { return new OneSignal(); }
	public OneSignal HandleNotificationReceived(Action<OSNotification> handler) { received = handler; return this; }
	public void EndInit() { }

	/// <summary>Host side: a push notification arrives.</summary>
	public static void Deliver(OSNotification notification) { if (received != null) received(notification); }
}

public class OneAudienceUnity : MonoBehaviour
{
	public string appKey;
	public void init(string appKey) { this.appKey = appKey; }
}
