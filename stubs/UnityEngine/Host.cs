// Stand-in of Unity's engine: the host. Unity loads scenes, runs the frame loop and delivers input;
// here the small host part below does it for example/ and tests/. Written from the calls in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static bool loading;
		internal static string pendingLevel;
		internal static int frameCount;
		internal static event Action Tick, Resetting;
		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		/// <summary>What LoadLevel builds: the scene's objects for each level name.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int ScreenWidth = 1280, ScreenHeight = 720;
		public static List<string> OpenedUrls = new List<string>();
		public static bool Quit;
		public static string PingAddress { get { return Environment.GetEnvironmentVariable("UNITY_PING_ADDRESS") ?? "127.0.0.1"; } }
		public static string WwwBase { get { return Environment.GetEnvironmentVariable("UNITY_WWW_BASE") ?? "http://127.0.0.1:5080"; } }

		/// <summary>An empty scene named levelName with a "Main Camera" at z = -10; PlayerPrefs and time cleared.</summary>
		public static void Reset(string levelName = "")
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			Scenes.Clear();
			OpenedUrls.Clear();
			Quit = false;
			pendingLevel = null;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			Input.axes.Clear();
			Network.Clear();
			if (Resetting != null) Resetting();
			Application.loadedLevelName = levelName;
			loading = true;
			var cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>();
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 0.02f)
		{
			if (loading) FinishLoading();
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var list = new List<MonoBehaviour>();
			for (bool again = true; again;)
			{
				again = false;
				list.Clear();
				foreach (GameObject go in objects.ToArray()) Behaviours(go, list, false);
				foreach (MonoBehaviour b in list)
					if (!b.started && Live(b))
					{
						b.started = again = true;
						object r = Call(b, "Start", null);
						if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
					}
			}
			// FixedUpdate runs exactly once per frame, before Update and with the same deltaTime,
			// unlike Unity, which runs it on a fixed timestep zero or more times per frame.
			foreach (string m in new[] { "FixedUpdate", "Update" }) Each(list, m);
			foreach (Invocation i in invokes.ToArray())
				if (i.at <= Time.time && invokes.Remove(i) && i.owner) Call(i.owner, i.method, null);
			Resume(false);
			if (Tick != null) Tick();
			// OnGUI gets a single call per frame and OnPostRender goes to every started behaviour,
			// unlike Unity, which calls OnGUI once per GUI event and sends OnPostRender only to
			// scripts on a rendering camera.
			foreach (string m in new[] { "LateUpdate", "OnGUI", "OnPostRender" }) Each(list, m);
			Resume(true);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.Clear();
			if (pendingLevel != null) LoadNow();
		}

		static void Each(List<MonoBehaviour> list, string method)
		{
			foreach (MonoBehaviour b in list)
				if (b.started && Live(b)) Call(b, method, null);
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		static void LoadNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			Application.loadedLevelName = level;
			loading = true;
			Action build;
			if (Scenes.TryGetValue(level, out build)) build();
		}

		static void FinishLoading()
		{
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.activeInHierarchy) Activated(go);
		}

		public static void Tap(GameObject target) { Tap(target.transform.position); }
		public static void Tap(Vector3 screenPoint) { Input.mousePosition = screenPoint; Input.mouseDown = true; }
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }

		/// <summary>An asset outside the scene: not updated, not found; Instantiate puts copies of it into the scene.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Fills the null public GameObject, Transform and engine-component fields with blank objects named after the field.</summary>
		public static void Wire(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) as Object || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Host).Assembly)) continue;
				var go = new GameObject(f.Name);
				if (t == typeof(GameObject)) f.SetValue(c, go);
				else if (t == typeof(Transform)) f.SetValue(c, go.transform);
				else
				{
					if (t == typeof(UI.Button)) go.AddComponent<UI.Image>();
					f.SetValue(c, go.AddComponent(t));
				}
			}
		}

		// ---- life cycle ----

		internal static void Behaviours(GameObject go, List<MonoBehaviour> into, bool activeOnly)
		{
			if (go.destroyed || activeOnly && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is MonoBehaviour && !c.destroyed) into.Add((MonoBehaviour)c);
			if (activeOnly) foreach (Transform t in go.transform.m_Children) Behaviours(t.gameObject, into, true);
		}

		internal static void Added(MonoBehaviour b)
		{
			if (!loading && b.gameObject.inScene && b.gameObject.activeInHierarchy) Wake(b);
		}

		internal static void Activated(GameObject go)
		{
			if (loading || !go.inScene) return;
			var list = new List<MonoBehaviour>();
			Behaviours(go, list, true);
			foreach (MonoBehaviour b in list) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && b) Call(b, "OnEnable", null);
		}

		internal static void Disabled(MonoBehaviour b)
		{
			if (b.awoken && b.enabled) Call(b, "OnDisable", null);
		}

		internal static void Enter(GameObject go)
		{
			var all = new List<GameObject>();
			Tree(go, all);
			foreach (GameObject g in all) { g.isAsset = false; objects.Add(g); }
			if (go.activeInHierarchy) Activated(go);
		}

		internal static void Leave(GameObject go)
		{
			var all = new List<GameObject>();
			Tree(go, all);
			foreach (GameObject g in all) { g.isAsset = true; objects.Remove(g); }
		}

		static void Tree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.transform.m_Children) Tree(t.gameObject, into);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			// Prefabs and other assets are skipped without a message, unlike Unity, which refuses
			// to destroy an asset and logs an error.
			if (go != null && go.isAsset || o is Component && ((Component)o).gameObject.isAsset) return;
			if (go == null)
			{
				var c = (Component)o;
				if (c is MonoBehaviour) { Disabled((MonoBehaviour)c); Call(c, "OnDestroy", null); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.m_Children.ToArray()) DestroyNow(t.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			objects.Remove(go);
		}

		// ---- calls by name ----

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls the method of that name and argument count, private ones too; a single null argument may also call it without one.</summary>
		internal static object Call(Object target, string name, params object[] args)
		{
			if (args == null) args = new object[0];
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null && args.Length == 1 && args[0] == null)
			{
				m = Method(target.GetType(), name, 0);
				args = new object[0];
			}
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		static MethodInfo Method(Type type, string name, int count)
		{
			string key = type.FullName + ":" + name + ":" + count;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == count) { m = mi; break; }
			return methods[key] = m;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator) { co.stack.Push((IEnumerator)top.Current); continue; }
				co.wait = top.Current;
				co.frame = frameCount;
				if (co.wait is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)co.wait).seconds;
				return;
			}
			co.done = true;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				object w = co.wait;
				// A coroutine waiting on a WWW blocks the whole frame for up to ten seconds until
				// the request ends, unlike Unity, where frames go on and the coroutine resumes in
				// a later frame.
				bool ready = endOfFrame ? w is WaitForEndOfFrame
					: w is WaitForSeconds ? Time.time >= co.resumeAt
					: w is Coroutine ? ((Coroutine)w).done
					: w is WWW ? ((WWW)w).Wait()
					: !(w is WaitForEndOfFrame) && co.frame < frameCount;
				if (!ready) continue;
				Step(co);
				if (co.done) coroutines.Remove(co);
			}
		}
	}
}
