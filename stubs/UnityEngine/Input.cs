// Stand-in for Unity's engine (UnityEngine), which no registry serves: keyboard and mouse input, fed by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keyboard, mouse and text input arrives from the host through the Host methods rather than
	/// from devices as in Unity. Keys and typed text wait in queues until the next BeginFrame,
	/// while HostMouse moves the pointer at once. A HostPress key is held for one frame and
	/// released at the following one unless a hold is queued for it. Button and axis names come
	/// from a fixed table in this code, not from the project's input manager.
	/// </summary>
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand = 309, LeftCommand = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
		Help = 315, Print, SysReq, Break, Menu,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressQueue = new HashSet<KeyCode>(), holdQueue = new HashSet<KeyCode>(), releaseQueue = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();
		static Vector3 mouse, lastMouse;
		static string typed = "", typedQueue = "";

		public static Vector3 mousePosition { get { return mouse; } }
		public static string inputString { get { return typed; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); pressQueue.Clear(); holdQueue.Clear(); releaseQueue.Clear(); pressedThisFrame.Clear();
			mouse = lastMouse = new Vector3(Screen.width / 2, Screen.height / 2, 0); typed = typedQueue = "";
		}

		// ---- fed by the host, applied at the next frame ----
		/// <summary>The key goes down for one frame and comes up at the next.</summary>
		public static void HostPress(KeyCode key) { pressQueue.Add(key); }
		public static void HostHold(KeyCode key) { holdQueue.Add(key); }
		public static void HostRelease(KeyCode key) { releaseQueue.Add(key); }
		/// <summary>Moves the mouse; the position is in screen pixels, y from the bottom as Unity's.</summary>
		public static void HostMouse(Vector3 position) { mouse = position; Physics.MouseMoved(); }
		public static void HostType(string text) { typedQueue += text; }

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			foreach (KeyCode k in pressedThisFrame) if (!holdQueue.Contains(k)) { held.Remove(k); up.Add(k); }
			pressedThisFrame.Clear();
			foreach (KeyCode k in releaseQueue) if (held.Remove(k)) up.Add(k);
			foreach (KeyCode k in holdQueue) if (held.Add(k)) down.Add(k);
			foreach (KeyCode k in pressQueue) { if (held.Add(k)) down.Add(k); pressedThisFrame.Add(k); }
			pressQueue.Clear(); holdQueue.Clear(); releaseQueue.Clear();
			typed = typedQueue; typedQueue = "";
		}
		internal static void EndFrame() { lastMouse = mouse; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		/// <summary>Unity's key names ("a", "return", "[enter]", "left shift", "f1", "1", "[1]", "up").</summary>
		public static KeyCode KeyFromName(string name)
		{
			switch (name)
			{
				case "return": return KeyCode.Return;
				case "enter": case "[enter]": return KeyCode.KeypadEnter;
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "tab": return KeyCode.Tab;
				case "backspace": return KeyCode.Backspace;
				case "delete": return KeyCode.Delete;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "left shift": return KeyCode.LeftShift;
				case "right shift": return KeyCode.RightShift;
				case "left ctrl": return KeyCode.LeftControl;
				case "right ctrl": return KeyCode.RightControl;
				case "left alt": return KeyCode.LeftAlt;
				case "right alt": return KeyCode.RightAlt;
			}
			if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
			if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return KeyCode.Alpha0 + (name[0] - '0');
			if (name.Length == 3 && name[0] == '[' && char.IsDigit(name[1])) return KeyCode.Keypad0 + (name[1] - '0');
			KeyCode k;
			if (name.Length > 1 && name[0] == 'f' && Enum.TryParse("F" + name.Substring(1), out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// The game's own input axes (its input manager's settings are not in the scripts): plain bindings.
		static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
		{
			{ "Avancer", new[] { KeyCode.Z, KeyCode.W, KeyCode.UpArrow } },
			{ "Reculer", new[] { KeyCode.S, KeyCode.DownArrow } },
			{ "Gauche", new[] { KeyCode.Q, KeyCode.A, KeyCode.LeftArrow } },
			{ "Droite", new[] { KeyCode.D, KeyCode.RightArrow } },
			{ "Action", new[] { KeyCode.E } },
			{ "Fire1", new[] { KeyCode.Mouse0, KeyCode.LeftControl } },
			{ "Jump", new[] { KeyCode.Space } },
		};
		static KeyCode[] Button(string name)
		{
			KeyCode[] keys;
			if (!buttons.TryGetValue(name, out keys)) throw new ArgumentException("Input Button " + name + " is not setup.");
			return keys;
		}
		public static bool GetButton(string name) { return Array.Exists(Button(name), GetKey); }
		public static bool GetButtonDown(string name) { return Array.Exists(Button(name), GetKeyDown); }
		public static bool GetButtonUp(string name) { return Array.Exists(Button(name), GetKeyUp); }

		public static float GetAxis(string name)
		{
			switch (name)
			{
				case "Mouse X": return (mouse.x - lastMouse.x) * 0.1f;
				case "Mouse Y": return (mouse.y - lastMouse.y) * 0.1f;
				// Horizontal and Vertical jump straight between -1, 0 and 1 with none of the
				// smoothing Unity applies, and GetAxisRaw below gives the same values.
				case "Horizontal": return (GetButton("Droite") ? 1f : 0f) - (GetButton("Gauche") ? 1f : 0f);
				case "Vertical": return (GetButton("Avancer") ? 1f : 0f) - (GetButton("Reculer") ? 1f : 0f);
				// The wheel always reads 0 in this stub, whereas Unity reports the scroll since
				// the last frame.
				case "Mouse ScrollWheel": return 0f;
			}
			throw new ArgumentException("Input Axis " + name + " is not setup.");
		}
		public static float GetAxisRaw(string name) { return GetAxis(name); }
	}
}
