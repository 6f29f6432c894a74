// Stand-in of Unity's engine (UnityEngine): objects, components and the transform hierarchy.
// Written from the calls in src/, not from Unity's sources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only GameObjects and components can be copied here; any other Object fails the cast to
		/// Component, while Unity's Instantiate also copies objects such as materials.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(map);
			foreach (var c in map.Values)
				if (c is Component) Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			Host.Enter(copy);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)(Object)copy).transform : ((Component)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		// Points every reference into the copied hierarchy at its copy; arrays and lists are copied.
		static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(copy);
					if (v is Object && map.ContainsKey((Object)v))
						f.SetValue(copy, map[(Object)v]);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object && map.ContainsKey((Object)a.GetValue(i))) a.SetValue(map[(Object)a.GetValue(i)], i);
						f.SetValue(copy, a);
					}
					else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e is Object && map.ContainsKey((Object)e) ? map[(Object)e] : e);
						f.SetValue(copy, l);
					}
				}
		}

		public static void Destroy(Object obj)
		{
			if (obj) Host.destroyQueue.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			return all.Length > 0 ? (T)all[0] : null;
		}

		/// <summary>
		/// Only components are collected, so asking for GameObject gives an empty array here,
		/// whereas Unity also returns active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) found.Add(c);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		/// <summary>
		/// Returns the bare name, whereas Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool m_Active = true;
		internal bool isAsset;
		Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			components.Add(m_Transform);
			if (inScene) Host.objects.Add(this);
			else isAsset = true;
		}

		public string tag = "Untagged";
		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !isAsset && !destroyed; } }

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			var before = new List<MonoBehaviour>();
			Host.Behaviours(this, before, true);
			m_Active = value;
			foreach (MonoBehaviour b in before) if (!activeInHierarchy) Host.Disabled(b);
			if (value && activeInHierarchy) Host.Activated(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
			if (typeof(Transform).IsAssignableFrom(type))
				return ReplaceTransform((Transform)Activator.CreateInstance(type));
			Component c = (Component)Activator.CreateInstance(type);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
				if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			c.m_GameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Host.Added((MonoBehaviour)c);
			return c;
		}

		Transform ReplaceTransform(Transform t)
		{
			Transform old = m_Transform;
			t.m_GameObject = this;
			t.localPosition = old.localPosition;
			t.localRotation = old.localRotation;
			t.localScale = old.localScale;
			t.m_Children = old.m_Children;
			foreach (Transform child in t.m_Children) child.m_Parent = t;
			t.m_Parent = old.m_Parent;
			if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
			components[components.IndexOf(old)] = t;
			m_Transform = t;
			return t;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		/// <summary>
		/// Children are searched whether or not their GameObjects are active, unlike Unity, which
		/// by default returns a component only from an active GameObject.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.m_Children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Host.objects)
				if (!go.destroyed && go.name == path[0] && go.activeInHierarchy)
				{
					if (path.Length == 1) return go;
					Transform t = go.transform.Find(path[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var go = new GameObject(name, false);
			go.tag = tag;
			go.m_Active = m_Active;
			go.isAsset = true;
			go.components.Clear();
			map[this] = go;
			foreach (Component c in components)
			{
				var copy = (Component)c.CloneShallow();
				copy.m_GameObject = go;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).ResetLife();
				go.components.Add(copy);
				map[c] = copy;
			}
			go.m_Transform = (Transform)map[transform];
			go.m_Transform.m_Children = new List<Transform>();
			go.m_Transform.m_Parent = null;
			foreach (Transform child in transform.m_Children)
			{
				Transform ct = child.gameObject.CloneTree(map).transform;
				ct.m_Parent = go.m_Transform;
				go.m_Transform.m_Children.Add(ct);
			}
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				var b = this as MonoBehaviour;
				if (b != null && b.awoken && gameObject.activeInHierarchy && gameObject.inScene)
					Host.Call(b, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal void ResetLife() { awoken = started = false; }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName, null)); }
		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time }); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return m_Parent; } set { SetParent(value); } }
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

		/// <summary>
		/// Private here and built from parent scales alone, ignoring rotation, whereas Unity's
		/// lossyScale is public and accounts for rotated parents.
		/// </summary>
		Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }
		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set
			{
				if (m_Parent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position), s = m_Parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
				if (p.gameObject.isAsset && !gameObject.isAsset) Host.Leave(gameObject);
			}
			// Only position and rotation are restored, so localScale stays as it was, unlike
			// Unity's SetParent, which by default also changes the local scale to keep the world
			// scale.
			position = pos;
			rotation = rot;
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type;
		public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public sealed class RPC : Attribute { }
}
