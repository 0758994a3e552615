// Stand-in for the engine (UnityEngine.GameObject): an object of the scene with its components,
// active state, tag and layer. Messages are delivered by reflection; lifecycle calls go through the
// host loop (Stubs.Engine).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool placeholder;
		// A scene's object that holds unwritten content (Stubs.Engine.Unwritten).
		internal bool unwritten;
		internal bool dontDestroyOnLoad;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Stubs.Engine.Register(this);
			AddComponentUnwoken(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
		}

		// An object made by the engine itself (a clone, a scene's placeholder): not woken here.
		internal static GameObject Create(string name)
		{
			GameObject go = new GameObject(name, new Type[0]);
			return go;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return activeSelfField; } internal set { activeSelfField = value; } }
		public bool activeInHierarchy
		{
			get { return activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			Stubs.Engine.ChangeActive(this, value);
		}

		// The decompiled scripts cast an object to Component to reach its transform, gameObject or
		// components: the object's Transform stands for it.
		public static explicit operator Component(GameObject go) { return go?.transform; }
		// The old shortcuts to a component of the object (null where there is none).
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.FirstOrDefault(x => r.type.IsInstanceOfType(x) && !x.destroyed) == null) AddComponent(r.type);
			Component c = AddComponentUnwoken(type);
			Stubs.Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Stubs.Engine.FindType(className)); }

		internal Component AddComponentUnwoken(Type type)
		{
			if (type == typeof(Transform) && components.Count > 0) return transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectField = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
			// On a placeholder, a missing component of a concrete Component type is made and
			// blanked in this stub, where Unity would return null.
			if (found == null && placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				found = AddComponentUnwoken(type);
				Stubs.Engine.Blank(found);
			}
			return found;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return GetComponent(Stubs.Engine.FindType(type)); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			// On a placeholder this falls back to GetComponent, which makes a blank component, so
			// it gives no null where Unity would.
			return GetComponentsInChildren(type, includeInactive).FirstOrDefault() ?? (placeholder ? GetComponent(type) : null);
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, found);
			return found.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

		void Collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
			foreach (Transform child in transform.children) child.gameObject.Collect(type, includeInactive, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Stubs.Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage: " + methodName + " has no receiver on " + name);
		}

		// Finds an active object by name, or by path ("/a/b" from a root, "a/b" where a may have a
		// parent); placeholders stand for scene content that was never written, and are never found.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in Stubs.Engine.Objects.Where(g => (g.transform.parent == null || name[0] != '/') && g.name == parts[0] && g.activeInHierarchy && !g.placeholder).ToList())
				{
					Transform t = parts.Length > 1 ? root.transform.FindExisting(parts[1]) : root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Stubs.Engine.Objects.FirstOrDefault(g => g.name == name && !g.placeholder && g.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Stubs.Engine.Objects.Where(g => g.tag == tag && !g.placeholder && g.activeInHierarchy).ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
