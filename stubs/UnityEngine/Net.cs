// Stand-in of Unity's engine: Ping, WWW and the legacy networking, in-process. Ping and WWW do real
// requests, but only to this machine (the settings UNITY_PING_ADDRESS and UNITY_WWW_BASE).
// Written from the calls in src/, not from Unity's sources.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A real ICMP echo, always to UNITY_PING_ADDRESS (default 127.0.0.1), never to the given address.</summary>
	public class Ping
	{
		Task<System.Net.NetworkInformation.PingReply> reply;
		bool done;

		public Ping(string address)
		{
			try { reply = new System.Net.NetworkInformation.Ping().SendPingAsync(Host.PingAddress, 1000); }
			catch (Exception) { }
		}

		public bool isDone
		{
			get
			{
				if (!done && reply != null)
				{
					try { done = reply.Wait(1500) && reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success; }
					catch (Exception) { }
					reply = null;
				}
				return done;
			}
		}
	}

	/// <summary>A real HTTP GET; UNITY_WWW_BASE replaces the scheme and host of every URL.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		string m_Text = "", m_Error;

		public WWW(string url)
		{
			var uri = new Uri(url);
			task = Fetch(Host.WwwBase.TrimEnd('/') + uri.PathAndQuery);
		}

		async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url);
				m_Text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { m_Error = e.Message; }
		}

		internal bool Wait() { task.Wait(TimeSpan.FromSeconds(10)); return task.IsCompleted; }
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { Wait(); return m_Text; } }
		public string error { get { Wait(); return m_Error; } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public enum RPCMode { Server, Others, All }

	public struct NetworkPlayer
	{
		internal int id;
	}

	public struct NetworkViewID
	{
		public int id;
	}

	public class HostData
	{
		public string gameName, comment;
		public int connectedPlayers, playerLimit;
	}

	/// <summary>Keeps the registered hosts in memory.</summary>
	public static class MasterServer
	{
		static List<HostData> hosts = new List<HostData>();
		public static void ClearHostList() { }
		public static void RequestHostList(string gameTypeName) { }
		public static HostData[] PollHostList() { return hosts.ToArray(); }
		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			hosts.RemoveAll(h => h.gameName == gameName);
			hosts.Add(new HostData { gameName = gameName, comment = comment, connectedPlayers = 1, playerLimit = Network.connections + 1 });
		}
		internal static void Clear() { hosts.Clear(); }
	}

	/// <summary>One process plays server and clients; there is no transport. Objects that
	/// Network.Instantiate makes belong to the server (player 0) or, once connected, to the client.</summary>
	public static class Network
	{
		internal static int connections, players;
		static NetworkPlayer client;
		static readonly Dictionary<Object, NetworkPlayer> owners = new Dictionary<Object, NetworkPlayer>();
		public static bool isServer { get; private set; }
		public static bool isClient { get; private set; }
		public static bool HavePublicAddress() { return false; }

		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			Network.connections = connections;
			isServer = true;
		}

		/// <summary>Joins the host; the scene's behaviours get OnPlayerConnected as the server would.</summary>
		public static void Connect(HostData host)
		{
			isClient = true;
			host.connectedPlayers++;
			client = new NetworkPlayer { id = ++players };
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) Host.Call(b, "OnPlayerConnected", client);
		}

		/// <summary>A client that leaves: the scene's behaviours get OnPlayerDisconnected as the server would.</summary>
		public static void Disconnect()
		{
			bool leaving = isClient;
			isServer = isClient = false;
			if (leaving) foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) Host.Call(b, "OnPlayerDisconnected", client);
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate(prefab, position, rotation);
			owners[copy] = isClient ? client : new NetworkPlayer();
			return copy;
		}

		public static void Destroy(GameObject gameObject) { Object.Destroy(gameObject); }
		public static void DestroyPlayerObjects(NetworkPlayer player)
		{
			foreach (var owned in owners) if (owned.Value.id == player.id) Object.Destroy(owned.Key);
		}
		public static void RemoveRPCs(NetworkViewID viewID) { }
		internal static void Clear() { connections = players = 0; isServer = isClient = false; owners.Clear(); MasterServer.Clear(); }
	}

	/// <summary>RPC calls the [RPC] method by name on every NetworkView in the process with the same viewID.</summary>
	public class NetworkView : Behaviour
	{
		public NetworkViewID viewID;

		public void RPC(string name, RPCMode mode, params object[] args) { Send(name, mode == RPCMode.All, args); }
		/// <summary>To one player: in this process, every view but the caller's.</summary>
		public void RPC(string name, NetworkPlayer target, params object[] args) { Send(name, false, args); }

		void Send(string name, bool withCaller, object[] args)
		{
			foreach (NetworkView v in Object.FindObjectsOfType(typeof(NetworkView)))
				if (v.viewID.id == viewID.id && (withCaller || v != this))
					foreach (MonoBehaviour b in v.GetComponents<MonoBehaviour>()) Host.Call(b, name, args);
		}
	}
}

namespace UnityEngine.Networking
{
	public static class NetworkServer
	{
		/// <summary>Without a server there is nothing to spawn.</summary>
		public static bool SpawnObjects() { return false; }
	}
}
