// Stand-in of the Android Native plug-in's common parts (SA.Common): singletons, results and ids.
// Written from the calls in src/, not from the plug-in's sources.
using UnityEngine;

namespace SA.Common.Pattern
{
	/// <summary>One instance per type; a new one after the host resets.</summary>
	public class Singleton<T> where T : class, new()
	{
		static T instance;
		static Singleton() { Host.Resetting += () => instance = null; }
		public static T Instance { get { return instance ?? (instance = new T()); } }
	}
}

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSuccess;
		public string message = "";
	}
}

namespace SA.Common.Data
{
	/// <summary>src/ names it only.</summary>
	public static class Extensions { }
}

namespace SA.Common.Util
{
	public static class IdFactory
	{
		static int last;
		public static int NextId { get { return ++last; } }
	}
}
