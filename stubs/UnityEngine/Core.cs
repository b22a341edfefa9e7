// Stand-in for the Unity engine's object model: objects, components, the lifecycle messages,
// frames, Invoke, coroutines, SendMessage, scenes and the host's handle (Host). No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool m_Destroyed;
		internal bool m_DontDestroy;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj, float t = 0f) { if (!IsNull(obj)) Host.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// DontDestroyOnLoad in this stub marks the root of whatever object it is given, so a
			// child object keeps its whole hierarchy alive. Unity applies it only to root objects
			// and logs a warning for a child.
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Host.Clone(original, t => { t.localPosition = position; t.localRotation = rotation; });
			return copy;
		}
		public static Object Instantiate(Object original, Transform parent)
		{
			return Host.Clone(original, t => t.SetParent(parent, false));
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled)) found.Add(c);
			}
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Host.s_Objects.Add(this);
			Transform t = new Transform();
			t.gameObject = this;
			m_Components.Add(t);
			foreach (Type c in components) AddComponent(c);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
					if (!t.gameObject.m_ActiveSelf) return false;
				return !m_Destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Host.RefreshTree(transform);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			m_Components.Add(c);
			Host.Refresh(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(transform, type, includeInactive, list);
			return list.ToArray();
		}
		static void Collect(Transform t, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents(type));
			foreach (Transform child in t.m_Children.ToArray()) Collect(child, type, includeInactive, list);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type)
		{
			if (!activeInHierarchy) return null;
			for (Transform t = transform; t != null; t = t.m_Parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Host.SendMessage(this, methodName, value, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>An active object by name, or by a path of names ("Root/Main Camera").</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Host.s_Objects)
			{
				if (go.m_Destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.m_Parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.m_Parent == null)) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled != value) { m_Enabled = value; Host.Refresh(this); } }
		}
		public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Live, m_Started;

		public void Invoke(string methodName, float time) { Host.s_Invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.s_Invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Host.s_Invokes.RemoveAll(i => i.target == (object)this); }
		public void CancelInvoke(string methodName) { Host.s_Invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName, null, out _)); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Host.s_Coroutines.Where(c => c.m_Routine == routine)) c.m_Done = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in Host.s_Coroutines.Where(c => c.m_Owner == this)) c.m_Done = true; }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal Stack<IEnumerator> m_Routine = new Stack<IEnumerator>();
		internal bool m_Done, m_EndOfFrame;
		internal float m_WakeTime;
		internal object m_Wait;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get { return time; } }
		/// <summary>
		/// This stub never reads timeScale: Step advances time and deltaTime by Host.FrameTime
		/// whatever its value. In Unity, timeScale scales both, so 0 stops game time.
		/// </summary>
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		/// <summary>
		/// The debug and gizmo draw calls have empty bodies in this stub. Unity draws these lines
		/// and shapes in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	/// <summary>The GUI event being handled; none outside the editor's GUI.</summary>
	public sealed class Event
	{
		public static Event current { get { return null; } }
		public Vector2 mousePosition;
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	/// <summary>
	/// RequireComponent has no effect in this stub: AddComponent adds only the type asked for.
	/// Unity first adds any component that the attribute requires.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class SerializeField : Attribute { }

	/// <summary>
	/// The host's handle on the engine: it steps frames, loads the scenes it registered, sets the
	/// screen and feeds input, and resets everything between tests.
	/// </summary>
	public static class Host
	{
		public static float FrameTime = 1f / 30f;
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Invocation> s_Invokes = new List<Invocation>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> s_Doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static List<Component> s_Pending;
		static string s_PendingScene;
		static bool s_InFrame;
		internal static string s_CurrentScene = "";

		internal class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }

		public static void SetScreen(int width, int height, float dpi) { Screen.width = width; Screen.height = height; Screen.dpi = dpi; }

		public static GameObject[] Objects { get { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); } }

		public static void RegisterScene(string name, Action builder) { s_Scenes[name] = builder; }

		internal static void RequestScene(string name)
		{
			if (!s_Scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			if (s_InFrame) s_PendingScene = name; else LoadNow(name);
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			s_CurrentScene = name;
			Build(s_Scenes[name]);
		}

		/// <summary>Runs a builder the way a scene loads: Awake and OnEnable only once every object
		/// is made and wired.</summary>
		public static void Build(Action builder)
		{
			var outer = s_Pending;
			s_Pending = new List<Component>();
			try { builder(); }
			finally
			{
				var pending = s_Pending;
				s_Pending = outer;
				foreach (Component c in pending) Refresh(c);
			}
		}

		/// <summary>One frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of
		/// frame, destruction, then a requested scene load.</summary>
		public static void Step()
		{
			s_InFrame = true;
			Time.frameCount++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Input.BeginFrame();
			try
			{
				List<MonoBehaviour> live = Live();
				while (live.Any(b => !b.m_Started))
				{
					foreach (MonoBehaviour b in live.Where(b => !b.m_Started))
					{
						if (!b.m_Live || b.m_Started) continue;
						b.m_Started = true;
						object r = Call(b, "Start", null, out _);
						if (r is IEnumerator e) StartCoroutine(b, e);
					}
					live = Live();
				}
				// FixedUpdate runs exactly once a frame here, just before Update. Unity runs it on
				// its own fixed timestep, which can mean no call or several calls in one frame.
				Broadcast(live, "FixedUpdate");
				Broadcast(live, "Update");
				foreach (Invocation i in s_Invokes.ToArray())
				{
					if (i.due > Time.time + 0.0001f || !s_Invokes.Contains(i)) continue;
					if (i.target.m_Destroyed) { s_Invokes.Remove(i); continue; }
					if (i.repeat > 0) i.due += i.repeat; else s_Invokes.Remove(i);
					Call(i.target, i.method, null, out bool found);
					if (!found) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				}
				RunCoroutines(false);
				Broadcast(Live(), "LateUpdate");
				RunCoroutines(true);
			}
			finally
			{
				s_InFrame = false;
				foreach (var d in s_Doomed.ToArray())
					if (d.Value <= Time.time + 0.0001f) { s_Doomed.Remove(d); DestroyNow(d.Key); }
				if (s_PendingScene != null) { string n = s_PendingScene; s_PendingScene = null; LoadNow(n); }
			}
		}

		/// <summary>Steps frames for the given seconds of game time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0, n = Mathf.RoundToInt(seconds / FrameTime); i < n; i++) Step();
		}

		/// <summary>Destroys everything and starts the clock again (for tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear(); s_Invokes.Clear(); s_Coroutines.Clear(); s_Doomed.Clear();
			s_PendingScene = null; s_Pending = null; s_CurrentScene = "";
			Time.time = 0; Time.frameCount = 0;
			Input.Clear();
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed)
					foreach (Component c in go.m_Components.ToArray())
						if (c is MonoBehaviour b && b.m_Live) list.Add(b);
			return list;
		}

		static void Broadcast(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live) if (b.m_Live && b.m_Started) Call(b, message, null, out _);
		}

		static Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!s_Methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition() || o.GetBaseDefinition() == m)));
				s_Methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a method by name, as Unity calls its messages; an exception is logged, as
		/// Unity logs it, and the frame goes on. Only a message (SendMessage) reaches a method that
		/// takes a value.</summary>
		internal static object Call(Component target, string name, object arg, out bool found, bool message = false)
		{
			found = false;
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (!message || arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))) continue;
				found = true;
				try { return m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) }); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			}
			return null;
		}

		internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool any = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour && !c.m_Destroyed) { Call(c, name, value, out bool found, true); any |= found; }
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Refresh(Component c)
		{
			if (s_Pending != null) { s_Pending.Add(c); return; }
			if (c.m_Destroyed) return;
			bool active = c.gameObject.activeInHierarchy;
			if (c is Behaviour be) Toggle(be, active);
			if (c is MonoBehaviour b)
			{
				if (active && !b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake", null, out _); }
				bool live = active && b.enabled && !b.m_Destroyed && b.gameObject.activeInHierarchy;
				if (live && !b.m_Live) { b.m_Live = true; Call(b, "OnEnable", null, out _); }
				else if (!live && b.m_Live) { b.m_Live = false; Call(b, "OnDisable", null, out _); }
				if (!b.gameObject.activeInHierarchy)
					foreach (Coroutine co in s_Coroutines.Where(co => co.m_Owner == b)) co.m_Done = true;
			}
		}

		static void Toggle(Behaviour b, bool active)
		{
			if (b is AudioSource a && !(active && b.enabled)) a.Stop();
		}

		internal static void RefreshTree(Transform t)
		{
			foreach (Component c in t.gameObject.m_Components.ToArray()) Refresh(c);
			foreach (Transform child in t.m_Children.ToArray()) RefreshTree(child);
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_Doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray().Reverse()) DestroyComponent(c);
				go.m_Destroyed = true;
				go.transform.m_Parent?.m_Children.Remove(go.transform);
				s_Objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c) { DestroyComponent(c); c.gameObject.m_Components.Remove(c); }
			else obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.m_Live) { b.m_Live = false; Call(b, "OnDisable", null, out _); }
				if (b.m_Awoken) Call(b, "OnDestroy", null, out _);
				s_Invokes.RemoveAll(i => i.target == (object)b);
				foreach (Coroutine co in s_Coroutines.Where(co => co.m_Owner == b)) co.m_Done = true;
			}
			if (c is AudioSource a) a.Stop();
			c.m_Destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { m_Owner = owner };
			if (routine == null) { co.m_Done = true; return co; }
			co.m_Routine.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				// A coroutine started in Start, Update or an Invoke call that yields null has a
				// null wait and a wake time of 0 after its first Advance. It is therefore resumed
				// again in this same pass. In Unity, it resumes on the next frame.
				if (co.m_Done || co.m_EndOfFrame != endOfFrame) continue;
				object w = co.m_Wait;
				if (w is Coroutine other && !other.m_Done) continue;
				if (w is IEnumerator e && e.MoveNext()) continue;
				if (Time.time + 0.0001f < co.m_WakeTime) continue;
				Advance(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void Advance(Coroutine co)
		{
			co.m_EndOfFrame = false; co.m_Wait = null; co.m_WakeTime = 0;
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Routine.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.m_Done = true; return; }
				if (!more)
				{
					co.m_Routine.Pop();
					if (co.m_Routine.Count == 0) co.m_Done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { co.m_Routine.Push(inner); continue; }
				if (y is WaitForSeconds ws) co.m_WakeTime = Time.time + ws.m_Seconds;
				else if (y is WaitForEndOfFrame) co.m_EndOfFrame = true;
				else co.m_Wait = y;
				return;
			}
		}

		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(src.transform, map);
				copy.name = src.name + "(Clone)";
				place?.Invoke(copy.transform);
				foreach (var pair in map)
					if (pair.Key is Component c && !(c is Transform))
					{
						CopyFields(c, (Component)pair.Value, map);
						if (c is MonoBehaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
					}
			});
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(Transform t, Dictionary<Object, Object> map)
		{
			var go = new GameObject(t.name) { tag = t.gameObject.tag, layer = t.gameObject.layer };
			go.m_ActiveSelf = t.gameObject.m_ActiveSelf;
			go.transform.localPosition = t.localPosition;
			go.transform.localRotation = t.localRotation;
			go.transform.localScale = t.localScale;
			map[t.gameObject] = go; map[t] = go.transform;
			foreach (Component c in t.gameObject.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObject = go;
				go.m_Components.Add(nc);
				map[c] = nc;
				s_Pending.Add(nc);
			}
			foreach (Transform child in t.m_Children) CopyTree(child, map).transform.SetParent(go.transform, false);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Engine components keep their whole state; the game's own keep what Unity serializes.
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = type.Assembly == typeof(Object).Assembly;
					// Only references to engine objects are remapped to their copies. A public
					// field holding an instance of a plain class is shared by the original and the
					// clone, and so are the plain-class items of an array or list. Unity's
					// Instantiate gives the clone its own copy of a serializable class instance.
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Host.s_CurrentScene }; }
		/// <summary>
		/// The index is ignored in this stub: every index gives the active scene. Unity returns the
		/// scene at that position in its list of loaded scenes.
		/// </summary>
		public static Scene GetSceneAt(int index) { return GetActiveScene(); }
	}
}
