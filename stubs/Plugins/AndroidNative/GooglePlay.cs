// Stand-in of the Android Native plug-in's Google Play services (a sign-in and game service, plain):
// connecting always succeeds; achievements and scores are kept in memory; the UI calls are logged.
// Written from the calls in src/, not from the plug-in's sources.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_CONNECTED }

public class GooglePlayConnectionResult : Result { }

public class GooglePlayResult : Result
{
	public bool isSuccess { get { return IsSuccess; } }
}

public class GPLeaderBoard
{
	public string Id;
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	public static GPConnectionState state { get; private set; }
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	static GooglePlayConnection() { Host.Resetting += () => { state = GPConnectionState.STATE_UNCONFIGURED; ActionConnectionResultReceived = null; }; }

	/// <summary>
	/// Connecting succeeds at once on every call, unlike Google Play, where sign-in can fail or be
	/// cancelled.
	/// </summary>
	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play: connected");
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = true });
	}
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
	static GooglePlayManager() { Host.Resetting += () => ActionLeaderboardsLoaded = null; }

	public List<string> UnlockedAchievements = new List<string>();
	public Dictionary<string, int> AchievementSteps = new Dictionary<string, int>();
	public Dictionary<string, long> Scores = new Dictionary<string, long>();
	bool boardsLoaded;

	/// <summary>
	/// These three only log, and no Google Play screen opens.
	/// </summary>
	public void ShowAchievementsUI() { Debug.Log("Google Play: achievements shown"); }
	public void ShowLeaderBoardsUI() { Debug.Log("Google Play: leaderboards shown"); }
	public void ShowLeaderBoardById(string id) { Debug.Log("Google Play: leaderboard " + id + " shown"); }
	/// <summary>
	/// The same id is appended again on each call, whereas Google Play unlocks an achievement once.
	/// </summary>
	public void UnlockAchievementById(string id) { UnlockedAchievements.Add(id); }
	/// <summary>
	/// Empty here, so nothing is fetched and no event follows. The plug-in loads the player's
	/// achievements from Google Play.
	/// </summary>
	public void LoadAchievements() { }
	public void SubmitScoreById(string id, long score) { Scores[id] = score; }

	public void IncrementAchievementById(string id, int steps)
	{
		int now;
		AchievementSteps.TryGetValue(id, out now);
		AchievementSteps[id] = now + steps;
	}

	/// <summary>Loads when connected; otherwise the result is a failure.</summary>
	public void LoadLeaderBoards()
	{
		boardsLoaded = GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
		var result = new GooglePlayResult { IsSuccess = boardsLoaded, message = boardsLoaded ? "" : "Not connected" };
		if (ActionLeaderboardsLoaded != null) ActionLeaderboardsLoaded(result);
	}

	/// <summary>
	/// The board holds only its Id, with no scores, and is null until a connected LoadLeaderBoards.
	/// </summary>
	public GPLeaderBoard GetLeaderBoard(string id) { return boardsLoaded ? new GPLeaderBoard { Id = id } : null; }
}

public class GooglePlayRTM
{
	public static event Action<GP_RTM_Network_Package> ActionDataRecieved;
	static GooglePlayRTM() { Host.Resetting += () => ActionDataRecieved = null; }

	/// <summary>Host side: a packet arrives from another player.</summary>
	public static void Receive(GP_RTM_Network_Package package) { if (ActionDataRecieved != null) ActionDataRecieved(package); }
}

public class GP_RTM_Network_Package
{
	public byte[] buffer;
	public GP_RTM_Network_Package(byte[] buffer) { this.buffer = buffer; }
}

public class GP_GCM_RegistrationResult : Result { }

/// <summary>Cloud messages: registration always succeeds; the last message is what the host set.</summary>
public class GoogleCloudMessageService : Singleton<GoogleCloudMessageService>
{
	public static event Action<GP_GCM_RegistrationResult> ActionCMDRegistrationResult;
	public static event Action<string> ActionCouldMessageLoaded;
	static GoogleCloudMessageService() { Host.Resetting += () => { ActionCMDRegistrationResult = null; ActionCouldMessageLoaded = null; }; }

	public string LastMessage = "";
	public int LoadedCount;

	public void RgisterDevice() { if (ActionCMDRegistrationResult != null) ActionCMDRegistrationResult(new GP_GCM_RegistrationResult { IsSuccess = true }); }
	/// <summary>
	/// Both do nothing here, so no push setup happens.
	/// </summary>
	public void InitPushNotifications() { }
	public void InitOneSignalNotifications() { }

	public void LoadLastMessage()
	{
		LoadedCount++;
		if (ActionCouldMessageLoaded != null) ActionCouldMessageLoaded(LastMessage);
	}
}
