// A plain stand-in for the Unity engine, which is not rebuilt here: input, as the host sets it.
// While touches are set, the mouse follows the first touch, as Unity does on a phone.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	public static class Input
	{
		static Vector3 mouse;
		static readonly HashSet<int> buttons = new HashSet<int>(), buttonsBefore = new HashSet<int>(), buttonsNow = new HashSet<int>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition
		{
			get { return touches.Length > 0 ? (Vector3)touches[0].position : mouse; }
			set { mouse = value; }
		}

		public static void SetMouseButton(int button, bool held)
		{
			if (held)
				buttons.Add(button);
			else
				buttons.Remove(button);
		}

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return buttonsNow.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsNow.Contains(button) && !buttonsBefore.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return !buttonsNow.Contains(button) && buttonsBefore.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysBefore.Contains(key); }
		/// <summary>
		/// Every axis reads 0 here, where Unity returns the input manager's value for the named
		/// axis.
		/// </summary>
		public static float GetAxis(string axisName) { return 0; }

		internal static void NextFrame()
		{
			Copy(buttonsNow, buttonsBefore);
			Copy(buttons, buttonsNow);
			if (touches.Length > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled)
				buttonsNow.Add(0);
			else if (touches.Length > 0)
				buttonsNow.Remove(0);
			Copy(keysNow, keysBefore);
			Copy(keys, keysNow);
		}

		static void Copy<T>(HashSet<T> from, HashSet<T> to)
		{
			to.Clear();
			to.UnionWith(from);
		}

		internal static void Reset()
		{
			mouse = Vector3.zero;
			touches = new Touch[0];
			foreach (var set in new[] { buttons, buttonsBefore, buttonsNow })
				set.Clear();
			foreach (var set in new[] { keys, keysBefore, keysNow })
				set.Clear();
		}
	}
}
