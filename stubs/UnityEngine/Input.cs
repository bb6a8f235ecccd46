// Stand-in for Unity 4's Input and KeyCode. The host presses and releases keys, buttons and mouse
// buttons; a press or release is seen as Down or Up for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27, F = 102, H = 104, J = 106, W = 119, X = 120,
		Mouse0 = 323, Mouse1
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static HashSet<string> buttons = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }

		internal static void Set (KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key))
				down.Add(key);
			else if (!pressed && held.Remove(key))
				up.Add(key);
		}

		internal static void EndFrame ()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Clear ()
		{
			ResetInputAxes();
			mousePosition = Vector3.zero;
		}

		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp (int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetButton (string buttonName) { return buttons.Contains(buttonName); }
		/// <summary>
		/// An axis name that was never set gives 0 in this stub, while Unity throws an
		/// ArgumentException for an axis not defined in its input settings.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static void ResetInputAxes ()
		{
			held.Clear();
			EndFrame();
			buttons.Clear();
			axes.Clear();
		}
	}
}
