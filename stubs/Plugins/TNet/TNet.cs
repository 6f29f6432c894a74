// Stand-in of the TNet networking plug-in, in-process: objects with the same uid are one networked
// object, and Send calls its [RFC] methods on each of them. Serialization is a real binary format for
// the primitive types, strings and null. Written from the calls in src/, not from the plug-in's sources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace TNet
{
	public enum Target { All, Others }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RFC : Attribute
	{
		public int id;
		public RFC(int rid) { id = rid; }
	}

	public static class Serialization
	{
		public static void WriteInt(BinaryWriter bw, int value) { bw.Write(value); }
		public static int ReadInt(BinaryReader reader) { return reader.ReadInt32(); }

		static readonly Type[] types = { null, typeof(bool), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(string) };

		public static void WriteObject(BinaryWriter bw, object obj)
		{
			int code = obj == null ? 0 : Array.IndexOf(types, obj.GetType());
			// Any other type, such as a Vector3, throws here, while TNet's own serializer handles
			// more types.
			if (code < 0) throw new NotSupportedException("Cannot serialize " + obj.GetType());
			bw.Write((byte)code);
			switch (code)
			{
				case 1: bw.Write((bool)obj); break;
				case 2: bw.Write((byte)obj); break;
				case 3: bw.Write((short)obj); break;
				case 4: bw.Write((ushort)obj); break;
				case 5: bw.Write((int)obj); break;
				case 6: bw.Write((uint)obj); break;
				case 7: bw.Write((long)obj); break;
				case 8: bw.Write((ulong)obj); break;
				case 9: bw.Write((float)obj); break;
				case 10: bw.Write((double)obj); break;
				case 11: bw.Write((string)obj); break;
			}
		}

		public static object ReadObject(BinaryReader reader)
		{
			byte code = reader.ReadByte();
			switch (code)
			{
				case 0: return null;
				case 1: return reader.ReadBoolean();
				case 2: return reader.ReadByte();
				case 3: return reader.ReadInt16();
				case 4: return reader.ReadUInt16();
				case 5: return reader.ReadInt32();
				case 6: return reader.ReadUInt32();
				case 7: return reader.ReadInt64();
				case 8: return reader.ReadUInt64();
				case 9: return reader.ReadSingle();
				case 10: return reader.ReadDouble();
				case 11: return reader.ReadString();
				default: throw new IOException("Unknown type code " + code);
			}
		}
	}
}

public class TNManager : MonoBehaviour
{
	public static List<object> players = new List<object>();
	public static bool isHosting;
	static TNManager() { Host.Resetting += () => { players.Clear(); isHosting = false; }; }

	/// <summary>Host side: joins a channel with the given other players and tells the scene's behaviours.</summary>
	public static void Connect(bool hosting, int otherPlayers)
	{
		isHosting = hosting;
		players.Clear();
		for (int i = 0; i < otherPlayers; i++) players.Add(i + 1);
		// Connecting is immediate and always reports success to every behaviour.
		foreach (MonoBehaviour b in FindObjectsOfType(typeof(MonoBehaviour))) Host.Call(b, "OnNetworkConnect", true, "Connected");
	}
}

public class TNObject : MonoBehaviour
{
	public uint uid;
	public bool isMine = true;

	public void Send(int rfcID, TNet.Target target, params object[] objs)
	{
		// Calls the RFC methods at once in this process on each object with the same uid, passing
		// objs as they are with no serialization or network. Others skips only this instance.
		foreach (TNObject t in FindObjectsOfType(typeof(TNObject)))
			if (t.uid == uid && (target == TNet.Target.All || t != this))
				foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
					foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						var rfc = m.GetCustomAttribute<TNet.RFC>();
						if (rfc != null && rfc.id == rfcID) m.Invoke(b, objs);
					}
	}
}

public class TNAutoSync : MonoBehaviour { }
