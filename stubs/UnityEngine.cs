// Stand-in for the Unity engine's object model and frame loop: a plain console version of the
// members the game's scripts call. Engine is this stand-in's own entry point for the player and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
		/// <summary>
		/// Takes effect at once: the object equals null on the very next line, whereas Unity
		/// destroys it at the end of the current frame.
		/// </summary>
		public static void Destroy(Object o) { Engine.Destroy(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
		/// <summary>
		/// Only a GameObject can be copied here, because any other original fails the cast; Unity
		/// also clones components. References inside the copied tree are pointed at their copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy((GameObject)original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object to)) f.SetValue(c, to);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeSelf) Engine.Wake(copy, true);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Wake(this, value);
		}
		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (activeInHierarchy && !Engine.building) Engine.WakeComponent(c, true);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}
		/// <summary>
		/// An undefined tag finds nothing and returns null in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, due = Time.time + time, repeat = repeatRate });
		}
		/// <summary>
		/// Waiting coroutines are kept in timers too, so this also stops them, while Unity's
		/// CancelInvoke leaves coroutines running.
		/// </summary>
		public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == this); }
		public void StartCoroutine(string method)
		{
			var routine = new Engine.Timer { owner = this, method = method, routine = (IEnumerator)Engine.Call(this, method) };
			Engine.Step(routine);
		}
		public void StopCoroutine(string method)
		{
			foreach (Engine.Timer t in Engine.timers.Append(Engine.current).Where(t => t != null && t.owner == this && t.method == method && t.routine != null).ToList())
			{
				t.stopped = true;
				Engine.timers.Remove(t);
			}
		}
		public static void print(object message) { Engine.Print("log", message + ""); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform up_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		/// <summary>
		/// This stub's Transform has no scale: the world position is the parent's position plus the
		/// parent's rotation applied to the local offset, with no scaling as in Unity.
		/// </summary>
		public Vector3 position
		{
			get { return up_ == null ? localPos : up_.position + up_.rotation * localPos; }
			set { localPos = up_ == null ? value : Quaternion.Inverse(up_.rotation) * (value - up_.position); }
		}
		public Quaternion rotation
		{
			get { return up_ == null ? localRot : up_.rotation * localRot; }
			set { localRot = up_ == null ? value : Quaternion.Inverse(up_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Transform parent
		{
			get { return up_; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (up_ != null) up_.children.Remove(this);
				up_ = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v) { position = position + rotation * v; }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		public Vector3 InverseTransformPoint(Vector3 p) { return Quaternion.Inverse(rotation) * (p - position); }
	}

	/// <summary>The stand-in's own loop, scenes and message calls; the player and the tests drive it.</summary>
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
			public IEnumerator routine;
			public bool stopped;
			public int frame;
		}
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Timer> timers = new List<Timer>();
		static List<Action> later = new List<Action>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		internal static int pending = -1, frame;
		static float fixedTime;
		/// <summary>Exceptions thrown by scripts: printed and counted, as the engine logs them and goes on.</summary>
		public static int errors;

		public static void Print(string tag, string text) { Console.Out.WriteLine("[" + tag + "] " + text); }
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.prefab && !g.destroyed).ToList(); } }
		public static GameObject Find(string name) { return Objects.FirstOrDefault(g => g.name == name); }
		public static void Later(Action a) { later.Add(a); }
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform t in go.transform.children) Prefab(t.gameObject);
			return go;
		}

		public static void Reset()
		{
			foreach (Object o in objects.Concat<Object>(components)) o.destroyed = true;
			objects.Clear();
			components.Clear();
			timers.Clear();
			later.Clear();
			pending = -1;
			frame = 0;
			fixedTime = 0;
			errors = 0;
			Application.loadedLevel = -1;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			AdsManager.Instance.showing.Clear();
			UnityEngine.Purchasing.UnityPurchasing.pays = false;
			UnityEngine.Purchasing.UnityPurchasing.answers = true;
			Random.state = new System.Random(0);
		}

		public static void Frame()
		{
			frame++;
			if (pending >= 0) Load();
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now) a();
			Input.NextFrame();
			Time.NextFrame();
			foreach (Component c in Live()) if (!c.started && Runs(c)) { c.started = true; Call(c, "Start"); }
			for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f)
			{
				foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "FixedUpdate");
				// Bodies only move by their velocity: there is no gravity, drag or collision
				// response, and contacts reach scripts only through Send.
				foreach (Rigidbody r in Live().OfType<Rigidbody>()) if (r.gameObject.activeInHierarchy) r.transform.position += r.velocity * 0.02f;
			}
			foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "Update");
			foreach (Timer t in timers.Where(t => t.due <= Time.time && t.frame < frame).OrderBy(t => t.due).ToList())
			{
				if (t.stopped || !t.owner) continue;
				if (t.routine != null) { timers.Remove(t); Step(t); continue; }
				if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
				Call(t.owner, t.method);
			}
			foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "LateUpdate");
			foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "OnGUI");
		}

		static List<Component> Live() { return components.Where(c => !c.destroyed && !c.gameObject.prefab).ToList(); }
		static bool Runs(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled); }

		internal static Timer current;
		internal static void Step(Timer t)
		{
			current = t;
			try
			{
				if (t.stopped || !t.owner || !t.routine.MoveNext() || t.stopped) return;
			}
			catch (Exception e) { Report(t.owner, t.method, e); return; }
			finally { current = null; }
			t.due = Time.time + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
			t.frame = frame;
			timers.Add(t);
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept && !g.prefab).ToList()) Destroy(g);
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Print("scene", SceneName(index));
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject g in objects.Skip(first).Where(g => g.transform.parent == null && g.activeSelf && !g.prefab).ToList()) Wake(g, true);
		}

		internal static void Wake(GameObject g, bool on)
		{
			if (building || g.prefab) return;
			foreach (Component c in g.components.ToList()) WakeComponent(c, on);
			foreach (Transform child in g.transform.children.ToList()) if (child.gameObject.activeSelf) Wake(child.gameObject, on);
		}

		internal static void WakeComponent(Component c, bool on)
		{
			if (c.destroyed) return;
			if (on && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) Call(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void Destroy(Object o)
		{
			if (o is null || o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
				objects.Remove(g);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		internal static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name + "(Clone)") { tag = from.tag, active = from.active };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			foreach (Component c in from.components.Skip(1))
			{
				var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.awoken = copy.started = false;
				copy.gameObject = to;
				to.components.Add(copy);
				components.Add(copy);
				map[c] = copy;
			}
			if (parent != null) to.transform.parent = parent;
			foreach (Transform child in from.transform.children) Copy(child.gameObject, to.transform, map);
			return to;
		}

		/// <summary>Calls the named method, private ones too, on every component of go that has one.</summary>
		public static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToList()) Call(c, message, arg);
		}

		internal static object Call(Component c, string method, params object[] args)
		{
			string key = c.GetType().FullName + "." + method + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(c, method, e.InnerException); return null; }
		}

		/// <summary>Prints and counts a script's exception, as the engine logs it and goes on.</summary>
		public static void Report(Component c, string method, Exception e)
		{
			errors++;
			Print("log", e.GetType().Name + " in " + c.GetType().Name + "." + method + ": " + e.Message);
		}
	}
}
