// Stand-in for the Unity engine, the host that loads src/: objects, components, the life cycle of scripts,
// invokes, coroutines, frames and level loading, written from what src/ calls. No renderer, physics or audio:
// a component keeps what it is told so that the host's part can read it. Host is the host's entry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) { if (obj) Engine.destroys.Add((obj, Engine.now + t)); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool prefab;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !prefab);
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		internal void SetActiveQuietly(bool value) => active = value;
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { r.m_Type0, r.m_Type1 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			if (Engine.NeedsRect(type) && !(transform is RectTransform)) transform.BecomeRect();
			return Attach((Component)Activator.CreateInstance(type, true));
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.behaviours.Add(m);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void SendMessage(string methodName)
		{
			foreach (var m in components.OfType<MonoBehaviour>().ToArray()) m.Call(methodName);
		}

		/// <summary>
		/// Matches only the whole name. Unity's Find also reads a name containing '/' as a path
		/// down the hierarchy; here such a name finds only an object named with that full string.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// World position is the parent's world position plus the local one; rotation and scale do not compose.
		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + localPosition : localPosition;
			set => localPosition = parentTransform ? value - parentTransform.position : value;
		}
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
		public Vector3 lossyScale => localScale;

		public Transform parent => parentTransform;
		public Transform root => parentTransform ? parentTransform.root : this;

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p) p.children.Add(this);
			if (worldPositionStays) position = world;
			Engine.Refresh(gameObject);
		}

		public void SetAsLastSibling()
		{
			if (!parentTransform) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}

		// A UI component turns the object's Transform into a RectTransform, as in Unity.
		internal void BecomeRect()
		{
			var r = new RectTransform { owner = owner, parentTransform = parentTransform, children = children,
				localPosition = localPosition, localRotation = localRotation, localScale = localScale };
			owner.components[0] = r;
			foreach (var c in children) c.parentTransform = r;
			if (parentTransform) parentTransform.children[parentTransform.children.IndexOf(this)] = r;
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set { if (isEnabled == value) return; isEnabled = value; Engine.Refresh(gameObject); }
		}
		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, on, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == (object)this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var co = new Coroutine { owner = this, routine = routine, name = methodName };
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
				co.done = true;
				return co;
			}
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (var co in Engine.coroutines.Where(c => c.owner == this && c.name == methodName)) co.done = true; }
		internal void StopAllCoroutines() { foreach (var co in Engine.coroutines.Where(c => c.owner == this)) co.done = true; }

		internal void Call(string methodName)
		{
			var m = Engine.Method(GetType(), methodName);
			// A method the type lacks is skipped without a word. Unity does the same for a missing
			// Awake, Start or Update, but it logs an error when Invoke, or SendMessage with its
			// default RequireReceiver, finds no such method.
			if (m == null) return;
			Engine.Guard(() =>
			{
				var result = m.Invoke(this, null);
				if (result is IEnumerator e) StartCoroutine(e);
			});
		}

		// Brings the script's life cycle in line with its object: Awake once, then OnEnable and OnDisable on each change.
		internal void Sync()
		{
			if (destroyed) return;
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken) { awoken = true; Call("Awake"); }
			bool want = active && enabled && !destroyed;
			if (want == on) return;
			on = want;
			if (on)
			{
				Call("OnEnable");
				if (!started) Engine.starts.Add(this);
			}
			else
			{
				if (!gameObject.activeInHierarchy) StopAllCoroutines();
				Call("OnDisable");
			}
		}
	}

	public sealed class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame { }

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool atEndOfFrame;

		internal void Step()
		{
			bool more = false;
			Engine.Guard(() => more = routine.MoveNext());
			if (!more || !owner) { done = true; return; }
			object y = routine.Current;
			atEndOfFrame = y is WaitForEndOfFrame;
			resumeFrame = Engine.frame + (atEndOfFrame && Engine.inFrame ? 0 : 1);
			resumeAt = y is WaitForSeconds w ? Engine.now + w.seconds : 0;
		}

		internal bool Due(bool endOfFrame) => !done && atEndOfFrame == endOfFrame && Engine.frame >= resumeFrame && Engine.now >= resumeAt;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280 unless the host sets them. Unity's are read-only and report the
		/// actual screen or window size.
		/// </summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		/// <summary>Buttons pressed in this frame; the host adds a name, Host.Frame clears them after the frame.</summary>
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		/// <summary>
		/// An unknown button name gives false here. Unity throws an ArgumentException for a button
		/// not set up in its Input Manager.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Path.GetFileNameWithoutExtension(SceneManagement.SceneUtility.GetScenePathByBuildIndex(loadedLevel));
		/// <summary>
		/// Only marks the level. At the end of the frame, Host.Frame destroys the scene's root
		/// objects and sets loadedLevel, but no objects of the new scene are built, unlike Unity,
		/// which loads them.
		/// </summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
	}

	public enum AndroidActivityIndicatorStyle { Large, Small }

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle? activityIndicator { get; internal set; }
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) => style = s;
		public static void StartActivityIndicator() => activityIndicator = style;
	}

	/// <summary>The host's entry: it drives frames, keeps prefabs out of the scene and starts the engine afresh.</summary>
	public static class Host
	{
		/// <summary>One frame of dt: the time step, pending Starts, Updates, due invokes, coroutines, end-of-frame waits,
		/// destroys and a pending level load.</summary>
		public static void Frame(float dt = 0.02f)
		{
			Engine.inFrame = true;
			Engine.frame++;
			Time.deltaTime = dt;
			Engine.now += dt;
			foreach (var g in Engine.objects.ToArray()) Engine.Refresh(g, false);
			while (Engine.starts.Count > 0)
			{
				var due = Engine.starts.ToArray();
				Engine.starts.Clear();
				foreach (var b in due)
					if (b.on && !b.started) { b.started = true; b.Call("Start"); }
			}
			foreach (var b in Engine.behaviours.ToArray())
				if (b.on && b.started) b.Call("Update");
			foreach (var i in Engine.invokes.OrderBy(i => i.due).ToArray())
				while (i.due <= Engine.now && Engine.invokes.Contains(i))
				{
					if (i.rate < 0) Engine.invokes.Remove(i); else i.due += Math.Max(i.rate, 0.001);
					i.target.Call(i.method);
				}
			foreach (var co in Engine.coroutines.ToArray()) if (co.Due(false)) co.Step();
			foreach (var co in Engine.coroutines.ToArray()) if (co.Due(true)) co.Step();
			Engine.coroutines.RemoveAll(c => c.done);
			foreach (var d in Engine.destroys.Where(d => d.at <= Engine.now).ToArray())
			{
				Engine.destroys.Remove(d);
				Engine.DestroyNow(d.obj);
			}
			if (Engine.levelToLoad is int level)
			{
				Engine.levelToLoad = null;
				foreach (var g in Engine.objects.Where(g => !g.prefab && !g.transform.parent).ToArray()) Engine.DestroyNow(g);
				Application.loadedLevel = level;
			}
			Input.buttonsDown.Clear();
			Engine.inFrame = false;
		}

		/// <summary>Frames of dt for the given seconds.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int n = (int)Math.Round(seconds / dt); n > 0; n--) Frame(dt);
		}

		/// <summary>Keeps the object and its children out of the scene: their scripts do not run and Find does not see them.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		/// <summary>A fresh start: no objects, time 0, level 0 loaded, no prefs, no pending work.</summary>
		public static void Reset(int level = 0)
		{
			Engine.objects.Clear(); Engine.behaviours.Clear(); Engine.starts.Clear(); Engine.invokes.Clear();
			Engine.coroutines.Clear(); Engine.destroys.Clear();
			Engine.levelToLoad = null;
			Engine.now = 0; Engine.frame = 0; Time.deltaTime = 0;
			Application.loadedLevel = level;
			Input.buttonsDown.Clear(); Input.mousePosition = Vector3.zero;
			Handheld.activityIndicator = null;
			PlayerPrefs.Clear();
			Unibill.Unibiller.Clear();
		}
	}

	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static int? levelToLoad;
		internal static double now;
		internal static int frame;
		internal static bool inFrame;

		// A file of the project's settings, ProjectSettings/ in a folder above the running program.
		internal static string Settings(string name)
		{
			for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				var path = Path.Combine(dir.FullName, "ProjectSettings", name);
				if (File.Exists(path)) return path;
			}
			return null;
		}

		internal class Invocation { internal MonoBehaviour target; internal string method; internal double due; internal float rate; }

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = m;
		}

		// An exception in a script is written out and the frame goes on, as in Unity.
		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine(e);
			}
		}

		internal static bool NeedsRect(Type type) => type.Namespace == "UnityEngine.UI" || type == typeof(Canvas) || type == typeof(CanvasGroup);

		internal static void Refresh(GameObject g, bool deep = true)
		{
			if (!g || g.prefab && !deep) return;
			foreach (var m in g.components.OfType<MonoBehaviour>().ToArray()) m.Sync();
			if (deep) foreach (var c in g.transform.children.ToArray()) Refresh(c.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (var c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
				foreach (var c in g.components.ToArray()) DestroyNow(c);
				g.transform.SetParent(null, false);
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m)
				{
					if (m.on) { m.on = false; m.StopAllCoroutines(); m.Call("OnDisable"); }
					if (m.awoken) m.Call("OnDestroy");
					behaviours.Remove(m);
					invokes.RemoveAll(i => i.target == m);
					m.StopAllCoroutines();
				}
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		// Instantiate: copies the hierarchy with its components and their fields; a reference into the original
		// hierarchy points at the copy.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(source, map);
			foreach (var pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.prefab = false;
			copy.name = source.name + "(Clone)";
			copy.transform.parentTransform = null;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag };
			if (source.transform is RectTransform) g.transform.BecomeRect();
			g.SetActiveQuietly(source.activeSelf);
			map[source] = g;
			foreach (var c in source.components)
				map[c] = c is Transform ? g.transform : g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var child in source.transform.children)
			{
				var t = CopyTree(child.gameObject, map).transform;
				t.parentTransform = g.transform;
				g.transform.children.Add(t);
			}
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.Attributes.HasFlag(FieldAttributes.NotSerialized)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var copy = (Array)a.Clone();
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
					return copy;
				default: return value;
			}
		}
	}
}
