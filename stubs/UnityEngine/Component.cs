// Stand-in for the engine (UnityEngine.Component, Behaviour, MonoBehaviour): components of a
// GameObject. The lifecycle (Awake, OnEnable, Start, Update, ...), coroutines and Invoke run in the
// host loop (Stubs.Engine), on simulated time.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectField;

		public GameObject gameObject { get { return gameObjectField; } }
		public override string name { get { return gameObjectField?.name; } set { if (gameObjectField != null) gameObjectField.name = value; } }
		public Transform transform { get { return gameObjectField?.transform; } }
		// The old shortcuts to a sibling component (null where there is none).
		public Animation animation { get { return gameObject?.animation; } }
		public Renderer renderer { get { return gameObject?.renderer; } }
		public Collider collider { get { return gameObject?.collider; } }
		public Camera camera { get { return gameObject?.camera; } }

		/// <summary>
		/// This stub only compares strings, so a tag that is not defined simply gives false, where
		/// Unity reports an error for an undefined tag.
		/// </summary>
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return gameObject.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				Stubs.Engine.ChangeEnabled(this);
			}
		}
		public bool isActiveAndEnabled { get { return enabledField && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Stubs.Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(Coroutine routine) { Stubs.Engine.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(IEnumerator routine) { Stubs.Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopAllCoroutines() { Stubs.Engine.StopCoroutines(this, c => true); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	// A running coroutine: the host loop resumes its routine when what it waits for is done.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingFor;
		internal int yieldFrame;
		internal float resumeAt;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
