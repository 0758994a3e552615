// The host loop: what the engine does around the project's scripts (not a Unity API). It runs the
// frames (lifecycle calls, coroutines, deferred Destroy) on simulated time, loads a scene
// from the objects the host builds, delivers messages by reflection and keeps the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace Stubs
{
	public static class Engine
	{
		// One frame of simulated time.
		public const float Step = 1f / 60f;

		// The host's scene loading: builds the objects of the scene of that name (Application.LoadLevel
		// hands the level here).
		public static Action<string> SceneLoader;
		// The log, as the engine's console shows it; echoed to standard output while Echo is set.
		public static readonly List<string> Log = new List<string>();
		public static bool Echo = true;

		internal static readonly Stopwatch clock = Stopwatch.StartNew();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static List<GameObject> loading;
		static GameObject sceneRoot;
		static int blankDepth;
		static string pendingLevel;

		internal static List<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

		// Runs one frame: Start for new behaviours, Update, coroutines, LateUpdate,
		// then the Destroy calls that fell due and a level that Application.LoadLevel asked for.
		public static void Frame()
		{
			Time.frameCount++;
			Time.unscaledTime += Step;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (Behaviour b in Live())
				if (!b.started && b.awoken) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in Live()) if (b.started) Call(b, "FixedUpdate");
			foreach (Behaviour b in Live()) if (b.started) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && Ready(c)) Advance(c);
			foreach (Behaviour b in Live()) if (b.started) Call(b, "LateUpdate");

			foreach (KeyValuePair<Object, float> d in destroyQueue.ToList())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad)) DestroyNow(go);
				LoadScene(level, () => SceneLoader?.Invoke(level));
			}
		}

		// Runs frames for that many seconds of unscaled game time.
		public static void Run(float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end - Step / 2f) Frame();
		}

		// Runs frames until done() holds or maxSeconds of game time have passed; tells whether it held.
		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			float end = Time.unscaledTime + maxSeconds;
			while (!done())
			{
				if (Time.unscaledTime >= end) return false;
				Frame();
			}
			return true;
		}

		// Drops every object, coroutine and pending call, and starts time again from zero.
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			loading = null;
			sceneRoot = null;
			Time.time = Time.unscaledTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Log.Clear();
		}

		// What the engine does when it opens a scene: build() makes the scene's objects; the scene's
		// content that was never written (serialized reference fields left null) gets blank
		// placeholders named after the fields, and serialized strings, arrays, lists and plain
		// serializable classes left null are empty, as the engine's deserialization leaves them (of
		// the plug-in's own widgets, only their art: a material or atlas never set is a blank one);
		// then every behaviour wakes (Awake, OnEnable).
		public static void LoadScene(string name, Action build)
		{
			List<GameObject> outer = loading;
			List<GameObject> loaded = loading = new List<GameObject>();
			try { build?.Invoke(); }
			finally { loading = outer; }
			Application.loadedLevelName = name;
			// The scene's unwritten objects sit under one blank root, as a scene's objects sit under
			// its UI root.
			sceneRoot = null;
			foreach (GameObject go in loaded)
				foreach (Component c in go.components.ToList()) FillScene(c);
			foreach (GameObject go in loaded) Woken(go);
		}

		// Marks an object the host builds as the scene holds it (found by name, not a placeholder) as
		// holding scene content that was never written: under it, as under a placeholder,
		// Transform.Find of a path that is not there gives a blank placeholder child.
		public static void Unwritten(GameObject go)
		{
			go.unwritten = true;
		}

		static void FillScene(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			bool standIn = c.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Object.Serialized(f) || f.IsInitOnly || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (standIn && ft != typeof(Material) && ft != typeof(UIAtlas)) continue;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (ft.IsClass && !ft.IsAbstract && ft.IsSerializable && ft.Assembly == c.GetType().Assembly && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
					else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Placeholder(ft, f.Name));
				}
		}

		static Object Placeholder(Type type, string name)
		{
			if (typeof(Component).IsAssignableFrom(type) && type.Assembly != typeof(Engine).Assembly)
			{
				// The scene's own controller of that type, where the scene holds one.
				Component own = objects.Where(g => !g.destroyed && !g.placeholder).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
				if (own != null) return own;
			}
			if (type.IsAbstract && type != typeof(Object)) return null;
			if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
			{
				if (sceneRoot == null)
				{
					sceneRoot = GameObject.Create("(scene)");
					sceneRoot.placeholder = true;
				}
				GameObject go = GameObject.Create(name);
				go.placeholder = true;
				go.transform.SetParent(sceneRoot.transform, false);
				if (type == typeof(GameObject) || type == typeof(Object)) return go;
				return go.GetComponent(type);
			}
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		// A blank component that a placeholder gives: its serialized fields are filled as a scene's
		// would be (a few levels deep, as placeholders hold placeholders), and it wakes.
		internal static void Blank(Component c)
		{
			if (blankDepth < 3)
			{
				blankDepth++;
				try { FillScene(c); }
				finally { blankDepth--; }
			}
			Added(c);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			loading?.Add(go);
		}

		// A component added by AddComponent wakes at once, unless a scene is being loaded.
		internal static void Added(Component c)
		{
			if (loading == null || !loading.Contains(c.gameObject)) Wake(c);
		}

		// Wakes the behaviours of a new hierarchy (a clone, a loaded scene).
		internal static void Woken(GameObject root)
		{
			foreach (Component c in root.GetComponentsInChildren(typeof(Component), true)) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}


		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in Objects)
				foreach (Component c in go.components.ToList())
					if (c is Behaviour b && !b.destroyed && b.enabled && go.activeInHierarchy) yield return b;
		}

		internal static void ChangeActive(GameObject go, bool value)
		{
			List<GameObject> tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			Dictionary<GameObject, bool> before = tree.ToDictionary(g => g, g => g.activeInHierarchy);
			go.activeSelfField = value;
			Apply(tree, before);
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (go.activeInHierarchy == wasActive) return;
			List<GameObject> tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			Dictionary<GameObject, bool> before = tree.ToDictionary(g => g, g => g == go ? wasActive : wasActive && g.activeSelf && g.transform.parent.gameObject.activeInHierarchy);
			Apply(tree, before);
		}

		static void Apply(List<GameObject> tree, Dictionary<GameObject, bool> before)
		{
			if (loading != null && tree.Any(loading.Contains)) return;
			foreach (GameObject g in tree)
			{
				bool now = g.activeInHierarchy;
				if (now == before[g]) continue;
				foreach (Component c in g.components.ToList())
				{
					if (!(c is Behaviour b)) continue;
					if (now) { if (!b.awoken) Wake(b); else if (b.enabled) Call(b, "OnEnable"); }
					else if (b.awoken && b.enabled)
					{
						Call(b, "OnDisable");
						if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
					}
				}
			}
		}

		internal static void ChangeEnabled(Behaviour b)
		{
			if (!b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { if (b.enabled) Wake(b); return; }
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) if (!(c is Transform)) DestroyNow(c);
				go.transform.parent?.children.Remove(go.transform);
				go.destroyed = go.transform.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is Behaviour b && b.awoken)
				{
					if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
			}
			else obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) { Debug.LogException(new NullReferenceException("routine is null")); return null; }
			if (owner == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine not started: its object '" + owner?.gameObject?.name + "' is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			if (c.owner == null) { Finish(c); return false; }
			object w = c.waitingFor;
			if (w is Coroutine child) return child.done;
			if (w is WWW www) return www.isDone;
			if (w is WaitForSeconds) return Time.time >= c.resumeAt - 1e-5f;
			return Time.frameCount > c.yieldFrame;
		}

		// Runs the routine to its next yield, and notes what it waits for.
		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); Finish(c); return; }
			if (!more || c.done) { Finish(c); return; }
			object y = c.routine.Current;
			if (y is IEnumerator nested) y = StartCoroutine(c.owner, nested) ?? (object)new Coroutine { done = true };
			c.waitingFor = y;
			c.yieldFrame = Time.frameCount;
			if (y is WaitForSeconds s) c.resumeAt = Time.time + s.seconds;
		}

		// SendMessage: calls the method of that name on every script of the object; a coroutine
		// method is started. Inactive objects receive nothing.
		internal static bool Deliver(GameObject go, string method, object value)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				if (c.destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), method, value);
				if (m == null) continue;
				received = true;
				object result = Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { Convert(value, m.GetParameters()[0].ParameterType) });
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			return received;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			try { return System.Convert.ChangeType(value, type); } catch (Exception) { return value; }
		}

		static void Call(Behaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, null);
			if (m == null) return;
			object result = Invoke(b, m, null);
			if (result is IEnumerator routine && b is MonoBehaviour mb && !b.destroyed) StartCoroutine(mb, routine);
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		// The method of that name, declared on the type or a base, with no parameter or one.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + ":" + name + ":" + (value == null);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? named.FirstOrDefault();
			}
			return methods[key] = found;
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			found = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			return types[name] = found;
		}

		internal static void LoadLevel(string name) { pendingLevel = name; }

		internal static void Write(LogType type, object message)
		{
			string line = (type == LogType.Log ? "" : type + ": ") + (message is Exception e ? e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace : message?.ToString() ?? "Null");
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}
	}
}
