// Stand-in of Unity's engine: time, saved preferences, logging, screen, application, input and
// scene loading. Written from the calls in src/, not from Unity's sources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Preferences live only in this dictionary for the life of the process, unlike Unity,
		/// which saves them to disk between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static NetworkReachability internetReachability { get { return Host.Reachability; } }
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { Host.Quit = true; Debug.Log("Quit"); }
	}

	public enum KeyCode { None, Space, E, N, Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// GetKeyDown reads the same set as GetKey; since Host clears the keys after each frame, a
		/// pressed key reads true for one frame with either call, unlike Unity, where GetKey stays
		/// true while the key is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		internal static void Clear() { keys.Clear(); mouseDown = false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return Application.loadedLevelName; } }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
