// Stand-in for the engine (UnityEngine.Input, Touch, TouchPhase, KeyCode): the player's input. No
// finger, button or key is down unless the host sets one (Stubs.InputState).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get { return Stubs.InputState.Touches.Count; } }
		public static Touch GetTouch(int index) { return Stubs.InputState.Touches[index]; }
		public static Vector3 mousePosition { get { return Stubs.InputState.MousePosition; } }

		public static bool GetMouseButtonUp(int button) { return Stubs.InputState.MouseUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return Stubs.InputState.KeysHeld.Contains(key); }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Ended, Canceled }

	public enum KeyCode { Escape }
}

namespace Stubs
{
	// What the player is doing (not a Unity API): the host or a test sets the fingers on the screen,
	// the mouse and the keys; nothing is down unless set. MouseUp holds this frame's releases, and
	// is for the setter to clear.
	public static class InputState
	{
		public static readonly List<UnityEngine.Touch> Touches = new List<UnityEngine.Touch>();
		public static UnityEngine.Vector3 MousePosition;
		public static readonly HashSet<int> MouseUp = new HashSet<int>();
		public static readonly HashSet<UnityEngine.KeyCode> KeysHeld = new HashSet<UnityEngine.KeyCode>();
	}
}
