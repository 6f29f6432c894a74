// Stand-in of Unity's engine services: Unity Ads (an ad service, plain: every ad finishes), Analytics
// (events are logged) and the Assertions namespace. Written from the calls in src/, not from Unity's
// sources.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready;
		static Advertisement() { Host.Resetting += () => ready = false; }
		public static void Initialize(string gameId) { ready = true; }
		public static bool IsReady() { return ready; }
		public static bool IsReady(string placementId) { return ready; }
		public static void Show() { Debug.Log("Unity Ads: ad shown"); }
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: " + placementId + " shown");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { Debug.Log("Analytics: " + customEventName); }
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>src/ names the namespace only.</summary>
	public static class Assert { }
}
