// Stand-in for the engine (UnityEngine.Input, Touch, TouchPhase, KeyCode): the player's input. No
// finger, button or key is down unless the host sets one (Stubs.InputState).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get { return Stubs.InputState.Touches.Count; } }
		public static Touch[] touches { get { return Stubs.InputState.Touches.ToArray(); } }
		public static Touch GetTouch(int index) { return Stubs.InputState.Touches[index]; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get { return Stubs.InputState.MousePosition; } }
		public static Vector3 acceleration { get { return Stubs.InputState.Acceleration; } }
		public static bool anyKey { get { return Stubs.InputState.KeysHeld.Count > 0 || Stubs.InputState.MouseHeld.Count > 0; } }
		public static bool anyKeyDown { get { return Stubs.InputState.KeysDown.Count > 0 || Stubs.InputState.MouseDown.Count > 0; } }

		public static bool GetMouseButton(int button) { return Stubs.InputState.MouseHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return Stubs.InputState.MouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return Stubs.InputState.MouseUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return Stubs.InputState.KeysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Stubs.InputState.KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Stubs.InputState.KeysUp.Contains(key); }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
	}
}

namespace Stubs
{
	// What the player is doing (not a Unity API): the host or a test sets the fingers on the screen,
	// the mouse and the keys; nothing is down unless set. The "Down"/"Up" sets are this frame's
	// presses and releases, and are for the setter to clear.
	public static class InputState
	{
		public static readonly List<UnityEngine.Touch> Touches = new List<UnityEngine.Touch>();
		public static UnityEngine.Vector3 MousePosition;
		public static UnityEngine.Vector3 Acceleration;
		public static readonly HashSet<int> MouseHeld = new HashSet<int>(), MouseDown = new HashSet<int>(), MouseUp = new HashSet<int>();
		public static readonly HashSet<UnityEngine.KeyCode> KeysHeld = new HashSet<UnityEngine.KeyCode>(), KeysDown = new HashSet<UnityEngine.KeyCode>(), KeysUp = new HashSet<UnityEngine.KeyCode>();
	}
}
