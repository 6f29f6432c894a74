// Stand-in of the PlayMaker plug-in: state actions and named FSM variables, plain.
// Written from the calls in src/, not from the plug-in's sources.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Animation }
	public sealed class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(ActionCategory category) { } }
	public sealed class RequiredFieldAttribute : Attribute { }
	public sealed class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }

	public class FsmOwnerDefault
	{
		public GameObject GameObject;
	}

	public class FsmString
	{
		public string Value;
		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	public class FsmBool
	{
		public bool Value;
		public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
	}

	public class FsmInt { public int Value; }

	public class Fsm
	{
		/// <summary>No FSM owns the actions here, so only a set target is found.</summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) { return ownerDefault == null ? null : ownerDefault.GameObject; }
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm = new Fsm();
		public bool Finished { get; private set; }
		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public void Finish() { Finished = true; }
	}

	public class FsmVariables
	{
		static FsmVariables global = new FsmVariables();
		static FsmVariables() { Host.Resetting += () => global = new FsmVariables(); }
		public static FsmVariables GlobalVariables { get { return global; } }

		Dictionary<string, FsmInt> ints = new Dictionary<string, FsmInt>();
		public FsmInt GetFsmInt(string name)
		{
			FsmInt v;
			if (!ints.TryGetValue(name, out v)) ints[name] = v = new FsmInt();
			return v;
		}
		/// <summary>
		/// An unknown name creates a new variable here, as GetFsmInt does, while PlayMaker's
		/// FindFsmInt gives null then.
		/// </summary>
		public FsmInt FindFsmInt(string name) { return GetFsmInt(name); }
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	public HutongGames.PlayMaker.FsmVariables FsmVariables = new HutongGames.PlayMaker.FsmVariables();
}
